using EPOS.UI.Seiten.Assistent;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Gaben des Projektassistenten: die Neuanlage schreibt den Projektkopf als neue Zeile in
/// Tab_Projekt, ein weiteres Speichern ändert dieselbe Zeile; ein Verstoß gegen die Kopfregeln
/// kommt als Meldung zurück und schreibt nichts. Nach der Neuanlage ist die Gebäudeseite offen.
/// </summary>
[Collection("Datenbank")]
public class ProjektDatenquelleAssistentGabenTests
{
    [Fact]
    public void Neuanlage_legt_das_Projekt_einmal_an_und_aendert_es_beim_zweiten_Speichern()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Klimaregion_STAMM\" (\"ID_Klimaregion\", \"Name\") VALUES (3, 'Potsdam')");
        var gaben = new ProjektDatenquelle().AssistentGaben(0, 0);
        Assert.NotNull(gaben);
        var seiteGaben = (Func<int, IReadOnlyDictionary<string, object>>)gaben!["SeiteGaben"]!;
        var speichern = (Func<(string, string)?>)gaben["Speichern"]!;
        var geaendert = (Func<bool>)gaben["HatAenderungen"]!;
        Assert.Null(seiteGaben(2));
        var kopf = seiteGaben(1);
        Assert.Equal(new[] { (3, "Potsdam") }, ((IReadOnlyList<(int Id, string Name)>)kopf["Klimaregionen"]).ToArray());
        var daten = (ProjektKopfDaten)kopf["Daten"];
        Assert.False(geaendert());

        // Ohne Klimaregion meldet Speichern den Hinweis der Seite und legt nichts an.
        daten.Name = " Schule Nord ";
        Assert.True(geaendert());
        var meldung = speichern();
        Assert.NotNull(meldung);
        Assert.Equal("Bitte eine Klimaregion wählen.", meldung!.Value.Item1);
        Assert.Empty(new ProjektDatenquelle().Projekte());

        daten.IdKlimaregion = 3;
        daten.Bearbeiter = "Meier";
        Assert.Null(speichern());
        Assert.False(geaendert());
        var zeile = Assert.Single(new ProjektDatenquelle().Projekte());
        Assert.Equal("Schule Nord", zeile.Name);
        // Die neue Id gilt sofort: die Gebäudeseite ist offen und hat Gaben.
        Assert.True(((Func<int, bool>)gaben["SeiteAktiv"]!)(2));
        Assert.NotNull(seiteGaben(2));

        // Das zweite Speichern ändert dieselbe Zeile; der eigene Name gilt nicht als vergeben.
        daten = (ProjektKopfDaten)seiteGaben(1)["Daten"];
        daten.Beschreibung = "Sanierung";
        Assert.Null(speichern());
        Assert.Equal(zeile.Id, Assert.Single(new ProjektDatenquelle().Projekte()).Id);
        var gelesen = ProjektDatenquelle.Kopffelder("Schule Nord")!;
        Assert.Equal(("Sanierung", "Meier", 3), (gelesen.Beschreibung, gelesen.Bearbeiter, gelesen.IdKlimaregion));
    }
}
