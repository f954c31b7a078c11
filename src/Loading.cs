/*
 * Update passes the pointer position to MovingControls on each left mouse press. The wait
 * coroutine pauses two seconds of scaled time and then loads the scene named by the static
 * levelName, which starts as "Loading". The Vector3 fields hold fixed screen positions with depth
 * values for menu elements.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	public static string levelName="Loading";
	public static int getLevelName;
	private GUITexture bgtexture;
	private Rect wheelPosition;
	private Vector2 wheelCenter;
	private GUITexture loadingtext;
	private GUITexture title;
	private GUITexture TxtThree;
	private GUITexture backBtn;
	private GUITexture homeBtn;
	private GUITexture continueBtn;
	private GUITexture moregameBtn;
	private GUITexture bloodTitlePage;
	private GUITexture menuBg;
	private GUITexture menuScreenButtonStrip;
	private GUITexture downStrip;
	private float min;
	private float angle = 10.0f;
	private Vector2 deltaPivot = Vector2.zero;
	
	
	private Vector3 _homePos = new Vector3(0.0f,0.9f,6.0f);
	private Vector3 _backPos = new Vector3(0.0f,0.0f,5.0f);
	private Vector3 _moreGamesPos = new Vector3(0.865f,0.91f,10.0f);
	private Vector3 _continuePos = new Vector3(0.82f,0.0f,5.0f);
	private Vector3 _titlePos = new Vector3(0.76f,0.05f,1.0f);
	private Vector3 _wheelPos = new Vector3(0.4f,1.2f,6.0f);

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	if (Input.GetMouseButtonDown(0))
        {
			MovingControls(Input.mousePosition);
			
		}
	}
	
	
	    private void MovingControls(Vector2 position)
    {
        
    }
	
	IEnumerator wait()
	{
		yield return new WaitForSeconds(2f);
		// WaitForSeconds counts scaled time, so a time scale of 0 holds this load back.
		Application.LoadLevel(levelName);
	}
}
