/*
 * Checks comparing components across project versions. Columns with a resource and a value become
 * a feature text without the name column, and empty cells show OHNE_WERT. The side-by-side table
 * has a count row, then one row per position with gaps.
 */
using System.Data;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class KomponentenVergleichTests
{
    /// <summary>
    /// Builds a version holding one heat-pump table. Ids count from 1 and a null power becomes
    /// DBNull.
    /// </summary>
    private static ProjektDetails Version(params (string Name, string Typ, double? Leistung)[] waermepumpen)
    {
        var t = new DataTable();
        t.Columns.Add("ID", typeof(long));
        t.Columns.Add("Bezeichner", typeof(string));
        t.Columns.Add("Typ", typeof(string));
        t.Columns.Add("Nennleistung", typeof(double));
        t.Columns.Add("Notiz", typeof(string));          // ohne Ressource BV_A1D_MERKMAL_NOTIZ: kein Merkmal
        long id = 1;
        foreach (var (name, typ, leistung) in waermepumpen)
            t.Rows.Add(id++, name, typ, (object?)leistung ?? DBNull.Value, "egal");
        var d = new ProjektDetails();
        d.KomponentenAlle["Wärmepumpe"] = t;
        return d;
    }

    [Fact]
    public void Merkmale_sind_die_Spalten_mit_Ressource_und_Wert_ohne_den_Bezeichner()
    {
        DataRow zeile = Version(("WP A", "Sole", 12.5)).KomponentenAlle["Wärmepumpe"].Rows[0];
        // The power uses BerichtTexte.Kultur with "#,0.##", so 12.5 keeps one decimal and has no
        // trailing zero.
        Assert.Equal("Typ: Sole | Nennleistung: " + 12.5.ToString("#,0.##", BerichtTexte.Kultur),
            AbweichungsErmittler.MerkmaleText(zeile, "Wärmepumpe", " | "));
        DataRow leer = Version(("WP B", " ", null)).KomponentenAlle["Wärmepumpe"].Rows[0];
        // A blank type and a missing power give an empty text.
        Assert.Equal("", AbweichungsErmittler.MerkmaleText(leer, "Wärmepumpe", " | "));
        Assert.Equal(KomponentenVergleich.OHNE_WERT,
            AbweichungsErmittler.Formatiere(leer, new AbweichungsErmittler.Merkmal("Typ", "Typ")));
        // An unknown trade has no name feature.
        Assert.Null(AbweichungsErmittler.BezeichnerMerkmal("Unbekannt"));
    }

    [Fact]
    public void Gegenueberstellung_je_Platz_mit_Luecke_wo_eine_Version_weniger_Komponenten_hat()
    {
        var zeilen = KomponentenVergleich.Gegenueberstellung(
            [Version(("WP A", "Sole", 10), ("WP B", "Luft", 8)), Version(("WP A", "Sole", 10))]);
        // Three rows: the count per version, then positions 1 and 2.
        Assert.Equal(3, zeilen.Count);
        Assert.Equal("Wärmepumpe", zeilen[0].Gewerk);
        Assert.Equal(new[] { "2", "1" }, zeilen[0].Zellen);
        Assert.Equal(new[] { "WP A", "WP A" }, zeilen[1].Zellen);
        Assert.Equal(new[] { "WP B", KomponentenVergleich.OHNE_WERT }, zeilen[2].Zellen);
        // The gap cell also has an empty short text.
        Assert.Equal("", zeilen[2].Kurztexte[1]);
    }
}
