/*
 * Runs the main menu from three inspector groups of buttons, an array of panels of which only one
 * is shown at a time, and the saved "Control" and "RemoveAds" preferences. Awake restores time,
 * defaults Control to 1, refreshes the control sprites and shows panel 0. Start then hooks each
 * button to its handler. The handlers use panel 0 for the main menu, 1 for settings and 2 for the
 * exit confirmation. The rate and more-apps links open only once the ads plugin reports it is
 * initialized.
 */
using UnityEngine.Advertisements;
using UnityEngine;
using UnityEngine.UI;
using ConsoliDLL;
using UnityEngine.SceneManagement;


[System.Serializable]
public class MainMenu
{
    public Button PlayGame;
    public Button RateUs;
    public Button Exit;
    public Button Setting;
}

/// <summary>
/// In each sprite array, index 1 marks the chosen control and index 0 the others, so each array
/// needs at least two entries.
/// </summary>
[System.Serializable]
public class Setting
{
    public Button Tilt;
    public Button Buttons;
    public Button Steering;
    public Button MoreApps;
    public Button Restore;
    public Button RemoveAds;
    public Button CloseSetting;
    [Header("Control Choice Sprites")]
    public Sprite[] ButtonsSprite;
    public Sprite[] TiltSprite;
    public Sprite[] SteeringSprite;

}

[System.Serializable]
public class Exit
{
    public Button Dismiss;
    public Button ExitButton;
}

public class MainMenuUI : MonoBehaviour {

    [Header("Three Parts of the Main Menu")]
    public MainMenu MMenu;
    public Exit EGame;
    public Setting SGame;

    [Header("All Panels")]
    public GameObject[] Panels;

    // Use this for initialization

    void Awake()
    {
        // Returns time to normal speed, since the objective panel sets timeScale to 0 and a scene
        // may be left while paused.
        Time.timeScale = 1.0f;
        if (!PlayerPrefs.HasKey("Control"))
        {
            PlayerPrefs.SetInt("Control", 1);
        }

        // Refreshes the highlight sprites to match the saved choice; it also writes the same value
        // back.
        ChangeControls(PlayerPrefs.GetInt("Control"));

        ActivatePanelbyIndex(0);
        // Once the remove-ads flag is saved, the button stays hidden on later launches.
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            SGame.RemoveAds.gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// Changes Conttrols of a vehicle, modifies the Image Sprites
    /// </summary>
    public void ChangeControls(int _index)
    {
        // Example: ChangeControls(2) gives the Steering button sprite [1], the other two sprite
        // [0], and saves 2 for the driving scripts to read; any other value only logs and changes
        // neither sprites nor the preference.
        switch (_index)
        {
            case 1:
                SGame.Buttons.GetComponent<Image>().sprite = SGame.ButtonsSprite[1];
                SGame.Tilt.GetComponent<Image>().sprite = SGame.TiltSprite[0];
                SGame.Steering.GetComponent<Image>().sprite = SGame.SteeringSprite[0];
                PlayerPrefs.SetInt("Control", 1);
                break;
            case 2:
                SGame.Buttons.GetComponent<Image>().sprite = SGame.ButtonsSprite[0];
                SGame.Tilt.GetComponent<Image>().sprite = SGame.TiltSprite[0];
                SGame.Steering.GetComponent<Image>().sprite = SGame.SteeringSprite[1];
                PlayerPrefs.SetInt("Control", 2);
                break;
            case 3:
                SGame.Buttons.GetComponent<Image>().sprite = SGame.ButtonsSprite[0];
                SGame.Tilt.GetComponent<Image>().sprite = SGame.TiltSprite[1];
                SGame.Steering.GetComponent<Image>().sprite = SGame.SteeringSprite[0];
                PlayerPrefs.SetInt("Control", 3);
                break;
            default:
                Debug.Log("InValid Control Choice");
                break;

        }
    }

    void Start()
    {
        //Main Menu Buttons
        MMenu.Exit.onClick.AddListener(ExitFunction);
        MMenu.Setting.onClick.AddListener(SettingFunction);
        MMenu.RateUs.onClick.AddListener(RateUsFunction);
        MMenu.PlayGame.onClick.AddListener(MovetoLevelSelection);
        //setting
        SGame.CloseSetting.onClick.AddListener(BacktoMainMenu);
        SGame.MoreApps.onClick.AddListener(OpenMoreAppsLink);
        //exit
        EGame.Dismiss.onClick.AddListener(DismissExit);
        // The app quits only from the confirmation panel; the main-menu Exit button just opens
        // that panel.
        EGame.ExitButton.onClick.AddListener(Exit);
    }

    #region Methods

    void RateUsFunction()
    {
        if (PluginsInitialization.isPluginInitialized)
        {
            Application.OpenURL(ConsoliAds.Instance.RateUsURL());
        }
    }
    void BacktoMainMenu()
    {
        ActivatePanelbyIndex(0);
    }
    void OpenMoreAppsLink()
    {
        if (PluginsInitialization.isPluginInitialized)
        {
            Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
        }
    }

    void Exit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Starts cycling the icons shown on the exit panel; DismissExit stops them before returning to
    /// the menu.
    /// </summary>
    void ExitFunction()
    {
        AllGameIcons.instance.ChangeRandomIcons();
        ActivatePanelbyIndex(2);

    }

    #region Setting Methods

    void SettingFunction()
    {
        ActivatePanelbyIndex(1);
    }


    #endregion

    #region Exit Methods
    void DismissExit()
    {
        AllGameIcons.instance.StopChangingIcons();
        ActivatePanelbyIndex(0);
    }
    #endregion

    #region Level Selection

    void MovetoLevelSelection()
    {
        SceneManager.LoadScene("LevelSelection");
    }

    #endregion

    #region ActivatePanelbyIndex
    void ActivatePanelbyIndex(int _index)
    {
        // An index outside the array hides every panel.
        for(int t = 0; t < Panels.Length; t++)
        {
            if(t == _index)
            {
                Panels[t].SetActive(true);
            }
            else
            {
                Panels[t].SetActive(false);
            }
        }
    }
    #endregion
    #region RemoveAds
    public void RemoveAdsFunction()
    {
        SGame.RemoveAds.gameObject.SetActive(false);
        PlayerPrefs.SetInt("RemoveAds",1);
    }

    #endregion
    #endregion
}
