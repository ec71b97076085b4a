/*
 * Tests for the placeholder catalogue and the lookups around it. Platzhalterkatalogsuche filters
 * rows word by word. Vorlagenfeldzeige picks the location to show a field, or a reason why there
 * is none. Berichtsbilder and Vorlagenfeldorte resolve simulation and energy-comparison images by
 * key. Berichtsbilder is static state, so its test restores it to empty afterwards.
 */
using EPOS.UI.Dialoge.Berichte;
using EPOS.UI.Dienste;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Der Platzhalterkatalog: Suche, Wahl des Zeigeorts, die Simulationsbilder des Berichts und ihre Orte.</summary>
public class PlatzhalterkatalogTests
{
    /// <summary>
    /// Builds a row with group "Stand" and an empty last column; only key, kind and description
    /// vary.
    /// </summary>
    private static Katalogzeile Zeile(string schluessel, string art = "Zahl", string beschreibung = "")
        => new(schluessel, art, "Stand", beschreibung, "");

    [Fact]
    public void Suche_verlangt_jedes_Wort_in_irgendeiner_Spalte()
    {
        var alle = new[] { Zeile("stand.waerme", beschreibung: "Wärmebedarf im Jahr"), Zeile("stand.bild.bhkw", "Bild"), Zeile("bericht.titel", "Text") };
        // A query of only spaces filters nothing: all three rows.
        Assert.Equal(3, Platzhalterkatalogsuche.Filtern(alle, "  ").Count);
        // Braces and case are ignored: "{{STAND bild}}" becomes the words "stand" and "bild",
        // which only the bhkw key contains.
        Assert.Equal(new[] { "stand.bild.bhkw" }, Platzhalterkatalogsuche.Filtern(alle, "{{STAND bild}}").Select(z => z.Schluessel));
        // Words may match different columns: "jahr" in the description, "zahl" in the kind.
        Assert.Equal(new[] { "stand.waerme" }, Platzhalterkatalogsuche.Filtern(alle, "jahr zahl").Select(z => z.Schluessel));
        // Each word must match within the same row; no row has both "waerme" and "titel".
        Assert.Empty(Platzhalterkatalogsuche.Filtern(alle, "waerme titel"));
        // Schreibweise trims the key and wraps it in double braces.
        Assert.Equal("{{stand.waerme}}", Platzhalterkatalogsuche.Schreibweise(" stand.waerme "));
    }

    [Fact]
    public void Zeigeort_ist_der_erste_lesende_ausserhalb_des_Assistenten_sonst_der_Grund()
    {
        var eingabe = new Vorlagenfeldort("Eingabe", Lesend: false);
        var assistent = new Vorlagenfeldort("Assistent", Assistent: true);
        var karte = new Vorlagenfeldort("Karte");
        // Eingabe is not readable and Assistent lies in the assistant, so Karte is picked; KeinOrt
        // comes back as the reason even when a location was found.
        Assert.Equal((karte, Zeigegrund.KeinOrt), Vorlagenfeldzeige.Waehle(new[] { eingabe, assistent, karte }));
        // Without Karte the reason reflects the best candidate that was skipped: Assistent, then
        // NichtLesend, and KeinOrt for null input.
        Assert.Equal((null, Zeigegrund.Assistent), Vorlagenfeldzeige.Waehle(new[] { eingabe, assistent }));
        Assert.Equal((null, Zeigegrund.NichtLesend), Vorlagenfeldzeige.Waehle(new[] { eingabe }));
        Assert.Equal((null, Zeigegrund.KeinOrt), Vorlagenfeldzeige.Waehle(null));

        var ansicht = new Vorlagenfeldansicht();
        // Zeigen fails without a location; with one it sets the view's highlight key.
        Assert.False(Vorlagenfeldzeige.Zeigen(ansicht, null, "stand.waerme"));
        Assert.True(Vorlagenfeldzeige.Zeigen(ansicht, karte, "stand.waerme"));
        Assert.Equal("stand.waerme", ansicht.Leuchtschluessel);
    }

    [Fact]
    public void Simulationsbilder_des_Berichts_tragen_Feld_und_Ort_nur_wenn_der_Bericht_sie_fuehrt()
    {
        // Sets static image data; the finally block clears it so later tests start empty.
        Berichtsbilder.Setzen(new[]
        {
            new Simulationsberichtsbild("WP_MONATE", "B1", "T1", true, false),
            new Simulationsberichtsbild("wp_monate", "B2", "T2", false, true),
            new Simulationsberichtsbild(" ", "B3", "T3", false, false),
        });
        try
        {
            // Lookup ignores case and surrounding spaces, and of the two WP_MONATE entries the
            // first (B1) is returned.
            Assert.Equal("B1", Berichtsbilder.SimulationsbildZu(" wp_Monate ")?.BlattId);
            Assert.Null(Berichtsbilder.SimulationsbildZu("KESSEL_MONATE"));
            // Simulationsbild yields a lower-case key only for a registered image, and ""
            // otherwise.
            Assert.Equal("stand.bild.simulation.wp_monate", Vorlagenfeldorte.Simulationsbild("WP_MONATE"));
            Assert.Equal("", Vorlagenfeldorte.Simulationsbild("KESSEL_MONATE"));

            // Finde accepts braced keys; unregistered simulation images and stand.bild.bhkw have
            // no location, but the energy-comparison image does.
            Assert.Single(Vorlagenfeldorte.Finde("{{stand.bild.simulation.wp_monate}}"));
            Assert.Empty(Vorlagenfeldorte.Finde("stand.bild.simulation.kessel_monate"));
            Assert.Equal("bild.energievergleich.strom", Vorlagenfeldorte.Energievergleichsbild("STROM"));
            Assert.Single(Vorlagenfeldorte.Finde(Vorlagenfeldorte.Energievergleichsbild("STROM")));
            Assert.Empty(Vorlagenfeldorte.Finde("stand.bild.bhkw"));
        }
        finally
        {
            Berichtsbilder.Setzen(Array.Empty<Simulationsberichtsbild>());
        }
    }
}
