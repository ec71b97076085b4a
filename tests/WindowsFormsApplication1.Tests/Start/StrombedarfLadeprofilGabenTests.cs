/*
 * Drives the electricity demand gifts of project 1 in their charging-profile view, each test on a
 * fresh database. The catalogue is filtered down to records with a charging profile, and a
 * template is taken into the project. Its profile is edited so the assignment sum is recomputed,
 * and a new consumer is created from a template. A shared copy is split off, the simulation is
 * opened, and an assignment's calendar and holiday building are validated, stored and fed into the
 * profile preview. Projekt() migrates and seeds projects 1 and 2, so it must run inside a
 * TestDatenbank scope. The static Navigationsziel.Aktuell is swapped for a recording target and
 * restored.
 */
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Strombedarf des Projekts in der Ladeprofil-Sicht (Kachel Form_Stromverbraucher): die Ladevorlagen des
/// Schritts 385 im Katalog, die Katalogauswahl, das Aufnehmen mit Ladeprofil, die Ladeprofileingabe der
/// Projektkopie, das Abtrennen einer geteilten Kopie, die Simulation und die Gebäudeferien der Zuordnungen.
/// </summary>
[Collection("Datenbank")]
public class StrombedarfLadeprofilGabenTests
{
    /// <summary>
    /// Converts the scalar to double, so counts, ids and sums compare as numbers.
    /// </summary>
    private static double Zahl(string sql) => Convert.ToDouble(DataRepository.ExecuteScalar(sql));

    /// <summary>
    /// Migrates, seeds project 1 and a second project 2, and returns the demand gifts of project 1.
    /// </summary>
    private static IReadOnlyDictionary<string, object> Projekt()
    {
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (1, 'Ladehof'), (2, 'Nachbar')");
        return new ProjektDatenquelle().StrombedarfGaben(1)!;
    }

    /// <summary>
    /// Navigation target that records each opened mask as its name plus its arguments joined by
    /// semicolons, and always reports success.
    /// </summary>
    private sealed class Ziel : INavigationsZiel
    {
        public List<string> Geoeffnet { get; } = new();
        public bool OeffneMaske(string maske, params object[] argumente) { Geoeffnet.Add(maske + " " + string.Join(";", argumente)); return true; }
        public void Auffrischen() { }
    }

