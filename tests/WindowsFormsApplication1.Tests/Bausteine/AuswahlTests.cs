/*
 * Tests Bereichswahl, which keeps a set of chosen keys in the order they were added and works on a
 * passed list of keys. Klick reads the Ctrl and Shift flags in that order. Kopfstand, Alle and
 * Verborgen act only on the rows passed as visible. ListeFolgen and Bereinigen drop keys that are
 * no longer in the list.
 */
using EPOS.UI.Bausteine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Kästchenwahl eines Bereichs: Klick, Bereichsklick, Kopfkästchen, Filter und Listenwechsel.</summary>
public class AuswahlTests
{
    private static readonly string[] Liste = { "a", "b", "c", "d", "e" };

    [Fact]
    public void Klick_waehlt_einzeln_mit_Strg_dazu_und_mit_Umschalt_den_Bereich()
    {
        var wahl = new Bereichswahl();
        wahl.Klick("b", false, false, Liste);
        wahl.Klick("c", false, false, Liste);
        // A plain click replaces the choice, so b goes when c is clicked.
        Assert.Equal(new[] { "c" }, wahl.Gewaehlte);

        wahl.Klick("a", true, false, Liste);
        // Ctrl adds a after c rather than replacing it.
        Assert.Equal(new[] { "c", "a" }, wahl.Gewaehlte);

        // Anchor is "a": shift on "d" adds a..d and keeps the anchor.
        wahl.Klick("d", false, true, Liste);
        // The range a..d adds only b and d at the end; a and c are already chosen and keep their
        // places.
        Assert.Equal(new[] { "c", "a", "b", "d" }, wahl.Gewaehlte);
        wahl.Umschalten("d");
        // Umschalten takes off a row that is chosen.
        Assert.False(wahl.IstGewaehlt("d"));

        // Shift without a visible anchor toggles the one row.
        var neu = new Bereichswahl();
        neu.Klick("e", false, true, Liste);
        Assert.Equal(new[] { "e" }, neu.Gewaehlte);
    }

    [Fact]
    public void Kopfstand_und_Alle_gelten_nur_fuer_sichtbare_Zeilen()
    {
        var wahl = new Bereichswahl();
        wahl.Setzen(new[] { "x", "a", "a", "" });
        // Duplicate and empty keys are not counted, so the four entries leave x and a.
        Assert.Equal(2, wahl.Anzahl);
        var sichtbar = new[] { "a", "b" };
        // Of the visible a and b only a is chosen, so the header is partly set; x is the one
        // chosen row outside the view.
        Assert.Equal(Kopfwahl.Teil, wahl.Kopfstand(sichtbar));
        Assert.Equal(1, wahl.Verborgen(sichtbar));

        wahl.Alle(true, sichtbar);
        Assert.Equal(Kopfwahl.Alle, wahl.Kopfstand(sichtbar));
        wahl.Alle(false, sichtbar);
        Assert.Equal(Kopfwahl.Keine, wahl.Kopfstand(sichtbar));
        // Clearing all visible rows keeps the hidden x.
        Assert.Equal(new[] { "x" }, wahl.Gewaehlte);
        // With no visible rows the header shows none.
        Assert.Equal(Kopfwahl.Keine, wahl.Kopfstand(Array.Empty<string>()));
    }

    [Fact]
    public void Verschwundene_Zeilen_fallen_weg_verborgene_nicht()
    {
        var wahl = new Bereichswahl();
        wahl.Setzen(new[] { "a", "b", "z" });
        // With no earlier list nothing counts as gone, so the result is false.
        Assert.False(wahl.ListeFolgen(null, new[] { "a" }));
        Assert.True(wahl.ListeFolgen(new[] { "a", "b" }, new[] { "a" }));
        // b was in the old list and is missing from the new one, so it drops; z was in neither and
        // stays.
        Assert.Equal(new[] { "a", "z" }, wahl.Gewaehlte);

        // Bereinigen keeps only keys of the given list and reports a change; the second call has
        // nothing left to remove.
        Assert.True(wahl.Bereinigen(new[] { "a" }));
        Assert.False(wahl.Bereinigen(new[] { "a" }));
        Assert.Equal(new[] { "a" }, wahl.Gewaehlte);
    }
}
