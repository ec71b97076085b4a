using System.Data;
using System.IO;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Paketteile und Zapfprofilkatalog des Trinkwarmwassers.</summary>
[Collection("Datenbank")]
public class TwwKatalogCtrlTests
{
    [Fact]
    public void Paketteil_liest_CSV_und_wandelt_Felder_nach_dem_Spaltentyp()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();

        var spalten = TwwPaketteilCtrl.Spaltentypen("Tab_TwwParameter_STAMM");
        Assert.Equal("INTEGER", spalten["ID"]);
        Assert.Equal("TEXT", spalten["Bezeichner"]);
        Assert.Empty(TwwPaketteilCtrl.Spaltentypen("Tab_Gibtsnicht"));

        var zeilen = TwwPaketteilCtrl.CsvLesen("ID;Bezeichner\r\n7;\"Dusche; kurz\"\r\n8;\"Bad \"\"groß\"\"\nzwei Zeilen\"\n");
        Assert.Equal(3, zeilen.Count);
        Assert.Equal(new[] { "7", "Dusche; kurz" }, zeilen[1]);
        Assert.Equal("Bad \"groß\"\nzwei Zeilen", zeilen[2][1]);
        Assert.Equal(new[] { "a", "b" }, TwwPaketteilCtrl.CsvLesen("a,b")[0]);
        Assert.Empty(TwwPaketteilCtrl.CsvLesen(""));
        Assert.Throws<InvalidDataException>(() => TwwPaketteilCtrl.CsvLesen("a;\"offen"));

        Assert.Equal(7L, TwwPaketteilCtrl.Feldwert("7", "INTEGER", "Zeile 2"));
        Assert.Equal(2.5, TwwPaketteilCtrl.Feldwert("2.5", "REAL", "Zeile 2"));
        Assert.Equal("x", TwwPaketteilCtrl.Feldwert("x", "TEXT", "Zeile 2"));
        Assert.Equal(DBNull.Value, TwwPaketteilCtrl.Feldwert("", "INTEGER", "Zeile 2"));
        var fehler = Assert.Throws<InvalidDataException>(() => TwwPaketteilCtrl.Feldwert("2,5", "REAL", "Zeile 3, Spalte Dauer"));
        Assert.StartsWith("Zeile 3, Spalte Dauer", fehler.Message);
        Assert.Throws<InvalidDataException>(() => TwwPaketteilCtrl.Feldwert("1.5", "INTEGER", "Zeile 3"));

        string schluessel = TwwPaketteilCtrl.Protokollschluessel(" Dusche ", "2024");
        Assert.Equal(schluessel, TwwPaketteilCtrl.Protokollschluessel("Dusche", "2024 "));
        Assert.NotEqual(schluessel, TwwPaketteilCtrl.Protokollschluessel("Dusche", "2025"));
        Assert.NotEqual(TwwPaketteilCtrl.Kennung("Tab_A", schluessel), TwwPaketteilCtrl.Kennung("Tab_B", schluessel));
    }

    [Fact]
    public void Zapfprofil_nennt_die_Katalogversion_der_neuesten_Parameterzeile_und_liest_Zahlen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        using (var v = DataRepository.Vorgang())
        {
            // Without the Katalogversion column there is no version to project in.
            Assert.Null(ZapfprofilCtrl.AktuelleKatalogversion(v));
        }
        // The column named by the catalogue callers; the base schema does not carry it yet.
        DataRepository.ExecuteNonQuery("ALTER TABLE \"Tab_TwwParameter_STAMM\" ADD COLUMN \"Katalogversion\" TEXT");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwParameter_STAMM\" (\"Bezeichner\", \"Katalogversion\") VALUES ('a', '2023'), ('b', ' 2024 '), ('c', '')");
        using (var v = DataRepository.Vorgang())
            Assert.Equal("2024", ZapfprofilCtrl.AktuelleKatalogversion(v));

        var t = new DataTable();
        t.Columns.Add("Ferien", typeof(object));
        t.Rows.Add(1.5); t.Rows.Add(" 2.25 "); t.Rows.Add(DBNull.Value); t.Rows.Add("x");
        Assert.Equal(1.5, ZapfprofilCtrl.ZahlOderNull(t.Rows[0], "Ferien"));
        Assert.Equal(2.25, ZapfprofilCtrl.ZahlOderNull(t.Rows[1], "Ferien"));
        Assert.Null(ZapfprofilCtrl.ZahlOderNull(t.Rows[2], "Ferien"));
        Assert.Null(ZapfprofilCtrl.ZahlOderNull(t.Rows[3], "Ferien"));
        Assert.Null(ZapfprofilCtrl.ZahlOderNull(t.Rows[0], "Fehlt"));
    }
}
