using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Wirt des Bauteileditors, wie ihn der Start einträgt, auf einer neuen Datenbank: ein neues
/// Bauteil bekommt im Entwurf einen leeren Aufbau, der mit Katalogbaustoffen gefüllt den U-Wert am
/// Bauteil rechnet, als Projektaufbau geschrieben und als Katalogaufbau abgelegt wird; dazu die
/// Baualtersklasse des Gebäudeeditors.
/// </summary>
[Collection("Datenbank")]
public class BauteileditorWirtGabenTests
{
    private static int Skalar(string sql) => Convert.ToInt32(DataRepository.ExecuteScalar(sql));

    [Fact]
    public void Neuer_Aufbau_aus_Katalogbaustoffen_gibt_U_am_Bauteil_wird_Projektaufbau_und_Katalogaufbau_mit_seinen_Baustoffen()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        int beton = Skalar("INSERT INTO \"Tab_Baustoff_STAMM\" (\"Bezeichner\", \"Lambda\", \"Rho\", \"cp\", \"ReadOnly\") VALUES ('Beton 49', 2.0, 2400, 1000, 0) RETURNING \"ID\"");
        int wolle = Skalar("INSERT INTO \"Tab_Baustoff_STAMM\" (\"Bezeichner\", \"Lambda\", \"Rho\", \"cp\", \"ReadOnly\") VALUES ('Wolle 49', 0.035, 30, 1030, 0) RETURNING \"ID\"");
        BauteileditorWirt wirt = ProjektDatenquelle.BauteileditorWirt();
        var bauteil = new BauteilDaten { Id = -1, Bezeichner = "Wand Nord", Bauteilart = "AUSSENWAND", Randbedingung = "AUSSENLUFT", Flaeche = 100 };

        // Der Entwurf: ein Bauteil ohne Aufbau zeigt einen neuen, leeren, bearbeitbaren Aufbau.
        var gaben = wirt.Entwurf!(new BauteilEntwurfsquelle(() => bauteil, 1, "Zone 1", 1, 7));
        var daten = ((Func<BauteileditorDaten?>)gaben[nameof(BauteilEditor.Lies)])()!;
        Assert.False(daten.Aufbau.Gesperrt);
        Assert.True(daten.Aufbau.Aufbau.Id < 0);
        Assert.Equal("Wand Nord", daten.Aufbau.Aufbau.Bezeichner);
        var wahl = ((Func<IReadOnlyList<BaustoffWahl>>)gaben[nameof(BauteilEditor.Baustoffe)])();
        Assert.Contains(wahl, w => w.Id == -beton && w.Lambda == 2.0);

        // Zwei Schichten aus dem Katalog (negativ) wie der Editor sie setzt: U = 1 / (0,13 + 0,2/2 + 0,12/0,035 + 0,04).
        var aufbau = daten.Aufbau.Aufbau.Kopie();
        aufbau.Schichten.Add(new BauteilschichtDaten { IdBaustoff = -beton, DickeMm = 200, Lambda = 2.0, Rho = 2400, Cp = 1000 });
        aufbau.Schichten.Add(new BauteilschichtDaten { IdBaustoff = -wolle, DickeMm = 120, Lambda = 0.035, Rho = 30, Cp = 1030 });
        double u = 1 / (0.13 + 0.1 + 0.12 / 0.035 + 0.04);
        Assert.Equal("", ((Func<BauteilaufbauDaten, string>)gaben[nameof(BauteilEditor.Pruefen)])(aufbau));
        Assert.Equal(u, ((Func<BauteilaufbauDaten, AufbaureiterDaten?>)gaben[nameof(BauteilEditor.Herleitung)])(aufbau)!.U!.Value, 6);
        Assert.Equal(u, wirt.UAmBauteil!(aufbau, bauteil)!.Value, 6);

