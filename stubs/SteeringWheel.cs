// Stand-in for the on-screen steering wheel control: the host sets the angle the player's hand
// turned it to.
using UnityEngine;

public class SteeringWheel : MonoBehaviour
{
    const float MaximumSteeringAngle = 200f;
    public float angle;

    public float GetClampedValue() => Mathf.Clamp(angle / MaximumSteeringAngle, -1f, 1f);
}
