// Stand-in for the Unity engine: SceneManager, loading the scenes the host registered in EngineLoop.scenes.
using System;

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager {
		// Outside a frame the scene loads at once; during a frame, at the end of it.
		public static void LoadScene (int sceneBuildIndex) {
			if (sceneBuildIndex < 0 || sceneBuildIndex >= EngineLoop.scenes.Count || EngineLoop.scenes[sceneBuildIndex] == null) {
				Console.Error.WriteLine("LoadScene: the host has no scene " + sceneBuildIndex);
				return;
			}
			if (EngineLoop.inFrame) EngineLoop.pendingScene = sceneBuildIndex;
			else EngineLoop.Load(sceneBuildIndex);
		}

		public static Scene GetActiveScene () {
			return new Scene { buildIndex = EngineLoop.activeScene };
		}
	}
}
