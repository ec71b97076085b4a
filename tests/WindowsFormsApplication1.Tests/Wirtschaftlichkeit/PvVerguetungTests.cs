using System;
using System.Collections.Generic;
using System.Globalization;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die PV-Vergütung: anzulegender Wert über die Größenklassen, Erlöse je Vermarktungsform, § 51, Kennzahlen.</summary>
public class PvVerguetungTests
{
    private static readonly CultureInfo K = CultureInfo.InvariantCulture;

    private static Func<string, int, double?> Katalog(Dictionary<string, double> werte)
        => (schluessel, jahr) => werte.TryGetValue(schluessel, out double w) ? w : null;

    private static readonly Dictionary<string, double> Klassen = new()
    {
        ["EEG_AW_KLASSE_1_GRENZE_KW"] = 10, ["EEG_AW_KLASSE_1_CT"] = 8,
        ["EEG_AW_KLASSE_2_GRENZE_KW"] = 40, ["EEG_AW_KLASSE_2_CT"] = 7,
        ["EEG_AW_KLASSE_3_CT"] = 5,
        ["EEG_AW_VOLL_ZUSCHLAG_KLASSE_1_CT"] = 5,
    };

    [Fact]
    public void Anzulegender_Wert_mischt_die_Klassen_nach_Leistungsanteilen()
    {
        var ibn = new DateTime(2024, 5, 1);
        // 20 kWp: 10 kWp at 8 ct and 10 kWp at 7 ct.
        Assert.Equal(7.5, EegSatzRechner.AnzulegenderWert(20, ibn, "PV_UEBERSCHUSS", Katalog(Klassen), K).AwMixCt, 9);
        // 50 kWp reaches the open last class: (10*8 + 30*7 + 10*5) / 50.
        Assert.Equal(6.8, EegSatzRechner.AnzulegenderWert(50, ibn, "PV_UEBERSCHUSS", Katalog(Klassen), K).AwMixCt, 9);
        // Full feed-in adds the class surcharge: (10*13 + 10*7) / 20.
        Assert.Equal(10, EegSatzRechner.AnzulegenderWert(20, ibn, "PV_VOLL", Katalog(Klassen), K).AwMixCt, 9);
    }

    [Fact]
    public void Anzulegender_Wert_ohne_Leistung_ueber_der_Ausschreibung_oder_ohne_Katalog()
    {
        var ibn = new DateTime(2024, 5, 1);
        Assert.Equal(0, EegSatzRechner.AnzulegenderWert(0, ibn, "PV_UEBERSCHUSS", Katalog(Klassen), K).AwMixCt);
        Assert.Equal(0, EegSatzRechner.AnzulegenderWert(1500, ibn, "PV_UEBERSCHUSS", Katalog(Klassen), K).AwMixCt);
        var ohne = EegSatzRechner.AnzulegenderWert(20, ibn, "PV_UEBERSCHUSS", null, K);
        Assert.Equal(0, ohne.AwMixCt);
        Assert.True(ohne.Unvollstaendig);
    }

    [Fact]
    public void Erloes_folgt_der_Vermarktungsform_und_endet_mit_der_Verguetung()
    {
        var m = new ProjektPhotovoltaikModel { Inbetriebnahme = new DateTime(2024, 5, 1), AwOverride = 8, Vermarktungsform = "PV_EV" };
        // 10 MWh at 8 - 0.4 ct.
        var ev = PvErloesRechner.Rechne(m, 20, 10, null, null, 25, null, j => 3, K, 0, 0);
        Assert.Equal(760, ev.JeJahr[0], 6);
        Assert.Equal(2044, ev.LetztesVerguetungsjahr);
        // After the remuneration period only the market value counts.
        Assert.Equal(300, ev.JeJahr[21], 6);

        m.Vermarktungsform = "PV_MARKTPRAEMIE";
        m.DvEntgelt = 0.5;
        var mp = PvErloesRechner.Rechne(m, 20, 10, null, null, 20, null, j => 9, K, 0, 0);
        // The market value above the applicable value is kept.
        Assert.Equal(850, mp.JeJahr[0], 6);

        m.Vermarktungsform = "PV_SONSTIGE_DV";
        m.PpaPreis = null;
        m.PpaSpotAufschlag = 1;
        Assert.Equal(400, PvErloesRechner.Rechne(m, 20, 10, null, null, 20, null, j => 3, K, 0, 0).JeJahr[0], 6);

        m.Vermarktungsform = "PV_KEINE";
        Assert.Equal(0, PvErloesRechner.Rechne(m, 20, 10, null, null, 20, null, j => 3, K, 0, 0).JeJahr[0]);
    }

    [Fact]
    public void Paragraf51_nimmt_den_Ausfallanteil_und_51a_kompensiert_ihn()
    {
        var m = new ProjektPhotovoltaikModel { Inbetriebnahme = new DateTime(2025, 6, 1), AwOverride = 10.4, Vermarktungsform = "PV_EV", AusfallanteilProzent = 10 };
        // 150 kWp is above the limit of 100, so the rule applies from the first year.
        var gross = PvErloesRechner.Rechne(m, 150, 10, null, null, 1, null, null, K, 0, 0);
        Assert.True(gross.Par51Angewendet);
        Assert.Equal(1000, gross.VerguetungsausfallKwh, 6);
        Assert.Equal(900, gross.JeJahr[0], 6);
        Assert.Equal(0, gross.Kompensation51aEur);

        // Below the limit without a smart meter the plant is spared.
        var klein = PvErloesRechner.Rechne(m, 20, 10, null, null, 1, null, null, K, 0, 0);
        Assert.False(klein.Par51Angewendet);

        m.Par51a_Kompensieren = true;
        Assert.Equal(100, PvErloesRechner.Rechne(m, 150, 10, null, null, 1, null, null, K, 0, 0).Kompensation51aEur, 6);

        // Measured from the series: the share of feed-in in hours with negative prices.
        Assert.Equal(0.25, PvErloesRechner.Ausfallanteil(null, new[] { 1d, 3d, 0d }, new[] { -1d, 5d, -2d }, out bool gemessen), 9);
        Assert.True(gemessen);
    }

    [Fact]
    public void Kennzahlen_rechnen_Quoten_und_Stromgestehungskosten()
    {
        var k = PvKennzahlenRechner.Rechne(10, 6, 20, null, null, 10000, 100, 0, 20, 0, 0.3, new double[20], K);
        Assert.Equal(40, k.EvQuoteProzent.Value, 9);
        Assert.Equal(20, k.AutarkieProzent.Value, 9);
        Assert.False(k.QuotenMitSpeicher);
        // Without interest the annuity is 1/n: (500 + 100) / 10000 kWh.
        Assert.Equal(6, k.Lcoe0Ct.Value, 9);
        Assert.Equal(6, k.LcoeDiskCt.Value, 9);
        Assert.Equal(1200 - 100 - 500, k.VorteilJeJahrEur.Value, 6);
        Assert.Equal(0.1 * Math.Pow(1.1, 10) / (Math.Pow(1.1, 10) - 1), PvKennzahlenRechner.Annuitaetenfaktor(0.1, 10), 12);
    }
}
