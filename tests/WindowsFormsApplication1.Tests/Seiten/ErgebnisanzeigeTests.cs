/*
 * Checks that Ergebnisanzeige exposes only the switches of the view registered last and falls back
 * to the one before when that view leaves. It also checks that ErgebnisFlussWahl maps display and
 * filter choices onto known values. The helper builds switches whose getter and setter do nothing,
 * because only their names are compared.
 */
using EPOS.UI.Seiten.Berichte;
using EPOS.UI.Seiten.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Anzeige-Schalter der Ergebnisansicht und die Wahl des Energieflussbilds.</summary>
public class ErgebnisanzeigeTests
{
    private static Anzeigeschalter Schalter(string name) => new(name, () => false, _ => { });

    [Fact]
    public void Es_gelten_die_Schalter_der_zuletzt_angemeldeten_Ansicht()
    {
        var anzeige = new Ergebnisanzeige();
        object a = new(), b = new();
        Assert.Empty(anzeige.Schalter);

        anzeige.Melden(a, () => new[] { Schalter("A") });
        anzeige.Melden(b, () => new[] { Schalter("B1"), Schalter("B2") });
        Assert.Equal(new[] { "B1", "B2" }, anzeige.Schalter.Select(s => s.Name));

        // Registering again moves a to the end; removing it hands back to b.
        anzeige.Melden(a, () => new[] { Schalter("A2") });
        Assert.Equal("A2", Assert.Single(anzeige.Schalter).Name);
        anzeige.Abmelden(a);
        Assert.Equal(2, anzeige.Schalter.Count);
        // Removing an owner that never registered must leave the list unchanged.
        anzeige.Abmelden(new object());
        anzeige.Abmelden(b);
        Assert.Empty(anzeige.Schalter);
    }

    /// <summary>
    /// Case and surrounding blanks are ignored: "STUFEN" gives "stufen" and " Kaelte " gives
    /// "kaelte". An unknown display falls back to "kette", and a null or empty filter falls back to
    /// "alle".
    /// </summary>
    [Theory]
    [InlineData("STUFEN", null, "stufen", "alle")]
    [InlineData("unbekannt", " Kaelte ", "kette", "kaelte")]
    [InlineData(null, "", "kette", "alle")]
    public void Flusswahl_nimmt_bekannte_Stellungen_und_faellt_sonst_auf_die_erste(string? darstellung, string? filter, string d, string f)
    {
        Assert.Equal(d, ErgebnisFlussWahl.Darstellung(darstellung));
        Assert.Equal(f, ErgebnisFlussWahl.Filter(filter));
    }
}
