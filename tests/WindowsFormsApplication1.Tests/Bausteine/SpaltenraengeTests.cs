/*
 * Tests for the catalogue list layout helpers, the tile images and the colour-picker host.
 * Spaltenraenge decides which text columns stretch or are limited, and derives per-column stages
 * that say in which order columns give way when space is short. Column text lengths are capped.
 * Kachelbilder turns a key into an image path and a CSS class. The last test drives Farbwahlwirt
 * through the static Farbwahlkanal, which it unregisters in finally.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Seiten.Start;
using WindowsFormsApplication1.Zeichnung;
using Bunit;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Spaltenränge der Katalogliste, die Kachelbilder und der Farbwahlwirt.</summary>
public class SpaltenraengeTests
{
    /// <summary>
    /// Uses the key as the caption too, sets both flags true and takes the rank and kind as given.
    /// </summary>
    private static Katalogspalte Spalte(string schluessel, Katalogspaltenrang rang, Katalogspaltenart art = Katalogspaltenart.Text)
        => new(schluessel, schluessel, "", art, true, true, rang);

    [Fact]
    public void Bezeichner_dehnt_sich_und_uebrige_Textspalten_sind_begrenzt()
    {
        // BEZEICHNER with rank Immer stretches and is not limited; another text column is limited,
        // while a number column is not.
        var name = Spalte("BEZEICHNER", Katalogspaltenrang.Immer);
        Assert.True(Spaltenraenge.IstElastisch(name));
        Assert.False(Spaltenraenge.IstBegrenzt(name));
        Assert.True(Spaltenraenge.IstBegrenzt(Spalte("ART", Katalogspaltenrang.Normal)));
        Assert.False(Spaltenraenge.IstBegrenzt(Spalte("UWERT", Katalogspaltenrang.Primaer, Katalogspaltenart.Zahl)));
        // Immer and Primaer do not count as ranks here, while BeiPlatz does.
        Assert.False(Spaltenraenge.HatRaenge(new[] { name, Spalte("UWERT", Katalogspaltenrang.Primaer) }));
        Assert.True(Spaltenraenge.HatRaenge(new[] { name, Spalte("EIGNUNG", Katalogspaltenrang.BeiPlatz) }));
    }

    [Fact]
    public void Bei_Platz_entfaellt_vor_tertiaer_und_sekundaer_stehende_Spalten_nie()
    {
        var spalten = new[]
        {
            Spalte("BEZEICHNER", Katalogspaltenrang.Immer),
            Spalte("A", Katalogspaltenrang.BeiPlatz),
            Spalte("B", Katalogspaltenrang.Sekundaer),
            Spalte("C", Katalogspaltenrang.Tertiaer),
            Spalte("D", Katalogspaltenrang.BeiPlatz),
        };
        // Text lengths per key feed Stufen.
        var laengen = new Dictionary<string, int> { ["BEZEICHNER"] = 30, ["A"] = 20, ["B"] = 20, ["C"] = 20, ["D"] = 20 };

        // Stage 0 means the column stays.
        var stufen = Spaltenraenge.Stufen(spalten, laengen, _ => false, false);
        Assert.Equal(0, stufen["BEZEICHNER"]);
        // The asserted order is B (Sekundaer) < C (Tertiaer) < A (BeiPlatz). A and D share a rank,
        // so A does not exceed D.
        Assert.True(stufen["B"] < stufen["C"]);
        Assert.True(stufen["C"] < stufen["A"]);
        Assert.True(stufen["A"] <= stufen["D"]);

        // A filtered column and, with ersteFest, the first column stay.
        var fest = Spaltenraenge.Stufen(spalten, laengen, s => s.Schluessel == "D", false);
        Assert.Equal(0, fest["D"]);
        // With ersteFest true and A placed first, A gets stage 0 despite rank BeiPlatz.
        var erste = Spaltenraenge.Stufen(new[] { spalten[1], spalten[0] }, laengen, _ => false, true);
        Assert.Equal(0, erste["A"]);
    }

    [Fact]
    public void Laengen_nehmen_den_laengsten_Text_und_kappen()
    {
        var profil = Katalogfilterprofil.AusSpalten("T", new[] { Spalte("ART", Katalogspaltenrang.Normal) });
        var zeilen = new[]
        {
            new Katalogfilterzeile(1, "a").MitText("ART", "kurz"),
            new Katalogfilterzeile(2, "b").MitText("ART", new string('x', 90)),
        };
        // The 90-character text is capped at HOECHSTE_LAENGE; with only "kurz" the length is 4.
        Assert.Equal(Spaltenraenge.HOECHSTE_LAENGE, Spaltenraenge.Laengen(profil, zeilen)["ART"]);
        Assert.Equal(4, Spaltenraenge.Laengen(profil, zeilen.Take(1).ToList())["ART"]);
    }

    [Fact]
    public void Kachelbild_folgt_dem_Schluessel_und_fehlt_ohne()
    {
        // The key is lower-cased into the file name. For the class, underscores also become
        // hyphens. A blank key gives a null source, and null gives an empty class.
        Assert.Equal("_content/EPOS.UI/bilder/kacheln/simulation_konfiguration.png", Kachelbilder.Quelle("SIMULATION_KONFIGURATION"));
        Assert.Equal("epos-kachel-bild--simulation-konfiguration", Kachelbilder.Klasse("SIMULATION_KONFIGURATION"));
        Assert.Null(Kachelbilder.Quelle(" "));
        Assert.Equal("", Kachelbilder.Klasse(null!));
    }

    /// <summary>
    /// Test host that runs the base colour handlers through InvokeAsync, on the component's
    /// dispatcher.
    /// </summary>
    private sealed class Wirt : Farbwahlwirt
    {
        public Task Uebernehmen(Farbrolle rolle, Farbe farbe) => InvokeAsync(() => FarbeUebernehmen((rolle, farbe)));
        public Task Verwerfen(Farbrolle rolle) => InvokeAsync(() => FarbeVerwerfen(rolle));
    }

    [Fact]
    public async Task Farbwahlwirt_wirft_wenn_der_Speicher_nichts_sichert()
    {
        using var ctx = new BunitContext();
        var wirt = ctx.Render<Wirt>().Instance;
        var rolle = Farbrolle.BEDARF;
        try
        {
            var gesetzt = new List<Farbrolle>();
            // The registered setter records each role and reports success, and the reset reports
            // false. Verwerfen must then throw InvalidOperationException.
            Farbwahlkanal.Anmelden((r, f) => { gesetzt.Add(r); return Task.FromResult(true); }, r => Task.FromResult(false));
            await wirt.Uebernehmen(rolle, default);
            Assert.Equal(rolle, Assert.Single(gesetzt));
            await Assert.ThrowsAsync<InvalidOperationException>(() => wirt.Verwerfen(rolle));
        }
        finally
        {
            Farbwahlkanal.Abmelden();
        }
    }
}
