/*
 * Stores the music and sound slider values in PlayerPrefs and defaults both to 1 on the first run.
 * Awake loads the saved values into the sliders. The music value becomes the volume of every child
 * AudioSource, while the sound value is only saved here.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuSoundManager : MonoBehaviour {
	public Slider Music, Sound;
	private AudioSource[] SoundManagerChild;
	void Awake ()
	{
		if (!PlayerPrefs.HasKey ("Sound")) {
			PlayerPrefs.SetFloat ("Sound", 1);
		}
		if (!PlayerPrefs.HasKey ("Music")) {
			PlayerPrefs.SetFloat ("Music", 1);
		}
		SoundManagerChild = GetComponentsInChildren<AudioSource> ();
		Music.value = PlayerPrefs.GetFloat ("Music");
		Sound.value = PlayerPrefs.GetFloat ("Sound");
	}
	// Use this for initialization
	void Start () 
	{
		Debug.Log (SoundManagerChild.Length);
		foreach (AudioSource a in SoundManagerChild) {
			Debug.Log (a.name);
		}
		OnValueChangeMusic ();
		OnValueChangeSound ();
	}

	public void OnValueChangeMusic()
	{
		PlayerPrefs.SetFloat ("Music", Music.value);
		foreach (AudioSource a in SoundManagerChild) {
			a.volume = Music.value;
		}

	}

	public void OnValueChangeSound()
	{
		PlayerPrefs.SetFloat ("Sound", Sound.value);
	}
}
