// The host: starts the scene, runs Unity's loop and takes typed commands, one a line.
// Arguments: --api URL points ApiCall at the ad API; --test loads the test scene.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main (string[] args)
	{
		Scene.Build (args.SkipWhile (a => a != "--api").Skip (1).FirstOrDefault (), args.Contains ("--test"));
		string line;
		while (!Host.Quitting && (line = Console.ReadLine ()) != null) {
			Console.WriteLine ("> " + line);
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				continue;
			}
			if (words [0] == "quit") {
				break;
			}
			try {
				Command (words);
			} catch (Exception e) {
				Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	// Each command but wait takes one frame.
	static void Command (string[] words)
	{
		switch (words [0]) {
		case "click":
			(typeof (UIController).GetMethod (words [1]) ?? throw new ArgumentException ("no handler " + words [1])).Invoke (UIController.Instance, null);
			break;
		case "down":
			Host.Press (Enum.Parse<KeyCode> (words [1]));
			break;
		case "up":
			Host.Release (Enum.Parse<KeyCode> (words [1]));
			break;
		case "hit":
			Find (words [1]).SendMessage ("OnCollisionEnter2D", new Collision2D (Find ("Ground")));
			break;
		case "anim":
			Find (words [1]).SendMessage (words [2]);
			break;
		case "wait":
			Host.Run (float.Parse (words [1], CultureInfo.InvariantCulture));
			return;
		case "screen":
			PrintScreen ();
			break;
		case "show":
			Show (Find (words [1]));
			break;
		default:
			throw new ArgumentException ("unknown command");
		}
		Host.Run (Time.deltaTime);
	}

	static GameObject Find (string name) => GameObject.Find (name) ?? throw new ArgumentException ("no active object " + name);

	// The screen objects active in the hierarchy, in Objects' order, with the score numbers.
	static void PrintScreen ()
	{
		Objects objects = Objects.Instance;
		var shown = typeof (Objects).GetFields ().Select (f => f.GetValue (objects)).SelectMany (v => v as GameObject[] ?? new [] { v as GameObject })
			.Where (g => g && g.activeInHierarchy).Select (g => g.GetComponent<Text> () ? g.name + "=" + g.GetComponent<Text> ().text : g.name);
		Console.WriteLine ("screen: " + string.Join (" ", shown));
	}

	static void Show (GameObject part)
	{
		HingeJoint2D hinge = part.GetComponent<HingeJoint2D> ();
		Rigidbody2D body = part.GetComponent<Rigidbody2D> ();
		if (hinge) {
			Console.WriteLine (part.name + ": angle " + hinge.jointAngle + ", motor " + hinge.motor.motorSpeed);
		} else if (body) {
			Console.WriteLine (part.name + ": velocity " + body.velocity);
		}
	}
}
