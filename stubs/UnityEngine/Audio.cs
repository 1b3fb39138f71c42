// Stand-in for the Unity engine (not the engine itself): an audio source that plays no sound, and a
// UI text that holds its string.
namespace UnityEngine
{
	public class AudioSource : Component
	{
		public bool mute;
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}
