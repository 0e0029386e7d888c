using Xunit;
public class SmokeTest
{
	[Fact]
	public void Proces() { var igra = new Igra(); string izlaz = igra.Pokreni("wait 3", "prefs SoundOn", "click \"Dugme Sound\"", "prefs SoundOn"); Assert.Contains("SoundOn=0", izlaz); }
	[Fact]
	public void UProcesu() { UIgri.Pokreni(); UnityEngine.Host.Wait(3); UnityEngine.Host.Click("Dugme Sound"); Assert.Equal("SoundOn=0", UnityEngine.Host.Prefs("SoundOn")); }
}
