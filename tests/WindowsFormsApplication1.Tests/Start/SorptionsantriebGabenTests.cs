/*
 * Checks the sorption drive validations that the Sorption entry of a chiller installation's Gaben
 * provides for project 7. The test seeds energy carriers and project settings. It also adds a °C
 * profile and two editable devices copied from the delivered 100 kW unit. It creates one
 * installation per device through Anlegen and reads them back through Anlagen. It then passes them
 * to the DirektMeldung, Nh3Meldung, PufferPruefung, Profile and AbwaermeMeldung delegates. The
 * installation objects are changed in memory between calls, so each assertion depends on the
 * fields set just before it.
 */
using EPOS.UI.Dialoge.Erzeuger;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Prüfungen des Sorptionsantriebs einer Kältemaschinen-Anlage über die Gabe <c>Sorption</c>
/// der Anlage: direkter Antrieb, NH3-Hinweise, Puffer und Abwärmeprofil.
/// </summary>
[Collection("Datenbank")]
public class SorptionsantriebGabenTests
{
    /// <summary>Ein eigener Katalogsatz als Abschrift des ausgelieferten 100-kW-Geräts mit geänderten Sorptionswerten.</summary>
    private static void Geraet(int id, string name, string aenderung)
    {
        // Copies type, kind, rated capacity and recooling from the delivered row found by name
        // into a new row with the given ID and name and ReadOnly 0. The two ? parameters bind in
        // order: ID, then name.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltemaschine_STAMM\" (\"ID\", \"Bezeichner\", \"Geraeteart\", \"Typ\", \"Nennkaelteleistung_kW\", \"Rueckkuehlart\", \"ReadOnly\") "
            + "SELECT ?, ?, \"Geraeteart\", \"Typ\", \"Nennkaelteleistung_kW\", \"Rueckkuehlart\", 0 FROM \"Tab_Kaeltemaschine_STAMM\" WHERE \"Bezeichner\" = 'Sorption LiBr einstufig 100 kW'",
            new DbParam("?", id), new DbParam("?", name));
        // Base sorption values: two-stage LiBr with DIREKT as drive medium and heat ratio 1.1,
        // which makes device 500 a direct-drive unit.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltemaschine_Sorption_STAMM\" (\"ID_Kaeltemaschine\", \"Sorption_Bauart\", \"Antriebsmedium\", \"Nenn_Waermeverhaeltnis\", "
            + "\"Nenn_Antrieb_C\", \"Nenn_Kuehlwasser_C\", \"Nenn_Kaltwasser_C\", \"Antrieb_Min_C\", \"Antrieb_Max_C\", \"Kuehlwasser_Min_C\", \"Kuehlwasser_Max_C\", \"Kennlinie_Herkunft\", \"ReadOnly\") "
            + "VALUES (?, 'LIBR_ZWEISTUFIG', 'DIREKT', 1.1, 150, 27, 7, 120, 180, 20, 40, 'TYPKENNFELD', 0)", new DbParam("?", id));
        // The change is a SET fragment, such as the NH3 one below; an empty text keeps the base
        // values.
        if (aenderung.Length > 0) DataRepository.ExecuteNonQuery("UPDATE \"Tab_Kaeltemaschine_Sorption_STAMM\" SET " + aenderung + " WHERE \"ID_Kaeltemaschine\" = ?", new DbParam("?", id));
    }

    [Fact]
    public void Die_Pruefungen_des_Sorptionsantriebs_melden_am_Satz_der_Maske()
    {
        using var db = new TestDatenbank();
        // The delivered device that Geraet copies must exist once the schema is migrated.
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (7, 'Klinik')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_carrier\" (\"id\", \"name\") VALUES (903, 'Erdgas'), (905, 'Fernwärme')");
        // Both carriers are assigned to project 7, but only 903 is later offered as a fuel
        // carrier.
        DataRepository.ExecuteNonQuery("INSERT INTO \"energy_project_settings\" (\"ID_Projekt\", \"ID_Energieträger\") VALUES (7, 903), (7, 905)");
        Geraet(500, "Direkt 100", "");
        // Device 501 becomes an ammonia-water unit driven by heating water, with chilled water at
        // -12 °C, below the -10 °C limit that the NH3 check reports.
        Geraet(501, "NH3 100", "\"Sorption_Bauart\" = 'NH3_WASSER', \"Antriebsmedium\" = 'HEIZWASSER', \"Nenn_Kaltwasser_C\" = -12, \"Nenn_Waermeverhaeltnis\" = 0.5");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Quellprofil\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Einheit\") VALUES (31, 7, 'Rücklauf Prozess', '°C')");
        var gaben = new ProjektDatenquelle().KaeltemaschineAnlageGaben(7)!;
        // Anlegen takes a catalogue ID and a label; the int it returns is not used here.
        var anlegen = (Func<int, string, int>)gaben[nameof(KaeltemaschineAnlageDialog.Anlegen)]!;
        anlegen(500, "Direkt");
        anlegen(501, "Ammoniak");
        var anlagen = ((Func<IReadOnlyList<KaeltemaschineAnlageDaten>>)gaben[nameof(KaeltemaschineAnlageDialog.Anlagen)]!)();
        KaeltemaschineAnlageDaten direkt = anlagen.Single(a => a.Bezeichner == "Direkt"), nh3 = anlagen.Single(a => a.Bezeichner == "Ammoniak");
        // The Sorption delegate is called once; its delegates then judge whatever state the
        // installation objects hold at each call.
        SorptionAnlageGaben sorption = ((Func<SorptionAnlageGaben>)gaben[nameof(KaeltemaschineAnlageDialog.Sorption)]!)();

        // Direkter Antrieb: ohne Brennstoff der Befund, mit Erdgas keiner; ein Vorlauf wirkt dort nicht.
        Assert.True(direkt.SorptionDirekt);
        // Only carrier 903 counts as fuel, even though 905 is also assigned to the project.
        Assert.Equal(new[] { 903 }, sorption.BrennstoffTraeger);
        direkt.SorptionWeg = 0;
        // With SorptionWeg 0 and no carrier, the first tuple slot holds the fuel error and the
        // second holds no hint.
        Assert.Equal((Resource.SOK_MSG_DIREKT_BRENNSTOFF, (string?)null), sorption.DirektMeldung!(direkt));
        direkt.SorptionTraegerId = 903;
        // Setting carrier 903 clears both slots.
        Assert.Equal(((string?)null, (string?)null), sorption.DirektMeldung!(direkt));
        direkt.SorptionVorlauf = 90;
        // A supply temperature on a direct drive yields only the hint in the second slot, not an
        // error.
        Assert.Equal(((string?)null, Resource.SOK_HINWEIS_DIREKT_ANLAGE), sorption.DirektMeldung!(direkt));

        // NH3: Sole unter -10 °C und kein Hilfsstrom.
        Assert.False(nh3.SorptionDirekt);
        // The NH3 device yields exactly one non-empty message; the direct device yields none.
        Assert.NotEmpty(Assert.Single(sorption.Nh3Meldung!(nh3)));
        Assert.Empty(sorption.Nh3Meldung!(direkt));

        // Ein Puffer ohne Sorptionsnutzung und ein Temperaturprofil als Abwärme werden gemeldet.
        nh3.SorptionPufferId = 77;
        // Buffer 77 is set without sorption use, which yields the buffer message.
        Assert.Equal(Resource.SOK_MSG_PUFFER_OHNE_NUTZUNG, sorption.PufferPruefung!(nh3));
        Assert.Empty(sorption.Profile!(true));
        // With true, Profile returns nothing on this data; with false, it returns the seeded
        // profile 31.
        Assert.Equal(new[] { (31, "Rücklauf Prozess") }, sorption.Profile!(false));
        nh3.SorptionAbwaermeProfilId = 31;
        // Choosing that temperature profile as waste heat sets a message in Item1, and clearing
        // the choice removes it.
        Assert.NotNull(sorption.AbwaermeMeldung!(nh3).Item1);
        nh3.SorptionAbwaermeProfilId = null;
        Assert.Null(sorption.AbwaermeMeldung!(nh3).Item1);
    }
}
