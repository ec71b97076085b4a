/*
 * Tests check the static helpers of Konditionierungsgroessen: the text keys that map each size
 * both ways, whether a size has a rated value, and the values each size accepts.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Kennwörter, Nennwerte und Spannen der Konditionierungsgrößen.</summary>
public class KonditionierungsgroessenTests
{
    [Fact]
    public void Kennwort_geht_hin_und_zurueck_und_nur_in_seiner_Schreibweise()
    {
        foreach (var g in Konditionierungsgroessen.Alle)
        {
            // Every size in Alle must survive the trip to its key and back.
            Assert.True(Konditionierungsgroessen.AusKennwort(Konditionierungsgroessen.Kennwort(g), out var zurueck));
            Assert.Equal(g, zurueck);
        }
        Assert.Equal("KUEHLSOLL", Konditionierungsgroessen.Kennwort(Konditionierungsgroesse.Kuehlsoll));
        // Keys match only in their exact upper-case spelling, so lower case and null are refused.
        Assert.False(Konditionierungsgroessen.AusKennwort("lueftung", out _));
        Assert.False(Konditionierungsgroessen.AusKennwort(null!, out _));
    }

    [Fact]
    public void Nennwert_und_Bereich_folgen_der_Groesse()
    {
        Assert.True(Konditionierungsgroessen.HatNennwert(Konditionierungsgroesse.Geraete));
        Assert.False(Konditionierungsgroessen.HatNennwert(Konditionierungsgroesse.Heizsoll));

        Assert.True(Konditionierungsgroessen.ImBereich(Konditionierungsgroesse.Kuehlsoll, Gebaeudemodellvorgaben.KUEHLSOLLWERT_MIN));
        // The minimum cooling setpoint is inclusive, and a value just below it is out of range.
        Assert.False(Konditionierungsgroessen.ImBereich(Konditionierungsgroesse.Kuehlsoll, Gebaeudemodellvorgaben.KUEHLSOLLWERT_MIN - 0.1));
        Assert.True(Konditionierungsgroessen.ImBereich(Konditionierungsgroesse.Heizsoll, 20));
        // NaN is never in range, and 1.5 is not accepted for Personen.
        Assert.False(Konditionierungsgroessen.ImBereich(Konditionierungsgroesse.Heizsoll, double.NaN));
        Assert.False(Konditionierungsgroessen.ImBereich(Konditionierungsgroesse.Personen, 1.5));
    }
}
