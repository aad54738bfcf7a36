/*
 * Eases this object's local height toward a target read from a UI slider, showing that slider only
 * while the component is enabled; the target changes only at Start and when ChangePosition is
 * called.
 */
using UnityEngine;
using UnityEngine.UI;
public class ForkLifterController : MonoBehaviour {

    float _targetPosition;
    public Slider LifterSlider;
    void OnEnable()
    {
        LifterSlider.gameObject.SetActive(true);
    }

    void OnDisable()
    {
        LifterSlider.gameObject.SetActive(false);
    }

    void Start()
    {
        _targetPosition = LifterSlider.value;
    }
    public void ChangePosition()
    {
        _targetPosition = LifterSlider.value;
    }
    void Update()
    {
        // Using Time.deltaTime as the blend factor closes that fraction of the remaining gap each
        // frame, so motion slows as it nears the target.
        transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x, _targetPosition, transform.localPosition.z), Time.deltaTime);
    }
   
}
