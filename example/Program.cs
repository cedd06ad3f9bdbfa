// The start: does the engine's and the device's part. It builds the pages (Pages.cs), loads the
// loading page, runs frames, and turns each line of standard input into what the device and the
// physics would give the game. See README.md for the lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using UnityEngine;

public static class Program
{
	const float FRAME = 0.02f;

	public static void Main(string[] args)
	{
		Boot(Array.IndexOf(args, "--offline") >= 0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			Do(line);
		}
		Player.Broadcast("OnApplicationQuit");
	}

	/// <summary>Sets up the device's network, registers the pages, loads the loading page and lets the launch run.</summary>
	public static void Boot(bool offline)
	{
		// Every HTTP request goes through a proxy on this machine, which serves the files of
		// data/; offline, the proxy is a closed port and nothing answers.
		int port = offline ? ClosedPort() : LocalNetwork.Start(Path.Combine(AppContext.BaseDirectory, "data"));
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
		Pages.Register();
		Application.LoadLevel(0);
		Run(1.5f);
	}

	static void Run(float seconds)
	{
		for (float t = 0f; t < seconds - 0.001f; t += FRAME) Player.Frame(FRAME);
	}

	/// <summary>Does one input line (README.md lists them).</summary>
	public static void Do(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
			case "tap":
				GameObject button = Visible(w[1]);
				if (button == null) { Console.WriteLine("nothing visible named " + w[1]); return; }
				Vector3 p = button.transform.position;
				Touch(new Vector3(p.x * UnityEngine.Screen.width, p.y * UnityEngine.Screen.height, 0f), null);
				break;
			case "drag":
				var from = new Vector3(F(w[1]), F(w[2]), 0f);
				var to = new Vector3(F(w[3]), F(w[4]), 0f);
				Input.Set(from, true, false);
				Player.Frame(FRAME);
				Input.Set(to, false, false);
				Player.Frame(FRAME);
				Input.Set(to, false, true);
				Player.Frame(FRAME);
				break;
			case "hit":
				GameObject target = null;
				foreach (GameObject go in Player.SceneObjects())
					if (go.tag == w[1] && go.activeInHierarchy) target = go;
				if (Ball() == null || target == null) { Console.WriteLine("no ball or nothing tagged " + w[1]); return; }
				Player.SendMessage(Ball(), "OnCollisionEnter", new Collision(target.GetComponent<Collider>()));
				Player.Frame(FRAME);
				break;
			case "enter":
				GameObject trigger = GameObject.Find(w[1]) ?? GameObject.Find(w[1] + "(Clone)");
				if (Ball() == null || trigger == null) { Console.WriteLine("no ball or no trigger " + w[1]); return; }
				Player.SendMessage(Ball(), "OnTriggerEnter", trigger.GetComponent<Collider>());
				Player.SendMessage(trigger, "OnTriggerEnter", Ball().GetComponent<Collider>());
				Player.Frame(FRAME);
				break;
			case "key":
				Touch(Input.mousePosition, KeyCode.Escape);
				break;
			case "wait":
				Run(F(w[1]));
				return;
			case "pause":
			case "resume":
				Player.Broadcast("OnApplicationPause", w[0] == "pause");
				Player.Frame(FRAME);
				break;
			case "look":
				Look();
				return;
			default:
				Console.WriteLine("unknown line: " + string.Join(" ", w));
				return;
		}
		Run(0.4f);
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Touch(Vector3 p, KeyCode? key)
	{
		Input.Set(p, key == null, false, key);
		Player.Frame(FRAME);
		Input.Set(p, false, key == null);
		Player.Frame(FRAME);
	}

	static GameObject Ball()
	{
		return GameObject.Find("Ball(Clone)");
	}

	/// <summary>The newest visible screen element of that name.</summary>
	static GameObject Visible(string name)
	{
		GameObject found = null;
		foreach (GameObject go in Player.SceneObjects())
		{
			var element = go.GetComponent<GUIElement>();
			if (go.name == name && go.activeInHierarchy && element != null && element.enabled) found = go;
		}
		return found;
	}

	static void Look()
	{
		foreach (GameObject go in Player.SceneObjects())
		{
			if (!go.activeInHierarchy) continue;
			var text = go.GetComponent<GUIText>();
			var picture = go.GetComponent<GUITexture>();
			if (text != null && text.enabled) Console.WriteLine("  text " + go.name + ": " + text.text);
			if (picture != null && picture.enabled) Console.WriteLine("  picture " + go.name + (picture.texture == null ? "" : " [" + picture.texture.name + "]"));
			var image = go.GetComponent<UnityEngine.UI.Image>();
			if (image != null && image.sprite != null) Console.WriteLine("  image " + go.name + " " + image.sprite.texture.width + "x" + image.sprite.texture.height);
		}
	}

	static int ClosedPort()
	{
		var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}
}
