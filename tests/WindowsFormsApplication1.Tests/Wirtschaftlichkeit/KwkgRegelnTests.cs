/*
 * Checks the KWKG rate suggestion and the full-load-hour contingent against a small in-memory law
 * catalogue rather than database rows. Katalog turns the Werte dictionary into the lookup function
 * both calculators take, so any key absent from Werte behaves like a missing catalogue entry. The
 * rate test expects a power-weighted average over the stages, and the contingent test expects
 * hours chosen by plant type and cost share, or an incomplete flag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using EPOS.UI.Dialoge.Wirtschaftlichkeit;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>KWKG-Zuschlag nach Leistungsstufen und Kontingent nach Anlagenart, beide aus dem Gesetzeskatalog.</summary>
[Collection("Datenbank")]
public class KwkgRegelnTests
{
    private static readonly CultureInfo K = CultureInfo.InvariantCulture;

    /// <summary>
    /// The year argument is ignored, so every year sees the same values, and an unknown key returns
    /// null.
    /// </summary>
    private static Func<string, int, GesetzParameter> Katalog(Dictionary<string, double> werte) =>
        (s, j) => werte.TryGetValue(s, out double w) ? new GesetzParameter(1, s, "", 2023, w, "", "", "") : null;

    /// <summary>
    /// Werte has no second own-use stage and no tender limit, so those count as zero and as the
    /// calculator's default; NACHRUESTUNG has no keys at all.
    /// </summary>
    private static readonly Dictionary<string, double> Werte = new()
    {
        ["KWKG_STUFE_1_GRENZE_KW"] = 50, ["KWKG_EINSP_STUFE_1_CT"] = 16,
        ["KWKG_STUFE_2_GRENZE_KW"] = 100, ["KWKG_EINSP_STUFE_2_CT"] = 6, ["KWKG_EIGEN_NR1_STUFE_1_CT"] = 8,
        ["KWKG_VBH_NEU"] = 30000,
        ["KWKG_VBH_MODERNISIERUNG_STUFE_1_AB_PROZENT"] = 25, ["KWKG_VBH_MODERNISIERUNG_STUFE_1_H"] = 10000,
        ["KWKG_VBH_MODERNISIERUNG_STUFE_2_AB_PROZENT"] = 50, ["KWKG_VBH_MODERNISIERUNG_STUFE_2_H"] = 15000,
    };

    [Fact]
    public void Satz_gewichtet_die_Stufen_und_kennt_seine_Grenzen()
    {
        // 50 kW at 16 ct and 30 kW at 6 ct over 80 kW: (800 + 180) / 80 = 12.25 ct/kWh.
        var v = KwkgSatzRechner.Vorschlag(80, 2026, "NEU", "KEINER", Katalog(Werte), K);
        Assert.Equal(12.25, v.SatzEinspeisungCt, 6);
        Assert.Equal(0d, v.SatzEigenCt);

        // The own-use case NR1 has only a first-stage rate: the second stage counts 0 and is reported missing.
        var eigen = KwkgSatzRechner.Vorschlag(80, 2026, "NEU", "NR1", Katalog(Werte), K);
        // (50 × 8 + 30 × 0) / 80 = 5 ct/kWh.
        Assert.Equal(5d, eigen.SatzEigenCt, 6);

        // Zero power yields a rate of 0.
        Assert.Equal(0d, KwkgSatzRechner.Vorschlag(0, 2026, "NEU", "NR1", Katalog(Werte), K).SatzEinspeisungCt);
        // Above the tender limit (default 500 kW) no rate is suggested.
        Assert.Equal(0d, KwkgSatzRechner.Vorschlag(600, 2026, "NEU", "", Katalog(Werte), K).SatzEinspeisungCt);
    }

    [Fact]
    public void Kontingent_nach_Anlagenart_und_Kostenanteil()
    {
        var kat = Katalog(Werte);
        Assert.True(KwkgKontingentRechner.Ableiten("", 0, 2026, kat, K).Unvollstaendig);
        Assert.Equal(30000d, KwkgKontingentRechner.Ableiten("NEU", 0, 2026, kat, K).KontingentH);
        // With a cost share of 0 no modernisation stage can be picked, so the result is flagged
        // incomplete.
        Assert.True(KwkgKontingentRechner.Ableiten("MODERNISIERUNG", 0, 2026, kat, K).Unvollstaendig);
        // 60 % reaches the 50 % threshold (15 000 h), while 30 % reaches only the 25 % one (10 000
        // h).
        Assert.Equal(15000d, KwkgKontingentRechner.Ableiten("MODERNISIERUNG", 60, 2026, kat, K).KontingentH);
        Assert.Equal(10000d, KwkgKontingentRechner.Ableiten("MODERNISIERUNG", 30, 2026, kat, K).KontingentH);
        // 10 % is below the first threshold of 25 %: the data is complete, yet no hours are
        // granted.
        var zuKlein = KwkgKontingentRechner.Ableiten("MODERNISIERUNG", 10, 2026, kat, K);
        Assert.False(zuKlein.Unvollstaendig);
        Assert.Equal(0d, zuKlein.KontingentH);
        Assert.True(KwkgKontingentRechner.Ableiten("NACHRUESTUNG", 30, 2026, kat, K).Unvollstaendig);
    }
}
