using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Runs the host, as a player starts it, on typed commands and returns what it prints.</summary>
static class Host
{
	public static string Run (string commands)
	{
		var start = new ProcessStartInfo ("dotnet", "Host.dll") { RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = Path.GetDirectoryName (typeof(Host).Assembly.Location) };
		using (var host = Process.Start (start)) {
			host.StandardInput.Write (commands.Replace ("; ", "\n") + "\n");
			host.StandardInput.Close ();
			var output = host.StandardOutput.ReadToEnd ();
			host.WaitForExit ();
			return output;
		}
	}

	public static int Count (string output, string text) { return output.Split (text).Length - 1; }
}
