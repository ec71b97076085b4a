#nullable enable
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ClosedXML.Excel;
using SpeicherEngine;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1;

/// <summary>
/// Das Lesen einer Wertereihendatei (Text mit Trennzeichen oder Excel-Mappe) für den Import:
/// <see cref="Erkenne"/> schlägt die Reiheoptionen vor, <see cref="Vorschau"/> zeigt die Rohzeilen
/// mit gegebenen Optionen und merkt die Probe der Werte vor, die das <see cref="GanglinienImportFormat"/>
/// prüft und zeichnet.
/// </summary>
public static class GanglinienDatei
{
    /// <summary>So viele Rohzeilen zeigt die Vorschau.</summary>
    public const int Vorschauzeilen = 10;

    /// <summary>Die Trennzeichen, die die Erkennung probiert, in dieser Rangfolge.</summary>
    private static readonly char[] TRENNER = { ';', '\t', ',', '|' };

    /// <summary>Erkennt Blatt, Trennzeichen, Dezimaltrenner, Kopfzeile und Spalten und liefert die
    /// Vorschau mit diesem Vorschlag.</summary>
    public static GanglinienVorschau Erkenne(string pfad, GanglinienImportFormat format)
    {
        var vorschlag = new GanglinienImportOptionen();
        if (IstExcelPfad(pfad))
        {
            vorschlag.Dezimaltrenner = '.';
            vorschlag.Trennzeichen = '\0';
        }
        else if (File.Exists(pfad))
        {
            string[] kopf;
            try { kopf = TextZeilen(pfad).Where(z => z.Trim().Length > 0).Take(20).ToArray(); }
            catch (Exception) { kopf = Array.Empty<string>(); }
            vorschlag.Trennzeichen = Trenner(kopf);
            vorschlag.Dezimaltrenner = Dezimal(kopf, vorschlag.Trennzeichen);
        }
        try { vorschlag.Jahr = format?.Jahrvorschlag?.Invoke(pfad) ?? 0; }
        catch (Exception) { vorschlag.Jahr = 0; }

        GanglinienVorschau vorschau = Vorschau(pfad, vorschlag, format!);
        if (!vorschau.Lesbar) return vorschau;
        SpaltenErkennen(vorschau, vorschau.Vorschlag);
        vorschau.Meldungen.Add(new PruefMeldung(PruefStufe.Info, "FORMAT_ERKANNT",
            vorschau.IstExcel ? "Excel" : TrennerName(vorschau.Vorschlag.Trennzeichen)));
        // The probe is noted again with the detected columns; the first one used the bare proposal.
        GanglinienImportOptionen erkannt = vorschau.Vorschlag.Kopie();
        vorschau.ProbeVormerken(() => Probe(pfad, Zeilen(pfad, erkannt, out _, out _), erkannt, format!));
        return vorschau;
    }

    /// <summary>Die Vorschau mit den gegebenen Optionen: die ersten Rohzeilen, die Blätter einer
    /// Mappe und die vorgemerkte Probe. Eine fehlende, leere oder unlesbare Datei gibt eine nicht
    /// lesbare Vorschau mit einer Meldung der Stufe <see cref="PruefStufe.Unlesbar"/>.</summary>
    public static GanglinienVorschau Vorschau(string pfad, GanglinienImportOptionen optionen, GanglinienImportFormat format)
    {
        var vorschau = new GanglinienVorschau { IstExcel = IstExcelPfad(pfad) };
        var o = optionen?.Kopie() ?? new GanglinienImportOptionen();
        vorschau.Vorschlag = o;
        if (string.IsNullOrEmpty(pfad) || !File.Exists(pfad))
        {
            vorschau.Meldungen.Add(new PruefMeldung(PruefStufe.Unlesbar, "DATEI_FEHLT", pfad ?? ""));
            return vorschau;
        }
        List<string[]> zeilen;
        try
        {
            zeilen = Zeilen(pfad, o, out List<string> blaetter, out string blatt);
            vorschau.Blaetter = blaetter;
            if (vorschau.IstExcel) o.Blattname = blatt;
        }
        catch (Exception ex)
        {
            vorschau.Meldungen.Add(new PruefMeldung(PruefStufe.Unlesbar, "LESEFEHLER", ex.Message));
            return vorschau;
        }
        if (zeilen.Count == 0)
        {
            vorschau.Meldungen.Add(new PruefMeldung(PruefStufe.Unlesbar, "DATEI_LEER"));
            return vorschau;
        }
        vorschau.Lesbar = true;
        vorschau.Zeilen = zeilen.Take(Vorschauzeilen).ToList();
        vorschau.Spaltenzahl = zeilen.Take(Vorschauzeilen).Max(z => z.Length);
        vorschau.ProbeVormerken(() => Probe(pfad, zeilen, o, format));
        return vorschau;
    }

