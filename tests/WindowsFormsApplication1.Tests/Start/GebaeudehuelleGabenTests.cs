/*
 * Tests for the building envelope on a fully migrated database. A record is saved through the
 * catalog gaben, read back, copied into project 7 and computed as heat demand for the demand sheet
 * and the start page. Seite gives project 7 a climate region with 8760 hourly temperatures of 0
 * °C, so the demand is an easy product of HT+HVe, 20 K and 8760 hours. Two further tests render
 * GebaeudeDialog and GebaeudeAdminDialog with bUnit, and the latter saves through its own button.
 */
using Bunit;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Start;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Hülle des Katalog-Gebäudes auf einer neuen Datenbank: gespeichert, in die Projektkopie
/// übernommen und als Wärmebedarf gerechnet (Bedarfsblatt und Startseite); der Gebäudedialog öffnet
/// ohne Stapelliste; die Gebäudeverwaltung zeigt die Zonen eines Satzes und speichert ihn ohne Fläche.
/// </summary>
[Collection("Datenbank")]
public class GebaeudehuelleGabenTests
{
    /// <summary>
    /// bUnit context with loose JS interop and KeineHilfe as IHilfeDienst; the caller owns it and
    /// disposes it.
    /// </summary>
    private static BunitContext Kontext()
    {
        var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        return ctx;
    }

