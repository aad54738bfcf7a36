/*
 * Turns the button flags held by the parent VehicleManager into steer, throttle, brake and
 * handbrake values for a sibling EVP.VehicleController. OnEnable finds both components, and
 * FixedUpdate reads the flags and picks a steering source from the saved "Control" preference. It
 * then decides whether each button means throttle or brake, and writes all four inputs to the
 * controller. Update only latches the reset key, so the reset itself runs in the next FixedUpdate.
 * While target is null, both updates return at once.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
/// <summary>
/// Useful class to transform a simple GUI in a controller for our vehicle.
/// </summary>
public class GUIEdyInput : MonoBehaviour
{
    private VehicleManager _vManager;
	#region Public members

	public bool continuousForwardAndReverse = true;

	// Values for vehicle control.
	public string steerAxis = "Horizontal";
	public string throttleAndBrakeAxis = "Vertical";
	public string handbrakeAxis = "Jump";

    public GameObject SteeringImage;
   	public KeyCode resetVehicleKey = KeyCode.Return;

	#endregion

	#region Protected members

    float reverseInput, steerInput, forwardInput, brakeInput, handbrakeInput;
	// Component to control.
	private EVP.VehicleController target;
    public bool ObjectDisabled;
    #endregion

    #region Auxiliar vars

    bool m_doReset;

	#endregion

	// Get the component to control.
	void OnEnable()
	{
		// target is looked up only when missing, so after TargetSetToNull a disable and enable
		// cycle reattaches it; the VehicleManager must sit on the parent object.
		if (target == null)
        target = GetComponent<EVP.VehicleController>();
        _vManager = transform.parent.GetComponent<VehicleManager>();
        

	}

	void Start()
	{
	}
    public void TargetSetToNull()
    {
        forwardInput = reverseInput = steerInput = 0.0f;
        target = null;
    }
    /// <summary>
    /// While target is set, FixedUpdate recomputes forward, reverse and handbrake from the
    /// VehicleManager flags, so this zeroing lasts only until the next physics step.
    /// </summary>
    public void SpeedSetToZero()
    {
        forwardInput = steerInput = reverseInput = handbrakeInput= 0.0f;
    }

    public void PutBrakes()
    {
        handbrakeInput = 1.0f;
    }
	// Update the inputs.
	void Update()
	{
		if (target == null)
			return;

		if (Input.GetKeyDown (resetVehicleKey))
			m_doReset = true;
	}

	// Transform current inputs into vehicle commands.
	void FixedUpdate()
	{
		if (target == null)
			return;
        forwardInput = _vManager.Forward == true ? 1.0f: 0.0f;

        reverseInput = _vManager.Reverse == true ? 1.0f : 0.0f;

        brakeInput = _vManager.brake == true ? 1.0f : 0.0f;

        handbrakeInput = _vManager.handbrake == true ? 1.0f : 0.0f;
        // Mode 1 uses the left/right flags, with the sign flipped for objects tagged ForkLifter; 2
        // reads the on-screen wheel; 3 uses tilt and keeps the previous steer value when the x
        // reading is 0.05 or less; any other value leaves steering unchanged.
        switch (PlayerPrefs.GetInt("Control"))
        {
            case 1:
                if (this.gameObject.tag == "ForkLifter")
                {
                    steerInput = _vManager.TurnLeft == true ? 1.0f:_vManager.TurnRight==true? -1.0f:0.0f;
                }
                else
                {

                    steerInput = _vManager.TurnLeft == true ? -1.0f : _vManager.TurnRight == true ? 1.0f : 0.0f;
                }
                break;
            case 3:
                if (Mathf.Abs(Input.acceleration.x) > 0.05f)
                {
                    steerInput = Input.acceleration.x;
                }
                break;
            case 2:
                steerInput = SteeringImage.GetComponent<SteeringWheel>().GetClampedValue();
                break;
        }

		float throttle = 0.0f;

		if (_vManager.brake)
		{
			throttle = 0.0f;
		} else if (continuousForwardAndReverse)
		{
			float speedDeadZone = 0.1f; 
			float inputDeadZone = 0.1f; 
            
			// Example: moving forward at speed 2 with reverse held gives throttle = forwardInput
			// and brakeInput = 1, so reverse brakes first; when no branch matches, throttle stays
			// 0.
			if (target.speed > speedDeadZone) // We are going FORWARD and we want to stop.
			{
				throttle = forwardInput;
				brakeInput = reverseInput;
			}
			else if (reverseInput > inputDeadZone) // We want to go BACK.
			{
				throttle = -reverseInput;
				brakeInput = 0.0f;
			}
			else if (forwardInput > inputDeadZone) // We want to go FORWARD.
			{
				if (target.speed < -speedDeadZone) // We are going BACK and we want to go FORWARD.
				{
					throttle = 0.0f;
					brakeInput = forwardInput;
				}
				else // We are stopped or going FORWARD.
				{
					throttle = forwardInput;
					brakeInput = 0.0f;
				}
			}
		}
		else
		{
            // Holding either Control key turns the reverse flag from a brake into backward
            // throttle.
            bool shifting = Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl);
			if (!shifting)
			{
				throttle = forwardInput;
				brakeInput = reverseInput;
			}
			else
			{
				throttle = -reverseInput;
				brakeInput = 0.0f;
			}
		}

        target.steerInput = steerInput;
		target.throttleInput = throttle;
		target.brakeInput = brakeInput;
		target.handbrakeInput = handbrakeInput;
       
		if (m_doReset)
		{
			target.ResetVehicle();
			m_doReset = false;
		}
	}
}
