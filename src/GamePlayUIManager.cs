/*
 * Runs the gameplay scene's UI. Start wires every panel button and starts a countdown that ticks
 * once per second; when it reaches zero the time-up panel opens. Panels are switched by index so
 * that only one of Panels is shown at a time. LevelComplete is called from outside; it stops the
 * timer, freezes time, shows the elapsed time and raises the saved level and unlock counters.
 * Rewarded-video completion arrives through a ConsoliAds event that OnEnable subscribes and
 * OnDisable removes. Awake resets Time.timeScale to 1 because pause and level completion set it to
 * 0, and the value carries over into a reloaded scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class Pause
{
	public Button Resume, Home, Restart, Tilt, Buttons, Steering;
	public Sprite[] ButtonsSprite, TiltSprite, SteeringSprite;
}
[System.Serializable]
public class GamePlay
{
	public Text TimerText;
	public Button Pause, Camera,Left,Right;
	public Image Steering;
}
[System.Serializable]
public class LevelComplete
{
	public Button RateUs, Home, Next, Restart;
	public Text Distance, Time, Cash;
	public Button RemoveAds;
}
[System.Serializable]
public class RateUs
{
	public Button Yes, No;
}
[System.Serializable]
public class AllLevelsComplete
{
	public Button Home, RateUs;
}
[System.Serializable]
public class TimesUp
{
	public Button Home, RateUs, Restart;
	public Button RemoveAds;
}
[System.Serializable]
public class WatchVideo
{
	public Button WatchVideoButton;
	public Sprite WatchVideoSprite, VideoNotAvailable;
	public Image WatchVideoDialogImage;
	public Button Close;
}
[System.Serializable]
public class Objective
{
	public Text ObjectiveText;
	public Button Ok;
}
public class GamePlayUIManager : MonoBehaviour {
	//Variables
	public GameObject[] Panels;
	public Pause PGame;
	public GamePlay GPlay;
	public LevelComplete LComplete;
	public RateUs RUs;
	public AllLevelsComplete AllLC;
	public TimesUp TUp;
	public WatchVideo WVideo;
	public Objective OPanel;
	public GameObject ObjectiveAds;

	public LevelManager LManager;

	/// <summary>
	/// _gameTime counts seconds played upward for the completion screen. _countDown counts the
	/// level's remaining seconds downward and is seeded from LevelScript.LevelTime in Start.
	/// </summary>
	private float _gameTime;
	private float _countDown;

	void Awake () 
	{
		Time.timeScale = 1f;
		// Creates the saved unlock progress at 0 on the first run; LevelComplete raises it.
		if (!PlayerPrefs.HasKey ("Level")) {
			PlayerPrefs.SetInt ("Level", 0);
		}
	}
	// Use this for initialization
	void Start () 
	{
		// Reads the time limit of the active level. This relies on LevelManager.Awake having set
		// ActivatedLevel and its OnEnable having filled Levels, which Unity does before any Start
		// for objects active at load.
		_countDown = LManager.Levels [LManager.ActivatedLevel].GetComponent<LevelScript> ().LevelTime;
		_gameTime = 0;
		LComplete.Next.onClick.AddListener (MovetoNextLevel);
		LComplete.Restart.onClick.AddListener (Restart);
		LComplete.Home.onClick.AddListener (BacktoHome);
		LComplete.RateUs.onClick.AddListener (RateUsFunction);
		GPlay.Pause.onClick.AddListener (PauseGame);
		TUp.RateUs.onClick.AddListener (RateUsFunction);
		TUp.Home.onClick.AddListener (BacktoHome);
		TUp.Restart.onClick.AddListener (Restart);
		AllLC.RateUs.onClick.AddListener (RateUsFunction);
		AllLC.Home.onClick.AddListener (BacktoHome);
		WVideo.Close.onClick.AddListener (CloseRewardedVideoPanel);
		WVideo.WatchVideoButton.onClick.AddListener (WatchRewardedVideo);
		OPanel.Ok.onClick.AddListener (OkOjective);
		PGame.Resume.onClick.AddListener (ResumeGame);
		PGame.Restart.onClick.AddListener (Restart);
		PGame.Home.onClick.AddListener (BacktoHome);
		RUs.Yes.onClick.AddListener (RateUsFunction);
		// Restores the saved control scheme. With no saved value, GetInt returns 0, which falls to
		// the default case and leaves the controls as laid out in the scene.
		ChangeControls (PlayerPrefs.GetInt("Control"));
		// Started by name so that StopCoroutine("Timer") elsewhere can halt it.
		StartCoroutine ("Timer");
		Camera.main.GetComponent<EVP.VehicleCameraController> ().enabled = false;
		// ReEnableCam turns the camera controller back on after 0.1 seconds of scaled game time.
		Invoke ("ReEnableCam", 0.1f);
		ObjectiveAds.SetActive (true);
	}

	void ReEnableCam ()
	{
		Camera.main.GetComponent<EVP.VehicleCameraController> ().enabled = true;
	}

	void BacktoHome ()
	{
		AllGameIcons.instance.StopChangingIcons ();
		SceneManager.LoadScene ("MainMenu");
	}

	void Restart ()
	{
		SceneManager.LoadScene ("GamePlay");
	}

	void OkOjective ()
	{
		// Restores normal time and returns from the objective panel to the HUD (index 1).
		Time.timeScale = 1f;
		ActivatePanelbyIndex (1);
	}

	/// <summary>
	/// LevelManager calls this each time a vehicle is set up, so the objective panel reappears for
	/// every vehicle in a level.
	/// </summary>
	public void ShowObjective (string _string)
	{
		ActivatePanelbyIndex (0);
		OPanel.ObjectiveText.text = _string;
	}

	void MovetoNextLevel ()
	{
		// GameManager.Level is zero-based. After index 9 it becomes 10, and the all-levels panel
		// is shown instead of reloading the scene.
		GameManager.Level++;
		if (GameManager.Level > 9) {
			AllLevelsCompleteFunction ();
		} else {
			SceneManager.LoadScene ("GamePlay");
		}
	}

	void AllLevelsCompleteFunction ()
	{
		AllGameIcons.instance.ChangeRandomIcons ();
		ActivatePanelbyIndex (5);
	}

	void ResumeGame ()
	{
		Time.timeScale = 1f;
		ActivatePanelbyIndex (1);
	}

	void PauseGame ()
	{
		Time.timeScale = 0f;
		ActivatePanelbyIndex (4);
	}

	/// <summary>
	/// Shows only the panel at _index and hides all others; an index outside the array hides every
	/// panel.
	/// </summary>
	public void ActivatePanelbyIndex (int _index)
	{
		for (int i = 0; i < Panels.Length; i++) {
			if (i == _index) {
				Panels [i].SetActive (true);
			} else {
				Panels [i].SetActive (false);
			}
		}
	}

	void TimesUp ()
	{
		StopCoroutine ("Timer");
		ActivatePanelbyIndex (6);
	}

	void CloseRewardedVideoPanel ()
	{
		// Closing the video offer ends the countdown and shows panel 3.
		StopCoroutine ("Timer");
		ActivatePanelbyIndex (3);
	}

	void RateUsPanel ()
	{
		ActivatePanelbyIndex (7);
	}

	public void LevelComplete ()
	{
		StopCoroutine ("Timer");
		ActivatePanelbyIndex (2);
		Time.timeScale = 0f;
		// Shows elapsed seconds; for example, 125 becomes "02 : 05".
		PrintTime (LComplete.Time, _gameTime);
		LComplete.Cash.text = 7000.ToString ();
		// Raises saved progress only when this level is the furthest reached. With Level saved as
		// 3, finishing index 3 saves 4, while replaying index 1 leaves it at 3.
		if (PlayerPrefs.GetInt ("Level") <= GameManager.Level) {
			PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level") + 1);
		}
		// Raises RewardedVideo and Locked together whenever the saved level has caught up with
		// RewardedVideo. For example, Level 4 and RewardedVideo 4 give 4 > 3, so RewardedVideo
		// becomes 5 and Locked gains one.
		if (PlayerPrefs.GetInt ("Level") > (PlayerPrefs.GetInt ("RewardedVideo") - 1)) {
			PlayerPrefs.SetInt ("RewardedVideo", PlayerPrefs.GetInt ("RewardedVideo") + 1);
			PlayerPrefs.SetInt ("Locked", PlayerPrefs.GetInt ("Locked") + 1);
		}
	}

	/// <summary>
	/// Each run is one tick: it increments elapsed time, decrements the countdown and updates the
	/// HUD, then waits one second and starts a fresh copy of itself instead of looping.
	/// WaitForSeconds uses scaled time, so a timeScale of 0 holds the countdown.
	/// </summary>
	IEnumerator Timer ()
	{
		_gameTime++;
		_countDown--;
		if (_countDown <= 0) {
			TimesUp ();
		}
		PrintTime (GPlay.TimerText, _countDown);
		yield return new WaitForSeconds (1f);
		StartCoroutine ("Timer");
	}
		
	//Print Time Calculations
	void PrintTime (Text _text, float _time)
	{
		// Rounds to whole seconds first, so 59.6 shows as "01 : 00".
		int m = (int)Mathf.Round (_time) / 60;
		_text.text = m.ToString ("00") + " : " + (Mathf.Round (_time) % 60).ToString ("00");
	}

	void RateUsFunction ()
	{
		AllGameIcons.instance.StopChangingIcons ();
		// Opens the rating link only once the ad plugin reports that it is initialized; otherwise
		// the click does nothing.
		if (PluginsInitialization.isPluginInitialized) {
			Application.OpenURL (ConsoliAds.Instance.RateUsURL ());
		}
	}

	void WatchRewardedVideo ()
	{
		if (PluginsInitialization.isPluginInitialized) {
			ConsoliAds.Instance.ShowRewardedVideo (5);
			// Clearing isRewarded arms GiveReward, so the next completed-video event grants one
			// reward.
			PluginsInitialization.isRewarded = false;
		}
	}

	void OnEnable ()
	{
		if (PluginsInitialization.isPluginInitialized) {
			// Preloads a rewarded video with the same index, 5, that WatchRewardedVideo passes
			// when showing it.
			ConsoliAds.Instance.LoadRewarded (5);
		}
		// Paired with the removal in OnDisable so that the static event does not keep calling a
		// disabled manager.
		ConsoliAds.onRewardedVideoAdCompletedEvent += GiveReward;
		if (PluginsInitialization.isRemoveAds) {
			RemoveAdsFunction ();
		}
	}

	public void RemoveAdsFunction()
	{
		LComplete.RemoveAds.gameObject.SetActive (false);
		TUp.RemoveAds.gameObject.SetActive (false);
	}

	public void GiveReward ()
	{
		// The shared flag makes only the first completion event after WatchRewardedVideo grant
		// extra time; later events are ignored until the flag is cleared again.
		if (!PluginsInitialization.isRewarded) {
			WatchRewardedVideoSuccessful ();
			PluginsInitialization.isRewarded = true;
		}
	}

	void OnDisable ()
	{
		ConsoliAds.onRewardedVideoAdCompletedEvent -= GiveReward;
	}

	public void WatchRewardedVideoSuccessful ()
	{
		// The reward is a fresh 60-second countdown, restarted with the HUD panel shown.
		_countDown = 60;
		StartCoroutine ("Timer");
		ActivatePanelbyIndex (1);
	}


	/// <summary>
	/// Index 1 shows the left/right buttons, 2 shows the steering wheel, and 3 selects the Tilt
	/// option and hides both. Each case gives the chosen pause-menu option sprite 1, resets the
	/// other two to sprite 0, and saves the choice under "Control".
	/// </summary>
	public void ChangeControls (int _index)
	{
		switch (_index) {
		case 1:
			PGame.Buttons.GetComponent<Image> ().sprite = PGame.ButtonsSprite [1];
			PGame.Tilt.GetComponent<Image> ().sprite = PGame.TiltSprite [0];
			PGame.Steering.GetComponent<Image> ().sprite = PGame.SteeringSprite [0];
			GPlay.Left.gameObject.SetActive (true);
			GPlay.Right.gameObject.SetActive (true);
			GPlay.Steering.gameObject.SetActive (false);
			PlayerPrefs.SetInt ("Control", 1);
			break;
		case 2:
			PGame.Buttons.GetComponent<Image> ().sprite = PGame.ButtonsSprite [0];
			PGame.Tilt.GetComponent<Image> ().sprite = PGame.TiltSprite [0];
			PGame.Steering.GetComponent<Image> ().sprite = PGame.SteeringSprite [1];
			GPlay.Left.gameObject.SetActive (false);
			GPlay.Right.gameObject.SetActive (false);
			GPlay.Steering.gameObject.SetActive (true);
			PlayerPrefs.SetInt ("Control", 2);
			break;
		case 3:
			PGame.Buttons.GetComponent<Image> ().sprite = PGame.ButtonsSprite [0];
			PGame.Tilt.GetComponent<Image> ().sprite = PGame.TiltSprite [1];
			PGame.Steering.GetComponent<Image> ().sprite = PGame.SteeringSprite [0];
			GPlay.Left.gameObject.SetActive (false);
			GPlay.Right.gameObject.SetActive (false);
			GPlay.Steering.gameObject.SetActive (false);
			PlayerPrefs.SetInt ("Control", 3);
			break;
		default:
			Debug.Log ("InValid Control Choice");
			break;
		}
	}
}
