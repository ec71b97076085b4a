/*
 * Checks the R744 part of the heat-pump catalog through the delegates of WaermepumpeStammGaben.
 * The first test saves a set with R744 values, rejects an invalid high-pressure limit, reads the
 * stored codes with WaermepumpeR744Ctrl.Laden and removes them again. The second reads an R744
 * data sheet with the import delegates Lesen, Vorpruefen and Ausfuehren, which are called in that
 * order, and stores the new set. The third copies an R744 set into a project through the wizard
 * and expects the run to be computable on the copy.
 */
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Import;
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
        // Speichern returns a result with Ok; the new set's id is written back into the data
        // object.
        var speichern = (Func<WaermepumpeStammDaten, bool, KatalogSpeicherErgebnis>)gaben[nameof(WaermepumpeStammDialog.Speichern)]!;
        var satz = (Func<int, WaermepumpeStammDaten>)gaben[nameof(WaermepumpeStammDialog.Satz)]!;
        Assert.IsType<WaermepumpeR744Gaben>(gaben[nameof(WaermepumpeStammDialog.R744Gaben)]);

        // Hochdruckgrenze unter dem kritischen Druck: weder Satz noch R744-Zeile entstehen.
        var wp = new WaermepumpeStammDaten
        {
            Name = "CO2 s17k", Typ = "Luft-Wasser", Nennleistung = 40, Kaeltemittel = "R744",
            R744 = new WaermepumpeR744Daten { Kreisprozess = true, Pinch = 4, HochdruckMax = 70, SystemvarianteIndex = 2, HerkunftIndex = 1 },
        };
        // A high-pressure limit of 70 is refused for the whole set, so no id is assigned.
        Assert.False(speichern(wp, true).Ok);
        Assert.Equal(0, wp.Id);

        wp.R744.HochdruckMax = 120;
        // With the limit raised to 120, the same object saves and receives its id.
        Assert.True(speichern(wp, true).Ok);
        WaermepumpeR744Model s = WaermepumpeR744Ctrl.Laden(wp.Id, true);
        // The selection indices 2 and 1 are stored as the codes EJEKTOR and TYPKENNFELD, and the
        // enabled cycle as "R744".
        Assert.Equal(("R744", 4.0, "EJEKTOR", "TYPKENNFELD"), (s.Kreisprozess_Weg, s.Pinch_K, s.Systemvariante, s.Anpassung_Herkunft));

        WaermepumpeStammDaten gelesen = satz(wp.Id);
        // Reading the set back turns the codes into the same indices.
        Assert.Equal((true, 120.0, 2, 1), (gelesen.R744!.Kreisprozess, gelesen.R744.HochdruckMax, gelesen.R744.SystemvarianteIndex, gelesen.R744.HerkunftIndex));

        gelesen.R744 = null;
        gelesen.R744Entfernen = true;
        // With R744 cleared and R744Entfernen set, saving deletes the R744 row, so Laden then
        // returns null.
        Assert.True(speichern(gelesen, false).Ok);
        Assert.Null(WaermepumpeR744Ctrl.Laden(wp.Id, true));
    }

    [Fact]
    public async Task Das_Import_eines_R744_Datenblatts_zeigt_die_Vorschau_und_legt_die_Waermepumpe_an()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var importGaben = (Func<IReadOnlyDictionary<string, object>?>)new ProjektDatenquelle().WaermepumpeStammGaben()![nameof(WaermepumpeStammDialog.ImportGaben)]!;
        var gaben = importGaben()!;
        // The import delegates are cast to their signatures. Lesen must run before Vorpruefen,
        // which works on the rows just read.
        var lesen = (Func<string, string, IProgress<ImportFortschritt>, CancellationToken, Task<KatalogLeseErgebnis>>)gaben[nameof(KatalogImportDialog.Lesen)];
        var vorpruefen = (Func<IReadOnlyList<int>, IReadOnlyDictionary<int, string>, Task<KatalogVorpruefung>>)gaben[nameof(KatalogImportDialog.Vorpruefen)];
        var ausfuehren = (Func<int, List<KonfliktEntscheidung>, IReadOnlyDictionary<int, string>, IProgress<ImportFortschritt>, CancellationToken, Task<ImportBilanz>>)gaben[nameof(KatalogImportDialog.Ausfuehren)];
        var keine = new Dictionary<int, string>();
        var fortschritt = new Progress<ImportFortschritt>();

        // One sheet without points (rated values as presets) and one line that is not a point of any set.
        string datei = Path.Combine(db.Ordner, "co2.csv");
        File.WriteAllLines(datei, new[]
        {
            "# R744-Datenblatt", "7;65;30;40;3", "BEZEICHNER;CO2 Luft 40", "FORM;R744", "FIRMA;Kältewerk", "TYP;Luft-Wasser",
            "NENNLEISTUNG;40", "HOCHDRUCK_MAX;120", "NENN_VORLAUF;65",
        });
        // The first argument is empty; the file path alone identifies the sheet.
        KatalogLeseErgebnis gelesen = await lesen("", datei, fortschritt, default);
        KatalogZeile zeile = Assert.Single(gelesen.Zeilen);
        // The sheet has no map points, so KENNFELDPUNKTE is "0" and the rated power is the filter
        // value.
        Assert.Equal(("CO2 Luft 40", "Kältewerk", (double?)40, "Luft-Wasser", "0"), (zeile.Name, zeile.Firma, zeile.Filterwert, zeile.Wert("TYP"), zeile.Wert("KENNFELDPUNKTE")));
        // Exactly one warning is expected among the messages.
        Assert.Equal(SpeicherEngine.PruefStufe.Warnung, Assert.Single(gelesen.Meldungen, m => m.Stufe == SpeicherEngine.PruefStufe.Warnung).Stufe);

        // Row 0 of the read result has no set of the same name yet, so there is no conflict.
        var neu = await vorpruefen(new[] { 0 }, keine);
        Assert.False(neu.Konfliktbehaftet);
        // AllesImportieren is the decision list for taking every row; one set is stored.
        Assert.Equal(1, (await ausfuehren(1, neu.AllesImportieren, keine, fortschritt, default)).Gespeichert);
        int id = Convert.ToInt32(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_WP_STAMM\" WHERE \"Bezeichner\" = 'CO2 Luft 40'"));
        WaermepumpeR744Model r744 = WaermepumpeR744Ctrl.Laden(id, true);
        // HOCHDRUCK_MAX and NENN_VORLAUF from the sheet end up in the R744 row.
        Assert.Equal(("R744", 120.0, 65.0), (r744.Kreisprozess_Weg, r744.Hochdruck_Max_bar, r744.Nenn_Vorlauf_C));

        // The same sheet again meets the set of the same name.
        await lesen("", datei, fortschritt, default);
        // Reading the same file again and checking row 0 now meets the stored set of that name.
        Assert.True((await vorpruefen(new[] { 0 }, keine)).Konfliktbehaftet);
    }
    [Fact]
    public void Eine_R744_Waermepumpe_geht_mit_ihrem_Kreisprozess_ins_Projekt_und_rechnet_darauf()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        var speichern = (Func<WaermepumpeStammDaten, bool, KatalogSpeicherErgebnis>)new ProjektDatenquelle().WaermepumpeStammGaben()![nameof(WaermepumpeStammDialog.Speichern)]!;
        Assert.True(speichern(new WaermepumpeStammDaten
        {
            Name = "CO2 Luft 40", Typ = "Luft-Wasser", Nennleistung = 40, Kaeltemittel = "R744",
            R744 = new WaermepumpeR744Daten { Kreisprozess = true, HochdruckMax = 120 },
        }, true).Ok);
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'CO2')");

        // Seite 7 des Assistenten, auf Seite 0 eingeschaltet: Anlegen kopiert den Katalogsatz, Übernehmen trägt ihn als Anlage ein.
        var seiteGaben = (Func<int, IReadOnlyDictionary<string, object>>)new ProjektDatenquelle().AssistentGaben(1, 7)!["SeiteGaben"]!;
        ((Action<int, bool>)seiteGaben(0)["Geschaltet"])(7, true);
        var seite = seiteGaben(7);
        // Anlegen copies the catalog set by name; the copy's own id is IdWp.
        var z = ((Func<string, WaermepumpeAnlageDaten?>)seite["Anlegen"])("CO2 Luft 40")!;
        ((Action<WaermepumpeAnlageDaten>)seite["Uebernehmen"])(z);
        // The plant row is found by the copied heat pump's id.
        int anlage = Convert.ToInt32(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_Energieanlagen\" WHERE \"ID_WP\" = ?", new DbParam("?", z.IdWp)));

        // Die Kopie trägt den Kreisprozess, und der Lauf rechnet auf ihm.
        Assert.Equal((true, 120.0), (WaermepumpeR744Ctrl.Laden(z.IdWp, false).KreisprozessAktiv, WaermepumpeR744Ctrl.Laden(z.IdWp, false).Hochdruck_Max_bar));
        // The run has to accept the copied set together with its plant.
        Assert.True(WaermepumpeR744Lauf.Rechenbar(z.IdWp, anlage));
    }
}
