using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

// Runs the built game as a player does: a fresh process, commands on standard input,
// with its own persistentDataPath and gallery folders.
public class Igra
{
	/// <summary>
	/// Each Igra has its own data and gallery folders, so several Pokreni calls on one Igra see the
	/// PlayerPrefs and saves that earlier runs left.
	/// </summary>
	public readonly string podaci = Directory.CreateTempSubdirectory("nails-data").FullName;
	/// <summary>
	/// Ends in '/', so tests append sub-paths such as "3D Nails/" directly.
	/// </summary>
	public readonly string galerija = Directory.CreateTempSubdirectory("nails-gallery").FullName + "/";

	public string Pokreni(params string[] komande)
	{
		string dll = Path.Combine(AppContext.BaseDirectory, "FingernailsStudio.dll");
		var info = new ProcessStartInfo("dotnet", "\"" + dll + "\"") {
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
			WorkingDirectory = AppContext.BaseDirectory,
		};
		info.Environment["UNITY_PERSISTENT_DATA_PATH"] = podaci;
		info.Environment["GALLERY_PATH"] = galerija;
		using var proces = Process.Start(info);
		// Standard error is drained in the background while standard output is read, so a full
		// pipe cannot stall the game.
		var greske = proces.StandardError.ReadToEndAsync();
		// The trailing quit ends the run after the last command.
		proces.StandardInput.Write(string.Join("\n", komande) + "\nquit\n");
		proces.StandardInput.Close();
		string izlaz = proces.StandardOutput.ReadToEnd();
		proces.WaitForExit();
		// Standard error follows all of standard output, so the order between the two streams is
		// lost.
		return izlaz + greske.Result;
	}

	public string Fajl(string putanja) => Path.Combine(podaci, putanja);

	// The lines that `show NAME` printed for this name, in order.
	public static string[] Redovi(string izlaz, string ime) =>
		izlaz.Split('\n').Where(l => l.StartsWith(ime + " active=") || l.StartsWith(ime + " not found")).ToArray();

	// The last of them.
	public static string Red(string izlaz, string ime) => Redovi(izlaz, ime).Last();
}
