using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Import;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Weg „fehlende Bauteile“ eines eingeführten Gebäudes durch die Gaben: der Zonenweg der
/// Projektkopie bildet aus den Flächen der Datei die Zeilen mit Art, Randbedingung, Fläche (Wand ohne
/// Fenster) und dem U-Wert des Aufbaus (Schritt 404); die so angelegten und gespeicherten Bauteile
/// binden ihre Flächen, danach fehlt nichts mehr.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeFehlendeBauteileGabenTests
{
    private static string Ring(params (double X, double Y, double Z)[] p) => "<PlanarGeometry><PolyLoop>" + string.Concat(p.Select(q =>
        $"<CartesianPoint><Coordinate>{q.X}</Coordinate><Coordinate>{q.Y}</Coordinate><Coordinate>{q.Z}</Coordinate></CartesianPoint>")) + "</PolyLoop></PlanarGeometry>";

    [Fact]
    public async Task Eingefuehrte_Flaechen_werden_Bauteile_mit_U_Wert_und_Flaeche()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        string pfad = Path.Combine(Directory.CreateTempSubdirectory("fehlbt-").FullName, "haus.xml");
        File.WriteAllText(pfad, $"""
            <gbXML xmlns="http://www.gbxml.org/schema" version="6.01" areaUnit="SquareMeters">
              <Campus id="c1"><Building id="b1"><Name>Huelle</Name><Space id="s1"><Name>Raum</Name><Area>100</Area><Volume>300</Volume></Space></Building>
                <Surface id="w1" surfaceType="ExteriorWall" constructionIdRef="cw"><Name>Suedwand</Name><AdjacentSpaceId spaceIdRef="s1"/>
                  {Ring((0, 0, 0), (10, 0, 0), (10, 0, 3), (0, 0, 3))}
                  <Opening id="o1" openingType="FixedWindow" constructionIdRef="cf"><Name>Fenster</Name>{Ring((4, 0, 1), (6, 0, 1), (6, 0, 2.5), (4, 0, 2.5))}</Opening></Surface>
              </Campus>
              <Construction id="cw"><Name>AW</Name><U-value>0.28</U-value></Construction>
              <Construction id="cf"><Name>FE</Name><U-value>1.1</U-value></Construction>
            </gbXML>
            """);
        var weg = ((Func<GebaeudeImportweg?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ImportGaben)])()!;
        await ((Func<string, IProgress<GebaeudeImportFortschritt>, CancellationToken, Task<GebaeudeLesestand>>)weg.Gaben![nameof(GebaeudeImportzustand.Lesen)])(
            pfad, new Progress<GebaeudeImportFortschritt>(), CancellationToken.None);
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Neu')");
        var editor = weg.Vorbelegen(new GebaeudeImportErgebnis(0, null, "Huelle", new Dictionary<string, bool>(), [], false, new Dictionary<string, int?>(),
            null, null, false, null, null, null, false, null, null, null, null))!;
        var katalog = (GebaeudeZonenweg)editor[nameof(GebaeudeKatalogDialog.Zonen)];
        Assert.True(((Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)editor[nameof(GebaeudeKatalogDialog.Speichern)])(
            (GebaeudeKatalogDaten)editor[nameof(GebaeudeKatalogDialog.Daten)], true, "").Erfolg);
        Assert.True(katalog.Speichern!(new ZonenstandDaten(katalog.Zonen, []), null, true, false, false, "Huelle").Ok);
        GebaeudeProjektZeile zeile = weg.Aufnehmen()!;

        GebaeudeZonenweg zonen = ProjektDatenquelle.GebaeudeZonenweg(zeile.IdZ);
        FehlendeBauteileStand stand = zonen.FehlendeBauteile!().Lesen()!;
        var vorbelegt = stand.Flaechen.Select(f => f.Vorbelegung).OrderBy(v => v.Bauteilart).ToList();
        Assert.Equal(new[] { ("AUSSENWAND", "AUSSENLUFT", 27.0, (double?)0.28), ("FENSTER", "AUSSENLUFT", 3.0, 1.1) },
            vorbelegt.Select(v => (v.Bauteilart, v.Randbedingung, Math.Round(v.Flaeche, 6), v.U)));

        // Wie der Editor sie im Arbeitsstand anlegt (neue, negative Nummern) und mit OK schreibt.
        ZoneDaten zone = zonen.Zonen.Single();
        zone.Bauteile = vorbelegt.Select((v, i) => new BauteilDaten { Id = -1 - i, Herkunft = "MANUELL", Bezeichner = v.Bezeichner, Bauteilart = v.Bauteilart,
            Randbedingung = v.Randbedingung, Flaeche = v.Flaeche, Neigung = v.Neigung, Azimut = v.Azimut, UWert = v.U, Quellkennung = v.Quellkennung }).ToList();
        Assert.True(zonen.Speichern!(new ZonenstandDaten([zone], []), null, true, false, false, "Huelle").Ok);
        Assert.Equal(3.0 * 1.1 + 27.0 * 0.28, Convert.ToDouble(DataRepository.ExecuteScalar(
            "SELECT SUM(\"U_Wert\" * \"Flaeche\") FROM \"Tab_Bauteil\" WHERE \"ID_Zone\" = ?", new DbParam("@z", zone.Id))), 6);
        Assert.Null(ProjektDatenquelle.GebaeudeZonenweg(zeile.IdZ).FehlendeBauteile!());
    }
}
