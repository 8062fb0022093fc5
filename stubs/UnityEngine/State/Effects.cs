// Stand-in for Unity's legacy ParticleEmitter (whether it emits) and Cloth: state only, nothing
// is simulated or drawn.
namespace UnityEngine {
	public class ParticleEmitter : Component {
		public bool emit { get; set; } = true;
	}

	public sealed class Cloth : Component {}
}
