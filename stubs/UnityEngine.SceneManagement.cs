// Stand-in for Unity's scene loading (namespace UnityEngine.SceneManagement): scenes are built in code
// by the builders that the host registers under their names.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static Scene activeScene;

		// The host's hook: what LoadScene(sceneName) builds.
		public static void Register(string sceneName, Action build)
		{
			builders[sceneName] = build;
		}

		public static Scene GetActiveScene()
		{
			return activeScene;
		}

		// Ends every root object not marked DontDestroyOnLoad, then builds the scene and makes it active.
		public static void LoadScene(string sceneName)
		{
			if (!builders.TryGetValue(sceneName, out Action build))
			{
				Debug.Log("Scene '" + sceneName + "' couldn't be loaded.");
				return;
			}
			foreach (GameObject root in EngineLoop.objects.Where(g => g.transform.parent == null && !g.keptOnLoad).ToArray())
				EngineLoop.Remove(root);
			activeScene = new Scene { name = sceneName };
			build();
		}
	}
}
