using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Weg der Nutzungsprofile („Nutzungsprofile verwalten“) aus den Gaben des Gebäudeeditors einer
/// Projektkopie: Kategorie und Profil anlegen, ändern, duplizieren und löschen, ein Raum über seinen
/// Namen einem Profil zugeordnet, mit der Zahl der Zuordnungen je Profil.
/// </summary>
[Collection("Datenbank")]
public class GebaeudeRaumnutzungGabenTests
{
    private static object? Skalar(string sql) => DataRepository.ExecuteScalar(sql);

    [Fact]
    public void Nutzungsprofile_werden_gepflegt_und_ein_Raum_bleibt_seinem_Profil_zugeordnet()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Bürohaus')");
        int idG = Convert.ToInt32(Skalar("INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\") VALUES (7, 'Bürohaus') RETURNING \"ID\""));
        var seite = new ProjektDatenquelle().GebaeudeSeiteGaben(7);
        var gaben = ((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ProjektGaben)])(
            new GebaeudeProjektZeile { IdZ = idG, Name = "Bürohaus", HatProjektkopie = true })!;
        var weg = (RaumnutzungWeg)gaben[nameof(GebaeudeKatalogDialog.Raumnutzung)];
        Assert.True(weg.MitKatalog);

        long kategorie = weg.KategorieAnlegen!("Büro", "", "").Id;
        long profil = weg.ProfilAnlegen!(new RaumnutzungProfilDaten { IdKategorie = kategorie, Bezeichner = "Neues Profil" }).Id;
        RaumnutzungProfilDaten stand = weg.Profile!(kategorie).Single();
        stand.Bezeichner = "Großraumbüro";
        stand.HeizSoll = 21;
        stand.LuftEinheit = RaumnutzungLuftEinheit.JeFlaeche;
        stand.Aussenluft = 4;
        Assert.True(weg.ProfilAendern!(stand).Ok);
        // Die Kopie trägt die Werte und einen freien Namen; derselbe Name in der Kategorie wird abgewiesen.
        long kopie = weg.ProfilDuplizieren!(profil, null, "Großraumbüro").Id;
        var profile = weg.Profile(kategorie);
        Assert.Equal(("Großraumbüro 2", 21.0, RaumnutzungLuftEinheit.JeFlaeche), (profile.Single(p => p.Id == kopie).Bezeichner,
            profile.Single(p => p.Id == kopie).HeizSoll!.Value, profile.Single(p => p.Id == kopie).LuftEinheit));
        var gleich = profile.Single(p => p.Id == kopie).Kopie();
        gleich.Bezeichner = "großraumbüro";
        Assert.False(weg.ProfilAendern(gleich).Ok);

        // Eine neue Zeile steht zuerst ohne Profil, dann wird ihr das Profil gewählt.
        Assert.True(weg.ZuordnungSetzen!(RaumnutzungZuordnungsart.Raumname, "Büro 1", null).Ok);
        var zeile = weg.Zuordnungen!().Single(z => z.Art == RaumnutzungZuordnungsart.Raumname);
        Assert.Null(zeile.IdProfil);
        Assert.True(weg.ZuordnungSetzen(zeile.Art, zeile.Schluessel, kopie).Ok);
        Assert.Equal(("Büro 1", (long?)kopie), weg.Zuordnungen().Where(z => z.Art == RaumnutzungZuordnungsart.Raumname).Select(z => (z.Schluessel, z.IdProfil)).Single());
        Assert.Equal((1, 0), (weg.ZuordnungenAuf!(kopie), weg.ZuordnungenAuf(profil)));

        // Das Löschen des Profils nimmt seine Zuordnung mit; die Kopie der Kategorie trägt eigene Profile.
        Assert.True(weg.ProfilLoeschen!(kopie).Ok);
        Assert.Empty(weg.Zuordnungen().Where(z => z.Art == RaumnutzungZuordnungsart.Raumname));
        long zweite = weg.KategorieDuplizieren!(kategorie, "Büro").Id;
        Assert.Equal(["Büro", "Büro 2"], weg.Kategorien!().Select(k => k.Bezeichner));
        Assert.Equal("Großraumbüro", weg.Profile(zweite).Single().Bezeichner);
        Assert.True(weg.KategorieLoeschen!(zweite).Ok);
        Assert.Equal(1L, Convert.ToInt64(Skalar("SELECT COUNT(*) FROM \"Tab_Raumnutzungsprofil\"")));
    }
    private sealed class Dateiwahl(string pfad) : IDateidienst
    {
        public string DateiOeffnen(string titel, string filter, string startordner) => pfad;
        public Task<string> Oeffnen(string titel, string filter) => Task.FromResult(pfad);
        public Task<string> Speichern(string titel, string filter, string vorschlag) => Task.FromResult(pfad);
        public Task<string> OrdnerWaehlen(string titel) => Task.FromResult(pfad);
    }

    [Fact]
    public async Task Normwerte_der_DIN_Kategorie_werden_eingelesen_gezaehlt_und_entfernt()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Bürohaus')");
        int idG = Convert.ToInt32(Skalar("INSERT INTO \"Tab_Gebaeude\" (\"ID_Projekt\", \"Gebaeudename\") VALUES (7, 'Bürohaus') RETURNING \"ID\""));
        var seite = new ProjektDatenquelle().GebaeudeSeiteGaben(7);
        var weg = (RaumnutzungWeg)((Func<GebaeudeProjektZeile, IReadOnlyDictionary<string, object>?>)seite[nameof(GebaeudeDialog.ProjektGaben)])(
            new GebaeudeProjektZeile { IdZ = idG, Name = "Bürohaus", HatProjektkopie = true })![nameof(GebaeudeKatalogDialog.Raumnutzung)];
        // Die neue Datenbank führt die Kategorie DIN/TS 18599-10 mit den 45 Profilen der Saat; das Einzelbüro heizt auf 21 °C.
        RaumnutzungKategorieDaten din = weg.Kategorien!().Single(k => k.IstNorm);
        Assert.Equal((45, 21.0), (weg.Profile!(din.Id).Count, weg.Profile(din.Id).Single(p => p.Nummer == "1").HeizSoll!.Value));

        string datei = Path.Combine(db.Ordner, "Normwerte.csv");
        File.WriteAllText(datei, "Nummer;Bezeichner;Heiz_Soll;Kuehl_Soll\n01;Einzelbüro;19,5;25\n99;Unbekannt;20;\n2;Gruppenbüro;;\n");
        var vorher = Dienste.Datei;
        Dienste.Datei = new Dateiwahl(datei);
        try
        {
            NormwerteVorschau v = await weg.Normwerte!.Laden(NormwerteQuelle.Csv);
            NormwerteTreffer t = Assert.Single(v.Treffer);
            Assert.Equal(("1", true, false), (t.Nummer, t.HatWerte, t.Eingelesen));
            // Nur die Spalten der Datei weichen ab, die übrigen behält das Profil.
            Assert.Equal(new[] { "Heiz_Soll", "Kuehl_Soll" }, t.Abweichungen);
            Assert.Equal(("99 Unbekannt", "2 Gruppenbüro"), (Assert.Single(v.Unbekannt), Assert.Single(v.OhneWerte)));
            // Ohne Haken bleibt das Profil mit Werten unverändert, mit Haken trägt es die Werte der Datei.
            Assert.True(weg.Normwerte.Einlesen(false).Ok);
            Assert.Equal(0, weg.Normwerte.Eingelesene());
            Assert.True(weg.Normwerte.Einlesen(true).Ok);
        }
        finally { Dienste.Datei = vorher; }
        Assert.Equal(1, weg.Normwerte.Eingelesene());
        RaumnutzungProfilDaten buero = weg.Profile(din.Id).Single(p => p.Nummer == "1");
        // Das Dezimalkomma gilt; Nutzungszeit und Wärme je Person der Saat bleiben.
        Assert.Equal((19.5, "Normwerte.csv", 7, 70.0), (buero.HeizSoll!.Value, buero.WerteQuelle, buero.NutzungVon, buero.PersonenWaerme));

        Assert.True(weg.Normwerte.Entfernen().Ok);
        Assert.Equal(0, weg.Normwerte.Eingelesene());
        buero = weg.Profile(din.Id).Single(p => p.Nummer == "1");
        Assert.Equal((21.0, (string?)null), (buero.HeizSoll!.Value, buero.WerteQuelle));
    }
}
