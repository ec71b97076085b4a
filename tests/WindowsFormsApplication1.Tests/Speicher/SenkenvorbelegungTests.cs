/*
 * Tests how heat sinks are pre-filled from a project's demand. KanaeleMitBedarf reads four demand
 * flags per project from its demand tables, and Ableiten turns such flags into sink entries made
 * of a target and a demand kind. IstWaermeerzeuger classifies plant types, and
 * KlassenSet.Verwendung derives a buffer's usage from its class flags. Only the second test needs
 * the database.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Vorbelegung der Waermesenken aus dem Projektbedarf und die abgeleitete Verwendung eines Puffers.</summary>
[Collection("Datenbank")]
public class SenkenvorbelegungTests
{
    [Fact]
    public void Vorlagen_Waermeerzeuger_und_Verwendung_folgen_den_Kanaelen()
    {
        // The flags run in the order heating, hot water, process heat, cold, as the database test
        // shows. Heating with hot water gives one heating circuit entry of kind 'Beides', and
        // process heat gives an entry with an empty kind.
        Assert.Equal(new[] { "Heizkreis|Beides", "Prozesswaerme|" },
            Senkenvorbelegung.Ableiten(new[] { true, true, true, false }).Select(s => s.Ziel + "|" + s.Bedarfsart));
        // Hot water alone gives kind 'Warmwasser', and the cold flag adds no entry.
        Assert.Equal(new[] { "Heizkreis|Warmwasser" },
            Senkenvorbelegung.Ableiten(new[] { false, true, false, true }).Select(s => s.Ziel + "|" + s.Bedarfsart));
        Assert.Equal("Heizung", Senkenvorbelegung.Ableiten(new[] { true, false, false }).Single().Bedarfsart);
        // A two-flag array yields nothing, even though both of its flags are set.
        Assert.Empty(Senkenvorbelegung.Ableiten(new[] { true, true }));

        Assert.True(Senkenvorbelegung.IstWaermeerzeuger(1) && Senkenvorbelegung.IstWaermeerzeuger(10));
        Assert.False(Senkenvorbelegung.IstWaermeerzeuger(3) || Senkenvorbelegung.IstWaermeerzeuger(12) || Senkenvorbelegung.IstWaermeerzeuger(13));

        // A set with only the fourth flag maps to 'Kaelte' and the first two together to 'Kombi'.
        // The second and third together map to 'Brauchwasser', and the third alone still maps to
        // 'Heizung'.
        Assert.Equal(new[] { "Kaelte", "Kombi", "Brauchwasser", "Heizung" }, new[]
        {
            new PufferSpCtrl.KlassenSet(false, false, false, true).Verwendung,
            new PufferSpCtrl.KlassenSet(true, true, false).Verwendung,
            new PufferSpCtrl.KlassenSet(false, true, true).Verwendung,
            new PufferSpCtrl.KlassenSet(false, false, true).Verwendung
        });
    }

    [Fact]
    public void Kanaele_mit_Bedarf_kommen_aus_den_Bedarfstabellen_des_Projekts()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Kaelte_Art decides how a heat load row is read: NULL, as for project 2, counts as
        // heating demand.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_ProjektWaermebedarf\" (\"ID_Projekt\", \"Kaelte_Art\") VALUES (1, 'PROZESS'), (2, NULL)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Brauchwasser\" (\"ID_Projekt\") VALUES (1)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Prozesswaerme\" (\"ID_Projekt\") VALUES (2)");

        // Project 1: the heat load row is a cold row, so heating stays off; its process cold counts.
        Assert.Equal(new[] { false, true, false, true }, Senkenvorbelegung.KanaeleMitBedarf(1));
        // Project 2 gets heating from its heat load row and process heat from
        // Z_Projekt_Prozesswaerme.
        Assert.Equal(new[] { true, false, true, false }, Senkenvorbelegung.KanaeleMitBedarf(2));
        // A project without rows still gets four flags, all false.
        Assert.Equal(new bool[4], Senkenvorbelegung.KanaeleMitBedarf(0));
    }
}
