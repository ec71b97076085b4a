/*
 * Tests the cold-demand preview against a fresh test database for project 1. Zeile writes a stored
 * row's monthly values and annual sum directly. The other helpers build the override dictionaries,
 * keyed by row name, that ProjektVorschau takes for annual sums and working states. An override
 * takes precedence over what is stored. The tests cover the graph of a marked row, the failure
 * cases with their messages, and how a works calendar and typical days shape the hourly series
 * while keeping the annual total.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Tests in one xUnit collection do not run in parallel, so these tests do not collide on the
/// shared database.
/// </summary>
[Collection("Datenbank")]
public class BedarfsVorschauTests
{
    /// <summary>Eine gespeicherte Kältezeile in Projekt 1: Projektkopie mit Monatswerten und Zuordnung mit Summe.</summary>
    private static int Zeile(string name, double summe, params (int Monat, double Wert)[] monate)
    {
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kaeltebedarf\" (\"ID_Projekt\", \"Bezeichner\") VALUES (1, ?)", new DbParam("?", name));
        // The new row's ID is read back as MAX(ID); this relies on no other insert happening in
        // between.
        int id = Convert.ToInt32(DataRepository.ExecuteScalar("SELECT MAX(\"ID\") FROM \"Tab_Kaeltebedarf\""));
        // The month number becomes part of the column name Monat_1 … Monat_12, so it cannot be a
        // parameter.
        foreach (var (monat, wert) in monate)
            DataRepository.ExecuteNonQuery($"UPDATE \"Tab_Kaeltebedarf\" SET \"Monat_{monat}\" = ? WHERE \"ID\" = ?",
                new DbParam("?", wert), new DbParam("?", id));
        // The assignment row carries the annual sum that the preview uses for a stored row without
        // an override.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Z_Projekt_Kaeltebedarf\" (\"ID_Projekt\", \"ID_Kaeltebedarf\", \"Summe\") VALUES (1, ?, ?)",
            new DbParam("?", id), new DbParam("?", summe));
        return id;
    }

    /// <summary>
    /// Month numbers are 1-based, so month 2 lands at index 1; all months not given stay 0.
    /// </summary>
    private static double[] Anteile(params (int Monat, double Wert)[] monate)
    {
        var a = new double[12];
        foreach (var (monat, wert) in monate) a[monat - 1] = wert;
        return a;
    }

    private static IReadOnlyDictionary<string, double> Summen(string name, double mwh) => new Dictionary<string, double> { [name] = mwh };

    private static IReadOnlyDictionary<string, ProfilArbeitsstand> Staende(string name, ProfilArbeitsstand s) =>
        new Dictionary<string, ProfilArbeitsstand> { [name] = s };

    /// <summary>
    /// Empty dictionaries mean "no override" for any row.
    /// </summary>
    private static readonly IReadOnlyDictionary<string, double> KEINE_SUMMEN = new Dictionary<string, double>();
    private static readonly IReadOnlyDictionary<string, ProfilArbeitsstand> KEINE_STAENDE = new Dictionary<string, ProfilArbeitsstand>();

    [Fact]
    public void Grafik_zeigt_die_markierte_Zeile_mit_ihrer_Jahressumme_nach_ihren_Monatsanteilen()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Stored shares 30 and 10 in January and July. The stored sum 999 is not used, because the
        // graph line's own 120 wins.
        int id = Zeile("Kühlraum", 999, (1, 30), (7, 10));
        var kuehl = new Kaeltegrafikzeile("Kühlraum", 120, null, IdKopie: id);
        // The server row has no stored copy and takes its equal shares of 100/12 from the line
        // itself.
        var server = new Kaeltegrafikzeile("Serverraum", 60, null, Monatsanteile: Enumerable.Repeat(100.0 / 12, 12).ToArray());

        var bilder = KaelteprofilgrafikCtrl.Rechnen(1, new[] { kuehl, server }, kuehl);
        Assert.Equal(120, bilder.Kennzahlen.JahressummeMwh, 6);
        var monate = Kaelteprofilgrafik.Monatssummen(bilder.StundeKwh);
        // 120 × 30/40 = 90 in January and 120 × 10/40 = 30 in July.
        Assert.Equal(90, monate[0], 6);
        Assert.Equal(30, monate[6], 6);
        Assert.Equal(120, monate.Sum(), 6);

        // Die ungespeicherte Zeile rechnet aus ihrem Arbeitsstand.
        var serverbilder = KaelteprofilgrafikCtrl.Rechnen(1, new[] { kuehl, server }, server);
        // 60 MWh over twelve equal shares gives 5 MWh per month.
        Assert.All(Kaelteprofilgrafik.Monatssummen(serverbilder.StundeKwh), m => Assert.Equal(5, m, 6));
    }

    [Fact]
    public void Arbeitsstand_und_Summe_schlagen_das_Gespeicherte_und_ohne_Summe_oder_Kaelte_rechnet_nichts()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // Stored sum 50, with the whole share in January.
        Zeile("Kühlraum", 50, (1, 100));

        var gespeichert = BedarfsVorschauCtrl.ProjektVorschau(BedarfsArt.Kaelte, 1, new[] { "Kühlraum" }, null, KEINE_SUMMEN, KEINE_STAENDE);
        Assert.True(gespeichert.Erfolgreich);
        var monate = Kaelteprofilgrafik.Monatssummen(gespeichert.KaelteStunde);
        Assert.Equal(50, monate[0], 6);
        Assert.Equal(50, monate.Sum(), 6);

        // The working sum 80 and a February-only share replace the stored 50 and January, so all
        // 80 lands at index 1.
        var arbeit = BedarfsVorschauCtrl.ProjektVorschau(BedarfsArt.Kaelte, 1, new[] { "Kühlraum" }, null,
            Summen("Kühlraum", 80), Staende("Kühlraum", new ProfilArbeitsstand { Monatswerte = Anteile((2, 100)) }));
        monate = Kaelteprofilgrafik.Monatssummen(arbeit.KaelteStunde);
        Assert.Equal(80, monate[1], 6);
        Assert.Equal(80, monate.Sum(), 6);

        var meldungen = new List<string>();
        // Failure cases: a demand type other than Kaelte, a row name not in the project, and
        // typical-day input without any typical day.
        Assert.False(BedarfsVorschauCtrl.ProjektVorschau(BedarfsArt.Prozesswaerme, 1, new[] { "Kühlraum" }, meldungen, KEINE_SUMMEN, KEINE_STAENDE).Erfolgreich);
        Assert.False(BedarfsVorschauCtrl.ProjektVorschau(BedarfsArt.Kaelte, 1, new[] { "Fremd" }, meldungen, KEINE_SUMMEN, KEINE_STAENDE).Erfolgreich);
        var leereTyptage = new ProfilArbeitsstand { Eingabeart = KaeltebedarfsprofilVorlagenSchema.EINGABE_TYPTAG, Typtage = new KaeltetyptagEingabe() };
        var ohneTyptag = BedarfsVorschauCtrl.ProjektVorschau(BedarfsArt.Kaelte, 1, new[] { "Kühlraum" }, meldungen, KEINE_SUMMEN, Staende("Kühlraum", leereTyptage));
        Assert.False(ohneTyptag.Erfolgreich);
        Assert.Null(ohneTyptag.KaelteStunde);
        // The three failed calls leave three messages in the shared list.
        Assert.Equal(3, meldungen.Count);
    }

    [Fact]
    public void Kalender_laesst_Feier_Ferien_und_Wochenendtage_ohne_Last_und_Typtage_verteilen_selbst()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        // The stored row has sum 0 and no months; everything comes from the working state below.
        Zeile("Halle", 0);
        // Februar (Tag 32 bis 59) Betriebsferien ohne Betrieb.
        int kalender = BetriebskalenderCtrl.Speichern(new Betriebskalender
        {
            Bezeichner = "Werk", Ferienfaktor = 0, Ferien = { new Ferienzeitraum(32, 59) },
        });
        // Only the first of the three 24-hour patterns carries load; every hour of the other two
        // is 0.
        var woche = Kaelteprofileingabe.WocheAusTagen(Enumerable.Repeat(1.0, 24).ToArray(), new double[24], new double[24]);
        var stand = new ProfilArbeitsstand
        {
            Monatswerte = Enumerable.Repeat(1.0, 12).ToArray(), Wochenwerte = woche,
            KalenderGesetzt = true, KalenderId = kalender,
        };

        // 110 MWh over twelve equal shares, with February closed, gives 110 / 11 = 10 MWh for each
        // remaining month.
        var v = BedarfsVorschauCtrl.ProjektVorschau(BedarfsArt.Kaelte, 1, new[] { "Halle" }, null, Summen("Halle", 110), Staende("Halle", stand));
        var stunden = v.KaelteStunde;
        var monate = Kaelteprofilgrafik.Monatssummen(stunden);
        // Der Anteil des Februars geht an die übrigen Monate; die Jahressumme bleibt.
        Assert.Equal(0, monate[1]);
        Assert.All(monate.Where((_, m) => m != 1), m => Assert.Equal(10, m, 6));
        // 2025: 1. Januar Mittwoch und Neujahr, 4. Januar Samstag, 2. Januar Werktag.
        Assert.All(stunden.Take(24), h => Assert.Equal(0, h));
        // Hours 72–95 are 4 January, a Saturday.
        Assert.All(stunden.Skip(3 * 24).Take(24), h => Assert.Equal(0, h));
        // Hour 32 is 08:00 on 2 January, a working day with load.
        Assert.True(stunden[24 + 8] > 0);

        // Typtage: nur Werktage tragen einen Typtag; die Monatsanteile gelten nicht, die Ferien schon.
        var typtage = new KaeltetyptagEingabe();
        // A single typical day with load 1.0 in every hour.
        typtage.Typtage.Add(new Kaeltetyptag { Nr = 1, Stunden = Enumerable.Repeat(1.0, 24).ToArray() });
        for (int m = 0; m < 12; m++) typtage.Matrix[m, 0] = 1;
        var mitTyptagen = new ProfilArbeitsstand
        {
            Monatswerte = Anteile((1, 100)), Eingabeart = KaeltebedarfsprofilVorlagenSchema.EINGABE_TYPTAG, Typtage = typtage,
            KalenderGesetzt = true, KalenderId = kalender,
        };
        // The January-only shares would put all 110 MWh in January, yet March still gets load:
        // typical-day input ignores the monthly shares.
        stunden = BedarfsVorschauCtrl.ProjektVorschau(BedarfsArt.Kaelte, 1, new[] { "Halle" }, null, Summen("Halle", 110), Staende("Halle", mitTyptagen)).KaelteStunde;
        monate = Kaelteprofilgrafik.Monatssummen(stunden);
        // The annual total of 110 MWh is kept even though February and non-working days stay
        // empty.
        Assert.Equal(110, monate.Sum(), 6);
        Assert.Equal(0, monate[1]);
        Assert.True(monate[2] > 0);
        Assert.All(stunden.Skip(3 * 24).Take(24), h => Assert.Equal(0, h));
    }
}
