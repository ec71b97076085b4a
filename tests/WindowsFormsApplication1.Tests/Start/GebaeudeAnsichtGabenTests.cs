using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gebäudeansicht der Hülle einer eingeführten Projektkopie aus ihren gespeicherten Flächen
/// (Gaben des Gebäudeeditors, Zonenweg → Ansicht): Räume mit Bodenumriss in ihrer Zone, die Summen
/// je Zone und ein Raum, der in die andere Zone umgehängt und geschrieben wird.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeAnsichtGabenTests
{
    private static object? Skalar(string sql) => DataRepository.ExecuteScalar(sql);

    private static string Umriss(double x, double y, double z, double b, double t, bool wand) => wand
        ? $"[[{x},{y},{z}],[{x + b},{y},{z}],[{x + b},{y},{z + t}],[{x},{y},{z + t}]]"
        : $"[[{x},{y},{z}],[{x},{y + t},{z}],[{x + b},{y + t},{z}],[{x + b},{y},{z}]]";

    [Fact]
    public void Ansicht_zeigt_die_Raeume_mit_Zonensummen_und_ein_umgehaengter_Raum_wird_geschrieben()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Bürohaus')");
        int idG = Convert.ToInt32(Skalar("INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\") VALUES (7, 'Bürohaus') RETURNING \"ID\""));
        int buero = Convert.ToInt32(Skalar($"INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\", \"IstBeheizt\") VALUES ({idG}, 'Büro', 1) RETURNING \"ID\""));
        int technik = Convert.ToInt32(Skalar($"INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\", \"IstBeheizt\") VALUES ({idG}, 'Technik', 0) RETURNING \"ID\""));
        // Je Raum ein Boden 5 × 4 m und eine Wand von 3 m Höhe über seiner Kante y = 0.
        foreach (var (raum, x, zone) in new[] { ("s1", 0.0, buero), ("s2", 5.0, buero), ("s4", 10.0, technik) })
        {
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilflaeche\" (\"ID_Gebaeude\", \"ID_Zone\", \"Raumkennung\", \"Bauteilkennung\", \"NeigungGrad\", \"FlaecheM2\", \"PolygonJson\") "
                + $"VALUES ({idG}, {zone}, '{raum}', 'f{raum}', 180, 20, '{Umriss(x, 0, 0, 5, 4, false)}'), ({idG}, {zone}, '{raum}', 'w{raum}', 90, 15, '{Umriss(x, 0, 0, 5, 3, true)}')");
        }
        var seite = new ProjektDatenquelle().GebaeudeSeiteGaben(7);
        var gaben = ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ProjektGaben)])(
            new GebaeudeProjektZeile { IdZ = idG, Name = "Bürohaus", HatProjektkopie = true })!;
        var zonen = (GebaeudeZonenweg)gaben[nameof(GebaeudeKatalogDialog.Zonen)];
        GebaeudeAnsichtweg ansicht = zonen.Ansicht!;

        GebaeudeAnsichtDaten daten = ansicht.Bilden!(zonen.Zonen, new Dictionary<string, int>());
        GebaeudeAnsichtRaum s1 = daten.Raum("s1")!;
        Assert.Equal((buero.ToString(), 4, false, 3.0), (s1.Zone, s1.Polygone.Single().Count, s1.Schematisch, s1.HoeheM!.Value));
        Assert.Equal(new[] { "Büro", "Technik" }, daten.Zonen.Select(z => z.Name));
        // Die Kante (0,0)→(0,4) trägt keine Wand, die Kante (5,0)→(0,0) die Wand des Raums.
        Assert.Equal(new string?[] { null, null, null, "ws1" }, daten.Koerperraum("s1")!.Kantenbauteile!.Single());
        var summen = ansicht.Raumsummen!(new Dictionary<string, int>());
        Assert.Equal((40.0, 120.0, 2), (summen[buero].FlaecheM2, summen[buero].VolumenM3, summen[buero].Raeume));

        // s2 in die Technik: die Ansicht folgt der Umhängung, geschrieben tragen seine Flächen die neue Zone.
        var umhaengen = new Dictionary<string, int> { ["s2"] = technik };
        Assert.Equal(technik.ToString(), ansicht.Bilden(zonen.Zonen, umhaengen).Raum("s2")!.Zone);
        Assert.Equal("", ansicht.Schreiben!(umhaengen));
        Assert.Equal(2L, Convert.ToInt64(Skalar($"SELECT COUNT(*) FROM \"Tab_Bauteilflaeche\" WHERE \"Raumkennung\" = 's2' AND \"ID_Zone\" = {technik}")));
        summen = ansicht.Raumsummen(new Dictionary<string, int>());
        Assert.Equal((20.0, 40.0, 2), (summen[buero].FlaecheM2, summen[technik].FlaecheM2, summen[technik].Raeume));
    }
}
