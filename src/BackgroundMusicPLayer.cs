using UnityEngine;

/// <summary>
/// Background music on its own AudioSource, so the effects' clips never cut it off.
/// </summary>
public class BackgroundMusicPLayer : MonoBehaviour
{
	public static BackgroundMusicPLayer Instance;
	public AudioSource audioSource;

	void Awake()
	{
		Instance = this;
	}

	public void PlayMusic(AudioClip clip, bool loop)
	{
		audioSource.clip = clip;
		audioSource.loop = loop;
		audioSource.Play();
	}

	public void BGAudioVolume(float level)
	{
		audioSource.volume = level;
	}
}
