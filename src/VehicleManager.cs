/*
 * Activates one vehicle at a time from its children and points the main camera's
 * VehicleCameraController at it. It also holds the button flags that GUIEdyInput reads each
 * physics step, which UI handlers set and clear in Down/Up pairs.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using EVP;
public class VehicleManager : MonoBehaviour {

	public int _ActivatedVehicle;
	GameObject _activitedVehicleGameObject;
	public GameObject[] Vehicles;

	//CameraController
	VehicleCameraController _camera;
    public bool Forward, Reverse,brake,handbrake,TurnLeft,TurnRight;
    void Awake()
    {
        Debug.Log("Awake Vehicle Manager");
        // Rebuilt from the children in Awake, replacing any inspector array, so child order is the
        // vehicle index.
        Vehicles = new GameObject[transform.childCount];
        for (int t = 0; t < Vehicles.Length; t++)
        {
            Vehicles[t] = transform.GetChild(t).gameObject;
            
        }
     
    }
	void OnEnable () {
		// The main camera must carry a VehicleCameraController before ActivateVehiclebyIndex runs.
		_camera=Camera.main.GetComponent<VehicleCameraController>();
        Debug.Log("VehicleManager Enabled");
    }


    // Use this for initialization
    void Start () {
      

    }

	/// <summary>
	/// Example: with three children and index 1, children 0 and 2 are deactivated while child 1 is
	/// activated, made non-kinematic and set as the camera target, with its first child as the
	/// fixed camera point. An index out of range deactivates all and returns the previous vehicle
	/// or null.
	/// </summary>
	public GameObject ActivateVehiclebyIndex(int _index)
	{
		for (int t = 0; t < Vehicles.Length; t++) {
		
			if (t == _index) {
				Vehicles [t].SetActive (true);
                _activitedVehicleGameObject = Vehicles[t];
                _activitedVehicleGameObject.GetComponent<Rigidbody>().isKinematic = false;
				_camera.target = Vehicles [t].transform;
                _ActivatedVehicle = t;
				_camera.targetFixedPosition = Vehicles [t].transform.GetChild (0);
			} 
			else 
			{
				Vehicles [t].SetActive (false);
			}
		}
		return _activitedVehicleGameObject;

	}

	public GameObject ReturnActivatedVehicle()
	{
		return _activitedVehicleGameObject;
	}
    
    public void ForwardDown()
    {
            Forward = true;
    }

    public void ForwardUp()
    {
        Forward = false;
    }

    public void ReverseDown()
    {
            Reverse = true;
    }

    public void ReverseUp()
    {
        Reverse = false;
    }
     
    public void TurnLeftDown()
	{
        TurnLeft = true;
	}

	public void TurnLeftUp()
	{
        TurnLeft = false;
	}

	public void TurnRightDown()
	{
        TurnRight = true;
	}

    public void TurnRightUp()
    {
        TurnRight = false;
    }
    public void BrakeDown()
    {
        brake = true;
    }
    public void BrakeUp()
    {
        brake = false;
    }
}
