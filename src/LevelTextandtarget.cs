/*
 * When enabled, it pushes its level's target count, its optional font size and its description
 * into the game manager and level manager. The description is split at dashes into one line each;
 * e.g. "Hit-Run" becomes "Hit\nRun\n".
 */
using UnityEngine;

public class LevelTextandtarget : MonoBehaviour {

    public string _levelDescriptionText;
    public int _levelTargetCount;
	public int _fontSize;

    private void OnEnable()
    {
        After();
    }

	private void After()
	{
		// A zero font size leaves the description's current size in place.
		if (_fontSize != 0)
		{
			GameManager._manager._description.fontSize = _fontSize ;
		}
		
		// Without a dash the whole text is the one line.
		string[] temp = { _levelDescriptionText };
		if (_levelDescriptionText.Contains("-"))
		{
			temp = _levelDescriptionText.Split('-');
		}
		GameManager._manager._levelManager.targetedCount = _levelTargetCount;
		GameManager._manager._targetVal.text = _levelTargetCount.ToString() ;
		string s = string.Empty;
		for (int i = 0; i < temp.Length; i++)
		{
			s = s + temp[i] + "\n";
		}
		GameManager._manager._levelManager._text = s;
	}
}
