/*
 * Tests for two selection helpers. Zeilenmarkierung selects rows like a file list: a plain click
 * selects one row and sets the anchor, Shift selects the range from the anchor, and Ctrl toggles
 * single rows. Vergleichswahl keeps fixed entries selected and returns toggled selections in entry
 * order.
 */
using EPOS.UI.Bausteine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Zeilenmarkierung einer Liste und die Wahl der verglichenen Stände.</summary>
public class MarkierungTests
{
    [Fact]
    public void Klick_Strg_und_Umschalt_markieren_wie_in_einer_Dateiliste()
    {
        var m = new Zeilenmarkierung();
        // Trace: the click on 2 sets the anchor; Shift+5 gives 2..5; Shift+3 rebuilds the range
        // from the same anchor, giving 2..3.
        m.Anklicken(2, false, false);
        m.Anklicken(5, false, true);
        Assert.Equal(new[] { 2, 3, 4, 5 }, m.Gewaehlt);
        m.Anklicken(3, false, true);
        Assert.Equal(new[] { 2, 3 }, m.Gewaehlt);
        // Ctrl+8 adds 8 and moves the anchor there, so Ctrl+Shift+9 adds 8..9 while keeping 2 and
        // 3.
        m.Anklicken(8, true, false);
        m.Anklicken(9, true, true);
        Assert.Equal(new[] { 2, 3, 8, 9 }, m.Gewaehlt);
        m.Anklicken(8, true, false);
        Assert.False(m.IstGewaehlt(8));

        // Without an anchor, a Shift click selects only the clicked row.
        m.AnkerLoesen();
        m.Anklicken(0, false, true);
        Assert.Equal(new[] { 0 }, m.Gewaehlt);
        // QuellIndizes maps selected positions through the given array: position 0 maps to 30.
        // After AlleWaehlen(3), position 2 has no entry in the two-element array and does not
        // appear.
        Assert.Equal(new List<int> { 30 }, m.QuellIndizes(new[] { 30, 10 }));
        m.AlleWaehlen(3);
        Assert.Equal(new List<int> { 30, 10 }, m.QuellIndizes(new[] { 30, 10 }));
    }

    [Fact]
    public void Vergleichswahl_haelt_feste_Eintraege_und_die_Reihenfolge()
    {
        var wahl = new Vergleichswahl
        {
            Eintraege = new[] { new Vergleichswahl.Eintrag(1, "Stamm", true), new Vergleichswahl.Eintrag(2, "A", false), new Vergleichswahl.Eintrag(3, "B", false) },
            Gewaehlt = new[] { 3 },
        };
        // Entry 1 is fixed (third argument true), so it counts as selected although Gewaehlt lists
        // only 3.
        Assert.True(wahl.IstGewaehlt(wahl.Eintraege[0]));
        // Toggling 2 adds it (1,2,3), toggling 3 removes it (1), and toggling fixed 1 changes
        // nothing (1,3).
        Assert.Equal(new[] { 1, 2, 3 }, wahl.Umgeschaltet(wahl.Eintraege[1]));
        Assert.Equal(new[] { 1 }, wahl.Umgeschaltet(wahl.Eintraege[2]));
        Assert.Equal(new[] { 1, 3 }, wahl.Umgeschaltet(wahl.Eintraege[0]));
    }
}
