/*
 * Level-select camera that glides between preset positions as the player swipes. It also loads the
 * chosen level and opens or closes an options overlay. Each frame Update reads the swipe, then
 * handles clicks on the back and home textures. It eases the camera toward place[index] and
 * raycasts clicks against named scene objects. Finally it refreshes the lock icon for the current
 * index. The shared index drives the camera target, which level may start and the lock state. The
 * options overlay swaps between this camera and the OptionScreen textures.
 */
using UnityEngine;

public class cameraTwin : MonoBehaviour {

	/// <summary>
	/// Current slot: left swipes raise it up to 9, right swipes lower it to 0, and it indexes
	/// place.
	/// </summary>
	private int index;
	public Transform[] place;

	public Material[] levels;

	public float speed;

	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;

	public GUITexture locked;
	public GUITexture _lock;

	public float FadeTime = 2.0f;
	private float FadeMax;

	private GameObject buttoncam;
	private int lockNumber;
	private GameObject optionScreen;

	private GUITexture[] allChildren;
	private float screenWidth,screenHight;

	public GUITexture back,home;
	
	string lockStatus;
	/// <summary>
	/// Only indexes 0 to 2 set a status; any other index keeps the previous one.
	/// </summary>
	private void lockStatusFn()
	{
		switch (index)
		{
		case 0:
			lockStatus="unlocked";
			break;
		case 1:
			lockStatus="locked";
			break;
		case 2:
			lockStatus="locked";
			break;
		}
		lockStat();
	}

	private void lockStat()
	{
		if (lockStatus=="unlocked")
		{
			_lock.enabled=false;
		}
		else
		{
			_lock.enabled=true;
			Debug.Log(_lock.enabled+"true or false");

		}

	}
	
	void Start () 
	{
		optionScreen = GameObject.Find("OptionScreen");
		screenHight=optionScreen.guiTexture.pixelInset.height;
		screenWidth=optionScreen.guiTexture.pixelInset.width;
		// GetComponentsInChildren includes the OptionScreen's own GUITexture, so the whole overlay
		// starts hidden.
		allChildren = optionScreen.GetComponentsInChildren<GUITexture>();

		foreach (GUITexture child in allChildren)
			child.enabled = false ;
		locked.enabled=false;
		FadeMax = FadeTime;
		index=0;
		speed=5;
	}
	
		
	void Update () 
	{
		Swipe ();
		if(Input.GetKeyUp(KeyCode.Mouse0))
		{
			Mouseclicked(Input.mousePosition);
		}
		// Each frame the camera covers speed*deltaTime of the remaining gap, e.g. 5 at 60 fps is
		// about 8 percent, so it slows as it arrives.
		transform.position=Vector3.Lerp(transform.position,place[index].position,speed * Time.deltaTime);

		if(Input.GetMouseButtonUp(0))
		{		
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray,out hit))
			{
				string lvl=hit.collider.name;
				// A level only starts when the camera sits on its slot, e.g. lvl_2 needs index 1;
				// it then stores the level number and loads scene 3.
				switch (lvl)
				{

				case "lvl_1":
					if (index == 0)
					{
						Globalvar.levelno=1;
						Application.LoadLevel(3);
					}
					break;
				case "lvl_2":
					if (index== 1)
					{
						Globalvar.levelno=2;
						Application.LoadLevel(3);
					}
					break;
				case "lvl_3":
					if (index == 2)
					{
						Globalvar.levelno=3;
						Application.LoadLevel(3);
					}
					break;
				case "lvl_4":
					if (index == 3)
					{
						Globalvar.levelno=4;
						Application.LoadLevel(3);
					}
					break;
				case "lvl_5":
					if (index == 4)
					{
						Globalvar.levelno=5;
						Application.LoadLevel(3);
					}
					break;
				case "lvl_6":
					if (index == 5)
					{
						Globalvar.levelno=6;
						Application.LoadLevel(3);
					}
					break;
				case "back_btn":
					break;
				case "home_btn":
					Application.LoadLevel(0);
					break;
				case "options":
					Debug.Log("sdfjklsdf");

					// Turns this camera off while the overlay shows; the back texture in
					// Mouseclicked reverses this.
					camera.enabled=false;
					foreach (GUITexture child in allChildren)
						child.enabled = true ;
					break;

				}
			}
		}	
		lockStatusFn();

	}
	
	
	public void Swipe()
	{
		
		if(Input.GetMouseButtonDown(0))
		{
			firstPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			Debug.Log("left swipe");
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			secondPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			
			// Dragging from (300,200) to (100,220) gives (-200,20), normalized to about
			// (-0.995,0.1). That counts as a left swipe because |y| < 0.5, and index goes up.
			currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
			
			// A click with no movement normalizes to zero, so neither swipe branch fires.
			currentSwipe.Normalize();
			
			if( currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f && index < 9)
			{
				index++;
			}
			
			if( currentSwipe.x > 0  && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
			{
				Debug.Log("right swipe");
				if(index > 0)
					index--;
			}
		}
	}

	private void Mouseclicked(Vector3 pos)
	{
		// Back first closes the options overlay if it is open; only otherwise does it load scene
		// 1.
		if(back.GetScreenRect().Contains(pos))
		{
			if(camera.enabled==false)
			{
				camera.enabled=true;
				foreach (GUITexture child in allChildren)
					child.enabled = false;
			}
			else{
				Application.LoadLevel(1);
			}
		
		}
		if(home.GetScreenRect().Contains(pos))
		{
			Application.LoadLevel(0);		

		}
	}	

}
