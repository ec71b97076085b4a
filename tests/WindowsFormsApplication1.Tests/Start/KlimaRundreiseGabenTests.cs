/*
 * Round-trips climate data through the KLIMADATEN gifts. The test imports a generated export file
 * and reads the region back with ExportLesen. It writes the data as CSV with the default options,
 * imports that file under a second name, and compares the stored temperatures hour by hour. It
 * also checks that the raw temperature column lines up with the computed one. Finally, the region
 * list shows today's import date for both regions.
 */
using System.Globalization;
using System.Text;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Export;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Klimadaten über die Gaben der Maske KLIMADATEN auf neuer Datenbank: eine eingeführte Region
/// trägt ihr Importdatum in der Liste, und der eigene Export, wieder eingeführt, gibt dieselben Stunden.
/// </summary>
[Collection("Datenbank")]
public class KlimaRundreiseGabenTests
{
    /// <summary>Eine Exportdatei ohne UTC-Angabe (also MEZ), deren Temperatur in jeder Stunde anders ist.</summary>
    private static string Klimadatei(string ordner)
    {
        var sb = new StringBuilder();
        sb.AppendLine("# " + Resource.KEXP_KOPF_EXPORT);
        sb.AppendLine(string.Join(";", Resource.KEXP_SP_STUNDE, Resource.KEXP_G_TEMPERATUR + " [°C]", Resource.KEXP_G_GLOBAL + " [W/m²]",
            Resource.KEXP_G_DIREKT_NORMAL + " [W/m²]", Resource.KEXP_G_DIFFUS + " [W/m²]"));
        for (int h = 1; h <= 8760; h++)
            sb.AppendLine(string.Join(";", h, (h % 24 - 5 + h / 1000.0).ToString("0.000", CultureInfo.GetCultureInfo("de-DE")), h % 24 * 10, h % 24 * 5, h % 24 * 2));
        string pfad = Path.Combine(ordner, "Erste.csv");
        File.WriteAllText(pfad, sb.ToString());
        return pfad;
    }

    /// <summary>
    /// Reads one region's stored temperatures in ID order, parsed with the invariant culture.
    /// </summary>
    private static double[] Temperaturen(int id) => DataRepository.GetDataTable(
        "SELECT \"Temperatur\" FROM \"Tab_Solar_STAMM\" WHERE \"ID_Klimaregion\" = ? ORDER BY \"ID\"", new DbParam("?", id))
        .Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToDouble(r[0], CultureInfo.InvariantCulture)).ToArray();

    [Fact]
    public async Task Der_eigene_Export_gibt_wieder_eingefuehrt_dieselben_Stunden_und_die_Liste_das_Importdatum()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var gaben = new ProjektDatenquelle().KlimadatenGaben()!;
        var importieren = (Func<KlimaImportAuftrag, IProgress<ImportFortschritt>, Task<KlimaImportErgebnis>>)gaben["Importieren"]!;
        string ordner = Directory.CreateTempSubdirectory("klima-").FullName;
        var auftrag = new KlimaImportAuftrag { Quelle = KlimaQuelle.ExportDatei, ExportPfad = Klimadatei(ordner), Ortsname = "Erste", Latitude = 52.5, Longitude = 13.4 };
        // erste.Id identifies the region whose hours are compared later.
        KlimaImportErgebnis erste = await importieren(auftrag, new Progress<ImportFortschritt>());
        Assert.True(erste.Erfolgreich, erste.Meldung);

        // Der Export in MEZ (die Vorgabe der Maske) und wieder hinein.
        var daten = (await ((Func<string, Task<KlimaExportDaten?>>)gaben["ExportLesen"]!)("Erste"))!;
        string datei = Path.Combine(ordner, "Zweite.csv");
        File.WriteAllText(datei, KlimaCsv.Text(daten, new KlimaExportOptionen()));
        KlimaImportErgebnis zweite = await importieren(new KlimaImportAuftrag { Quelle = KlimaQuelle.ExportDatei, ExportPfad = datei, Ortsname = "Zweite", Latitude = 52.5, Longitude = 13.4 },
            new Progress<ImportFortschritt>());
        Assert.True(zweite.Erfolgreich, zweite.Meldung);
        // Equal arrays of all stored hours mean the export and re-import neither shift nor alter
        // any hour.
        Assert.Equal(Temperaturen(erste.Id), Temperaturen(zweite.Id));
        // Die Rohspalte der Temperatur steht in derselben Stunde wie ihre Rechenspalte.
        var mitRoh = new KlimaExportOptionen { Parameter = new List<string> { "KEXP_G_TEMPERATUR", "ROH_" + KlimaRohwerteSchema.SPALTE_TEMPERATUR } };
        // Only data lines start with a digit. The split on "\r\n" assumes the CSV text uses CRLF
        // line ends, and the last two columns are the computed and raw temperature.
        Assert.All(KlimaCsv.Text(daten, mitRoh).Split("\r\n").Where(z => z.Length > 0 && char.IsDigit(z[0])),
            z => Assert.Equal(z.Split(';')[^2], z.Split(';')[^1]));

        var regionen = await ((Func<Task<IReadOnlyList<Katalogfilterzeile>>>)gaben["Regionen"]!)();
        // The date is compared in the current culture's short format, so the test expects that
        // format in the list.
        Assert.All(regionen, r => Assert.Equal(DateTime.Today.ToString("d", CultureInfo.CurrentCulture), r.Text("IMPORTDATUM")));
        Assert.Equal(2, regionen.Count);
    }
}
