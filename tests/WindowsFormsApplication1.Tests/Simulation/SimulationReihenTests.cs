/*
 * Each test builds a fresh database through TestDatenbank and a project helper from another test
 * class, runs one simulation year and reads the hourly series back with ReihenLesen, keyed by
 * series name. The annual sum of each series is checked against the matching column of the stored
 * result tables. The page data built from the same run is then checked, with the heat, electricity
 * and cooling profiles, self-sufficiency and CO₂ savings, and so are the charts that
 * Ergebnisbilder draws from it. The id returned by Rechnen keys both the series and the result
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Bunit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Stundenreihen des Laufs (<c>Tab_ErgebnisReihe</c>) und die Gänge der Ergebnisseite, die
/// aus ihnen geladen werden: Wärmegang, Energiebezug, Autarkie und ihre CO₂-Ersparnis.
/// </summary>
[Collection("Datenbank")]
public class SimulationReihenTests
{
    private static void Sql(string sql, params object[] werte) =>
        DataRepository.ExecuteNonQuery(sql, werte.Select((w, i) => new DbParam("@p" + i, w)).ToArray());

    /// <summary>
    /// Only the result id is bound; the table and column names are pasted into the SQL, so they
    /// must be exact quoted identifiers.
    /// </summary>
    private static double Spalte(string tabelle, string spalte, int id) => Convert.ToDouble(DataRepository.ExecuteScalar(
        "SELECT \"" + spalte + "\" FROM \"" + tabelle + "\" WHERE \"ID_Ergebnis\" = ?", new DbParam("@e", id)));

    [Fact]
    public void Lauf_schreibt_die_Stundenreihen_mit_den_Jahreswerten_und_Laden_fuellt_die_Gaenge()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        // The returned result id is the key for ReihenLesen and for every Spalte lookup below.
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);

        // Series names encode their kind and, for producers, the plant id, e.g.
        // "ERZEUGER:HEIZKESSEL:11"; ToDictionary throws if a name occurs twice.
        var reihen = SimulationControl.ReihenLesen(id).ToDictionary(r => r.Reihe, r => r.Werte);
        Assert.All(reihen.Values, w => Assert.Equal(8760, w.Length));
        // Hourly values are kWh, so the 8760 values summed and divided by 1000 give MWh, the unit
        // of the stored columns, compared to 6 decimals.
        double Mwh(string reihe) => reihen[reihe].Sum() / 1000.0;
        Assert.Equal(Spalte("Tab_ErgebnisEnergiebedarf", "Waermebedarf_Heizung", id), Mwh("BEDARF:0"), 6);
        Assert.Equal(Spalte("Tab_ErgebnisEnergiebedarf", "Waermebedarf_Brauchwasser", id), Mwh("BEDARF:1"), 6);
        // The project has only heating and hot water demand, so only the series 0 and 1 exist.
        Assert.False(reihen.ContainsKey("BEDARF:2"));
        Assert.Equal(Spalte("Tab_ErgebnisEnergiebedarf", "Waermerestbedarf", id), Mwh("UNGEDECKT"), 6);
        Assert.Equal(Spalte("Tab_ErgebnisWaermepumpeModul", "Waermeproduktion", id), Mwh("ERZEUGER:WAERMEPUMPE:10"), 6);
        Assert.Equal(Spalte("Tab_ErgebnisWaermepumpeModul", "Heizstab", id), Mwh("ERZEUGERSTROM:HEIZSTAB:10"), 6);
        Assert.Equal(Spalte("Tab_ErgebnisHeizkesselModul", "Waermeproduktion", id), Mwh("ERZEUGER:HEIZKESSEL:11"), 6);
        // Energiebezug: Gas (Art 1) ist der Brennstoff des Kessels, Strom (Art 13) der von Wärmepumpe und Heizstab.
        Assert.Equal(Spalte("Tab_ErgebnisHeizkesselModul", "Brennstoffverbrauch", id), Mwh("BEZUG:1"), 6);
        // The electricity purchase is the sum of the two producer electricity series, heat pump
        // and heating rod.
        Assert.Equal(Mwh("ERZEUGERSTROM:WAERMEPUMPE:10") + Mwh("ERZEUGERSTROM:HEIZSTAB:10"), Mwh("BEZUG:13"), 6);
        Assert.Equal(Spalte("Tab_ErgebnisEnergiebedarf", "Strombedarf_Bilanz", id), Mwh("STROM:BEDARF"), 6);
        Assert.Equal(Spalte("Tab_ErgebnisEnergiebedarf", "Stromrestbedarf", id), Mwh("STROM:NETZBEZUG"), 6);

        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        var w = d.Waermegang;
        // The order is heat pump, heating rod, boiler and then the uncovered rest; the heating rod
        // has its own entry under the heat pump's plant id 10.
        Assert.Equal(new[] { "ERZEUGER:WAERMEPUMPE:10", "ERZEUGER:HEIZSTAB:10", "ERZEUGER:HEIZKESSEL:11", "UNGEDECKT" },
            w.Erzeuger.Select(r => r.Schluessel));
        Assert.All(w.Erzeuger, r => Assert.True(r.Vorhanden));
        Assert.Equal("WP", w.Erzeuger[0].Text);
        // Three demand entries, one more than the two BEDARF series written by the run.
        Assert.Equal(new[] { -1, 0, 1 }, w.Bedarfsarten.Select(b => b.StatusKey));
        Assert.Equal(2, w.Bezugsposten.Count);
        Assert.NotEqual("", w.Bezugsname);
        Assert.Single(d.Stromgang.Bezugsposten);
        // Der Wärmegang zeigt die Erzeuger zur Wahl, anfangs alle gewählt.
        using (var ctx = new BunitContext())
        {
            // Loose mode answers JavaScript calls without setup, and KeineHilfe fills the help
            // service, so the profile tab can render without a browser.
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
            var gang = ProjektDatenquelleKatalogGabenTests.Zeigen<WaermegangReiter>(ctx, new Dictionary<string, object?>
            {
                [nameof(WaermegangReiter.Daten)] = w,
                [nameof(WaermegangReiter.Gedaechtnis)] = new Ganglinienstand(),
            });
            // Right after rendering, the selection equals every producer key in the page data's
            // order.
            Assert.Equal(w.Erzeuger.Select(r => r.Schluessel), gang.Instance.GewaehlteErzeuger);
            Assert.Contains("WP", gang.Markup);
        }
        // Ohne PV und Solarthermie: kein Eigenverbrauch, keine Monatsdeckung, keine CO₂-Ersparnis.
        var a = d.Autarkie;
        // 183960 kWh over 8760 hours is 21 kWh of heat demand in every hour.
        Assert.Equal(183960.0, a.WaermebedarfKwh, 3);
        Assert.Equal(new[] { "STROMBEDARF", "NETZBEZUG" }, a.StromLastgangReihen.Where(r => r.Vorhanden).Select(r => r.Schluessel));
        Assert.Empty(a.DeckungMonatProzent);
        Assert.False(a.ZeigtCo2Herleitung);
        Assert.Equal(0.0, a.Co2ErsparnisKg);
    }

    [Fact]
    public void Co2_Ersparnis_des_PV_Eigenverbrauchs_mit_Katalogfaktor_sonst_mit_der_Vorgabe()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        // 10 kWp bei 1000 W/m² um 12 Uhr.
        Sql("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 = 12 THEN 1000 ELSE 0 END");
        Sql("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Leistung\") VALUES (6, 1, 250)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (12, 1, 3, 'PV', 6, 40)");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var a = ProjektDatenquelle.ErgebnisDatenLaden(1).Autarkie;
        Assert.Contains(a.StromLastgangReihen, r => r.Schluessel == "EIGENVERBRAUCH" && r.Vorhanden);
        Assert.True(a.EigenverbrauchKwh > 0);
        // Without solar thermal there is no heat-side saving.
        Assert.Null(a.Co2Waerme);
        // No CO₂ value is maintained for the project's electricity carrier, so the factor is the
        // default 435 g/kWh at level EBENE_VORGABE.
        Assert.Equal((a.EigenverbrauchKwh, 435.0, Emissionsquelle.EBENE_VORGABE), (a.Co2Strom.MengeKwh, a.Co2Strom.FaktorGKwh, a.Co2Strom.Herkunft));
        // Grams per kWh divided by 1000 gives kg, e.g. 100 kWh × 0.435 = 43.5 kg.
        Assert.Equal(a.EigenverbrauchKwh * 0.435, a.Co2ErsparnisKg, 6);

        // Die Autarkie mit anderer Speicherkapazität braucht einen Stromspeicher im Projekt; er
        // nimmt aus dem Netzbezug, was er entlädt, die direkte Nutzung bleibt.
        Assert.Null(ProjektDatenquelle.AutarkieMitSpeicher(1, 10));
        // A battery of 10 kWh and 5 kW, linked as plant 13 with type 4.
        Sql("INSERT INTO \"Tab_Stromspeicher\" (\"ID\", \"ID_Projekt\", \"Energie\", \"Leistung\") VALUES (8, 1, 10, 5)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_SP\") VALUES (13, 1, 4, 'Akku', 8)");
        // A capacity of 0 reproduces the grid draw of the run itself.
        Assert.Equal(a.NetzbezugKwh, ProjektDatenquelle.AutarkieMitSpeicher(1, 0).NetzbezugKwh, 6);
        var mit = ProjektDatenquelle.AutarkieMitSpeicher(1, 20);
        Assert.Equal(20.0, mit.SpeicherKwh);
        Assert.True(mit.SpeichernutzenKwh > 0 && mit.AutarkiePvProzent > a.AutarkiePvProzent);
        // The grid draw without storage splits exactly into the remaining draw and what the
        // storage supplies.
        Assert.Equal(a.NetzbezugKwh, mit.NetzbezugKwh + mit.SpeichernutzenKwh, 6);
        Assert.Equal(mit.EigenverbrauchKwh * 0.435, mit.Co2ErsparnisKg, 6);

        // Der Stromträger des Projekts mit gepflegtem CO₂-Wert 300 g/kWh.
        Sql("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"pricing_model\") VALUES (1, 'Netzstrom', 'ELECTRICITY')");
        // The project points to carrier 1, whose active CO₂ emission value of 300 g/kWh is stored
        // next.
        Sql("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (1, 1)");
        Sql("INSERT INTO \"emissionsart\" (\"id\", \"kuerzel\", \"einheit\") VALUES (1, 'CO2', 'g/kWh')");
        Sql("INSERT INTO \"emissionswert\" (\"emissionsart_id\", \"carrier_id\", \"wert\", \"ist_aktiv\") VALUES (1, 1, 300, 1)");
        a = ProjektDatenquelle.ErgebnisDatenLaden(1).Autarkie;
        // With a maintained value, the source is the carrier's name and the fallback text stays
        // empty.
        Assert.Equal((300.0, "Netzstrom", ""), (a.Co2Strom.FaktorGKwh, a.Co2Strom.Herkunft, a.Co2Strom.Rueckfall));
        // 300 g/kWh becomes 0.3 kg per kWh of own use.
        Assert.Equal(a.EigenverbrauchKwh * 0.3, a.Co2ErsparnisKg, 6);
    }

    [Fact]
    public void Reihen_der_Solarthermie_mit_den_Jahreswerten_schliessen_den_Waermegang_und_er_wird_gezeichnet()
    {
        using var db = new TestDatenbank();
        SimulationSolarTests.ProjektAnlegen();
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var reihen = SimulationControl.ReihenLesen(id).ToDictionary(r => r.Reihe, r => r.Werte);
        double Mwh(string reihe) => reihen[reihe].Sum() / 1000.0;
        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        // Die Aufteilung der Solarthermie steht auf zwei Stellen gerundet (Schritt 257).
        Assert.InRange(Mwh("ERZEUGER:SOLARTHERMIE:20") - d.Solarthermie.DirektMwh, -0.006, 0.006);
        Assert.Equal(d.Solarthermie.UeberschussMwh, Mwh("UEBERSCHUSS"), 6);
        // The buffer's discharge is written as the series named after the buffer id 9.
        Assert.Equal(d.Waermepumpe.Puffer.Single().EntladungKwh / 1000, Mwh("SPEICHER:9"), 6);
        // Je Stunde: Solar direkt + Puffer + Kaskade + Rest = Bedarf.
        var deckung = reihen.Where(r => r.Key.StartsWith("ERZEUGER:") || r.Key.StartsWith("SPEICHER:") || r.Key == "UNGEDECKT").Select(r => r.Value).ToList();
        var bedarf = reihen.Where(r => r.Key.StartsWith("BEDARF:")).Select(r => r.Value).ToList();
        for (int h = 0; h < 8760; h++) Assert.Equal(bedarf.Sum(b => b[h]), deckung.Sum(x => x[h]), 6);

        var w = d.Waermegang;
        Assert.Contains(w.Erzeuger, r => r.Schluessel == "ERZEUGER:SOLARTHERMIE:20" && r.Text == "Dach");
        Assert.Equal("Puffer", Assert.Single(w.Speicher).Text);
        Assert.True(w.MitUeberschuss);
        Assert.Contains(d.Autarkie.DeckungMonatProzent, p => p > 0);

        var bild = ProjektDatenquelle.Ergebnisbilder(1);
        // Only the listed keys are drawn, so the heat pump, though present in the data, yields no
        // series.
        var jahr = bild(new Bildauftrag("WAERMEGANG", false, -1, new[] { "ERZEUGER:SOLARTHERMIE:20", "SPEICHER:9", "WAERMEBEDARF" }));
        Assert.Contains(jahr.Reihen, r => r.Name == "Dach");
        Assert.Contains(jahr.Reihen, r => r.Name == "Puffer");
        Assert.DoesNotContain(jahr.Reihen, r => r.Name == "WP");
        Assert.NotNull(bild(new Bildauftrag("WAERMEGANG_MONATE", false, 0, null, 0, false, Bildauftrag.GROESSE_DECKUNG)));
        Assert.NotNull(bild(new Bildauftrag("SOLAR_MONATE")));
        // The project has no cooling, so a cooling chart request returns null.
        Assert.Null(bild(new Bildauftrag("KAELTEGANG")));
    }

    [Fact]
    public void Reihen_der_Kaelte_mit_den_Jahreswerten_fuellen_den_Kaeltegang_und_er_wird_gezeichnet()
    {
        using var db = new TestDatenbank();
        SimulationKaelteTests.KaelteAnlegen();
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var reihen = SimulationControl.ReihenLesen(id).ToDictionary(r => r.Reihe, r => r.Werte);
        double Mwh(string reihe) => reihen[reihe].Sum() / 1000.0;
        Assert.Equal(Spalte("Tab_ErgebnisEnergiebedarf", "Kaeltebedarf_Gesamt", id), Mwh("KAELTE:BEDARF"), 6);
        Assert.Equal(Spalte("Tab_ErgebnisEnergiebedarf", "Kaelterestbedarf", id), Mwh("KAELTE:UNGEDECKT"), 6);
        var k = ProjektDatenquelle.ErgebnisDatenLaden(1).Kaelteanlage;
        // Die Maschinen in der Kältefolge: B, dann A.
        for (int i = 0; i < 2; i++)
        {
            // Indices follow the cooling order, so index 0 is machine B and index 1 machine A.
            Assert.Equal(k.Erzeuger[i].KaelteMwh, Mwh("KAELTE:MASCHINE:" + i), 6);
            Assert.Equal(k.Erzeuger[i].StromMwh, Mwh("KAELTE:STROM:" + i), 6);
            Assert.Equal(k.DeckungJeErzeuger[i].Mwh, k.DeckungJeErzeuger[i].Kwh.Sum() / 1000, 6);
        }

        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        // Posten and names share positions: KAELTEMASCHINE_0 is "KM B".
        Assert.Equal(new[] { "KAELTEMASCHINE_0", "KAELTEMASCHINE_1", "UNGEDECKT" }, d.KaeltegangDeckungsposten);
        Assert.Equal(new[] { "KM B", "KM A" }, d.KaeltegangDeckungsnamen.Take(2));
        Assert.Equal(new[] { "KM B", "KM A" }, d.KaeltegangBezugsposten);
        Assert.Equal(d.Kaelteanlage.KaeltestromMwh, d.Kaelteanlage.Strombezug.Sum(p => p.Kwh.Sum()) / 1000, 6);
        // The hours counted as having cooling demand are those with a positive value in the demand
        // series.
        Assert.Equal(reihen["KAELTE:BEDARF"].Count(x => x > 0), d.Bedarf.Kaelte.StundenMitKuehlbedarf);

        var bild = ProjektDatenquelle.Ergebnisbilder(1);
        // Only machine 1, "KM A", and the total line are requested, so "KM B" must be missing.
        var jahr = bild(new Bildauftrag("KAELTEGANG", false, -1, new[] { "KAELTEMASCHINE_1", Simulationsbilder.REIHE_SUMME }));
        Assert.Contains(jahr.Reihen, r => r.Name == "KM A");
        Assert.DoesNotContain(jahr.Reihen, r => r.Name == "KM B");
        Assert.NotNull(bild(new Bildauftrag("KAELTEGANG_MONATE", true, -1, null, 0, true, Bildauftrag.GROESSE_BEZUG)));
        // Die Verbraucher des Stromgangs mit dem Kältestrom erreichen den Strombedarf in jeder Stunde.
        Assert.True(d.Stromgang.Reihen.Single(r => r.Schluessel == "KAELTE_ZENTRAL").Vorhanden);
        var strom = bild(new Bildauftrag("STROMGANG", false, -1, null, 0, false, Bildauftrag.GROESSE_VERBRAUCHER));
        // The last stacked series is taken as the top of the consumer stack, whose height must
        // equal the electricity demand in every hour.
        double[] stapel = strom.Reihen.Last(r => r.Art == Zeichnung.Reihenart.Stapeln).Werte;
        Assert.All(Enumerable.Range(0, 8760), h => Assert.Equal(reihen["STROM:BEDARF"][h], stapel[h], 9));
    }
}
