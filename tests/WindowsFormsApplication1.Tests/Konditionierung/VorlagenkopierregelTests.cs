/*
 * Checks the rule for copying a calendar template from one conditioning quantity to another. It
 * covers which directions exist, whether each direction copies directly or reshapes the values,
 * and how the comfort and setback set points of the reshaping path are validated.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Regel, nach der eine Kalendervorlage in eine andere Größe kopiert wird.</summary>
public class VorlagenkopierregelTests
{
    [Fact]
    public void Wege_nach_Richtung()
    {
        // Devices and persons copy directly in both directions.
        Assert.Equal(Vorlagenkopierweg.Direkt, Vorlagenkopierregel.Weg(Konditionierungsgroesse.Geraete, Konditionierungsgroesse.Personen));
        Assert.Equal(Vorlagenkopierweg.Direkt, Vorlagenkopierregel.Weg(Konditionierungsgroesse.Personen, Konditionierungsgroesse.Geraete));
        // Heating to cooling reshapes the values. The reverse direction and a copy onto the same
        // quantity give no path.
        Assert.Equal(Vorlagenkopierweg.Umformen, Vorlagenkopierregel.Weg(Konditionierungsgroesse.Heizsoll, Konditionierungsgroesse.Kuehlsoll));
        Assert.Null(Vorlagenkopierregel.Weg(Konditionierungsgroesse.Kuehlsoll, Konditionierungsgroesse.Heizsoll));
        Assert.Null(Vorlagenkopierregel.Weg(Konditionierungsgroesse.Heizsoll, Konditionierungsgroesse.Heizsoll));
        // A direction without a path yields a message; an allowed one yields null.
        Assert.NotNull(Vorlagenkopierregel.Richtungspruefung(Konditionierungsgroesse.Lueftung, Konditionierungsgroesse.Geraete));
        Assert.Null(Vorlagenkopierregel.Richtungspruefung(Konditionierungsgroesse.Geraete, Konditionierungsgroesse.Personen));
    }

    [Fact]
    public void Sollwerte_der_Umformung_werden_geprueft()
    {
        var h = Konditionierungsgroesse.Heizsoll;
        var k = Konditionierungsgroesse.Kuehlsoll;
        // A NaN setback passes, whereas a null setback is reported as missing.
        Assert.Null(Vorlagenkopierregel.Pruefen(h, k, 26, double.NaN));
        Assert.Null(Vorlagenkopierregel.Pruefen(h, k, 26, 28));
        Assert.Null(Vorlagenkopierregel.Pruefen(Konditionierungsgroesse.Geraete, Konditionierungsgroesse.Personen, null, null));
        Assert.Equal(MyResource.Resource.KOND_MSG_KOMFORTSOLLWERT_FEHLT, Vorlagenkopierregel.Pruefen(h, k, null, 28));
        Assert.Equal(MyResource.Resource.KOND_MSG_ABSENKSOLLWERT_FEHLT, Vorlagenkopierregel.Pruefen(h, k, 26, null));
        // A setback of 24 below the comfort value of 26 is rejected; 28 passes.
        Assert.Equal(MyResource.Resource.KOND_MSG_ABSENKSOLLWERT_UNTER_KOMFORT, Vorlagenkopierregel.Pruefen(h, k, 26, 24));
        // A comfort value of 80 is rejected even when the setback is NaN.
        Assert.NotNull(Vorlagenkopierregel.Pruefen(h, k, 80, double.NaN));
    }
}
