using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EPOS.UI.Dialoge.Erzeuger;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// PV und Solarthermie im Lauf: Einstrahlung auf die Modulebene aus Global-, Diffusstrahlung und Sonnenstand,
/// Systemverluste und Wechselrichter (einfaches und erweitertes Modell mit Clipping), die Felder des Modells und die
/// Pumpe der Solaranlage.
/// </summary>
[Collection("Datenbank")]
public class PvModellLaufTests
{
    /// <summary>Ein Projekt ohne Wärmebedarf in einer Region bei 50° N, 10° O, Globalstrahlung <paramref name="global"/> und Diffusstrahlung <paramref name="diffus"/> nur in den Stunden <paramref name="stunden"/> (SQL über die Stunde i).</summary>
    private static void ProjektAnlegen(double global, double diffus, string stunden)
    {
        SchemaMigration.BasisschemaAnlegen();
        PvModellSchema.Ausfuehren(null);
        Sql("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"ID_Klimaregion\", \"Name\", \"Latitude\", \"Longitude\") VALUES (3, 'Ort', 50, 10)");
        Sql("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\") VALUES (1, 1, 3, 'Ort')");
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (1, 'P', 1)");
        Sql("WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 8759) INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\", "
            + "\"Globalstrahlung\", \"Diffusstrahlung\") SELECT 1, 10, CASE WHEN " + stunden + " THEN " + global + " ELSE 0 END, CASE WHEN " + stunden + " THEN " + diffus + " ELSE 0 END FROM n");
        Sql("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Leistung\") VALUES (6, 1, 250)");
    }

    private static void Sql(string sql) => DataRepository.ExecuteNonQuery(sql);

    private static double Produktion(int id, string anlage) => Convert.ToDouble(DataRepository.ExecuteScalar(
        "SELECT \"Stromproduktion\" FROM \"Tab_ErgebnisPhotovoltaik\" WHERE \"ID_Ergebnis\" = " + id + " AND \"Modul\" = '" + anlage + "'"));

