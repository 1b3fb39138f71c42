using UnityEngine;

/// <summary>
/// Holds the game's audio sources. gameAudio[0] is the music that guiScript mutes and unmutes.
/// </summary>
public class soundScript : MonoBehaviour
{
	public AudioSource[] gameAudio;

	static soundScript soundInstance;
	public static soundScript SoundInstance
	{
		get
		{
			return soundInstance;
		}
	}

	void Awake()
	{
		soundInstance = this;
	}
}
