/*
 * Holds one level's enemies, target marker and timer. Awake stores the newest handler in
 * _instance, and Update adds each frame's delta while the timer runs. initializeEnemies activates
 * the enemies and starts the timer; a failure stops the timer, then asks UI_Custom for its failed
 * panel.
 */
using UnityEngine;
using System.Collections;

public class LevelHandler : MonoBehaviour {
	public static LevelHandler _instance;
	public string objectiveText;
	public GameObject[] enemies;
	public GameObject location;
	public float levelTime;
	public bool timerRunning;

	void Awake()
	{
		_instance = this;
	}
	void Update()
	{
		if (timerRunning)
			levelTime += Time.deltaTime;
	}
	public void initializeEnemies()
	{
		foreach (GameObject enemy in enemies)
			enemy.SetActive(true);
		timerRunning = true;
	}
	public void stopTimer()
	{
		timerRunning = false;
	}
	public void resumeTimer()
	{
		timerRunning = true;
	}
	public void showLocation()
	{
		location.SetActive(true);
	}
	public void hideLocationOnTime(float seconds)
	{
		StartCoroutine(hideLocation(seconds));
	}
	/// <summary>
	/// Each call starts its own coroutine, so two calls hide the marker twice and the earlier delay
	/// is not replaced.
	/// </summary>
	IEnumerator hideLocation(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		location.SetActive(false);
	}
	public void levelFailedFunction()
	{
		stopTimer();
		UI_Custom._instance.show_levelFailed();
	}
}
