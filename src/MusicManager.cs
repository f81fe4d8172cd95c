using UnityEngine;

/// <summary>
/// MusicManager.cs
/// </summary>
public class MusicManager : MonoBehaviour {

	private const int BUTTON_CLICK_SOUND = 0;
	
	public AudioClip[] soundClips;
	public AudioClip[] bgmClips;
	
	private static MusicManager _instance;
	private AudioSource _audio;
	
	// Use this for initialization
	void Start () {
		_instance = this;
		_audio = GetComponent(typeof(AudioSource)) as AudioSource;
	}
	
	public static MusicManager GetInstance()
	{
		return _instance;
	}
	
	public void PlayButtonClickSound()
	{
		PlaySE(BUTTON_CLICK_SOUND, 1, 1);
	}
	
	public void PlaySE(int index, int channel, int count)
	{
		_audio.PlayOneShot(soundClips[index]);
	}
	
	/// <summary>
	/// The music loops at volume/100 until another one is played.
	/// </summary>
	public void PlayBGM(int index, int volume)
	{
		_audio.clip = bgmClips[index];
		_audio.loop = true;
		_audio.volume = volume / 100f;
		_audio.Play();
	}
}
