using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gaben des Gebäudedialogs und seines Projekteditors aus Teil wohnflaeche auf neuer Datenbank: der
/// Wohnflächen-Editor liest Zeile und Projektkopie und schreibt eine geänderte Fläche zurück, das
/// Brauchwasserblatt kopiert die Ferien des Gebäudes in die Zonen des Zapfprofils, und nach dem
/// Schreiben der Mehrzonenliste zählt die Zeile ihre Zonen neu.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeWohnflaecheFerienGabenTests
{
    private static IReadOnlyDictionary<string, object> Seite()
    {
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Haus')");
        return new ProjektDatenquelle().GebaeudeSeiteGaben(7);
    }

    /// <summary>Legt den Katalogsatz über den Schreibweg des Editors an und nimmt ihn ins Projekt; wie der Dialog führt die Liste die Zeile.</summary>
    private static GebaeudeProjektZeile Aufnehmen(IReadOnlyDictionary<string, object> seite, GebaeudeKatalogDaten satz)
    {
        var katalog = ((Func<string, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.KatalogGaben)])("")!;
        Assert.True(((Func<GebaeudeKatalogDaten, bool, string, GebaeudeKatalogErgebnis>)katalog[nameof(GebaeudeKatalogDialog.Speichern)])(satz, true, "").Erfolg);
        GebaeudeProjektZeile zeile = ((Func<string, GebaeudeProjektZeile?>)seite[nameof(GebaeudeDialog.StammSatz)])(satz.Name)!;
        ((List<GebaeudeProjektZeile>)seite[nameof(GebaeudeDialog.Zeilen)]).Add(zeile);
        return zeile;
    }

    private static IReadOnlyDictionary<string, object> Wohnflaeche(IReadOnlyDictionary<string, object> seite, GebaeudeProjektZeile zeile) =>
        ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.WohnflaecheGaben)])(zeile)!;

    private static double Nutzflaeche(int id) =>
        Convert.ToDouble(DataRepository.ExecuteScalar("SELECT \"Nutzflaeche\" FROM \"Tab_Gebaeude\" WHERE \"ID\" = ?", new DbParam("?", id)));

    [Fact]
    public void Wohnflaeche_kommt_aus_der_Projektkopie_und_nur_eine_Flaeche_geht_zurueck()
    {
        using var db = new TestDatenbank();
        var seite = Seite();
        GebaeudeProjektZeile zeile = Aufnehmen(seite, new GebaeudeKatalogDaten { Name = "Haus Ost", Beschreibung = "Reihenhaus", Gebaeudeart = "Wohngebäude", WohnflaecheGesamt = 140 });

        var gaben = Wohnflaeche(seite, zeile);
        Assert.Equal((140.0, Flaechenangabe.GESPEICHERT, "Haus Ost", "Reihenhaus", "Wohngebäude", ""),
            ((double)gaben[nameof(GebaeudeWohnflaecheDialog.Wert)], (string)gaben[nameof(GebaeudeWohnflaecheDialog.Einheit)],
             (string)gaben[nameof(GebaeudeWohnflaecheDialog.Gebaeudename)], (string)gaben[nameof(GebaeudeWohnflaecheDialog.Beschreibung)],
             (string)gaben[nameof(GebaeudeWohnflaecheDialog.Gebaeudeart)], (string)gaben[nameof(GebaeudeWohnflaecheDialog.Zone)]));

        // Der Dialog trägt sein Ergebnis in die Zeile ein und meldet Geaendert: 155 m² stehen dann in der Projektkopie.
        zeile.Wohnflaeche = 155;
        ((Action)seite[nameof(GebaeudeDialog.Geaendert)])();
        Assert.Equal(155.0, Nutzflaeche(zeile.IdZ));
        // 2300 l Öl im Jahr sind keine Fläche: sie bleiben in der Zeile, die Projektkopie behält 155 m².
        zeile.Wohnflaeche = 2300;
        zeile.Einheit = "Ölverbrauch [l/a]";
        ((Action)seite[nameof(GebaeudeDialog.Geaendert)])();
        Assert.Equal(155.0, Nutzflaeche(zeile.IdZ));
    }

    [Fact]
    public void Ferien_des_Gebaeudes_ersetzen_die_Ferien_jeder_Zone_des_Zapfprofils()
    {
        using var db = new TestDatenbank();
        var seite = Seite();
        GebaeudeProjektZeile zeile = Aufnehmen(seite, new GebaeudeKatalogDaten { Name = "Schule", WohnflaecheGesamt = 800 });
        // 24.12.–6.1. (Tag 358 bis 6) und August (Tag 213 bis 243); das dritte Paar hat kein Ende und zählt nicht.
        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Gebaeude\" SET \"Ferienbeginn_1\" = 358, \"Ferienende_1\" = 6, \"Ferienbeginn_2\" = 213, "
            + "\"Ferienende_2\" = 243, \"Ferienbeginn_3\" = 100 WHERE \"ID\" = ?", new DbParam("?", zeile.IdZ));
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwZone\" (\"ID\", \"ID_Projekt\", \"Bezeichner\") VALUES (1, 7, 'Duschen'), (2, 7, 'Küche'), (3, 8, 'Fremd')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwZonenferien\" (\"ID_Zone\", \"Reihenfolge\", \"Beginn\", \"Ende\") VALUES (2, 1, 50, 60), (3, 1, 50, 60)");

        var projekt = ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ProjektGaben)])(zeile)!;
        Assert.Null(((Func<int, string?>)projekt[nameof(GebaeudeKatalogDialog.BrauchwasserFerienKopieren)])(zeile.IdZ));

        // Der Zapfprofildialog zeigt sie als eigene Ferien jeder Zone des Projekts; die Zone eines anderen Projekts bleibt.
        var daten = (ZapfprofilDaten)ProjektDatenquelle.ZapfprofilOeffnenWeg(7)("").Gaben[nameof(ZapfprofilDialog.Daten)];
        foreach (ZapfprofilZoneDaten zone in daten.Eingabe.Zonen)
            Assert.Equal(new[] { (358, 6), (213, 243) }, zone.Angaben.Ferien!.Select(f => (f.Von!.Value, f.Bis!.Value)));
        Assert.Equal(50L, DataRepository.ExecuteScalar("SELECT \"Beginn\" FROM \"Tab_TwwZonenferien\" WHERE \"ID_Zone\" = 3"));
    }

    [Fact]
    public void Nach_dem_Schreiben_der_Mehrzonenliste_zaehlt_die_Zeile_ihre_Zonen_und_die_Wohnflaeche_ist_gesperrt()
    {
        using var db = new TestDatenbank();
        var seite = Seite();
        GebaeudeProjektZeile zeile = Aufnehmen(seite, new GebaeudeKatalogDaten { Name = "Halle", WohnflaecheGesamt = 900 });
        Assert.Equal(0, zeile.Zonenzahl);
        var projekt = ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ProjektGaben)])(zeile)!;

        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Zone\" (\"ID_Gebaeude\", \"Bezeichner\", \"Nutzflaeche\") VALUES (?, 'Lager', 600), (?, 'Büro', 300)",
            new DbParam("?", zeile.IdZ), new DbParam("?", zeile.IdZ));
        ((Action)projekt[nameof(GebaeudeKatalogDialog.MehrzonenGeschrieben)])();

        // Die Nachfrage vor dem Entfernen nennt die Zonen; der Wohnflächen-Editor zeigt die Werte nur.
        Assert.Equal(2, zeile.Zonenzahl);
        Assert.Equal("Lager, Büro", Wohnflaeche(seite, zeile)[nameof(GebaeudeWohnflaecheDialog.Zone)]);
    }
}
