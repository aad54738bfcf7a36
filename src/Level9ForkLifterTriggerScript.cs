/*
 * When a collider tagged Gift enters this trigger, hides the gift's parent, activates a chosen
 * object and, three seconds later, asks the LevelScript three parents up to activate the next
 * parking pointer.
 */
using UnityEngine;

public class Level9ForkLifterTriggerScript : MonoBehaviour {

	public GameObject ActivateObject;
    LevelScript _level;
    void OnEnable()
    {
      _level=transform.parent.parent.parent.GetComponent<LevelScript>();
      Debug.Log(_level.name);
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.gameObject.tag);
		if(other.gameObject.tag =="Gift")
		{
           
            other.transform.parent.gameObject.SetActive (false);
			ActivateObject.SetActive (true);
            Invoke("InvokeFunction",3); 
		}
    }

    void InvokeFunction()
    {
        _level.ActiviteNextParkingPointer(); 
    }
}