    [Fact]
    public void Ladevorlage_kommt_mit_ihrem_Ladeprofil_ins_Projekt_und_die_Eingabe_rechnet_die_Summe_neu()
    {
        using var db = new TestDatenbank();
        var gaben = Projekt();
        // A writable consumer without a charging profile, which the filtered catalogue must leave
        // out.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromverbraucher_STAMM\" (\"Bezeichner\", \"ReadOnly\") VALUES ('Pumpe', 0)");
        Assert.Equal(Stromsicht.Ladeprofil, gaben[nameof(BedarfsProfileDialog.Stromsicht)]);

        // Der Katalog zeigt nur die Sätze mit Ladeprofil: die vier Vorlagen des Schritts 385, nicht die Pumpe.
        ((Action)gaben[nameof(BedarfsProfileDialog.KatalogauswahlAuffrischen)])();
        // The predicate handed out by the gifts is applied to the full catalogue list; the names
        // come out in the asserted order.
        var auswahl = (Func<Katalogfilterzeile, bool>)gaben[nameof(BedarfsProfileDialog.Katalogauswahl)];
        var katalog = ((Func<IReadOnlyList<Katalogfilterzeile>>)gaben[nameof(BedarfsProfileDialog.Katalogzeilen)])().Where(auswahl).Select(k => k.Bezeichner);
        Assert.Equal(new[] { "Dienstwagen Tagbetrieb", "Flotte Nachtladen", "Mitarbeiterparkplatz", "Pendler Wohnhaus" }, katalog);

        // The template enters the project as a charging-profile consumer with a positive sum, and
        // its single assignment row holds the same sum to nine places.
        var zeile = ((Func<string, BedarfsProfilZeile>)gaben[nameof(BedarfsProfileDialog.Aufnehmen)])("Pendler Wohnhaus");
        Assert.True(zeile.Ladeprofil);
        Assert.True(zeile.Summe > 0);
        Assert.Equal(zeile.Summe, Zahl("SELECT \"Summe\" FROM \"Z_Projekt_Stromverbraucher\""), 9);

        // Zwei Fahrzeuge statt einem: die Summe der Zuordnung verdoppelt sich.
        var blatt = ((Func<int, IReadOnlyDictionary<string, object?>>)gaben[nameof(BedarfsProfileDialog.LadeprofilGaben)])(zeile.IdStamm);
        var satz = ((Func<int, LadeprofilSatz>)blatt[nameof(LadeprofilDialog.Oeffnen)]!)(zeile.IdStamm);
        // The template copy opens as a project record, not a catalogue record.
        Assert.Equal(("Pendler Wohnhaus", false), (satz.Bezeichnung, satz.Katalog));
        satz.Anzahl = 2;
        Assert.True(((Func<LadeprofilSatz, Ladespeicherdaten>)blatt[nameof(LadeprofilDialog.Speichern)]!)(satz).Ok);
        // Re-read by stem id, the assignment keeps the same IdZ, so saving updated the existing
        // assignment instead of adding one.
        var neu = ((Func<int, BedarfsProfilZeile?>)gaben[nameof(BedarfsProfileDialog.LadeprofilProjektzeile)])(zeile.IdStamm)!;
        Assert.Equal(zeile.IdZ, neu.IdZ);
        Assert.Equal(2 * zeile.Summe, neu.Summe, 9);

        // Ohne Stammnummer legt die Eingabe einen neuen Stromverbraucher mit Ladeprofil im Projekt an.
        var leer = ((Func<int, IReadOnlyDictionary<string, object?>>)gaben[nameof(BedarfsProfileDialog.LadeprofilGaben)])(0);
        // The template Pendler Wohnhaus is taken via Kopie and renamed before saving under stem 0.
        var vorlage = ((Func<IReadOnlyList<LadeVorlage>>)leer[nameof(LadeprofilDialog.Vorlagen)]!)().Single(v => v.Name == "Pendler Wohnhaus").Satz.Kopie();
        vorlage.Bezeichnung = "Hoflader";
        // Saving without a stem returns the id of the newly created consumer, which must appear in
        // the project and count as a charging profile.
        var angelegt = ((Func<LadeprofilSatz, Ladespeicherdaten>)leer[nameof(LadeprofilDialog.Speichern)]!)(vorlage);
        Assert.True(angelegt.Ok);
        Assert.Equal(("Hoflader", true), (((Func<int, BedarfsProfilZeile?>)gaben[nameof(BedarfsProfileDialog.LadeprofilProjektzeile)])(angelegt.IdStromverbraucher)!.Name, LadeprofilCtrl.IstLadeprofil(angelegt.IdStromverbraucher, false)));

        // Die Eigenverbrauchssimulation öffnet den Lauf der Simulation.
        var ziel = new Ziel();
        var vorher = Navigationsziel.Aktuell;
        // Installed only around the call; the finally puts the previous target back even if the
        // call throws.
        Navigationsziel.Aktuell = ziel;
        try { ((Action)gaben[nameof(BedarfsProfileDialog.SimulationOeffnen)])(); }
        finally { Navigationsziel.Aktuell = vorher; }
        // Exactly one mask was opened: SIMULATION with the argument schritt=2.
        Assert.Equal(new[] { "SIMULATION schritt=2" }, ziel.Geoeffnet);
    }

    [Fact]
    public void Speichern_an_einer_geteilten_Kopie_trennt_sie_ab_und_die_andere_Zuordnung_bleibt()
    {
        using var db = new TestDatenbank();
        var gaben = Projekt();
        var zeile = ((Func<string, BedarfsProfilZeile>)gaben[nameof(BedarfsProfileDialog.Aufnehmen)])("Pendler Wohnhaus");
        // A second assignment of project 1 to the same consumer makes the copy shared.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Stromverbraucher\" (\"ID_Projekt\", \"ID_Stromverbraucher\", \"Summe\") VALUES (1, " + zeile.IdStamm + ", 1)");

        // Returns the id of a new consumer above the old one.
        int neu = ((Func<BedarfsProfilZeile, int>)gaben[nameof(BedarfsProfileDialog.KopieAbtrennen)])(zeile);
        Assert.True(neu > zeile.IdStamm);
        // The row's own assignment IdZ now points to the new consumer.
        Assert.Equal(neu, (int)Zahl("SELECT \"ID_Stromverbraucher\" FROM \"Z_Projekt_Stromverbraucher\" WHERE \"ID\" = " + zeile.IdZ));
        // The other assignment keeps the old id, which is now counted once.
        Assert.Equal(1, Zahl("SELECT COUNT(*) FROM \"Z_Projekt_Stromverbraucher\" WHERE \"ID_Stromverbraucher\" = " + zeile.IdStamm));
        // The split-off copy is still a charging profile.
        Assert.True(LadeprofilCtrl.IstLadeprofil(neu, false));
    }

