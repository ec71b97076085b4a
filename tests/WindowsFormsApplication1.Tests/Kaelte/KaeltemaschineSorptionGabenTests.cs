using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Sorptionswerte des Kältemaschinenkatalogs durch die Gaben der Projektquelle: eine Absorptionsmaschine
/// über „Speichern“ geschrieben, über „Lies“ wieder gelesen, ins Projekt übernommen, die Lesegaben der Sorptionsgruppe am Satz,
/// und ein NH3-Satz ohne Punkte, den der Kern beim Speichern ablehnt; das Entfernen einer gekoppelten Anlage
/// und eine abgelehnte Speicherung, die die Quellzeilen lässt, wie sie waren.
/// </summary>
[Collection("Datenbank")]
public class KaeltemaschineSorptionGabenTests
{
    [Fact]
    public void Sorptionssatz_wird_gespeichert_gelesen_und_liefert_Rueckfall_Zeta_und_Nh3_Zeilen()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var gaben = new ProjektDatenquelle().KaeltemaschineKatalogGaben()!;
        var speichern = (Func<KaeltemaschineDaten, KaeltemaschineSpeicherErgebnis>)gaben["Speichern"]!;
        var lies = (Func<int, KaeltemaschineDaten?>)gaben["Lies"]!;

        var satz = new KaeltemaschineDaten
        {
            Bezeichner = "AKM 100", Nennkaelteleistung = 100, RueckkuehlartIndex = 1, GeraeteartIndex = 6,
            Sorption = new KaeltemaschineSorptionDaten
            {
                BauartIndex = 0, MediumIndex = 0, HerkunftIndex = 0, NennZeta = 0.7,
                NennAntrieb = 90, NennAntriebSpreizung = 10, NennKuehlwasser = 30, NennKuehlwasserSpreizung = 5,
                NennKaltwasser = 7, NennKaltwasserSpreizung = 5, Hilfsstrom = 1.5, Mindestlaufzeit = 20,
            },
        };
        var neu = speichern(satz);
        Assert.True(neu.Ok, neu.Meldung);
        Assert.Equal(("LIBR_EINSTUFIG", "HEIZWASSER", "TYPKENNFELD"),
            (KaeltemaschineSorptionCtrl.Laden(neu.Id, true).Sorption_Bauart,
             KaeltemaschineSorptionCtrl.Laden(neu.Id, true).Antriebsmedium,
             KaeltemaschineSorptionCtrl.Laden(neu.Id, true).Kennlinie_Herkunft));

        KaeltemaschineDaten gelesen = lies(neu.Id)!;
        Assert.Equal(0, gelesen.Abweichungen(satz));
        Assert.Equal(1.5, gelesen.Sorption!.Hilfsstrom);

        // Ohne Parameterkennlinie fällt der Satz auf das Typkennfeld zurück; die Wärmezahl des Geräts ist
        // die gepflegte (100 kW / (100 kW / 0,7)).
        Assert.False(string.IsNullOrEmpty(((Func<KaeltemaschineDaten, string?>)gaben["SorptionRueckfall"]!)(gelesen)));
        Assert.Equal(0.7, ((Func<KaeltemaschineDaten, double?>)gaben["SorptionZeta"]!)(gelesen)!.Value, 6);
        var nh3 = (Func<KaeltemaschineDaten, IReadOnlyList<string>?>)gaben["SorptionNh3Zeilen"]!;
        Assert.Empty(nh3(gelesen)!);

        // Die Übernahme ins Projekt nimmt den Sorptionssatz mit; die Projektmaschine liest ihn.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Kälte')");
        int anlage = ((Func<int, string, int>)new ProjektDatenquelle().KaeltemaschineAnlageGaben(7)!["Anlegen"]!)(neu.Id, "AKM Nord");
        Assert.True(anlage > 0);
        int km = Convert.ToInt32(DataRepository.ExecuteScalar("SELECT \"ID_Kaeltemaschine\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = " + anlage));
        Assert.Equal((0.7, 7), (KaeltemaschineCtrl.Laden(km).Sorption.Nenn_Waermeverhaeltnis, KaeltemaschineCtrl.Laden(km).Sorption.IdProjekt));