    /// <summary>
    /// Die Probe: Werte der Wertspalte ab der ersten Datenzeile (höchstens <c>Zeilenzahl</c>
    /// Zeilen), in kW umgerechnet, bei Viertelstundenwerten zu Stundenmitteln verdichtet; dann
    /// Werteanzahl und Prüfung des Formats. Ein Format mit eigenem Dateibild prüft die Datei selbst.
    /// </summary>
    internal static GanglinienProbe Probe(string pfad, IReadOnlyList<string[]> zeilen, GanglinienImportOptionen o, GanglinienImportFormat format)
    {
        if (format?.Dateibild != null)
        {
            GanglinienDateibild bild = format.Dateibild(pfad);
            return new GanglinienProbe
            {
                Erfolgreich = string.IsNullOrEmpty(bild.Grund) && bild.Werte.Length > 0,
                Grund = bild.Grund ?? "", Werte = bild.Werte, ZeilenAbStart = bild.Werte.Length,
                Kennzahlen = bild.Kennzahl, Modell = bild.Modell
            };
        }

        var werte = new List<double>();
        var zeiten = new List<DateTime>();
        int start = Math.Max(1, o.ErsteDatenzeileWirksam) - 1;
        int ende = o.Zeilenzahl > 0 ? Math.Min(zeilen.Count, start + o.Zeilenzahl) : zeilen.Count;
        for (int i = start; i < ende; i++)
        {
            string[] zeile = zeilen[i];
            // Blank lines at the end of a file are no data.
            if (zeile.All(z => z.Trim().Length == 0)) continue;
            if (o.WertSpalte >= zeile.Length)
                return Abgelehnt(Text("SPALTE_FEHLT", (i + 1).ToString(CultureInfo.CurrentCulture), (o.WertSpalte + 1).ToString(CultureInfo.CurrentCulture)), i - start);
            if (!Zahl(zeile[o.WertSpalte], o.Dezimaltrenner, out double wert))
                return Abgelehnt(Text("ZAHL_UNLESBAR", (i + 1).ToString(CultureInfo.CurrentCulture), zeile[o.WertSpalte]), i - start);
            werte.Add(wert);
            if (o.ZeitSpalte >= 0 && o.ZeitSpalte < zeile.Length && Zeitpunkt(zeile[o.ZeitSpalte], out DateTime t)) zeiten.Add(t);
        }
        int gelesen = Math.Max(0, ende - start);
        if (werte.Count == 0) return Abgelehnt(Text("KEINE_WERTE"), gelesen);

        bool viertel = Viertelstuendlich(o.Raster, zeiten, werte.Count);
        double[] reihe = Umrechnen(werte, o.Einheit, viertel ? 0.25 : 1.0);
        if (viertel) reihe = Stundenmittel(reihe);

        string grund = "";
        if (format != null && format.Werteanzahl > 0 && reihe.Length != format.Werteanzahl)
            grund = Text("LAENGE_FALSCH", reihe.Length.ToString(CultureInfo.CurrentCulture), format.Werteanzahl.ToString(CultureInfo.CurrentCulture));
        if (grund.Length == 0 && format?.Pruefung != null) grund = format.Pruefung(reihe) ?? "";

        double[] bildreihe = format?.Bildreihe != null ? format.Bildreihe(reihe) : reihe;
        Zeichenmodell modell = format?.Bildzeichner != null
            ? format.Bildzeichner(bildreihe)
            : ChartRenderer.JahresverlaufModell(Path.GetFileNameWithoutExtension(pfad ?? ""), bildreihe, format?.Einheit ?? "kW", format?.Farbrolle ?? Farbrolle.BEDARF);
        var ci = CultureInfo.CurrentCulture;
        string einheit = format?.Einheit ?? "kW";
        return new GanglinienProbe
        {
            Erfolgreich = grund.Length == 0,
            Grund = grund,
            Werte = reihe,
            ZeilenAbStart = gelesen,
            Zeile = string.Format(ci, Res("IMPORT_PROBE_WERTE"), gelesen.ToString("N0", ci), reihe.Length.ToString("N0", ci),
                Res(viertel ? "IMPORT_PROBE_VIERTEL" : "IMPORT_PROBE_STUNDE")),
            Kennzahlen = string.Join(" · ",
                string.Format(ci, "{0:0.##} … {1:0.##} {2}", reihe.Min(), reihe.Max(), einheit),
                string.Format(ci, "Ø {0:0.##} {1}", reihe.Average(), einheit)),
            Modell = modell
        };
    }

