using System.Linq;
using EPOS.UI.Seiten.Simulation;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Kälte-Wärme-Kopplung der Wärmepumpe im Konfigurationsdialog der Simulationsseite aus den
/// Gaben der Ansicht: geladen mit der Konfiguration und ihrem Kühlvorlauf, geprüft nach dem Gerät,
/// geschrieben mit ihr.
/// </summary>
[Collection("Datenbank")]
public class WaermepumpeKopplungGabenTests
{
    [Fact]
    public void Kopplung_wird_mit_der_Konfiguration_geladen_am_Geraet_geprueft_und_geschrieben()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        SchemaMigration.Ausfuehren();
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Einstellungen\" SET \"Anlagenkopplung\" = 'AK3'");
        var parameter = SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(1)!.ToDictionary(g => g.Key, g => g.Value!))!.Parameter!;

        var gaben = parameter.WaermepumpeKopplungGaben!(10);
        Assert.True(gaben.Ak3);
        Assert.True(gaben.LuftWasser!(2));
        var d = parameter.WaermepumpeKonfigurationLaden!(10);
        Assert.True(d.KopplungGeladen);
        Assert.False(d.KopplungAktiv);

        static void Koppeln(EPOS.UI.Dialoge.Waermepumpe.WaermepumpeAnlageDaten d) =>
            (d.KopplungAktiv, d.KopplungFuehrung, d.KopplungWaermeziel, d.KopplungKaelteziel) = (true, "WAERME", "Heizkreis", "Raumkuehlung");

        // Eine Luft-Wasser-Wärmepumpe ohne Mehrleiter koppelt nicht; nichts wird geschrieben.
        Koppeln(d);
        d.Vorlauf = 40;
        var abgelehnt = parameter.WaermepumpeKonfigurationSpeichern!(10, d);
        Assert.Equal((false, Resource.KWN_MSG_LUFTWASSER_UNVERTRAEGLICH), (abgelehnt.Ok, abgelehnt.Meldung));
        Assert.Equal(35.0, System.Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Vorlauf\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = 10")));

        // Als Mehrleitergerät: Spalten und Ziele stehen danach in der Anlage und kommen zurück.
        WaermepumpeMehrleiterWerte.Schreiben("Tab_WP", 2, true);
        d = parameter.WaermepumpeKonfigurationLaden(10);
        Assert.True(d.Mehrleiter);
        Koppeln(d);
        d.KuehlVorlauf = 18;
        Assert.True(parameter.WaermepumpeKonfigurationSpeichern(10, d).Ok);
        var neu = parameter.WaermepumpeKonfigurationLaden(10);
        // Der Kühlvorlauf, den die Kopplung braucht, kommt mit zurück.
        Assert.Equal(18, neu.KuehlVorlauf);
        Assert.Equal((true, "WAERME", "Heizkreis", "Beides", "Raumkuehlung"),
            (neu.KopplungAktiv, neu.KopplungFuehrung, neu.KopplungWaermeziel, neu.KopplungWaermeBedarfsart, neu.KopplungKaelteziel));
        Assert.Equal(1L, System.Convert.ToInt64(DataRepository.ExecuteScalar("SELECT \"Kopplung_Aktiv\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = 10")));
    }
}
