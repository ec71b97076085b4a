using WindowsFormsApplication1;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die mitgelieferte R744-Stofftabelle gegen veröffentlichte Werte von CO₂
/// (kritischer Punkt 30,98 °C / 73,77 bar, Sättigung bei 0 °C 34,85 bar, IIR-Bezug h′ = 200 kJ/kg).
/// </summary>
public class R744StoffwerteTests
{
    private static readonly R744Stoffwerte Stoff = R744Stoffwerte.Standard;

    [Fact]
    public void Kritischer_Punkt_und_Saettigung_stimmen_mit_Literaturwerten()
    {
        Assert.Equal(30.98, Stoff.KritischeTemperatur, 2);
        Assert.Equal(73.77, Stoff.KritischerDruck, 2);

        var s0 = Stoff.SaettigungBeiTemperatur(0);
        Assert.Equal(34.85, s0.Druck, 2);
        Assert.Equal(200.0, s0.EnthalpieFluessig, 1);
        Assert.Equal(927.4, s0.DichteFluessig, 0);
        Assert.Equal(97.6, s0.DichteDampf, 0);
        // Umkehrung über den Druck
        Assert.Equal(-20.0, Stoff.SaettigungBeiDruck(19.70).Temperatur, 1);
    }

    [Fact]
    public void Einphasengebiet_und_Zweiphasengebiet_aus_der_Tabelle()
    {
        // überkritisch: 100 bar, 40 °C → 628,6 kg/m³
        Assert.Equal(628.6, Stoff.DichteBeiTemperatur(100, 40), 0);
        var h = Stoff.Enthalpie(100, 40);
        Assert.Equal(40.0, Stoff.Temperatur(100, h), 2);
        // Im Zweiphasengebiet gilt die Sättigungstemperatur.
        var s0 = Stoff.SaettigungBeiTemperatur(0);
        var mitte = 0.5 * (s0.EnthalpieFluessig + s0.EnthalpieDampf);
        Assert.Equal(0.0, Stoff.Temperatur(s0.Druck, mitte), 3);
        Assert.Throws<ArgumentOutOfRangeException>(() => Stoff.Temperatur(Stoff.DruckMax + 1, h));
    }

    [Fact]
    public void Fremde_Daten_werden_abgelehnt()
    {
        Assert.Throws<InvalidDataException>(() => new R744Stoffwerte(new byte[16]));
    }
}
