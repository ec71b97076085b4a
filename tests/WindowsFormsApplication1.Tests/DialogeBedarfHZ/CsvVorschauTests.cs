/*
 * Checks the counters of two CSV import previews: rejected sun-protection rows, and room-usage
 * profiles that can be taken over or already exist.
 */
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Vorschauen der CSV-Einlesungen: was abgelehnt, übernehmbar und schon vorhanden ist.</summary>
public class CsvVorschauTests
{
    [Fact]
    public void Sonnenschutz_lehnt_ab_was_nicht_nur_ausgelassen_ist()
    {
        var v = new SonnenschutzCsvVorschauDaten(true, "", 3, 1, new[]
        {
            new SonnenschutzCsvMeldung(2, "Ignoriert", "leere Zeile"),
            new SonnenschutzCsvMeldung(4, "Fehler", "Fc außerhalb 0..1"),
            new SonnenschutzCsvMeldung(0, "Unbekannt", "Spalte X")
        });
        // Only "Ignoriert" messages are exempt, so the error and the unknown column count as
        // rejected: 2.
        Assert.Equal(2, v.Abgelehnt);

        var fehler = SonnenschutzCsvVorschauDaten.Fehler("Datei leer");
        Assert.False(fehler.Ok);
        // The failure factory yields a preview with Ok false and no rejections.
        Assert.Equal(0, fehler.Abgelehnt);
    }

    [Fact]
    public void Raumnutzung_uebernimmt_nur_nicht_abgelehnte_Profile_und_nichts_nach_Abbruch()
    {
        var profile = new[]
        {
            new RaumnutzungCsvProfil(2, "1", "Büro", RaumnutzungCsvStand.Neu, 10, 0, 0),
            new RaumnutzungCsvProfil(3, "2", "Flur", RaumnutzungCsvStand.Vorhanden, 8, 2, 0),
            new RaumnutzungCsvProfil(4, "", "?", RaumnutzungCsvStand.Abgelehnt, 0, 0, 1, "Nummer fehlt")
        };
        var v = new RaumnutzungCsvVorschau(profile, Array.Empty<RaumnutzungCsvHinweis>());
        // Uebernehmbar counts the new and the existing profile but not the rejected one, and
        // Vorhanden counts only the existing one.
        Assert.Equal(2, v.Uebernehmbar);
        Assert.Equal(1, v.Vorhanden);

        // An abort text, set with a with-expression or through Abgebrochen, forces the takeover
        // count to zero.
        Assert.Equal(0, (v with { Abbruch = "Kopfzeile fehlt" }).Uebernehmbar);
        Assert.Equal(0, RaumnutzungCsvVorschau.Abgebrochen("leer").Uebernehmbar);
    }

    [Fact]
    public void Normkategorie_ist_die_nach_DIN()
    {
        Assert.True(new RaumnutzungKategorieDaten(1, "DIN V 18599-10", RaumnutzungArt.Din18599, true).IstNorm);
        Assert.False(new RaumnutzungKategorieDaten(2, "Muster", RaumnutzungArt.EposMuster, true).IstNorm);
    }
}
