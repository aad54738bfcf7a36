/*
 * While enabled, shows the joystick image and hides the forward, left, right, gearbox and brake
 * buttons; disabling hides the joystick but does not bring the buttons back.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThreePersonControlInput : MonoBehaviour {


    [Header("JoyStick")]
    public Image JoyStick;
    public Button Forward;
    public Button Left, Right;
    public Button GearBox;
    public Button Brake;
    void OnEnable()
    {
        JoyStick.gameObject.SetActive(true);
        Forward.gameObject.SetActive(false);
        Right.gameObject.SetActive(false);
        Left.gameObject.SetActive(false);
        GearBox.gameObject.SetActive(false);
        Brake.gameObject.SetActive(false);
    }

    void OnDisable()
    {
        JoyStick.gameObject.SetActive(false);
    }	
}