    [Fact]
    public void Gebaeudeferien_gelten_nur_mit_Kalender_und_eigenem_Gebaeude_und_Speichern_schreibt_sie()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (1, 'Ladehof'), (2, 'Nachbar')");
        // Building 7 belongs to project 1 and building 8 to project 2, so only 7 may serve as
        // holiday building.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Gebaeude\" (\"ID\", \"ID_Projekt\", \"Gebaeudename\") VALUES (7, 1, 'Halle Nord'), (8, 2, 'Fremdbau')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Betriebskalender\" (\"ID\", \"Bezeichner\") VALUES (4, 'Büro')");
        // A plain consumer with one monthly value, used as the assignment that receives calendar
        // and building.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Stromverbraucher_STAMM\" (\"Bezeichner\", \"Monat_1\", \"ReadOnly\") VALUES ('Pumpe', 1, 0)");
        var gaben = new ProjektDatenquelle().StrombedarfGaben(1)!;
        // The record compares by value, so the single offered entry must match id, name and the
        // third field 0.
        Assert.Equal(new[] { new FeriengebaeudeEintrag(7, "Halle Nord", 0) }, (IReadOnlyList<FeriengebaeudeEintrag>)gaben[nameof(BedarfsProfileDialog.FerienGebaeude)]);

        var pruefen = (Func<int?, int?, string>)gaben[nameof(BedarfsProfileDialog.GebaeudeferienPruefen)];
        // Without a calendar the message is the no-calendar text; calendar 4 with project 2's
        // building 8 gives the foreign text; calendar and own building give an empty string.
        Assert.Equal(MyResource.Resource.BKAL_MSG_GEBFERIEN_OHNE_KALENDER, pruefen(null, 7));
        Assert.Equal(MyResource.Resource.BKAL_MSG_GEBFERIEN_FREMD, pruefen(4, 8));
        Assert.Equal("", pruefen(4, 7));

        // Speichern saves from this list, so the taken-up row is added before calendar 4 and
        // building 7 are set.
        var zeilen = (List<BedarfsProfilZeile>)gaben[nameof(BedarfsProfileDialog.Zeilen)];
        var zeile = ((Func<string, BedarfsProfilZeile>)gaben[nameof(BedarfsProfileDialog.Aufnehmen)])("Pumpe");
        zeilen.Add(zeile);
        (zeile.KalenderId, zeile.GebaeudeFerienId) = (4, 7);
        // An empty string means saved without a message; new gifts then read both values back from
        // the database.
        Assert.Equal("", ((Func<string>)gaben[nameof(BedarfsProfileDialog.Speichern)])());
        var wieder = ((List<BedarfsProfilZeile>)new ProjektDatenquelle().StrombedarfGaben(1)![nameof(BedarfsProfileDialog.Zeilen)]).Single();
        Assert.Equal((4, 7), (wieder.KalenderId, wieder.GebaeudeFerienId));
    }

    /// <summary>
    /// Der Kalender, den die Zuordnung in der Liste bekommt, steht im Reiter Kalender der Ladeprofileingabe
    /// (bisher „ohne Kalender“), und seine Feiertage wie Sonntag nehmen der Vorschau die Ladetage.
    /// </summary>
    [Fact]
    public void Der_Kalender_der_Zuordnung_steht_in_der_Ladeprofileingabe_und_seine_Feiertage_laden_nicht()
    {
        using var db = new TestDatenbank();
        var gaben = Projekt();
        // Calendar 4 for BY with FeiertagWieSonntag set, so its public holidays count as Sundays.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Betriebskalender\" (\"ID\", \"Bezeichner\", \"Bundesland\", \"FeiertagWieSonntag\") VALUES (4, 'Bayern', 'BY', 1)");
        var zeilen = (List<BedarfsProfilZeile>)gaben[nameof(BedarfsProfileDialog.Zeilen)];
        var zeile = ((Func<string, BedarfsProfilZeile>)gaben[nameof(BedarfsProfileDialog.Aufnehmen)])("Dienstwagen Tagbetrieb");
        zeilen.Add(zeile);
        var blatt = ((Func<int, IReadOnlyDictionary<string, object?>>)gaben[nameof(BedarfsProfileDialog.LadeprofilGaben)])(zeile.IdStamm);
        // Opens the stored profile afresh on each call and returns the preview's annual kWh, so it
        // reflects the calendar currently saved.
        double Jahressumme() => ((Func<LadeprofilSatz, LadeVorschau>)blatt[nameof(LadeprofilDialog.Vorschau)]!)(
            ((Func<int, LadeprofilSatz>)blatt[nameof(LadeprofilDialog.Oeffnen)]!)(zeile.IdStamm)).JahressummeKwh;
        // Baseline before any calendar is assigned.
        double ohne = Jahressumme();

        // The calendar is set on the demand row and saved through the demand list, not through the
        // charging profile sheet.
        zeile.KalenderId = 4;
        Assert.Equal("", ((Func<string>)gaben[nameof(BedarfsProfileDialog.Speichern)])());
        var satz = ((Func<int, LadeprofilSatz>)blatt[nameof(LadeprofilDialog.Oeffnen)]!)(zeile.IdStamm);
        Assert.Equal((4, "Bayern", true), (satz.KalenderId, satz.KalenderName, satz.FeiertagWieSonntag));
        // The sum falls below the baseline once the calendar's holidays take away charging days.
        Assert.True(Jahressumme() < ohne);
    }
}
