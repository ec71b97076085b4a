using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Wärmepumpen im Kühlbetrieb in der Kältemaschinen-Anlage durch die Gaben der Projektquelle: der Katalog
/// bietet die Wärmepumpe mit Kühlkennlinie an, die Übernahme führt sie mit Kühlleistung und EER beim Bezugspunkt
/// in der Projektliste, das Zurücknehmen nimmt Anlage und Kopie wieder heraus.
/// </summary>
[Collection("Datenbank")]
public class KaeltemaschineAnlageWaermepumpeTests
{
    [Fact]
    public void Katalogwaermepumpe_wird_mit_Kuehlleistung_und_Eer_uebernommen_und_zurueckgenommen()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Kälte')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_WP_STAMM\" (\"ID\", \"Bezeichner\", \"Firma\", \"Typ\") VALUES (3, 'WP Kühl', 'F', 'Luft-Wasser')");
        // Kühlkennlinie bei 7 °C: 35 °C Außenluft ist der Bezugspunkt (12 kW, EER 3,5).
        foreach (var (t, p, eer) in new[] { (25.0, 14.0, 4.5), (35.0, 12.0, 3.5) })
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kenndaten_Kuehlung_STAMM\" (\"ID_WP\", \"Vorlauf\", \"Temperatur\", \"EER\", \"Pkaelte\") VALUES (3, 7, ?, ?, ?)",
                new DbParam("?", t), new DbParam("?", eer), new DbParam("?", p));

        var gaben = new ProjektDatenquelle().KaeltemaschineAnlageGaben(7)!;
        var katalog = ((Func<IReadOnlyList<Katalogfilterzeile>>)gaben[nameof(KaeltemaschineAnlageDialog.Katalogzeilen)]!)();
        Assert.Contains(katalog, z => z.Schluessel == KuehlerzeugerKatalogCtrl.WpSchluessel(3));
        var liste = (Func<IReadOnlyList<KuehlWaermepumpeZeile>>)gaben[nameof(KaeltemaschineAnlageDialog.KuehlWaermepumpen)]!;
        Assert.Empty(liste());

        KuehlWpUebernahme u = ((Func<int, KuehlWpUebernahme>)gaben[nameof(KaeltemaschineAnlageDialog.WaermepumpeUebernehmen)]!)(3);
        Assert.True(u.IdWp > 0, u.Meldung);
        KuehlWaermepumpeZeile zeile = Assert.Single(liste());
        Assert.Equal(("WP Kühl", 1, 12.0, 3.5), (zeile.Bezeichner, zeile.Anlagen, zeile.KuehlleistungKw, zeile.Eer));
        Assert.Equal(new[] { "WP Kühl" }, ((Func<IReadOnlyList<string>>)gaben[nameof(KaeltemaschineAnlageDialog.WaermepumpeKopien)]!)());

        ((Action<object>)gaben[nameof(KaeltemaschineAnlageDialog.WpUebernahmeZuruecknehmen)]!)(u.Merker);
        Assert.Empty(liste());
        Assert.Equal(0L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_WP\" WHERE \"ID_Projekt\" = 7"));
    }
}
