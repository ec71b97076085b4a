/*
 * Checks the ribbon's module catalogues for photovoltaics, inverters and batteries, as well as the
 * building administration, on a fresh database. Each test seeds master rows with ReadOnly 0 for
 * own and 1 for delivered records, renders the application root with a ProjektDatenquelle and
 * opens the menu target through OeffneMaske. It then takes the dialog's save, duplicate and delete
 * delegates and asserts that they change own records and refuse delivered ones, reading the tables
 * back through DataRepository.
 */
using Bunit;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Modulkataloge aus dem Menüband (<see cref="ProjektDatenquelle.ModulKatalogGaben"/>) auf einer
/// neuen Datenbank: der Menüpunkt öffnet in der Wurzel den Modulkatalog über der Stammtabelle;
/// Speichern, Duplizieren und Löschen treffen nur eigene Sätze.
/// </summary>
[Collection("Datenbank")]
public class ProjektDatenquelleMenuezielJTests
{
    [Fact]
    public void Menuepunkte_der_Modulkataloge_oeffnen_den_Katalog_und_schreiben_nur_eigene_Saetze()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_PV_STAMM\" (\"Bezeichner\", \"Firma\", \"Leistung\", \"ReadOnly\") VALUES ('Modul 400', 'Sonnwerk', 400, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Wechselrichter_STAMM\" (\"Bezeichner\", \"Firma\", \"P_AC_Nenn\", \"ReadOnly\") VALUES ('WR 10', 'Wandel', 10, 0)");
        // The battery table holds one own and one delivered record, so every write path below can
        // be tested both ways.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromspeicher_STAMM\" (\"Bezeichner\", \"Firma\", \"Typ\", \"Energie\", \"Leistung\", \"ReadOnly\") VALUES ('Akku 10', 'Zelle', 'LiFePO4', 10, 5, 0), ('Geliefert 5', 'Werk', 'Blei', 5, 2, 1)");
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        ctx.Services.AddSingleton<IProjektQuelle>(new ProjektDatenquelle());
        // The root is started on the project list; the menu targets are opened from there.
        var wurzel = ctx.Render<AppWurzel>(p => p.Add(w => w.Startansicht, "PROJEKTLISTE"));

        foreach (var (ziel, art, satz) in new[]
        {
            ("Form_AdminPV", ModulKatalogArt.Photovoltaik, "Modul 400"),
            ("Form_AdminWechselrichter", ModulKatalogArt.Wechselrichter, "WR 10"),
            ("Form_AdminStromspeicher", ModulKatalogArt.Stromspeicher, "Akku 10"),
        })
        {
            // Each target must also exist in the menu table, not only be known to OeffneMaske.
            Assert.Contains(Menuetabelle.Alle, p => p.Ziel == ziel);
            wurzel.InvokeAsync(() => Assert.True(wurzel.Instance.OeffneMaske(ziel)));
            // The retry waits until the dialog of the target's kind has rendered after
            // OeffneMaske.
            wurzel.WaitForAssertion(() => Assert.Equal(art, wurzel.FindComponent<ModulKatalogDialog>().Instance.Art));
            Assert.Contains(satz, wurzel.Markup);
        }

        // Die Felder lesen ihre Spalten; Speichern schreibt den eigenen Satz unter neuem Namen, den ausgelieferten nicht.
        var wege = wurzel.FindComponent<ModulKatalogDialog>().Instance.Wege;
        var felder = wege.Detail("Akku 10");
        // TYP is read from its Typ column.
        Assert.Equal("LiFePO4", felder.Single(f => f.Schluessel == "TYP").Wert);
        felder.Single(f => f.Schluessel == "ENERGIE").Wert = "12";
        felder.Single(f => f.Schluessel == "BEZEICHNER").Wert = "Akku 12";
        // Renaming goes through the BEZEICHNER field with the former name as the last argument;
        // the result carries the new name, and the ENERGIE edit is stored under it.
        Assert.Equal("Akku 12", wege.Speichern(felder, false, "Akku 10").Name);
        Assert.Equal(12.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Energie\" FROM \"Tab_Stromspeicher_STAMM\" WHERE \"Bezeichner\" = 'Akku 12'")));
        // Saving the delivered record's own fields under its own name is refused.
        Assert.False(wege.Speichern(wege.Detail("Geliefert 5"), false, "Geliefert 5").Ok);
        // The same fields with the flag set and an empty former name are refused as well.
        Assert.False(wege.Speichern(wege.Detail("Geliefert 5"), true, "").Ok);

        // Die Kopie eines ausgelieferten Satzes ist ein eigener; löschen lässt sich nur sie.
        int geliefert = Convert.ToInt32(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_Stromspeicher_STAMM\" WHERE \"Bezeichner\" = 'Geliefert 5'"));
        Assert.True(wege.Duplizieren(geliefert, "Kopie 5").Ok);
        // A copy under a name that already exists is refused.
        Assert.False(wege.Duplizieren(geliefert, "Akku 12").Ok);
        Assert.False(wege.Loeschen("Geliefert 5").Ok);
        Assert.True(wege.Loeschen("Kopie 5").Ok);
        // The ordered subquery fixes the order of GROUP_CONCAT, so the remaining names compare as
        // one string.
        Assert.Equal("Akku 12,Geliefert 5", DataRepository.ExecuteScalar("SELECT GROUP_CONCAT(\"Bezeichner\") FROM (SELECT \"Bezeichner\" FROM \"Tab_Stromspeicher_STAMM\" ORDER BY \"Bezeichner\")"));
    }

    [Fact]
    public void Gebaeudeverwaltung_zeigt_den_Katalog_und_schuetzt_ausgelieferte_Saetze()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // One own building (ReadOnly 0) and one delivered building (ReadOnly 1).
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude_STAMM\" (\"Gebaeudename\", \"Gebaeudeart\", \"Flaeche\", \"ReadOnly\") VALUES ('Schule Nord', 'Schule', 1200, 0), ('Muster EFH', 'Wohnen', 150, 1)");
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        ctx.Services.AddSingleton<IProjektQuelle>(new ProjektDatenquelle());
        var wurzel = ctx.Render<AppWurzel>(p => p.Add(w => w.Startansicht, "PROJEKTLISTE"));

        Assert.Contains(Menuetabelle.Alle, p => p.Ziel == "Form_Gebaeude_Admin");
        wurzel.InvokeAsync(() => Assert.True(wurzel.Instance.OeffneMaske("Form_Gebaeude_Admin")));
        // The retry waits until the opened mask shows the own building's name.
        wurzel.WaitForAssertion(() => Assert.Contains("Schule Nord", wurzel.Markup));

        // Das Stammblatt liest die Zeile; Speichern schreibt den eigenen Satz, den ausgelieferten nicht, Löschen ebenso.
        var dialog = wurzel.FindComponent<GebaeudeAdminDialog>().Instance;
        // Satz returns the record of a building name.
        var blatt = dialog.Satz!("Schule Nord")!;
        // Wohnflaeche comes from the Flaeche column (1200), and Auslieferung from ReadOnly 0.
        Assert.Equal((1200.0, false), (blatt.Wohnflaeche!.Value, blatt.Auslieferung));
        // The record's field set is edited and handed back to Speichern; a new area of 1300 is
        // expected in Flaeche.
        var daten = blatt.FeldsatzOderKenndaten();
        daten.WohnflaecheGesamt = 1300;
        Assert.True(dialog.Speichern!(daten, false, "Schule Nord").Erfolg);
        Assert.Equal(1300.0, Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Flaeche\" FROM \"Tab_Gebaeude_STAMM\" WHERE \"Gebaeudename\" = 'Schule Nord'")));
        Assert.True(dialog.Satz("Muster EFH")!.Auslieferung);
        // The delivered building's unchanged data are refused.
        Assert.False(dialog.Speichern(dialog.Satz("Muster EFH")!.FeldsatzOderKenndaten(), false, "Muster EFH").Erfolg);
        // Loeschsperre returns a reason for the delivered building instead of null.
        Assert.NotNull(dialog.Loeschsperre!("Muster EFH"));
        Assert.True(dialog.Loeschen!("Schule Nord"));
        // After deleting, Exists no longer finds the own building.
        Assert.False(dialog.Exists!("Schule Nord"));
    }
}
