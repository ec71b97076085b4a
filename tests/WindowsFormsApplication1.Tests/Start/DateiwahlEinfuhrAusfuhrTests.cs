/*
 * Checks the browser host's file picker and message surface, then one path per import or export
 * family through the delegates that ProjektDatenquelle hands to the matching mask. Page tests
 * render Seitendialoge with bUnit and drive it through its CSS classes: an entered path is checked
 * against the picker mode, and an awaited request finishes only when the path is accepted or the
 * dialog is cancelled. Family tests look up delegates by string key and cast them to their exact
 * Func type. They replace the file service with a fixed-answer stub through Mit, and every test
 * deletes its temporary folder in finally.
 */
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using Bunit;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Export;
using EPOS.UI.Dienste;
using SpeicherEngine;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Dateiwahl und die Meldungen des Browser-Wirts (<see cref="Seitendialoge"/> hinter dem
/// <see cref="Seitendialogdienst"/>) und je Ein-/Ausfuhrfamilie ein Weg durch die Gaben ihrer Maske
/// mit Dateien, die der Test schreibt: Sammelexport der Projektpakete, Klimaregion, Stromganglinie,
/// CSV-Ausgabe und Sonnenschutz-CSV.
/// </summary>
[Collection("Datenbank")]
public class DateiwahlEinfuhrAusfuhrTests
{
    /// <summary>Eine Dateiwahl, die jede Frage mit demselben Pfad beantwortet.</summary>
    private sealed class Dateiwahl(string? pfad) : IDateidienst
    {
        /// <summary>
        /// Every member returns the path given to the constructor, null included; the
        /// null-forgiving operator only silences the compiler, so a null path stands for a
        /// cancelled choice, as the CsvWaehlen checks below use it.
        /// </summary>
        public string DateiOeffnen(string titel, string filter, string startordner) => pfad!;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad!);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad!);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad!);
    }

    /// <summary>
    /// Each call creates a new folder under the system temp path, named with a GUID in "N" format
    /// (32 hex digits, no dashes), so repeated runs never share files; the caller must delete it.
    /// </summary>
    private static string Ordner()
    {
        string ordner = Path.Combine(Path.GetTempPath(), "dateiwahl-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(ordner);
        return ordner;
    }

    /// <summary>Der Wurzelordner der Quellen (drei Ordner über dem dieser Datei).</summary>
    private static string Quellordner([CallerFilePath] string datei = "") =>
        Path.GetFullPath(Path.Combine(Path.GetDirectoryName(datei)!, "..", "..", ".."));

    /// <summary>
    /// Runs weg with Dienste.Datei replaced by a stub that answers pfad, and restores the previous
    /// service in finally even when weg throws, so later tests in the shared collection get the
    /// original picker back; only work awaited inside weg sees the stub.
    /// </summary>
    private static async Task<T> Mit<T>(string? pfad, Func<Task<T>> weg)
    {
        var vorher = Dienste.Datei;
        Dienste.Datei = new Dateiwahl(pfad);
        try { return await weg(); }
        finally { Dienste.Datei = vorher; }
    }

    /// <summary>
    /// For each picker mode, a path that fails the mode's check shows an error and leaves the task
    /// pending, while an accepted path or Cancel completes it.
    /// </summary>
    [Fact]
    public async Task Die_Dateiwahl_der_Seite_nimmt_nur_passende_Pfade_und_Abbrechen_gibt_null()
    {
        // Ohne Seite wählt niemand: die Antwort ist null (vor dem Aufbau der Seite gefragt; deren
        // Abbau läuft auf ihrem Dispatcher und ist nach ctx.Dispose() nicht sicher schon geschehen).
        Assert.Null(await new Seitendialogdienst().Oeffnen("Wählen", ""));
        // The existing file da.csv is the accepted answer for Oeffnen and the rejected answer for
        // OrdnerWaehlen below.
        string ordner = Ordner();
        string datei = Path.Combine(ordner, "da.csv");
        File.WriteAllText(datei, "1");
        using var ctx = new BunitContext();
        // Loose mode makes JavaScript calls from the components return defaults instead of
        // throwing.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        var seite = ctx.Render<Seitendialoge>();
        var dienst = new Seitendialogdienst();
        try
        {
            // Die Dateiwahl steht über den Überlagerungen der Masken (epos.css), aus denen sie gefragt wird.
            string css = File.ReadAllText(Path.Combine(Quellordner(), "wwwroot", "_content", "EPOS.UI", "epos.css"));
            // Takes the z-index of the first .epos-ueberlagerung rule in the stylesheet, found
            // three folders above this source file; if the rule or the declaration is missing,
            // Groups[1].Value is empty and int.Parse throws.
            int maske = int.Parse(Regex.Match(css, @"\.epos-ueberlagerung \{[^}]*z-index:\s*(\d+)").Groups[1].Value);
            // The page carries its z-index as an inline style with no space after the colon, which
            // is what this pattern expects.
            int wahl = int.Parse(Regex.Match(seite.Find(".epos-seitendialoge").GetAttribute("style")!, @"z-index:(\d+)").Groups[1].Value);
            Assert.True(wahl > maske, $"Dateiwahl {wahl}, Überlagerung der Maske {maske}");

            // Öffnen: ein fehlender Pfad bleibt mit seiner Meldung offen, eine bestehende Datei antwortet.
            Task<string> oeffnen = dienst.Oeffnen("Wählen", "CSV (*.csv)|*.csv");
            // WaitForElement is needed because the input appears only after the page re-renders
            // for the new request.
            seite.WaitForElement(".epos-dateiwahl-pfad").Input(Path.Combine(ordner, "fehlt.csv"));
            seite.Find(".epos-dateiwahl-ok").Click();
            Assert.Contains("fehlt.csv", seite.Find(".epos-dateiwahl-fehler").TextContent);
            // The task is still pending after a rejected path, so the dialog waits for another
            // answer instead of returning the bad one.
            Assert.False(oeffnen.IsCompleted);
            seite.Find(".epos-dateiwahl-pfad").Input(datei);
            seite.Find(".epos-dateiwahl-ok").Click();
            Assert.Equal(datei, await oeffnen);

            // Speichern in einen Ordner nimmt den Vorschlag darin; ein fehlender Ordner wird abgelehnt.
            Task<string> speichern = dienst.Speichern("Ablegen", "", "Neu.wpx");
            // The folder "gibtsnicht" does not exist, so the target cannot be written.
            seite.WaitForElement(".epos-dateiwahl-pfad").Input(Path.Combine(ordner, "gibtsnicht", "x.wpx"));
            seite.Find(".epos-dateiwahl-ok").Click();
            Assert.NotEmpty(seite.Find(".epos-dateiwahl-fehler").TextContent);
            // An existing folder given while saving is completed with the suggested name, so the
            // answer is ordner plus "Neu.wpx".
            seite.Find(".epos-dateiwahl-pfad").Input(ordner);
            seite.Find(".epos-dateiwahl-ok").Click();
            Assert.Equal(Path.Combine(ordner, "Neu.wpx"), await speichern);

            // Ordner: eine Datei ist kein Ordner; Abbrechen antwortet null.
            Task<string> ordnerwahl = dienst.OrdnerWaehlen("Ordner");
            // A file path in folder mode gets the same treatment as a missing path: no answer, and
            // the dialog stays open.
            seite.WaitForElement(".epos-dateiwahl-pfad").Input(datei);
            seite.Find(".epos-dateiwahl-ok").Click();
            Assert.False(ordnerwahl.IsCompleted);
            seite.Find(".epos-dateiwahl-abbrechen").Click();
            Assert.Null(await ordnerwahl);
            // After Cancel, the path input is gone, which shows the dialog closed.
            Assert.Empty(seite.FindAll(".epos-dateiwahl-pfad"));

            // Datei oder Ordner (mehrere Pakete): beides nimmt sie, einen fehlenden Pfad nicht.
            Task<string> beides = dienst.DateiOderOrdner("Pakete", "");
            seite.WaitForElement(".epos-dateiwahl-pfad").Input(Path.Combine(ordner, "fehlt"));
            seite.Find(".epos-dateiwahl-ok").Click();
            Assert.False(beides.IsCompleted);
            seite.Find(".epos-dateiwahl-pfad").Input(ordner);
            seite.Find(".epos-dateiwahl-ok").Click();
            Assert.Equal(ordner, await beides);

            // Meldung, Warnung und Arbeitsanzeige stehen auf der Seite.
            dienst.Meldung("Paket geschrieben", "Ausfuhr");
            dienst.Warnung("Datei gesperrt", "");
            // The busy overlay stays until Warten(false), and WaitForAssertion waits for the
            // re-render that removes it.
            dienst.Warten(true);
            seite.WaitForAssertion(() => Assert.Equal(2, seite.FindAll(".epos-warnbanner").Count));
            Assert.Contains("Ausfuhr: Paket geschrieben", seite.Markup);
            Assert.Contains("epos-warnbanner--warnung", seite.Markup);
            Assert.NotEmpty(seite.FindAll(".epos-seitendialoge-warten"));
            dienst.Warten(false);
            seite.WaitForAssertion(() => Assert.Empty(seite.FindAll(".epos-seitendialoge-warten")));
        }
        finally
        {
            // The context is disposed before the folder is deleted, and the using declaration
            // disposes it again at the end of scope.
            ctx.Dispose();
            Directory.Delete(ordner, true);
        }
    }

    /// <summary>
    /// With both settings folders pointing at temporary folders, the picker's path input is
    /// prefilled with the matching folder plus a trailing separator.
    /// </summary>
    [Fact]
    public void Die_Dateiwahl_beginnt_in_den_Ordnern_der_Einstellungen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        string import = Ordner(), allgemein = Ordner();
        // Both global services are saved as one tuple and restored together in finally.
        var (datei, einstellungen) = (Dienste.Datei, Dienste.Einstellungen);
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        var seite = ctx.Render<Seitendialoge>();
        try
        {
            // The settings are kept in a file inside the test database folder, so the two folder
            // entries below do not touch any other settings file.
            Dienste.Einstellungen = new Einstellungsdatei(Path.Combine(db.Ordner, "einstellungen.json"));
            Dienste.Einstellungen.Schreib(nameof(EPOS.UI.Dialoge.Admin.Einstellungensatz.DbImportPfad), import);
            Dienste.Einstellungen.Schreib(nameof(EPOS.UI.Dialoge.Admin.Einstellungensatz.AllgemeinPfad), allgemein);
            Dienste.Datei = new Seitendialogdienst();
            // Das Einlesen eines Projektpakets beginnt im Ordner des Datenbankimports, eine Wahl ohne eigenen Ordner in dem der allgemeinen Dateien.
            _ = new ProjektDatenquelle().TransferDaten()!.PaketLesen!();
            Assert.Equal(import + Path.DirectorySeparatorChar, seite.WaitForElement(".epos-dateiwahl-pfad").GetAttribute("value"));
            seite.Find(".epos-dateiwahl-abbrechen").Click();
            _ = Dienste.Datei.Oeffnen("Klimadaten", "");
            // WaitForAssertion covers the re-render in which the cancelled dialog closes and the
            // next one opens with its own start folder.
            seite.WaitForAssertion(() => Assert.Equal(allgemein + Path.DirectorySeparatorChar, seite.Find(".epos-dateiwahl-pfad").GetAttribute("value")));
            seite.Find(".epos-dateiwahl-abbrechen").Click();
        }
        finally
        {
            (Dienste.Datei, Dienste.Einstellungen) = (datei, einstellungen);
            Directory.Delete(import, true);
            Directory.Delete(allgemein, true);
        }
    }

    /// <summary>
    /// Project 9 has no row in Tab_Projekt, so out of three groups two packages are written and one
    /// is counted as an error.
    /// </summary>
    [Fact]
    public async Task Der_Sammelexport_schreibt_je_Projekt_ein_Paket_in_den_gewaehlten_Ordner()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // The slash and the space in "Halle/Süd" show up as underscores in the expected file name
        // "Halle_Süd.wpx".
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (1, 'Schule Nord'), (2, 'Halle/Süd')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\") VALUES (5, 2, 'Halle')");
        ProjektTransferDaten daten = new ProjektDatenquelle().TransferDaten()!;
        string ordner = Ordner();
        try
        {
            // ZielordnerWaehlen passes on the picker's answer unchanged.
            Assert.Equal(ordner, await Mit(ordner, () => daten.ZielordnerWaehlen!()));
            var gruppen = new[]
            {
                new Transfergruppe(1, "Schule Nord", Array.Empty<int>(), Array.Empty<string>()),
                new Transfergruppe(2, "Halle/Süd", Array.Empty<int>(), Array.Empty<string>()),
                new Transfergruppe(9, "Gibt es nicht", Array.Empty<int>(), Array.Empty<string>()),
            };
            ExportBilanz bilanz = daten.ExportierenMehrere!(gruppen, ordner, new Progress<ImportFortschritt>());
            Assert.Equal((3, 2, 1), (bilanz.Pakete, bilanz.Geschrieben, bilanz.Fehler));
            // The file names are sorted, so the order in which the file system lists them does not
            // matter.
            Assert.Equal(new[] { "Halle_Süd.wpx", "Schule_Nord.wpx" }, Directory.GetFiles(ordner).Select(Path.GetFileName).Order());

            // Das Paket kommt als neues Projekt mit seinem Gebäude wieder herein.
            ImportErgebnis ein = daten.Importieren(Path.Combine(ordner, "Halle_Süd.wpx"), "Halle Neu",
                ProjektExportImportCtrl.BeiVorhandenem.NeuerName, new Progress<string>());
            // An Id above the two inserted projects shows that a new project was created; the
            // error text serves as the assertion message.
            Assert.True(ein.Id > 2, ein.Fehler);
            // The building name, looked up under the new project id, shows that the package
            // carried its building rows too.
            Assert.Equal("Halle", DataRepository.ExecuteScalar("SELECT \"Gebaeudename\" FROM \"Tab_Gebaeude\" WHERE \"ID_Projekt\" = ?", new DbParam("?", ein.Id)));

            // Ein zweiter Sammelexport überschreibt nichts: die Dateien bekommen eine Zählung.
            daten.ExportierenMehrere(gruppen.Take(1).ToList(), ordner, new Progress<ImportFortschritt>());
            Assert.True(File.Exists(Path.Combine(ordner, "Schule_Nord (2).wpx")));
        }
        finally
        {
            Directory.Delete(ordner, true);
        }
    }

    /// <summary>Eine Klimadatei im Exportformat: Stunde, Temperatur und die drei Pflichtstrahlungen.</summary>
    private static string Klimadatei(string ordner, int stunden)
    {
        // The first line is a "#" comment; the header joins the column names with their units by
        // semicolons, and each row follows it.
        var sb = new StringBuilder();
        sb.AppendLine("# " + Resource.KEXP_KOPF_EXPORT);
        sb.AppendLine(string.Join(";", Resource.KEXP_SP_STUNDE, Resource.KEXP_G_TEMPERATUR + " [°C]", Resource.KEXP_G_GLOBAL + " [W/m²]",
            Resource.KEXP_G_DIREKT_NORMAL + " [W/m²]", Resource.KEXP_G_DIFFUS + " [W/m²]"));
        // Values cycle over the hour of day. For h = 25, h % 24 = 1 gives a temperature of -4,0
        // (de-DE, so with a decimal comma), global 10, direct normal 5 and diffuse 2.
        for (int h = 1; h <= stunden; h++)
            sb.AppendLine(string.Join(";", h, (h % 24 - 5).ToString("0.0", CultureInfo.GetCultureInfo("de-DE")), h % 24 * 10, h % 24 * 5, h % 24 * 2));
        // The file name is fixed, so a second call in the same folder overwrites it.
        string pfad = Path.Combine(ordner, "Musterstadt.csv");
        File.WriteAllText(pfad, sb.ToString());
        return pfad;
    }

    [Fact]
    public async Task Eine_Klimadatei_wird_Region_des_Katalogs_und_laesst_sich_wieder_loeschen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        KlimaregionSommerklimaSchema.Ausfuehren(null!);
        KlimaRohwerteSchema.Ausfuehren(null!);
        var gaben = new ProjektDatenquelle().KlimadatenGaben()!;
        var importieren = (Func<KlimaImportAuftrag, IProgress<ImportFortschritt>, Task<KlimaImportErgebnis>>)gaben["Importieren"]!;
        string ordner = Ordner();
        try
        {
            // 8760 rows are one full non-leap year, and the count check below expects one
            // Tab_Solar_STAMM row per hour.
            string pfad = Klimadatei(ordner, 8760);
            Assert.Equal(pfad, await Mit(pfad, () => ((Func<string, Task<string?>>)gaben["DateiWaehlen"]!)("CSV|*.csv")));
            var auftrag = new KlimaImportAuftrag { Quelle = KlimaQuelle.ExportDatei, ExportPfad = pfad, Ortsname = "Musterstadt", Latitude = 52.5, Longitude = 13.4 };
            KlimaImportErgebnis erg = await importieren(auftrag, new Progress<ImportFortschritt>());
            Assert.True(erg.Erfolgreich, erg.Meldung);
            Assert.Equal(8760L, Convert.ToInt64(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Solar_STAMM\" WHERE \"ID_Klimaregion\" = ?", new DbParam("?", erg.Id))));
            var regionen = await ((Func<Task<IReadOnlyList<Katalogfilterzeile>>>)gaben["Regionen"]!)();
            Assert.Equal("Musterstadt", Assert.Single(regionen).Schluessel);
            Assert.Equal(52.5, (await ((Func<string, Task<KlimaExportDaten?>>)gaben["ExportLesen"]!)("Musterstadt"))!.Latitude);

            // Die Karte setzt das Sommerklima (Herkunft MANUELL); ein zweites Einlesen unter dem Namen und eine kurze Datei schreiben nichts.
            Assert.Equal(SommerklimaSetzergebnis.Gesetzt, await ((Func<string, string, Task<SommerklimaSetzergebnis>>)gaben["SommerklimaSetzen"]!)("Musterstadt", "B"));
            // A second import under the same place name is refused.
            Assert.False((await importieren(auftrag, new Progress<ImportFortschritt>())).Erfolgreich);
            auftrag.Ortsname = "Kurz";
            // A file with only 100 hours is rejected with a message, and the catalogue still holds
            // one region.
            auftrag.ExportPfad = Klimadatei(ordner, 100);
            KlimaImportErgebnis kurz = await importieren(auftrag, new Progress<ImportFortschritt>());
            Assert.False(kurz.Erfolgreich);
            Assert.NotEmpty(kurz.Meldung);
            Assert.Single(await ((Func<Task<IReadOnlyList<Katalogfilterzeile>>>)gaben["Regionen"]!)());

            // Die Ausfuhr schreibt den Text in die gewählte Datei.
            string ziel = Path.Combine(ordner, "aus.csv");
            // ExportSpeichern writes the given text to the path the picker returns; the suggested
            // name "x.csv" is not where the file ends up.
            var export = await Mit(ziel, () => ((Func<string, string, Task<KlimaExportErgebnis>>)gaben["ExportSpeichern"]!)("a;b", "x.csv"));
            Assert.True(export.Erfolg);
            Assert.Equal("a;b", File.ReadAllText(ziel));

            // Deleting the region also removes all of its hourly rows: the count is 0 over the
            // whole table.
            Assert.True(await ((Func<string, Task<bool>>)gaben["Loeschen"]!)("Musterstadt"));
            Assert.Empty(await ((Func<Task<IReadOnlyList<Katalogfilterzeile>>>)gaben["Regionen"]!)());
            Assert.Equal(0L, Convert.ToInt64(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Solar_STAMM\"")));
        }
        finally
        {
            Directory.Delete(ordner, true);
        }
    }

    [Fact]
    public async Task Eine_Stromganglinie_wird_aus_der_Datei_eingelesen_und_als_CSV_geschrieben()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var gaben = new ProjektDatenquelle().StromganglinieAdminGaben()!;
        var einlesen = (Func<string, GanglinienRaster, GanglinienImportRueckrufe, Task<GanglinienImportErgebnis>>)gaben["Einlesen"]!;
        string ordner = Ordner();
        try
        {
            string pfad = Path.Combine(ordner, "Buero.csv");
            // Line h holds h % 24 + 1, so each day runs 1…24 kW. The daily sum is 1 + … + 24 = 300
            // kWh, 365 days give 109 500 kWh = 109,5 MWh, and the peak is 24 kW.
            File.WriteAllLines(pfad, Enumerable.Range(0, 8760).Select(h => (h % 24 + 1).ToString(CultureInfo.InvariantCulture)));
            GanglinienImportErgebnis erg = await einlesen(pfad, GanglinienRaster.Stunde, new GanglinienImportRueckrufe());
            Assert.True(erg.Erfolgreich, erg.Meldung);
            // The identifier is the file name without its extension.
            Assert.Equal("Buero", erg.Bezeichner);
            Assert.Contains(await ((Func<Task<IReadOnlyList<Katalogfilterzeile>>>)gaben["Katalogzeilen"]!)(), z => z.Schluessel == "Buero");
            // Das Stammblatt zeigt den eingelesenen Gang mit seinen Kennzahlen (365 × 300 kWh, Spitze 24 kW).
            Ganglinienansicht ansicht = await ((Func<string, Task<Ganglinienansicht>>)gaben["Ansicht"]!)("Buero");
            Assert.NotNull(ansicht.Modell);
            Assert.Equal(109.5, ansicht.Kennzahlen!.JahresarbeitMwh, 6);
            Assert.Equal(24, ansicht.Kennzahlen.SpitzeKw);

            // Derselbe Name ein zweites Mal und eine Datei ohne Zahlen schreiben nichts.
            Assert.False((await einlesen(pfad, GanglinienRaster.Stunde, new GanglinienImportRueckrufe())).Erfolgreich);
            string kaputt = Path.Combine(ordner, "Kaputt.csv");
            // The two lines contain no numbers, so the import ends as Fehlgeschlagen.
            File.WriteAllText(kaputt, "abc\ndef\n");
            GanglinienImportErgebnis schlecht = await einlesen(kaputt, GanglinienRaster.Stunde, new GanglinienImportRueckrufe());
            Assert.Equal(ImportAusgang.Fehlgeschlagen, schlecht.Ausgang);
            Assert.NotEmpty(schlecht.Meldung);
            Assert.Single(await ((Func<Task<IReadOnlyList<Katalogfilterzeile>>>)gaben["Katalogzeilen"]!)());

            // Die CSV-Ausgabe eines Diagramms: Zählspalte und je Reihe eine Spalte mit Einheit.
            var modell = ChartRenderer.JahresverlaufModell("Last", erg.Werte, "kW", Farbrolle.BEDARF);
            string csv = Path.Combine(ordner, "last.csv");
            // CsvSpeichern returns a plain Task, so the lambda returns true to fit Mit's generic
            // result.
            await Mit<bool>(csv, async () => { await ((Func<Zeichenmodell, string, Zeitraster, Task>)gaben["CsvSpeichern"]!)(modell, "Last", Zeitraster.Vorgabe); return true; });
            string[] zeilen = File.ReadAllLines(csv);
            // Header plus 8760 hourly rows gives 8761 lines. zeilen[2] is hour 2, and its value is
            // 1 % 24 + 1 = 2.
            Assert.Equal("Stunde;Last [kW]", zeilen[0]);
            Assert.Equal(8761, zeilen.Length);
            Assert.Equal("2;2", zeilen[2]);
        }
        finally
        {
            Directory.Delete(ordner, true);
        }
    }

    [Fact]
    public async Task Rueckkuehlwerke_kommen_aus_der_gewaehlten_CSV_nach_ihrer_Vorlage_in_den_Katalog()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var gaben = new ProjektDatenquelle().RueckkuehlwerkGaben()!;
        string ordner = Ordner();
        try
        {
            string pfad = Path.Combine(ordner, "rkw.csv");
            // The picker path rkw.csv is used first as the target for the template and then as the
            // file to read.
            Assert.True((await Mit(pfad, () => ((Func<Task<RueckkuehlwerkSpeicherErgebnis>>)gaben["VorlageSpeichern"]!)())).Ok);
            // Die Beispielzeile der Vorlage, nicht mehr auskommentiert, wird ein Satz des Katalogs.
            File.WriteAllText(pfad, File.ReadAllText(pfad).Replace("# Trockenkühler 1;", "Trockenkühler 1;"));
            RueckkuehlwerkCsvDatei datei = await Mit(pfad, () => ((Func<Task<RueckkuehlwerkCsvDatei>>)gaben["CsvWaehlen"]!)());
            Assert.Equal("rkw.csv", datei.Name);
            var vorschau = ((Func<RueckkuehlwerkCsvDatei, RueckkuehlwerkCsvVorschau>)gaben["CsvPruefen"]!)(datei);
            Assert.True(vorschau.Ok, vorschau.Fehler);
            // Checking and reading run synchronously on the chosen file object, with no further
            // picker call.
            Assert.True(((Func<RueckkuehlwerkCsvDatei, RueckkuehlwerkSpeicherErgebnis>)gaben["CsvEinlesen"]!)(datei).Ok);
            Assert.Equal(100.0, Convert.ToDouble(DataRepository.ExecuteScalar(
                "SELECT \"Nennleistung_kW\" FROM \"Tab_Rueckkuehlwerk_STAMM\" WHERE \"Bezeichner\" = 'Trockenkühler 1'")));
            // With a null picker answer, CsvWaehlen returns null instead of a file object.
            Assert.Null(await Mit<RueckkuehlwerkCsvDatei>(null, () => ((Func<Task<RueckkuehlwerkCsvDatei>>)gaben["CsvWaehlen"]!)()));
        }
        finally
        {
            Directory.Delete(ordner, true);
        }
    }

    [Fact]
    public async Task Sonnenschutz_liest_die_gewaehlte_CSV_und_schreibt_seine_Vorlage()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var weg = (SonneneintragsanteileWeg)new ProjektDatenquelle().SonneneintragsanteileGaben()!["Weg"]!;
        string ordner = Ordner();
        try
        {
            string vorlage = Path.Combine(ordner, "vorlage.csv");
            SonnenschutzErgebnis gespeichert = await Mit(vorlage, () => weg.VorlageSpeichern());
            Assert.True(gespeichert.Ok, gespeichert.Meldung);
            // The saved file is compared byte for byte with the built-in template.
            Assert.Equal(SonneneintragsanteileCtrl.Vorlage(), File.ReadAllBytes(vorlage));
            SonnenschutzCsvDatei datei = await Mit(vorlage, () => weg.CsvWaehlen());
            // Encoding.UTF8.GetString keeps a leading byte order mark as U+FEFF, so both sides are
            // trimmed of it before the text is compared.
            Assert.Equal(("vorlage.csv", Encoding.UTF8.GetString(SonneneintragsanteileCtrl.Vorlage()).TrimStart('\uFEFF')), (datei.Name, datei.Inhalt.TrimStart('\uFEFF')));
            Assert.Null(await Mit<SonnenschutzCsvDatei>(null, () => weg.CsvWaehlen()));
        }
        finally
        {
            Directory.Delete(ordner, true);
        }
    }
}