        // NH3/Wasser: die Lesezeilen nennen die Soleuntergrenze; ohne sechs Punkte lehnt der Kern ab, und
        // der gespeicherte Satz bleibt wie er war.
        gelesen.Sorption.BauartIndex = 2;
        gelesen.Sorption.HerkunftIndex = 1;
        Assert.NotEmpty(nh3(gelesen)!);
        Assert.False(speichern(gelesen).Ok);
        Assert.Equal(0, lies(neu.Id)!.Sorption!.BauartIndex);

        // Entfernt die Maske den Block, geht auch der Sorptionssatz.
        gelesen.Sorption = null;
        Assert.True(speichern(gelesen).Ok);
        Assert.Null(lies(neu.Id)!.Sorption);
    }

    [Fact]
    public void Nur_Guete_oder_ein_Kennlinienparameter_geaendert_gilt_als_Abweichung()
    {
        var satz = new KaeltemaschineDaten { Bezeichner = "AKM 100", Sorption = new KaeltemaschineSorptionDaten { NennZeta = 0.7 } };
        var guete = satz.Kopie();
        guete.Sorption!.Guete = 0.9;
        var kennlinie = satz.Kopie();
        kennlinie.Sorption!.KennlinieRG = 1.2;

        Assert.Equal(0, satz.Kopie().Abweichungen(satz));
        Assert.Equal(1, guete.Abweichungen(satz));
        Assert.Equal(1, kennlinie.Abweichungen(satz));
    }

    [Fact]
    public void Entfernen_der_Sorptionsanlage_nimmt_die_Senkenzeilen_mit_die_auf_sie_zeigen()
    {
        using var db = new TestDatenbank();
        SorptionskaelteLaufTests.Koppeln(11, false, 1);
        var blatt = (WaermesenkeDienste)ProjektDatenquelle.SenkenblattGaben(1, 11)![nameof(WaermesenkeDialog.Dienste)];
        SenkenzeileDaten heizkreis = new() { Ziel = "Heizkreis", Bedarfsart = "Beides" };
        Assert.True(blatt.Schreiben(new[] { blatt.Zeilen().Single(), heizkreis }, Array.Empty<int>()));
        int anlage = Convert.ToInt32(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Type\" = 13"));

        // Die Maske entfernt die Anlage (✕ nach dem Anlegen): die Zeile Sorptionsantrieb des Kessels geht mit, sein Heizkreis bleibt.
        ((Action<int>)new ProjektDatenquelle().KaeltemaschineAnlageGaben(1)![nameof(KaeltemaschineAnlageDialog.Loeschen)]!)(anlage);
        Assert.Equal(0L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Z_AnlageSenke\" WHERE \"ID_Zielanlage\" = ?", new DbParam("?", anlage)));
        Assert.Equal(new[] { heizkreis }, blatt.Zeilen());
    }

    [Fact]
    public void Eine_abgelehnte_Speicherung_der_Maske_laesst_die_Quellzeilen_wie_sie_waren()
    {
        using var db = new TestDatenbank();
        var (d, gaben) = SorptionskaelteLaufTests.Koppeln(11, false, 1);
        var speichern = (Func<KaeltemaschineAnlageDaten, string>)gaben[nameof(KaeltemaschineAnlageDialog.Speichern)]!;
        var bhkw = (WaermesenkeDienste)ProjektDatenquelle.SenkenblattGaben(1, 20)![nameof(WaermesenkeDialog.Dienste)];

        // Das BHKW statt des Kessels, dazu 40 °C Antriebsvorlauf unter den 70 °C des Geräts: die Maske lehnt ab,
        // das Senkenblatt des BHKW bekommt keine Zeile Sorptionsantrieb, der Kessel bleibt die Quelle.
        d.SorptionQuellen = new List<int> { 20 };
        d.SorptionVorlauf = 40;
        Assert.NotNull(speichern(d));
        Assert.Empty(bhkw.Zeilen());
        var gelesen = ((Func<IReadOnlyList<KaeltemaschineAnlageDaten>>)gaben[nameof(KaeltemaschineAnlageDialog.Anlagen)]!)().Single();
        Assert.Equal(new[] { 11 }, gelesen.SorptionQuellen);
    }
}
