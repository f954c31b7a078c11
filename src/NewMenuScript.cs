/*
 * In the scene named "Menu", Start finds the object named "BG" and resets its GUITexture inset
 * through ScaleController. The two static helpers overwrite any given GUITexture's pixel inset
 * using ScaleController values and that texture's current size.
 */
using UnityEngine;

public class NewMenuScript : MonoBehaviour
{
	private GUITexture BG;
	private GUITexture Title;
	private GUITexture Character;
	// Use this for initialization
	void Start ()
	{
		if(Application.loadedLevelName == "Menu")
		{
			BG=GameObject.Find("BG").guiTexture;

			SetToScaleController(BG);
		}
	}
	
	public static void SetToScaleController(GUITexture guiObject)
    {
        guiObject.pixelInset  = ScaleController.scaledRect(0, 0, guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
    }
    
	
    public static void SetToScaledRected(GUITexture guiObject)
    {
	
		ScaleController.scaledRected(guiObject.gameObject.guiTexture.pixelInset.width, guiObject.guiTexture.pixelInset.height, 1280, 480);
		// The new inset sits at origin 0,0, with Screen.width divided by ScaleController.yDivValue
		// as its width and by ScaleController.yValue as its height.
		guiObject.pixelInset  = new Rect(0,0, Screen.width/ScaleController.yDivValue, Screen.width/ScaleController.yValue);
 	  
	  
    }
}
