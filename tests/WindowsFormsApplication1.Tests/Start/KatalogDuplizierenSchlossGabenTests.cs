using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Katalogwege der Erzeuger- und Ganglinienkataloge aus den Gaben ihrer Menüziele: der
/// Katalogbrowser dupliziert einen Kesselsatz unter neuem Namen als eigene Kopie; der Katalog der
/// PV-Ganglinien setzt und löst das Schloss und zeigt eine gewählte Datei mit dem System.
/// </summary>
[Collection("Datenbank")]
public class KatalogDuplizierenSchlossGabenTests
{
    [Fact]
    public void Katalogbrowser_dupliziert_einen_ausgelieferten_Kessel_als_eigene_Kopie()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Heizkessel_STAMM\" (\"Bezeichner\", \"Ptherm\", \"ReadOnly\") VALUES ('Kessel 40', 40, 1)");
        var wege = (KatalogBrowserWege)new ProjektDatenquelle().ErzeugerKatalogGaben("Form_Heizkessel_Admin")![nameof(KatalogBrowserDialog.Wege)]!;
        var quelle = wege.Katalogzeilen().Single(z => z.Bezeichner == "Kessel 40");

        Assert.True(wege.Duplizieren!(quelle.Id, "Kessel 40 Kopie").Ok);
        var kopie = DataRepository.GetDataTable("SELECT \"Ptherm\", \"ReadOnly\" FROM \"Tab_Heizkessel_STAMM\" WHERE \"Bezeichner\" = 'Kessel 40 Kopie'").Rows[0];
        Assert.Equal((40.0, 0L), (Convert.ToDouble(kopie[0]), Convert.ToInt64(kopie[1])));
        // Ein vergebener Name legt nichts an.
        Assert.False(wege.Duplizieren(quelle.Id, "Kessel 40").Ok);
        Assert.Equal(2, wege.Katalogzeilen().Count);
    }

    [Fact]
    public async Task PV_Ganglinienkatalog_setzt_und_loest_das_Schloss_und_zeigt_die_Datei()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_PvGanglinie_STAMM\" (\"Bezeichner\", \"Zeitinterval\", \"ReadOnly\") VALUES ('Dach Ost', 60, 0)");
        var wege = (GanglinienKatalogwege)new ProjektDatenquelle().MenueansichtGaben("Form_PvGanglinie")![nameof(PvGanglinieDialog.Katalogwege)]!;
        var zeile = Assert.Single(await wege.Katalogzeilen!());

        Assert.True(wege.Schloss!.Schreiben(new[] { zeile }, true).Geschrieben);
        Assert.True(Assert.Single(await wege.Katalogzeilen!()).Geschuetzt);
        Assert.True(wege.Schloss.Schreiben(new[] { zeile }, false).Geschrieben);
        Assert.False(Assert.Single(await wege.Katalogzeilen!()).Geschuetzt);
        // Eine Datei, die es nicht gibt, zeigt das System nicht.
        Assert.False(await wege.MitSystemOeffnen!(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv")));
    }
}
