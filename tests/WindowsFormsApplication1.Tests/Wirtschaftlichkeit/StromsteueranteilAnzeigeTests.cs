/*
 * Checks which electricity-tax rate the display picks for a company type and how its rows compare
 * that rate with the recorded share. The rate comes from a catalogue lookup, or from the model's
 * built-in constants when the lookup is null.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Wirtschaftlichkeit;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Anzeige des Stromsteueranteils: Satz der Unternehmensart und Abgleich mit dem erfassten Anteil.</summary>
public class StromsteueranteilAnzeigeTests
{
    private static readonly CultureInfo K = CultureInfo.InvariantCulture;

    [Fact]
    public void Satz_der_Unternehmensart_aus_Katalog_oder_Vorgabe()
    {
        // The out flag reports whether the reduced rate was chosen.
        Assert.Equal(StrompreisZerlegungModel.STROMSTEUER_REGELFALL, StromsteueranteilAnzeige.Satz("KEIN_PROD_GEWERBE", 2026, null, out bool regel));
        Assert.False(regel);
        Assert.Equal(StrompreisZerlegungModel.STROMSTEUER_REDUZIERT, StromsteueranteilAnzeige.Satz("PROD_GEWERBE", 2026, null, out bool reduziert));
        Assert.True(reduziert);
        // The catalogue answers only the reduced key, so agriculture resolves to that key and
        // takes its catalogue value of 0.1.
        Assert.Equal(0.1, StromsteueranteilAnzeige.Satz("LAND_FORSTWIRTSCHAFT", 2026,
            (s, j) => s == "STROMSTEUER_REDUZIERT" ? new GesetzParameter(1, s, "", 2024, 0.1, "ct/kWh", "", "") : null, out _));
    }

    [Fact]
    public void Zeilen_gleichen_den_erfassten_Anteil_ab()
    {
        var t = new BhkwWirtschaftlichkeitTexte();
        // Without a recorded state only one row is produced; with one, the second row carries the
        // comparison.
        Assert.Single(StromsteueranteilAnzeige.Zeilen(null, "PROD_GEWERBE", 2026, null, t, K));

        // A recorded 0.05 ct counts as matching the PROD_GEWERBE rate, and 2.05 ct as deviating.
        var passt = StromsteueranteilAnzeige.Zeilen(new StromsteueranteilStand { HatTraeger = true, Aktiv = true, SatzCt = 0.05 }, "PROD_GEWERBE", 2026, null, t, K);
        Assert.Equal(KohaerenzZustand.Stimmig, passt[1].Zustand);
        var weicht = StromsteueranteilAnzeige.Zeilen(new StromsteueranteilStand { HatTraeger = true, Aktiv = true, SatzCt = 2.05 }, "PROD_GEWERBE", 2026, null, t, K);
        Assert.Equal(KohaerenzZustand.Abweichend, weicht[1].Zustand);
        // An inactive share gets no state at all, while an unreadable one counts as deviating even
        // with an empty company type.
        var inaktiv = StromsteueranteilAnzeige.Zeilen(new StromsteueranteilStand { HatTraeger = true }, "PROD_GEWERBE", 2026, null, t, K);
        Assert.Null(inaktiv[1].Zustand);
        var unlesbar = StromsteueranteilAnzeige.Zeilen(new StromsteueranteilStand { Lesbar = false }, "", 2026, null, t, K);
        Assert.Equal(KohaerenzZustand.Abweichend, unlesbar[1].Zustand);
    }
}
