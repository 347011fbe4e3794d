// The engine's part: builds the dancer, runs frames, passes on input, fires the animation events.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
	public danceCombinations dancer;
	HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	public Host(bool android)
	{
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		Screen.width = 800;
		Time.deltaTime = 0.1f;
		GameObject.scene.Clear();
		GameObject dancerObject = new GameObject();
		GameObject.scene.Add(dancerObject);
		dancer = dancerObject.AddComponent<danceCombinations>();
		dancer.anim = new Animator();
		dancer.scoreText = new Text();
		// each move's effect sprite, kept out of the live scene
		foreach (string move in dancer.moves)
		{
			GameObject sprite = new GameObject();
			sprite.AddComponent<SpritePop>();
			typeof(danceCombinations).GetField(move + "Sprite").SetValue(dancer, sprite);
		}
		Frame();
	}

	// One typed line, one frame: a button, "hold X", or anything else to let the frame pass.
	public string Step(string line)
	{
		if (dancer.moves.Contains(line))
		{
			dancer.SendMessage(line);
		}
		float at = 0;
		bool hold = line.StartsWith("hold ") && float.TryParse(line.Substring(5), out at);
		bool touch = hold && Application.platform == RuntimePlatform.Android;
		Input.touches = touch ? new[] { new Touch { position = new Vector2 { x = at } } } : new Touch[0];
		Input.mouseHeld = hold && !touch;
		if (Input.mouseHeld)
		{
			Input.mousePosition = new Vector3(at, 0);
		}
		Frame();
		return dancer.scoreText.text + " | turned " + dancer.transform.eulerAngles.y + " | sprites " + (GameObject.scene.Count - 1);
	}

	void Frame()
	{
		foreach (string message in new[] { "Start", "Update" })
		{
			foreach (MonoBehaviour behaviour in GameObject.scene.SelectMany(o => o.components).ToList())
			{
				if (message == "Update" || started.Add(behaviour))
				{
					behaviour.SendMessage(message);
				}
			}
		}
		// Plays the triggers, oldest first, each clip firing its event.
		Queue<string> triggers = dancer.anim.triggers;
		while (triggers.Count > 0)
		{
			string name = triggers.Dequeue();
			Console.WriteLine("anim: " + name);
			if (name == "Success")
			{
				dancer.SendMessage("NextMove");
			}
			else if (name == "fail")
			{
				dancer.SendMessage("Restart");
			}
			else
			{
				dancer.SendMessage("splosion", typeof(danceCombinations).GetField(name + "Sprite").GetValue(dancer));
				dancer.SendMessage("MoveIterator");
			}
		}
	}

	public static void Main(string[] args)
	{
		Host host = new Host(args.Contains("Android"));
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine(host.Step(line));
		}
	}
}
