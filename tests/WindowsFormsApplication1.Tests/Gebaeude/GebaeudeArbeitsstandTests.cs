/*
 * Covers the values the building form derives from the work state: the zone plan balance,
 * culture-dependent formatting, window sums, the coefficients HT and HVe, choices made by list
 * index, and the set of error fields. Most tests set a few fields of Stand on a fresh
 * GebaeudeArbeitsstand and then read a derived property. Setting further fields and reading again
 * shows that the derived values follow later changes.
 */
using System.Globalization;
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class GebaeudeArbeitsstandTests
{
    [Fact]
    public void Zonenplan_bilanziert_je_Zone_Raeume_Flaeche_und_Beheizung()
    {
        var plan = new Zonenplan();
        plan.Zonen.Add(new Planzone { Schluessel = "Z1", Name = "Wohnen" });
        plan.Zonen.Add(new Planzone { Schluessel = "Z2", Name = "Keller" });
        plan.Zonen.Add(new Planzone { Schluessel = "Z3", Name = "Gemischt" });
        plan.Zonen.Add(new Planzone { Schluessel = "Z4", Name = "Leer" });
        plan.Raeume.Add(new Planraum("R1", "Z1", 20, true));
        plan.Raeume.Add(new Planraum("R2", "Z1", 12.5, true));
        plan.Raeume.Add(new Planraum("R3", "Z2", 30, false));
        plan.Raeume.Add(new Planraum("R4", "Z3", 10, true));
        plan.Raeume.Add(new Planraum("R5", "Z3", 5, false));
        // R6 has an empty zone key and counts towards no zone.
        plan.Raeume.Add(new Planraum("R6", "", 7, true));

        var bilanz = plan.Bilanz();

        // Zones keep plan order, and Z4 appears with zero rooms.
        Assert.Equal(new[] { "Z1", "Z2", "Z3", "Z4" }, bilanz.Select(z => z.Schluessel));
        Assert.Equal(new[] { 2, 1, 2, 0 }, bilanz.Select(z => z.Raeume));
        Assert.Equal(32.5, bilanz[0].FlaecheM2, 6);
        // Beheizt is set only when all rooms agree; a mix (Z3) or no rooms (Z4) gives null.
        Assert.Equal(new bool?[] { true, false, null, null }, bilanz.Select(z => z.Beheizt));
    }

    [Fact]
    public void Zahl_und_Feld_folgen_der_Ansichtssprache()
    {
        // The culture is restored in finally, so a failing assertion cannot leave German
        // formatting for later tests.
        var alt = CultureInfo.CurrentCulture;
        try
        {
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            // Two decimals by default, rounded and with a German comma; a whole number with one
            // decimal drops the trailing zero.
            Assert.Equal("1,25", GebaeudeArbeitsstand.Zahl(1.254));
            Assert.Equal("3", GebaeudeArbeitsstand.Zahl(3.0, 1));
            Assert.Equal("", GebaeudeArbeitsstand.Zahl(null));
        }
        finally { CultureInfo.CurrentCulture = alt; }
        // Feld trims blanks and the trailing colon from a label.
        Assert.Equal("Raumhöhe", GebaeudeArbeitsstand.Feld(" Raumhöhe: "));
    }

    [Fact]
    public void Luftstroeme_gleichen_sich_nur_in_allen_Werten()
    {
        var a = new ZonenluftstromDaten { Id = 1, IdZoneA = 2, IdZoneB = 3, Volumenstrom = 100 };
        // A copy equals its source in every value; one changed volume flow or a null partner
        // breaks equality.
        Assert.True(a.GleicheWerte(a.Kopie()));
        var b = a.Kopie();
        b.Volumenstrom = 120;
        Assert.False(a.GleicheWerte(b));
        Assert.False(a.GleicheWerte(null));
    }

    [Fact]
    public void Huelle_summiert_Fensterflaechen_und_Leitwerte()
    {
        var a = new GebaeudeArbeitsstand();
        a.Stand.FensterflaecheNord = 4;
        a.Stand.FensterflaecheSued = 10;
        a.Stand.FensterflaecheOstWest = 6;
        // The combined east/west area counts only while east is unset; east 3 replaces it.
        Assert.Equal(6, a.SummeOstWest);
        a.Stand.FensterflaecheOst = 3;
        Assert.Equal(3, a.SummeOstWest);
        // 4 + 10 + 3 = 17.
        Assert.Equal(17, a.Fenstergesamt, 6);

        a.KennwertSetzen(Huellbauteil.Aussenwand, 0.3);
        a.GroesseSetzen(Huellbauteil.Aussenwand, 100);
        a.KennwertSetzen(Huellbauteil.Fenster, 1.0);
        // The window row ignores the entered 999 and takes the 17 m² summed over the orientations.
        a.GroesseSetzen(Huellbauteil.Fenster, 999);
        a.KennwertSetzen(Huellbauteil.PsiWandDach, 0.1);
        a.GroesseSetzen(Huellbauteil.PsiWandDach, 40);

        Assert.Equal(Enum.GetValues<Huellbauteil>(), a.Huellzeilen.Select(z => z.Bauteil));
        Assert.Equal(17, a.Huellzeilen[1].Groesse);
        // HT adds U times size per row: 0.3·100 + 1.0·17 + 0.1·40 = 51.
        Assert.Equal(30 + 17 + 4, a.HT, 6);
    }

    [Fact]
    public void Lueftungsleitwert_braucht_Flaeche_und_Hoehe_und_nimmt_den_wirksamen_Luftwechsel()
    {
        var a = new GebaeudeArbeitsstand();
        a.Stand.WohnflaecheGesamt = 100;
        // Without a room height there is no volume, so HVe is 0.
        Assert.Equal(0, a.HVe);
        a.Stand.Raumhoehe = 2.5;
        // The volume is 100·2.5 = 250 m³; with no rate entered 0.7 applies, so 0.34·0.7·250 =
        // 59.5.
        Assert.Equal(0.34 * 0.7 * 250, a.HVe, 6);
        a.Stand.Luftwechselrate = 1.0;
        // An entered rate of 1.0 replaces it: 0.34·250 = 85.
        Assert.Equal(0.34 * 250, a.HVe, 6);
    }

    [Fact]
    public void Randbedingung_und_Rechenweg_folgen_dem_Listenplatz()
    {
        var a = new GebaeudeArbeitsstand();
        // Index 0 is the starting boundary, and with it the ground preset takes effect.
        Assert.Equal(0, a.Randindex);
        Assert.True(a.ErdreichVorgabeWirkt);
        a.RandbedingungWaehlen(1);
        Assert.Equal("KELLER", a.Stand.GrundflaecheRandbedingung);
        Assert.False(a.ErdreichVorgabeWirkt);
        // An index past the list is ignored and the previous choice stays.
        a.RandbedingungWaehlen(7);
        Assert.Equal(1, a.Randindex);

        // With no method chosen VDI 6007 applies; null stores TAGESBILANZ rather than clearing the
        // field.
        Assert.True(a.IstVdi6007);
        a.RechenwegWaehlen(1);
        Assert.False(a.IstVdi6007);
        a.RechenwegWaehlen(null);
        Assert.Equal("TAGESBILANZ", a.Stand.Rechenweg);
        a.RechenwegWaehlen(0);
        Assert.True(a.IstVdi6007);
    }

    [Fact]
    public void Fehlermeldung_setzt_und_loescht_das_Feld()
    {
        var a = new GebaeudeArbeitsstand();
        // FehlerMelden takes a field name and whether that field is now in error.
        a.FehlerMelden(("Raumhöhe", true));
        Assert.Contains("Raumhöhe", a.Fehlerfelder);
        a.FehlerMelden(("Raumhöhe", false));
        Assert.Empty(a.Fehlerfelder);
    }

    [Fact]
    public void Energiestandard_wird_nach_Listenplatz_gewaehlt_und_ein_fremder_bleibt_sichtbar()
    {
        var arbeit = new GebaeudeArbeitsstand();
        // A null standard has no index and adds no extra entry.
        Assert.Null(arbeit.EnergiestandardIndex);
        Assert.DoesNotContain(arbeit.Energiestandardeintraege(), e => e.Item1 == -1);

        arbeit.Stand.Energiestandard = "EnEV 2014";
        Assert.Equal(1, arbeit.EnergiestandardIndex);

        arbeit.Stand.Energiestandard = "KfW 55";
        // A label the list does not hold gets index -1 and is shown as an extra first entry;
        // choosing -1 keeps it.
        Assert.Equal(-1, arbeit.EnergiestandardIndex);
        Assert.Equal((-1, "KfW 55"), arbeit.Energiestandardeintraege()[0]);
        arbeit.EnergiestandardWaehlen(-1);
        Assert.Equal("KfW 55", arbeit.Stand.Energiestandard);

        arbeit.EnergiestandardWaehlen(3);
        // Index 3 stores the key GEG2020 while the list shows GEG 2020; choosing null clears the
        // field.
        Assert.Equal("GEG2020", arbeit.Stand.Energiestandard);
        Assert.Equal("GEG 2020", arbeit.Energiestandardeintraege()[3].Item2);
        arbeit.EnergiestandardWaehlen(null);
        Assert.Null(arbeit.Stand.Energiestandard);
    }
}
