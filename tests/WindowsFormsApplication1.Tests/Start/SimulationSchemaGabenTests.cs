using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Seiten.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das Anlagenschema der Simulationskonfiguration aus den Gaben der Projektquelle: Erzeuger mit
/// Rang und Quelle, der Puffer, in den eine Wärmesenke lädt, die Abnehmer und die Kaskade als Band.
/// </summary>
[Collection("Datenbank")]
public class SimulationSchemaGabenTests
{
    [Fact]
    public void Schema_zeigt_Kaskade_Quellen_Senken_und_Abnehmer()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Verwendung\") VALUES (9, 1, 'Puffer', 800, 'Heizung')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\") VALUES (10, 'PufferHeizung', 9, 1)");
        var dienste = SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(1)!.ToDictionary(g => g.Key, g => g.Value!))!;
        var bild = ((SimulationKonfigDienste)dienste.Konfiguration!["Dienste"]).SchemaLaden!(1)!;

        Assert.Equal(("1", "2"), (bild.Knoten.Single(k => k.Schluessel == "ERZEUGER_10").Rang, bild.Knoten.Single(k => k.Schluessel == "ERZEUGER_11").Rang));
        Assert.True(bild.Knoten.Single(k => k.Schluessel == "ERZEUGER_10").IstWaermepumpe);
        // Die Wärmepumpe lädt den Puffer, der Kessel ohne Senke versorgt die Heizung, der Puffer auch.
        Assert.Contains(bild.Kanten, k => (k.Von, k.Nach, k.Art) == ("QUELLE_10", "ERZEUGER_10", SchemaKantenart.Quelle));
        Assert.Contains(bild.Kanten, k => (k.Von, k.Nach, k.Art) == ("ERZEUGER_10", "SPEICHER_9", SchemaKantenart.Ladung));
        Assert.Contains(bild.Kanten, k => (k.Von, k.Nach) == ("ERZEUGER_11", "ABNEHMER_HEIZUNG"));
        Assert.Contains(bild.Kanten, k => (k.Von, k.Nach) == ("SPEICHER_9", "ABNEHMER_HEIZUNG"));
        Assert.All(bild.Kanten, k => Assert.StartsWith("M ", k.Pfad));
        Assert.Equal(new[] { "ERZEUGER_10", "ERZEUGER_11" }, bild.Band.Select(b => b.Schluessel));
        Assert.True(bild.HatKaskade && !bild.IstLeer);
    }
}
