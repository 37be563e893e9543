// The host's start: registers the levels, starts "Loading" (or the level named on the command
// line) and reads commands from standard input, one a line, printing the log as it grows.
using System;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		Levels.Register();
		Host.Start(args.Length > 0 ? args[0] : "Loading");
		int printed = 0;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string output = Commands.Run(line);
			for (; printed < Host.log.Count; printed++)
				Console.WriteLine(Host.log[printed]);
			if (output.Length > 0)
				Console.Write(output);
		}
		for (; printed < Host.log.Count; printed++)
			Console.WriteLine(Host.log[printed]);
		if (Host.errors.Count == 0)
			return 0;
		Console.WriteLine(Host.errors.Count + " error(s) logged:");
		foreach (string error in Host.errors)
			Console.WriteLine(error);
		return 1;
	}
}
