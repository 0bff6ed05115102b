using UnityEngine;

/// <summary>
/// One source plays single sounds, one loops the music and one loops sounds, so stopping the sound
/// loop leaves the music playing.
/// </summary>
public class AudioManager : MonoSingletonPersistent<AudioManager>
{
	public AudioClip battleMusic;
	public AudioClip rewardsMusic;
	public AudioClip successSoundClip;
	public AudioClip failSoundClip;
	public AudioClip rewardSound;

	private AudioSource soundSource;
	private AudioSource musicSource;
	private AudioSource soundLoopSource;

	public override void Init()
	{
		soundSource = gameObject.AddComponent<AudioSource>();
		musicSource = gameObject.AddComponent<AudioSource>();
		musicSource.loop = true;
		soundLoopSource = gameObject.AddComponent<AudioSource>();
		soundLoopSource.loop = true;
	}

	public void PlaySound(AudioClip clip)
	{
		soundSource.PlayOneShot(clip);
	}

	public void PlayMusic(AudioClip clip)
	{
		if (musicSource.clip == clip && musicSource.isPlaying) return;
		musicSource.clip = clip;
		musicSource.Play();
	}

	public void StopSoundLoop()
	{
		soundLoopSource.Stop();
	}
}
