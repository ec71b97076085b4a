using System;
using System.Linq;
using System.Threading;
using Bunit;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Simulation;
using Microsoft.Extensions.DependencyInjection;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Das BHKW im Lauf nach seiner Kennlinie: Teillast, Takten unter 50 % mit Anfahrverlust, Ladung und Deckung über den
/// Puffer und die Überschusswärme der Stromführung; der Reiter BHKW zeigt, was daraus wird.
/// </summary>
[Collection("Datenbank")]
public class BhkwbetriebTests
{
    private static void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);

    /// <summary>Das Projekt der Jahreslauftests mit dem BHKW 7 kW el. / 11 kW th., η 0,35 / 0,55, bei 50 % 0,30 / 0,58.</summary>
    private static void Anlegen(string kaskade1, string kaskade2)
    {
        SimulationsjahrTests.ProjektAnlegen(kaskade1, kaskade2);
        SchemaMigration.Ausfuehren();
        Sql("DELETE FROM \"Z_Projekt_Brauchwasser\"");
        Sql("INSERT INTO \"Tab_BHKW\" (\"ID\", \"ID_Projekt\", \"Ptherm\", \"Pel\", \"Brennstoff\", \"Wirkungsgrad\", \"Wirkungsgrad_el\", \"Wirkungsgrad_th\", "
            + "\"Wirkungsgrad_el_Teillast50\", \"Wirkungsgrad_th_Teillast50\", \"Anfahrverlust_kWh\", \"Mindestlaufzeit_min\") VALUES (7, 1, 11, 7, '1', 0.9, 0.35, 0.55, 0.3, 0.58, 1, 30)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_BHKW\") VALUES (12, 1, 11, 'BHKW', 1, 7)");
    }

    /// <summary>
    /// Das BHKW allein nach seinen beiden Kennlinien: bis Juni 8,8 kWh Wärme je Stunde (80 % Last: ηth = 0,58 − 0,03 · 30/50
    /// = 0,562, ηel = 0,30 + 0,05 · 30/50 = 0,33; Brennstoff 8,8/0,562, Strom das 0,33-fache), danach 2,2 kWh (20 %: es taktet
    /// bei 50 % mit 0,58/0,30, ein Start zu 1,75 kWh Strom, Anfahrverlust 1 kWh).
    /// </summary>
    [Fact]
    public void Das_BHKW_brennt_nach_Teillastkennlinie_taktet_mit_Anfahrverlust_und_der_Reiter_zeigt_es_je_Modul()
    {
        using var db = new TestDatenbank();
        Anlegen("BHKW", "");
        Sql("UPDATE \"Tab_WaermebedarfDaten\" SET \"Wert\" = CASE WHEN \"Stunde\" <= 4380 THEN 4.4 ELSE 1.1 END");
        // Ohne untere Leistungsgrenze (Projektwert 0) läuft es auch bei 20 %.
        Sql("UPDATE \"Tab_Einstellungen\" SET \"Leistungsgrenze\" = 0");

        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);

        double[] brennstoff = SimulationControl.ReihenLesen(id).Single(r => r.Reihe.StartsWith(SimulationControl.REIHE_ERZEUGERBRENNSTOFF + "BHKW_WAERME", StringComparison.Ordinal)).Werte;
        Assert.Equal(8.8 / 0.562, brennstoff[0], 9);
        Assert.Equal(2.2 / 0.58 + 1, brennstoff[5000], 9);
        double jahr = 4380 * (8.8 / 0.562) + 4380 * (2.2 / 0.58 + 1);
        Assert.Equal(jahr / 1000, d.BhkwBrennstoffe.Sum(z => z.Wert), 6);
        Assert.Equal(4380 * (8.8 / 0.562 * 0.33 + 2.2 / 0.58 * 0.3) / 1000, d.Bhkw.StromproduktionMwh, 6);

        var modul = d.Bhkw.Module.Single();
        Assert.True(modul.MitKennlinie && modul.MitTakten);
        Assert.Equal(4380 * (8.8 / 0.562 * (1 - 0.892 / 0.9) + 2.2 / 0.58 * (1 - 0.88 / 0.9)), modul.TeillastMehrbrennstoffKwh, 6);
        Assert.Equal(4380, modul.Starts);
        Assert.Equal(4380.0, modul.AnfahrverlustKwh, 9);
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        string markup = ctx.Render<BhkwReiter>(p => p.Add(r => r.Daten, d.Bhkw)).Markup;
        foreach (string text in new[] { Resource.SIM_SPALTE_TEILLAST_MEHRBRENNSTOFF, Resource.SIM_SPALTE_STARTS, Resource.SIM_SPALTE_ANFAHRVERLUST,
                     modul.TeillastMehrbrennstoffKwh.ToString("N0"), 4380.ToString("N0") })
            Assert.Contains(text, markup);
    }

    /// <summary>
    /// Untere Leistungsgrenze 60 %, vor 6,05 kWh Wärme je Stunde (55 %): mit Anfahrverlust und Mindestlaufzeit taktet das BHKW
    /// an seiner Grenze (ηth 0,58 − 0,03 · 10/50 = 0,574, ηel 0,31; Strom 6,05/0,574 · 0,31 = 3,27 kWh, zwei Starts zu
    /// 4,2 kW · 30 min = 2,1 kWh), statt auszubleiben; bisher lief es unter einer Grenze über 50 % ohne Start durch.
    /// </summary>
    [Fact]
    public void Mit_Anfahrverlust_taktet_das_BHKW_unter_seiner_Untergrenze()
    {
        using var db = new TestDatenbank();
        Anlegen("BHKW", "");
        Sql("UPDATE \"Tab_WaermebedarfDaten\" SET \"Wert\" = 3.025");
        Sql("UPDATE \"Tab_BHKW\" SET \"Grenzleistung\" = 60");

        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);

        double[] brennstoff = SimulationControl.ReihenLesen(id).Single(r => r.Reihe.StartsWith(SimulationControl.REIHE_ERZEUGERBRENNSTOFF + "BHKW_WAERME", StringComparison.Ordinal)).Werte;
        Assert.Equal(6.05 / 0.574 + 2, brennstoff[0], 9);
        Assert.Equal(8760 * 6.05 / 1000, ProjektDatenquelle.ErgebnisDatenLaden(1).Bhkw.WaermeproduktionMwh, 6);
    }

    /// <summary>Das BHKW lädt den Kombipuffer als einzige Senke: Speicherladung ist seine Ladung, Speicherdeckung seine Entladung.</summary>
    [Fact]
    public void Der_Reiter_BHKW_zeigt_Ladung_und_Deckung_des_Puffers_den_es_laedt()
    {
        using var db = new TestDatenbank();
        Anlegen("BHKW", "");
        Sql("UPDATE \"Z_ProjektWaermebedarf\" SET \"Faktor\" = 0.5");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", "
            + "\"Nutzung_Heizung\", \"Nutzung_Brauchwasser\", \"Schwelle_Ein\", \"Schwelle_Aus\") VALUES (8, 1, 'Kombi', 1000, 60, 40, 1, 1, 15, 90)");
        Sql("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\") VALUES (12, 'PufferKombi', 8, 1)");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var p = Assert.Single(new ErgebnisCtrl().Load(1).Pufferspeicher);
        var bhkw = ProjektDatenquelle.ErgebnisDatenLaden(1).Bhkw;
        Assert.True(p.Entladung_gesamt > 0);
        Assert.Equal(p.Ladung_gesamt / 1000, bhkw.SpeicherladungMwh, 6);
        Assert.Equal(p.Entladung_gesamt / 1000, bhkw.SpeicherdeckungMwh, 6);
    }

    /// <summary>
    /// Mit 30 % Mindestfüllstand (6,96 kWh des 1000-l-Puffers 60/40) über der Einschaltschwelle 10 % entnimmt der Lauf den
    /// Puffer, den das BHKW als einzige Senke lädt, nie darunter, und am Mindestfüllstand lädt es ihn wieder: es deckt den
    /// Bedarf von 10 kWh je Stunde wie ohne Reserve. Bisher lud es erst unter 10 % wieder, also nie, und der Bedarf blieb offen.
    /// </summary>
    [Fact]
    public void Der_Puffer_des_BHKW_faellt_nie_unter_seinen_Mindestfuellstand()
    {
        using var db = new TestDatenbank();
        Anlegen("BHKW", "");
        Sql("UPDATE \"Z_ProjektWaermebedarf\" SET \"Faktor\" = 1");
        Sql("INSERT INTO \"Tab_Pufferspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Gesamtvolumen\", \"Vorlauf\", \"Ruecklauf\", "
            + "\"Nutzung_Heizung\", \"Nutzung_Brauchwasser\", \"Schwelle_Ein\", \"Schwelle_Aus\", \"Schwelle_Reserve\") VALUES (8, 1, 'Kombi', 1000, 60, 40, 1, 1, 10, 90, 30)");
        Sql("INSERT INTO \"Z_AnlageSenke\" (\"ID_Anlage\", \"Ziel\", \"ID_Puffer\", \"Rang\") VALUES (12, 'PufferKombi', 8, 1)");
        var e = SimulationControl.Laufen(1, null, CancellationToken.None);
        var p = e.Solar.Puffer.Single();

        Assert.True(p.Entladung_stuendlich.Sum() > 0);
        int geladen = Array.FindIndex(p.SOC_stuendlich, s => s >= 0.3 * 23.2);
        Assert.Equal(0, p.SOC_stuendlich.Skip(geladen).Count(s => s < 0.3 * 23.2 - 1e-9));
        Assert.Equal(0, e.Ungedeckt.Skip(geladen + 1).Sum(), 6);
    }

    /// <summary>
    /// Stromgeführt vor 2 kWh Strom je Stunde, Heizung nur bis Juni: danach gibt das BHKW je Stunde 2 kWh Strom und
    /// 2 · 11/7 kWh Wärme, die kein Bedarf aufnimmt, im Jahr 4380 · 22/7 kWh Überschusswärme.
    /// </summary>
    [Fact]
    public void Das_stromgefuehrte_BHKW_bucht_seine_Waerme_ueber_den_Bedarf_als_Ueberschuss()
    {
        using var db = new TestDatenbank();
        Anlegen("BHKW", "Heizkessel");
        Sql("UPDATE \"Tab_WaermebedarfDaten\" SET \"Wert\" = 0 WHERE \"Stunde\" > 4380");
        Sql("UPDATE \"Tab_Einstellungen\" SET \"Leistungsgrenze\" = 0");
        Sql("INSERT INTO \"Tab_Stromganglinie\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (8, 1, 'S')");
        Sql("WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 8759) "
            + "INSERT INTO \"Tab_StromganglinieDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") SELECT 8, i + 1, 2 FROM n");
        SimulationAnsichtDienste.Aus(new ProjektDatenquelle().SimulationGaben(1)!.ToDictionary(g => g.Key, g => g.Value!))!.Parameter!.BetriebsartSchreiben!(1);
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var bhkw = ProjektDatenquelle.ErgebnisDatenLaden(1).Bhkw;
        Assert.Equal(4380 * 22.0 / 7 / 1000, bhkw.WaermeueberschussMwh, 9);
        Assert.Equal(4380 * 22.0 / 7 / 1000, bhkw.WaermeproduktionMwh, 9);
    }
}
