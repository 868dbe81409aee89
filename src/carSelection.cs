/*
 * Garage screen that shows one car prefab at a time, spinning at the spawn point, and lets the
 * player step through the cars. It also lets the player buy or equip the shown car. Raycast clicks
 * on tagged objects change the shown car or leave the scene. Clicks on the buy texture spend
 * Globalvar.currency and save it to PlayerPrefs. The lock icon and the buy label are refreshed
 * every frame from the per-car status arrays.
 */
using UnityEngine;
using System.Collections;

public class carSelection : MonoBehaviour {

	public GameObject[] cars;
	private GameObject carInst;
	private int index;
	public Transform spawbPos;
	private GameObject temp;
	public GameObject planeMc;

	public GameObject carUpgrades;

	public GUIText nomoney;
	public GUIText carcost;
	public GUITexture _lock;

	public GUIText status;
	public GUITexture _buy;

	/// <summary>
	/// Index of the equipped car; starts at 0.
	/// </summary>
	private int carnum;

	/// <summary>
	/// Only entry 0 starts as "unlocked"; null entries count as locked.
	/// </summary>
	private string[] carstatus=new string[12];
	private bool[] equiped=new bool[12];

	void Start () 
	{
		carInst=Instantiate(cars[0],spawbPos.position,Quaternion.Euler(new Vector3(0,spawbPos.localEulerAngles.y,0))) as GameObject;
		temp=carInst;
		Globalvar.car=carUpgrades;
		// Starts at 1 and moves with index, so it stays one above it.
		Globalvar.carUpgrade=1;
		nomoney.enabled=false;
		carstatus[0]="unlocked";
	}

	void OnEnable () {	
		Globalvar.hideHud = false;
	}
	
	void Update () 
	{
		// Spins the shown car 20 degrees per second about Y.
		temp.transform.Rotate(new Vector3(0,20*Time.deltaTime,0));
		if (Input.GetMouseButtonUp(0))
		{
			mouseclick(Input.mousePosition);
			
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray,out hit))
			{
				// next_btn steps index down and pre_btn steps it up, each within the array bounds;
				// the old car is destroyed first.
				if (hit.collider.gameObject.tag=="next_btn" && index > 0)
				{	Debug.Log("aya aya");
					index=index-1;
					Globalvar.carUpgrade--;
					Destroy(temp);
					carInst=Instantiate(cars[index],spawbPos.position,Quaternion.identity) as GameObject;
					temp=carInst;
					print(index +"next index");
				}
				else if (hit.collider.gameObject.tag=="pre_btn" && index < cars.Length - 1)
				{
					index=index+1;
					Destroy(temp);
					carInst=Instantiate(cars[index],spawbPos.position,Quaternion.Euler(new Vector3(0,spawbPos.localEulerAngles.y,0))) as GameObject;
					Globalvar.carUpgrade++;
					temp=carInst;
					print(index +"previous index");
				}
				else if (hit.collider.gameObject.tag=="home_btn")
				{
					Application.LoadLevel(0);
					Debug.Log("home");
				}
				else if (hit.collider.gameObject.tag=="back_btn")
				{
					Application.LoadLevel(2);
				}
			}
		}
		carUpgrade();
		upgardestat();
	}
	
	private void carUpgrade()
	{
			if (carstatus[index]=="unlocked")
			{
			}
			else
			{
				// Only locked cars get BUY here; upgardestat sets the label for unlocked ones.
				_buy.GetComponentInChildren<GUIText>().text="BUY";
			}
	}

	private void upgardestat()
	{
		if (carstatus[index]=="unlocked")
		{
			_lock.enabled=false;
			if (equiped[index])
			{
				_buy.GetComponentInChildren<GUIText>().text="EQUIPED";
			}
			else
			{
				_buy.GetComponentInChildren<GUIText>().text="EQUIP";
			}
	    }
		else
		{
			_lock.enabled=true;
		}

	}

	private void mouseclick(Vector3 pos)
	{
		if (_buy.GetScreenRect().Contains(pos))
		{
			Debug.Log ("car currency "+Globalvar.currency);
			// Buying needs cost <= currency and a locked car. For example, cost 500 with 800
			// currency leaves 300, saved under "currency". The bought car becomes equipped and the
			// previous one unequipped.
			if ( temp.GetComponent<carinfo>().carcost <= Globalvar.currency && carstatus[index]!="unlocked")
			{
				carstatus[index]="unlocked";
				equiped[index]=true;
				if (carnum!=index)
				{
					equiped[carnum]=false;
					carnum=index;

				}
				Globalvar.currency=Globalvar.currency-temp.GetComponent<carinfo>().carcost;
				PlayerPrefs.SetInt("currency",Globalvar.currency);
			}
			else if (carstatus[index]=="unlocked")
			{
				equiped[index]=true;
				if (carnum!=index)
				{
					equiped[carnum]=false;
					carnum=index;
					
				}
			}
			else
			{
				// Not enough money: shows the nomoney text for one second.
				StartCoroutine("popUp");
			}
		}
	}

	IEnumerator popUp()
	{
		nomoney.enabled=true;
		yield return new WaitForSeconds(1);
		nomoney.enabled=false;
	}

}
