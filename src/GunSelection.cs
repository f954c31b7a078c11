/*
 * Drives a five-gun picker. Start loads the underscore-separated unlock string from PlayerPrefs
 * into StaticVariables and into _unlockedGuns, shows the saved score, and displays the gun chosen
 * by StaticVariables._selectedGunNumber. The next and previous buttons step that shared index
 * within 0 to 4 and reach SetGun through SendMessage on the main camera's object. SetGun shows the
 * chosen gun with its name, stats and price, and adds a lock and a buy texture while the gun is
 * locked. BUYGUN spends score to unlock the gun and saves the new string, and Start also counts
 * visits to offer an all-guns purchase.
 */
using UnityEngine;


public class GunSelection : MonoBehaviour
{

    public GUITexture[] _gunNames;
    public Texture[] _gunProperties;
    public Texture[] _gunCost;
    public Texture[] _gunName;


    public GUITexture _gunPropertieTarget;
    public GUITexture _gunBuyTargetTexture;
    public GUITexture _gunNameTexture;

    public GUITexture _lock;
    public GUITexture _UnlockAllGuns;

    public GameObject[] _guns;

    public GUIText _scoreText;
    public GUIText _gunCostText;

    public MoveUIBase _playButton;

    /// <summary>
    /// Parallel to _guncosts and indexed by gun number, where 1 means unlocked and 0 locked; the
    /// code reads and writes five entries, so both arrays need at least five.
    /// </summary>
    public int[] _unlockedGuns = new int[5];

    public int[] _guncosts = new int[5];

    private Color _defaultColor;

    int  score;

    private int GunSelectionIndex;

