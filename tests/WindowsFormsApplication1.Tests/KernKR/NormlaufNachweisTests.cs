/*
 * Checks three things. First, placeholders in double braces are replaced inside a Word body, even
 * when a placeholder spans several runs. Second, the night-ventilation proof sheet fills every
 * field of its template into a .docx file. Third, window solar shading closes above a radiation
 * threshold or permanently and lowers the south gain. The helpers build paragraphs with one run
 * per string, so a placeholder can be split across runs.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace WindowsFormsApplication1.Tests;

public class WordVorlagenfuellerTests
{
    private static W.Body Koerper(params W.Paragraph[] absaetze) => new(absaetze);

    private static W.Paragraph Absatz(params string[] laeufe) =>
        new(laeufe.Select(t => new W.Run(new W.Text(t))));

    [Fact]
    public void Ersetzen_setzt_auch_ueber_Laeufe_verteilte_Platzhalter_und_laesst_unbekannte_stehen()
    {
        // "{{norm" and "lauf4108.zone}}" lie in two runs, and the blanks inside "{{ liste }}" are
        // dropped before lookup.
        var koerper = Koerper(
            Absatz("Zone: {{norm", "lauf4108.zone}} / {{unbekannt}}"),
            Absatz("{{ liste }}!"));
        var ohne = new System.Collections.Generic.List<string>();

        // The resolver returns null for an unknown name. That name goes into `ohne` and its
        // placeholder stays in the text, while `n` counts only the two replacements.
        int n = WordVorlagenfueller.Ersetzen(koerper, s => s switch
        {
            "normlauf4108.zone" => "Büro",
            "liste" => "a\nb",
            _ => null,
        }, ohne);

        Assert.Equal(2, n);
        Assert.Equal(new[] { "unbekannt" }, ohne);
        var erster = koerper.Elements<W.Paragraph>().First();
        Assert.Equal("Zone: Büro / {{unbekannt}}", string.Concat(erster.Descendants<W.Text>().Select(t => t.Text)));
        // Each further line of a value follows a break in the same run; the rest of the text stays behind it.
        var zweiter = koerper.Elements<W.Paragraph>().Last();
        Assert.Single(zweiter.Descendants<W.Break>());
        Assert.Equal(new[] { "a", "b!" }, zweiter.Descendants<W.Text>().Select(t => t.Text));
    }

    [Fact]
    public void Nachweisblatt_fuellt_jedes_Feld_der_Vorlage_und_lehnt_einen_Lauf_ohne_Zeile_ab()
    {
        // A result with no row is refused.
        Assert.Throws<System.ArgumentException>(() =>
            Normlauf4108Nachweisblatt.Erzeugen(new Normlauf4108Ergebnis { Abbruch = "" }, "P", null));

        var zeile = new Normlauf4108Zeile(3, 7, "B", 26, 812.4, 900, 400, 100, 1200, true, 0.5,
            "2026-01-01 12:00:00", "1.2.3", 40);
        var e = new Normlauf4108Ergebnis
        {
            Erfolgreich = true, Zeile = zeile, Gebaeudename = "Haus", Zonenname = "Büro", FlaecheM2 = 100, VolumenM3 = 250,
            Region = "B", Lueftungswoche = Enumerable.Repeat(0.5, 168).ToList(),
            Fenster = new[] { new Normlauf4108Fenster("F1", 2, 0.6, 0.25, null, 180, 90, "S", 200, true, "STRAHLUNG", 0.9) },
        };
        // A temp file with a GUID name lets parallel runs avoid clashes, and the finally block
        // deletes it even when an assert fails.
        var ziel = Path.Combine(Path.GetTempPath(), "nl4108_" + System.Guid.NewGuid().ToString("N") + ".docx");
        try
        {
            Fuellergebnis f = Normlauf4108Nachweisblatt.Erzeugen(e, "P", ziel);

            Assert.Empty(f.OhneWert);
            // The replacement count equals the template fields, so each field was filled once.
            Assert.Equal(Normlauf4108Nachweisblatt.Bausteintext.Count(z => z.Feld != null), f.Ersetzt);
            using var dok = WordprocessingDocument.Open(ziel, false);
            string text = dok.MainDocumentPart!.Document.Body!.InnerText;
            Assert.DoesNotContain("{{", text);
            Assert.Contains("Büro", text);
            // The value 812.4 is formatted with "0" in the report culture, so it shows as 812.
            Assert.Contains(812.4.ToString("0", BerichtTexte.Kultur), text);
        }
        finally
        {
            File.Delete(ziel);
        }
    }
}

public class NormlaufSonnenschutzTests
{
    [Fact]
    public void Sonnenschutz_schliesst_ab_der_Schwelle_oder_dauernd_und_mindert_den_Eintrag()
    {
        // Two days of climate data, where south radiation is 400 at hour 12 of each day and 100
        // otherwise.
        var klima = new GebaeudeKlima(Enumerable.Range(0, 48).Select(h => new SolardatenModel
        {
            Sol_Sued = h % 24 == 12 ? 400 : 100, Globalstrahlung = 500, Direktstrahlung = 0,
        }).ToList(), new bool[2], 0, 0, Zeitbezug.Stundenanfang);
        BauteilEingang Fenster(string steuerung) => new()
        {
            Art = Bauteilart.Fenster, Gruppe = Bauteilgruppe.Fenster, Flaeche_M2 = 10, U_WM2K = 1, GWert = 0.5,
            Rahmenanteil = 0, AzimutGrad = 180, Verschattungsfaktor = 1,
            Sonnenschutz = FensterSonnenschutz.Aus(0.25, null, steuerung, 300),
        };
        var g = new ProjektGebaeudeModel { Nutzflaeche = 100, Raumhoehe = 2.5 };

        var schwelle = GebaeudeModellEingang.Bauen(g, klima, new GebaeudeZonensatz(1, "Z", new[] { Fenster("STRAHLUNG") }, 100, null, 0));
        int sued = (int)GebaeudeBilanz.Orientierung.Sued;
        // Below 300 W/m² open (10 m² · 0.5 · 100), at noon closed with fc 0.25 (10 · 0.5 · 400 · 0.25).
        Assert.Equal((0, 500.0), (schwelle.SonnenschutzGeschlossen![11], schwelle.SolarJeOrientierung_W![sued][11]));
        // Index 36 is the second day's noon, which is 400 again, so the shading closes there too.
        Assert.Equal((1, 500.0), (schwelle.SonnenschutzGeschlossen[36], schwelle.SolarJeOrientierung_W[sued][36]));

        var dauernd = GebaeudeModellEingang.Bauen(g, klima, new GebaeudeZonensatz(1, "Z", new[] { Fenster("DAUERND") }, 100, null, 0));
        // Permanent shading is closed in every hour, so hour 11 gets 10 · 0.5 · 100 · 0.25 = 125.
        Assert.All(dauernd.SonnenschutzGeschlossen!, n => Assert.Equal(1, n));
        Assert.Equal(125.0, dauernd.SolarJeOrientierung_W![sued][11]);
    }
}