        // Mit dem Gebäude geschrieben: ein Projektaufbau, die Schichten auf Projektkopien der Katalogbaustoffe.
        var geschrieben = wirt.AufbauSchreiben!(7, aufbau);
        Assert.True(geschrieben.Ok, geschrieben.Meldung);
        int idAufbau = geschrieben.IdAufbau!.Value;
        Assert.Equal(7, Skalar($"SELECT \"ID_Projekt\" FROM \"Tab_Bauteilaufbau\" WHERE \"ID\" = {idAufbau}"));
        Assert.Equal(beton, Skalar($"SELECT b.\"ID_Stamm\" FROM \"Tab_Bauteilschicht\" s JOIN \"Tab_Baustoff\" b ON b.\"ID\" = s.\"ID_Baustoff\" WHERE s.\"ID_Aufbau\" = {idAufbau} AND s.\"Reihenfolge\" = 1"));

        // Wieder gelesen und als Katalogaufbau abgelegt: die Katalogschichten verweisen auf die Katalogbaustoffe.
        bauteil.IdAufbau = idAufbau;
        var projekt = ((Func<BauteileditorDaten?>)gaben[nameof(BauteilEditor.Lies)])()!.Aufbau;
        Assert.Equal(u, projekt.U!.Value, 6);
        var katalog = ((Func<BauteilaufbauDaten, string, BauteileditorErgebnisDaten>)gaben[nameof(BauteilEditor.AlsKatalogaufbau)])(projekt.Aufbau.Kopie(), "AW gedämmt");
        Assert.True(katalog.Ok, katalog.Meldung);
        Assert.Equal($"{beton},{wolle}", Convert.ToString(DataRepository.ExecuteScalar(
            $"SELECT group_concat(\"ID_Baustoff\", ',') FROM (SELECT \"ID_Baustoff\" FROM \"Tab_Bauteilschicht_STAMM\" WHERE \"ID_Aufbau\" = {katalog.IdAufbau} ORDER BY \"Reihenfolge\")")));
        Assert.Equal(u, wirt.Katalogaufbau!(katalog.IdAufbau!.Value).U!.Value, 6);
    }

    [Fact]
    public void Baualtersklasse_ist_waehlbar_und_bleibt_gesetzt_oder_folgt_dem_Baujahr()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Schule Nord')");
        var katalog = (Func<string, IReadOnlyDictionary<string, object>?>)new ProjektDatenquelle().GebaeudeSeiteGaben(7)[nameof(GebaeudeDialog.KatalogGaben)];
        var neu = katalog("")!;
        var klassen = (IReadOnlyList<string>)neu[nameof(GebaeudeKatalogDialog.Baualtersklassen)];
        Assert.Equal(13, klassen.Count);
        Assert.StartsWith("E (1958–1968)", klassen[4]);
        var speichern = (Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)neu[nameof(GebaeudeKatalogDialog.Speichern)];

        // Gesetzt G bei Baujahr 1965 (Klasse E): nach dem Wiederöffnen G und gesetzt; die Katalogliste zeigt G.
        Assert.True(speichern(new GebaeudeKatalogDaten { Name = "Haus", Baujahr = 1965, Baualtersklasse = 6, KlasseGesetzt = true, WohnflaecheGesamt = 100 }, true, "").Erfolg);
        var gelesen = (GebaeudeKatalogDaten)katalog("Haus")![nameof(GebaeudeKatalogDialog.Daten)];
        Assert.Equal((6, true), (gelesen.Baualtersklasse, gelesen.KlasseGesetzt));
        Assert.Equal("G", DataRepository.ExecuteScalar("SELECT \"Baualtersklasse\" FROM \"Tab_Gebaeude_STAMM\" WHERE \"Gebaeudename\" = 'Haus'"));

        // Die Klasse des Baujahrs gilt als nicht gesetzt: sie folgt ihm weiter.
        Assert.True(speichern(new GebaeudeKatalogDaten { Name = "Haus 2", Baujahr = 1965, Baualtersklasse = 4, WohnflaecheGesamt = 100 }, true, "").Erfolg);
        var zwei = (GebaeudeKatalogDaten)katalog("Haus 2")![nameof(GebaeudeKatalogDialog.Daten)];
        Assert.Equal((4, false), (zwei.Baualtersklasse, zwei.KlasseGesetzt));
    }
}
