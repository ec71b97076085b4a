using System.Globalization;
using Bunit;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Vorschau des Zapfprofils, wie das Programm sie öffnet (<see cref="ProjektDatenquelle.ZapfprofilOeffnenWeg"/>, gleich mit Vorschau):
/// eine Zone mit 10 Personen zu 2 kWh je Tag, gezapft zu je einem Viertel um 6, 7, 18 und 19 Uhr, also 7300 kWh im
/// Jahr, größte Stunde 5 kWh (1460 Volllaststunden). Die Zirkulation mit 30 m zu 10 W/m läuft nach dem
/// Brauchwasserblatt 16 h am Tag: 0,3 kW · 16 h · 365 = 1752 kWh, Gesamt 9052 kWh, Anteil 19,4 %. Bei 60 °C
/// Anzeigetemperatur und 10 °C Kaltwasser sind 20 kWh je Tag 20000 / (1,16 · 50) = 345 l.
/// </summary>
[Collection("Datenbank")]
public class ZapfprofilVorschauGabenTests
{
    [Fact]
    public void Die_Vorschau_zeigt_Zirkulation_mit_Anteil_und_Gesamt_die_Tagesgaenge_je_Tagart_und_die_Kennzahlen()
    {
        using var db = new TestDatenbank();
        TestDatenbank.Migrieren();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Projekt\" (\"ID\", \"Projektname\") VALUES (5, 'Wohnhaus')");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Einstellungen\" (\"ID_Projekt\", \"Zirkulation_Laufzeit_h\") VALUES (5, 16)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwTagesgang_STAMM\" (\"ID\", \"Bezeichner\") VALUES (1, 'Wohnen')");
        foreach (int typ in new[] { 0, 1, 2 })
            foreach (int stunde in new[] { 6, 7, 18, 19 })
                DataRepository.ExecuteNonQuery($"INSERT INTO \"Tab_TwwTagesgangAnteil_STAMM\" (\"ID_Tagesgang\", \"Tagtyp\", \"Stunde\", \"Anteil\") VALUES (1, {typ}, {stunde}, 0.25)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwNutzungsart_STAMM\" (\"ID\", \"Bezeichner\", \"Bezugsart\", \"ID_Tagesgang\", \"Bedarf_2\") VALUES (3, 'Wohnen', 1, 1, 2)");
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_TwwZone\" (\"ID_Projekt\", \"Bezeichner\", \"ID_Nutzungsart\", \"Bezugsmenge\", \"Niveau\") VALUES (5, 'Haus', 3, 10, 2)");
        string vorher = Dienste.Einstellungen.Lies("ZapfAnzeigetemperatur", "");
        try
        {
            Dienste.Einstellungen.Schreib("ZapfAnzeigetemperatur", "60");
            using var ctx = new BunitContext();
            ctx.JSInterop.Mode = JSRuntimeMode.Loose;
            ctx.Services.AddSingleton<IHilfeDienst, KeineHilfe>();
            var gaben = ProjektDatenquelle.ZapfprofilOeffnenWeg(5)("").Gaben!.ToDictionary(g => g.Key, g => (object?)g.Value);
            gaben[nameof(ZapfprofilDialog.EntprellungMs)] = 0;
            var dialog = ProjektDatenquelleKatalogGabenTests.Zeigen<ZapfprofilDialog>(ctx, gaben);
            string N0(double w) => w.ToString("N0", CultureInfo.CurrentCulture);
            // Schon beim Öffnen, vor jeder Änderung, stehen die Kennzahlen der gespeicherten Zonen da.
            Assert.Contains(N0(7300), dialog.Find(".epos-zapfprofil-kennzahlen").TextContent);

            // Auf der Expertenstufe Länge und Verlust je Meter der Zirkulation; die Laufzeit ist die Vorgabe des Hinweises.
            var stufe = dialog.FindComponents<Auswahlfeld>().First();
            dialog.InvokeAsync(() => stufe.Instance.AuswahlChanged.InvokeAsync(2));
            Zahlenfeld Feld(string name) => dialog.FindComponents<Zahlenfeld>().Single(f => f.Instance.Bezeichnung == name).Instance;
            dialog.InvokeAsync(() => Feld(dialog.Instance.Texte.LabelZirkLaenge).WertChanged.InvokeAsync(30.0));
            dialog.InvokeAsync(() => Feld(dialog.Instance.Texte.LabelZirkVerlust).WertChanged.InvokeAsync(10.0));
            Assert.Equal(16.0, dialog.Instance.Daten.Vorgaben.ZirkLaufzeitH);
            Assert.Equal(dialog.Instance.Texte.HinweisZirkExperte, dialog.Find(".epos-zapfprofil-zirkhinweis").TextContent);

            dialog.WaitForAssertion(() => Assert.Contains(N0(1752), dialog.Find(".epos-zapfprofil-kennzahlen").TextContent));
            var zeilen = dialog.FindAll(".epos-zapfprofil-kennzahlen tr").Select(z => z.TextContent).ToList();
            Assert.Contains(zeilen, z => z.Contains(N0(7300) + " ") && z.StartsWith(dialog.Instance.Texte.KennzahlZapfung));
            Assert.Contains(zeilen, z => z.Contains(N0(9052) + " ") && z.Contains(N0(19) + " %"));
            // Die Liter je Tag sind das Argument des Vermerks (die Texte sind die Schlüssel).
            Assert.Equal(345.0, Math.Round(dialog.Instance.Vorschau!(dialog.Instance.Eingabe).Summe!.Kennzahlen.ZapfungLiterJeTag!.Value));
            Assert.Contains(zeilen, z => z.StartsWith(dialog.Instance.Texte.KennzahlVolllast) && z.Contains(N0(1460) + " h/a"));

            // Der Tagesgang: Werktag, Samstag und Sonntag je 5 kWh um 6 Uhr, die Zirkulation 0,3 · 16 / 24 = 0,2 kW.
            var reihen = dialog.FindComponent<DiagrammSvg>().Instance.Modell.Reihen;
            Assert.Equal(4, reihen.Count);
            Assert.All(reihen.Take(3), r => Assert.Equal(5.0, r.Werte[6], 9));
            Assert.Equal(0.2, reihen[3].Werte[12], 9);
        }
        finally
        {
            Dienste.Einstellungen.Schreib("ZapfAnzeigetemperatur", vorher);
        }
    }
}
