/*
 * Tests the NichtMonetaereWirkungen rules on lists of ProjektWirkung rows. A row is empty only
 * without any entry, a list is named once a row has a description, and it is assessed when a named
 * row exists and every named row is fully rated. Short text, per-row assessment text and the
 * independence of Kopie are checked as well. Voll builds a row with description, duration and all
 * three ratings set.
 */
using EPOS.UI.Seiten.Berichte;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die nicht-monetären Wirkungen: wann eine Liste Wirkungen nennt und wann sie beurteilt ist.</summary>
public class NichtMonetaereWirkungenTests
{
    /// <summary>
    /// WirkungUmwelt = 0 still counts as a given rating, since Voll is treated as fully assessed.
    /// </summary>
    private static ProjektWirkung Voll(string beschreibung) => new()
    {
        Kategorie = "SONSTIG", Beschreibung = beschreibung, Dauer = 2,
        WirkungOrganisation = 1, WirkungMitarbeiter = 3, WirkungUmwelt = 0,
    };

    [Fact]
    public void Nennen_verlangt_eine_Beschreibung_und_Beurteilen_jede_Angabe_der_genannten()
    {
        var leer = new ProjektWirkung { Kategorie = "SONSTIG" };
        // A duration alone makes the row non-empty, but without a description it is not named.
        var nurDauer = new ProjektWirkung { Kategorie = "SONSTIG", Dauer = 1 };
        // Named but incomplete: WirkungOrganisation and WirkungMitarbeiter are unset, so a list
        // containing it is not assessed.
        var halb = new ProjektWirkung { Kategorie = "FINANZIELL", Beschreibung = "Image", Dauer = 1, WirkungUmwelt = 2 };

        Assert.True(NichtMonetaereWirkungen.IstLeer(leer));
        Assert.False(NichtMonetaereWirkungen.IstLeer(nurDauer));
        Assert.False(NichtMonetaereWirkungen.Benannt(new[] { leer, nurDauer }));
        Assert.False(NichtMonetaereWirkungen.Beurteilt(new[] { leer }));
        // A null list counts as not named instead of throwing.
        Assert.False(NichtMonetaereWirkungen.Benannt(null));

        // A row without description counts neither as named nor against the assessment.
        Assert.True(NichtMonetaereWirkungen.Benannt(new[] { nurDauer, Voll("Komfort") }));
        Assert.True(NichtMonetaereWirkungen.Beurteilt(new[] { nurDauer, Voll("Komfort") }));
        Assert.False(NichtMonetaereWirkungen.Beurteilt(new[] { Voll("Komfort"), halb }));
    }

    [Fact]
    public void Kurztext_fuehrt_nur_genannte_und_die_Beurteilung_faellt_ohne_volle_Angabe_zurueck()
    {
        var halb = new ProjektWirkung { Kategorie = "FINANZIELL", Beschreibung = "Image" };

        // A list with no named row yields an empty short text.
        Assert.Equal("", NichtMonetaereWirkungen.Kurztext(new[] { new ProjektWirkung() }));
        // Without full ratings the supplied fallback text comes back unchanged.
        Assert.Equal("offen", NichtMonetaereWirkungen.BeurteilungText(halb, "offen"));
        Assert.NotEqual("offen", NichtMonetaereWirkungen.BeurteilungText(Voll("Komfort"), "offen"));
        // Entries are joined with "; ", so three rows with one unnamed split into two parts.
        var teile = NichtMonetaereWirkungen.Kurztext(new[] { Voll("Komfort"), new ProjektWirkung(), halb }).Split("; ");
        // One entry per named row, the empty one is left out.
        Assert.Equal(2, teile.Length);
    }

    [Fact]
    public void Kopie_ist_unabhaengig()
    {
        var z = Voll("Komfort");
        var k = z.Kopie();
        k.Beschreibung = "anders";
        // Clearing the nullable Dauer on the copy must not reach the original, which keeps 2.
        k.Dauer = null;
        Assert.Equal("Komfort", z.Beschreibung);
        Assert.Equal(2, z.Dauer);
    }
}
