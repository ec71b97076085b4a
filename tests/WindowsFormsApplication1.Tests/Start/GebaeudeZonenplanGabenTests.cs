using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Import;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Zonenplan und Nutzung des Gebäudeimports durch die Gaben der Gebäudeseite: die Zonen einer gbXML-Datei
/// werden die Zonen des Katalogeditors, jede unter dem Schlüssel ihrer Planzone; Planschritte des Editors
/// (Profil, Umbenennen) kommen in den Zonen an und mit ihnen, die Profile samt Kalender, in die Datenbank. Die Projektdatei schlägt das
/// Profil der einen Zone vor, das die Aufnahme setzt, solange der Haken steht.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeZonenplanGabenTests
{
    private const string GBXML = """
        <gbXML xmlns="http://www.gbxml.org/schema" version="6.01" areaUnit="SquareMeters">
          <Campus id="c1"><Building id="b1"><Name>Buero Sued</Name>
            <Space id="r1" zoneIdRef="z1" spaceType="OfficeEnclosed"><Name>Buero 1</Name><Area>20</Area><Volume>60</Volume></Space>
            <Space id="r2" zoneIdRef="z1" spaceType="OfficeEnclosed"><Name>Buero 2</Name><Area>25</Area><Volume>75</Volume></Space>
            <Space id="r3" zoneIdRef="z2" spaceType="ActiveStorage" conditionType="Unconditioned"><Name>Lager</Name><Area>40</Area><Volume>160</Volume></Space>
          </Building></Campus>
          <Zone id="z1"><Name>Bueros</Name></Zone><Zone id="z2"><Name>Lagerzone</Name></Zone>
        </gbXML>
        """;

    private static GebaeudeImportErgebnis Ergebnis(string name, IReadOnlyList<GebaeudePlanschritt>? schritte) => new(0, null, name, new Dictionary<string, bool>(), [], false,
        new Dictionary<string, int?>(), null, null, false, schritte, null, null, false, null, null, null, null);

    private static async Task<(GebaeudeImportweg Weg, string Ordner)> Gelesen(string gbxml)
    {
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Zonen')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumnutzungsprofil\" (\"ID\", \"Nummer\", \"Bezeichner\", \"Heiz_Soll\") VALUES "
            + "(1, '1', 'Einzelbüro', 21), (2, '20', 'Lager, Technik, Archiv', 12), (3, '3', 'Großraumbüro', 21)");
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Raumnutzungsprofil\" SET \"Personen_Flaeche\" = 10 WHERE \"ID\" = 3");
        string ordner = Directory.CreateTempSubdirectory("zonenplan-").FullName;
        File.WriteAllText(Path.Combine(ordner, "buero.xml"), gbxml);
        var weg = ((Func<GebaeudeImportweg?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ImportGaben)])()!;
        await ((Func<string, IProgress<GebaeudeImportFortschritt>, CancellationToken, Task<GebaeudeLesestand>>)weg.Gaben![nameof(GebaeudeImportzustand.Lesen)])(
            Path.Combine(ordner, "buero.xml"), new Progress<GebaeudeImportFortschritt>(), CancellationToken.None);
        return (weg, ordner);
    }

    /// <summary>Legt das Gebäude mit den Zonen des Editors an, wie dessen OK es tut, und nimmt es ins Projekt 7.</summary>
    private static GebaeudeProjektZeile Aufnehmen(GebaeudeImportweg weg, IReadOnlyDictionary<string, object> editor)
    {
        var zonen = (GebaeudeZonenweg)editor[nameof(GebaeudeKatalogDialog.Zonen)];
        Assert.True(((Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)editor[nameof(GebaeudeKatalogDialog.Speichern)])(
            (GebaeudeKatalogDaten)editor[nameof(GebaeudeKatalogDialog.Daten)], true, "").Erfolg);
        Assert.True(zonen.Speichern!(new ZonenstandDaten(zonen.Zonen, []), null, true, false, false, ((GebaeudeKatalogDaten)editor[nameof(GebaeudeKatalogDialog.Daten)]).Name).Ok);
        return weg.Aufnehmen()!;
    }

    [Fact]
    public async Task Zonen_der_Datei_werden_Editorzonen_mit_Planschluessel_und_Planschritte_kommen_in_der_Datenbank_an()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var (weg, _) = await Gelesen(GBXML);
        var zuordnen = (Func<GebaeudeZuordnungsanfrage, GebaeudeImportStand>)weg.Gaben![nameof(GebaeudeImportzustand.Zuordnen)];
        GebaeudeZonenplanDaten plan = zuordnen(new(0, null, new Dictionary<string, bool>(), new Dictionary<string, double?>(), new Dictionary<string, int?>(),
            null, null, false, null, null, null, false, null, null, null, null, null)).Zonierung!.Plan!;
        Assert.Equal(["z1 Bueros 2 45 True Einzelbüro", "z2 Lagerzone 1 40 False Lager, Technik, Archiv"],
            plan.Zonen.Select(z => $"{z.Schluessel} {z.Name} {z.Raeume} {z.Flaeche} {z.Beheizt} {z.Profiltext}"));

        // Der Editor wählt für die Lagerzone das Profil 3 und benennt sie um; beides geht über ihren Planschlüssel.
        var editor = weg.Vorbelegen(Ergebnis("Buero Sued", null))!;
        var schluessel = (Func<int, string?>)editor[nameof(GebaeudeKatalogDialog.ImportZonenschluessel)];
        ZoneDaten lager = ((GebaeudeZonenweg)editor[nameof(GebaeudeKatalogDialog.Zonen)]).Zonen.Single(z => z.Bezeichner == "Lagerzone");
        Assert.Equal(("z2", (string?)null), (schluessel(lager.Id), schluessel(99)));
        editor = weg.Vorbelegen(Ergebnis("Buero Sued", [new("PROFIL", ["r3"], nutzung: "#3"), new("UMBENENNEN", zone: "z2", name: "Archiv")]))!;
        GebaeudeProjektZeile zeile = Aufnehmen(weg, editor);

        // Das Profil jeder Zone kommt mit seinem Kalender an: Heizsoll 21 °C (Einzelbüro, Großraumbüro).
        Assert.Equal("Bueros|45.0|135.0|1|#1|21.0;Archiv|40.0|160.0|0|#3|21.0", DataRepository.ExecuteScalar(
            "SELECT group_concat(\"Bezeichner\" || '|' || \"Nutzflaeche\" || '|' || \"Volumen\" || '|' || \"IstBeheizt\" || '|' || \"Nutzungsprofil\" || '|' || "
            + "(SELECT k.\"Wert\" FROM \"Tab_Konditionierungskalender\" k WHERE k.\"ID_Zone\" = z.\"ID\" AND k.\"Groesse\" = 'HEIZSOLL'), ';') "
            + $"FROM (SELECT * FROM \"Tab_Zone\" WHERE \"ID_Gebaeude\" = {zeile.IdZ} ORDER BY \"ID\") z"));
        Assert.Equal("r1 Bueros;r2 Bueros;r3 Archiv", DataRepository.ExecuteScalar(
            "SELECT group_concat(q.\"Quellkennung\" || ' ' || z.\"Bezeichner\", ';') FROM (SELECT * FROM \"Tab_Importzuordnung\" ORDER BY \"Quellkennung\") q "
            + "JOIN \"Tab_Zone\" z ON z.\"ID\" = q.\"ID_Zone\""));
    }

    [Fact]
    public async Task Projektdatei_schlaegt_das_Profil_der_einen_Zone_vor_und_die_Aufnahme_setzt_es_mit_seinem_Kalender()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Eine Zone, deren Räume weder Raumtyp noch sprechenden Namen tragen: die Datei selbst nennt kein Profil.
        string eins = GBXML.Replace(" spaceType=\"OfficeEnclosed\"", "").Replace(" zoneIdRef=\"z2\" spaceType=\"ActiveStorage\"", " zoneIdRef=\"z1\"")
            .Replace(">Buero 1<", ">Raum 1<").Replace(">Buero 2<", ">Raum 2<").Replace(">Lager<", ">Raum 3<");
        var (weg, ordner) = await Gelesen(eins);
        // In der Projektdatei sind Büro 2 und Lager (65 von 85 m²) Großraumbüro; Büro 1 trägt nur seinen Namen.
        File.WriteAllText(Path.Combine(ordner, "projekt.xml"), GBXML.Replace("id=\"r1\" zoneIdRef=\"z1\" spaceType=\"OfficeEnclosed\"", "id=\"r1\" zoneIdRef=\"z1\"")
            .Replace("id=\"r2\" zoneIdRef=\"z1\" spaceType=\"OfficeEnclosed\"", "id=\"r2\" zoneIdRef=\"z1\" spaceType=\"OfficeOpenPlan\"").Replace("ActiveStorage", "OfficeOpenPlan"));
        GebaeudeProjektdateiDaten sq = await ((Func<string, int, CancellationToken, Task<GebaeudeProjektdateiDaten>>)weg.Gaben![nameof(GebaeudeImportzustand.ProjektdateiLesen)])(
            Path.Combine(ordner, "projekt.xml"), 0, CancellationToken.None);
        Assert.Equal("Großraumbüro", sq.Einzonenvorschlag);

        ((Action<bool>)weg.Gaben[nameof(GebaeudeImportzustand.EinzonenprofilWaehlen)])(true);
        GebaeudeProjektZeile zeile = Aufnehmen(weg, weg.Vorbelegen(Ergebnis("Buero Sued", null))!);

        // 85 m² / 10 m² je Person × 70 W = 595 W; der Heizsollwert des Profils kommt als Kalender an die Zone.
        Assert.Equal("Bueros|#3|21.0|595.0", DataRepository.ExecuteScalar(
            "SELECT z.\"Bezeichner\" || '|' || z.\"Nutzungsprofil\" || '|' || h.\"Wert\" || '|' || p.\"Nennwert\" FROM \"Tab_Zone\" z "
            + "JOIN \"Tab_Konditionierungskalender\" h ON h.\"ID_Zone\" = z.\"ID\" AND h.\"Groesse\" = 'HEIZSOLL' "
            + $"JOIN \"Tab_Konditionierungskalender\" p ON p.\"ID_Zone\" = z.\"ID\" AND p.\"Groesse\" = 'PERSONEN' WHERE z.\"ID_Gebaeude\" = {zeile.IdZ}"));
    }
}
