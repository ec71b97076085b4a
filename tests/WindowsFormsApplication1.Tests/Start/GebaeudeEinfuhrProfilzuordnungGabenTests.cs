using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Import;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Profilzuordnung der Importmaske durch die Gaben der Gebäudeseite: der Zonenplan einer gbXML-Datei trägt je
/// Bündel gleichartiger Räume Stand und Vorschlag, die offenen Räume mit der Ampel und den Katalog; ein Profil von
/// Hand schließt den offenen Raum.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeEinfuhrProfilzuordnungGabenTests
{
    [Fact]
    public async Task Der_Plan_schlaegt_je_Buendel_ein_Profil_vor_und_listet_die_offenen_Raeume_mit_der_Ampel()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Profile')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumnutzungskatalog\" (\"ID\", \"Bezeichner\") VALUES (1, 'Eigene')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumnutzungsprofil\" (\"ID\", \"ID_Katalog\", \"Nummer\", \"Bezeichner\") VALUES "
            + "(1, 1, '1', 'Einzelbüro'), (2, 1, '20', 'Lager, Technik, Archiv'), (3, 1, '3', 'Großraumbüro'), (4, 1, '12', 'Kantine')");
        string ordner = Directory.CreateTempSubdirectory("profile-").FullName;
        // Die Lagerzone wird zur Kantine mit offenem Speiseraum (DiningArea: Kantine oder Restaurant).
        File.WriteAllText(Path.Combine(ordner, "buero.xml"), GebaeudeEinfuhrLastenGabenTests.GBXML.Replace("OfficeEnclosed", "OfficeOpenPlan")
            .Replace("""<Space id="r3" zoneIdRef="z2" spaceType="ActiveStorage"><Name>Lager</Name>""", """<Space id="r3" zoneIdRef="z2" spaceType="DiningArea"><Name>Speiseraum</Name>"""));
        var weg = ((Func<GebaeudeImportweg?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.ImportGaben)])()!;
        await ((Func<string, IProgress<GebaeudeImportFortschritt>, CancellationToken, Task<GebaeudeLesestand>>)weg.Gaben![nameof(GebaeudeImportzustand.Lesen)])(
            Path.Combine(ordner, "buero.xml"), new Progress<GebaeudeImportFortschritt>(), CancellationToken.None);
        var zuordnen = (Func<GebaeudeZuordnungsanfrage, GebaeudeImportStand>)weg.Gaben[nameof(GebaeudeImportzustand.Zuordnen)];
        GebaeudeProfilzuordnungDaten Zuordnung(IReadOnlyList<GebaeudePlanschritt>? schritte) => zuordnen(new(0, null, new Dictionary<string, bool>(),
            new Dictionary<string, double?>(), new Dictionary<string, int?>(), null, null, false, schritte, null, null, false, null, null, null, null, null)).Zonierung!.Plan!.Profilzuordnung;

        GebaeudeProfilzuordnungDaten pz = Zuordnung(null);
        // Die Büros (OfficeOpenPlan) bilden ein Bündel mit dem Vorschlag Großraumbüro; der Speiseraum bleibt offen mit dem Kandidaten Kantine.
        Assert.Equal(["Buero r1,r2 VORSCHLAG Großraumbüro 3", "Speiseraum r3 OFFEN  12"],
            pz.Buendel.Select(b => $"{b.Anzeigename} {string.Join(",", b.Raeume)} {b.Stand} {b.ProfilText} {string.Join(",", b.Kandidaten.Select(k => k.Schluessel))}"));
        Assert.Equal((1, 1, "GELB", "Speiseraum OFFEN"), (pz.OffeneRaeume, pz.Vorschlag, pz.Ampel, string.Join(",", pz.OffeneRaumzeilen.Select(r => r.Name + " " + r.Stand))));
        Assert.Equal("#4", GebaeudeProfilzuordnungDaten.Profilschluessel(pz, 4));

        // Die Wahl von Hand (Kantine aus dem Katalog) schließt den Raum: die Ampel steht auf Grün, die Zone trägt das Profil.
        GebaeudeZonenplanDaten plan = zuordnen(new(0, null, new Dictionary<string, bool>(), new Dictionary<string, double?>(), new Dictionary<string, int?>(),
            null, null, false, [new("PROFIL", ["r3"], nutzung: "#4")], null, null, false, null, null, null, null, null)).Zonierung!.Plan!;
        Assert.Equal((0, "GRUEN", "HAND", "Kantine"), (plan.Profilzuordnung.OffeneRaeume, plan.Profilzuordnung.Ampel, plan.Profilzuordnung.Buendel[1].Stand, plan.Zonen[1].Profiltext));
        Assert.Equal(1, Zuordnung([new("PROFIL", ["r3"], nutzung: "#4"), new("PROFIL_ZURUECK", ["r3"])]).OffeneRaeume);
    }
}
