// The start: builds the GamePlay scene, runs its frames and turns typed lines into a player's actions.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Replaced on each load; the enter command hands this collider to the current trigger.
	/// </summary>
	static Collider body;
	static levelfailTrigger trigger;

	public static void Main()
	{
		LoadGamePlay();
		show();
		string line;
		while ((line = Console.ReadLine()) != null && act(line.Trim())) { }
	}
	public static UI_Custom LoadGamePlay()
	{
		// Empties the scene and pending coroutines, so a reload starts from nothing.
		Engine.Clear();
		GameObject camera = new("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioListener>();
		UI_Custom ui = new GameObject("Canvas").AddComponent<UI_Custom>();
		// Every public GameObject field of UI_Custom gets a new part named after it, and only
		// GP_Buttons starts active. This must run before ObjectiveDailoug is used as a parent
		// below.
		foreach (FieldInfo field in typeof(UI_Custom).GetFields().Where(f => f.FieldType == typeof(GameObject)))
			field.SetValue(ui, part(field.Name, field.Name == "GP_Buttons"));
		GameObject panel = part("ObjectivePanel", true, ui.ObjectiveDailoug);
		part("ObjectiveTitle", true, panel);
		part("ObjectiveText", true, panel).AddComponent<Text>();
		ui.levels = Enumerable.Range(0, 10).Select(i => part("Level" + i, false)).ToArray();
		LevelHandler level = new GameObject("LevelHandler").AddComponent<LevelHandler>();
		level.objectiveText = "Reach the marker";
		level.enemies = new[] { part("Enemy1", false), part("Enemy2", false) };
		level.location = part("Location", false);
		trigger = new GameObject("LevelFailTrigger").AddComponent<levelfailTrigger>();
		body = new GameObject("Body").AddComponent<Collider>();
		// A zero-length frame runs Awake and Start on active behaviours without moving time.
		Engine.Frame(0);
		return ui;
	}
	static GameObject part(string name, bool active, GameObject parent = null)
	{
		GameObject part = new(name);
		part.SetActive(active);
		if (parent != null)
			part.transform.SetParent(parent.transform);
		return part;
	}
	// Runs one line, then loads the scene asked for; false when that scene is not in this code.
	public static bool act(string line)
	{
		// The added space gives one-word lines a word[1]. For example, "wait" splits into "wait"
		// and an empty word, which fails TryParse instead of indexing past the end.
		string[] word = (line + " ").Split(' ');
		MethodInfo button = typeof(UI_Custom).GetMethod(word[0], Type.EmptyTypes);
		if (word[0] == "wait" && float.TryParse(word[1], out float seconds))
			for (float t = 0; t < seconds; t += 0.02f)
				Engine.Frame(0.02f);
		else if (word[0] == "enter")
		{
			body.gameObject.tag = word[1];
			Engine.Send(trigger, "OnTriggerEnter", body);
		}
		else if (button != null)
			button.Invoke(UI_Custom._instance, null);
		else
			Debug.Log("Unknown: " + line);
		// The request is cleared once read, so each one is handled once.
		string scene = DPLoadScreen.Instance.scene;
		DPLoadScreen.Instance.scene = null;
		if (scene == "GamePlay")
			LoadGamePlay();
		else if (scene != null)
		{
			Debug.Log(scene + " is not in this code.");
			return false;
		}
		show();
		return true;
	}
	static void show()
	{
		Debug.Log("Active: " + string.Join(", ", Engine.scene.Where(g => g.activeInHierarchy)
			.Select(g => g.name + (g.GetComponent<Text>() is Text text ? " \"" + text.text + "\"" : ""))));
	}
}
