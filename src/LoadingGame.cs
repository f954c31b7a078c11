/*
 * Shows a loading screen that types three dots into _loadingText one at a time and starts over.
 * After three seconds it loads levelname as soon as that scene has fully streamed; levelname
 * defaults to "Menu" when unset.
 */
using UnityEngine;
using System.Collections;

public class LoadingGame : MonoBehaviour {

	public GUIText _loadingText;
	
	public static string levelname;
	private bool loadGame;


	// Use this for initialization
	void Start () {
		
		// Resets the time scale so the Invoke delay and the WaitForSeconds steps run even if an
		// earlier scene paused time.
		Time.timeScale = 1;
		Invoke("After",3f);
		StartCoroutine("SetText", "...");
	}
	
	private void After()
	{
		loadGame = true;
	}

	// Update is called once per frame
	void Update () {
		if(levelname == null)
			levelname = "Menu";
		if(loadGame)
		{
			if(Application.GetStreamProgressForLevel(levelname) == 1){
				Application.LoadLevel(levelname);
			}
		}
	}

	 IEnumerator SetText(string _text)
	{
		string temp = string.Empty;
		int i = 0;
		
		while(i < _text.Length)
		{
		temp = temp.Insert(i, _text[i].ToString());
		_loadingText.text = temp;
		yield return new WaitForSeconds(0.2f);
			
		i++;
		}
		StartCoroutine("SetText", "...");
	}
}
