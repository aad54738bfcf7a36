/*
 * On enable, shows the forward and brake buttons, then the steering controls that match the saved
 * Control choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class TruckControls : MonoBehaviour {

    public Button Forward,Brake,Left,GearBox,Right;
    public Image Steering;
    void OnEnable()
    {
        Forward.gameObject.SetActive(true);
        Brake.gameObject.SetActive(true);
        // 1 shows left and right buttons, 2 the steering-wheel image, and 3 hides all three;
        // nothing is hidden for 1 or 2.
        switch (PlayerPrefs.GetInt("Control"))
        {
            case 1:
                Left.gameObject.SetActive(true);
                Right.gameObject.SetActive(true);
                break;
            case 2:
                Steering.gameObject.SetActive(true);
                break;
            case 3:

                Steering.gameObject.SetActive(false);
                Left.gameObject.SetActive(false);
                Right.gameObject.SetActive(false);
                break;
        }
    }
    void OnDisable()
    {

    }
}
