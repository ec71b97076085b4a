/*
 * Tests range checks for device limits. GeraetegrenzWerte.Bereich is inclusive and accepts null.
 * The CHP checks cover the return temperature and its design hint, and the first violation among
 * part-load fields. BhkwWirkungsgrad splits a total efficiency by electrical and thermal power and
 * checks the parts and their sum.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Bereiche der Gerätegrenzen, der BHKW-Teillast und die Aufteilung und Prüfung der BHKW-Wirkungsgrade.</summary>
public class GrenzwerteTests
{
    [Fact]
    public void Bereich_nimmt_fehlende_Werte_und_die_Grenzen_hin()
    {
        var b = new GeraetegrenzWerte.Bereich(2, 15);
        // A missing value counts as inside, and both bounds 2 and 15 are inclusive.
        Assert.True(b.Enthaelt(null));
        Assert.True(b.Enthaelt(2));
        Assert.True(b.Enthaelt(15));
        Assert.False(b.Enthaelt(1.9));
        Assert.False(b.Enthaelt(15.1));
        // WP_BEREICHE holds seven ranges.
        Assert.Equal(7, GeraetegrenzWerte.WP_BEREICHE.Count);
    }

    [Fact]
    public void Bhkw_Ruecklaufgrenze_meldet_nur_Werte_ausserhalb_und_weist_auf_erreichte_Abschaltgrenze_hin()
    {
        Assert.Null(GeraetegrenzWerte.BhkwVerstoss(null));
        Assert.Null(GeraetegrenzWerte.BhkwVerstoss(70));
        Assert.NotNull(GeraetegrenzWerte.BhkwVerstoss(120));

        // The hint fires when the value reaches the limit, 70 at 70, and needs both values
        // present.
        Assert.True(GeraetegrenzWerte.BhkwAuslegungHinweis(70, 70));
        Assert.False(GeraetegrenzWerte.BhkwAuslegungHinweis(60, 70));
        Assert.False(GeraetegrenzWerte.BhkwAuslegungHinweis(null, 70));
        Assert.False(GeraetegrenzWerte.BhkwAuslegungHinweis(80, null));
    }

    [Fact]
    public void Bhkw_Teillast_meldet_den_ersten_Verstoss()
    {
        Assert.Null(ErzeugerTeillastWerte.BhkwVerstoss(new ErzeugerTeillastWerte.BhkwFelder(null, null, null, null)));
        Assert.Null(ErzeugerTeillastWerte.BhkwVerstoss(new ErzeugerTeillastWerte.BhkwFelder(0.30, 0.50, 2, 60)));
        // -1 in the third field and 2000 in the fourth are each reported.
        Assert.NotNull(ErzeugerTeillastWerte.BhkwVerstoss(new ErzeugerTeillastWerte.BhkwFelder(0.30, 0.50, -1, 60)));
        Assert.NotNull(ErzeugerTeillastWerte.BhkwVerstoss(new ErzeugerTeillastWerte.BhkwFelder(0.30, 0.50, 2, 2000)));
    }

    [Fact]
    public void Bhkw_Wirkungsgrad_teilt_nach_Leistungen_und_prueft_Teile_und_Summe()
    {
        // 90 split by powers 50 and 100: 90 × 50 / 150 = 30 electrical and 90 × 100 / 150 = 60
        // thermal.
        var t = BhkwWirkungsgrad.Aufteilen(90, 50, 100);
        Assert.Equal(30, t.El!.Value, 9);
        Assert.Equal(60, t.Th!.Value, 9);
        // A missing power or a zero total leaves the parts null instead of dividing by zero.
        Assert.Null(BhkwWirkungsgrad.Aufteilen(90, null, 100).El);
        Assert.Null(BhkwWirkungsgrad.Aufteilen(90, 0, 0).Th);

        Assert.Null(BhkwWirkungsgrad.Pruefen(0.35, 0.55));
        Assert.Null(BhkwWirkungsgrad.Pruefen(null, null));
        Assert.NotNull(BhkwWirkungsgrad.Pruefen(1.2, null));
        // 0.35 + 0.55 passes, 1.2 alone is refused as a part, and 0.6 + 0.6 is refused as a sum.
        Assert.NotNull(BhkwWirkungsgrad.Pruefen(0.6, 0.6));
    }
}
