/*
 * Fills three on-screen text labels with the race HUD: current lap, speed and the player's
 * standing. Start caches the Race_Manager and RaceUIMobileSample on the same object, takes the
 * racer list and sizes the label fonts from the screen width. Update scans that list each frame
 * until it finds the player racer. OnGUI then refreshes the labels every GUI pass unless
 * Globalvar.hideHud is set.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using RacingGameKit;


public class _hudUI : MonoBehaviour
{
	
	public GUISkin hudGUI;
	public float btnXpos = 10f;
	public float btnYpos = 10f;
	public float hieght = 100f;
	public float width = 100f;
	public string name = string.Empty;

	
	private Race_Manager _RaceManager;
	private List<Racer_Detail> RacerList;
	private Racer_Detail PlayerDetails;
	private bool PlayerChecked = false;
	public static bool KeepInMiddle = false;
	public float PlayerSpeed;

	public _hudUI (float x,float y, float w, float h, string names) 
	{
		x = btnXpos;
		y = btnYpos;
		w = width;
		h = hieght;
		names = name;
	}

	public static RaceUIMobileSample _instance = null;

	private void Start ()
	{
		PlayerChecked = false;
		KeepInMiddle = false;
		_RaceManager = transform.GetComponent<Race_Manager> ();
		_instance = transform.GetComponent<RaceUIMobileSample> ();
		RacerList = _RaceManager.RegisteredRacers;

		// Font size scales with screen width, e.g. 900 pixels wide gives 900/45 = 20.
		speeddisplay.fontSize = Screen.width/45;
		lapdisplay.fontSize = Screen.width/45;
		possdisplay.fontSize = Screen.width/45;

	}
	
	private void Update ()
	{
		if (PlayerChecked == false) {
			// If several racers are flagged as player, the last one in the list wins.
			for (int i = 0; i < RacerList.Count; i++) {
				if (RacerList [i].IsPlayer) {
					PlayerDetails = RacerList [i];
					PlayerChecked = true;
				}
			}
		}
	}

	public GUIText speeddisplay;
	public GUIText lapdisplay;
	public GUIText possdisplay;

	private void OnGUI ()
	{
		GUI.skin = hudGUI;

		if(Globalvar.hideHud == false)
		{
			GUI.skin.box.fontSize = Screen.width/40;
			lapdisplay.text = "LAP  " + _RaceManager.RaceActiveLap + " / " + _RaceManager.RaceLaps;
			speeddisplay.text = "SPEED  " + string.Format("{0:0}", _instance.PlayerSpeed);
			// The position label keeps its old text until Update has found the player.
			if (PlayerDetails != null) {
				possdisplay.text = "POS  " + PlayerDetails.RacerStanding + " / " + RacerList.Count;
			}
		}
	}
}
