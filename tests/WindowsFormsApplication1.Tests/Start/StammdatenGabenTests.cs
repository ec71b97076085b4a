/*
 * Fetches the Gaben of several master-data masks from ProjektDatenquelle on a freshly migrated
 * database. Each mask is rendered from exactly those Gaben through the Maske helper. The tests
 * check that writes through the delegates in the Gaben reach the database. Each test follows the
 * same order: migrate, get the Gaben, call a save delegate, read back through a controller or a
 * read delegate, then assert on the rendered markup. The masks covered are shading devices and
 * solar gain shares, the building material catalogue, layer build-ups with their characteristic
 * values, and the operating calendar.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gaben der Stammdatenmasken aus der Projektquelle (Teil q2): auf einer neuen Datenbank
/// geholt, die Maske aus genau diesen Gaben gerendert, und ein Schreiben kommt in der Datenbank an.
/// </summary>
[Collection("Datenbank")]
public class StammdatenGabenTests
{
    /// <summary>Das Markup der Maske, gerendert aus genau den Gaben (wie AppWurzel.MaskeZeigen).</summary>
    private static string Maske<TMaske>(IReadOnlyDictionary<string, object?> gaben)
        where TMaske : IComponent
    {
        // Each render gets its own bUnit context, disposed on return; only the markup string
        // leaves the method.
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        return ctx.Render(b =>
        {
            b.OpenComponent<TMaske>(0);
            // Every Gabe is passed as a component attribute, so each key must match a parameter of
            // the mask or be captured as an unmatched attribute.
            b.AddMultipleAttributes(1, gaben!);
            b.CloseComponent();
        }).Markup;
    }

    [Fact]
    public void Sonnenschutz_und_Sonneneintragsanteile_zeigen_den_Stamm_und_schreiben_Werte()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // Typed as IProjektQuelle so the Gaben are fetched through the interface.
        IProjektQuelle quelle = new ProjektDatenquelle();

        var ssv = quelle.SonnenschutzKatalogGaben()!;
        // Takes the first shading device that the migration provides; the test needs at least one
        // to exist.
        var vorrichtung = SonnenschutzvorrichtungCtrl.Lesen()[0];
        Assert.Contains(SonnenschutzvorrichtungCtrl.VorrichtungText(vorrichtung.Kennung), Maske<SonnenschutzKatalogDialog>(ssv));
        var weg = (SonnenschutzKatalogWeg)ssv["Weg"]!;
        Assert.True(weg.Speichern!(new[] { (vorrichtung.Id, (double?)0.35, (string?)"Messung") }).Ok);
        // A Fc of 1.5 is refused, and the read below still shows 0.35, so the failed save wrote
        // nothing.
        Assert.False(weg.Speichern!(new[] { (vorrichtung.Id, (double?)1.5, (string?)null) }).Ok);
        Assert.Equal((0.35, "Messung"), (SonnenschutzvorrichtungCtrl.Lesen()[0].Fc, SonnenschutzvorrichtungCtrl.Lesen()[0].Quelle));

        var sea = quelle.SonneneintragsanteileGaben()!;
        var zeile = SonneneintragsanteileCtrl.Lesen()[0];
        // The mask tags each row with data-kennung, which identifies the expected row in the
        // markup.
        Assert.Contains("data-kennung=\"" + zeile.Kennung + "\"", Maske<SonneneintragsanteileDialog>(sea));
        var seaWeg = (SonneneintragsanteileWeg)sea["Weg"]!;
        var zahlen = new Dictionary<string, double?> { ["Wert"] = 0.05 };
        // A change carries the row id, numbers by column name, text values and a source; only Wert
        // is changed here.
        Assert.True(seaWeg.Speichern(new[] { new SonneneintragsanteilAenderung(zeile.Id, zahlen, new Dictionary<string, string>(), "Norm") }).Ok);
        Assert.Equal((0.05, "Norm"), (SonneneintragsanteileCtrl.Lesen()[0].Werte.Wert, SonneneintragsanteileCtrl.Lesen()[0].Werte.Quelle));
    }

    [Fact]
    public void Baustoffkatalog_zeigt_den_Katalog_legt_an_und_dupliziert()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var gaben = new ProjektDatenquelle().BaustoffKatalogGaben()!;
        // One Speichern delegate both creates and updates; the Id in the result tells which row
        // was written.
        var speichern = (Func<BaustoffDaten, BaustoffSpeicherErgebnis>)gaben["Speichern"]!;

        var neu = speichern(new BaustoffDaten { Bezeichner = "0 Lehmputz q2", Gruppe = "Putze", Lambda = 0.8, Quelle = "Datenblatt" });
        Assert.True(neu.Ok, neu.Meldung);
        // A second save under an existing Bezeichner without an Id is refused.
        Assert.False(speichern(new BaustoffDaten { Bezeichner = "0 Lehmputz q2" }).Ok);
        // Duplizieren copies row neu.Id under a new name, and the read-back shows Lambda and
        // Quelle carried over.
        var kopie = ((Func<int, string, BaustoffSpeicherErgebnis>)gaben["Duplizieren"]!)(neu.Id, "0 Lehmputz q2 (2)");
        var gelesen = ((Func<int, BaustoffDaten>)gaben["Lies"]!)(kopie.Id);
        Assert.Equal(("0 Lehmputz q2 (2)", 0.8, "Datenblatt"), (gelesen.Bezeichner, gelesen.Lambda, gelesen.Quelle));
        // Ein gespeicherter Satz wird geändert, nicht neu angelegt.
        Assert.Equal(kopie.Id, speichern(gelesen).Id);

        // Das Raster rendert seine Zeilen erst im Browser; das Stammblatt zeigt den ersten Satz.
        Assert.Contains("epos-stammblatt-nametext\" title=\"0 Lehmputz q2\"", Maske<BaustoffKatalogDialog>(gaben));
    }

    [Fact]
    public void Bauteilaufbau_speichert_Schichten_mit_Katalogbaustoff_liest_sie_und_zeigt_den_Aufbau()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // The layer needs a real IdBaustoff, so a material is first created directly through
        // BaustoffCtrl.
        var stoff = new BaustoffCtrl().KatalogAnlegen(new BaustoffModel { Bezeichner = "Ziegel q2", Lambda = 0.5, Rho = 1200, Cp = 1000 });
        var gaben = new ProjektDatenquelle().BauteilaufbauKatalogGaben()!;
        var speichern = (Func<BauteilaufbauDaten, BauteilaufbauSpeicherErgebnis>)gaben["Speichern"]!;
        var aufbau = new BauteilaufbauDaten { Bezeichner = "Wand q2", Bauteilart = "AUSSENWAND" };
        // Thickness is given in millimetres, and the layer carries its own Lambda, Rho and Cp
        // values.
        aufbau.Schichten.Add(new BauteilschichtDaten { IdBaustoff = stoff.Id, DickeMm = 240, Lambda = 0.5, Rho = 1200, Cp = 1000 });

        var e = speichern(aufbau);
        Assert.True(e.Ok, e.Meldung);
        var gelesen = ((Func<int, BauteilaufbauDaten>)gaben["Lies"]!)(e.Id);
        // Reading back returns exactly one layer with the same material and 240 mm.
        Assert.Equal((stoff.Id, (double?)240), (gelesen.Schichten.Single().IdBaustoff, gelesen.Schichten.Single().DickeMm));
        gelesen.Beschreibung = "geändert";
        Assert.True(speichern(gelesen).Ok);
        // The change is verified through BauteilaufbauCtrl rather than the Gaben, so it is
        // confirmed from the stored row.
        Assert.Equal("geändert", new BauteilaufbauCtrl().LesenKatalogsatz(e.Id).Beschreibung);
        // Kennwerte computes from the build-up data; only the presence of a U value is checked.
        Assert.NotNull(((Func<BauteilaufbauDaten, AufbauKennwerteDaten>)gaben["Kennwerte"]!)(gelesen).U_WM2K);

        Assert.Contains("Wand q2", Maske<BauteilaufbauDialog>(gaben));
    }

    [Fact]
    public void Betriebskalender_zeigt_den_gespeicherten_Kalender_mit_Faktor_in_Prozent()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var gaben = new ProjektDatenquelle().BetriebskalenderGaben()!;
        var speichern = (Func<BetriebskalenderDaten, string>)gaben["Speichern"]!;
        var neu = new BetriebskalenderDaten { Bezeichner = "Schulkalender", Bundesland = "BY", FerienfaktorProzent = 40 };
        // The value set at index 1 comes back as Ferien[0] from the controller and as Von[0] after
        // Laden.
        neu.Von[1] = 200;
        neu.Bis[1] = 240;
        // One extra closure entry, so Ferienliste holds exactly one row afterwards.
        neu.Liste.Add(new BetriebsferienZeile { Name = "Brücke", Von = 130, Bis = 131 });

        // An empty string means success; Speichern also assigns neu.Id, which Lies uses next.
        Assert.Equal("", speichern(neu));
        var k = BetriebskalenderCtrl.Lies(neu.Id);
        // FerienfaktorProzent 40 is stored as factor 0.4.
        Assert.Equal((0.4, "BY", 200, 240, 1), (k.Ferienfaktor, k.Bundesland, k.Ferien[0].Beginn, k.Ferien[0].Ende, k.Ferienliste.Count));

        Assert.Contains("Schulkalender", Maske<BetriebskalenderDialog>(gaben));
        // Single requires the migrated database to hold no other calendar.
        var geladen = ((Func<IReadOnlyList<BetriebskalenderDaten>>)gaben["Laden"]!)().Single();
        // Laden converts the factor back to percent, so 0.4 becomes 40.
        Assert.Equal((40.0, 200, "Brücke"), (geladen.FerienfaktorProzent, geladen.Von[0], geladen.Liste[0].Name));
    }
}
