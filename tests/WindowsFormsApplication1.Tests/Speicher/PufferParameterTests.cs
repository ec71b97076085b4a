/*
 * Tests three pure helpers of buffer sizing without a database. PufferAuslegungParameter.Lesen
 * reads a key-value parameter text. HeizzoneRechner.Band derives a volume band for a heat load
 * from those parameters. LindleyBilanz.Schritt computes one step of the Lindley balance.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Parameterdatei der Pufferauslegung, Volumenband der Heizzone und die Lindley-Bilanz.</summary>
public class PufferParameterTests
{
    [Fact]
    public void Parameterdatei_liest_Zeilen_Kommentare_und_Vorlagenwerte()
    {
        // The text mixes CRLF and LF line ends and has a comment line, a blank line and spaces
        // around the equals sign, and Lesen must accept all of them.
        var p = PufferAuslegungParameter.Lesen(
            "# Schwellen\r\nPuffer.Schwelle_Ein = 0.2\n\n Puffer.Schwelle_Aus=0.8 \nVorlage.WP_MONO.Startziel_je_Tag = 3\nPuffer.Schwelle_Ein = 0.25\n");
        // A later line overrides an earlier one with the same name.
        Assert.Equal(0.25, p.Wert("Puffer.Schwelle_Ein"));
        Assert.Equal(0.8, p.Wert("Puffer.Schwelle_Aus"));
        // Template values sit under 'Vorlage.<template>.<name>', and a template without the key
        // returns the default passed in, as the KESSEL line shows.
        Assert.Equal(3, p.VorlageWert("WP_MONO", "Startziel_je_Tag", 0));
        Assert.Equal(7, p.VorlageWert("KESSEL", "Startziel_je_Tag", 7));
        Assert.Equal(1.16, p.WertOder("Konstante.Wh_je_l_K", 1.16));
        // Unlike WertOder, Wert throws when the name is absent.
        Assert.Throws<KeyNotFoundException>(() => p.Wert("Deckung.Ziel"));
    }

    [Fact]
    public void Parameterdatei_meldet_kaputte_Zeile_mit_Nummer()
    {
        // 'eins' is not a number, and the error names the second line, counted from one.
        var f = Assert.Throws<FormatException>(() => PufferAuslegungParameter.Lesen("A = 1\nB = eins\n"));
        Assert.Contains("Zeile 2", f.Message);
        // Both a line with an empty name and a line without '=' are rejected.
        Assert.Throws<FormatException>(() => PufferAuslegungParameter.Lesen("= 1"));
        Assert.Throws<FormatException>(() => PufferAuslegungParameter.Lesen("ohne Gleichheitszeichen"));
    }

    [Fact]
    public void Band_nimmt_Grenzen_der_Uebergabeart_sonst_die_allgemeinen_sonst_offen()
    {
        var p = PufferAuslegungParameter.Lesen(
            "Band.Min_l_je_kW = 10\nBand.Max_l_je_kW = 30\nBand.FLAECHE.Min_l_je_kW = 5\n");
        // FLAECHE has its own minimum of 5 l per kW, so 10 kW gives 50 to 300 l, while RADIATOR
        // falls back to the general 10 l per kW, which gives 100 l.
        Assert.Equal((50d, 300d), HeizzoneRechner.Band("FLAECHE", 10, p));
        Assert.Equal((100d, 300d), HeizzoneRechner.Band("RADIATOR", 10, p));
        // With no parameters at all, the band is open, from zero up to positive infinity.
        var offen = HeizzoneRechner.Band("RADIATOR", 10, PufferAuslegungParameter.Lesen(""));
        Assert.Equal(0d, offen.MinL);
        Assert.True(double.IsPositiveInfinity(offen.MaxL));
        // Without a heat load there is no band.
        Assert.Equal((0d, 0d), HeizzoneRechner.Band("FLAECHE", -3, p));
    }

    [Fact]
    public void Lindley_Schritt_waechst_mit_Bedarf_und_bleibt_nicht_negativ()
    {
        // Here the result is 3.5, and a step never drops below zero.
        Assert.Equal(3.5, LindleyBilanz.Schritt(1, 4, 0.5, 2));
        Assert.Equal(0, LindleyBilanz.Schritt(1, 1, 0, 5));
        // A NaN first argument yields 0 rather than propagating NaN.
        Assert.Equal(0, LindleyBilanz.Schritt(double.NaN, 1, 0, 0));
    }
}
