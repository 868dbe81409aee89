/*
 * On start, finds one object tagged AI, stores it in a private list and logs its name.
 */
using UnityEngine;
using System.Collections.Generic;

public class AiControll : MonoBehaviour {

	private List<GameObject> aicar;


	void Awake () {
	
	}
	// Use this for initialization
	void Start () {

		aicar = new List<GameObject>();

		GameObject firstAi = GameObject.FindGameObjectWithTag("AI");
		aicar.Add(firstAi);
		Debug.Log("aiasdj:" + firstAi.name);
	}
}
