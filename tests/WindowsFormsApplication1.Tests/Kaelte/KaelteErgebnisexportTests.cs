/*
 * Tests what the cold result export writes: the series files, chosen by which decentral data
 * exist, and the scalar keys with their totals, peak and EER. It also checks how a cascade sums
 * its generators, counts cooling days and yields the coverage percentage. The last test checks
 * when a chiller model's integrated free cooling becomes active, and the capacity and temperature
 * limit derived for it.
 */
using System.Linq;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class KaelteErgebnisexportTests
{
    [Fact]
    public void Dezentrale_Summen_Spitze_und_EER_gehen_mit_ihren_Reihen_in_den_Export()
    {
        var k = new SimulationKaeltebedarf
        {
            Gerechnet = true,
            MitDezentral = true,
            Kaeltebedarf = new[] { 3000.0, 1000.0, double.NaN },
            Kaeltebedarf_Dezentral = new[] { 2000.0, -5.0, 1000.0 },
            Strom_Dezentral = new[] { 500.0, 0.0, 250.0 },
            Kaeltebedarf_Kopplung = new[] { 400.0, 100.0, 0.0 },
        };
        k.DezentraleZeilen.Add(new SimulationKaeltebedarf.DezentraleZeile { StromKwh = 750, NetzbezugKwh = 700, Kuehltraeger = 4, EigenerZaehler = true });

        // Both decentral files join the base file because the decentral total is positive and
        // decentral electricity exists.
        Assert.Equal(new[] { KaelteErgebnisexport.DATEI, KaelteErgebnisexport.DATEI_DEZENTRAL, KaelteErgebnisexport.DATEI_STROM_DEZENTRAL },
            KaelteErgebnisexport.Reihen(k).Select(r => r.Key));
        // Skalare yields key/value pairs; the dictionary allows lookup by key.
        var s = KaelteErgebnisexport.Skalare(k).ToDictionary(p => p.Key, p => p.Value);
        // Negative and NaN hours count 0; the EER is cold over electricity, 3 MWh / 0.75 MWh.
        Assert.Equal((3.0, 2000.0, 0.75, 4.0), (s["Kaelte.DezentralMwh"], s["Kaelte.DezentralSpitzeKw"], s["Kaelte.DezentralStromMwh"], s["Kaelte.DezentralJahresEer"]));
        // Coupling 400 + 100 + 0 = 500 kWh = 0.5 MWh.
        Assert.Equal(0.5, s["Kaelte.KopplungMwh"]);
        // Row fields go out under indexed keys, and the boolean EigenerZaehler as 1.0.
        Assert.Equal((4.0, 1.0), (s["KaelteDezentral[0].Kuehltraeger"], s["KaelteDezentral[0].EigenerZaehler"]));
        Assert.False(s.ContainsKey("Kaelte.ProfilMwh"));

        // Without electricity the EER is 0, and without a positive decentral total no decentral files are written.
        var ohne = new SimulationKaeltebedarf { Gerechnet = true, MitDezentral = true, Kaeltebedarf = new[] { 1.0 } };
        Assert.Equal(0.0, ohne.Jahres_EER_Dezentral);
        // Only the base file remains.
        Assert.Single(KaelteErgebnisexport.Reihen(ohne));
    }

    [Fact]
    public void Kaskade_summiert_ihre_Erzeuger_und_zaehlt_Kuehltage()
    {
        var a = new Kaelteerzeuger { KaelteGesamtKwh = 600, StromGesamtKwh = 200, HilfsstromGesamtKwh = 10 };
        var b = new Kaelteerzeuger { KaelteGesamtKwh = 300, StromGesamtKwh = 100, HilfsstromGesamtKwh = 5 };
        // Hours 1 and 23 fall on day 0, hour 24 on day 1 and hour 8759 on day 364, so there are 3
        // distinct cooling days.
        a.Kaelte_stuendlich[1] = 1; a.Kaelte_stuendlich[23] = 1; b.Kaelte_stuendlich[24] = 1; b.Kaelte_stuendlich[8759] = 1;
        var kas = new Kaeltekaskade();
        kas.Erzeuger.Add(a);
        kas.Erzeuger.Add(b);

        // EER 900 / 300 = 3 uses compressor electricity only; the auxiliary 15 kWh is summed
        // separately.
        Assert.Equal((900.0, 300.0, 15.0, 3.0, 3), (kas.DeckungGesamtKwh, kas.StromGesamtKwh, kas.HilfsstromGesamtKwh, kas.EerJahreswert, kas.AnzahlKuehltage));
        // The cascade covers 900 of the 1200 kWh left to it after the decentral share.
        var k = new SimulationKaeltebedarf { Kaskade = kas, MitDezentral = true, Kaeltebedarf = new[] { 1000.0, 500.0 }, Kaeltebedarf_Dezentral = new[] { 300.0, 0.0 } };
        // Demand 1000 + 500 = 1500 minus decentral 300 leaves 1200 kWh; 900 / 1200 = 75 %.
        Assert.Equal(75.0, SimulationRunner.DeckungKuehlkanalProzent(k), 9);
    }

    [Fact]
    public void Integrierte_Freikuehlung_gilt_mit_einem_Wert_des_Datenblatts()
    {
        // Without a free-cooling auxiliary power, free cooling stays off and its limit temperature
        // is NaN.
        var ohne = Kaeltemaschine.AusModell(new KaeltemaschineModel { Nennkaelteleistung_kW = 400, Kuehl_Vorlauf = 6 }, out _);
        Assert.False(ohne.IntegrierteFreikuehlungWirksam);
        Assert.True(double.IsNaN(ohne.FkIntegriertGrenzeC));

        // Without a datasheet point the capacity follows the rating over spread + 8 K: 400 / 13.
        var mit = Kaeltemaschine.AusModell(new KaeltemaschineModel { Nennkaelteleistung_kW = 400, Kuehl_Vorlauf = 6, Freikuehlung_Hilfsstrom_kW = 2 }, out _);
        // Only Freikuehlung_Hilfsstrom_kW differs from the first model, and it switches integrated
        // free cooling on.
        Assert.True(mit.IntegrierteFreikuehlungWirksam);
        Assert.Equal(400 / 13.0, mit.FkIntegriertKJeMaschine, 9);
        // Full load is covered below 6 + 5 − 400 / (400/13) = −2 °C.
        Assert.Equal(-2.0, mit.FkIntegriertGrenzeC, 9);
    }
}
