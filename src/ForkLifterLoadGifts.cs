/*
 * Keeps the assigned truck object active only while this component is enabled.
 */
using UnityEngine;

public class ForkLifterLoadGifts : MonoBehaviour {

	public GameObject Level3Truck;
    void OnEnable()
    {
        Level3Truck.SetActive(true);
    }

    void OnDisable()
    {
        Level3Truck.SetActive(false);
    }

}
