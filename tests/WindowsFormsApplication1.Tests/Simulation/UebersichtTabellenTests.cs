using System.Linq;
using System.Threading;
using EPOS.UI.Seiten.Simulation;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Erzeugertabellen und Hinweise der Übersicht aus einem Lauf.</summary>
[Collection("Datenbank")]
public class UebersichtTabellenTests
{
    private static void Sql(string sql, params object[] werte) =>
        DataRepository.ExecuteNonQuery(sql, werte.Select((w, i) => new DbParam("@p" + i, w)).ToArray());

    /// <summary>
    /// Wärmepumpe, zwei Kältemaschinen und 10 kWp PV; der Kessel des Projekts hat keinen Platz in
    /// der Kaskade. Die Tabellen nennen je Erzeuger Menge und Anteil, mit dem Rest ergibt das den
    /// Bedarf; der Kessel steht als Anlage ohne Platz mit Aufnehmen da, die Legenden der Monatsbilder nennen die Erzeuger.
    /// </summary>
    [Fact]
    public void Erzeugertabellen_und_Legenden_nennen_jeden_Erzeuger_und_die_Anlage_ohne_Platz()
    {
        using var db = new TestDatenbank();
        SimulationKaelteTests.KaelteAnlegen();
        Sql("UPDATE \"Tab_Einstellungen\" SET \"Kaskade_2\" = NULL");
        Sql("UPDATE \"Tab_Solar\" SET \"Globalstrahlung\" = CASE WHEN (\"ID\" - 1) % 24 = 12 THEN 1000 ELSE 0 END");
        Sql("INSERT INTO \"Tab_PV\" (\"ID\", \"ID_Projekt\", \"Leistung\") VALUES (6, 1, 250)");
        Sql("INSERT INTO \"Tab_Energieanlagen\" (\"ID\", \"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"ID_PV\", \"PV_Leistung\") VALUES (12, 1, 3, 'PV', 6, 40)");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        var d = ProjektDatenquelle.ErgebnisDatenLaden(1);
        UebersichtDaten u = d.Uebersicht;
        double Mwh(Erzeugerzeile z) => double.Parse(z.Zahlen[0]);
        foreach (var (tabelle, bedarf) in new[] { (u.WaermeTabelle, u.WaermebedarfMwh), (u.StromTabelle, u.StrombedarfMwh) })
        {
            Assert.Equal(3, tabelle.Spalten.Count);
            Assert.Equal(bedarf, tabelle.Zeilen.Sum(Mwh) + (tabelle.Rest == null ? 0 : Mwh(tabelle.Rest)), 1);
        }
        Assert.Contains(u.WaermeTabelle.Zeilen, z => z.Name == Simulationsbilder.Erzeugername("WAERMEPUMPE", Simulationsbildsprache.Anzeige));
        Assert.Contains(u.StromTabelle.Zeilen, z => z.Name == MyResource.Resource.SIM_PHOTOVOLTAIK);
        Assert.NotEmpty(u.KaelteTabelle.Zeilen);
        // Die Legenden der Monatsbilder bieten je Erzeuger bzw. Quelle eine Reihe.
        Assert.Contains(u.WaermePosten, p => p.Schluessel == "WAERMEPUMPE");
        Assert.Contains(u.StromPosten, p => p.Name == MyResource.Resource.SIM_PHOTOVOLTAIK);
        Assert.Equal(u.KaelteTabelle.Zeilen.Count + (u.KaelteTabelle.Rest == null ? 0 : 1), u.KaeltePosten.Count);
        // Die Vorlagenfelder des Bedarfs bietet der Katalog der Berichtsvorlagen, der Kältebedarf nennt die Grenze der Feuchte.
        var felder = Berichtsvorlagen.Felder().Select(f => f.Schluessel).ToList();
        Assert.Contains(u.WaermebedarfFeld, felder);
        Assert.Contains(u.StrombedarfFeld, felder);
        Assert.Equal(SimulationKaeltebedarf.GrenzeFeuchte, d.Bedarf.Kaelte.GrenzeFeuchte);

        Platzangebot kessel = Assert.Single(u.OhnePlatzAngebote);
        Assert.Equal(11, kessel.IdAnlage);
        Assert.StartsWith("Kessel", kessel.Text);
        Assert.True(kessel.AufnahmeMoeglich);
    }
    /// <summary>
    /// Das Projekt ohne Kaskade und ohne Kältemaschinen: Heizung (175,2 MWh), Brauchwasser (8,76 MWh) und Kühlung
    /// (43,8 MWh) haben Bedarf, den kein Erzeuger deckt; die Übersicht nennt jeden Kanal mit seiner Menge. Der Kopf des
    /// Energieflusses trägt die Summe seiner Quellen, hier den ungedeckten Bedarf (227,76 MWh).
    /// </summary>
    [Fact]
    public void Kanaele_ohne_Versorger_stehen_mit_Menge_da_und_der_Energiefluss_hat_seine_Summe()
    {
        using var db = new TestDatenbank();
        SimulationKaelteTests.KaelteAnlegen();
        Sql("UPDATE \"Tab_Einstellungen\" SET \"Kaskade_1\" = NULL, \"Kaskade_2\" = NULL");
        Sql("DELETE FROM \"Tab_Energieanlagen\" WHERE \"ID\" IN (20, 21)");
        new SimulationControl().Rechnen(1, null, CancellationToken.None);

        UebersichtDaten u = ProjektDatenquelle.ErgebnisDatenLaden(1).Uebersicht;
        string Ohne(string kanal, string mwh) => kanal + " (" + mwh + " MWh): " + MyResource.Resource.SIMWARN_KANAL_OHNE_VERSORGER;
        Assert.Equal(new[] { Ohne(MyResource.Resource.KANAL_HEIZUNG_ANZEIGE, 175.2.ToString("N2")), Ohne(MyResource.Resource.KANAL_BRAUCHWASSER_ANZEIGE, 8.76.ToString("N2")),
            Ohne(MyResource.Resource.KANAL_KUEHLUNG_ANZEIGE, 43.8.ToString("N2")) }, u.KanaeleOhneVersorger);
        Assert.Equal(string.Format(MyResource.Resource.SIMERG_SUMME_ENERGIEFLUSS, (175.2 + 8.76 + 43.8).ToString("N2")), u.EnergieflussSumme);
    }
}
