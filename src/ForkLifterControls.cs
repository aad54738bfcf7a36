/*
 * Shows the assigned slider while this component is enabled and hides it when disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ForkLifterControls : MonoBehaviour {
    public Slider ForkLifterSlider;
    void OnEnable()
    {
        ForkLifterSlider.gameObject.SetActive(true);
    }

    void OnDisable()
    {
        ForkLifterSlider.gameObject.SetActive(false);
    }
    
}
