/*
 * Builds a project with a heat pump and a boiler, derives a variant without the heat pump, and
 * runs the report through page callbacks from ProjektDatenquelle. Seite fetches the SeitenGaben
 * delegate and asks it for one page's map of named delegates such as Erstellen or Laden. The test
 * casts these to the signatures it expects. It then reads the workbook the run wrote with
 * ClosedXML and compares cells with result tables and cost page values.
 */
using System.Globalization;
using ClosedXML.Excel;
using EPOS.UI.Dialoge.Projekt;
using EPOS.UI.Seiten.Berichte;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Bericht über Stamm und Variante: er simuliert und bewertet jede gewählte Version, und das
/// Kapitel der Wirtschaftlichkeit zeigt je Version eine Spalte mit den Zahlen ihrer Kosten- und
/// Wirtschaftlichkeitsseite.
/// </summary>
[Collection("Datenbank")]
public class BerichtVersionenTests
{
    /// <summary>
    /// A missing key or a changed delegate type makes this cast throw, so the test fails.
    /// </summary>
    private static IReadOnlyDictionary<string, object> Seite(int idProjekt, string seite) =>
        ((Func<string, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().BerichteKostenGaben(idProjekt)!["SeitenGaben"]!)(seite);

    [Fact]
    public void Bericht_simuliert_Stamm_und_Variante_und_zeigt_die_Wirtschaftlichkeit_je_Version()
    {
        using var db = new TestDatenbank();
        // Wärmepumpe vor Gaskessel (Erdgas 0,10 €/kWh); 9 000 € an der Wärmepumpe, 2 000 € am Kessel.
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        WirtschaftlichkeitVorgabenSchema.Ausfuehren(null);
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\", \"einheit\", \"price_work\") VALUES (3, 'Erdgas', 'kWh', 0.1)");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"ID_Carrier\" = 3 WHERE \"ID\" = 11");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_ProjektWerte\" (\"ProjektID\", \"KategorieID\", \"KomponentenID\", \"ID_Anlage\", \"EingegebenerWert\", \"Bemessung\") VALUES (1, 1, 1, 10, 9000, 'BETRAG'), (1, 1, 2, 11, 2000, 'BETRAG')");
        var quelle = new ProjektDatenquelle();
        // Takes over a variant named "Kessel". The new project is named after the base project
        // plus " - Kessel".
        Assert.Equal("P - Kessel", quelle.ProjektVarianteUebernehmen(1, new ProjektVarianteWahl("Kessel", 0)));
        int variante = Convert.ToInt32(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_Projekt\" WHERE \"Projektname\" = 'P - Kessel'"));
        // Die Variante ohne Wärmepumpe: ihre Positionen sind nicht mehr verbaut, der Kessel deckt mehr.
        DataRepository.ExecuteNonQuery("DELETE FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"ID_WP\" > 0", new DbParam("?", variante));
        // Neither version has a result yet, so results found later prove the report run simulated
        // both.
        Assert.Equal(0, ErgebnisCtrl.LetzteErgebnisId(1) + ErgebnisCtrl.LetzteErgebnisId(variante));

        var erstellen = (Func<BerichtAuftrag, Action<Laufschritt>, Task<LaufErgebnis>>)Seite(1, BerichteKostenSeite.SEITE_BERICHT)["Erstellen"];
        // The task is awaited synchronously through Result, and progress steps are ignored.
        var lauf = erstellen(new BerichtAuftrag
        {
            AusgabeId = 1, Zielordner = Path.Combine(db.Ordner, "Berichte"), Bausteine = new[] { "WIRTSCHAFTLICHKEIT" }, VariantenIds = new[] { variante },
        }, _ => { }).Result;
        Assert.True(lauf.Erfolg, lauf.Fehler);

        // Beide Versionen haben ein neues Ergebnis mit ihrer Bewertung.
        var ids = new[] { 1, variante };
        Assert.All(ids, id => Assert.True(ErgebnisCtrl.LetzteErgebnisId(id) > 0));
        using var mappe = new XLWorkbook(lauf.Dateien.Single());
        var blatt = mappe.Worksheets.Single();
        // The header row holds the base project in column 2 and the variant in column 3, so
        // version i appears in column i + 2.
        var kopf = blatt.RowsUsed().First(r => r.Cell(2).GetString() == "P");
        Assert.Equal("P - Kessel", kopf.Cell(3).GetString());
        double Zelle(string titel, int spalte) => blatt.RowsUsed().First(r => r.Cell(1).GetString() == titel).Cell(spalte).GetDouble();
        for (int i = 0; i < 2; i++)
        {
            int id = ids[i], idErgebnis = ErgebnisCtrl.LetzteErgebnisId(id);
            double barwert = Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Barwert\" FROM \"Tab_ErgebnisWirtschaftlichkeit\" WHERE \"ID_Ergebnis\" = ?", new DbParam("?", idErgebnis)));
            double gas = Convert.ToDouble(DataRepository.ExecuteScalar("SELECT SUM(\"Verbrauch\") FROM \"Tab_ErgebnisHeizkesselModul\" WHERE \"ID_Ergebnis\" = ?", new DbParam("?", idErgebnis)));
            // The investment shown in the first cost tile is compared as text: the cell formatted
            // N0 plus " €".
            string invest = ((Func<KostenStand>)Seite(id, BerichteKostenSeite.SEITE_KOSTEN)["Laden"])().Kacheln[0].Wert;
            Assert.Equal(Math.Round(barwert, 2), Zelle(MyResource.Resource.WIRT_ZEILE_NETTOBARWERT, i + 2), 6);
            Assert.Equal(invest, Zelle(MyResource.Resource.BK_KOSTEN_INVEST, i + 2).ToString("N0", CultureInfo.CurrentCulture) + " €");
            // Expected energy cost is the summed boiler consumption times 1000 times 0.10, rounded
            // to cents.
            Assert.Equal(Math.Round(gas * 1000 * 0.1, 2), Zelle(MyResource.Resource.BK_KOSTEN_ENERGIE, i + 2), 6);
        }
        // Worked: 9 000 + 2 000 = 11 000 invested in the base project.
        Assert.Equal(11000, Zelle(MyResource.Resource.BK_KOSTEN_INVEST, 2));
        // Without the heat pump the boiler covers more, so the variant's energy cost is higher.
        Assert.True(Zelle(MyResource.Resource.BK_KOSTEN_ENERGIE, 3) > Zelle(MyResource.Resource.BK_KOSTEN_ENERGIE, 2));
    }
}
