// Stand-in for the vehicle physics package (namespace EVP): a vehicle that moves from its inputs,
// the camera controller's targets and the engine audio volumes. Not the package: plain kinematics.
using System;
using UnityEngine;

namespace EVP
{
    public class VehicleController : MonoBehaviour
    {
        public float steerInput, throttleInput, brakeInput, handbrakeInput;
        /// <summary>Metres a second along the heading, forward positive.</summary>
        public float speed;
        const float TopSpeed = 10f, Acceleration = 5f, Braking = 10f, RollingDrag = 2f;
        /// <summary>Degrees of heading per metre driven at full steer.</summary>
        const float TurnRate = 4f;

        void FixedUpdate()
        {
            if (GetComponent<Rigidbody>().isKinematic)
            {
                speed = 0f;
                return;
            }
            float dt = Time.deltaTime;
            speed = Toward(speed, throttleInput * TopSpeed, Acceleration * Mathf.Abs(throttleInput) * dt);
            float stopping = Math.Max(brakeInput, handbrakeInput) * Braking + (throttleInput == 0f ? RollingDrag : 0f);
            speed = Toward(speed, 0f, stopping * dt);
            transform.Rotate(new Vector3(0f, steerInput * TurnRate * speed * dt, 0f));
            transform.position = transform.position + transform.forward * (speed * dt);
        }

        static float Toward(float from, float to, float step) => from < to ? Math.Min(from + step, to) : Math.Max(from - step, to);

        /// <summary>Stops the vehicle upright, keeping its place and heading.</summary>
        public void ResetVehicle()
        {
            speed = 0f;
            Vector3 heading = transform.forward;
            transform.rotation = Quaternion.Euler(0f, (float)(Math.Atan2(heading.x, heading.z) * 180.0 / Math.PI), 0f);
        }
    }

    public class VehicleCameraController : MonoBehaviour
    {
        public Transform target;
        public Transform targetFixedPosition;
    }

    public class VehicleAudio : MonoBehaviour
    {
        public EngineVolumes engine = new EngineVolumes();

        public class EngineVolumes
        {
            public float idleVolume, throttleVolumeBoost, maxVolume;
        }
    }
}
