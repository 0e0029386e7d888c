using UnityEngine;

// Pocetak igre: registruje scene po redu iz build settings-a ("Intro scena" 0, "Meni scena" 1, "FARBANJE scena" 2),
// ucitava prvu i cita komande sa standardnog ulaza (vidi Host).
public static class Program {
	public static void Main(string[] args) { Start(); Host.Run(System.Console.In); }

	public static void Start() {
		Host.AddScene("Intro scena", IntroScena.Napravi);
		Host.AddScene("Meni scena", MeniScena.Napravi);
		Host.AddScene("FARBANJE scena", FarbanjeScena.Napravi);
		Application.LoadLevel(0);
		Host.Step();
	}
}
