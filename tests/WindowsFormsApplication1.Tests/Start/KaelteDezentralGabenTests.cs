using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Seiten.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die dezentrale Kälte: die Deckung einer Kältebedarfszeile über die Gaben der Kältebedarfsseite
/// gesetzt, gespeichert und im Kältebereich der Simulationskonfiguration als dezentrale Zeile gelesen.
/// </summary>
[Collection("Datenbank")]
public class KaelteDezentralGabenTests
{
    [Fact]
    public void Split_gedeckte_Kaeltezeile_erscheint_dezentral_in_der_Konfiguration_die_zentrale_nicht()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (1, 'Klinik')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltebedarf\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (1, 1, 'Serverraum'), (2, 1, 'Büro')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Kaeltebedarf\" (\"ID\", \"ID_Projekt\", \"ID_Kaeltebedarf\", \"Summe\") VALUES (1, 1, 1, 12.5), (2, 1, 2, 30)");
        var quelle = new ProjektDatenquelle();

        // Die Seite zeigt je Zeile die Deckung (neu: zentral); die erste wird Split und gespeichert.
        var gaben = quelle.KaeltebedarfGaben(1)!;
        var zeilen = (List<BedarfsProfilZeile>)gaben["Zeilen"];
        Assert.All(zeilen, z => Assert.Equal("zentral", z.Deckung!.Deckungsart));
        zeilen[0].Deckung!.DeckungSetzen("split");
        Assert.Equal("", ((Func<string>)gaben["Speichern"])());

        var dienste = (SimulationAnsichtDienste)quelle.SimulationGaben(1)![SimulationAnsichtDienste.PARAMETER]!;
        var konfig = (SimulationKonfigDienste)dienste.Konfiguration!["Dienste"]!;
        var dezentral = konfig.Laden!(1).Kaeltebereich.Dezentral;
        var zeile = Assert.Single(dezentral);
        Assert.Equal((true, 1, "Serverraum", (double?)12.5), (zeile.Profil, zeile.IdZuordnung, zeile.Bezeichner, zeile.SummeMwh));
        // Ein Lastgang führt keine Deckung: er lässt sich nicht öffnen, der Grund kommt zurück.
        Assert.False(string.IsNullOrEmpty(konfig.KaelteDezentralBearbeiten!(false, 1, _ => { })));
    }
}
