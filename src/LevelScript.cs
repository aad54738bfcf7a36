/*
 * Holds a level's per-vehicle data and tracks which parking target is current. OnEnable resets the
 * pointer to 0 and collects the targets under child 0 and the start points under child 1. Only the
 * target at the pointer is active. Advancing the pointer activates the next target and asks the
 * parent LevelManager to spawn the matching vehicle.
 */
using UnityEngine;

public class LevelScript : MonoBehaviour {
	//Variables
	public string[] Objective;
	public float LevelTime;
	public int[] LevelVehicles;

	/// <summary>
	/// Shared index into Objective, LevelVehicles, ParkingPointers and the start points;
	/// LevelManager reads it directly.
	/// </summary>
	public int _activitedParkingPointer;

	public float EndAnimationTime;
	public GameObject EndAnimationObject;
	public GameObject DecorationObject;

	private GameObject[] ParkingPointers;
	private GameObject[] StartPositions;

	private LevelManager _lManager;
	// Use this for initialization
	void OnEnable ()
	{
		_lManager = transform.parent.GetComponent<LevelManager> ();
		_activitedParkingPointer = 0;
		ParkingPointers = new GameObject[transform.GetChild (0).childCount];
		StartPositions = new GameObject[transform.GetChild (1).childCount];
		for (int i = 0; i < ParkingPointers.Length; i++) {
			ParkingPointers [i] = transform.GetChild (0).GetChild (i).gameObject;
		}
		for (int i = 0; i < StartPositions.Length; i++) {
			StartPositions [i] = transform.GetChild (1).GetChild (i).gameObject;
		}
	}

	void Start ()
	{
		ActivateParkingPointerbyIndex (_activitedParkingPointer);
	}

	private void ActivateParkingPointerbyIndex(int _index)
	{
		for (int i = 0; i < ParkingPointers.Length; i++) {
			if (i == _index) {
				ParkingPointers [i].SetActive (true);
			} else {
				ParkingPointers [i].SetActive (false);
			}
		}
	}

	public void ActiviteNextParkingPointer()
	{
		_activitedParkingPointer++;
		ActivateParkingPointerbyIndex (_activitedParkingPointer);
		_lManager.SetUpNextVehicle ();
	}
}
