/*
 * Checks the Bauteilkatalog import Gaben that ProjektDatenquelle hands to
 * BauteilkatalogImportDialog. A small catalogue folder of four semicolon-separated files is
 * written into the test database's folder, and the dialog is rendered from exactly those Gaben.
 * The Vorschau and Uebernehmen delegates are then called directly with the path of the folder's
 * Baustoffe file. Row counts taken before the calls show that the preview leaves the tables as
 * they were, while the takeover adds one material and one construction. A second test runs
 * AufbauAufloesen inside a Vorgang and reads back which construction an old name points to.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gaben des Bauteilkatalog-Imports: die Maske wird aus genau ihren Gaben gebaut, die Probe
/// schreibt nichts, die Übernahme einer kleinen Katalogdatei kommt in der Datenbank an.
/// </summary>
[Collection("Datenbank")]
public class ProjektDatenquelleBauteilkatalogImportGabenTests
{
    private const string BAUSTOFF = "11111111-1111-1111-1111-111111111111";
    private const string AUFBAU = "22222222-2222-2222-2222-222222222222";

    /// <summary>Ein Katalog aus einem Baustoff und einem Aufbau mit einer Schicht.</summary>
    private static string Katalog(string ordner)
    {
        // The files go into a Katalog subfolder, and the path returned below is the Baustoffe.csv
        // inside it, next to the three other files.
        string pfad = Path.Combine(ordner, "Katalog");
        Directory.CreateDirectory(pfad);
        // BAUSTOFF is the material's UId here and the layer's MaterialUId below, and AUFBAU is the
        // construction's UId and the layer's DimensionUId, so the single layer ties the one
        // construction to the one material.
        File.WriteAllText(Path.Combine(pfad, "Baustoffe.csv"),
            "UId;ShortDesc;LongDesc;HeatConductivity;Density;HeatCapacity\n" + BAUSTOFF + ";Kalksandstein;Kalksandstein 1800;0.99;1800;1000\n");
        File.WriteAllText(Path.Combine(pfad, "Aufbauten.csv"),
            "UId;BasisUId;ShortDesc;LongDesc;UValue\n" + AUFBAU + ";;Außenwand KS;Außenwand Kalksandstein;2.1\n");
        File.WriteAllText(Path.Combine(pfad, "Schichten.csv"),
            "UId;DimensionUId;SeqNum;ShortDesc;Thickness;ThermalConductivity;MaterialUId\n33333333-3333-3333-3333-333333333333;" + AUFBAU + ";1;Kalksandstein;0.24;0.99;" + BAUSTOFF + "\n");
        // Basis_Auszug.csv carries only its header line, so the catalogue brings no base entries.
        File.WriteAllText(Path.Combine(pfad, "Basis_Auszug.csv"), "UId;GroupType;SubType;MaterialUId\n");
        return Path.Combine(pfad, "Baustoffe.csv");
    }

    /// <summary>
    /// The table name is placed between double quotes in the SQL text, and callers pass only fixed
    /// table names.
    /// </summary>
    private static long Anzahl(string tabelle) => Convert.ToInt64(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"" + tabelle + "\""));

    [Fact]
    public void Probe_schreibt_nichts_Uebernahme_kommt_an_fehlender_Ordner_wird_abgelehnt()
    {
        using var db = new TestDatenbank();
        // Neu wie im Programm: Basisschema und Schemaschritte (der Bauteilkatalog bringt seine Spalten mit Schritt 221).
        TestDatenbank.Migrieren();
        string datei = Katalog(db.Ordner);
        // The counts are taken before any call, so the checks below compare against them rather
        // than assume empty tables.
        long baustoffe = Anzahl("Tab_Baustoff_STAMM"), aufbauten = Anzahl("Tab_Bauteilaufbau_STAMM");
        var gaben = new ProjektDatenquelle().BauteilkatalogImportGaben();

        using var ctx = new BunitContext();
        // Loose mode lets JavaScript calls made during rendering return default results instead of
        // failing the render.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
        var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<BauteilkatalogImportDialog>(ctx, gaben);
        Assert.Contains("epos-bki-nachtragknopf", dialog.Markup);

        // Vorschau only counts: it reports one new material line, while Tab_Baustoff_STAMM keeps
        // the count read before.
        var probe = ((Func<string, BauteilkatalogVorschauDaten>)gaben!["Vorschau"]!)(datei);
        Assert.Null(probe.Abgelehnt);
        Assert.Equal(1, probe.Zeilen.Single(z => z.Satzart == MyResource.Resource.BKI_ART_BAUSTOFFE).Neu);
        Assert.Equal(baustoffe, Anzahl("Tab_Baustoff_STAMM"));

        var ergebnis = ((Func<string, BauteilkatalogImportErgebnis>)gaben["Uebernehmen"]!)(datei);
        Assert.True(ergebnis.Erfolg, ergebnis.Meldung);
        Assert.Equal(baustoffe + 1, Anzahl("Tab_Baustoff_STAMM"));
        Assert.Equal(aufbauten + 1, Anzahl("Tab_Bauteilaufbau_STAMM"));
        // The imported material carries the catalogue UId as Quellkennung, and exactly one row has
        // it.
        Assert.Equal(1L, DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Baustoff_STAMM\" WHERE \"Quellkennung\" = '" + BAUSTOFF + "'"));

        // This path under the database folder was never created, so Uebernehmen reports failure
        // and Vorschau sets Abgelehnt.
        var fehlt = ((Func<string, BauteilkatalogImportErgebnis>)gaben["Uebernehmen"]!)(Path.Combine(db.Ordner, "fehlt"));
        Assert.False(fehlt.Erfolg);
        Assert.NotNull(((Func<string, BauteilkatalogVorschauDaten>)gaben["Vorschau"]!)(Path.Combine(db.Ordner, "fehlt")).Abgelehnt);
    }

    [Fact]
    public void Aufloesen_haengt_einen_Altnamen_ohne_Quelle_an_den_Zielaufbau()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        // Inserts a writable construction with only a name and returns its new ID.
        long Neu(string name) => Convert.ToInt64(DataRepository.ExecuteScalar(
            "INSERT INTO \"Tab_Bauteilaufbau_STAMM\" (\"Bezeichner\", \"ReadOnly\") VALUES (?, 0) RETURNING \"ID\"", new DbParam("@b", name)));
        long alt = Neu("Wand alt"), ziel = Neu("Wand ziel");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Bauteilaufbaualtname_STAMM\" (\"ID_Aufbau\", \"Bezeichner\") VALUES (?, 'Frueherer Name')",
            new DbParam("@a", alt));

        // AufbauAufloesen runs inside the Vorgang, and the change is committed before the query
        // below reads it.
        using (var v = DataRepository.Vorgang())
        {
            BauteilkatalogImport.AufbauAufloesen(v, alt, ziel);
            v.Commit();
        }

        // The old name that was first attached to alt now belongs to ziel.
        Assert.Equal(ziel, Convert.ToInt64(DataRepository.ExecuteScalar(
            "SELECT \"ID_Aufbau\" FROM \"Tab_Bauteilaufbaualtname_STAMM\" WHERE \"Bezeichner\" = 'Frueherer Name'")));
    }
}