    private static GunSelection _instance;
    /// <summary>
    /// Found on first access and cached after that; it returns null when the scene holds no
    /// GunSelection.
    /// </summary>
    public static GunSelection _gunSelection
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GunSelection>();
            }

            return _instance;
        }
    }

    // Use this for initialization
    void Start()
    {
		Debug.Log(" Unlock all Guns ::"+PlayerPrefs.GetString("UnlockedGuns"));
		// A missing key yields "1_0_0_0_0", and CheckGunsStatus parses this string below, so this
		// line has to run first.
		StaticVariables._unlockedGuns = PlayerPrefs.GetString("UnlockedGuns", "1_0_0_0_0");
        _gunNames[0].color = Color.green;
        // Taken from the fifth name before SetGun recolors any names, so unselected names can be
        // set back to it.
        _defaultColor = _gunNames[4].guiTexture.color;

        StaticVariables._selectedGunNumber = 0;
        CheckGunsStatus();
        SetGun();
		_UnlockAllGuns = GameObject.Find("UNLOCK_ALL_GUNS").guiTexture;
		// The match needs the trailing underscore that BUYGUN writes and the default string lacks;
		// x 2.0 lies outside the 0–1 viewport range GUITextures use, so the offer moves off
		// screen.
		if(PlayerPrefs.GetString("UnlockedGuns").StartsWith("1_1_1_1_1_"))
		{
			iTween.MoveTo(_UnlockAllGuns.gameObject, iTween.Hash("x",2.0f,"time",0.7, "delay", 0.5f,"easetype", "easeInOutQuint"));
		}else
		{
			iTween.MoveTo(_UnlockAllGuns.gameObject, iTween.Hash("x",0.75f,"time",0.7, "delay", 0.5f,"easetype", "easeInOutQuint"));
		}
         
        // A missing key reads as 0, so the first visit stores 1; RequestToBuyAllGuns decides
        // whether the dialog appears.
        GunSelectionIndex = PlayerPrefs.GetInt("GunSelectionIndex");
        GunSelectionIndex++;
        RequestToBuyAllGuns(GunSelectionIndex);
    
    }
	
	void Update()
	{
		// Once all five guns are saved as unlocked, every frame starts the play button and hides
		// the lock and price, whichever gun is shown.
		if(PlayerPrefs.GetString("UnlockedGuns").StartsWith("1_1_1_1_1_"))
		{
			for(int i = 0; i < _guns.Length; i++)
			{
				_playButton.CallStart();
				_gunBuyTargetTexture.enabled=false;
				_lock.enabled=false;
			}
		}
	}
	
	void RequestToBuyAllGuns(int _gSelectionIndex)
	{
		// Saved before the test so the count lasts across scene loads; e.g. a saved 2 becomes 3 in
		// Start, 3 % 3 is 0 and the dialog opens, while 4 and 5 open nothing.
		PlayerPrefs.SetInt("GunSelectionIndex",_gSelectionIndex);
		
        if (_gSelectionIndex % 3 == 0)
        {

            MobileNativeDialog dialog = new MobileNativeDialog("Unlock All GUNS", "Do you want to Unlock All GUNS?");
            dialog.OnComplete += OnDialogClose;
        }
    }
    /// <summary>
    /// Only YES acts, buying entry 7 of MTSInApps.Instance.allSkus; NO only logs.
    /// </summary>
    private void OnDialogClose(MNDialogResult result)
    {
        //parsing result
        switch (result)
        {
            case MNDialogResult.YES:
                Debug.Log("Yes button pressed");
                GoogleIAB.purchaseProduct(MTSInApps.Instance.allSkus[7]);

                break;
            case MNDialogResult.NO:
                Debug.Log("No button pressed");
                break;
        }
    }

    private void SetGun()
    {

        // Returns at once when the chosen gun is already active, which leaves every texture, color
        // and text unchanged.
        if (_guns[StaticVariables._selectedGunNumber].activeInHierarchy)
            return;
        else
        {
            for (int i = 0; i < _guns.Length; i++)
            {
                // Every gun goes back to its local origin first, so MoveFrom below slides the
                // chosen gun in from local x 0.8 to zero.
                _guns[i].transform.localPosition = Vector3.zero;
            }


            for (int i = 0; i < _guns.Length; i++)
            {
                if (i == StaticVariables._selectedGunNumber)
                {
                    if (!_guns[StaticVariables._selectedGunNumber].activeInHierarchy)
                        iTween.MoveFrom(_guns[StaticVariables._selectedGunNumber], iTween.Hash("x", 0.8, "local", true, "time", 1,
                    "easetype", iTween.EaseType.linear));
                    // A locked gun shows its price texture and the lock and calls Reverse on the
                    // play button; an unlocked gun calls CallStart and hides both.
                    if (_unlockedGuns[i] == 0)
                    {
                        _gunBuyTargetTexture.texture = _gunCost[i];
                        _gunBuyTargetTexture.enabled = true;
                        _lock.enabled = true;
                        _playButton.Reverse();
                    }

                    else
                    {
                        _playButton.CallStart();
                        _gunBuyTargetTexture.enabled = false;
                        _lock.enabled = false;
                    }
                    _guns[i].SetActive(true);
                    _gunNames[i].guiTexture.color = Color.white;
                    _gunPropertieTarget.texture = _gunProperties[i];
                    _gunNameTexture.texture = _gunName[i];

                    // The price text comes from _guncosts, apart from the price texture; e.g. 300
                    // shows "$ 300".
                    _gunCostText.text = "$ " + _guncosts[i];
                }

                else
                {
                    _guns[i].SetActive(false);
                    _gunNames[i].guiTexture.color = _defaultColor;
                }
            }
        }

    }

    private void CheckGunsStatus()
    {

        // Only the first five underscore values are read; with nothing saved Start reads
        // "1_0_0_0_0", the first gun open.
        if (StaticVariables._unlockedGuns != null)
        {
            string[] _values = StaticVariables._unlockedGuns.Split('_');
            for (int i = 0; i < 5; i++)
            {
                _unlockedGuns[i] = int.Parse(_values[i]);
            }

            score = PlayerPrefs.GetInt("ScoreVal");
            _scoreText.text = score.ToString();
        }
    }

    private void BUYGUN()
    {

        // Does nothing when the score falls short; e.g. with score 500 and cost 300, it saves 200
        // and marks the gun 1.
        if (score >= _guncosts[StaticVariables._selectedGunNumber])
        {
            score -= _guncosts[StaticVariables._selectedGunNumber];
            PlayerPrefs.SetInt("ScoreVal", score);

            _unlockedGuns[StaticVariables._selectedGunNumber] = 1;
            string s = string.Empty;
            // Rebuilds the saved string as five values with a trailing underscore, e.g.
            // "1_0_0_0_0_"; the all-unlocked checks read only its first five values.
            for (int i = 0; i < 5; i++)
            {
                s += _unlockedGuns[i] + "_";
            }
            StaticVariables._unlockedGuns = s;
            PlayerPrefs.SetString("UnlockedGuns", StaticVariables._unlockedGuns);

            _playButton.CallStart();
            _gunBuyTargetTexture.enabled = false;
            _lock.enabled = false;

            // Re-parses the string just saved and refreshes the score text before the selection is
            // redrawn.
            CheckGunsStatus();
            SetGun();
        }
    }

    public void NextButtonGUN()
    {
        // Keeps the shared index within 0 to 4, matching the five entries in the unlock arrays.
        if (StaticVariables._selectedGunNumber == 4)
            return;

        StaticVariables._selectedGunNumber++;
        Camera.main.SendMessage("SetGun");

    }
    
    private void SetToScaleController(GUITexture guiObject)
    {
        // Keeps the texture's width and height and takes the inset that ScaleController.scaledRect
        // returns for origin 0,0.
        guiObject.pixelInset = ScaleController.scaledRect(0, 0, guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
    }

    public void PreButtonGUN()
    {
        if (StaticVariables._selectedGunNumber == 0)
            return;

        StaticVariables._selectedGunNumber--;
        Camera.main.SendMessage("SetGun");
    }
}
