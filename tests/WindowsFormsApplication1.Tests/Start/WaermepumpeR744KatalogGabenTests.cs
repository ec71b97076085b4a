using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Waermepumpe;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der R744-Abschnitt des Wärmepumpenkatalogs aus den Gaben der Administration: ungültige R744-Werte
/// halten den ganzen Satz zurück, gültige gehen mit dem Satz als Codes des Kerns in
/// <c>Tab_WP_R744_STAMM</c>, kommen als dieselben Plätze zurück, und „Entfernen“ löscht sie.
/// </summary>
[Collection("Datenbank")]
public class WaermepumpeR744KatalogGabenTests
{
    [Fact]
    public void R744_Werte_gehen_ueber_die_Gaben_mit_dem_Satz_hin_und_zurueck()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var gaben = new ProjektDatenquelle().WaermepumpeStammGaben()!;
        var speichern = (Func<WaermepumpeStammDaten, bool, KatalogSpeicherErgebnis>)gaben[nameof(WaermepumpeStammDialog.Speichern)]!;
        var satz = (Func<int, WaermepumpeStammDaten>)gaben[nameof(WaermepumpeStammDialog.Satz)]!;
        Assert.IsType<WaermepumpeR744Gaben>(gaben[nameof(WaermepumpeStammDialog.R744Gaben)]);

        // Hochdruckgrenze unter dem kritischen Druck: weder Satz noch R744-Zeile entstehen.
        var wp = new WaermepumpeStammDaten
        {
            Name = "CO2 s17k", Typ = "Luft-Wasser", Nennleistung = 40, Kaeltemittel = "R744",
            R744 = new WaermepumpeR744Daten { Kreisprozess = true, Pinch = 4, HochdruckMax = 70, SystemvarianteIndex = 2, HerkunftIndex = 1 },
        };
        Assert.False(speichern(wp, true).Ok);
        Assert.Equal(0, wp.Id);

        wp.R744.HochdruckMax = 120;
        Assert.True(speichern(wp, true).Ok);
        WaermepumpeR744Model s = WaermepumpeR744Ctrl.Laden(wp.Id, true);
        Assert.Equal(("R744", 4.0, "EJEKTOR", "TYPKENNFELD"), (s.Kreisprozess_Weg, s.Pinch_K, s.Systemvariante, s.Anpassung_Herkunft));

        WaermepumpeStammDaten gelesen = satz(wp.Id);
        Assert.Equal((true, 120.0, 2, 1), (gelesen.R744!.Kreisprozess, gelesen.R744.HochdruckMax, gelesen.R744.SystemvarianteIndex, gelesen.R744.HerkunftIndex));

        gelesen.R744 = null;
        gelesen.R744Entfernen = true;
        Assert.True(speichern(gelesen, false).Ok);
        Assert.Null(WaermepumpeR744Ctrl.Laden(wp.Id, true));
    }
}
