// Stand-in for the PathologicalGames package: the files only import the namespace, so it holds one internal marker type.
namespace PathologicalGames {
	static class PackageMarker {
	}
}
