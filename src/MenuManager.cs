/*
 * Runs the main menu. It switches between the home, settings, store and theme pages by calling
 * CallAllAnims on the page to show and ReverseAll on the page to leave, and refreshes the coin
 * labels from the saved ScoreVal. Three level pickers each keep a current level in
 * StaticVariables, stepped within 1 to 15 and moved forward only into levels the saved unlock
 * counts allow. The movinig flag is cleared by MovingFalse one second after a switch, so
 * page-switch clicks made during that second are dropped. Play also counts presses for an
 * all-levels offer, and OnStartMission stores the theme and loads the gun selection scene.
 */
using UnityEngine;


public class MenuManager : MonoBehaviour
{
    public ButtonAnims homePage;
    public ButtonAnims settingsPage;
    public ButtonAnims storePage;
    public ButtonAnims themePage;

    /// <summary>
    /// Static handle to the active menu; OnEnable sets it only when it is empty, and OnDisable
    /// clears it.
    /// </summary>
    public static MenuManager _menuManager;
    private Transform _targetPos;
    public GUIText _levlNumber;
    public GUIText _levlNumber1;
    public GUIText _levlNumber2;

    public GUIText _totalCoinsMenu;
    public GUIText _totalCoinsSettings;
    public GUIText _totalCoinsStore;
    public GUIText _totalCoinsTheme;
    public GUITexture _next;
    public GUITexture _pre;

    public GameObject _storeParent;

    public ParticleSystem _settingsParticle;
    public ParticleSystem _storeParticle;
    public ParticleSystem _playParticel;

    private bool movinig;

    private int LevelSelectionIndex;

    private void OnEnable()
    {
        if (_menuManager == null)
        {
            _menuManager = this;
        }
        // Resets the time scale to 1 so the Invoke delays in this class still fire if an earlier
        // scene left time stopped.
        Time.timeScale = 1;
    }
    private void OnDisable()
    {
        if (_menuManager != null)
        {
            _menuManager = null;
        }
    }
    void Start()
    {
        // The menu actions run only when gameConfigs.mee exists.
        if (gameConfigs.mee != null)
            gameConfigs.mee.runActions(gameConfigs.MENU_page);
		SetToMenuScene(ClickEventManager.mIndex);
        themePage.ReverseAll();

        // Each label shows the current level, tab padding, then the fixed maximum 15; all three
        // pickers restart at level 1 on every menu load.
        _levlNumber.text = "1" + "\t\t\t\t\t\t\t" + "15";
        _levlNumber1.text = "1" + "\t\t\t\t\t\t\t" + "15";
        _levlNumber2.text = "1" + "\t\t\t\t\t\t\t" + "15";

        StaticVariables._levelNumber = 1;
        StaticVariables._levelNumber1 = 1;
        StaticVariables._levelNumber2 = 1;

        StaticVariables._scoreVal = PlayerPrefs.GetInt("ScoreVal");
        _totalCoinsMenu.text = StaticVariables._scoreVal.ToString();

        _pre.enabled = false;

        // All three page particles start off, and each click handler turns on only the particle
        // for the page it shows.
        _settingsParticle.enableEmission = false;
        _storeParticle.enableEmission = false;
        _playParticel.enableEmission = false;


    }
	private void SetToMenuScene(int _mIndex)
	{
		print (_mIndex);
		// 0 opens home and 2 opens the store, each after 0.5 s; 1 or any other value opens no
		// page.
		switch(_mIndex)
		{
		case 0:
			Invoke("After",0.5f);
			break;
		case 1:
			break;
		case 2:
			Invoke("CallStore",0.5f);
			break;
		}
	}
    private void After()
    {
        homePage.CallAllAnims();
    }
	private void CallStore()
	{
		storePage.CallAllAnims();
	}
	
