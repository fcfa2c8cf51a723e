// Stand-ins for the sound, loading-screen and ad packages: each prints what it is asked, no more.
using UnityEngine;

public class SoundManager
{
	public static void StopMusic() { Debug.Log("Music stopped"); }
	public static SoundManager PlaySoundUI(string name)
	{
		Debug.Log("Sound " + name);
		return new SoundManager();
	}
	public void SetVolume(float volume) { Debug.Log("Volume " + volume); }
}
public class DPLoadScreen
{
	public static DPLoadScreen Instance = new DPLoadScreen();
	// The scene asked for, for the host to load.
	public string scene;

	public void LoadLevel(string scene, bool async, string loadScreen)
	{
		Debug.Log("Loading " + scene);
		this.scene = scene;
	}
}
public class AdsInitializerMainScript
{
	public static void showAdmobInter() { Debug.Log("Ad asked: AdMob"); }
	public static void showUnityAds() { Debug.Log("Ad asked: Unity Ads"); }
	public static void showChartBoostInterstitial() { Debug.Log("Ad asked: Chartboost"); }
}
