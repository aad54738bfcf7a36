/*
 * Applies saved audio levels during gameplay. Music sets the volume of every child AudioSource,
 * and sound sets the engine volumes of the vehicles. Both values are read from PlayerPrefs in
 * Awake and saved back whenever a slider changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManagerGameplay : MonoBehaviour {
	//Variables
	public VehicleManager VManager;
	public Slider Music,Sound;
	private AudioSource[] SoundManagerChild;
	void Awake ()
	{
		SoundManagerChild = GetComponentsInChildren<AudioSource> ();
		Music.value = PlayerPrefs.GetFloat("Music");
		Sound.value = PlayerPrefs.GetFloat ("Sound");
	}

	void Start ()
	{
		OnValueChangeSound ();
		OnValueChangeMusic ();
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
		for (int i = 0; i < VManager.Vehicles.Length; i++) {
			// Only vehicles not tagged Player receive the sound value. Each of the three engine
			// volume settings takes the value directly, so 0 silences that setting and 1 is full.
			if (VManager.Vehicles [i].tag != "Player") {
				Debug.Log (VManager.Vehicles [i].name);
				VManager.Vehicles [i].GetComponent<EVP.VehicleAudio> ().engine.idleVolume = Sound.value;
				VManager.Vehicles [i].GetComponent<EVP.VehicleAudio> ().engine.throttleVolumeBoost = Sound.value;
				VManager.Vehicles [i].GetComponent<EVP.VehicleAudio> ().engine.maxVolume = Sound.value;
			}
		}
	}
}
