using System.Data;
using System.Globalization;
using System.Text;
using EPOS.UI.Dialoge.Klimadaten;
using WindowsFormsApplication1.MyResource;
using SpeicherEngine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Einfuhr einer Klimadatei über die Gaben der Maske KLIMADATEN rechnet je Stunde den
/// Sonnenwinkel aus Breite, Länge und Stunde und die Einstrahlung auf die vier Fassaden.
/// </summary>
[Collection("Datenbank")]
public class KlimaSonnenstandGabenTests
{
    [Fact]
    public async Task Die_Einfuhr_rechnet_Sonnenwinkel_und_Fassadenwerte_aus_Breite_Laenge_und_Stunde()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Jede Stunde klar: Global 400, Diffus 100 W/m², in UTC.
        var sb = new StringBuilder();
        sb.AppendLine("# " + Resource.KEXP_KOPF_ZEITBEZUG + ": " + Resource.KEXP_ZB_UTC);
        sb.AppendLine(string.Join(";", Resource.KEXP_SP_STUNDE, Resource.KEXP_G_TEMPERATUR, Resource.KEXP_G_GLOBAL,
            Resource.KEXP_G_DIREKT_NORMAL, Resource.KEXP_G_DIFFUS));
        for (int h = 1; h <= 8760; h++) sb.AppendLine(h + ";5;400;500;100");
        string pfad = Path.Combine(Directory.CreateTempSubdirectory("sonne-").FullName, "Sonne.csv");
        File.WriteAllText(pfad, sb.ToString());
        var gaben = new ProjektDatenquelle().KlimadatenGaben()!;
        var erg = await ((Func<KlimaImportAuftrag, IProgress<ImportFortschritt>, Task<KlimaImportErgebnis>>)gaben["Importieren"]!)(
            new KlimaImportAuftrag { Quelle = KlimaQuelle.ExportDatei, ExportPfad = pfad, Ortsname = "Sonne", Latitude = 50, Longitude = 7.5 },
            new Progress<ImportFortschritt>());
        Assert.True(erg.Erfolgreich, erg.Meldung);
        DataRow Stunde(int i) => DataRepository.GetDataTable("SELECT * FROM \"Tab_Solar_STAMM\" WHERE \"ID_Klimaregion\" = ? ORDER BY \"ID\" LIMIT 1 OFFSET ?",
            new DbParam("?", erg.Id), new DbParam("?", i)).Rows[0];
        double W(DataRow r, string spalte) => Convert.ToDouble(r[spalte], CultureInfo.InvariantCulture);

        // 21. Juni (Tag 172), 11–12 Uhr UTC bei 7,5° Ost: Mittag, 90° − 50° + 23,4°; um Mitternacht 0.
        Assert.InRange(W(Stunde(171 * 24 + 11), "Sonnenwinkel"), 62.4, 64.4);
        Assert.Equal(0, W(Stunde(171 * 24), "Sonnenwinkel"));
        // 15. Januar mittags: Süd mit Direktstrahlung über Nord, Nord nur die halbe Diffusstrahlung.
        DataRow winter = Stunde(14 * 24 + 11);
        Assert.Equal(50, W(winter, "Sol_Nord"), 6);
        Assert.True(W(winter, "Sol_Sued") > 300, W(winter, "Sol_Sued").ToString(CultureInfo.InvariantCulture));
        // Die Ansicht der Maske zeigt die Reihe des Sonnenwinkels.
        var ansicht = await ((Func<string, Task<KlimadatenDialog.Regionsansicht>>)gaben["Ansicht"]!)("Sonne");
        Assert.NotNull(ansicht.ModellSonnenwinkel);
    }
}