    /// <summary>
    /// Nur in Stunde 4115 (22. Juni, 11–12 Uhr UTC) 800 W/m² global, 200 diffus. Von Hand: Tag 172, Deklination 23,45°,
    /// Zeitgleichung −1,5 min, Sonnenzeit 11,5 + 10/15 − 0,025 = 12,1417 h, Stundenwinkel 2,125°; Sonne oben 0,89414,
    /// nach Osten −0,03402, nach Norden −0,44650 (Höhe 63,4°). Süd 30°: cos θ = 0,89414·cos 30° + 0,44650·sin 30° = 0,99760,
    /// direkt 600 / 0,89414 · 0,99760 = 669,43, diffus 200 · (1 + cos 30°)/2 = 186,60, Boden 800 · 0,2 · (1 − cos 30°)/2 = 10,72,
    /// zusammen 866,74 W/m², bei 10 kWp 8,6674 kWh. Nord 90°: die Sonne steht im Süden, nur 200/2 + 800 · 0,2/2 = 180 W/m², 1,8 kWh.
    /// Bisher rechnete der Lauf beide mit der Globalstrahlung: 8 kWh.
    /// </summary>
    [Fact]
    public void Die_Suedanlage_mit_30_Grad_bringt_mehr_als_die_Nordwand_und_die_Stunde_stimmt_von_Hand()
    {
        using var db = new TestDatenbank();
        ProjektAnlegen(800, 200, "i = 4115");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\", \"PV_Neigung\", \"PV_Azimut\") "
            + "VALUES (12, 1, 3, 'Sued', 6, 40, 30, 0), (13, 1, 3, 'Nord', 6, 40, 90, 180)");
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        Assert.Equal(8.6674e-3, Produktion(id, "Sued"), 7);
        Assert.Equal(1.8e-3, Produktion(id, "Nord"), 9);
    }

    /// <summary>
    /// Zwei gleiche waagerechte Anlagen (10 kWp, 1000 W/m² um 12 Uhr): die zweite mit 14 % Systemverlusten und
    /// Wechselrichter 0,96 (einfaches Modell) bringt 0,86 · 0,96 = 0,8256 der ersten, 3,65 · 0,8256 = 3,01344 MWh.
    /// Bisher bekamen beide 3,65 MWh.
    /// </summary>
    [Fact]
    public void Systemverluste_und_Wechselrichter_mindern_das_Jahr_um_ihre_Faktoren()
    {
        using var db = new TestDatenbank();
        ProjektAnlegen(1000, 0, "i % 24 = 12");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\", \"PV_Systemverluste\", \"PV_WR_Wirkungsgrad\") "
            + "VALUES (12, 1, 3, 'Ohne', 6, 40, NULL, NULL), (13, 1, 3, 'Mit', 6, 40, 14, 0.96)");
        int id = new SimulationControl().Rechnen(1, null, CancellationToken.None);
        Assert.Equal(3.65, Produktion(id, "Ohne"), 9);
        Assert.Equal(3.01344, Produktion(id, "Mit"), 9);
    }

    /// <summary>
    /// Erweitertes Modell: 10 kWp auf einem Wechselrichter 7 kW (η 0,90 / 0,95 / 0,96 bei 10 / 50 / 100 % Last), 1000 W/m²
    /// um 12 Uhr: DC 10 kW bei Last 143 % → η 0,96, 9,6 kW, geschnitten bei 7 kW; Clipping 2,6 kWh je Tag, 949 kWh im Jahr
    /// (27,08 % von 3650 kWh DC). Der Reiter zeigt die Zeile und die Kachel WR AC 7 kW. Bisher 10 kW ohne Schnitt, keine Zeile.
    /// </summary>
    [Fact]
    public void Das_erweiterte_Modell_schneidet_bei_der_Nennleistung_und_zeigt_das_Clipping_im_Reiter()
    {
        using var db = new TestDatenbank();
        ProjektAnlegen(1000, 0, "i % 24 = 12");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\", \"PV_Modell_Erweitert\", "
            + "\"PV_WR_Nennleistung\", \"PV_WR_Eta10\", \"PV_WR_Eta50\", \"PV_WR_Eta100\") VALUES (12, 1, 3, 'Dach', 6, 40, 1, 7, 0.9, 0.95, 0.96)");
        Assert.Equal(7.0, SimulationControl.PvAnlagenLesen(1, GebaeudeBedarfCtrl.Klimastunden(1)).Single().Ertrag.Max(), 9);
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var pv = ProjektDatenquelle.ErgebnisDatenLaden(1).Photovoltaik;
        Assert.Equal(7.0, pv.WechselrichterAcKw);
        Assert.Equal(2.555, pv.StromproduktionMwh, 9);
        var wr = Assert.Single(pv.Wechselrichter);
        Assert.Equal(("Dach", 949.0, 2.555, 365.0), (wr.Anlage, Math.Round(wr.ClippingKwh, 6), Math.Round(wr.ErtragMwh, 9), Math.Round(wr.VolllaststundenAc, 6)));
        Assert.Equal(949.0 / 3650 * 100, wr.ClippingProzent, 9);
    }

    /// <summary>
    /// Übernehmen schreibt Modell, Wirkungsgrad, Systemverluste, Albedo und die Werte des Wechselrichters der PV-Anlage und die
    /// Pumpenleistung der Solaranlage; die wieder geöffnete Seite zeigt sie. Bisher gingen sie verloren.
    /// </summary>
    [Fact]
    public void Die_Felder_des_Modells_und_die_Pumpenleistung_kommen_nach_dem_Oeffnen_wieder()
    {
        using var db = new TestDatenbank();
        ProjektAnlegen(0, 0, "0");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (12, 1, 3, 'Dach', 6, 40)");
        Sql("INSERT INTO \"Tab_Solarkollektoren\" (\"ID\", \"ID_Projekt\", \"Aperturflaeche\") VALUES (7, 1, 2)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_Solar\") VALUES (20, 1, 2, 'Kollektor', 1, 7)");
        List<ErzeugerZeile> Pv() => (List<ErzeugerZeile>)ProjektDatenquelle.PhotovoltaikSeiteGaben(1)![nameof(PhotovoltaikDialog.Zeilen)];
        ErzeugerZeile z = Pv().Single();
        (z.ModellErweitert, z.WrWirkungsgrad, z.Systemverluste, z.Albedo, z.WrNennleistungKw, z.WrEta10, z.WrEta50, z.WrEta100) = (true, 0.97, 14, 0.3, 7, 0.9, 0.95, 0.96);
        ((Action<ErzeugerZeile>)ProjektDatenquelle.PhotovoltaikSeiteGaben(1)![nameof(PhotovoltaikDialog.Uebernehmen)])(z);
        z = Pv().Single();
        Assert.Equal((true, 0.97, 14.0, 0.3, 7.0, 0.9, 0.95, 0.96), (z.ModellErweitert, z.WrWirkungsgrad, z.Systemverluste, z.Albedo, z.WrNennleistungKw, z.WrEta10, z.WrEta50, z.WrEta100));

        var solar = ProjektDatenquelle.SolarkollektorenSeiteGaben(1)!;
        ErzeugerZeile k = ((IEnumerable<ErzeugerZeile>)solar["Zeilen"]).Single();
        k.SolarPumpenleistungW = 60;
        ((Action<ErzeugerZeile>)solar["Uebernehmen"])(k);
        Assert.Equal(60.0, ((IEnumerable<ErzeugerZeile>)ProjektDatenquelle.SolarkollektorenSeiteGaben(1)!["Zeilen"]).Single().SolarPumpenleistungW);
    }

    /// <summary>
    /// Die Kollektoren der Jahreslauftests (1000 W/m² von 11 bis 13 Uhr, Ertrag in jeder dieser Stunden) mit 60 W Pumpe:
    /// 1095 Stunden mit Ertrag · 60 W = 65,7 kWh, der Reiter zeigt 0,0657 MWh Pumpenstrom. Bisher 0.
    /// </summary>
    [Fact]
    public void Die_Solarpumpe_laeuft_in_jeder_Stunde_mit_Ertrag()
    {
        using var db = new TestDatenbank();
        SimulationSolarTests.ProjektAnlegen();
        PvModellSchema.Ausfuehren(null);
        Sql("UPDATE \"Tab_Energieanlagen\" SET \"Solar_Pumpenleistung\" = 60 WHERE \"ID\" = 20");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        Assert.Equal(0.0657, ProjektDatenquelle.ErgebnisDatenLaden(1).Solarthermie.PumpenstromMwh, 9);
    }

    /// <summary>
    /// Der Solarkreis der Kollektoren der Solarlauftests (40 m², η0 0,8, a1 4, Puffer 60/40 °C): die Seite übernimmt 10 %
    /// Kreisverluste, Arbeitstemperatur aus dem Speicher, Grädigkeit 5 K und Spreizung 10 K und zeigt sie wieder. Von Hand:
    /// Arbeitstemperatur 50 + 5 + 10/2 = 60 °C, um 11 Uhr bei −5 °C und 1000 W/m² η = 0,8 − 4 · 65 / 1000 = 0,54, Ertrag
    /// 40 · 0,54 · 0,9 = 19,44 kWh; der Lauf bringt 10 % weniger als ohne Verluste. Bisher speicherte die Seite nichts davon.
    /// </summary>
    [Fact]
    public void Solarkreis_bleibt_nach_dem_Oeffnen_und_mindert_den_Ertrag_im_Lauf()
    {
        using var db = new TestDatenbank();
        SimulationSolarTests.ProjektAnlegen();
        SchemaMigration.Ausfuehren();
        ErzeugerZeile Zeile() => ((IEnumerable<ErzeugerZeile>)ProjektDatenquelle.SolarkollektorenSeiteGaben(1)!["Zeilen"]).Single();
        void Uebernehmen(ErzeugerZeile z) => ((Action<ErzeugerZeile>)ProjektDatenquelle.SolarkollektorenSeiteGaben(1)!["Uebernehmen"])(z);
        ErzeugerZeile k = Zeile();
        (k.SolarkreisverlusteProzent, k.SolarArbeitstemperaturAusSpeicher, k.SolarGraedigkeitK, k.SolarSpreizungK) = (10, true, 5, 10);
        Uebernehmen(k);
        k = Zeile();
        Assert.Equal((10.0, true, 5.0, 10.0), (k.SolarkreisverlusteProzent, k.SolarArbeitstemperaturAusSpeicher, k.SolarGraedigkeitK, k.SolarSpreizungK));

        new SimulationControl().Rechnen(1, null, CancellationToken.None);
        var st = ProjektDatenquelle.ErgebnisDatenLaden(1).Solarthermie;
        var klima = GebaeudeBedarfCtrl.Klimastunden(1);
        Assert.Equal(19.44, SimulationControl.SolarLesen(1, klima).Ertrag[11], 9);
        k.SolarkreisverlusteProzent = 0;
        Uebernehmen(k);
        Assert.Equal(0.9 * SimulationControl.SolarLesen(1, klima).Ertrag.Sum() / 1000, st.WaermeproduktionMwh + st.UeberschussMwh, 6);
    }
}
