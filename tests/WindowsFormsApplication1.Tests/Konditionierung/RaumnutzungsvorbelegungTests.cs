/*
 * Checks how a preset resolver maps plan codes, identifiers, free texts and DIN numbers onto
 * catalogue profiles. Most cases use a resolver built from four profiles and three mapping rows;
 * one case reads it from a test database. Texts that match nothing become profiles marked as not
 * in the catalogue. The default instance has no catalogue and falls back to seed names.
 */
using Xunit;
using P = WindowsFormsApplication1.Raumnutzungsvorbelegung.Katalogprofil;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class RaumnutzungsvorbelegungTests
{
    /// <summary>
    /// The catalogue holds ids 5 to 8 with numbers "1", "08", none and "22.1". The class mapping
    /// points at id 99, which is not in the catalogue.
    /// </summary>
    private static Raumnutzungsvorbelegung Vorbelegung() => new(
        new[] { new P(5, "1", "Einzelbüro"), new P(6, "08", "Klassenzimmer"), new P(7, null, "Wohngebäude – Mehrfamilienhaus"), new P(8, "22.1", "Halle") },
        new[] { ("HOTTCAD_RAUMTYP", "buero", 5L), (Raumnutzungsvorbelegung.ART_KENNUNG, "SCHULE", 6L), (Raumnutzungsvorbelegung.ART_KLASSE, "X", 99L) });

    [Fact]
    public void Codes_Kennungen_und_Texte_loesen_auf_Katalogprofile_auf()
    {
        var v = Vorbelegung();
        // Mapping keys match regardless of surrounding spaces and case.
        Assert.Equal(new Planprofil(5, "Einzelbüro"), v.Aufloesen("HOTTCAD_RAUMTYP", " Buero "));
        // Class X maps to id 99, which is not in the catalogue, so nothing resolves.
        Assert.Null(v.AusKlasse("X"));
        // SCHULE resolves through its mapping row, while "einzelbüro" falls back to the catalogue
        // name, ignoring case.
        Assert.Equal((6L, 5L), (v.AusKennung("SCHULE")!.Id!.Value, v.AusKennung("einzelbüro")!.Id!.Value));
        Assert.Null(v.AusKennung("WOHNEN"));
        // A leading "#" addresses a catalogue id directly.
        Assert.Equal(6L, v.AusText("#6")!.Id);
        Assert.Equal(6L, v.AusText(" klassenzimmer")!.Id);
        // An unknown id keeps the typed text as its name, has no id and is marked as not in the
        // catalogue.
        Assert.Equal(new Planprofil(null, "#99", true), v.AusText("#99"));
        Assert.True(v.AusText("Foyer")!.NichtImKatalog);
        Assert.Null(v.AusText(" "));
    }

    [Fact]
    public void Din_Nummern_treffen_Katalog_Wohnprofil_oder_Saat_und_das_naechste_Profil()
    {
        var v = Vorbelegung();
        // DIN 8 finds the catalogue number "08" despite the leading zero.
        Assert.Equal(6L, v.AusDinKatalog(8)!.Id);
        Assert.Null(v.AusDinKatalog(2));
        Assert.Equal(7L, v.DinTreffer(Raumprofilschluessel.PROJEKTDATEI_MFH)!.Id);
        // DIN 2 is not catalogued, so the seed name is returned, marked as not in the catalogue.
        Assert.Equal(new Planprofil(null, "Gruppenbüro (zwei bis sechs Arbeitsplätze)", true), v.DinTreffer(2));
        Assert.Null(v.AusDinNummer(999));
        Assert.True(Raumnutzungsvorbelegung.Vorgabe.AusDinNummer(1)!.NichtImKatalog);
        // Both answers are the closest catalogued DIN number: 6 is 2 from 8 but 5 from 1, and 4 is
        // 3 from 1 but 4 from 8.
        Assert.Equal((6L, 5L), (v.NaechstesDinProfil(6)!.Id!.Value, v.NaechstesDinProfil(4)!.Id!.Value));
        Assert.Null(Raumnutzungsvorbelegung.Vorgabe.NaechstesDinProfil(4));
        // "#6" gives 8 from "08", while id 8 carries "22.1" and yields no number.
        Assert.Equal((8, 1, (int?)null), (v.DinNummer("#6"), v.DinNummer("Einzelbüro"), v.DinNummer("#8")));
        // The key of a profile and back.
        Assert.Equal("8", Raumprofilschluessel.AusProfil(v, new Planprofil(6, "Klassenzimmer")));
        Assert.Equal(7L, Raumprofilschluessel.Profil(v, "MFH")!.Id);
    }

    [Fact]
    public void Lesen_nimmt_Katalog_und_Zuordnungen_aus_der_Datenbank()
    {
        using var db = new TestDatenbank();
        // Before the schema exists, reading returns the shared default instance itself.
        Assert.Same(Raumnutzungsvorbelegung.Vorgabe, Raumnutzungsvorbelegung.Lesen());
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumnutzungsprofil\" (\"ID\", \"Nummer\", \"Bezeichner\") VALUES (3, '4', 'Besprechung')");
        // Class C has a NULL profile, so it resolves to null.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Raumnutzungszuordnung\" (\"Art\", \"Schluessel\", \"ID_Profil\") VALUES ('NUTZUNGSKLASSE', 'B', 3), ('NUTZUNGSKLASSE', 'C', NULL)");

        var v = Raumnutzungsvorbelegung.Lesen();
        Assert.True(v.MitKatalog);
        Assert.Equal(new Planprofil(3, "Besprechung"), v.AusKlasse("b"));
        Assert.Null(v.AusKlasse("C"));
        Assert.Equal(3L, v.AusDinKatalog(4)!.Id);
    }
}
