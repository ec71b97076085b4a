/*
 * Checks the two sources of room-use profiles. One is the built-in seed table, looked up by number
 * or, without a number, by a residential name. The other is the semicolon-separated CSV reader. It
 * keeps one result per data line, with its physical line number and rejection reason, and it
 * aborts the whole read when the header has no single identifier column.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class RaumnutzungCsvTests
{
    [Fact]
    public void Din_Saat_liefert_alle_Profile_und_findet_sie_ueber_Nummer_oder_Wohnnamen()
    {
        Assert.Equal(RaumnutzungDinSaat.ANZAHL, RaumnutzungDinSaat.Profile.Count);
        // Padding and a leading zero still let " 01 " match profile "1". A matching number wins
        // even though the name does not fit.
        var buero = RaumnutzungDinSaat.Zu(" 01 ", "egal");
        Assert.Equal(("1", "Einzelbüro", 7, "1111100", true), (buero.Nummer, buero.Bezeichner, buero.Nutzung_Von, buero.Nutzungstage_Woche, buero.Feiertage_Wie_Sonntag));
        // The setback column of 4 K gives the heating set point outside use.
        Assert.Equal((21d, 17d, 40d), (buero.Heiz_Soll, buero.Heiz_Soll_Ausserhalb, buero.Aussenluft_Person));
        Assert.True(buero.Ausgeliefert);
        // An unknown number gives null even when the name matches a catalogued profile.
        Assert.Null(RaumnutzungDinSaat.Zu("99", "Einzelbüro"));
        // Without a number, the name is compared case-insensitively, but only the residential
        // profile is found this way.
        Assert.Equal("1/h", RaumnutzungDinSaat.Zu(null, "wohngebäude – einfamilienhaus").Aussenluft_Einheit);
        Assert.Null(RaumnutzungDinSaat.Zu(null, "Einzelbüro"));
    }

    [Fact]
    public void Lesen_verwirft_Zeilen_mit_unlesbaren_Werten_und_bricht_ohne_Bezeichnerspalte_ab()
    {
        // The input mixes a byte order mark, CRLF and LF endings, a blank line, a quoted field
        // holding the separator and an unknown column.
        var l = RaumnutzungCsv.Lesen("\uFEFFNummer;Bezeichner;Heiz_Soll;Heiz_Aus_Ausserhalb;Personen_Anteil;Nutzung_Bis;Fremd;Heiz_Absenkung_K\r\n"
            + "1;\"Büro; klein\";20;1;0.5;24;x;3\n\n"
            + "2;Flur;20°;;;;;\n"
            + "3;Halle;;;1.5;;;\n"
            + "4;;;;;;;\n"
            + "5;Lager;18;;;25;;\n"
            + "6;Werk;19;;;;;2");
        Assert.Null(l.Abbruch);
        Assert.Equal(new[] { 2, 4, 5, 6, 7, 8 }, l.Zeilen.Select(z => z.Nummer));
        Assert.Equal(new[] { "1", "6" }, l.Uebernehmbare.Select(z => z.Profil.Nummer));
        var buero = l.Zeilen[0].Profil;
        // Heating is off outside use, so the setback sets nothing.
        Assert.Equal(("Büro; klein", 24, 0.5, (double?)null), (buero.Bezeichner, buero.Nutzung_Bis, buero.Personen_Anteil, buero.Heiz_Soll_Ausserhalb));
        // Werk's heating set point of 19 minus its setback of 2 gives 17.
        Assert.Equal(17d, l.Zeilen[5].Profil.Heiz_Soll_Ausserhalb);
        // Rows 2 to 5 fail on the unreadable "20°", a share of 1.5 (0.5 passes), a missing
        // identifier and an end hour of 25 (24 passes).
        Assert.Equal(new[] { "Heiz_Soll: 20°", "Personen_Anteil: 1.5", "Bezeichner fehlt", "Nutzung_Bis: 25" }, l.Zeilen.Skip(1).Take(4).Select(z => z.Grund));

        // A header without Bezeichner, a repeated Bezeichner column and empty text each abort the
        // read.
        Assert.NotNull(RaumnutzungCsv.Lesen("Nummer;Name\n1;Büro").Abbruch);
        Assert.NotNull(RaumnutzungCsv.Lesen("Bezeichner;Bezeichner\nBüro;Büro").Abbruch);
        Assert.NotNull(RaumnutzungCsv.Lesen("").Abbruch);
        Assert.Empty(RaumnutzungCsv.Lesen("Nummer;Name\n1;Büro").Uebernehmbare);
    }
}
