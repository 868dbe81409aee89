/*
 * Resizes a named GUITexture to the current screen width, using 1280 as the reference width. The
 * private helpers pass values to each other through static fields.
 */
using UnityEngine;

public class GUIItils : MonoBehaviour {

	static float zval;
	static float xval;
	static float xdashval;
	static float ydashval;
	public static float buttonwidth;
	public static float buttonheight;
	public static float pageres;
	public static float minscreen;

	private static void xfun(float buttonwidth, float buttonheight){
		
		xval = buttonwidth / buttonheight;
	}
	
	private static void xdashfun(float buttonwidth, float pageres, float minscreen){
		xdashval = buttonwidth * minscreen / pageres;
	}
	
	private static void ydashfun(float minscreen, float xdashval){
		ydashval = minscreen / xdashval;
	}
	
	private static void zfun(){
		zval = xval * ydashval;
	}
	
	public static GUITexture FindAndFit(string buttonName)
	{
		float pageres = 1280;
		float minscreen = 480;
		
		GUITexture gtex;
		gtex = GameObject.Find(buttonName).guiTexture;
		float buttonwidth = gtex.pixelInset.width;
		float buttonheight = gtex.pixelInset.height;
		// Each helper reads the static field the one before it wrote, so this order is required.
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
		
		// The chain gives ydashval = 1280 / width and zval = 1280 / height. The new size is
		// therefore the old size times Screen.width / 1280, so aspect is kept. For example,
		// 200x100 on a 640-wide screen becomes 100x50, placed at the origin.
		gtex.pixelInset = new Rect(0,0,Screen.width/ ydashval, Screen.width/ zval);
		
		return gtex;
	}


}
