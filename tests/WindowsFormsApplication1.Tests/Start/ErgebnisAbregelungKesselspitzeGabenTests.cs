using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using EPOS.UI.Seiten.Berichte;
using EPOS.UI.Seiten.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Ergebnisseite und die Energieseite aus ihren Gaben nach einem Lauf: der PV-Reiter nach einer
/// Einspeisegrenze (Abregelung, Direktnutzung, Speicher und Deckung wie aus den Stundenreihen), die
/// Brennstoffspitze der Kessel neben einem BHKW und der Brennstoffknoten des Energieflusses.
/// </summary>
[Collection("Datenbank")]
public class ErgebnisAbregelungKesselspitzeGabenTests
{
    private static SimulationErgebnisDienste Ergebnisgaben()
    {
        var dienste = new SimulationAnsichtDienste();
        typeof(ProjektDatenquelle).GetMethod("SimulationErgebnisEinsetzen", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(new ProjektDatenquelle(), new object[] { 1, dienste });
        return (SimulationErgebnisDienste)dienste.Ergebnis![nameof(SimulationErgebnisSeite.Dienste)];
    }

    /// <summary>
    /// 10 kWp um 12 Uhr, 8,76 MWh Verbraucher, ein Speicher 10 kWh/5 kW und 1 kW Einspeisegrenze:
    /// abgeregelt ist je Stunde, was weder direkt genutzt noch geladen noch eingespeist wurde.
    /// </summary>
    [Fact]
    public void Pv_Reiter_nach_einer_Einspeisegrenze_zieht_die_Abregelung_von_der_Direktnutzung_ab()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Heizkessel", "");
        SchemaMigration.Ausfuehren();
        void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);
        Sql("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 = 12 THEN 1000 ELSE 0 END");
        Sql("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Leistung\") VALUES (6, 1, 250)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (12, 1, 3, 'PV', 6, 40)");
        Sql("INSERT INTO \"Tab_Stromverbraucher\" (\"ID\", \"ID_Projekt\", \"Monat_1\", \"Monat_2\", \"Monat_3\", \"Monat_4\", \"Monat_5\", \"Monat_6\", "
            + "\"Monat_7\", \"Monat_8\", \"Monat_9\", \"Monat_10\", \"Monat_11\", \"Monat_12\") VALUES (7, 1, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31)");
        Sql("INSERT INTO \"Z_Projekt_Stromverbraucher\" (\"ID_Projekt\", \"ID_Stromverbraucher\", \"Summe\") VALUES (1, 7, 8.76)");
        Sql("INSERT INTO \"Tab_Stromspeicher\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Energie\", \"Leistung\") VALUES (8, 1, 'Klein', 10, 5)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_SP\") VALUES (13, 1, 4, 'Klein', 1, 8)");
        var parameter = ((SimulationAnsichtDienste)new ProjektDatenquelle().SimulationGaben(1)![SimulationAnsichtDienste.PARAMETER]!).Parameter!;
        Assert.True(parameter.EinspeisegrenzeSchreiben!(new Einspeisegrenze(1, "kW")));
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var r = SimulationControl.ReihenLesen(id).ToDictionary(x => x.Reihe, x => x.Werte);
        double Mwh(string reihe) => r[reihe].Sum() / 1000.0;
        double abregelung = Enumerable.Range(0, 8760).Sum(h => r[SimulationControl.REIHE_PV][h] - r[SimulationControl.REIHE_PV_DIREKT][h]
            - r[SimulationControl.REIHE_LADUNG][h] - r[SimulationControl.REIHE_EINSPEISUNG][h]) / 1000.0;
        Assert.True(abregelung > 0);

        var d = Ergebnisgaben().Laden(1);
        var pv = d.Photovoltaik;
        Assert.Equal(abregelung, pv.AbregelungMwh, 5);
        Assert.Equal(abregelung / Mwh(SimulationControl.REIHE_PV) * 100.0, pv.AbregelungProzent, 5);
        Assert.Equal(1.0, pv.EinspeisegrenzeKw);
        Assert.Equal(Mwh(SimulationControl.REIHE_PV_DIREKT), pv.GenutztMwh, 5);
        Assert.Equal(Mwh(SimulationControl.REIHE_LADUNG), pv.Ertragsteile.InSpeicher, 5);
        Assert.Equal(abregelung, pv.Ertragsteile.Abregelung, 5);
        Assert.Equal(Mwh(SimulationControl.REIHE_ENTLADUNG), pv.Bedarfsteile.AusSpeicher, 5);
        Assert.Equal(Mwh(SimulationControl.REIHE_PV_DIREKT) / Mwh(SimulationControl.REIHE_STROMBEDARF) * 100.0, pv.DeckungProzent, 5);
    }

    /// <summary>
    /// Ein BHKW (20 kW thermisch, 10 kW elektrisch, η 90 %, Gas) vor dem Gaskessel (8 kW) und 21 kWh
    /// Bedarf je Stunde: der Kessel deckt 1 kWh, seine Spitze ist sein eigener Brennstoff, nicht der
    /// Gasbezug samt BHKW; mit 30 kW thermisch deckt das BHKW allein und die Spitze ist 0.
    /// </summary>
    [Fact]
    public void Brennstoffspitze_des_Kessels_neben_einem_BHKW_ist_sein_eigener_Brennstoff()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("BHKW", "Heizkessel");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW\" (\"ID\", \"ID_Projekt\", \"Pel\", \"Ptherm\", \"Brennstoff\", \"Wirkungsgrad\") VALUES (6, 1, 10, 20, '1', 90)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_BHKW\") VALUES (12, 1, 11, 'BHKW', 1, 6)");
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var r = SimulationControl.ReihenLesen(id).ToDictionary(x => x.Reihe, x => x.Werte);
        double kessel = r[SimulationControl.REIHE_ERZEUGERBRENNSTOFF + "HEIZKESSEL:11"].Max();
        Assert.InRange(kessel, 1.0, 1.2);
        Assert.True(r[SimulationControl.REIHE_BEZUG + "1"].Max() > 30);
        var gaben = Ergebnisgaben();
        Assert.Equal(kessel, gaben.Laden(1).Heizkessel.GasspitzeKw, 9);

        DataRepository.ExecuteNonQuery("UPDATE \"Tab_BHKW\" SET \"Ptherm\" = 30 WHERE \"ID\" = 6");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var d = gaben.Laden(1);
        Assert.Equal(0, d.Heizkessel.Laufstunden);
        Assert.Equal(0.0, d.Heizkessel.GasspitzeKw);
    }

    /// <summary>
    /// Der Gaskessel allein: der Energiefluss der Energieseite nennt den Knoten seines Brennstoffs
    /// (im Lauf die Nummer 1) wie die Ergebnisbilder, nicht nach der Nummer.
    /// </summary>
    [Fact]
    public void Energiefluss_nennt_den_Brennstoff_des_Kessels()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Heizkessel", "");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var seite = ((Func<string, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().BerichteKostenGaben(1)!["SeitenGaben"]!)(BerichteKostenSeite.SEITE_ENERGIE);
        var fluss = ((Func<int, ErgebnisFlussStand>)((IReadOnlyDictionary<string, object>)seite["ErgebnisGaben"])["FlussLaden"])(1);

        string gas = Simulationsbilder.BrennstoffName(Simulationsbildsprache.Bericht(false), 1);
        Assert.Contains(fluss.Knoten, k => k.Name == gas);
        Assert.DoesNotContain(fluss.Knoten, k => k.Name == "1");
    }
}
