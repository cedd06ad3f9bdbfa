using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the start (example/) on input lines: as its own process for a job, or in this process for
/// a rule that needs a look at the objects.
/// </summary>
public static class Start
{
	public static string Run(params string[] lines)
	{
		return RunWith("", lines);
	}

	public static string RunWith(string args, params string[] lines)
	{
		var info = new ProcessStartInfo("dotnet", "example.dll " + args)
		{
			WorkingDirectory = AppContext.BaseDirectory,
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			UseShellExecute = false
		};
		using (Process p = Process.Start(info))
		{
			p.StandardInput.Write(string.Join("\n", lines) + "\n");
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return output;
		}
	}

	/// <summary>What each `look` printed, in order.</summary>
	public static List<string> Looks(string output)
	{
		var looks = new List<string>();
		foreach (string part in output.Split("> look\n"))
			looks.Add(part.Split("\n> ")[0]);
		looks.RemoveAt(0);
		return looks;
	}

	/// <summary>A new launch in this process, at the main menu; returns what it prints.</summary>
	public static StringWriter Boot()
	{
		Player.Reset();
		var output = new StringWriter();
		Console.SetOut(output);
		Program.Boot(false);
		return output;
	}

	public static void Do(params string[] lines)
	{
		foreach (string line in lines) Program.Do(line);
	}

	/// <summary>Chooses a mode from the main menu, through the tutorial when it shows.</summary>
	public static void Play(string mode)
	{
		Do("tap " + mode, "wait 1");
		if (GameObject.Find("TurorialScreen") != null) Do("tap Play", "wait 1");
		Do("wait 1");
	}

	public static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
