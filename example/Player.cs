// Unity's part: starts the engine stand-in in the scene Title and turns a player's commands into
// frames, clicks and taps, as the engine and its event system would.
using System.Text;
using GodTouches;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
	public static void Start()
	{
		StandIn.Start(typeof(TitleController).Assembly);
		Scenes.Register();
		SceneManager.LoadScene("Title");
		StandIn.Frame();
		StandIn.Frame();
	}

	public static void Wait(float seconds) { StandIn.RunFor(seconds); }

	// Clicks the Button of the active object of that name, then runs one frame. Gives why not when
	// it can't be clicked, else null.
	public static string Click(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) return name + " is not active or does not exist";
		Button button = go.GetComponent<Button>();
		if (button == null) return name + " is not a button";
		if (!button.interactable) return name + " is not interactable";
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			if (t.localScale.x == 0f || t.localScale.y == 0f) return name + " is scaled to zero";
		}
		button.onClick.Invoke();
		StandIn.Frame();
		return null;
	}

	// Presses the left mouse button at the screen's centre for one frame, releases it the next.
	public static void Tap()
	{
		var centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		StandIn.SetMouse(centre, true);
		StandIn.Frame();
		StandIn.SetMouse(centre, false);
		StandIn.Frame();
	}

	public static string Look()
	{
		var text = new StringBuilder("Scene: " + SceneManager.GetActiveScene().name + "\n");
		foreach (GameObject root in StandIn.Roots) Describe(root.transform, 1, text);
		return text.ToString();
	}

	private static void Describe(Transform t, int depth, StringBuilder text)
	{
		if (!t.gameObject.activeSelf) return;
		text.Append(new string(' ', depth * 2)).Append(t.name);
		Text label = t.GetComponent<Text>();
		TextMesh mesh = t.GetComponent<TextMesh>();
		Image image = t.GetComponent<Image>();
		SpriteRenderer renderer = t.GetComponent<SpriteRenderer>();
		string words = label != null ? label.text : mesh != null ? mesh.text : null;
		Sprite sprite = image != null ? image.sprite : renderer != null ? renderer.sprite : null;
		if (words != null) text.Append(" \"").Append(words.Replace("\n", "\\n")).Append('"');
		else if (sprite != null) text.Append(" [").Append(sprite.name != "" ? sprite.name : sprite.texture.name).Append(']');
		if (t.GetComponent<Button>() != null) text.Append(" (button)");
		AudioSource sound = t.GetComponent<AudioSource>();
		if (sound != null && sound.isPlaying) text.Append(" (playing)");
		text.Append('\n');
		foreach (Transform child in t) Describe(child, depth + 1, text);
	}
}
