/*
 * Each test opens a fresh TestDatenbank, builds a project with
 * `SimulationsjahrTests.ProjektAnlegen` or by plain inserts, and writes demand rows either by SQL
 * or through the data-source delegates a dialog would call. It then reads the hourly series that
 * the run derives and checks totals and the pattern of individual hours. The tests share the
 * "Datenbank" collection, so they run one after another against the same store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Was der Lauf von den Angaben der Bedarfszeilen nimmt: Kalender der Strom-, Prozesswärme-
/// und Brauchwasserzeilen, Zirkulation, Prozesstemperaturen, eigene Profile der Kältezeilen, Zapfprofilzonen.
/// </summary>
[Collection("Datenbank")]
public class BedarfszeilenLaufTests
{
    private static void Sql(string sql, params object[] werte) =>
        DataRepository.ExecuteNonQuery(sql, werte.Select((w, i) => new DbParam("@p" + i, w)).ToArray());

    [Fact]
    public void Stromverbraucher_mit_Kalender_braucht_am_Wochenende_und_an_Feiertagen_nichts()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        // Montag bis Freitag 8–17 Uhr je 1, Samstag und Sonntag nichts; Kalender Bayern, das Bezugsjahr 2025 beginnt an einem Mittwoch.
        Sql("INSERT INTO \"Tab_Stromverbraucher\" (\"ID\", \"ID_Projekt\", \"Monat_1\", \"Monat_2\", \"Monat_3\", \"Monat_4\", \"Monat_5\", \"Monat_6\", "
            + "\"Monat_7\", \"Monat_8\", \"Monat_9\", \"Monat_10\", \"Monat_11\", \"Monat_12\") VALUES (7, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1)");
        string spalten = string.Join(", ", Enumerable.Range(1, 168).Select(i => "\"" + i + "\""));
        // Index i runs over one week of 168 hours. Values with i < 120 fall on Monday to Friday,
        // and each of those days gets 1 from hour 8 through hour 17. For example, i = 32 (Tuesday
        // 8 h) gives 1, and i = 130 (Saturday 10 h) gives 0.
        string werte = string.Join(", ", Enumerable.Range(0, 168).Select(i => i < 120 && i % 24 >= 8 && i % 24 < 18 ? "1" : "0"));
        Sql("INSERT INTO \"Tab_Stromverbrauchertyp\" (\"ID_Projekt\", \"ID_Stromverbraucher\", " + spalten + ") VALUES (1, 7, " + werte + ")");
        // Calendar 9 sets both FeiertagWieSonntag and FerienWieSonntag to 1, so holidays get the
        // Sunday values of the weekly profile, which are all zero.
        Sql("INSERT INTO \"Tab_Betriebskalender\" (\"ID\", \"ID_Projekt\", \"Bezeichner\", \"Bundesland\", \"Ferienfaktor\", \"FeiertagWieSonntag\", \"FerienWieSonntag\", \"FerienKuerzen\") "
            + "VALUES (9, 1, 'Mo-Fr', 'BY', 1, 1, 1, 0)");
        // Consumer 7 is linked with an annual sum of 10 and calendar 9; the last assertion expects
        // 10000 kWh over the year from this sum.
        Sql("INSERT INTO \"Z_Projekt_Stromverbraucher\" (\"ID_Projekt\", \"ID_Stromverbraucher\", \"Summe\", \"ID_Betriebskalender\") VALUES (1, 7, 10, 9)");

        double[] strom = SimulationControl.StrombedarfLesen(1);
        var raster = Konditionierungdatenweg.Raster(1);
        byte[] arten = BetriebskalenderCtrl.Lies(9).Tagesarten(raster);
        int wochenende = 0, feiertag = 0, mitLast = 0;
        for (int d = 0; d < 365; d++)
            for (int h = d * 24; h < d * 24 + 24; h++)
            {
                // Day d is a Saturday or Sunday when (W0 + d) % 7 >= 5. Weekend is tested first,
                // so a holiday that falls on a weekend counts only as weekend.
                if ((raster.W0 + d) % 7 >= 5) { wochenende++; Assert.Equal(0.0, strom[h]); }
                else if (arten[d] == Betriebskalender.TAG_FEIERTAG) { feiertag++; Assert.Equal(0.0, strom[h]); }
                else if (strom[h] > 0) mitLast++;
            }
        // 52 Samstage und 52 Sonntage, der 1. Januar 2025 ein Mittwoch und Feiertag; die Summe bleibt.
        Assert.Equal(104 * 24, wochenende);
        // The 1 January holiday leaves the first 24 hours empty.
        Assert.Equal(0.0, strom.Take(24).Sum());
        Assert.True(feiertag > 0);
        // feiertag counts hours, so dividing by 24 gives the weekday holidays. Every other working
        // day has ten loaded hours; with 8 such holidays that is (365 − 104 − 8) × 10 = 2530.
        Assert.Equal((365 - 104 - feiertag / 24) * 10, mitLast);
        // The 10 MWh are spread over the remaining hours rather than reduced by the removed days.
        Assert.Equal(10000.0, strom.Sum(), 6);
    }
    [Fact]
    public void Zirkulation_des_Brauchwasserblatts_geht_in_den_Brauchwasserbedarf()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        SchemaMigration.Ausfuehren();
        // Hot-water total without circulation, used as the baseline.
        double ohne = SimulationControl.WaermebedarfLesen(1, null)[SimulationControl.KANAL_BRAUCHWASSER].Sum();
        // A null return means the configuration was written.
        Assert.Null(ProjektDatenquelle.BrauchwasserKonfigSchreiben(1,
            new EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.BrauchwasserKonfigDaten { ZirkulationLeistungKw = 0.5, ZirkulationLaufzeitHd = 16 }));

        double[] mit = SimulationControl.WaermebedarfLesen(1, null)[SimulationControl.KANAL_BRAUCHWASSER];
        // 0,5 kW × 16 h × 365 Tage = 2.920 kWh, ab 6 Uhr bis 22 Uhr.
        Assert.Equal(ohne + 2920.0, mit.Sum(), 6);
        // Hour 3 of day 0 and day 1 both lie outside the circulation window, so the two values
        // match.
        Assert.Equal(mit[3], mit[27], 9);
        // The step of exactly 0.5 from hour 5 to hour 6 marks where circulation begins.
        Assert.Equal(0.5, mit[6] - mit[5], 9);
    }
    [Fact]
    public void Waermepumpe_bis_55_Grad_laesst_Prozesswaerme_mit_90_Grad_dem_Kessel()
    {
        using var db = new TestDatenbank();
        SimulationsjahrTests.ProjektAnlegen("Wärmepumpe", "Heizkessel");
        SchemaMigration.Ausfuehren();
        // Nur Prozesswärme 8,76 MWh (1 kWh je Stunde) mit 90/70 °C; die Wärmepumpe hat Kennlinien bis 55 °C.
        Sql("DELETE FROM \"Z_ProjektWaermebedarf\"");
        Sql("DELETE FROM \"Z_Projekt_Brauchwasser\"");
        // Heat pump 2 gets characteristic curves only at a 55 °C flow temperature.
        Sql("INSERT INTO \"Tab_Kenndaten\" (\"ID_WP\", \"Vorlauf\", \"Temperatur\", \"COP\", \"Ptherm\") VALUES (2, 55, -10, 1.5, 9), (2, 55, 10, 3, 12)");
        // Monthly weights equal the days in each month, so every hour gets the same share: 8.76
        // MWh / 8760 h = 1 kWh.
        Sql("INSERT INTO \"Tab_Prozesswaerme\" (\"ID\", \"ID_Projekt\", \"Monat_1\", \"Monat_2\", \"Monat_3\", \"Monat_4\", \"Monat_5\", \"Monat_6\", "
            + "\"Monat_7\", \"Monat_8\", \"Monat_9\", \"Monat_10\", \"Monat_11\", \"Monat_12\") VALUES (3, 1, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31)");
        Sql("INSERT INTO \"Z_Projekt_Prozesswaerme\" (\"ID_Projekt\", \"ID_Prozesswaerme\", \"Summe\") VALUES (1, 3, 8.76)");
        Assert.True(ProzesswaermeStammCtrl.ProjektTemperaturSetzen(3, 90, 70));

        double Waerme(SimulationControl.Laufergebnis e, string art) => e.Anlagen.Where(a => a.Art == art).Sum(a => a.Waerme.Sum());
        var lauf = SimulationControl.Laufen(1, null, System.Threading.CancellationToken.None);
        // At a 90 °C flow the heat pump delivers nothing and the boiler covers all 8760 kWh.
        Assert.Equal(0.0, Waerme(lauf, "Wärmepumpe"), 9);
        Assert.Equal(8760.0, Waerme(lauf, "Heizkessel"), 6);

        // Mit 50/40 °C erreicht die Wärmepumpe den Prozessvorlauf und deckt zuerst.
        Assert.True(ProzesswaermeStammCtrl.ProjektTemperaturSetzen(3, 50, 40));
        lauf = SimulationControl.Laufen(1, null, System.Threading.CancellationToken.None);
        Assert.Equal(8760.0, Waerme(lauf, "Wärmepumpe"), 6);
    }
    [Fact]
    public void Kaeltezeile_behaelt_ihre_Monatsanteile_nach_dem_Wiederoeffnen_und_der_Lauf_folgt_ihnen()
    {
        using var db = new TestDatenbank();
        // Only the schema is migrated; the project and catalogue rows follow by hand.
        TestDatenbank.Migrieren();
        Sql("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (1, 'Bürohaus')");
        // The catalogue weights January and July equally, so January would receive 6000 kWh of the
        // 12 MWh.
        Sql("INSERT INTO \"Tab_Kaeltebedarf_STAMM\" (\"Bezeichner\", \"Monat_1\", \"Monat_7\", \"ReadOnly\") VALUES ('Serverraum', 1, 1, 0)");
        var gaben = new ProjektDatenquelle().KaeltebedarfGaben(1)!;
        var zeilen = (List<EPOS.UI.Dialoge.Bedarf.BedarfsProfilZeile>)gaben[nameof(EPOS.UI.Dialoge.Bedarf.BedarfsProfileDialog.Zeilen)];
        // Takes the catalogue row by name through the delegate a dialog uses, then adds it to the
        // list that will be saved.
        var zeile = ((Func<string, EPOS.UI.Dialoge.Bedarf.BedarfsProfilZeile>)gaben[nameof(EPOS.UI.Dialoge.Bedarf.BedarfsProfileDialog.Aufnehmen)])("Serverraum");
        zeilen.Add(zeile);
        // Wie der Dialog die Monate übernimmt: 12 MWh, Januar 25 %, Juli 75 %.
        zeile.Summe = 12;
        zeile.Eingabeart = "monat";
        zeile.Monatsanteile = new double[] { 25, 0, 0, 0, 0, 0, 75, 0, 0, 0, 0, 0 };
        // ProfilGeaendert marks the row's own monthly shares to be stored.
        zeile.ProfilGeaendert = true;
        // An empty string means saving reported no error.
        Assert.Equal("", ((Func<string>)gaben[nameof(EPOS.UI.Dialoge.Bedarf.BedarfsProfileDialog.Speichern)])());

        // A fresh data source reads the row back from the database.
        var wieder = ((List<EPOS.UI.Dialoge.Bedarf.BedarfsProfilZeile>)new ProjektDatenquelle().KaeltebedarfGaben(1)![nameof(EPOS.UI.Dialoge.Bedarf.BedarfsProfileDialog.Zeilen)]).Single();
        Assert.Equal("monat", wieder.Eingabeart);
        Assert.Equal(new double[] { 25, 0, 0, 0, 0, 0, 75, 0, 0, 0, 0, 0 }, wieder.Monatsanteile);
        // Der Lauf: Januar 25 % von 12 MWh = 3.000 kWh (der Katalog gäbe 6.000).
        double[] kaelte = SimulationControl.KaeltebedarfLesen(1);
        // The first 744 hours (31 × 24) are January.
        Assert.Equal(3000.0, kaelte.Take(744).Sum(), 6);
        Assert.Equal(12000.0, kaelte.Sum(), 6);
    }
}
