// Stand-in for the on-screen steering wheel control: the host sets the angle the player's hand
// turned it to.
using UnityEngine;

public class SteeringWheel : MonoBehaviour
{
    public float maximumSteeringAngle = 200f;
    public float angle;

    public float GetClampedValue() => Mathf.Clamp(angle / maximumSteeringAngle, -1f, 1f);
}
