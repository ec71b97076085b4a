using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein gbXML-Zeitplan (<c>Schedule</c>): seine Jahresabschnitte mit den Wochenplänen.
    /// Temperaturpläne (<c>Temp</c>) tragen °C, Anteilspläne (<c>Fraction</c>, <c>OnOff</c>)
    /// Anteile der Nennlast.
    /// </summary>
    internal sealed class GbxmlZeitplan
    {
        /// <summary>Die id des Zeitplans in der Datei.</summary>
        internal string Kennung { get; init; } = "";

        /// <summary>Der Name des Zeitplans; null ohne Namen.</summary>
        internal string? Name { get; init; }

        /// <summary>Der Plantyp (<c>type</c>); null ohne Angabe.</summary>
        internal string? Typ { get; init; }

        /// <summary>Die Jahresabschnitte in der Reihenfolge der Datei.</summary>
        internal List<GbxmlJahresabschnitt> Abschnitte { get; } = new List<GbxmlJahresabschnitt>();

        /// <summary>Der Grund, aus dem der Plan verworfen wurde; null, solange er gilt.</summary>
        internal string? Verworfen { get; set; }

        /// <summary>Die Tage, deren Werte zu Stundenmitteln verdichtet wurden.</summary>
        internal int VerdichteteTage { get; set; }

        /// <summary>Ein Temperaturplan.</summary>
        internal bool IstTemperatur => string.Equals(Typ, "Temp", StringComparison.OrdinalIgnoreCase);

        /// <summary>Ein Plan aus Anteilen der Nennlast (auch Ein/Aus).</summary>
        internal bool IstAnteil => string.Equals(Typ, "Fraction", StringComparison.OrdinalIgnoreCase)
            || string.Equals(Typ, "OnOff", StringComparison.OrdinalIgnoreCase);

        /// <summary>Die Bezeichnung in Meldungen: der Name, ohne Namen die Kennung.</summary>
        internal string Anzeige => string.IsNullOrWhiteSpace(Name) ? Kennung : Name.Trim();
    }

    /// <summary>
    /// Ein Jahresabschnitt (<c>YearSchedule</c>) eines gbXML-Zeitplans: von Tag bis Tag (1 bis 365,
    /// beide eingeschlossen) gilt ein Wochenplan. Liegt das Ende vor dem Beginn, reicht der
    /// Abschnitt über den Jahreswechsel.
    /// </summary>
    internal sealed class GbxmlJahresabschnitt
    {
        internal string? Kennung { get; init; }
        internal string? Name { get; init; }
        internal int Beginn { get; set; } = 1;
        internal int Ende { get; set; } = 365;
        internal GbxmlWochenplan Woche { get; set; } = new GbxmlWochenplan();

        /// <summary>Liegt der Tag (1 bis 365) im Abschnitt?</summary>
        internal bool Enthaelt(int tag) => Beginn <= Ende
            ? tag >= Beginn && tag <= Ende
            : tag >= Beginn || tag <= Ende;

        /// <summary>Die Zahl der Tage des Abschnitts.</summary>
        internal int Tage => Beginn <= Ende ? Ende - Beginn + 1 : 365 - Beginn + 1 + Ende;
    }

    /// <summary>
    /// Ein Wochenplan (<c>WeekSchedule</c>) eines gbXML-Zeitplans: je Tagtyp der Datei 24
    /// Stundenwerte. Ein Wochentag nimmt seinen Einzeltag, sonst Werktag bzw. Wochenende, dann
    /// „Wochenende oder Feiertag" und zuletzt „alle Tage".
    /// </summary>
    internal sealed class GbxmlWochenplan
    {
        /// <summary>Die Tagtypen des gbXML-Schemas.</summary>
        internal static readonly IReadOnlyList<string> TAGTYPEN = new[]
        {
            "All", "Weekday", "Weekend", "Holiday", "WeekendOrHoliday", "HeatingDesignDay", "CoolingDesignDay",
            "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat",
        };

        /// <summary>Die Einzeltage von Montag (0) bis Sonntag (6).</summary>
        internal static readonly IReadOnlyList<string> EINZELTAGE = new[] { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" };

        /// <summary>Die id des Wochenplans in der Datei.</summary>
        internal string Kennung { get; init; } = "";

        /// <summary>Je Tagtyp (ohne Rücksicht auf Groß-/Kleinschreibung) die 24 Stundenwerte.</summary>
        internal Dictionary<string, double[]> Tage { get; } = new Dictionary<string, double[]>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Die Stundenwerte des Feiertags; null, wenn der Plan keinen Feiertag nennt.</summary>
        internal double[]? Feiertag => Wert("Holiday") ?? Wert("WeekendOrHoliday");

        /// <summary>Die 24 Stundenwerte des Wochentags (0 = Montag bis 6 = Sonntag); null, wenn der Plan ihn nicht deckt.</summary>
        internal double[]? Tag(int wochentag)
        {
            if (wochentag < 0 || wochentag > 6) return null;
            bool wochenende = wochentag >= 5;
            return Wert(EINZELTAGE[wochentag])
                ?? Wert(wochenende ? "Weekend" : "Weekday")
                ?? (wochenende ? Wert("WeekendOrHoliday") : null)
                ?? Wert("All");
        }

        /// <summary>Die 168 Stundenwerte der Woche ab Montag; null, wenn ein Tag nicht gedeckt ist.</summary>
        internal double[]? Woche()
        {
            var woche = new double[168];
            for (int d = 0; d < 7; d++)
            {
                double[]? tag = Tag(d);
                if (tag == null || tag.Length < 24) return null;
                Array.Copy(tag, 0, woche, d * 24, 24);
            }
            return woche;
        }

        private double[]? Wert(string tagtyp) => Tage.TryGetValue(tagtyp, out var w) ? w : null;
    }
}
