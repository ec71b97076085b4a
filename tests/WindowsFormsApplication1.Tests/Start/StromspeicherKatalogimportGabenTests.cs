/*
 * Reads a semicolon-separated storage library file and imports it into the storage catalogue,
 * first creating records and then overwriting one by name. The three import delegates come from
 * the Form_AdminStromspeicher gifts as untyped dictionary entries, keyed by dialog member names,
 * and are cast to their exact signatures. The test calls Lesen, then Vorpruefen, then Ausfuehren.
 * The indices given to Vorpruefen refer to rows of the most recent Lesen call, so the file is read
 * again after it is rewritten. The final table query checks what was stored: the mapped technology
 * names and the efficiency kept as a fraction.
 */
using System.Globalization;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Import;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Katalogimport des Stromspeicherkatalogs (Quelle „BSLIB“) über die Gaben des Menüziels
/// Form_AdminStromspeicher: Lesen der Bibliotheksdatei, Vorprüfung gegen den Bestand, Anlegen und
/// Überschreiben bei gleichem Namen.
/// </summary>
[Collection("Datenbank")]
public class StromspeicherKatalogimportGabenTests
{
    [Fact]
    public async Task Bibliothek_wird_gelesen_angelegt_und_bei_gleichem_Namen_ueberschrieben()
    {
        // The database is disposed at the end of the test, and its Ordner is the folder where the
        // library file is written below.
        using var db = new TestDatenbank();
        // Migrations run before any delegate reaches the catalogue table.
        TestDatenbank.Migrieren();
        var wege = (ModulKatalogWege)new ProjektDatenquelle().ModulKatalogGaben("Form_AdminStromspeicher")![nameof(ModulKatalogDialog.Wege)]!;
        var gaben = wege.KatalogImportGaben!();
        // If a gift's delegate type differs from this signature, the cast throws
        // InvalidCastException here rather than at the call.
        var lesen = (Func<string, string, IProgress<ImportFortschritt>, CancellationToken, Task<KatalogLeseErgebnis>>)gaben[nameof(KatalogImportDialog.Lesen)];
        var vorpruefen = (Func<IReadOnlyList<int>, IReadOnlyDictionary<int, string>, Task<KatalogVorpruefung>>)gaben[nameof(KatalogImportDialog.Vorpruefen)];
        var ausfuehren = (Func<int, List<KonfliktEntscheidung>, IReadOnlyDictionary<int, string>, IProgress<ImportFortschritt>, CancellationToken, Task<ImportBilanz>>)gaben[nameof(KatalogImportDialog.Ausfuehren)];
        // The same empty int-to-string map is passed to both precheck and execution.
        var keine = new Dictionary<int, string>();
        var fortschritt = new Progress<ImportFortschritt>();

        // Ohne Bibliotheksdatei keine Sätze, aber ein Fehler, der sie nennt.
        var leer = await lesen("BSLIB", "", fortschritt, default);
        Assert.Empty(leer.Zeilen);
        Assert.Equal(SpeicherEngine.PruefStufe.Fehler, Assert.Single(leer.Meldungen).Stufe);

        // The file must carry the DATEINAME constant and sit in the database folder for Lesen to
        // find it.
        string datei = Path.Combine(db.Ordner, Stromspeicherbibliothek.DATEINAME);
        // Row three has "zehn" as its energy, so it is dropped with one warning, leaving two rows.
        // Decimal commas are parsed, so "10,0" becomes 10.0. Row B leaves efficiency and standby
        // empty.
        File.WriteAllLines(datei, new[] { "Bezeichner;Hersteller;Modell;Technologie;Energie kWh;Leistung kW;Wirkungsgrad;Standby W",
            "Speicher A;Firma q;A-1;LFP;10,0;5;0,95;8", "Speicher B;Firma q;B-1;Blei;6;2,5;;", "kaputt;;;;zehn;5;;" });
        var gelesen = await lesen("BSLIB", "", fortschritt, default);
        Assert.Equal(new[] { "Speicher A", "Speicher B" }, gelesen.Zeilen.Select(z => z.Name));
        Assert.Equal(SpeicherEngine.PruefStufe.Warnung, Assert.Single(gelesen.Meldungen).Stufe);
        // Filterwert carries the energy column, 10.0 kWh for Speicher A.
        Assert.Equal(10.0, gelesen.Zeilen[0].Filterwert);
        // ETA_RT shows the efficiency as a percentage string, so 0,95 becomes "95".
        Assert.Equal("95", gelesen.Zeilen[0].Wert("ETA_RT"));

        // With an empty catalogue, neither row 0 nor row 1 clashes with an existing name.
        var neu = await vorpruefen(new[] { 0, 1 }, keine);
        Assert.False(neu.Konfliktbehaftet);
        var bilanz = await ausfuehren(2, neu.AllesImportieren, keine, fortschritt, default);
        Assert.Equal(2, bilanz.Gespeichert);

        // Dieselbe Zeile mit anderer Energie: der Bestandssatz gleichen Namens weicht nur darin ab und wird überschrieben.
        File.WriteAllLines(datei, new[] { "Speicher A;Firma q;A-1;LFP;12,5;5;0,95;8" });
        await lesen("BSLIB", "", fortschritt, default);
        var konflikt = await vorpruefen(new[] { 0 }, keine);
        Assert.True(konflikt.Konfliktbehaftet);
        var pruefung = Assert.Single(konflikt.Pruefungen);
        Assert.Equal(new[] { "Energie" }, pruefung.AbweichendeSpalten);
        // A conflict is only overwritten through an explicit decision naming its check and the
        // action Ueberschreiben.
        bilanz = await ausfuehren(1, new List<KonfliktEntscheidung> { new() { Pruefung = pruefung, Aktion = KonfliktAktion.Ueberschreiben } }, keine, fortschritt, default);
        Assert.Equal(1, bilanz.Ueberschrieben);

        var t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Stromspeicher_STAMM\" ORDER BY \"ID\"").Rows.Cast<System.Data.DataRow>().ToList();
        // There are still two rows, so overwriting updated Speicher A in place instead of adding a
        // row.
        Assert.Equal(2, t.Count);
        // The values are converted with the invariant culture, so they do not depend on the test
        // machine's locale.
        double Z(int i, string s) => Convert.ToDouble(t[i][s], CultureInfo.InvariantCulture);
        // The technology code is mapped on storage: LFP becomes "Lithium-Ionen" and Blei becomes
        // "Blei-Säure".
        Assert.Equal(("Speicher A", "Lithium-Ionen"), ((string)t[0]["Bezeichner"], (string)t[0]["Typ"]));
        Assert.Equal(12.5, Z(0, "Energie"));
        // Wirkungsgrad_RT keeps the fraction 0.95, unlike the percentage string that ETA_RT shows
        // after reading.
        Assert.Equal(0.95, Z(0, "Wirkungsgrad_RT"));
        Assert.Equal(8.0, Z(0, "Standby_Verbrauch"));
        Assert.Equal(("Speicher B", "Blei-Säure"), ((string)t[1]["Bezeichner"], (string)t[1]["Typ"]));
    }
}
