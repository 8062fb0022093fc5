// Stand-in for Unity's SceneManager: loading a level by name or index, as Application.LoadLevel.
namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(int sceneBuildIndex) { Application.LoadLevel(sceneBuildIndex); }
		public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
	}
}
