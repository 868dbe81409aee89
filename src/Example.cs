/*
 * Moves this object to the nearest object tagged Respawn when F is pressed, or to that spot and
 * facing when PlayerPosition is called. Start puts this instance in a static field.
 */
using UnityEngine;

public class Example : MonoBehaviour {

	GameObject closest;
	public static Example mee;
	// Use this for initialization
	void Start () {
		mee=this;
		FindClosestRespawn();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.F)){
			gameObject.transform.position = FindClosestRespawn().transform.position;
		}
	}
	
	
	/// <summary>
	/// Squared distances are compared, so no square root is needed. On a tie the first object found
	/// wins. The result is kept in a field, so with no Respawn objects this returns the last pick,
	/// or null.
	/// </summary>
	GameObject FindClosestRespawn() {
		GameObject[] gos = GameObject.FindGameObjectsWithTag ("Respawn");
		float distance = Mathf.Infinity;
		Vector3 position = transform.position;
		foreach (GameObject go in gos) 
			{
			 Vector3 diff = (go.transform.position - position);
			 float curDistance = diff.sqrMagnitude;
			 if (curDistance < distance) 
				{
				 closest = go;
				 distance = curDistance;
				}
		}
		return closest;

	}

	public void PlayerPosition()
	{
		gameObject.transform.position = FindClosestRespawn().transform.position;
		// The second search starts from the position just set, so it finds the respawn the object
		// now stands on.
		gameObject.transform.rotation = FindClosestRespawn().transform.rotation;
	}
}
