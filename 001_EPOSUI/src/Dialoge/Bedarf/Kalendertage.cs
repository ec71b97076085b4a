using System;
using System.Collections.Generic;
using System.Globalization;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Rechenwerk des Kalenders: Jahrestage, Daten im Anzeigejahr und
/// Tagbezeichnungen.
/// </summary>
public static class Kalendertage
{
    /// <summary>
    /// Die Tage je Monat eines Nicht‑Schaltjahres.
    /// </summary>
    public static IReadOnlyList<int> TageJeMonat { get; } =
        [31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31];

    /// <summary>Der Rückfall des Anfangswochentags: der Sonntag.</summary>
    public const int WOCHENTAG_RUECKFALL = 6;

    /// <summary>Der Jahrestag des Datums in einem Nicht‑Schaltjahr.</summary>
    public static int Jahrestag(int monat, int tag)
    {
        // Sums the full months before the given one. For example, 1 March gives 31 + 28 + 1 = 60.
        var tagDesJahres = 0;
        for (var i = 1; i < monat; i++)
            tagDesJahres += TageJeMonat[i - 1];
        // The day is capped at the month length, so 29 February maps to 59, the same day as 28
        // February.
        return tagDesJahres + Math.Min(tag, TageJeMonat[monat - 1]);
    }

    /// <summary>Der Jahrestag des Datums, null für „kein Datum".</summary>
    public static int? Jahrestag(DateOnly? datum) =>
        datum is { } d ? Jahrestag(d.Month, d.Day) : null;

    /// <summary>Das Datum im gewählten Anzeigejahr, null außerhalb 1..365.</summary>
    public static DateOnly? Datum(int? tag, int jahr)
    {
        // Only days 1..365 are valid, because the display year always has 365 days.
        if (tag is null || tag < 1 || tag > 365)
            return null;
        var wert = tag.Value;
        var monat = 1;
        // Subtracts month lengths until the rest fits. For example, 60 leaves 1 in March, so the
        // result is 1 March even when jahr is a leap year.
        while (wert > TageJeMonat[monat - 1])
        {
            wert -= TageJeMonat[monat - 1];
            monat++;
        }
        return new DateOnly(jahr, monat, wert);
    }

    /// <summary>
    /// Der Wochentagname der aktuellen Kultur: kurz ohne Punkt oder lang.
    /// </summary>
    public static string Wochentagname(int wochentag, bool kurz = false)
    {
        var dateTime = CultureInfo.CurrentUICulture.DateTimeFormat;
        // Die Namenslisten der Kultur beginnen mit dem Sonntag.
        var tag = (((wochentag % 7) + 7) % 7 + 1) % 7;
        return kurz ? dateTime.AbbreviatedDayNames[tag].TrimEnd('.') : dateTime.DayNames[tag];
    }

    /// <summary>
    /// Das Anzeigejahr des Kalenders: das gemeldete, sonst das erste
    /// Nicht‑Schaltjahr ab 2001, dessen 1. Januar auf den gegebenen
    /// Wochentag fällt.
    /// </summary>
    public static int Darstellungsjahr(int wochentagJan1, int? jahr)
    {
        // A year that is passed in is used as it is, even if it is a leap year.
        if (jahr is int j)
            return j;
        // The search can only match for wochentagJan1 in 0..6. 2001 starts on a Monday, so 0
        // returns 2001.
        var wert = 2001;
        while (true)
        {
            if (!DateTime.IsLeapYear(wert))
            {
                // DayOfWeek counts Sunday as 0; adding 6 and taking modulo 7 gives Monday = 0 and
                // Sunday = 6.
                var wochentag = ((int)new DateTime(wert, 1, 1).DayOfWeek + 6) % 7;
                if (wochentag == wochentagJan1)
                    return wert;
            }
            wert++;
        }
    }

    /// <summary>
    /// Die Tagbezeichnung: mit Jahr „TT.MM.JJJJ", ohne Jahr der kurze
    /// Wochentag mit „TT.MM.".
    /// </summary>
    public static string Anzeige(int tag, int wochentagJan1, int? jahr)
    {
        // Without a year, the dates come from 2001, which is non-leap like the display year.
        var datum = Datum(tag, jahr ?? 2001);
        if (datum is null)
            return "";
        var wert = CultureInfo.InvariantCulture;
        var monat = datum.Value.Day.ToString("00", wert) + "." +
            datum.Value.Month.ToString("00", wert) + ".";
        return jahr is int j
            ? monat + j.ToString(wert)
            : Wochentagname((wochentagJan1 + tag - 1) % 7, true) + " " + monat;
    }

    /// <summary>Die kurze Tagbezeichnung, TT.MM.</summary>
    public static string Kurz(int tag, int jahr)
    {
        var datum = Datum(tag, jahr);
        if (datum is null)
            return "";
        var wert = CultureInfo.InvariantCulture;
        return datum.Value.Day.ToString("00", wert) + "." +
            datum.Value.Month.ToString("00", wert) + ".";
    }
}
