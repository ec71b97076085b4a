/*
 * Tests reading helpers of building and material controllers and pure rules for defaults, names
 * and origin marks (Herkunft) after edits. The database tests first call readers before the schema
 * exists, expecting empty or null results, and then insert rows directly. The remaining tests need
 * no database. In these rules a mark such as KATALOG or IMPORT becomes MANUELL once an edit
 * changes a value. Changes within a tiny tolerance or in surrounding spaces keep the mark.
 */
using System.Data;
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class GebaeudeCtrlTests
{
    [Fact]
    public void Projektgebaeude_Flaechen_und_Baustoffverwendung_werden_gelesen()
    {
        using var db = new TestDatenbank();
        // Without a schema the readers return empty or null instead of throwing.
        Assert.Empty(GebaeudeImportCtrl.LesenBauteilflaechenDesGebaeudes(4));
        Assert.Null(BaustoffCtrl.KatalogVerwendung());
        SchemaMigration.BasisschemaAnlegen();
        // Both row 9 and row 4 belong to project building 3. The test expects 4, although 9 was
        // inserted first.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_ProjektGebaeude\") VALUES (9, 3), (4, 3), (5, 7)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilflaeche\" (\"ID_Gebaeude\", \"ID_Bauteil\", \"Quellkennung\", \"FlaecheM2\", \"NeigungGrad\", \"Vereinfacht\", \"Typname\") VALUES " +
            "(4, 12, 'F1', 20.5, 90, 1, 'Wand'), (5, NULL, 'F2', 3, 0, 0, NULL), (4, NULL, 'F3', 1, 180, 0, NULL)");
        // Material 8 appears in build-ups 1 and 2, material 3 once, and a NULL material is not
        // counted.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilschicht_STAMM\" (\"ID_Aufbau\", \"ID_Baustoff\") VALUES (1, 8), (2, 8), (2, 3), (3, NULL)");

        // Only F1 and F3 belong to building 4. Vereinfacht 1 reads as true, and a NULL ID_Bauteil
        // reads as null.
        List<Bauteilflaechenzeile> flaechen = GebaeudeImportCtrl.LesenBauteilflaechenDesGebaeudes(4);
        // The transaction variant must return the same rows as the plain reader.
        List<Bauteilflaechenzeile> imVorgang;
        using (DbVorgang v = DataRepository.Vorgang())
            imVorgang = GebaeudeImportCtrl.BauteilflaechenDesGebaeudes(v, 4);

        Assert.Equal(4, GebaeudeBedarfCtrl.TabGebaeudeId(3));
        Assert.Equal(0, GebaeudeBedarfCtrl.TabGebaeudeId(8));
        Assert.Equal(new[] { "F1", "F3" }, flaechen.Select(f => f.Quellkennung));
        Assert.Equal((12, 20.5, 90.0, true, "Wand"), (flaechen[0].IdBauteil, flaechen[0].FlaecheM2, flaechen[0].NeigungGrad, flaechen[0].Vereinfacht, flaechen[0].Typname));
        Assert.Null(flaechen[1].IdBauteil);
        Assert.Equal(flaechen, imVorgang);
        Assert.Equal(new Dictionary<int, int> { [8] = 2, [3] = 1 }, BaustoffCtrl.KatalogVerwendung());
    }

    [Fact]
    public void Lesehilfen_und_Parameter_der_Baustoffe_behandeln_Leeres_als_NULL()
    {
        // Object columns let a numeric string and DBNull reach the readers. "0.04" becomes 0.04
        // and DBNull becomes null.
        var t = new DataTable();
        t.Columns.Add("Lambda", typeof(object));
        t.Columns.Add("Name", typeof(object));
        t.Rows.Add("0.04", DBNull.Value);
        t.Rows.Add(0.5, "Putz");

        Assert.Equal((0.04, (string?)null), (BaustoffCtrl.ZahlAus(t.Rows[0], "Lambda"), BaustoffCtrl.TextAus(t.Rows[0], "Name")));
        Assert.Equal((0.5, "Putz"), (BaustoffCtrl.ZahlAus(t.Rows[1], "Lambda"), BaustoffCtrl.TextAus(t.Rows[1], "Name")));
        // A column that does not exist yields null.
        Assert.Null(BaustoffCtrl.ZahlAus(t.Rows[1], "Fehlt"));
        // Blank text and NaN are written as DBNull.
        Assert.Equal(DBNull.Value, BaustoffCtrl.Text("@t", " ").Wert);
        Assert.Equal(DBNull.Value, BaustoffCtrl.Zahl("@z", double.NaN).Wert);
        Assert.Equal(1.5, BaustoffCtrl.Zahl("@z", 1.5).Wert);
    }

    [Fact]
    public void Bauteilvorgaben_und_Namen_der_Aufbauten()
    {
        // Default tilts expected: roof 0, ground slab 180, unknown 90, ceiling 0.
        Assert.Equal((0.0, 180.0, 90.0, 0.0), (GebaeudeZonenCtrl.NeigungVorgabe("DACH"), GebaeudeZonenCtrl.NeigungVorgabe("BODENPLATTE"),
            GebaeudeZonenCtrl.NeigungVorgabe(null), GebaeudeZonenCtrl.NeigungVorgabe("DECKE")));
        Assert.Equal(("ERDREICH", "ZONE", "AUSSENLUFT"), (BauteilaufbauCtrl.RandVorgabe("BODENPLATTE"), BauteilaufbauCtrl.RandVorgabe("INNENWAND"),
            BauteilaufbauCtrl.RandVorgabe("FENSTER")));
        // Sun protection is operable for glazing with no boundary or with outside air, but not
        // against a zone and not for a wall.
        Assert.True(GebaeudeZonenCtrl.SonnenschutzBedienbar("FENSTER", null));
        Assert.True(GebaeudeZonenCtrl.SonnenschutzBedienbar("VORHANGFASSADE", "AUSSENLUFT"));
        Assert.False(GebaeudeZonenCtrl.SonnenschutzBedienbar("FENSTER", "ZONE"));
        Assert.False(GebaeudeZonenCtrl.SonnenschutzBedienbar("AUSSENWAND", null));
        // Converts between millimetres and metres: 200 mm is 0.2 m.
        Assert.Equal((0.2, 200.0), (BauteilaufbauCtrl.DickeM(200), BauteilaufbauCtrl.DickeMm(0.2)));

        var vorhanden = new HashSet<string> { "Wand", "Wand (2)", new string('x', 80) };
        // A trimmed name that is still free is kept unchanged.
        Assert.Equal("Dach", BauteilaufbauCtrl.FreierName(vorhanden, " Dach "));
        // "Wand" and "Wand (2)" are taken, so the next free suffix is 3.
        Assert.Equal("Wand (3)", BauteilaufbauCtrl.FreierName(vorhanden, "Wand"));
        // An empty name falls back to "Aufbau".
        Assert.Equal("Aufbau", BauteilaufbauCtrl.FreierName(vorhanden, ""));
        // Worked: 90 characters are cut to 80, which collides, so 76 characters plus " (2)" keep
        // the total at 80.
        Assert.Equal(new string('x', 76) + " (2)", BauteilaufbauCtrl.FreierName(vorhanden, new string('x', 90)));
    }

    [Fact]
    public void Herkunftsvermerke_folgen_der_Pflege_und_Sonnenschutz_wird_geprueft()
    {
        var alt = new GebaeudeZonenCtrl.Sonnenschutzwerte(0.3, 0.4, "STRAHLUNG", 200, null, true);
        var leer = new GebaeudeZonenCtrl.Sonnenschutzwerte(null, null, null, null, null, null);

        // A leading space in Steuerung is not a change, so KATALOG stays. A new Fc value makes it
        // MANUELL.
        Assert.Equal("KATALOG", GebaeudeZonenCtrl.SonnenschutzHerkunftNachPflege("KATALOG", alt, alt with { Steuerung = " STRAHLUNG" }));
        Assert.Equal("MANUELL", GebaeudeZonenCtrl.SonnenschutzHerkunftNachPflege("KATALOG", alt, alt with { FcDirekt = 0.25 }));
        // A fourth argument of KATALOG is returned even though the values changed.
        Assert.Equal("KATALOG", GebaeudeZonenCtrl.SonnenschutzHerkunftNachPflege("MANUELL", alt, alt with { FcDirekt = 0.25 }, "KATALOG"));
        // All-empty new values give no mark.
        Assert.Null(GebaeudeZonenCtrl.SonnenschutzHerkunftNachPflege("MANUELL", alt, leer));
        // A difference of 1e-12 counts as unchanged, while 0.5 to 0.6 does not. A null value gives
        // no mark.
        Assert.Equal("VORGABE", GebaeudeZonenCtrl.TemperaturfaktorHerkunftNachPflege("VORGABE", 0.5, 0.5 + 1e-12));
        Assert.Equal("MANUELL", GebaeudeZonenCtrl.TemperaturfaktorHerkunftNachPflege("VORGABE", 0.5, 0.6));
        Assert.Null(GebaeudeZonenCtrl.TemperaturfaktorHerkunftNachPflege("VORGABE", 0.5, null));
        // Changing only the integer argument from 1 to 2 with the same U gives KATALOG. Keeping
        // both keeps IMPORT, changing U alone gives MANUELL, and a null integer with a U gives
        // MANUELL.
        Assert.Equal("KATALOG", GebaeudeZonenCtrl.UHerkunftNachPflege("MANUELL", 1, 0.3, 2, 0.3));
        Assert.Equal("IMPORT", GebaeudeZonenCtrl.UHerkunftNachPflege("IMPORT", 1, 0.3, 1, 0.3));
        Assert.Equal("MANUELL", GebaeudeZonenCtrl.UHerkunftNachPflege("IMPORT", 1, 0.3, 1, 0.28));
        Assert.Equal("MANUELL", GebaeudeZonenCtrl.UHerkunftNachPflege("KATALOG", 1, 0.3, null, 0.3));
        Assert.Null(GebaeudeZonenCtrl.UHerkunftNachPflege("KATALOG", 1, 0.3, null, null));
        // A negative ID_Aufbau marks KATALOG. Without a U there is no mark. A U keeps a given
        // mark, and a U without one becomes MANUELL.
        Assert.Equal("KATALOG", GebaeudeZonenCtrl.UHerkunftNeu(new BauteilModel { ID_Aufbau = -1, U_Herkunft = "VORGABE" }));
        Assert.Null(GebaeudeZonenCtrl.UHerkunftNeu(new BauteilModel { U_Herkunft = "VORGABE" }));
        Assert.Equal("VORGABE", GebaeudeZonenCtrl.UHerkunftNeu(new BauteilModel { U_Wert = 0.3, U_Herkunft = "VORGABE" }));
        Assert.Equal("MANUELL", GebaeudeZonenCtrl.UHerkunftNeu(new BauteilModel { U_Wert = 0.3 }));

        // A valid setting yields null; each other call must yield a message.
        Assert.Null(GebaeudeZonenCtrl.SonnenschutzPruefen("F1", 0, 1, "DAUERND", null));
        Assert.NotNull(GebaeudeZonenCtrl.SonnenschutzPruefen("F1", 1.2, null, null, null));
        Assert.NotNull(GebaeudeZonenCtrl.SonnenschutzPruefen("F1", null, null, "ZEIT", null));
        Assert.NotNull(GebaeudeZonenCtrl.SonnenschutzPruefen("F1", null, null, "STRAHLUNG", 0));
    }
    [Fact]
    public void Katalogbaustoff_wird_als_ungesperrte_Projektkopie_mit_Rueckverweis_angelegt()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Baustoff_STAMM\" (\"Bezeichner\", \"Gruppe\", \"Lambda\", \"cp\", \"ReadOnly\", \"Katalog_Schluessel\") VALUES ('Putz', 'PUTZE', 0.7, 1000, 1, 'BS:PUTZ')");

        // Copies catalogue material 1 into project 6. The copy is unlocked, marked KATALOG, and
        // keeps ID_Stamm 1 as its back reference.
        int id = new BaustoffCtrl().CopyFromStamm(1, 6);
        DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Baustoff\" WHERE \"ID\" = ?", new DbParam("?", id));

        Assert.True(id > 0);
        Assert.Equal((6L, "Putz", 0.7, 1000.0, 0L, "KATALOG", 1L), ((long)t.Rows[0]["ID_Projekt"], (string)t.Rows[0]["Bezeichner"], (double)t.Rows[0]["Lambda"],
            (double)t.Rows[0]["cp"], (long)t.Rows[0]["ReadOnly"], (string)t.Rows[0]["Herkunft"], (long)t.Rows[0]["ID_Stamm"]));
        // A catalogue id that does not exist yields 0.
        Assert.Equal(0, new BaustoffCtrl().CopyFromStamm(2, 6));
    }
}

