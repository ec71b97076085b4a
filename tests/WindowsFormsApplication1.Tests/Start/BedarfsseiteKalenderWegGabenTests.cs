/*
 * Tests the Gaben dictionaries that ProjektDatenquelle builds for the demand page
 * (BedarfsProfileDialog) on a freshly migrated database. Each test seeds a project and catalog
 * rows with raw SQL, takes delegates out of the dictionary by the dialog's member names, casts
 * them to their expected signatures and calls them. Results are checked in the returned objects or
 * by querying the tables directly. The Brauchwasser helper at the end builds the hot-water page's
 * Gaben for project 1 and is called again wherever a test needs state re-read from the database.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gaben der Bedarfsseite auf neuer Datenbank: die Betriebskalender zur Wahl, die Profilgrafik des
/// Kältebedarfs aus dem ungespeicherten Stand der Liste und beim Brauchwasser Rechenweg und Kaltwasser.
/// </summary>
[Collection("Datenbank")]
public class BedarfsseiteKalenderWegGabenTests
{
    /// <summary>
    /// Returns the raw scalar so callers can compare against DBNull.Value or a string without
    /// converting.
    /// </summary>
    private static object? Skalar(string sql) => DataRepository.ExecuteScalar(sql);

    [Fact]
    public void Kaeltegrafik_rechnet_die_ungespeicherte_Summe_und_Brauchwasser_schreibt_Weg_und_Kaltwasser()
    {
        // Lives for the whole test and is disposed when the method ends.
        using var db = new TestDatenbank();
        // The schema must exist before any of the inserts below.
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (1, 'Bürohaus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Betriebskalender\" (\"ID\", \"Bezeichner\") VALUES (4, 'Büro Mo–Fr')");
        // The catalog row carries energy only in January and July, with 1 in each.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltebedarf_STAMM\" (\"Bezeichner\", \"Monat_1\", \"Monat_7\", \"ReadOnly\") VALUES ('Serverraum', 1, 1, 0)");
        var quelle = new ProjektDatenquelle();

        var kaelte = quelle.KaeltebedarfGaben(1)!;
        // Calendar 4 is the only one seeded, so the list holds exactly that pair.
        Assert.Equal(new[] { (4, "Büro Mo–Fr") }, (IReadOnlyList<(int, string)>)kaelte[nameof(BedarfsProfileDialog.Betriebskalender)]);
        // Aufnehmen takes the catalog row into project 1 and returns the list row for it.
        var zeile = ((Func<string, BedarfsProfilZeile>)kaelte[nameof(BedarfsProfileDialog.Aufnehmen)])("Serverraum");
        // Die Grafik folgt der Summe, die in der Liste steht, noch ehe sie gespeichert ist.
        zeile.Summe = 87.6;
        // The row is passed both as the chosen row and as the only entry of the list, so the
        // graphic reads the unsaved 87.6.
        var bilder = ((Func<BedarfsProfilZeile, IReadOnlyList<BedarfsProfilZeile>, Kaelteprofilbilder>)kaelte[nameof(BedarfsProfileDialog.KaelteGrafik)])(zeile, new[] { zeile })!;
        Assert.Equal(87.6, bilder.Kennzahlen.JahressummeMwh, 6);
        // Full-load hours are annual energy in kWh divided by peak kW: 87.6 MWh is 87600 kWh, so a
        // peak of 20 kW would give 4380 h.
        Assert.Equal(87600 / bilder.Kennzahlen.SpitzeKw, bilder.Kennzahlen.VollbenutzungsstundenH, 3);

        var bw = (IReadOnlyDictionary<string, object>)Brauchwasser(quelle);
        // Without a Tab_TwwProjekt row for the project the route reads as Bestand.
        Assert.Equal(ZapfprofilWeg.Bestand, bw[nameof(BedarfsProfileDialog.RechenwegBrauchwasser)]);
        var weg = (Action<ZapfprofilWeg>)bw[nameof(BedarfsProfileDialog.RechenwegGesetzt)];
        weg(ZapfprofilWeg.Generator);
        // RechenwegGesetzt writes at once, without a separate save, and stores the route as
        // uppercase text.
        Assert.Equal("GENERATOR", Skalar("SELECT \"Weg\" FROM \"Tab_TwwProjekt\" WHERE \"ID_Projekt\" = 1"));
        // Freshly built Gaben read the stored route back.
        Assert.Equal(ZapfprofilWeg.Generator, Brauchwasser(quelle)[nameof(BedarfsProfileDialog.RechenwegBrauchwasser)]);
        // Zurück zum Bestand: ohne Weg, wie ihn Vorbelegung und Simulation als Bestand lesen.
        weg(ZapfprofilWeg.Bestand);
        // Bestand leaves the column NULL, which the scalar returns as DBNull.Value.
        Assert.Equal(DBNull.Value, Skalar("SELECT \"Weg\" FROM \"Tab_TwwProjekt\" WHERE \"ID_Projekt\" = 1"));

        // The delegate returns a message; an empty string means the value was accepted.
        var kalt = (Func<double?, string>)bw[nameof(BedarfsProfileDialog.KaltwasserGesetzt)];
        Assert.Equal("", kalt(12));
        // Wirsam reads the effective cold-water temperature for project 1, showing that the
        // accepted 12 was stored.
        Assert.Equal(12.0, BrauchwasserKaltwasserCtrl.Wirksam(1));
        Assert.NotEqual("", kalt(45));
        // After the rejected 45, freshly read Gaben still show 12, so a rejected value is not
        // written.
        Assert.Equal(12.0, Brauchwasser(quelle)[nameof(BedarfsProfileDialog.Kaltwassertemperatur)]);
    }

    [Fact]
    public void Inhalt_der_Projektkopie_steht_neben_dem_Katalog_und_ein_neuer_Typ_bringt_seine_Woche()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (1, 'Bürohaus')");
        // The two types differ in column "1", the first hour of the week: 1 for Typ A, 7 for Typ
        // B.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltetyp_STAMM\" (\"Bezeichner\", \"1\") VALUES ('Typ A', 1), ('Typ B', 7)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltebedarf_STAMM\" (\"Bezeichner\", \"Typ\", \"Monat_1\", \"Monat_7\", \"ReadOnly\") VALUES ('Serverraum', 'Typ A', 1, 1, 0)");
        var gaben = new ProjektDatenquelle().KaeltebedarfGaben(1)!;
        // The Zeilen list is mutable; the test adds the taken row itself so Speichern finds it.
        var zeilen = (List<BedarfsProfilZeile>)gaben[nameof(BedarfsProfileDialog.Zeilen)];
        var zeile = ((Func<string, BedarfsProfilZeile>)gaben[nameof(BedarfsProfileDialog.Aufnehmen)])("Serverraum");
        zeilen.Add(zeile);
        // ProjektTypen offers Typ B even though only Typ A is in use.
        Assert.Contains("Typ B", ((Func<IReadOnlyList<string>>)gaben[nameof(BedarfsProfileDialog.ProjektTypen)])());

        ((Action<BedarfsProfilZeile>)gaben[nameof(BedarfsProfileDialog.KatalogstandLaden)])(zeile);
        // KatalogstandLaden fills Stamminhalt from the catalog row of the same name.
        Assert.Equal(("Typ A", 1.0), (zeile.Stamminhalt!.Typ, zeile.Stamminhalt.Monat[0]!.Value));
        // A freshly taken copy matches its catalog row.
        Assert.False(Katalogabweichung.Vergleichen(zeile.Stamminhalt, zeile.Inhalt!, true, false).Weicht);

        // Der Dialog übernimmt einen bearbeiteten Inhalt in die Zeile; Speichern schreibt ihn in die Kopie.
        zeile.Inhalt!.Typ = "Typ B";
        zeile.Inhalt.Monat[0] = 5;
        // Speichern writes only rows marked as changed.
        zeile.InhaltGeaendert = true;
        // An empty string is the success result.
        Assert.Equal("", ((Func<string>)gaben[nameof(BedarfsProfileDialog.Speichern)])());
        Assert.Equal(("Typ B", 5.0), ((string)Skalar("SELECT \"Typ\" FROM \"Tab_Kaeltebedarf\"")!, Convert.ToDouble(Skalar("SELECT \"Monat_1\" FROM \"Tab_Kaeltebedarf\""))));
        // Changing the type also copies its week into the project: column "1" of Tab_Kaeltetyp
        // holds 7 from Typ B.
        Assert.Equal(7.0, Convert.ToDouble(Skalar("SELECT \"1\" FROM \"Tab_Kaeltetyp\" WHERE \"ID_Projekt\" = 1")));
        // Saving clears the changed mark.
        Assert.False(zeile.InhaltGeaendert);
        // Wieder gelesen weicht die Kopie vom Katalog ab.
        var wieder = ((List<BedarfsProfilZeile>)new ProjektDatenquelle().KaeltebedarfGaben(1)![nameof(BedarfsProfileDialog.Zeilen)]).Single();
        ((Action<BedarfsProfilZeile>)gaben[nameof(BedarfsProfileDialog.KatalogstandLaden)])(wieder);
        // Read back from the database, the copy (Typ B, January 5) differs from the catalog (Typ
        // A, January 1).
        Assert.True(Katalogabweichung.Vergleichen(wieder.Stamminhalt!, wieder.Inhalt!, true, false).Weicht);
        // Der Vergleich stellt dieselben Angaben nebeneinander: Januar 5 in der Kopie, 1 im Katalog.
        string Januar(IReadOnlyList<Parameterwert> w) => w.Single(p => p.Eintrag.Spalte == "Monat_1").Wert;
        var projekt = ((Func<BedarfsProfilZeile, IReadOnlyList<Parameterwert>>)gaben[nameof(BedarfsProfileDialog.VergleichsparameterProjekt)])(wieder);
        var katalog = ((Func<string, IReadOnlyList<Parameterwert>>)gaben[nameof(BedarfsProfileDialog.Vergleichsparameter)])("Serverraum");
        // Values are formatted with N2 in the current culture, so the test formats its
        // expectations the same way.
        Assert.Equal((5.0.ToString("N2"), 1.0.ToString("N2")), (Januar(projekt), Januar(katalog)));
        // Both lists carry the same labels in the same order, so they can be shown side by side.
        Assert.Equal(projekt.Select(p => p.Eintrag.Anzeigetext), katalog.Select(p => p.Eintrag.Anzeigetext));
    }

    [Fact]
    public void Kalenderblatt_der_Seite_legt_einen_Kalender_an_den_das_Neulesen_bringt()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (1, 'Bürohaus')");
        var kaelte = new ProjektDatenquelle().KaeltebedarfGaben(1)!;
        // BetriebskalenderGaben opens the calendar sheet's own Gaben dictionary.
        var blatt = ((Func<IReadOnlyDictionary<string, object>>)kaelte[nameof(BedarfsProfileDialog.BetriebskalenderGaben)])();
        // A calendar with only a name saves without a message.
        Assert.Equal("", ((Func<BetriebskalenderDaten, string>)blatt["Speichern"])(new BetriebskalenderDaten { Bezeichner = "Schicht" }));
        // BetriebskalenderNeuLesen reads from the database again, so the calendar just saved is
        // offered.
        Assert.Contains("Schicht", ((Func<IReadOnlyList<(int Nr, string Bezeichner)>>)kaelte[nameof(BedarfsProfileDialog.BetriebskalenderNeuLesen)])().Select(k => k.Bezeichner));
    }

    [Fact]
    public void Brauchwasserprofil_des_Katalogs_kommt_mit_Uebernehmen_ins_Projekt()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (1, 'Wohnhaus')");
        // Builds the column list Monat_1 to Monat_12 and twelve values of 0.9.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Brauchwasser_STAMM\" (\"Bezeichner\", " + string.Join(", ", Enumerable.Range(1, 12).Select(m => "\"Monat_" + m + "\""))
            + ") VALUES ('TWW Wohnhaus', " + string.Join(", ", Enumerable.Repeat("0.9", 12)) + ")");
        var zeile = ((Func<string, BedarfsProfilZeile>)Brauchwasser(new ProjektDatenquelle())[nameof(BedarfsProfileDialog.Aufnehmen)])("TWW Wohnhaus");
        // Taking the row stores its annual sum: 12 × 0.9 = 10.8.
        Assert.Equal(10.8, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Summe\" FROM \"Z_Projekt_Brauchwasser\" WHERE \"ID_Projekt\" = 1")), 6);
        // A fresh read yields exactly one project row, the one just taken.
        Assert.Equal(zeile.IdZ, Assert.Single((List<BedarfsProfilZeile>)Brauchwasser(new ProjektDatenquelle())["Zeilen"]).IdZ);
    }

    [Fact]
    public void Gespeicherte_Zapfzonen_geben_die_Option_Zapfprofil_frei_und_der_Knopf_sagt_bearbeiten()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (1, 'Wohnhaus')");
        // Two zones for project 1 are what makes the Zapfprofil option selectable.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwZone\" (\"ID_Projekt\", \"Bezeichner\", \"Bezugsmenge\") VALUES (1, 'Wohnen', 12), (1, 'Laden', 3)");
        var gaben = Brauchwasser(new ProjektDatenquelle());
        // Zones alone do not change the route; it stays Bestand without a Tab_TwwProjekt row.
        Assert.Equal(ZapfprofilWeg.Bestand, gaben[nameof(BedarfsProfileDialog.RechenwegBrauchwasser)]);

        using var ctx = new BunitContext();
        // Loose mode lets JavaScript interop calls that the test has not set up return defaults.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<EPOS.UI.Dienste.IHilfeDienst, EPOS.UI.Dienste.KeineHilfe>();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<BedarfsProfileDialog>(ctx, gaben.ToDictionary(g => g.Key, g => (object?)g.Value));
        // Mit zwei Zonen ist „Zapfprofil“ auf dem Weg „Bestand“ wählbar, ohne den Hinweis „keine Zonen“.
        Assert.DoesNotContain(dialog.FindAll(".epos-zapfprofil-weg [aria-disabled]"), e => e.GetAttribute("aria-disabled") == "true");
        Assert.DoesNotContain(new ZapfprofilEinstiegTexte().HinweisOhneZonen, dialog.Markup);
        Assert.Equal(new ZapfprofilEinstiegTexte().KnopfBearbeiten, dialog.Find("button.epos-zapfprofil-knopf").TextContent.Trim());
    }

    /// <summary>
    /// Each call builds new Gaben for project 1 from the current database, so tests call it again
    /// to see what was written.
    /// </summary>
    private static IReadOnlyDictionary<string, object> Brauchwasser(ProjektDatenquelle quelle) =>
        ProjektDatenquelle.Brauchwasserblatt(1)!.ProfileVerwalten!()!;
}
