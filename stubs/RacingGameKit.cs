// Stand-in for the racing kit: it holds the race values that the HUD reads; the race logic behind
// them is not rebuilt.
using System.Collections.Generic;
using UnityEngine;

namespace RacingGameKit
{
	public class Race_Manager : MonoBehaviour
	{
		public List<Racer_Detail> RegisteredRacers = new List<Racer_Detail>();
		public int RaceActiveLap;
		public int RaceLaps;
	}

	public class Racer_Detail
	{
		public bool IsPlayer;
		public int RacerStanding;
	}

	public class RaceUIMobileSample : MonoBehaviour
	{
		public float PlayerSpeed;
	}
}
