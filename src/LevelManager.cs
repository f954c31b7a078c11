using UnityEngine;

public class LevelManager : MonoBehaviour {
	
	public GameObject[] _levels;
	
	public GameObject[] _playerPos;

	public GameObject _spotLights;
	public GameObject _LightsParent;
	public int targetedCount;
	public string _text;

    void Awake()
    {
    }


    // Use this for initialization
	void Start () {
	}

	public void SetLevel(int levelNumber)
	{
		
		// -1 is treated as the first level so an unset index still maps to a valid array slot; any
		// other value must already be within _levels.
		if(levelNumber == -1)
			levelNumber= 0;
		
		_levels[levelNumber ].SetActive(true);
		
		GameManager._manager._description.text = _text;
		GameManager._manager._description1.text = string.Empty;
		
	}
	
	public void CheckWin(string name)
	{
		if(name == "Target")
		{
			print ("Targt Count"+targetedCount);	
			targetedCount--;
			print ("After Shoot target"+targetedCount);
		}
		// Fires on a hit at or below zero unless a win is already pending, so LevelWin runs once.
		if(targetedCount <= 0 && !IsInvoking("LevelWinCall"))
		{
            // The three-second delay lets the last hit play out before the win screen.
            Invoke("LevelWinCall", 3f);
		}
		
		GameManager._manager._targetVal.text = targetedCount.ToString();
	}
	
	public void LevelWinCall()
	{
		GameManager._manager.LevelWin();
	}
}
