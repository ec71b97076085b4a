/*
 * Checks ZapfprofilKiRegeln.Bereich, which returns null for an acceptable value and otherwise a
 * refusal text formatted from a resource entry. The cases cover a null value, values on and
 * between both bounds, one-sided bounds given as null or left out, and numbers that are not
 * finite.
 */
using EPOS.UI.Dialoge.Bedarf;
using Xunit;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Bereichsprüfung der KI-Schritte im Zapfprofil: leer, innerhalb, Grenzen, keine Zahl.</summary>
public class ZapfprofilKiRegelnTests
{
    [Fact]
    public void Leerer_Wert_und_Werte_auf_oder_zwischen_den_Grenzen_bleiben_ohne_Einwand()
    {
        Assert.Null(ZapfprofilKiRegeln.Bereich("Seed", null, 0, 10));
        Assert.Null(ZapfprofilKiRegeln.Bereich("Seed", 0, 0, 10));
        Assert.Null(ZapfprofilKiRegeln.Bereich("Seed", 10, 0, 10));
        // Only a lower bound is given, so even 1e9 passes; with only an upper bound, -5 passes.
        Assert.Null(ZapfprofilKiRegeln.Bereich("Seed", 1e9, 0));
        Assert.Null(ZapfprofilKiRegeln.Bereich("Seed", -5, null, 0));
    }

    [Fact]
    public void Die_Absage_nennt_die_gegebenen_Grenzen()
    {
        // Which resource text comes back depends on the bounds present: both, only the lower, or
        // only the upper.
        Assert.Equal(string.Format(R.KI_FELD_BEREICH_VON_BIS, "Anteil", 0d, 100d), ZapfprofilKiRegeln.Bereich("Anteil", 101, 0, 100));
        Assert.Equal(string.Format(R.KI_FELD_BEREICH_AB, "Anteil", 0d), ZapfprofilKiRegeln.Bereich("Anteil", -1, 0));
        Assert.Equal(string.Format(R.KI_FELD_BEREICH_BIS, "Anteil", 5d), ZapfprofilKiRegeln.Bereich("Anteil", 6, null, 5));
    }

    [Fact]
    public void Keine_endliche_Zahl_wird_auch_ohne_Grenzen_abgelehnt()
    {
        // NaN is refused with the text that names no bounds.
        Assert.Equal(string.Format(R.KI_FELD_BEREICH, "Anteil"), ZapfprofilKiRegeln.Bereich("Anteil", double.NaN, null));
        // Infinity is refused even inside given bounds; only that some text comes back is checked.
        Assert.NotNull(ZapfprofilKiRegeln.Bereich("Anteil", double.PositiveInfinity, 0, 10));
    }
}
