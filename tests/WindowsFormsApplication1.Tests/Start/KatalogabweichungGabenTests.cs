/*
 * Exercises the shared ways between catalog tables (the _STAMM tables) and project copies. One
 * test takes a catalog CHP into project 7, changes the catalog row, and expects exactly the
 * changed fields as deviation. Renewing is refused through project 8's ways and succeeds through
 * project 7's. Another test shows that a current-profile copy with no catalog ID is matched to the
 * catalog row by name, and that only its hourly curve counts as a deviation. The last test checks
 * that multi-editing writes free catalog rows, skips delivered ones, and refuses outright when
 * only delivered rows are selected.
 */
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Bausteine;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die gemeinsamen Wege der Gerätetabellen zwischen Katalog und Projekt (Teil katalogabweichung): die Abweichung einer
/// Projektkopie von ihrem Katalogsatz mit dem Erneuern aus ihm, und die Mehrfachbearbeitung der
/// Katalogsätze, die ausgelieferte Sätze nicht schreibt.
/// </summary>
[Collection("Datenbank")]
public class KatalogabweichungGabenTests
{
    private static object? Wert(string sql) => DataRepository.ExecuteScalar(sql);

    [Fact]
    public void Bhkw_Kopie_weicht_nach_Katalogaenderung_ab_und_wird_nur_im_eigenen_Projekt_erneuert()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW_STAMM\" (\"ID\", \"Bezeichner\", \"Firma\", \"Pel\", \"Ptherm\", \"ReadOnly\") VALUES (1, 'Kraftwerk 50', 'Motorbau', 50, 80, 0)");
        // The gifts are a dictionary keyed by the dialog's parameter names; each value is cast
        // back to its delegate or ways type.
        var gaben = ProjektDatenquelle.BhkwSeiteGaben(7)!;
        // Takes catalog row 1 into the project with an energy carrier variant; the returned
        // GeraetId is the copy's ID in Tab_BHKW.
        int kopie = ((Func<int, EPOS.UI.Dialoge.Kosten.EnergietraegerVarianteErgebnis, AufnahmeErgebnis>)gaben[nameof(BhkwDialog.Aufnehmen)])(
            1, new EPOS.UI.Dialoge.Kosten.EnergietraegerVarianteErgebnis(3, "Erdgas", "Erdgas BHKW")).Zeile.GeraetId;
        var wege = (Katalogabweichungswege)gaben[nameof(BhkwDialog.KatalogabweichungWege)];
        // A fresh copy matches its catalog row.
        Assert.False(wege.Abweichung(kopie).Weicht);

        // Der Katalog ändert Leistung und Hersteller: die Kopie weicht in genau diesen Feldern ab.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_BHKW_STAMM\" SET \"Pel\" = 55, \"Firma\" = 'Neubau' WHERE \"ID\" = 1");
        var ab = wege.Abweichung(kopie);
        // Sorted so the comparison does not depend on field order; the unchanged Ptherm and
        // Bezeichner must not appear.
        Assert.Equal(new[] { "FIRMA", "PEL" }, ab.Felder.Select(f => f.Schluessel).OrderBy(s => s));

        // Die Wege eines anderen Projekts erneuern die Kopie nicht.
        var fremd = (Katalogabweichungswege)ProjektDatenquelle.BhkwSeiteGaben(8)![nameof(BhkwDialog.KatalogabweichungWege)];
        // Project 8 does not own the copy, so renewing returns false and the copy keeps Pel 50.
        Assert.False(fremd.Erneuern!(kopie));
        Assert.Equal(50.0, Convert.ToDouble(Wert("SELECT \"Pel\" FROM \"Tab_BHKW\" WHERE \"ID\" = " + kopie)));

        // The owning project renews: Pel 55 and Firma 'Neubau' come over from the catalog, and the
        // deviation disappears.
        Assert.True(wege.Erneuern!(kopie));
        Assert.Equal((55.0, "Neubau"), (Convert.ToDouble(Wert("SELECT \"Pel\" FROM \"Tab_BHKW\" WHERE \"ID\" = " + kopie)),
            (string)Wert("SELECT \"Firma\" FROM \"Tab_BHKW\" WHERE \"ID\" = " + kopie)!));
        Assert.False(wege.Abweichung(kopie).Weicht);
    }

    [Fact]
    public void Ganglinienkopie_ohne_ID_Stamm_vergleicht_mit_dem_Katalogsatz_gleichen_Namens()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromganglinie_STAMM\" (\"ID\", \"Bezeichner\", \"Zeitinterval\", \"ReadOnly\") VALUES (4, 'Buero', 60, 0)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_StromganglinieDaten_STAMM\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (4, 0, 1.5), (4, 1, 2.5)");
        // The project copy has no column linking it to catalog row 4; only the shared name 'Buero'
        // ties them together.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromganglinie\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Zeitinterval\") VALUES (9, 7, 'Buero', 60)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_StromganglinieDaten\" (\"ID_Ganglinie\", \"Stunde\", \"Wert\") VALUES (9, 0, 1.5), (9, 1, 3.0)");
        var wege = ProjektDatenquelle.Geraeteabweichungswege(Geraeteprofil.Stromganglinie, 7);

        // Only hour 1 differs (3.0 against 2.5), so the curve field is the sole deviation.
        Assert.Equal(new[] { Geraeteprofil.FELD_GANGLINIE }, wege.Abweichung(9).Felder.Select(f => f.Schluessel));
        Assert.True(wege.Erneuern!(9));
        Assert.Equal(2.5, Convert.ToDouble(Wert("SELECT \"Wert\" FROM \"Tab_StromganglinieDaten\" WHERE \"ID_Ganglinie\" = 9 AND \"Stunde\" = 1")));
        Assert.False(wege.Abweichung(9).Weicht);
    }

    [Fact]
    public void Mehrfachbearbeitung_schreibt_die_freien_Katalogsaetze_und_keinen_ausgelieferten()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW_STAMM\" (\"ID\", \"Bezeichner\", \"Firma\", \"Pel\", \"Ptherm\", \"ReadOnly\") VALUES "
            + "(1, 'Kraftwerk 50', 'Motorbau', 50, 80, 0), (2, 'Kraftwerk 20', 'Motorbau', 20, 40, 0), (3, 'Werksmodul', 'Motorbau', 100, 150, 1)");
        var wege = (Satzbearbeitungswege)ProjektDatenquelle.BhkwSeiteGaben(7)![nameof(BhkwDialog.KatalogsatzWege)];
        // Reads a row's fields, sets FIRMA, and returns that same list as the edit sheet for that
        // ID.
        IReadOnlyList<BrowserFeldwert> Blatt(int id, string firma)
        {
            var felder = wege.Lesen(id);
            felder.Single(f => f.Schluessel == "FIRMA").Wert = firma;
            return felder;
        }

        Assert.Equal("Kraftwerk 20", wege.Lesen(2).Single(f => f.Schluessel == "BEZEICHNER").Wert);
        // All three rows are sent in one call; the result is still Ok although row 3 is skipped.
        var erg = wege.Speichern!(new[] { (1, Blatt(1, "Neubau")), (2, Blatt(2, "Neubau")), (3, Blatt(3, "Neubau")) });
        Assert.True(erg.Ok, erg.Meldung);
        Assert.Equal(2L, Convert.ToInt64(Wert("SELECT COUNT(*) FROM \"Tab_BHKW_STAMM\" WHERE \"Firma\" = 'Neubau' AND \"ID\" IN (1, 2)")));
        // The delivered row keeps its old manufacturer.
        Assert.Equal("Motorbau", Wert("SELECT \"Firma\" FROM \"Tab_BHKW_STAMM\" WHERE \"ID\" = 3"));

        // Sind alle Sätze ausgeliefert, lehnt das Speichern ab und schreibt nichts.
        var gesperrt = wege.Speichern(new[] { (3, Blatt(3, "Anders")) });
        // With only delivered rows selected, the call fails with the locked-save message and
        // writes nothing.
        Assert.Equal((false, Resource.ADM_SPEICHERN_GESPERRT), (gesperrt.Ok, gesperrt.Meldung));
        Assert.Equal("Motorbau", Wert("SELECT \"Firma\" FROM \"Tab_BHKW_STAMM\" WHERE \"ID\" = 3"));
    }
}
