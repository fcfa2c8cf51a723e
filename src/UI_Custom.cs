/*
 * Drives the gameplay scene's interface. It picks which level object is active from saved
 * preferences, shows the objective, pause, loading, completion and failure panels, and loads
 * scenes. The gameplay buttons stay hidden until the objective panel is dismissed, and dismissing
 * it also starts enemies through LevelHandler. Completion may first go through a rating prompt,
 * and completion, failure and pause each advance a saved rotation of ad networks.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Analytics;
public class UI_Custom : MonoBehaviour {
public bool objective_seen;
	public GameObject GP_Buttons;
	public GameObject ObjectiveDailoug;
	public GameObject LevelComplete;
	public GameObject LevelFailed;
	public GameObject PauseDailoug;
	public GameObject LoadingScreen;
	public GameObject rateDailoug;
	public GameObject zoomSlider;
	public GameObject hintText;

	public static UI_Custom _instance;

	public GameObject[]  levels;
	public int selectedLevelPrefs,unlockedLevelPrefs;

	void Awake()
	{
		SoundManager.StopMusic ();
		unlockedLevelPrefs = PlayerPrefs.GetInt ("Unlock_Level", 1);
		selectedLevelPrefs = PlayerPrefs.GetInt ("Selected_Level", 1);
		Debug.Log ("SelectedPlayerPref is: " + selectedLevelPrefs);

		// Every level object is turned off, then only the one whose index equals the saved
		// selected level is turned on. This needs levels to hold more than selectedLevelPrefs
		// entries, and with the default of 1, index 0 is never chosen.
		for(int i=0;i<levels.Length;i++)
		{
			levels[i].SetActive(false);
		}
		levels [selectedLevelPrefs].SetActive (true);
	}
	IEnumerator waitObjective()
	{
		hide_GPbuttons ();
		yield return new WaitForSeconds (1.00f);
		show_objectivedailoug ();

	}
	void Start () {
		// _instance is assigned in Start, so other objects cannot read it in their Awake.
		_instance = this;
		StartCoroutine (waitObjective ());
	}
	public void show_hintText()
	{
		hintText.SetActive (true);
	}
	public void hide_hintText()
	{
		hintText.SetActive(false);

	}
	public void start_Loading()
	{
		StartCoroutine(loadingcoruotine());
	}
	IEnumerator loadingcoruotine()
	{
		hide_GPbuttons();
		LoadingScreen.SetActive(true);
		yield return new WaitForSeconds(3.00f);
		LoadingScreen.SetActive(false);
		show_GPbuttons();
	}
	public void hide_GPbuttons()
	{
		GP_Buttons.SetActive(false);

	}
	public void show_zoomSlider()
	{
		zoomSlider.SetActive(true);

	}
	public void hide_zoomSlider()
	{
		zoomSlider.SetActive(false);

	}
	public void show_GPbuttons()
	{
		GP_Buttons.SetActive(true);
	}
	public void show_levelComplete()
	{
		// The rating prompt replaces the completion panel when the player has not rated and the
		// level is a multiple of three, such as 3, 6 or 9. Its buttons then finish the completion.
		if(PlayerPrefs.GetInt("Rated") == 0 && (selectedLevelPrefs%3) == 0)
		{
			rateDailoug.SetActive(true);
		}
		else
		{
			Analytics.CustomEvent ("LevelComplet No# " + selectedLevelPrefs);
			LevelComplete.SetActive (true);
			// Unlocking advances only when the highest unlocked level is beaten below level 9:
			// beating level 4 with 4 unlocked stores 5, while replaying level 2 changes nothing.
			if (selectedLevelPrefs < 9) {
				if (selectedLevelPrefs == unlockedLevelPrefs) {
					PlayerPrefs.SetInt ("Unlock_Level", PlayerPrefs.GetInt ("Unlock_Level", 1) + 1);
				}
			}
			showADs ();
		}

	}
	public void hide_levelComplete()
	{
		LevelComplete.SetActive(false);
	}
	public void show_levelFailed()
	{
		Camera.main.GetComponent<AudioListener> ().enabled = false;

		Analytics.CustomEvent ("LevelFailed No# " + selectedLevelPrefs);
		LevelFailed.SetActive(true);
		showADs();
	}
	public void hide_levelFailed()
	{
		LevelFailed.SetActive(false);
	}
	public void show_objectivedailoug()
	{
		set_objectivetext(LevelHandler._instance.objectiveText);
		ObjectiveDailoug.SetActive(true);

	}
	public void hide_objectivedailoug()
	{
		SoundManager.PlaySoundUI ("Button1");
		show_GPbuttons();
		ObjectiveDailoug.SetActive(false);
		LevelHandler._instance.initializeEnemies();

	}
	public void set_objectivetext(string txt)
	{

		// Expects the Text component on the second child of the dialog's first child.
		ObjectiveDailoug.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Text>().text = txt;
	}

	public void home()
	{
		SoundManager.PlaySoundUI ("Button1");
		DPLoadScreen.Instance.LoadLevel ("Main_Menu", false, "LoadScreen");
		Analytics.CustomEvent ("Back To MainMenu from Gameplay");
	}
	public void restart()
	{
		SoundManager.PlaySoundUI ("Button1");
		DPLoadScreen.Instance.LoadLevel ("GamePlay", false, "LoadScreen");
		Analytics.CustomEvent ("Restart from GamePlay");
	}
	public void next()
	{
		if (selectedLevelPrefs < 9) {
			Analytics.CustomEvent ("User started next level from :" + selectedLevelPrefs);
			// Increments the stored selection and reloads the gameplay scene, whose Awake then
			// activates the next level object.
			PlayerPrefs.SetInt ("Selected_Level", PlayerPrefs.GetInt ("Selected_Level", 1) + 1);
			DPLoadScreen.Instance.LoadLevel ("GamePlay", false, "LoadScreen");
		} else {
			Analytics.CustomEvent ("User Played All Levels");
			DPLoadScreen.Instance.LoadLevel ("Main_Menu", false, "LoadScreen");
		}
	}
	public void pauseGameplay()
	{
		LevelHandler._instance.stopTimer();
		// Scaled time is slowed to near zero rather than stopped, and resume sets it back to 1.
		Time.timeScale = 0.0000001f;
		SoundManager.PlaySoundUI ("Button1");
		Analytics.CustomEvent ("User Pressed Pause Button");
		PauseDailoug.SetActive(true);
		showADs();

	}
	public void resume()
	{
		// From level 8 on, resuming shows the location and hides it again after two seconds.
		if (selectedLevelPrefs >= 8) {
			LevelHandler._instance.showLocation();
			LevelHandler._instance.hideLocationOnTime(2f);
		} 
		LevelHandler._instance.resumeTimer();
		SoundManager.PlaySoundUI ("Button1");
		Time.timeScale = 1;
		PauseDailoug.SetActive(false);
	}

	public void  rateUsGameplay()
	{
		PlayerPrefs.SetInt("Rated",1);
		SoundManager.PlaySoundUI("Button1").SetVolume(1);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
		rateDailoug.SetActive(false);
		// Rated is now 1, so this call takes the completion branch instead of reopening the
		// prompt.
		show_levelComplete();
	}
	public void notnow_button()
	{
		// Repeats the completion branch without setting Rated, so the prompt returns on the next
		// multiple of three.
		rateDailoug.SetActive(false);
		Analytics.CustomEvent ("LevelComplet No# " + selectedLevelPrefs);
		LevelComplete.SetActive (true);
		if (selectedLevelPrefs < 9) {
			if (selectedLevelPrefs == unlockedLevelPrefs) {
				PlayerPrefs.SetInt ("Unlock_Level", PlayerPrefs.GetInt ("Unlock_Level", 1) + 1);
			}
		}
		showADs ();
	}
	public void showADs()
	{	
		Debug.Log ("In show ads function");
		// Ads_GP cycles 0, 1, 2, 0 across calls, and a missing key reads as 0. Any other stored
		// value shows no ad and leaves the counter unchanged.
		int  nextAd = PlayerPrefs.GetInt ("Ads_GP");
		if (nextAd == 0) {
			AdsInitializerMainScript.showAdmobInter ();
			PlayerPrefs.SetInt ("Ads_GP",1);
			Debug.Log("Admob ad Played");
			Analytics.CustomEvent ("ADMOB AD played");
		}
		else if (nextAd == 1) {
			AdsInitializerMainScript.showUnityAds ();
			PlayerPrefs.SetInt ("Ads_GP",2);
			Debug.Log("Unity Ad Played");
			Analytics.CustomEvent ("UNITY AD played");
		}
		else if (nextAd == 2) {
			AdsInitializerMainScript.showChartBoostInterstitial ();
			PlayerPrefs.SetInt ("Ads_GP", 0);
			Debug.Log ("Chartboost Ad Played");
			Analytics.CustomEvent ("CHARTBOOST AD played");
		}

	}
}
