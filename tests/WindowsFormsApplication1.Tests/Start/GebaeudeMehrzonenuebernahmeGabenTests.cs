/*
 * Runs a second import of an already imported building end to end. The test writes two gbXML
 * versions to a temp folder and takes up the first through the building page's import route,
 * saving the catalog entry and its zones. It then opens the multi-zone entry of the project copy,
 * with a file service stub so the second version is picked, and reads that file. It checks the
 * preview rows, asks for the dropped zone to be removed and takes the preview over. Taking over
 * only stages the change, and Schreiben then merges it into the zone, mapping and source tables.
 */
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Import;
using EPOS.UI.Dienste;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Mehrzonenübernahme der Projektkopie durch die Gaben der Gebäudeseite: ein eingeführtes Gebäude
/// liest eine zweite Fassung seiner Datei, die Importmaske zeigt die Vorschau gegen den Bestand, und das
/// Sichern führt sie zusammen, auf Wunsch ohne die entfallende Zone.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeMehrzonenuebernahmeGabenTests
{
    /// <summary>
    /// Zone z1 holds r1 and r2 (20 + 25 = 45 m²) and z2 holds r3 (40 m²); the second version is
    /// built by string replacement, so the replaced fragments must match these lines character for
    /// character.
    /// </summary>
    private const string GBXML = """
        <gbXML xmlns="http://www.gbxml.org/schema" version="6.01" areaUnit="SquareMeters">
          <Campus id="c1"><Building id="b1"><Name>Buero Sued</Name>
            <Space id="r1" zoneIdRef="z1"><Name>Buero 1</Name><Area>20</Area><Volume>60</Volume></Space>
            <Space id="r2" zoneIdRef="z1"><Name>Buero 2</Name><Area>25</Area><Volume>75</Volume></Space>
            <Space id="r3" zoneIdRef="z2"><Name>Lager</Name><Area>40</Area><Volume>160</Volume></Space>
          </Building></Campus>
          <Zone id="z1"><Name>Bueros</Name></Zone><Zone id="z2"><Name>Lagerzone</Name></Zone>
        </gbXML>
        """;

    /// <summary>
    /// Every method returns the fixed path whatever title, filter or folder is passed, so any file
    /// prompt during Oeffnen yields the second version.
    /// </summary>
    private sealed class Dateiwahl(string pfad) : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => pfad;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad);
    }

    /// <summary>
    /// An import result that carries only the building name; every other position is zero, null,
    /// empty or false.
    /// </summary>
    private static GebaeudeImportErgebnis Ergebnis(string name) => new(0, null, name, new Dictionary<string, bool>(), [], false,
        new Dictionary<string, int?>(), null, null, false, null, null, null, false, null, null, null, null);

    /// <summary>
    /// Fetches the delegate stored under the name of GebaeudeImportzustand.Lesen and invokes it
    /// with a throwaway progress sink and no cancellation; the cast throws if the stored delegate
    /// has another signature.
    /// </summary>
    private static Task<GebaeudeLesestand> Lesen(IReadOnlyDictionary<string, object> gaben, string pfad) =>
        ((Func<string, IProgress<GebaeudeImportFortschritt>, CancellationToken, Task<GebaeudeLesestand>>)gaben[nameof(GebaeudeImportzustand.Lesen)])(
            pfad, new Progress<GebaeudeImportFortschritt>(), CancellationToken.None);

    [Fact]
    public async Task Zweite_Fassung_zeigt_die_Vorschau_und_fuehrt_ohne_die_entfallende_Zone_zusammen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Project 7 is the key every later GebaeudeSeiteGaben call uses.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Mehrzonen')");
        string ordner = Directory.CreateTempSubdirectory("mehrzonen-").FullName;
        string erste = Path.Combine(ordner, "buero.xml"), zweite = Path.Combine(ordner, "buero2.xml");
        File.WriteAllText(erste, GBXML);
        // Die zweite Fassung: Büro 2 ist größer, das Lager fällt weg, die Werkstatt kommt als neue Zone.
        File.WriteAllText(zweite, GBXML.Replace("<Area>25</Area><Volume>75</Volume>", "<Area>30</Area><Volume>90</Volume>")
            .Replace("<Space id=\"r3\" zoneIdRef=\"z2\"><Name>Lager</Name>", "<Space id=\"r4\" zoneIdRef=\"z3\"><Name>Werkstatt</Name>")
            .Replace("<Zone id=\"z2\"><Name>Lagerzone</Name></Zone>", "<Zone id=\"z3\"><Name>Werkstattzone</Name></Zone>"));

        // Die erste Einfuhr, wie die Gebäudeseite sie aufnimmt.
        var weg = ((Func<GebaeudeImportweg?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ImportGaben)])()!;
        await Lesen(weg.Gaben!, erste);
        // The name must match the Building name in the XML, "Buero Sued".
        var editor = weg.Vorbelegen(Ergebnis("Buero Sued"))!;
        var zonen = (GebaeudeZonenweg)editor[nameof(GebaeudeKatalogDialog.Zonen)];
        var daten = (GebaeudeKatalogDaten)editor[nameof(GebaeudeKatalogDialog.Daten)];
        // The catalog entry is saved before the zones, each asserted to succeed; Aufnehmen then
        // yields the building whose IdZ filters every later query.
        Assert.True(((Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)editor[nameof(GebaeudeKatalogDialog.Speichern)])(daten, true, "").Erfolg);
        Assert.True(zonen.Speichern!(new ZonenstandDaten(zonen.Zonen, []), null, true, false, false, daten.Name).Ok);
        int idGebaeude = weg.Aufnehmen()!.IdZ;
        // Kept so the end can show the merge updated this zone row instead of replacing it.
        object idBueros = DataRepository.ExecuteScalar($"SELECT \"ID\" FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = {idGebaeude} AND \"Bezeichner\" = 'Bueros'");

        // Der Hüllendialog der Projektkopie: „Mehrzonen“ wählt die zweite Fassung und öffnet die Maske.
        var gaben = new ProjektDatenquelle().GebaeudeSeiteGaben(7);
        var zeile = ((List<GebaeudeProjektZeile>)gaben[nameof(GebaeudeDialog.Zeilen)]).Single(z => z.IdZ == idGebaeude);
        var dialog = ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)gaben[nameof(GebaeudeDialog.ProjektGaben)])(zeile)!;
        GebaeudeMehrzonenweg mehrzonen = ((GebaeudeZonenweg)dialog[nameof(GebaeudeKatalogDialog.Zonen)]).Mehrzonen!;
        // Quelle names the file of the first import, not yet the second one.
        Assert.Equal("buero.xml", mehrzonen.Quelle);
        // Dienste.Datei is shared static state; the finally block restores it even if Oeffnen
        // throws.
        IDateidienst vorher = Dienste.Datei;
        GebaeudeMehrzonenstart start;
        try
        {
            Dienste.Datei = new Dateiwahl(zweite);
            start = await mehrzonen.Oeffnen!();
        }
        finally { Dienste.Datei = vorher; }
        // An empty Meldung means Oeffnen reported nothing.
        Assert.Equal(("", zweite), (start.Meldung, start.Pfad));
        Assert.True((await Lesen(start.Gaben, start.Pfad)).Gelesen);

        // Die Vorschau: Büros weicht in Fläche und Volumen ab, die Werkstattzone ist neu, die Lagerzone entfällt.
        GebaeudeWiederimportDaten vorschau = ((Func<GebaeudeImportErgebnis, GebaeudeWiederimportDaten>)start.Gaben[nameof(GebaeudeImportzustand.Wiederimport)])(Ergebnis("Buero Sued"));
        Assert.Equal("", vorschau.Meldung);
        Assert.True(vorschau.GeaenderteFassung);
        // Bueros sums to 20 + 30 = 50 m² against the stored 45, so it differs; z3 is new and z2 is
        // gone, in that order.
        Assert.Equal(["Bueros Abweichend", "Werkstattzone Neu", "Lagerzone Entfaellt"], vorschau.Zeilen.Where(z => z.IstZone).Select(z => $"{z.Name} {z.Stand}"));
        // A table row shows the stored 45 next to the file's 50.
        Assert.Contains(vorschau.Tabelle(), t => t.Gespeichert.StartsWith("45") && t.Datei.StartsWith("50"));
        vorschau.Entfernen = true;
        vorschau.EntfernenSetzen(true);

        // Übernehmen merkt den Stand vor; das Sichern des Dialogs führt ihn zusammen.
        Assert.Null(await ((Func<GebaeudeImportErgebnis, Task<string>>)start.Gaben[nameof(GebaeudeImportzustand.Uebernehmen)])(Ergebnis("Buero Sued")));
        // Ausstehend is non-null until Schreiben runs and null afterwards, so writing consumes the
        // pending state.
        Assert.NotNull(mehrzonen.Ausstehend!());
        Assert.Null(mehrzonen.Schreiben!());
        Assert.Null(mehrzonen.Ausstehend!());

        // Büros bleibt unter seiner ID mit 50 m², die Lagerzone ist fort, die Werkstatt kam mit ihrem Raum.
        Assert.Equal($"{idBueros}|Bueros|50.0;Werkstattzone|40.0", DataRepository.ExecuteScalar(
            "SELECT group_concat(CASE WHEN \"Bezeichner\" = 'Bueros' THEN \"ID\" || '|' ELSE '' END || \"Bezeichner\" || '|' || \"Nutzflaeche\", ';') "
            + $"FROM (SELECT * FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = {idGebaeude} ORDER BY \"Rang\")"));
        // r3 has no mapping left and r4 now points to the new zone.
        Assert.Equal("r1 Bueros;r2 Bueros;r4 Werkstattzone", DataRepository.ExecuteScalar(
            "SELECT group_concat(q.\"Quellkennung\" || ' ' || z.\"Bezeichner\", ';') FROM (SELECT * FROM \"Tab_Importzuordnung\" ORDER BY \"Quellkennung\") q "
            + "JOIN \"Tab_Zone\" z ON z.\"ID\" = q.\"ID_Zone\""));
        // The source record now names the second file.
        Assert.Equal("buero2.xml", DataRepository.ExecuteScalar($"SELECT \"Dateiname\" FROM \"Tab_Importquelle\" WHERE \"ID_Gebaeude\" = {idGebaeude}"));
    }
}
