/*
 * Runs the level selection screen from two saved counters. Locked is how many leading levels show
 * no lock image, and RewardedVideo is the index of the single button that offers a video. On the
 * first run they default to 2 and 1. A completed rewarded video raises each by one, saves them and
 * refreshes the screen. Clicking a level stores its index in GameManager and loads the loading
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectionUI : MonoBehaviour {
	public Button[] LevelSelectionButtons;
	public Button[] RewardedVideoButtons;
	public Image[] LockedImages;
	public Button Back;
	private int _rewardedVideo,_lockedLevel;
	void Awake ()
	{
		if (!PlayerPrefs.HasKey ("RewardedVideo")) {
			PlayerPrefs.SetInt ("RewardedVideo", 1);
		}
		if (!PlayerPrefs.HasKey ("Locked")) {
			PlayerPrefs.SetInt ("Locked", 2);
		}
		_rewardedVideo = PlayerPrefs.GetInt ("RewardedVideo");
		_lockedLevel = PlayerPrefs.GetInt ("Locked");
	}
	void OnEnable ()
	{
		Back.onClick.AddListener (BacktoMainMenu);
		SetLockedImageByIndex (_lockedLevel);
		SetRewardedVideobyIndex (_rewardedVideo);

		if (PluginsInitialization.isPluginInitialized) {
			ConsoliAds.Instance.LoadRewarded(2);
		}
		ConsoliAds.onRewardedVideoAdCompletedEvent += GiveReward;
	}

	public void LevelSelectionClicked(int _index)
	{
		GameManager.Level = _index;
		SceneManager.LoadScene ("Loading");
	}
	//Rewarded Video
	private void SetRewardedVideobyIndex(int _index)
	{
		// At 10 or more no video button shows, since there are no further levels to unlock.
		for (int i = 0; i < RewardedVideoButtons.Length; i++) {
			if (_index == i) {
				RewardedVideoButtons [i].gameObject.SetActive (true);
			} else {
				RewardedVideoButtons [i].gameObject.SetActive (false);
			}
		}
	}

	//Setting Lock Image
	private void SetLockedImageByIndex(int _index)
	{
		for (int i = 0; i < LockedImages.Length; i++) {
			// Levels before _index are unlocked; with Locked at 2, images 0 and 1 are hidden and
			// the rest are shown.
			if (i < _index) {
				LockedImages [i].gameObject.SetActive (false);
			} else {
				LockedImages [i].gameObject.SetActive (true);
			}
		}
	}

	public void RewardedVideoSuccessful()
	{
		// Both counters move together; for example, 1 and 2 become 2 and 3, which moves the video
		// button to index 2 and hides lock image 2.
		_rewardedVideo++;
		_lockedLevel++;
		PlayerPrefs.SetInt ("RewardedVideo", _rewardedVideo);
		PlayerPrefs.SetInt ("Locked", _lockedLevel);
		SetLockedImageByIndex (_lockedLevel);
		SetRewardedVideobyIndex (_rewardedVideo);

	}

	public void RewardedVideo ()
	{
		if (PluginsInitialization.isPluginInitialized) {
			ConsoliAds.Instance.ShowRewardedVideo (2);
			PluginsInitialization.isRewarded = false;
		}
	}

	void BacktoMainMenu ()
	{
		SceneManager.LoadScene ("MainMenu");
	}
	public void showRewardedVideo(){

	}

	public void GiveReward ()
	{
		// Only the first completion event after RewardedVideo clears the shared flag grants the
		// unlock.
		if (!PluginsInitialization.isRewarded) {
			RewardedVideoSuccessful ();
			PluginsInitialization.isRewarded = true;
		}
	}

	void OnDisable ()
	{
		ConsoliAds.onRewardedVideoAdCompletedEvent -= GiveReward;
	}
}