    /// <summary>Alle Zeilen der Datei als Zellen: bei einer Mappe das gewählte Blatt (sonst das
    /// erste), bei Text mit dem Trennzeichen geteilt (<c>'\0'</c>: eine Spalte).</summary>
    internal static List<string[]> Zeilen(string pfad, GanglinienImportOptionen o, out List<string> blaetter, out string blatt)
    {
        blaetter = new List<string>();
        blatt = "";
        var zeilen = new List<string[]>();
        if (IstExcelPfad(pfad))
        {
            using var mappe = new XLWorkbook(pfad);
            blaetter = mappe.Worksheets.Select(w => w.Name).ToList();
            IXLWorksheet? ws = mappe.Worksheets.FirstOrDefault(w => w.Name == o.Blattname) ?? mappe.Worksheets.FirstOrDefault();
            if (ws == null) return zeilen;
            blatt = ws.Name;
            IXLRange? bereich = ws.RangeUsed();
            if (bereich == null) return zeilen;
            int spalten = bereich.ColumnCount();
            foreach (IXLRangeRow r in bereich.Rows())
            {
                var z = new string[spalten];
                for (int s = 0; s < spalten; s++)
                {
                    XLCellValue v = r.Cell(s + 1).Value;
                    z[s] = v.IsNumber ? v.GetNumber().ToString("R", CultureInfo.InvariantCulture)
                        : v.IsDateTime ? v.GetDateTime().ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture)
                        : v.ToString(CultureInfo.InvariantCulture);
                }
                zeilen.Add(z);
            }
            return zeilen;
        }
        foreach (string zeile in TextZeilen(pfad))
        {
            if (zeile.Trim().Length == 0 && zeilen.Count == 0) continue;
            zeilen.Add(o.Trennzeichen == '\0'
                ? new[] { zeile.Trim().Trim('"') }
                : zeile.Split(o.Trennzeichen).Select(x => x.Trim().Trim('"')).ToArray());
        }
        // Trailing blank lines are not rows of the file.
        while (zeilen.Count > 0 && zeilen[^1].All(z => z.Length == 0)) zeilen.RemoveAt(zeilen.Count - 1);
        return zeilen;
    }

    /// <summary>Das Trennzeichen, das in den Kopfzeilen am häufigsten und in jeder Zeile gleich
    /// oft steht; <c>'\0'</c>, wenn keines passt.</summary>
    internal static char Trenner(IReadOnlyList<string> zeilen)
    {
        char best = '\0';
        int bestZahl = 0;
        foreach (char t in TRENNER)
        {
            int[] zahlen = zeilen.Select(z => z.Count(c => c == t)).ToArray();
            if (zahlen.Length == 0 || zahlen.Min() == 0) continue;
            // The last lines decide, since a file may start with a free-text title line.
            int zahl = zahlen[^1];
            if (zahlen.Skip(zahlen.Length / 2).All(n => n == zahl) && zahl > bestZahl)
            {
                best = t;
                bestZahl = zahl;
            }
        }
        return best;
    }

    /// <summary>Der Dezimaltrenner: beim Komma als Trennzeichen der Punkt, sonst der, der in den
    /// Zellen öfter zwischen zwei Ziffern steht (bei Gleichstand das Komma); Zeitstempel zählen nicht.</summary>
    internal static char Dezimal(IReadOnlyList<string> zeilen, char trenner)
    {
        if (trenner == ',') return '.';
        int komma = 0, punkt = 0;
        foreach (string z in zeilen.SelectMany(x => trenner == '\0' ? new[] { x } : x.Split(trenner)).Where(c => !Zeitpunkt(c, out _)))
            for (int i = 1; i < z.Length - 1; i++)
            {
                if (!char.IsDigit(z[i - 1]) || !char.IsDigit(z[i + 1])) continue;
                if (z[i] == ',') komma++;
                else if (z[i] == '.') punkt++;
            }
        return punkt > komma ? '.' : ',';
    }

    /// <summary>Eine Zahl mit dem gegebenen Dezimaltrenner; der andere gilt als Tausendertrenner.</summary>
    internal static bool Zahl(string text, char dezimal, out double wert)
    {
        string t = (text ?? "").Replace(" ", "").Replace("\u00A0", "");
        t = dezimal == ',' ? t.Replace(".", "").Replace(',', '.') : t.Replace(",", "");
        return double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out wert) && double.IsFinite(wert);
    }

    /// <summary>Viertelstundenwerte: so gewählt, aus den Zeitstempeln (15 Minuten Abstand) oder,
    /// ohne sie, aus der Zahl eines Jahres Viertelstunden.</summary>
    internal static bool Viertelstuendlich(GanglinienRaster raster, IReadOnlyList<DateTime> zeiten, int anzahl)
    {
        if (raster == GanglinienRaster.Variabel) return true;
        if (raster == GanglinienRaster.Stunde) return false;
        if (zeiten.Count >= 2) return (zeiten[1] - zeiten[0]).TotalMinutes == 15;
        return anzahl == 8760 * 4 || anzahl == 8784 * 4;
    }

    /// <summary>Die Werte in kW: MW mal 1000, Energie je Intervall durch die Intervalldauer.</summary>
    internal static double[] Umrechnen(IReadOnlyList<double> werte, GanglinienEinheit einheit, double intervallStunden) =>
        werte.Select(w => einheit switch
        {
            GanglinienEinheit.Mw => w * 1000d,
            GanglinienEinheit.KwhJeIntervall => w / intervallStunden,
            _ => w
        }).ToArray();

    /// <summary>Je vier Werte ihr Mittel; eine angebrochene letzte Stunde mittelt, was sie hat.</summary>
    internal static double[] Stundenmittel(double[] viertel)
    {
        var stunden = new double[(viertel.Length + 3) / 4];
        for (int h = 0; h < stunden.Length; h++)
            stunden[h] = viertel.Skip(h * 4).Take(4).Average();
        return stunden;
    }

    private static GanglinienProbe Abgelehnt(string grund, int zeilen) =>
        new() { Erfolgreich = false, Grund = grund, ZeilenAbStart = Math.Max(0, zeilen) };

    /// <summary>Wert- und Zeitspalte aus der ersten Zeile, deren Zellen Zahlen tragen; steht darüber
    /// eine Zeile ohne Zahl, ist sie die Kopfzeile.</summary>
    private static void SpaltenErkennen(GanglinienVorschau vorschau, GanglinienImportOptionen vorschlag)
    {
        for (int i = 0; i < vorschau.Zeilen.Count; i++)
        {
            string[] z = vorschau.Zeilen[i];
            int wert = Array.FindIndex(z, c => !Zeitpunkt(c, out _) && Zahl(c, vorschlag.Dezimaltrenner, out _));
            if (wert < 0) continue;
            vorschlag.WertSpalte = wert;
            vorschlag.ZeitSpalte = Array.FindIndex(z, c => Zeitpunkt(c, out _));
            vorschlag.Kopfzeile = i > 0;
            vorschlag.ErsteDatenzeile = i + 1;
            return;
        }
    }

    private static bool Zeitpunkt(string text, out DateTime zeit)
    {
        zeit = default;
        if (string.IsNullOrWhiteSpace(text) || !text.Any(c => c == ':' || c == '-' || c == '/' || c == '.' && text.Count(x => x == '.') >= 2))
            return false;
        return DateTime.TryParse(text, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out zeit)
            || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out zeit);
    }

    private static bool IstExcelPfad(string pfad)
    {
        string endung = Path.GetExtension(pfad ?? "").ToLowerInvariant();
        return endung is ".xlsx" or ".xlsm";
    }

    private static IEnumerable<string> TextZeilen(string pfad)
    {
        byte[] inhalt = File.ReadAllBytes(pfad);
        string text;
        try { text = new UTF8Encoding(false, true).GetString(inhalt); }
        catch (DecoderFallbackException)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            text = Encoding.GetEncoding(1252).GetString(inhalt);
        }
        if (text.Length > 0 && text[0] == '\uFEFF') text = text.Substring(1);
        return text.Split('\n').Select(z => z.TrimEnd('\r'));
    }

    private static string TrennerName(char t) => t switch
    {
        ';' => ";", ',' => ",", '\t' => "Tab", '|' => "|", _ => "-"
    };

    private static string Text(string schluessel, params string[] werte) =>
        GanglinienProtokollText.Text(new PruefMeldung(PruefStufe.Fehler, schluessel, werte));

    private static string Res(string schluessel)
    {
        string? text = null;
        try { text = MyResource.Resource.ResourceManager.GetString(schluessel, MyResource.Resource.Culture); }
        catch (Exception) { }
        return string.IsNullOrEmpty(text) ? schluessel : text;
    }
}
