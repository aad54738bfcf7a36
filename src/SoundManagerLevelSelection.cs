/*
 * Each time this object is enabled, sets every child AudioSource to the saved music volume, which
 * is read once in Awake.
 */
using UnityEngine;

public class SoundManagerLevelSelection : MonoBehaviour {
	private AudioSource[] ChildAudioSources;
	private float _musicValue;
	void Awake ()
	{
		ChildAudioSources = GetComponentsInChildren<AudioSource> ();
		_musicValue = PlayerPrefs.GetFloat ("Music");
	}

	void OnEnable ()
	{
		foreach (AudioSource a in ChildAudioSources) {
			a.volume = _musicValue;
		}
	}
}
