/*
 * Sends the R744 section of a chiller catalogue entry through the delegates that
 * ProjektDatenquelle hands out. The index-based choices of the dialog data are saved, and the
 * stored core model is checked for the code strings they map to. Reading the entry back yields the
 * same indices. A save carrying the removal flag then deletes the R744 sheet.
 */
using EPOS.UI.Dialoge.Erzeuger;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der R744-Abschnitt des Kältemaschinenkatalogs aus den Gaben der Projektquelle: die Wahlplätze
/// (Systemvariante, Herkunft) gehen als Codes des Kerns in <c>Tab_Kaeltemaschine_R744_STAMM</c>,
/// kommen als dieselben Plätze zurück, und „Entfernen“ löscht das Blatt.
/// </summary>
[Collection("Datenbank")]
public class KaeltemaschineR744KatalogGabenTests
{
    [Fact]
    public void R744_Blatt_geht_ueber_die_Gaben_als_Codes_hin_und_zurueck()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var gaben = new ProjektDatenquelle().KaeltemaschineKatalogGaben()!;
        var speichern = (Func<KaeltemaschineDaten, KaeltemaschineSpeicherErgebnis>)gaben["Speichern"]!;
        var lies = (Func<int, KaeltemaschineDaten?>)gaben["Lies"]!;
        Assert.IsType<R744Gaben>(gaben[nameof(KaeltemaschineKatalogDialog.R744Gaben)]);

        var satz = new KaeltemaschineDaten
        {
            Bezeichner = "CO2 s17f", Nennkaelteleistung = 100, NennEer = 3.2, Kaeltemittel = "R744", RueckkuehlartIndex = 0,
            Kennlinie = { new KaeltemaschinePunktDaten { Rueckkuehltemperatur = 30, Kaltwassertemperatur = 7, Eer = 3.2, Kaelteleistung = 100 } },
            R744 = new KaeltemaschineR744Daten { Kreisprozess = true, Approach = 4, SystemvarianteIndex = 3, HerkunftIndex = 2 },
        };
        var neu = speichern(satz);
        Assert.True(neu.Ok, neu.Meldung);
        KaeltemaschineR744Model s = KaeltemaschineR744Ctrl.Laden(neu.Id, true);
        // In this round trip SystemvarianteIndex 3 is stored as "PARALLEL_EJEKTOR" and
        // HerkunftIndex 2 as "DATENBLATT", and Approach arrives in Gaskuehler_Approach_K as 4.0.
        Assert.Equal(("R744", 4.0, "PARALLEL_EJEKTOR", "DATENBLATT"), (s.Kreisprozess_Weg, s.Gaskuehler_Approach_K, s.Systemvariante, s.Anpassung_Herkunft));

        KaeltemaschineDaten gelesen = lies(neu.Id)!;
        Assert.Equal((true, 3, 2), (gelesen.R744!.Kreisprozess, gelesen.R744.SystemvarianteIndex, gelesen.R744.HerkunftIndex));

        // This save carries both a null R744 and the R744Entfernen flag, and afterwards Laden
        // finds no R744 sheet for the entry's id.
        gelesen.R744 = null;
        gelesen.R744Entfernen = true;
        Assert.True(speichern(gelesen).Ok);
        Assert.Null(KaeltemaschineR744Ctrl.Laden(neu.Id, true));
    }
}
