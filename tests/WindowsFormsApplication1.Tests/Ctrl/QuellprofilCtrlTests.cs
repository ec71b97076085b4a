/*
 * Reads a source profile's header and value series and spreads the series over the 8760 hours of a
 * year.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class QuellprofilCtrlTests
{
    [Fact]
    public void Quellprofil_liest_Kopf_und_Werte_und_breitet_sie_zum_Jahresprofil_aus()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Profile 1 has twelve monthly values. Profile 2 is daily with two values, one of which is
        // not a number.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Quellprofil\" (\"ID_Projekt\", \"Bezeichner\", \"Art\", \"Werte\") VALUES "
            + "(3, 'Brunnen', 'Monat', '1;2;3;4;5;6;7;8;9;10;11;12'), (3, 'Kaputt', 'Tag', '1;x')");

        var kopf = QuellprofilCtrl.Lesen(1);
        Assert.Equal(3, kopf.ID_Projekt);
        Assert.Equal("Brunnen", kopf.ToString());
        Assert.Equal(12, kopf.Werteanzahl);
        Assert.Equal("", kopf.Einheit);
        Assert.Null(QuellprofilCtrl.Lesen(99));

        double[] jahr = QuellprofilCtrl.Jahresprofil(1);
        Assert.Equal(8760, jahr.Length);
        Assert.Equal(1, jahr[0]);
        // January holds 31 × 24 = 744 hours, so index 743 is still month 1 and index 744 starts
        // month 2.
        Assert.Equal(1, jahr[31 * 24 - 1]);
        Assert.Equal(2, jahr[31 * 24]);
        Assert.Equal(12, jahr[8759]);

        // A value that is no number reads as NaN, and a series of the wrong length has no profile.
        Assert.True(double.IsNaN(QuellprofilCtrl.WerteLesen(2)[1]));
        Assert.Null(QuellprofilCtrl.Jahresprofil(2));

        double[] tage = new double[365];
        tage[1] = 4;
        // Day 1 covers hours 24 to 47, so hour 48 already belongs to day 2, which is 0.
        Assert.Equal(4, QuellprofilCtrl.Jahresprofil("Tag", tage)[47]);
        Assert.Equal(0, QuellprofilCtrl.Jahresprofil("Tag", tage)[48]);
        // An unknown Art gives no profile.
        Assert.Null(QuellprofilCtrl.Jahresprofil("Woche", new double[12]));
    }
}
