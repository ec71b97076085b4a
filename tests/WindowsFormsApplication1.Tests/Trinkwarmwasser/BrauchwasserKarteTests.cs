/*
 * Checks the states of the hot-water card: without data it is locked with a reason; with empty
 * data it is Leer with an empty reason. Two profiles and zero circulation give two chips. A
 * consumption-profile summary with 1.5 kW circulation also gives two chips, even though it has no
 * profile.
 */
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using EPOS.UI.Seiten.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Trinkwarmwasser: die Brauchwasser-Kachel der Simulationskonfiguration.</summary>
public class BrauchwasserKarteTests
{
    [Fact]
    public void Karte_gesperrt_leer_oder_mit_Weg_Profilen_und_Zirkulation()
    {
        Assert.True(BrauchwasserKarte.Aus(null).Grund.Length > 0);
        var leer = BrauchwasserKarte.Aus(new BrauchwasserstandDaten());
        Assert.True(leer.Leer);
        Assert.Equal("", leer.Grund);

        var zwei = BrauchwasserKarte.Aus(new BrauchwasserstandDaten
        {
            Profile = { new BrauchwasserProfilDaten { Name = "A", JahresMwh = 1 }, new BrauchwasserProfilDaten { Name = "B", JahresMwh = 2 } },
            Konfig = new BrauchwasserKonfigDaten { ZirkulationLeistungKw = 0 },
        });
        Assert.False(zwei.Leer);
        Assert.Equal(2, zwei.Chips.Count);

        var zapf = BrauchwasserKarte.Aus(new BrauchwasserstandDaten
        {
            Steckbrief = new BrauchwasserSteckbriefDaten { Zapfprofil = true, Name = "Z" },
            Konfig = new BrauchwasserKonfigDaten { ZirkulationLeistungKw = 1.5 },
        });
        // No profiles here, so the two chips do not simply count profiles.
        Assert.Equal(2, zapf.Chips.Count);
    }
}
