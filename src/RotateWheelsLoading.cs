/*
 * Spins the object 4 degrees per frame about local Z, so speed follows frame rate.
 */
using UnityEngine;

public class RotateWheelsLoading : MonoBehaviour {


    void Update()
    {
        transform.Rotate(new Vector3(0, 0, -4));
    }
}
