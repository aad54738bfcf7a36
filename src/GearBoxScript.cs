/*
 * Toggles between drive and reverse. Each press of the gear button flips _drive, swaps the
 * button's sprite and shows either the Forward or the Back button, never both. Start begins in
 * drive with Forward showing.
 */
using UnityEngine;
using UnityEngine.UI;

public class GearBoxScript : MonoBehaviour {
	//Variables
	public Button GearBox;
	public Sprite Drive, Reverse;
	public Button Forward, Back;
	private bool _drive;
	// Use this for initialization
	void Start () 
	{
		Forward.gameObject.SetActive (true);
		Back.gameObject.SetActive (false);
		_drive = true;
		GearBox.onClick.AddListener (changeGear);
	}

	void changeGear ()
	{
		_drive = !_drive;
		if (_drive) {
			GearBox.GetComponent<Image>().sprite = Drive;
			Forward.gameObject.SetActive (true);
			Back.gameObject.SetActive (false);
		} else {
			GearBox.GetComponent<Image>().sprite = Reverse;
			Forward.gameObject.SetActive (false);
			Back.gameObject.SetActive (true);
		}
	}
}
