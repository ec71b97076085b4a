/*
 * Checks that the outdoor heating period follows the building's calendar, with holiday periods
 * applied only when asked. `Satz` reads the calendar and its periods from the database, so the
 * base schema and rows for building 5 must exist first.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class HeizsatzTests
{
    [Fact]
    public void Heizperiode_folgt_den_Zeitraeumen_des_Heizkalenders_Ferien_nur_auf_Wunsch()
    {
        using var db = new TestDatenbank();
        SchemaMigration.BasisschemaAnlegen();
        var g = new ProjektGebaeudeModel { ID_Gebaeude = 5 };
        // With no calendar rows for building 5, `Satz` returns null.
        Assert.Null(Konditionierungdatenweg.Satz(g, null, 0, false, false, 9));

        // The building calendar heats all year; summer (days 121–273) off, Christmas holidays (358–5) off.
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Konditionierungskalender\" (\"ID\", \"ID_Gebaeude\", \"Groesse\", \"Wert\") VALUES (1, 5, 'Heizsoll', 20)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Konditionierungsperiode\" (\"ID_Kalender\", \"Beginn\", \"Ende\", \"Rang\", \"Art\") VALUES "
            + "(1, 121, 273, 1, 'SAISON'), (1, 358, 5, 2, 'FERIEN')");

        bool[] ohneFerien = Konditionierungdatenweg.Satz(g, null, 0, false, false, 9)!.HeizperiodeAussen();
        // Index i stands for day i+1. Day 120 (index 119) heats, days 121 to 273 (indexes 120 to
        // 272) are off, and day 274 heats again. Without the holiday flag, day 1 (index 0) heats.
        Assert.Equal((true, false, false, true, true), (ohneFerien[119], ohneFerien[120], ohneFerien[272], ohneFerien[273], ohneFerien[0]));

        // With the fourth argument true, the wrapping holiday 358–5 switches off indexes 357, 0
        // and 4. Day 6 (index 5) heats again.
        bool[] mitFerien = Konditionierungdatenweg.Satz(g, null, 0, true, false, 9)!.HeizperiodeAussen();
        Assert.Equal((false, false, false, true), (mitFerien[0], mitFerien[4], mitFerien[357], mitFerien[5]));
    }
}
