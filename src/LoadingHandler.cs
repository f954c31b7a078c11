/*
 * Draws a scaled loading bar whose fill width follows progress, and it eases progress toward 1
 * each frame. Update changes scene once OnGUI has turned progress into a percentage above 99.
 */
using UnityEngine;

public class LoadingHandler : MonoBehaviour
{
	[SerializeField]private float progress;
	[SerializeField]private float endProgress;
	public GUITexture LoadingBG;
	public GUIStyle fontStyle;
	public Texture[] LoadingBar;
	public static int levelnumber;
	public static string levelname;
	int proStatus;
	public float x;
	public float y;
	static Vector3 Vec3;
    // Use this for initialization
    void Start ()
	{
		Time.timeScale = 1;
		proStatus = 0;
		endProgress = 1;
		SetToScaleController(LoadingBG);
		fontStyle.fontSize = 28;
		fontStyle.normal.textColor = Color.white;
	}
	void ChangeScene ()
	{
		Application.LoadLevel(LoadingGame.levelname);
	}

	// Update is called once per frame
	void Update ()
	{
		// Closes 0.8·deltaTime of the remaining gap each frame, so progress approaches 1 without a
		// fixed end time.
		progress = Mathf.Lerp (progress, endProgress, Time.deltaTime * 0.8f);

		if (proStatus > 99)
		{
			ChangeScene();
		}
	
	}
	//FOR THEGUI BAR
	
	void OnGUI ()
	{
		if(LoadingBar[0] == null)
			return;
		setGUIScale();
		GUI.DrawTexture(new Rect(315,610,705,57),LoadingBar[0]);
		GUI.DrawTexture(new Rect(350,628.2f, 556,23),LoadingBar[1]);
		
		
		  // The group clips the full 556-wide fill texture to 556 × progress, so only that part
		  // shows.
		  GUI.BeginGroup(new Rect(350,628.2f,556 * progress,23));
	      GUI.DrawTexture(new Rect(0, 0, 556, 23), LoadingBar[2]);
        GUI.EndGroup();
		// Convert.ToInt16 rounds, so progress 0.995 gives 100, which passes the > 99 test in
		// Update.
		proStatus=System.Convert.ToInt16(progress*100);
		GUI.Label(new Rect(895f, 587f, 100f, 100f), " " + proStatus.ToString("0") + "%",fontStyle);
		
	}
	public static void setGUIScale()
	{
		// Maps the 1280×800 layout above onto the actual screen size.
		Vec3 = new Vector3(Screen.width / 1280f, Screen.height / 800f, 1f);
			GUI.matrix = Matrix4x4.Scale(Vec3);
	}
	
	private void SetToScaleController(GUITexture guiObject)
    {
        guiObject.pixelInset  = ScaleController.scaledRect(0, 0, guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
    }
}
