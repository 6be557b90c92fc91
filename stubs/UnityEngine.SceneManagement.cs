// Engine stand-in: scene loading. There is no other scene here: a load is written to the log and
// becomes the active scene's name; the host builds whatever that scene holds.
using StandIn;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		internal static string active = "";

		public static void LoadScene(string sceneName)
		{
			active = sceneName;
			Host.Write("LoadScene " + sceneName);
		}

		public static Scene GetActiveScene()
		{
			return new Scene { name = active };
		}
	}
}
