/*
 * Spins the final parking marker and ends the level when the player's vehicle enters it. The
 * marker hides itself and its minimap icon, the end animation and decoration appear with a sound,
 * and the main camera turns off. After EndAnimationTime, the camera returns and the level-complete
 * panel is shown.
 */
using UnityEngine;

public class ParkingPointerRotation : MonoBehaviour {
	private LevelScript _level;
	private LevelManager _LManager;
	private Camera _camera;
	public AudioSource Audio;
	public AudioClip JollyLaugh;
	void OnEnable ()
	{
		_camera = Camera.main;
		// Expects the marker to sit three levels below its level object, with the LevelManager at
		// the hierarchy root.
		_level = transform.parent.parent.parent.GetComponent<LevelScript> ();
		_LManager = transform.root.GetComponent<LevelManager> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Rotate (new Vector3 (0f, 0f, -3f));
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player") {
			Debug.Log (other.tag);
			gameObject.SetActive (false);
			GetComponent<bl_MiniMapItem> ().HideItem ();
			_level.EndAnimationObject.SetActive (true);
			_level.DecorationObject.SetActive (true);
			Audio.PlayOneShot (JollyLaugh);
			_camera.enabled = false;
			Invoke ("LevelCompleteAnimation", _level.EndAnimationTime);
		}
	}

	void LevelCompleteAnimation ()
	{
		_level.EndAnimationObject.SetActive (false);
		_camera.enabled = true;
		_LManager.UIManager.LevelComplete ();
	}
}