	/// <summary>
	/// Offers the all-levels purchase on every third press of Play.
	/// </summary>
	void RequestToBuyAllLevels(int _LSelectionIndex)
	{
		// Stored before the test so the count survives reloads; e.g. a saved 5 becomes 6 in
		// OnPlayClick, 6 % 3 is 0, and the dialog shows.
		PlayerPrefs.SetInt("LevelSelectionIndex",_LSelectionIndex);
		
        if (_LSelectionIndex % 3 == 0)
        {

            MobileNativeDialog dialog = new MobileNativeDialog("Unlock All LEVELS", "Do you want to Unlock All LEVELS?");
            dialog.OnComplete += OnDialogClose;
        }
    }
    private void OnDialogClose(MNDialogResult result)
    {
        //parsing result
        switch (result)
        {
            case MNDialogResult.YES:
                // Buys entry 6 of MTSInApps.Instance.allSkus, while the gun screen uses entry 7;
                // NO only logs.
                GoogleIAB.purchaseProduct(MTSInApps.Instance.allSkus[6]);
                Debug.Log("Yes ( LEVELS )button pressed");
                break;
            case MNDialogResult.NO:
                Debug.Log("No button pressed");
                break;
        }
    }



    void Update()
    {
        // Rocks the menu about x: PingPong(Time.time, 3) climbs from 0 to 3 degrees and back every
        // 6 seconds, while y and z stay as they are.
        transform.localEulerAngles = new Vector3(Mathf.PingPong(Time.time, 3), transform.localEulerAngles.y, transform.localEulerAngles.z);
    }

    /// <summary>
    /// Unlike the other page switches, Play neither checks nor sets movinig, and it turns on only
    /// the play particle.
    /// </summary>
    public void OnPlayClick()
    {
        StaticVariables._scoreVal = PlayerPrefs.GetInt("ScoreVal");
        _totalCoinsTheme.text = StaticVariables._scoreVal.ToString();
        homePage.ReverseAll();
        themePage.CallAllAnims();

        _settingsParticle.enableEmission = false;
        _storeParticle.enableEmission = false;
        _playParticel.enableEmission = true;

        LevelSelectionIndex = PlayerPrefs.GetInt("LevelSelectionIndex");
        LevelSelectionIndex++;
        RequestToBuyAllLevels(LevelSelectionIndex);
    }

    public void OnHomeClick()
    {
        StaticVariables._scoreVal = PlayerPrefs.GetInt("ScoreVal");
        _totalCoinsMenu.text = StaticVariables._scoreVal.ToString();
        // While movinig is true the switch is ignored, though the coin label above still
        // refreshes.
        if (!movinig)
        {
            Invoke("MovingFalse", 1f);
            homePage.CallAllAnims();
            themePage.ReverseAll();
            movinig = true;
        }
    }
    public void OnThemeHomeClick()
    {
        if (!movinig)
        {
            Invoke("MovingFalse", 1f);
            homePage.CallAllAnims();
            themePage.ReverseAll();
            movinig = true;
        }
    }
    public void OnSettingsClick()
    {

        StaticVariables._scoreVal = PlayerPrefs.GetInt("ScoreVal");
        _totalCoinsSettings.text = StaticVariables._scoreVal.ToString();
        if (!movinig)
        {
            Invoke("MovingFalse", 1f);
            homePage.ReverseAll();
            settingsPage.CallAllAnims();
            _settingsParticle.enableEmission = true;
            _storeParticle.enableEmission = false;
            _playParticel.enableEmission = false;
            movinig = true;
        }
    }

    public void OnSettingsHome()
    {
        if (!movinig)
        {
            // Reloads the three saved unlock counts, reading 0 for a missing key; the Next buttons
            // test against these counts.
            StaticVariables._unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
            StaticVariables._unlockedLevels1 = PlayerPrefs.GetInt("UnlockedLevels1");
            StaticVariables._unlockedLevels2 = PlayerPrefs.GetInt("UnlockedLevels2");

            Invoke("MovingFalse", 1f);
            homePage.CallAllAnims();
            settingsPage.ReverseAll();
            movinig = true;
        }
    }

    public void OnStoreClick()
    {
        StaticVariables._scoreVal = PlayerPrefs.GetInt("ScoreVal");
        _totalCoinsStore.text = StaticVariables._scoreVal.ToString();
        if (!movinig)
        {
            Invoke("MovingFalse", 1f);
            homePage.ReverseAll();
            storePage.CallAllAnims();
            _settingsParticle.enableEmission = false;
            _storeParticle.enableEmission = true;
            _playParticel.enableEmission = false;
            movinig = true;
        }
    }

