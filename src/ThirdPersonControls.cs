using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// No behavior; it only adds empty per-frame callbacks.
/// </summary>
public class ThirdPersonControls : MonoBehaviour {

	// Use this for initialization
	void Start () {
       
	}
	
	// Update is called once per frame
	void Update () {
        
	}

}
