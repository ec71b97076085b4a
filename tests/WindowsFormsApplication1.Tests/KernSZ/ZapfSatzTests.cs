/*
 * Checks that a ZapfSatz whose key has no resource text renders as the key, followed by a colon
 * and its values, with nested sentences in their plain text. The two exception types take that
 * plain text as their message.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class ZapfSatzTests
{
    [Fact]
    public void Ohne_Text_steht_der_Schluessel_mit_den_Werten_und_innere_Saetze_als_Klartext()
    {
        var grund = ZapfSatz.Neu("SZ_TEST_GRUND");
        var satz = ZapfSatz.Neu("SZ_TEST_AUSSEN", "Zone 1", grund);

        Assert.Equal("SZ_TEST_GRUND", grund.Klartext);
        Assert.Equal("SZ_TEST_AUSSEN: Zone 1, SZ_TEST_GRUND", satz.Klartext);
    }

    [Fact]
    public void Ausnahmen_tragen_den_Klartext_als_Meldung()
    {
        var satz = ZapfSatz.Neu("SZ_TEST_FENSTER", 25);

        // The error kind is kept separately in Fehler, so handling can branch on it without
        // parsing the message.
        var a = new ZapfAuslegungException(ZapfAuslegungsfehler.GroesseUngueltig, satz);

        Assert.Equal(satz.Klartext, a.Message);
        Assert.Equal(ZapfAuslegungsfehler.GroesseUngueltig, a.Fehler);
        Assert.Equal(satz.Klartext, new TwwZapfregelException(satz).Message);
    }
}
