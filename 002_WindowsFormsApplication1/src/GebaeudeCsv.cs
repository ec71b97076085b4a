/*
 * Turns the selected hourly series of a building result set into delimited text, with optional
 * origin line, header rows and time columns. Gruppen converts the chosen day range and raster into
 * lists of year-hour indices. These lists drive both the per-column compression in Verdichtet and
 * the time cells of each row, so values and labels stay in step. Schreiben assembles the output
 * while counting written lines, so Vorschau can reuse it with a small limit and Text with none.
 * Zeilenzahl and Spaltenzahl use the same helpers, so their counts match what is written.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace WindowsFormsApplication1;

/// <summary>
/// Zeitreihen-Export aus dem Gebäude-Ergebnisdatensatz: die ausgewählten Zeitreihen,
/// ein Zeitraum (volles Jahr, ein Monat, ein Tagesbereich) und ein Zeitraster (Stunde,
/// tageweise, monatsweise – Leistungsgrößen als Summe je Zeitraum, die übrigen gemittelt).
/// Die geteilten Bausteine des Klima-Exports – Zeitbezug, Dateistamm, Entschärfung der
/// Zellen – werden gemeinschaftlich verwendet.
/// </summary>
public static class GebaeudeCsv
{
    /// <summary>Zeilenzahl des Spaltenvorschaufensters.</summary>
    public const int VORSCHAU_ZEILEN = 6;

    /// <summary>Stunden des Gemeinjahres.</summary>
    private const int STUNDEN = 8760;

    /// <summary>
    /// CRLF is both the row terminator when writing and the separator Vorschau splits on, so the
    /// two must stay identical.
    /// </summary>
    private const string NL = "\r\n";

    /// <summary>Tage je Monat des Gemeinjahres.</summary>
    private static readonly int[] TAGE_MONAT =
        [31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31];

    /// <summary>Der Zeitreihensatz als Text, Trennzeichen- und Zahlkultur-,
    /// Kopfzeilen-, Herkunfts-, Zeitbezug- und Zeitraummäßig wie gewählt.</summary>
    public static string Text(GebaeudeZeitreihensatz satz, GebaeudeCsvOptionen optionen) =>
        Schreiben(satz, optionen, int.MaxValue);

    /// <summary>Vorschau des Textes – wie der Export aufgebaut, auf
    /// <paramref name="zeilen"/> nichtleere Zeilen begrenzt.</summary>
    public static string Vorschau(GebaeudeZeitreihensatz satz, GebaeudeCsvOptionen optionen,
        int zeilen = VORSCHAU_ZEILEN)
    {
        // At least one line is requested even for zeilen of 0, but Take(0) then returns an empty
        // preview.
        var text = Schreiben(satz, optionen, Math.Max(zeilen, 1));
        // Splitting on CRLF leaves an empty string after the final terminator; the length filter
        // drops it along with any other empty line.
        return string.Join(NL, text.Split(NL).Where(t => t.Length > 0).Take(zeilen));
    }

    /// <summary>Die Spalten des Exports in Reihenfolge: die ausgewählten vorhandenen Reihen.</summary>
    public static IReadOnlyList<GebaeudeCsvReihe> Spalten(GebaeudeZeitreihensatz satz,
        GebaeudeCsvOptionen optionen) =>
        satz is null || optionen is null
            ? []
            : satz.Reihen.Where(r => optionen.Reihen.Contains(r.Schluessel) && r.Werte is not null)
                  .ToList();

    /// <summary>Datenzeilenzahl: 8760, je Tag/Monat 365/12, je nach Zeitraum
    /// vermindert.</summary>
    public static int Zeilenzahl(GebaeudeCsvOptionen optionen) => Gruppen(optionen).Count;

    /// <summary>Spaltenzahl einschließlich der Zeitspalten.</summary>
    public static int Spaltenzahl(GebaeudeZeitreihensatz satz, GebaeudeCsvOptionen optionen) =>
        Zeitkoepfe(optionen.Zeitspalte, optionen.Raster).Count + Spalten(satz, optionen).Count;

    /// <summary>Der vorbesetzte Dateiname: der Dateistamm des Gebäudes und das Datum.</summary>
    public static string Dateiname(GebaeudeZeitreihensatz satz, DateTime datum) =>
        string.Format(CultureInfo.InvariantCulture, MyResource.Resource.GEXP_DATEI,
            ZeitreihenCsv.Dateistamm(satz?.Gebaeude), datum.ToString("yyyy-MM-dd",
                CultureInfo.InvariantCulture));

    /// <summary>Eine Gebäudereihe am gemeinsamen Jahr verdichtet: die Stunden des
    /// Gemeinjahres in den gewählten Zeitbezug verschoben, je Gruppe die Leistungsreihen
    /// zur Energie in kWh aufsummiert, die übrigen arithmetisch gemittelt.</summary>
    public static double[] Verdichtet(GebaeudeCsvReihe reihe, GebaeudeCsvOptionen optionen)
    {
        // Input hours are taken as MEZ and shifted to the selected reference. Gemeinjahr first
        // forces exactly 8760 entries, so every group index below is in range.
        var stunden = KlimaCsv.Verschieben(Gemeinjahr(reihe.Werte), KlimaZeitbezug.Mez, optionen.Zeitbezug);
        var gruppen = Gruppen(optionen);
        var erg = new double[gruppen.Count];
        for (int g = 0; g < gruppen.Count; g++)
        {
            double summe = 0;
            int n = 0;
            // Non-finite hours are skipped rather than counted. A day with 20 finite and 4 NaN
            // hours is therefore averaged over 20, and a group with none yields NaN.
            foreach (int j in gruppen[g])
            {
                double v = stunden[j];
                if (double.IsFinite(v)) { summe += v; n++; }
            }
            // Power series are summed and the sum is passed to the kWh conversion; all other kinds
            // become the mean of the finite values.
            erg[g] = n == 0 ? double.NaN
                : reihe.Art == GebaeudeReihenart.Leistung
                    ? Energieeinheit.KWh.AusKWh(summe) : summe / n;
        }
        return erg;
    }

    private static string Schreiben(GebaeudeZeitreihensatz satz, GebaeudeCsvOptionen o,
        int zeilen)
    {
        ArgumentNullException.ThrowIfNull(satz);
        ArgumentNullException.ThrowIfNull(o);
        // Conflicting options are rejected before any text is produced, as is a selection that
        // matches no series with values.
        if (o.Widerspruechlich)
            throw new ArgumentException(
                MyResource.Resource.KEXP_DZ_KONFLIKT, nameof(o));
        var spalten = Spalten(satz, o);
        if (spalten.Count == 0)
            throw new ArgumentException(MyResource.Resource.GEXP_KEINE_REIHE, nameof(o));

        string tz = o.TrennzeichenText;
        CultureInfo k = o.Zahlkultur;
        var sb = new StringBuilder(1024);
        // Counts every written line, including the origin and header lines, against the limit;
        // Erreicht stops each stage once the limit is hit.
        int geschrieben = 0;
        bool Erreicht() => geschrieben >= zeilen;

        if (o.Herkunft)
        {
            sb.Append("# ").Append(ZeitreihenCsv.Entschaerft(Herkunftszeile(satz, o), tz)).Append(NL);
            geschrieben++;
        }

        var zeitkoepfe = Zeitkoepfe(o.Zeitspalte, o.Raster);
        if (o.Kopfart != KlimaKopfart.Ohne && !Erreicht())
        {
            // Time columns get empty unit cells so the separate unit row lines up with the name
            // row. The units are only written for MitEinheitenzeile; MitnamenUndEinheit puts them
            // in brackets after the name instead.
            var namen = new List<string>(zeitkoepfe);
            var einhk = zeitkoepfe.Select(_ => "").ToList();
            foreach (var s in spalten)
            {
                string name = ZeitreihenCsv.Entschaerft(s.Name, tz);
                string eh = ZeitreihenCsv.Entschaerft(s.Einheit(o.Raster), tz);
                if (o.Kopfart == KlimaKopfart.MitnamenUndEinheit) namen.Add(name + " [" + eh + "]");
                else { namen.Add(name); einhk.Add(eh); }
            }
            sb.Append(string.Join(tz, namen)).Append(NL);
            geschrieben++;
            if (o.Kopfart == KlimaKopfart.MitEinheitenzeile && !Erreicht())
            {
                sb.Append(string.Join(tz, einhk)).Append(NL);
                geschrieben++;
            }
        }

        if (Erreicht()) return sb.ToString();

        var gruppen = Gruppen(o);
        // Each selected column is compressed once over all groups before the rows are written, and
        // w[g] indexes the same group as gruppen[g].
        var spaltenw = spalten.Select(r => Verdichtet(r, o)).ToList();
        for (int g = 0; g < gruppen.Count && !Erreicht(); g++)
        {
            bool erste = true;
            // The time cells are derived from the first hour of the group; one flag spans time and
            // value cells, so separators appear only between cells.
            foreach (var zelle in Zeitzellen(o, gruppen[g][0], g))
            {
                if (!erste) sb.Append(tz);
                sb.Append(zelle);
                erste = false;
            }
            foreach (var w in spaltenw)
            {
                if (!erste) sb.Append(tz);
                erste = false;
                double v = w[g];
                // A non-finite value leaves its cell empty, but the separator before it was
                // already written, so later columns do not shift.
                if (double.IsFinite(v)) sb.Append(v.ToString("0.0##", k));
            }
            sb.Append(NL);
            geschrieben++;
        }
        return sb.ToString();
    }

    private static string Herkunftszeile(GebaeudeZeitreihensatz s, GebaeudeCsvOptionen o)
    {
        var teile = new List<string> { MyResource.Resource.GEXP_KOPF_EXPORT };
        // Blank values are dropped and the rest are trimmed, so missing project, building or run
        // names leave no empty key behind.
        void Teil(string schluessel, string wert) { if (!string.IsNullOrWhiteSpace(wert)) teile.Add(schluessel + " " + wert.Trim()); }
        Teil(MyResource.Resource.GEXP_KOPF_PROJEKT, s.Projekt);
        Teil(MyResource.Resource.GEXP_KOPF_GEBAEUDE, s.Gebaeude);
        Teil(MyResource.Resource.GEXP_KOPF_LAUF, s.Lauf);
        Teil(MyResource.Resource.KEXP_KOPF_ZEITBEZUG, o.Zeitbezug == KlimaZeitbezug.Utc
            ? MyResource.Resource.KEXP_ZB_UTC : MyResource.Resource.KEXP_ZB_MEZ);
        Teil(MyResource.Resource.GEXP_KOPF_RASTER, o.Raster switch
        {
            GebaeudeCsvRaster.Tag => MyResource.Resource.GEXP_RASTER_TAG,
            GebaeudeCsvRaster.Monat => MyResource.Resource.GEXP_RASTER_MONAT,
            _ => MyResource.Resource.GEXP_RASTER_STUNDE });
        return string.Join(" · ", teile);
    }

    /// <summary>Die Datenzeilen-Gruppen über die im Zeitraum gewählten Jahrestage hinweg,
    /// je Gruppe die Liste ihrer Jahresstunden.</summary>
    private static List<List<int>> Gruppen(GebaeudeCsvOptionen o)
    {
        var (von, bis) = Tagesbereich(o);
        var gruppen = new List<List<int>>();
        int letzter = -1;
        // Hours are visited in order and a new group opens whenever the raster key changes. For a
        // month raster the key is the month returned by KlimaCsv.Datum. Example: period February
        // with a day raster covers days 31–58, giving 28 groups of 24 hours starting at hour 744;
        // an hour raster gives one group per hour.
        for (int t = von; t <= bis; t++)
            for (int h = 0; h < 24; h++)
            {
                int j = t * 24 + h;
                int raum = o.Raster switch
                {
                    GebaeudeCsvRaster.Tag => t,
                    GebaeudeCsvRaster.Monat => KlimaCsv.Datum(t).Monat,
                    _ => j,
                };
                if (raum != letzter)
                {
                    gruppen.Add(new List<int>(o.Raster == GebaeudeCsvRaster.Stunde ? 1 : 24));
                    letzter = raum;
                }
                gruppen[^1].Add(j);
            }
        return gruppen;
    }

    private static (int von, int bis) Tagesbereich(GebaeudeCsvOptionen o)
    {
        switch (o.Zeitraum)
        {
            case GebaeudeCsvZeitraum.Monat:
                // The month is clamped to 1–12 and its zero-based first day is the sum of the
                // preceding month lengths. For March this gives 31+28 = 59, so the range is 59 to
                // 89.
                int monat = Math.Clamp(o.Monat, 1, 12);
                int beginn = TAGE_MONAT.Take(monat - 1).Sum();
                return (beginn, beginn + TAGE_MONAT[monat - 1] - 1);
            case GebaeudeCsvZeitraum.VonBis:
                // Day numbers are clamped to 1–365 and made zero-based, and a reversed range is
                // swapped. For example, VonTag 40 and BisTag 10 become days 9 to 39.
                int von = Math.Clamp(o.VonTag, 1, 365) - 1;
                int bis = Math.Clamp(o.BisTag, 1, 365) - 1;
                return von > bis ? (bis, von) : (von, bis);
            default:
                return (0, 364);
        }
    }

    /// <summary>Die Zeitspalten je Rasterung: die rasterrichtige Laufzahl und/oder das
    /// Datum.</summary>
    private static List<string> Zeitkoepfe(KlimaZeitspalte z, GebaeudeCsvRaster raster)
    {
        // The run-number header follows the raster, so it names hours, days or months to match the
        // number written by Zeitzellen.
        string lauf = raster switch
        {
            GebaeudeCsvRaster.Tag => MyResource.Resource.GEXP_SP_TAG,
            GebaeudeCsvRaster.Monat => MyResource.Resource.GEXP_SP_MONAT,
            _ => MyResource.Resource.KEXP_SP_STUNDE,
        };
        // The number of headers per choice must equal the number of cells Zeitzellen yields:
        // Stunde, DatumUhrzeit and Iso give one, StundeUndDatum gives two, and Keine gives none.
        return z switch
        {
            KlimaZeitspalte.Stunde => [lauf],
            KlimaZeitspalte.DatumUhrzeit => [MyResource.Resource.KEXP_SP_DATUM],
            KlimaZeitspalte.StundeUndDatum =>
                [lauf, MyResource.Resource.KEXP_SP_DATUM],
            KlimaZeitspalte.Iso => [MyResource.Resource.KEXP_SP_ISO],
            _ => [],
        };
    }

    /// <summary>Die Zeitzellen einer Datenzeile: die Laufzahl (Jahresstunde, Jahrestag oder
    /// Monat, 1-basiert) und/oder das Datum in der Form der Rasterung.</summary>
    private static IEnumerable<string> Zeitzellen(GebaeudeCsvOptionen o, int ersteStunde, int zeile)
    {
        var z = o.Zeitspalte;
        if (z == KlimaZeitspalte.Keine) yield break;
        // The run number is 1-based. With a day raster, a group starting at hour 744 lies on
        // zero-based day 31 and is numbered 32.
        int ersterTag = ersteStunde / 24;
        var (monat, tagImMonat) = KlimaCsv.Datum(ersterTag);
        if (z == KlimaZeitspalte.Stunde || z == KlimaZeitspalte.StundeUndDatum)
            yield return (o.Raster switch
            {
                GebaeudeCsvRaster.Tag => ersterTag + 1,
                GebaeudeCsvRaster.Monat => monat,
                _ => ersteStunde + 1,
            }).ToString(CultureInfo.InvariantCulture);
        if (z == KlimaZeitspalte.Stunde) yield break;

        CultureInfo k = CultureInfo.InvariantCulture;
        // The year is used only in labels; because it is a common year, the 365-day and 8760-hour
        // layout fits it.
        const int Jahr = 2025;
        // ISO form depends on the raster: hours give date, hour and offset (Z for UTC, otherwise
        // +01:00), months give year-month, and days give the full date. The other form writes
        // day.month. with the hour for the hour raster.
        yield return z == KlimaZeitspalte.Iso
            ? (o.Raster != GebaeudeCsvRaster.Tag
                ? o.Raster != GebaeudeCsvRaster.Monat
                    ? string.Format(k, "{0:0000}-{1:00}-{2:00}T{3:00}:00{4}",
                        Jahr, monat, tagImMonat, ersteStunde % 24,
                        o.Zeitbezug == KlimaZeitbezug.Utc ? "Z" : "+01:00")
                    : string.Format(k, "{0:0000}-{1:00}",
                        Jahr, monat)
                : string.Format(k, "{0:0000}-{1:00}-{2:00}",
                    Jahr, monat, tagImMonat))
            : o.Raster switch
            {
                GebaeudeCsvRaster.Tag => string.Format(k, "{0:00}.{1:00}.",
                    tagImMonat, monat),
                GebaeudeCsvRaster.Monat => string.Format(k, "{0:00}.", monat),
                _ => string.Format(k, "{0:00}.{1:00}. {2:00}:00", tagImMonat, monat,
                    ersteStunde % 24),
            };
    }

    private static double[] Gemeinjahr(double[]? werte)
    {
        var erg = new double[STUNDEN];
        // Shorter or null input is padded with NaN and longer input is cut to 8760 hours; the
        // padded hours then count as missing in Verdichtet.
        for (int i = 0; i < STUNDEN; i++) erg[i] = werte is not null && i < werte.Length ? werte[i] : double.NaN;
        return erg;
    }
}
