/*
 * Plays the game's sound effects through the single audioSource, reached through the static
 * Instance that Awake sets. Each PlayX method hands its clip field to Play, which sets it without
 * looping and starts it. All effects share the one source, so starting an effect replaces whatever
 * effect was playing, and Stop halts whichever is current.
 */
using UnityEngine;

/// <summary>
/// Sound effects, all on the one audioSource whose volume the sound setting mutes.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public static AudioManager Instance;
	public AudioSource audioSource;
	public AudioClip[] HappyFeel;
	public AudioClip ParticleSound, EntryEffect, Cucumber, CucumberPut, Steamer, Shower,
		RedMaskSpread, PimpleRemove, Tweezer;

	void Awake()
	{
		Instance = this;
	}

	public void Play(AudioClip clip)
	{
		PlayClip(clip, false);
	}

	public void PlayClip(AudioClip clip, bool loop)
	{
		audioSource.clip = clip;
		audioSource.loop = loop;
		audioSource.Play();
	}

	public void Stop()
	{
		audioSource.Stop();
	}

	public void PlayEntryEffectClip() { Play(EntryEffect); }
	public void PlayParticleSound() { Play(ParticleSound); }
	public void PlayCucumberClip() { Play(Cucumber); }
	public void PlayCucumberPutClip() { Play(CucumberPut); }
	public void PlaySteamer() { Play(Steamer); }
	public void PlayShowerClip() { Play(Shower); }
	public void PlayRedMaskSpread() { Play(RedMaskSpread); }
	public void PlayPimpleRemove() { Play(PimpleRemove); }
	public void PlayTweezer() { Play(Tweezer); }
	/// <summary>
	/// Only the first HappyFeel clip is used; an empty or null array throws here.
	/// </summary>
	public void PlayHappy() { Play(HappyFeel[0]); }
}
