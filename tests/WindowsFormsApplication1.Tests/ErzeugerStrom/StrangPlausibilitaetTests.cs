/*
 * Tests StrangPlausibilitaet, which scales a PV module's voltage or current by a temperature
 * coefficient in percent per kelvin relative to 25 °C and multiplies by the modules in series; a
 * missing value, coefficient or module count gives null.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Temperaturkorrektur von Spannung und Strom eines PV-Strangs.</summary>
public class StrangPlausibilitaetTests
{
    [Fact]
    public void Spannung_wird_je_Modul_um_den_Beiwert_korrigiert_und_die_kalte_Leerlaufspannung_nie_unter_STC()
    {
        // At −10 °C: 40 × (1 + (−0.3 / 100) × (−35)) = 40 × 1.105 = 44.2, times two modules; at 70
        // °C the factor is 1 − 0.003 × 45 = 0.865.
        Assert.Equal(2 * 44.2, StrangPlausibilitaet.SpannungReihe(2, 40, -0.3, -10)!.Value, 9);
        Assert.Equal(40 * 0.865, StrangPlausibilitaet.SpannungReihe(1, 40, -0.3, 70)!.Value, 9);
        // Bei einer „kalten“ Temperatur über 25 °C bleibt die Leerlaufspannung beim STC-Wert.
        Assert.Equal(40, StrangPlausibilitaet.UocKaltReihe(1, 40, -0.3, 30)!.Value, 9);
        Assert.Equal(44.2, StrangPlausibilitaet.UocKaltReihe(1, 40, -0.3, -10)!.Value, 9);
    }

    [Fact]
    public void Ohne_Kennwert_oder_Beiwert_gibt_es_keine_Aussage()
    {
        Assert.Null(StrangPlausibilitaet.SpannungReihe(1, null, -0.3, -10));
        Assert.Null(StrangPlausibilitaet.SpannungReihe(1, 40, null, -10));
        Assert.Null(StrangPlausibilitaet.SpannungReihe(0, 40, -0.3, -10));
        Assert.Null(StrangPlausibilitaet.UocKaltReihe(1, 0, -0.3, -10));
        // Without m_alpha_SC there is no value; with 0.05 %/K at 70 °C: 10 × (1 + 0.0005 × 45) =
        // 10.225.
        Assert.Null(StrangPlausibilitaet.StromJeStrang(new PhotovoltaikModel { m_I_Kurzschluss = 10 }, 70));
        Assert.Equal(10.225, StrangPlausibilitaet.StromJeStrang(
            new PhotovoltaikModel { m_I_Kurzschluss = 10, m_alpha_SC = 0.05 }, 70)!.Value, 9);
    }
}
