/*
 * Drives the GamePlay scene through Program's act, as typed lines would. Each test then checks
 * active flags, PlayerPrefs and the console output captured for that test. The constructor empties
 * prefs and resets the time scale, and load sets the selected and unlocked levels before building
 * the scene.
 */
using System;
using UnityEngine;
using Xunit;
using static Program;

// One class, since the engine stand-in's state is static.
public class JobTests
{
	System.IO.StringWriter output = new();
	UI_Custom ui;
	/// <summary>
	/// Read through the static _instance, which the Frame(0) in LoadGamePlay sets, so this is
	/// always the latest scene's handler.
	/// </summary>
	LevelHandler level => LevelHandler._instance;

	public JobTests()
	{
		PlayerPrefs.DeleteAll();
		// Time.timeScale is static, so a value left by an earlier test would scale every frame's
		// delta.
		Time.timeScale = 1;
		Console.SetOut(output);
	}
	void load(int selected, int unlocked)
	{
		PlayerPrefs.SetInt("Selected_Level", selected);
		PlayerPrefs.SetInt("Unlock_Level", unlocked);
		ui = LoadGamePlay();
	}
	/// <summary>
	/// Searches everything written since the test began, unless the writer is cleared, as
	/// AdRotation does.
	/// </summary>
	bool said(string text) => output.ToString().Contains(text);
	static int prefs(string key) => PlayerPrefs.GetInt(key);

	[Fact]
	public void LevelStart()
	{
		ui = LoadGamePlay();
		Assert.True(said("Music stopped") && ui.unlockedLevelPrefs == 1);
		Assert.Same(ui.levels[1], Assert.Single(ui.levels, part => part.activeSelf));
	}
	[Fact]
	public void Objective()
	{
		load(1, 1);
		act("wait 0.9");
		Assert.False(ui.GP_Buttons.activeSelf || ui.ObjectiveDailoug.activeSelf);
		act("wait 0.2");
		// The panel is still hidden at 0.9 s; 0.2 s later the log shows ObjectiveText holding the
		// level's objective.
		Assert.True(said("ObjectiveText \"" + level.objectiveText));
	}
	[Fact]
	public void PlayBegins()
	{
		load(1, 1);
		act("wait 1.1");
		act("hide_objectivedailoug");
		act("wait 1");
		Assert.True(said("Button1") && ui.GP_Buttons.activeSelf && !ui.ObjectiveDailoug.activeSelf && level.enemies[1].activeSelf);
		// The range allows for the 0.02 s frame steps around when the timer started.
		Assert.InRange(level.levelTime, 0.9f, 1.1f);
	}
	[Fact]
	public void LevelFailed()
	{
		load(1, 1);
		// A Player tag does not fail the level; Flesh does, and after the panel is hidden a second
		// Flesh entry brings it back.
		act("enter Player");
		Assert.False(ui.LevelFailed.activeSelf);
		act("enter Flesh");
		act("hide_levelFailed");
		act("enter Flesh");
		Assert.False(Camera.main.GetComponent<AudioListener>().enabled);
		Assert.True(ui.LevelFailed.activeSelf && said("LevelFailed No# 1") && said("Unity Ads"));
	}
	[Fact]
	public void LevelComplete()
	{
		load(1, 1);
		act("show_levelComplete");
		// Completing level 1 raises Unlock_Level from 1 to 2. Level 3 with 5 unlocked shows the
		// rate dialog instead and keeps 5. Once Rated is 1, level 9 shows the panel and keeps 9.
		Assert.True(ui.LevelComplete.activeSelf && said("AdMob") && prefs("Unlock_Level") == 2);
		load(2, 5);
		act("show_levelComplete");
		load(3, 5);
		act("show_levelComplete");
		Assert.True(ui.rateDailoug.activeSelf && !ui.LevelComplete.activeSelf && prefs("Unlock_Level") == 5);
		PlayerPrefs.SetInt("Rated", 1);
		load(9, 9);
		act("show_levelComplete");
		Assert.True(ui.LevelComplete.activeSelf && prefs("Unlock_Level") == 9);
	}
	[Fact]
	public void RatePrompt()
	{
		load(3, 3);
		act("show_levelComplete");
		act("notnow_button");
		// Declining leaves Rated at 0, shows the complete panel and raises the unlock from 3 to 4.
		Assert.True(prefs("Rated") == 0 && ui.LevelComplete.activeSelf && prefs("Unlock_Level") == 4);
		load(6, 6);
		act("show_levelComplete");
		Assert.True(ui.rateDailoug.activeSelf);
		act("rateUsGameplay");
		Assert.True(prefs("Rated") == 1 && said("Opening https://") && !ui.rateDailoug.activeSelf && prefs("Unlock_Level") == 7);
	}
	[Fact]
	public void PauseAndResume()
	{
		load(8, 8);
		act("pauseGameplay");
		act("wait 2");
		Assert.True(ui.PauseDailoug.activeSelf && !ui.ObjectiveDailoug.activeSelf && said("AdMob"));
		act("resume");
		Assert.True(!ui.PauseDailoug.activeSelf && level.timerRunning && level.location.activeSelf);
		// The marker shown on resume is gone about 2 s later, and pausing stops the timer.
		act("wait 2.1");
		act("pauseGameplay");
		Assert.False(level.location.activeSelf || level.timerRunning);
		load(7, 7);
		act("resume");
		Assert.False(level.location.activeSelf);
	}
	[Fact]
	public void SceneChanges()
	{
		load(1, 1);
		// restart and next ask for GamePlay again, so act reloads. Next from level 1 activates
		// level 2. home and next from level 9 ask for other scenes, so act returns false.
		Assert.True(act("restart") && UI_Custom._instance != ui);
		Assert.True(act("next") && UI_Custom._instance.levels[2].activeSelf);
		Assert.False(act("home"));
		load(9, 9);
		Assert.False(act("next"));
		Assert.Equal(9, prefs("Selected_Level"));
	}
	[Fact]
	public void AdRotation()
	{
		load(1, 1);
		foreach (string ad in new[] { "AdMob", "Unity Ads", "Chartboost", "AdMob", "" })
		{
			// Each pass keeps the saved counter, so the ads rotate; the last pass sets 3 and
			// expects no ad.
			PlayerPrefs.SetInt("Ads_GP", ad == "" ? 3 : prefs("Ads_GP"));
			output.GetStringBuilder().Clear();
			act("showADs");
			Assert.Equal(ad != "", said("asked: " + ad));
		}
	}
	[Fact]
	public void LoadingOverlay()
	{
		load(1, 1);
		act("start_Loading");
		act("wait 2.9");
		Assert.True(ui.LoadingScreen.activeSelf && !ui.GP_Buttons.activeSelf);
		act("wait 0.2");
		Assert.True(!ui.LoadingScreen.activeSelf && ui.GP_Buttons.activeSelf);
	}
	[Fact]
	public void HudParts()
	{
		load(1, 1);
		// Each HUD part is toggled by UI_Custom methods named show_ and hide_ plus its name.
		foreach (var (name, part) in new[] { ("hintText", ui.hintText), ("zoomSlider", ui.zoomSlider), ("GPbuttons", ui.GP_Buttons), ("levelComplete", ui.LevelComplete), ("levelFailed", ui.LevelFailed) })
		{
			act("show_" + name);
			Assert.True(part.activeSelf);
			act("hide_" + name);
			Assert.False(part.activeSelf);
		}
	}
}
