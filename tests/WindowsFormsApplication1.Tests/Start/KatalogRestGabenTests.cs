using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Standards;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Versehen, die die Katalogprüfung im Browser fand: η euro des Wechselrichters ohne Spalte,
/// Löschen über die Auswahlkästchen der Wärmepumpen und die Zonen eines Katalog-Gebäudes, die beim
/// Speichern als geschrieben galten, bevor sie geschrieben waren.
/// </summary>
[Collection("Datenbank")]
public class KatalogRestGabenTests
{
    [Fact]
    public void Wechselrichter_eta_euro_steht_in_der_Spalte_Wirkungsgrad()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var wege = (ModulKatalogWege)new ProjektDatenquelle().ModulKatalogGaben("Form_AdminWechselrichter")![nameof(ModulKatalogDialog.Wege)]!;
        var felder = new List<ModulFeldwert>
        {
            new() { Schluessel = "BEZEICHNER", Bezeichnung = "", Wert = "WR q37", Art = BrowserFeldArt.Text },
            new() { Schluessel = "ETA_EURO", Bezeichnung = "", Wert = 0.965.ToString(CultureInfo.CurrentCulture), Art = BrowserFeldArt.Zahl },
        };
        Assert.True(wege.Speichern(felder, true, "").Ok);
        Assert.Equal(0.965, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Wirkungsgrad\" FROM \"Tab_Wechselrichter_STAMM\" WHERE \"Bezeichner\" = 'WR q37'"), CultureInfo.InvariantCulture));
        Assert.Contains(wege.Detail("WR q37"), f => f.Schluessel == "ETA_EURO" && Zahlen.ZahlParsen(f.Wert, out double w) && w == 0.965);
    }

    [Fact]
    public void Waermepumpe_wird_ueber_den_Schluessel_ihrer_Zeile_geloescht()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP_STAMM\" (\"Bezeichner\", \"ReadOnly\") VALUES ('WP q37', 0)");
        var gaben = new ProjektDatenquelle().WaermepumpeStammGaben()!;
        var zeile = ((Func<IReadOnlyList<Katalogfilterzeile>>)gaben[nameof(WaermepumpeStammDialog.Liste)]!)().Single();
        // Die Kästchen der Liste geben den Schlüssel der Zeile an Löschen weiter.
        Assert.True(((Func<string, bool>)gaben[nameof(WaermepumpeStammDialog.Loeschen)]!)(zeile.Schluessel));
        Assert.Equal(0, StilleDb.Zahl(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_WP_STAMM\"")));
    }

    [Fact]
    public void Zonen_bleiben_nach_dem_Schreiben_des_Gebaeudes_zu_schreiben()
    {
        var a = new GebaeudeArbeitsstand();
        a.Laden(new GebaeudeKatalogDaten { Name = "Haus q37" }, true);
        a.ZoneAnlegen(a.NeueZone("Zone 1")).Nutzflaeche = 140;
        // Das Gebäude ist geschrieben, die Zone noch nicht: der Dialog schreibt sie danach.
        a.Geschrieben();
        Assert.True(a.ZonenGeaendert);
        a.ZonenGeschrieben();
        Assert.False(a.ZonenGeaendert);
    }
}
