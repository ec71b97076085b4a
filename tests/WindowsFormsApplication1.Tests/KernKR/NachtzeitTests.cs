/*
 * Checks night windows given as start and end hour. `Pruefen` classifies a pair as empty, half
 * given, equal, out of range or valid, and `Aus` builds a window whose hours wrap past midnight
 * when the end comes before the start.
 */
using System;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class NachtzeitTests
{
    [Fact]
    public void Pruefen_unterscheidet_leer_halb_gleich_und_ausserhalb()
    {
        Assert.Equal(NachtzeitBefund.Leer, Nachtzeit.Pruefen(null, null));
        Assert.Equal(NachtzeitBefund.NurEine, Nachtzeit.Pruefen(22, null));
        Assert.Equal(NachtzeitBefund.Gleich, Nachtzeit.Pruefen(5, 5));
        // Hour 24 lies outside the accepted range.
        Assert.Equal(NachtzeitBefund.Bereich, Nachtzeit.Pruefen(22, 24));
        Assert.Equal(NachtzeitBefund.Gueltig, Nachtzeit.Pruefen(0, 6));
        Assert.Throws<ArgumentException>(() => Nachtzeit.Aus(5, 5));
    }

    [Fact]
    public void Fenster_reicht_ueber_Mitternacht_wenn_das_Ende_vor_dem_Beginn_liegt()
    {
        // 22 to 6 covers 22, 23 and 0 to 5, with the end hour itself excluded.
        var nacht = Nachtzeit.Aus(22, 6);
        Assert.True(nacht.IstVorgabe);
        Assert.True(nacht.IstNacht(23) && nacht.IstNacht(0) && nacht.IstNacht(5));
        Assert.False(nacht.IstNacht(6) || nacht.IstNacht(21));
        var frueh = Nachtzeit.Aus(1, 4);
        // The pair 1–4 does not report `IstVorgabe`, while 22–6 does.
        Assert.False(frueh.IstVorgabe);
        Assert.True(frueh.IstNacht(1) && !frueh.IstNacht(4) && !frueh.IstNacht(23));
    }
}
