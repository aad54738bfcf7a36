/*
 * Activates one level and places the vehicle it calls for. OnEnable collects every child as a
 * level, Awake takes the level index from GameManager, and Start shows that level and sets it up.
 * Setup uses the current pointer index of the level's LevelScript to pick the vehicle type from
 * LevelVehicles, the objective text and a spawn point under the level's second child. The spawned
 * vehicle becomes the minimap target.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	//variables
	public GameObject MiniMap;
	private bl_MiniMap _map;

	public GameObject[] Levels;
	private GameObject _activatedLevel;
	private GameObject _activatedVehicle;

	public int ActivatedLevel;
	public VehicleManager VManager;
	public GamePlayUIManager UIManager;

	void Awake ()
	{
		ActivatedLevel = GameManager.Level;
	}

	void OnEnable ()
	{
		// Rebuilt on every enable from the children in hierarchy order, so child order defines the
		// level indices.
		Levels = new GameObject[transform.childCount];
		for (int i = 0; i < Levels.Length; i++) {
			Levels [i] = transform.GetChild (i).gameObject;
		}
	}

	// Use this for initialization
	void Start () 
	{
		_map = MiniMap.transform.GetChild (0).GetComponent<bl_MiniMap> ();
		ActivateLevelbyIndex (ActivatedLevel);
	}

	public void ActivateLevelbyIndex(int _index)
	{
		for (int i = 0; i < Levels.Length; i++) {
			if (i == _index) {
				Levels [i].SetActive (true);
				_activatedLevel = Levels [i];
			} else {
				Levels [i].SetActive (false);
			}
		}
		SetUpLevel ();
	}

	public void SetUpLevel ()
	{
		LevelScript _lScript = _activatedLevel.GetComponent<LevelScript> ();
		_activatedVehicle = VManager.ActivateVehiclebyIndex (_lScript.LevelVehicles[_lScript._activitedParkingPointer]);
		_map.m_Target = _activatedVehicle;
		UIManager.ShowObjective (_lScript.Objective [_lScript._activitedParkingPointer]);
		// Child 1 of a level holds one start point per vehicle, indexed in the same way as
		// LevelVehicles and Objective.
		_activatedVehicle.transform.position = _activatedLevel.transform.GetChild (1).GetChild (_lScript._activitedParkingPointer).position;
		_activatedVehicle.transform.rotation = _activatedLevel.transform.GetChild (1).GetChild (_lScript._activitedParkingPointer).rotation;
	}

	public void ActiveNextLevel()
	{
		ActivatedLevel++;
		ActivateLevelbyIndex (ActivatedLevel);
	}

	public void SetUpNextVehicle ()
	{
		// Same steps as SetUpLevel. LevelScript calls this after advancing its pointer, so the
		// next vehicle of the same level is spawned at its own start point.
		LevelScript _lScript = _activatedLevel.GetComponent<LevelScript> ();
		_activatedVehicle = VManager.ActivateVehiclebyIndex (_lScript.LevelVehicles[_lScript._activitedParkingPointer]);
		_map.m_Target = _activatedVehicle;
		UIManager.ShowObjective (_lScript.Objective [_lScript._activitedParkingPointer]);
		_activatedVehicle.transform.position = _activatedLevel.transform.GetChild (1).GetChild (_lScript._activitedParkingPointer).position;
		_activatedVehicle.transform.rotation = _activatedLevel.transform.GetChild (1).GetChild (_lScript._activitedParkingPointer).rotation;
	}
}
