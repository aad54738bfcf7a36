/*
 * Shows or hides the driving controls each time this object is enabled, based on the vehicle index
 * in VehicleManager. Index 2 hides every control, index 3 shows only the joystick, and any other
 * index leaves all controls as they were.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlSettingsScript : MonoBehaviour {
	//Variables
	public Button Left;
	public Button Right;
	public Slider ForkLifterSlider;
	public Image JoyStick;
	public Button Forward;
	public Button Brake;
	public Button GearBox;
	public VehicleManager VManager;
	void OnEnable ()
	{
		switch (VManager._ActivatedVehicle) {
		case 2:
			JoyStick.gameObject.SetActive (false);
			Brake.gameObject.SetActive (false);
			Forward.gameObject.SetActive (false);
			GearBox.gameObject.SetActive (false);
			ForkLifterSlider.gameObject.SetActive (false);
			Left.gameObject.SetActive (false);
			Right.gameObject.SetActive (false);
			break;
		case 3:
			JoyStick.gameObject.SetActive (true);
			Brake.gameObject.SetActive (false);
			Forward.gameObject.SetActive (false);
			GearBox.gameObject.SetActive (false);
			ForkLifterSlider.gameObject.SetActive (false);
			Left.gameObject.SetActive (false);
			Right.gameObject.SetActive (false);
			break;
		}
	}
}