    public void ONStoreHomeClick()
    {
        if (!movinig)
        {
            Invoke("MovingFalse", 1f);
            storePage.ReverseAll();
            homePage.CallAllAnims();
            movinig = true;
        }
    }

    public void OnStoreGunselection()
    {
        if (!movinig)
        {
            Invoke("MovingFalse", 1f);
            storePage.CallAllAnims();
            movinig = true;
        }
    }

    public bool LevelUnlockheck(int number)
    {
        // True when the saved count reaches number; e.g. with 3 unlocked, levels 1 to 3 pass.
        if (StaticVariables._unlockedLevels >= number)
        {
            return true;
        }
        else
            return false;
    }

    public bool LevelUnlockheck1(int number)
    {
        if (StaticVariables._unlockedLevels1 >= number)
        {
            return true;
        }
        else
            return false;
    }

    public bool LevelUnlockheck2(int number)
    {
        if (StaticVariables._unlockedLevels2 >= number)
        {
            return true;
        }
        else
            return false;
    }

    public void NextButtonClick()
    {
        Debug.Log(StaticVariables._levelNumber + "  ....  " + StaticVariables._unlockedLevels);
        // The unlock test comes before the cap: at level 3 with 3 unlocked, level 4 fails and
        // nothing changes, and at 15 the method returns even if 16 would pass.
        if (LevelUnlockheck(StaticVariables._levelNumber + 1))
        {
            if (StaticVariables._levelNumber == 15)
            {
                return;
            }
            StaticVariables._levelNumber++;
            _levlNumber.text = StaticVariables._levelNumber.ToString() + "\t\t\t\t\t\t\t" + "15";
        }

    }

    public void NextButtonClick1()
    {

        // Follows the same rule as NextButtonClick, using the second picker and its own unlock
        // count.
        if (LevelUnlockheck1(StaticVariables._levelNumber1+1))
        {
            if (StaticVariables._levelNumber1 == 15)
            {
                return;
            }
            StaticVariables._levelNumber1++;
            _levlNumber1.text = StaticVariables._levelNumber1.ToString() + "\t\t\t\t\t\t\t" + "15";
        }
    }

    public void NextButtonClick2()
    {

        if (LevelUnlockheck2(StaticVariables._levelNumber2 + 1))
        {
            if (StaticVariables._levelNumber2 == 15)
            {
                return;
            }
            StaticVariables._levelNumber2++;
            _levlNumber2.text = StaticVariables._levelNumber2.ToString() + "\t\t\t\t\t\t\t" + "15";
        }
    }

    public void PreButtonClick()
    {
        // Stepping back needs no unlock check, only the floor of 1.
        if (StaticVariables._levelNumber == 1)
            return;
        StaticVariables._levelNumber--;
        _levlNumber.text = StaticVariables._levelNumber.ToString() + "\t\t\t\t\t\t\t" + "15";
    }

    public void PreButtonClick1()
    {
        if (StaticVariables._levelNumber1 == 1)
            return;
        StaticVariables._levelNumber1--;
        _levlNumber1.text = StaticVariables._levelNumber1.ToString() + "\t\t\t\t\t\t\t" + "15";
    }

    public void PreButtonClick2()
    {
        if (StaticVariables._levelNumber2 == 1)
            return;
        StaticVariables._levelNumber2--;
        _levlNumber2.text = StaticVariables._levelNumber2.ToString() + "\t\t\t\t\t\t\t" + "15";
    }

    public void OnStoreNext()
    {
        _pre.enabled = true;
        _next.enabled = false;
        // The store strip slides to x −0.95 to show its second part, and the arrows swap so that
        // only the way back is offered.
        iTween.MoveTo(_storeParent, iTween.Hash("x", -0.95f, "easetype", iTween.EaseType.linear));
    }
    public void OnStorePre()
    {
        _next.enabled = true;
        _pre.enabled = false;
        iTween.MoveTo(_storeParent, iTween.Hash("x", 0, "easetype", iTween.EaseType.linear));
    }

    public void MovingFalse()
    {
        movinig = false;
    }
	
	public void OnStartMission(int number)
    {
		// E.g. number 2 stores "Theme2" before the gun selection scene loads.
		StaticVariables.ThemeName = "Theme"+number;
		Application.LoadLevel("GunSelection");
    } 
}
