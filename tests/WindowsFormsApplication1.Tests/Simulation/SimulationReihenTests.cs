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

    private static double Spalte(string tabelle, string spalte, int id) => Convert.ToDouble(DataRepository.ExecuteScalar(
        "SELECT \"" + spalte + "\" FROM \"" + tabelle + "\" WHERE \"ID_Ergebnis\" = ?", new DbParam("@e", id)));

    [Fact]
    public void Lauf_schreibt_die_Stundenreihen_mit_den_Jahreswerten_und_Laden_fuellt_die_Gaenge()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var reihen = SimulationControl.ReihenLesen(id).ToDictionary(r => r.Reihe, r => r.Werte);
        Assert.All(reihen.Values, w => Assert.Equal(8760, w.Length));
        double Mwh(string reihe) => reihen[reihe].Sum() / 1000.0;
        Assert.Equal(Spalte("Tab_ErgebnisEnergiebedarf", "Waermebedarf_Heizung", id), Mwh("BEDARF:0"), 6);
        Assert.Equal(Spalte("Tab_ErgebnisEnergiebedarf", "Waermebedarf_Brauchwasser", id), Mwh("BEDARF:1"), 6);
        Assert.False(reihen.ContainsKey("BEDARF:2"));
        Assert.Equal(Spalte("Tab_ErgebnisEnergiebedarf", "Waermerestbedarf", id), Mwh("UNGEDECKT"), 6);
        Assert.Equal(Spalte("Tab_ErgebnisWaermepumpeModul", "Waermeproduktion", id), Mwh("ERZEUGER:WAERMEPUMPE:10"), 6);
        Assert.Equal(Spalte("Tab_ErgebnisWaermepumpeModul", "Heizstab", id), Mwh("ERZEUGERSTROM:HEIZSTAB:10"), 6);
        Assert.Equal(Spalte("Tab_ErgebnisHeizkesselModul", "Waermeproduktion", id), Mwh("ERZEUGER:HEIZKESSEL:11"), 6);
        // Energiebezug: Gas (Art 1) ist der Brennstoff des Kessels, Strom (Art 13) der von Wärmepumpe und Heizstab.
        Assert.Equal(Spalte("Tab_ErgebnisHeizkesselModul", "Brennstoffverbrauch", id), Mwh("BEZUG:1"), 6);
        Assert.Equal(Mwh("ERZEUGERSTROM:WAERMEPUMPE:10") + Mwh("ERZEUGERSTROM:HEIZSTAB:10"), Mwh("BEZUG:13"), 6);
        Assert.Equal(Spalte("Tab_ErgebnisEnergiebedarf", "Strombedarf_Gesamt", id), Mwh("STROM:BEDARF"), 6);
        Assert.Equal(Spalte("Tab_ErgebnisEnergiebedarf", "Stromrestbedarf", id), Mwh("STROM:NETZBEZUG"), 6);

        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        var w = d.Waermegang;
        Assert.Equal(new[] { "ERZEUGER:WAERMEPUMPE:10", "ERZEUGER:HEIZSTAB:10", "ERZEUGER:HEIZKESSEL:11", "UNGEDECKT" },
            w.Erzeuger.Select(r => r.Schluessel));
        Assert.All(w.Erzeuger, r => Assert.True(r.Vorhanden));
        Assert.Equal("WP", w.Erzeuger[0].Text);
        Assert.Equal(new[] { -1, 0, 1 }, w.Bedarfsarten.Select(b => b.StatusKey));
        Assert.Equal(2, w.Bezugsposten.Count);
        Assert.NotEqual("", w.Bezugsname);
        Assert.Single(d.Stromgang.Bezugsposten);
        // Der Wärmegang zeigt die Erzeuger zur Wahl, anfangs alle gewählt.
        using (var ctx = new BunitContext())
        {
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
            var gang = ProjektDatenquelleKatalogGabenTests.Zeigen<WaermegangReiter>(ctx, new Dictionary<string, object?>
            {
                [nameof(WaermegangReiter.Daten)] = w,
                [nameof(WaermegangReiter.Gedaechtnis)] = new Ganglinienstand(),
            });
            Assert.Equal(w.Erzeuger.Select(r => r.Schluessel), gang.Instance.GewaehlteErzeuger);
            Assert.Contains("WP", gang.Markup);
        }
        // Ohne PV und Solarthermie: kein Eigenverbrauch, keine Monatsdeckung, keine CO₂-Ersparnis.
        var a = d.Autarkie;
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
        Assert.Null(a.Co2Waerme);
        Assert.Equal((a.EigenverbrauchKwh, 435.0, Emissionsquelle.EBENE_VORGABE), (a.Co2Strom.MengeKwh, a.Co2Strom.FaktorGKwh, a.Co2Strom.Herkunft));
        Assert.Equal(a.EigenverbrauchKwh * 0.435, a.Co2ErsparnisKg, 6);

        // Der Stromträger des Projekts mit gepflegtem CO₂-Wert 300 g/kWh.
        Sql("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"pricing_model\") VALUES (1, 'Netzstrom', 'ELECTRICITY')");
        Sql("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (1, 1)");
        Sql("INSERT INTO \"emissionsart\" (\"id\", \"kuerzel\", \"einheit\") VALUES (1, 'CO2', 'g/kWh')");
        Sql("INSERT INTO \"emissionswert\" (\"emissionsart_id\", \"carrier_id\", \"wert\", \"ist_aktiv\") VALUES (1, 1, 300, 1)");
        a = ProjektDatenquelle.ErgebnisDatenLaden(1).Autarkie;
        Assert.Equal((300.0, "Netzstrom", ""), (a.Co2Strom.FaktorGKwh, a.Co2Strom.Herkunft, a.Co2Strom.Rueckfall));
        Assert.Equal(a.EigenverbrauchKwh * 0.3, a.Co2ErsparnisKg, 6);
    }
}
