using System;
using System.Linq;
using System.Threading;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Gemessene Ertragsganglinien im Lauf: eine ins Projekt übernommene PV- oder Solarthermie-Ganglinie ersetzt den gerechneten Ertrag der Anlage.
/// </summary>
[Collection("Datenbank")]
public class GemesseneErtragsganglinienLaufTests
{
    /// <summary>
    /// Eine Messung von 2.000 kWh (acht Stunden zu 250 kW) kommt über den Katalog ins offene Projekt; die PV-Anlage 10 kWp
    /// (die um 12 Uhr bei 1000 W/m² gerechnet 36,5 MWh brächte) ergibt genau sie, der Reiter nennt die Herkunft. Mit einer
    /// Nennleistung von 20 kWp am Katalogsatz bringt sie die Hälfte. Bisher las der Lauf die Ganglinie nicht.
    /// </summary>
    [Fact]
    public void Die_PV_Anlage_ergibt_die_gemessene_Ganglinie_und_der_Reiter_nennt_sie()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Heizkessel", "");
        SchemaMigration.Ausfuehren();
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 = 12 THEN 1000 ELSE 0 END");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Leistung\") VALUES (6, 1, 250)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (12, 1, 3, 'PV', 6, 40)");
        var messung = Enumerable.Range(0, 8760).Select(h => h >= 4000 && h < 4008 ? 250.0 : 0.0).ToArray();
        Assert.True(PvGanglinieStammCtrl.STAMM.Anlegen("Messung Dach", 60, messung));
        var vorher = Dienste.Projekt;
        try
        {
            var kontext = new ProjektKontextCtrl();
            Assert.True(kontext.Uebernehmen(1, "P"));
            Dienste.Projekt = kontext;
            var gaben = new ProjektDatenquelle().MenueansichtGaben("Form_PvGanglinie")!;
            ((Func<int, ErzeugerZeile>)gaben[nameof(PvGanglinieDialog.Aufnehmen)]!)(PvGanglinieStammCtrl.STAMM.StammId("Messung Dach"));
        }
        finally
        {
            Dienste.Projekt = vorher;
        }

        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        double[] pv = SimulationControl.ReihenLesen(id).Single(r => r.Reihe == SimulationControl.REIHE_PV).Werte;
        Assert.Equal(messung, pv.Select(w => Math.Round(w, 9)));
        var d = ProjektDatenquelle.ErgebnisDatenLaden(1).Photovoltaik;
        Assert.Equal(2.0, d.StromproduktionMwh, 9);
        Assert.Equal("Messung Dach", d.Ganglinie!.Bezeichnung);

        DataRepository.ExecuteNonQuery("UPDATE \"Tab_PvGanglinie_STAMM\" SET \"Nennleistung_kWp\" = 20");
        Assert.Equal(1000.0, SimulationControl.PvAnlagenLesen(1, null).Single().Ertrag.Sum(), 9);
    }

    /// <summary>
    /// Eine Messung von 2.000 kWh (acht Stunden zu 250 kW) kommt über den Katalog der Solarganglinien ins Projekt der
    /// Solarlauftests (40 m², gerechnet 1000 W/m² von 11 bis 13 Uhr); der Lauf bringt genau sie als Ertrag der Kollektoren,
    /// die Pumpe läuft in ihren acht Stunden. Bisher las der Lauf die Ganglinie nicht.
    /// </summary>
    [Fact]
    public void Die_Kollektoren_ergeben_die_gemessene_Solarganglinie()
    {
        using var db = new TestDatenbank();
        SimulationSolarTests.ProjektAnlegen();
        SchemaMigration.Ausfuehren();
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"Solar_Pumpenleistung\" = 100 WHERE \"ID\" = 20");
        var messung = Enumerable.Range(0, 8760).Select(h => h >= 4000 && h < 4008 ? 250.0 : 0.0).ToArray();
        Assert.True(SolarganglinieStammCtrl.STAMM.Anlegen("Messung Kollektor", 60, messung));
        var vorher = Dienste.Projekt;
        try
        {
            var kontext = new ProjektKontextCtrl();
            Assert.True(kontext.Uebernehmen(1, "P"));
            Dienste.Projekt = kontext;
            var gaben = new ProjektDatenquelle().MenueansichtGaben("Form_Solarganglinie")!;
            ((Func<int, ErzeugerZeile>)gaben["Aufnehmen"]!)(SolarganglinieStammCtrl.STAMM.StammId("Messung Kollektor"));
        }
        finally
        {
            Dienste.Projekt = vorher;
        }

        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var st = ProjektDatenquelle.ErgebnisDatenLaden(1).Solarthermie;
        Assert.Equal(2.0, st.WaermeproduktionMwh + st.UeberschussMwh, 6);
        Assert.Equal(0.0008, st.PumpenstromMwh, 9);
    }
}
