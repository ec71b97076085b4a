using Xunit;

namespace WindowsFormsApplication1.Tests;

public class SpotpreisImportCtrlTests
{
    [Fact]
    public void Stunden_im_Gemeinjahr_und_Luecken_werden_kurz_geschlossen_lang_gemeldet()
    {
        Assert.Equal(0, SpotpreisImportCtrl.Stunde(new DateTime(2023, 1, 1, 0, 0, 0)));
        Assert.Equal(8759, SpotpreisImportCtrl.Stunde(new DateTime(2023, 12, 31, 23, 0, 0)));
        // In a leap year 29 February drops out, so 1 March lands where it does in a common year.
        Assert.Equal(-1, SpotpreisImportCtrl.Stunde(new DateTime(2024, 2, 29, 12, 0, 0)));
        Assert.Equal(59 * 24, SpotpreisImportCtrl.Stunde(new DateTime(2024, 3, 1, 0, 0, 0)));
        Assert.Equal(8759, SpotpreisImportCtrl.Stunde(new DateTime(2024, 12, 31, 23, 0, 0)));

        var reihe = new double[20];
        var belegt = new bool[20];
        for (int i = 0; i < 20; i++) { reihe[i] = i; belegt[i] = true; }
        belegt[3] = belegt[4] = false;                 // two hours: closed between 2 and 5
        for (int i = 10; i < 15; i++) belegt[i] = false; // five hours: stays open
        belegt[19] = false;                             // at the end: takes the last value
        var luecken = SpotpreisImportCtrl.Luecken(reihe, belegt);

        Assert.Equal(new[] { (3, 2, true), (10, 5, false), (19, 1, true) }, luecken);
        Assert.Equal(3.0, reihe[3], 10);
        Assert.Equal(4.0, reihe[4], 10);
        Assert.Equal(18.0, reihe[19], 10);
        Assert.False(belegt[12]);
        Assert.Equal(new[] { (0, 4, false) }, SpotpreisImportCtrl.Luecken(new double[4], new bool[4]));
    }
}
