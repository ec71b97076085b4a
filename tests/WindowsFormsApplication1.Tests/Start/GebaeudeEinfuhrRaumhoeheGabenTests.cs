using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Import;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Raumhöhe eines eingeführten Gebäudes mit Zonen: die Projektkopie führt sie je Zone und lässt die des
/// Gebäudes leer, so dass die Prüfung des Gebäudedialogs vor OK nichts an ihr findet.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeEinfuhrRaumhoeheGabenTests
{
    [Fact]
    public async Task Ein_eingefuehrtes_Gebaeude_mit_Zonen_laesst_die_Raumhoehe_leer_und_besteht_die_Pruefung()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        string pfad = Path.Combine(Directory.CreateTempSubdirectory("hoehe-").FullName, "haus.xml");
        File.WriteAllText(pfad, """
            <gbXML xmlns="http://www.gbxml.org/schema" version="6.01" areaUnit="SquareMeters">
              <Campus id="c1"><Building id="b1"><Name>Haus</Name><Space id="s1"><Name>Raum</Name><Area>100</Area><Volume>300</Volume></Space></Building></Campus>
            </gbXML>
            """);
        var weg = ((Func<GebaeudeImportweg?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ImportGaben)])()!;
        await ((Func<string, IProgress<GebaeudeImportFortschritt>, CancellationToken, Task<GebaeudeLesestand>>)weg.Gaben![nameof(GebaeudeImportzustand.Lesen)])(
            pfad, new Progress<GebaeudeImportFortschritt>(), CancellationToken.None);
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Neu')");
        var editor = weg.Vorbelegen(new GebaeudeImportErgebnis(0, null, "Haus", new Dictionary<string, bool>(), [], false, new Dictionary<string, int?>(),
            null, null, false, null, null, null, false, null, null, null, null))!;
        var katalog = (GebaeudeZonenweg)editor[nameof(GebaeudeKatalogDialog.Zonen)];
        // Die Nutzfläche trägt der Nutzer im Editor ein; die Raumhöhe steht dort nur je Zone.
        var daten = (GebaeudeKatalogDaten)editor[nameof(GebaeudeKatalogDialog.Daten)];
        daten.WohnflaecheGesamt = 100;
        Assert.True(((Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)editor[nameof(GebaeudeKatalogDialog.Speichern)])(daten, true, "").Erfolg);
        Assert.True(katalog.Speichern!(new ZonenstandDaten(katalog.Zonen, []), null, true, false, false, "Haus").Ok);
        GebaeudeProjektZeile zeile = weg.Aufnehmen()!;

        Assert.Equal(DBNull.Value, DataRepository.ExecuteScalar("SELECT \"Raumhoehe\" FROM \"Tab_Gebaeude\" WHERE \"ID\" = ?", new DbParam("@g", zeile.IdZ)));
        // Wie der Dialog die Projektkopie öffnet und vor OK prüft.
        var gaben = ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ProjektGaben)])(zeile)!;
        var arbeit = new GebaeudeArbeitsstand { Stand = (GebaeudeKatalogDaten)gaben[nameof(GebaeudeKatalogDialog.Daten)] };
        arbeit.ZonenLaden(((GebaeudeZonenweg)gaben[nameof(GebaeudeKatalogDialog.Zonen)]).Zonen, true, null);
        Assert.Single(arbeit.Zonen);
        Assert.Null(arbeit.Pruefen(true, new GebaeudePrueftexte(), new GebaeudeHuelleTexte()));
    }
}
