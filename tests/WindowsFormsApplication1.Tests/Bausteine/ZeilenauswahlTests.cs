/*
 * Tests for the multi-row selection of catalogue lists and the comparison table built from it.
 * Zeilenauswahl falls back to the current row when nothing is checked, enables comparison only
 * with two or more rows, and prunes rows that vanish. Vergleichsbau lines up fields or catalogue
 * columns across records and flags rows whose values differ.
 */
using EPOS.UI.Bausteine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Mehrfachauswahl der Kataloglisten und der Satzvergleich.</summary>
public class ZeilenauswahlTests
{
    [Fact]
    public void Ziele_Vergleich_und_Abgleich()
    {
        var wahl = new Zeilenauswahl();
        // With nothing checked, Ziele uses the current row's key, and none when that key is empty.
        Assert.Empty(wahl.Ziele(""));
        Assert.Equal(new[] { "A" }, wahl.Ziele("A"));

        // Setzen drops the blank and the duplicate, leaving {B}, which takes precedence over the
        // current row A.
        wahl.Setzen(new[] { "B", "", "B" });
        Assert.Equal(new[] { "B" }, wahl.Ziele("A"));
        // ein Haken reicht nicht zum Vergleich
        Assert.False(wahl.VergleichUmschalten());

        wahl.Setzen(new[] { "B", "C", "D" });
        Assert.True(wahl.VergleichUmschalten());
        // B is no longer listed and is dropped; C and D remain, so the comparison stays on.
        wahl.Abgleichen(new[] { "C", "D", "E" });
        Assert.True(wahl.Vergleich);
        Assert.Equal(new[] { "C", "D" }, wahl.Gewaehlte);
        // fällt eine Zeile weg und bleibt nur eine, endet der Vergleich
        wahl.Abgleichen(new[] { "C" });
        Assert.False(wahl.Vergleich);

        // Uebernommen raises the Uebernahmen count to 1, and Anzahl is then 2; Aufheben brings
        // Anzahl to 0.
        wahl.Uebernommen(new[] { "X", "Y" });
        Assert.Equal(1, wahl.Uebernahmen);
        Assert.Equal(2, wahl.Anzahl);
        wahl.Aufheben();
        Assert.Equal(0, wahl.Anzahl);
    }

    [Fact]
    public void Vergleichsbau_fuellt_fehlende_Felder_leer_und_kennzeichnet_Abweichungen()
    {
        // Rows follow first-seen key order V, T, H, and each takes its name from the first
        // occurrence ("Typ", not "Typ (2)").
        var zeilen = Vergleichsbau.AusFeldern(new IReadOnlyList<Vergleichsfeld>[]
        {
            new[] { new Vergleichsfeld("V", "Volumen", "500"), new Vergleichsfeld("T", "Typ", "Schicht") },
            new[] { new Vergleichsfeld("T", "Typ (2)", "Schicht "), new Vergleichsfeld("H", "Hersteller", "X") },
        });

        Assert.Equal(new[] { "Volumen", "Typ", "Hersteller" }, zeilen.Select(z => z.Name));
        // V is missing in the second record and shows as "", so it differs; "Schicht" and "Schicht
        // " count as equal.
        Assert.Equal(new[] { "500", "" }, zeilen[0].Werte);
        Assert.True(zeilen[0].Abweichend);
        Assert.False(zeilen[1].Abweichend);

        var profil = Katalogfilterprofil.AusSpalten("T", new[]
        {
            new Katalogspalte("BEZEICHNER", "Name", "", Katalogspaltenart.Text, true, true),
            new Katalogspalte("VOLUMEN", "Volumen", "", Katalogspaltenart.Zahl, true, true, Einheit: "l"),
        });
        // Only VOLUMEN becomes a row, named with its unit in brackets; record B has no value and
        // shows "".
        var spalten = Vergleichsbau.AusSpalten(profil, new[]
        {
            new Katalogfilterzeile(1, "A", new Dictionary<string, Katalogwert> { ["VOLUMEN"] = new Katalogwert("500", 500) }),
            new Katalogfilterzeile(2, "B"),
        });
        Assert.Equal("Volumen [l]", Assert.Single(spalten).Name);
        Assert.Equal(new[] { "500", "" }, spalten[0].Werte);
    }
}
