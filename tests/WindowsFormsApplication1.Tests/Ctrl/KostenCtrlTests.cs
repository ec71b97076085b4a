using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class KostenCtrlTests
{
    [Fact]
    public void Neue_Position_traegt_ihren_Kostenfaktor_wird_an_der_Anlage_gefunden_und_schreibt_Betrag_und_Zusatz()
    {
        using var db = new TestDatenbank();
        Assert.Equal(0, KostenVorlagenUebernahmeCtrl.StammIdSicher("Wartung"));
        Basisschema.Anlegen();
        Basisschema.Spalten("Tab_ProjektWerte", "\"StammID\" INTEGER", "\"VorlageID\" INTEGER", "\"Menge\" REAL");

        int a = KostenProjektPositionenCtrl.Neu(3, 5, 2, " Wartung ", "BETRIEBSGEBUNDEN", "EUR_PRO_H", 11);
        int b = KostenProjektPositionenCtrl.Neu(3, 5, 2, "Wartung", "BETRIEBSGEBUNDEN", "BETRAG", 12);
        int stamm = KostenVorlagenUebernahmeCtrl.StammIdSicher("Wartung");

        Assert.True(a > 0 && b > a);
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Kostenfaktor\""));
        Assert.Equal(0, KostenProjektPositionenCtrl.Neu(3, 5, 2, "  ", "BETRIEBSGEBUNDEN", "BETRAG", 12));
        Assert.Equal(b, KostenPositionCtrl.FindePosition(3, 2, 5, stamm, 12));
        Assert.Equal(a, KostenPositionCtrl.FindePosition(3, 2, 5, stamm, 0));
        Assert.Equal(0, KostenPositionCtrl.FindePosition(3, 1, 5, stamm, 12));
        Assert.Equal(0, KostenPositionCtrl.FindePosition(4, 2, 5, stamm, 12));

        Assert.True(KostenPositionCtrl.SetzeBetragMitZusatz(a, 0,
            new KostenPositionCtrl.Zusatz { Kostenart = "BETRIEBSGEBUNDEN", Bemessung = "EUR_PRO_H", Menge = 1200, Einheitpreis = 2.5, IstErloes = true }));
        Assert.True(KostenPositionCtrl.SetzeBetragMitZusatz(b, 350.0, null));
        KostenPositionCtrl.Zusatz z = KostenPositionCtrl.LiesZusatzNachId(a);
        KostenPositionCtrl.Zusatz zb = KostenPositionCtrl.LiesZusatzNachId(b);

        Assert.Equal(("EUR_PRO_H", 1200.0, 2.5, true), (z.Bemessung, z.Menge, z.Einheitpreis, z.IstErloes));
        Assert.Equal("BETRAG", zb.Bemessung);
        Assert.Equal(350.0, KostenPositionCtrl.LiesBetrag(b));
        Assert.Null(KostenPositionCtrl.LiesZusatzNachId(99).Einheitpreis);
        Assert.False(KostenPositionCtrl.SetzeBetragMitZusatz(99, 1.0, null));
    }
}
