/*
 * Tests the chiller catalog's delegates as the project source gives them: Speichern writes a
 * record and stores the selection indices as core codes, and Lies reads it back unchanged. Pruefen
 * rejects a point without temperatures, and a null index saves no code. The dialog is then
 * rendered from exactly the same dictionary.
 */
using Bunit;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gaben des Kältemaschinenkatalogs aus der Projektquelle (Teil b): auf einer neuen Datenbank
/// geholt, ein Satz über „Speichern“ geschrieben (Wahlplätze als Codes des Kerns), gelesen und
/// die Maske aus genau diesen Gaben gerendert.
/// </summary>
[Collection("Datenbank")]
public class KaeltemaschineKatalogGabenTests
{
    [Fact]
    public void Katalog_schreibt_Wahlplaetze_als_Codes_liest_sie_zurueck_und_zeigt_den_Satz()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // The Gaben are a string-keyed dictionary of delegates, cast to their signatures by key.
        var gaben = new ProjektDatenquelle().KaeltemaschineKatalogGaben()!;
        var speichern = (Func<KaeltemaschineDaten, KaeltemaschineSpeicherErgebnis>)gaben["Speichern"]!;
        var lies = (Func<int, KaeltemaschineDaten?>)gaben["Lies"]!;

        var satz = new KaeltemaschineDaten
        {
            Bezeichner = "KWS b2", Nennkaelteleistung = 80, RueckkuehlartIndex = 0, GeraeteartIndex = 2,
            TeillastWegIndex = 1, VerdichterregelungIndex = 2, RandwegIndex = 1, SaisonArtIndex = 0,
            Kennlinie = { new KaeltemaschinePunktDaten { Rueckkuehltemperatur = 35, Kaltwassertemperatur = 7, Eer = 3.1, Kaelteleistung = 80 } },
        };
        var neu = speichern(satz);
        Assert.True(neu.Ok, neu.Meldung);
        KaeltemaschineModel m = KaeltemaschineStammCtrl.Laden(neu.Id);
        // Indices map to codes, e.g. RueckkuehlartIndex 0 gives "LUFT" and GeraeteartIndex 2 gives
        // "KWS_FREIKUEHLUNG".
        Assert.Equal(("LUFT", "KWS_FREIKUEHLUNG", "KURVE", "DREHZAHL", "GUETEGRAD", "SEER"),
            (m.Rueckkuehlart, m.Geraeteart, m.Teillast_Weg, m.Verdichterregelung, m.Kennfeld_Randweg, m.Saisonkennzahl_Art));

        KaeltemaschineDaten gelesen = lies(neu.Id)!;
        // No differences means the save and read round trip loses nothing.
        Assert.Equal(0, gelesen.Abweichungen(satz));

        // Ein Punkt ohne Temperatur fällt in der Prüfung auf; „keine Wahl“ schreibt keinen Code.
        gelesen.Kennlinie.Add(new KaeltemaschinePunktDaten { Eer = 3 });
        // Pruefen returns a message for the point without temperatures and null when the record is
        // fine.
        Assert.NotNull(((Func<KaeltemaschineDaten, string?>)gaben["Pruefen"]!)(gelesen));
        // The bad point is removed again so the following save passes the check.
        gelesen.Kennlinie.RemoveAt(1);
        gelesen.RueckkuehlartIndex = null;
        Assert.True(speichern(gelesen).Ok);
        Assert.Null(KaeltemaschineStammCtrl.Laden(neu.Id).Rueckkuehlart);

        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        string markup = ctx.Render(b =>
        {
            b.OpenComponent<KaeltemaschineKatalogDialog>(0);
            // Each dictionary entry becomes a component parameter of the same name.
            b.AddMultipleAttributes(1, gaben!);
            b.CloseComponent();
        }).Markup;
        Assert.Contains("KWS b2", markup);
    }
}
