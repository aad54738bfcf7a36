/*
 * When a collider tagged Truck enters this marker, the marker's minimap icon is hidden and the
 * vehicle two parents above the collider is frozen through a kinematic Rigidbody. The level then
 * advances to its next target and vehicle.
 */
using UnityEngine;

public class ParkingPositionPointerScript : MonoBehaviour {
	//variables
	private LevelScript _level;
	private LevelManager _lManager;
	void OnEnable ()
	{
		_level = transform.parent.parent.parent.GetComponent<LevelScript> ();
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Truck") {
			Debug.Log (other.transform.parent.parent.name);
			GetComponent<bl_MiniMapItem> ().HideItem ();
			other.transform.parent.parent.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
			_level.ActiviteNextParkingPointer ();
		}
	}
}