    /// <summary>Alle Schritte wie im Programm, Projekt 7 mit Region 3 und ganzjährig 0 °C ohne Sonne.</summary>
    private static IReadOnlyDictionary<string, object> Seite()
    {
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion\" (\"ID\", \"Bezeichner\") VALUES (3, 'Froststadt')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\", \"ID_Klimaregion\") VALUES (7, 'Schule Nord', 3)");
        // The recursive CTE counts n from 0 to 8759, giving 8760 rows, one per hour of the year,
        // each with temperature 0 for region 3.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Solar\" (\"ID_Klimaregion\", \"Temperatur\") "
            + "WITH RECURSIVE h(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM h WHERE n < 8759) SELECT 3, 0 FROM h");
        return new ProjektDatenquelle().GebaeudeSeiteGaben(7);
    }

    /// <summary>Die Felder der Hülle und Einordnung, die der Editor führt.</summary>
    private static object Huelle(GebaeudeKatalogDaten d) => (d.Verwendung, d.Baujahr, d.Energiestandard, d.WohnflaecheGesamt, d.Raumhoehe,
        d.Fensterdurchlassgrad, d.FensterflaecheSued, (d.FlaecheAussenwand, d.UWertAussenwand, d.UWertFenster, d.Dachflaeche, d.UWertDachflaeche,
        d.Grundflaeche, d.UWertGrundflaeche, (d.WbvkWandDach, d.AnschlussWandDach)));

    /// <summary>
    /// HT is compared with nine decimals and the demand with one.
    /// </summary>
    [Fact]
    public void Huelle_wird_gespeichert_kopiert_und_gibt_den_Waermebedarf_aus_H_mal_Gradstunden()
    {
        using var db = new TestDatenbank();
        var seite = Seite();
        var katalog = (Func<string, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.KatalogGaben)];
        var speichern = (Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)katalog("")![nameof(GebaeudeKatalogDialog.Speichern)];
        var satz = new GebaeudeKatalogDaten
        {
            Name = "Haus", Verwendung = GebaeudeStammCtrl.VERWENDUNG_WOHN, Baujahr = 1980, Energiestandard = "ENEV2009",
            WohnflaecheGesamt = 100, Raumhoehe = 2.5, Fensterdurchlassgrad = 0.6, FensterflaecheSued = 20,
            FlaecheAussenwand = 100, UWertAussenwand = 0.5, UWertFenster = 1.3, Dachflaeche = 80, UWertDachflaeche = 0.25,
            Grundflaeche = 80, UWertGrundflaeche = 0.4, WbvkWandDach = 0.05, AnschlussWandDach = 40,
        };
        Assert.True(speichern(satz, true, "").Erfolg);

        // Der Editor liest den Satz wieder, wie er gespeichert ist.
        var gelesen = (GebaeudeKatalogDaten)katalog("Haus")![nameof(GebaeudeKatalogDialog.Daten)];
        Assert.Equal(Huelle(satz), Huelle(gelesen));
        var stand = new GebaeudeArbeitsstand { Stand = gelesen };
        // The expected 130 equals 100·0.5 + 20·1.3 + 80·0.25 + 80·0.4 + 40·0.05 from the saved
        // record's areas and U-values.
        Assert.Equal(130.0, stand.HT, 9);

        // Die Projektkopie trägt die Hülle; ohne Tagessollwert heizt das Wohngebäude auf 20 °C.
        var zeile = ((Func<string, GebaeudeProjektZeile?>)seite[nameof(GebaeudeDialog.StammSatz)])("Haus")!;
        var kopie = (GebaeudeKatalogDaten)((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ProjektGaben)])(zeile)![nameof(GebaeudeKatalogDialog.Daten)];
        Assert.Equal(Huelle(satz), Huelle(kopie));
        // Room 20 °C minus outdoor 0 °C gives 20 K; times 8760 hours and divided by 1e6 gives MWh.
        double erwartetMwh = (stand.HT + stand.HVe) * 20 * 8760 / 1e6;
        var blatt = (GebaeudeBedarfDaten)((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.BedarfGaben)])(zeile)![nameof(GebaeudeSimulationInhalt.Daten)];
        Assert.Equal(erwartetMwh, blatt.HeizwaermeMwh, 1);
        Assert.Equal(20.0, blatt.MittlereRaumtemperaturC!.Value, 1);

        // Die Startseite zählt ihn mit.
        var bericht = ((Func<Zusammenfassung?>)new ProjektDatenquelle().StartseiteGaben(7)!["Bericht"]!)()!;
        // The start page formats the same value with N1 in the current culture and appends " MWh",
        // so the test builds its expected text the same way.
        Assert.Equal(erwartetMwh.ToString("N1", System.Globalization.CultureInfo.CurrentCulture) + " MWh", bericht.Waermebedarf);
    }

    /// <summary>
    /// GebaeudeDialog must start with SimulationslisteOffen false and without the simulation title
    /// in its markup.
    /// </summary>
    [Fact]
    public void Gebaeudedialog_oeffnet_ohne_Stapelliste()
    {
        using var db = new TestDatenbank();
        var seite = Seite();
        using var ctx = Kontext();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<GebaeudeDialog>(ctx, seite.ToDictionary(g => g.Key, g => (object?)g.Value));
        Assert.False(dialog.Instance.SimulationslisteOffen);
        Assert.DoesNotContain(MyResource.Resource.GEBSIM_TITEL, dialog.Markup);
    }

    [Fact]
    public void Gebaeudeverwaltung_zeigt_die_Zonen_und_speichert_ohne_eigene_Flaeche()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        int id = Convert.ToInt32(DataRepository.ExecuteScalar("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"Gebaeudename\", \"ReadOnly\") VALUES ('Schule', 0) RETURNING \"ID\""));
        DataRepository.ExecuteNonQuery($"INSERT INTO \"Tab_Zone_STAMM\" (\"ID_Gebaeude\", \"Bezeichner\", \"Rang\", \"Nutzflaeche\") VALUES ({id}, 'Klassen', 1, 300), ({id}, 'Flur', 2, 80)");
        using var ctx = Kontext();
        var admin = ProjektDatenquelleKatalogGabenTests.Zeigen<GebaeudeAdminDialog>(ctx, new ProjektDatenquelle().GebaeudeAdminGaben());
        var liste = admin.FindComponent<Katalogliste>();
        // Choosing "Schule" in the list loads the record asynchronously, so WaitForAssertion
        // retries until Klassen appears.
        admin.InvokeAsync(() => liste.Instance.GewaehltChanged.InvokeAsync("Schule"));
        admin.WaitForAssertion(() => Assert.Contains("Klassen", admin.Markup));
        Assert.Contains("Flur", admin.Markup);
        Assert.DoesNotContain(MyResource.Resource.GEBZ_LEER, admin.Markup);

        // The description is changed on the renderer's dispatcher; the save button is found by its
        // current text, and the database check is retried until the save has landed.
        admin.InvokeAsync(() => admin.Instance.Arbeitsstand.Beschreibung = "Zwei Zonen");
        admin.FindAll("button").First(b => b.TextContent.Trim() == admin.Instance.BtnSpeichernText).Click();
        admin.WaitForAssertion(() => Assert.Equal("Zwei Zonen", DataRepository.ExecuteScalar("SELECT \"Beschreibung\" FROM \"Tab_Gebaeude_STAMM\" WHERE \"ID\" = " + id)));
    }
}
