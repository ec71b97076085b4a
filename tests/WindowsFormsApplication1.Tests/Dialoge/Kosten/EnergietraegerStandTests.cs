/*
 * Tests the state of the energy carrier card and the view that writes into it. A scenario counts
 * as maintained once any of its values is set, and it warns while no expected price applies.
 * Without a catalogue, EmissionSetzen writes to legacy fields; otherwise it writes to the row
 * whose code matches, ignoring case and skipping read-only rows. The view reads the state through
 * a delegate, and each setter call runs Nachziehen.
 */
using EPOS.UI.Dialoge.Kosten;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Der Stand der Energieträgerkarte und die KI-Sicht darauf: Szenario-Kennzeichen, Emissionswege, Schreiben.</summary>
public class EnergietraegerStandTests
{
    [Fact]
    public void Szenario_gilt_als_gepflegt_mit_einem_Wert_und_warnt_ohne_geltenden_Erwartet_Preis()
    {
        var stand = new EnergietraegerStand();
        Assert.False(stand.SzenarioArbeitGepflegt);

        stand.SzenarioArbeitWorst = 12;
        Assert.True(stand.SzenarioArbeitGepflegt);
        // No own price and no effective one yet, so the warning is raised.
        Assert.True(stand.SzenarioArbeitOhneErwartet);

        // Der eigene Preis gilt, solange die Seite keinen wirksamen gerechnet hat.
        stand.Arbeitspreis = 10;
        Assert.False(stand.SzenarioArbeitOhneErwartet);
        stand.Arbeitspreis = null;
        // The own price is cleared, but an effective price of 9.5 still counts.
        stand.ArbeitspreisWirksam = 9.5;
        Assert.Equal(9.5, stand.ArbeitspreisWirksam);
        Assert.False(stand.SzenarioArbeitOhneErwartet);
    }

    [Fact]
    public void Emissionen_gehen_ohne_Katalog_in_die_Bestandsfelder_sonst_in_die_Zeile_mit_dem_Kuerzel()
    {
        var stand = new EnergietraegerStand { EmissionenVerfuegbar = false };
        // NOx has a legacy field; Staub has none, so the call returns false.
        Assert.True(stand.EmissionSetzen("NOx", 0.2));
        Assert.Equal(0.2, stand.AltNOx);
        Assert.False(stand.EmissionSetzen("Staub", 1));

        var zeile = new EmissionsFeldZeile { Kuerzel = "CO2", Wert = 200 };
        var gesperrt = new EmissionsFeldZeile { Kuerzel = "SO2", Wert = 1, NurLesend = true };
        stand.EmissionenVerfuegbar = true;
        stand.Emissionszeilen = new[] { zeile, gesperrt };
        // The code is matched regardless of case.
        Assert.True(stand.EmissionSetzen("co2", 180));
        Assert.Equal(180, stand.Emission("CO2"));
        // A read-only row rejects the value and keeps 1.
        Assert.False(stand.EmissionSetzen("SO2", 5));
        Assert.Equal(1, gesperrt.Wert);
        // No row with that code gives null.
        Assert.Null(stand.Emission("NOX"));
    }

    [Fact]
    public void KiSicht_schreibt_in_den_Stand_rechnet_nach_und_laesst_leere_Pflichtwerte_stehen()
    {
        var stand = new EnergietraegerStand { Grundpreis = 120, Zerlegung = new StrompreisDetailsStand { Netzentgelt = 7 } };
        int nachgerechnet = 0;
        int? basis = null;
        var sicht = new EnergietraegerKiSicht
        {
            StandLesen = () => stand,
            Nachziehen = () => nachgerechnet++,
            PreisbasisSetzen = id => basis = id
        };

        // A null required value is ignored. Both setters still trigger a recalculation, hence 2.
        sicht.Grundpreis = null;
        Assert.Equal(120, stand.Grundpreis);
        sicht.StromNetzentgelt = 8.5;
        Assert.Equal(8.5, stand.Zerlegung.Netzentgelt);
        Assert.Equal(2, nachgerechnet);

        sicht.GueltigAb = "2026-07-01";
        Assert.Equal(new DateOnly(2026, 7, 1), stand.GueltigAb);
        // A string that is no date leaves the earlier date in place.
        sicht.GueltigAb = "kein Datum";
        Assert.Equal(new DateOnly(2026, 7, 1), stand.GueltigAb);

        sicht.Preisbasis = null;
        Assert.Null(basis);
        // 2 reaches both the callback and the state.
        sicht.Preisbasis = 2;
        Assert.Equal(2, basis);
        Assert.Equal(2, stand.PreisbasisId);

        // Ohne Stand liest die Sicht leer und schreibt nichts.
        var leer = new EnergietraegerKiSicht { Nachziehen = () => nachgerechnet++ };
        leer.Arbeitspreis = 5;
        Assert.Null(leer.Arbeitspreis);
        // Even without state, the setter still runs Nachziehen, so the count rises to 3.
        Assert.Equal(3, nachgerechnet);
    }
}
