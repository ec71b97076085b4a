/*
 * Checks kWh/MWh conversion, reading unit symbols with MWh as the default, culture-dependent
 * formatting and recognition of the CO2e emission mode.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class EnergieeinheitTests
{
    [Fact]
    public void Umrechnung_zwischen_kWh_und_MWh()
    {
        Assert.Equal(2.5, Energieeinheit.MWh.AusKWh(2500), 9);
        Assert.Equal(2500, Energieeinheit.KWh.AusMWh(2.5), 9);
        Assert.Equal(0.4, Energieeinheit.KWh.NachMWh(400), 9);
        Assert.Equal(400, Energieeinheit.MWh.NachMWh(400), 9);
        Assert.Equal(3000, Energieeinheit.KWh.Aus(Energieeinheit.MWh, 3), 9);
        // A null source unit leaves the value as it is.
        Assert.Equal(3, Energieeinheit.MWh.Aus(null!, 3), 9);
    }

    [Theory]
    [InlineData("kwh", "kWh")]
    [InlineData(" MWh ", "MWh")]
    [InlineData("GWh", "MWh")]
    [InlineData(null, "MWh")]
    public void Einheit_aus_ihrem_Zeichen_sonst_Vorgabe(string? text, string erwartet)
        => Assert.Equal(erwartet, Energieeinheit.AusText(text).Text);

    [Fact]
    public void Darstellung_kWh_ganzzahlig_MWh_mit_zwei_Stellen()
    {
        using var _ = new Kulturwechsel("de-DE");
        // In de-DE, 1234.6 kWh rounds to 1.235, MWh shows two decimals, and the annual value shows
        // none.
        Assert.Equal("1.235", Energieeinheit.KWh.Formatiere(1234.6));
        Assert.Equal("1.234,60", Energieeinheit.MWh.Formatiere(1234.6));
        Assert.Equal("1.235", Energieeinheit.MWh.FormatiereJahreswert(1234.6));
    }

    [Theory]
    [InlineData("CO2e", true)]
    [InlineData("co2E", true)]
    [InlineData("CO2", false)]
    [InlineData(null, false)]
    public void Aequivalenter_Emissionsausweis(string? modus, bool aequivalent)
        => Assert.Equal(aequivalent, EmissionsAusweis.IstAequivalent(modus));

    /// <summary>
    /// Sets the current culture for the life of a using block and restores the previous one on
    /// Dispose. The format assertions then do not depend on the machine's culture.
    /// </summary>
    private sealed class Kulturwechsel : System.IDisposable
    {
        private readonly System.Globalization.CultureInfo _vorher = System.Globalization.CultureInfo.CurrentCulture;
        public Kulturwechsel(string name) => System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo(name);
        public void Dispose() => System.Globalization.CultureInfo.CurrentCulture = _vorher;
    }
}
