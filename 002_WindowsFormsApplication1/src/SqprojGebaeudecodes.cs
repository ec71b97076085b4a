/*
 * Maps numeric building codes to building type, usage and energy standard texts through lookup
 * tables, and collects warnings. Each value found adds a warning naming the value, source column
 * and code. Non-zero codes with no table entry add at most one "no mapping" warning per column.
 * The one-argument Abbilden uses the built-in tables. The overload accepts any tables and treats
 * null tables as having no entries.
 */
using System.Collections.Generic;
using System.Globalization;
using SpeicherEngine;

namespace WindowsFormsApplication1;

internal static class SqprojGebaeudecodes
{
    internal const int KEINE_ANGABE = 0;

    internal const string MELDUNG_OHNE_ABBILDUNG = "IMP_GEB_PROT_GEBAEUDECODE_OHNE_ABBILDUNG";

    internal const string MELDUNG_VERWENDUNG = "IMP_GEB_PROT_VERWENDUNG_PROJEKTDATEI";

    internal const string MELDUNG_GEBAEUDEART = "IMP_GEB_PROT_GEBAEUDEART_PROJEKTDATEI";

    internal const string MELDUNG_ENERGIESTANDARD = "IMP_GEB_PROT_ENERGIESTANDARD_PROJEKTDATEI";

    internal const string SPALTE_TYP = "BuildingType";

    internal const string SPALTE_NUTZUNG = "BuildingUsageType";

    internal const string SPALTE_WAERMESCHUTZ = "BuildingHeatInsulationStandardType";

    internal const string SPALTE_EFFIZIENZ = "BuildingEnergyEfficientType";

    internal static IReadOnlyDictionary<int, string> TabelleGebaeudeart => GEBAEUDEART;

    internal static IReadOnlyDictionary<int, string> TabelleVerwendungAusTyp => VERWENDUNG_AUS_TYP;

    internal static IReadOnlyDictionary<int, string> TabelleVerwendungAusNutzung => VERWENDUNG_AUS_NUTZUNG;

    internal static IReadOnlyDictionary<int, string> TabelleEnergiestandard => ENERGIESTANDARD;

    internal static Ergebnis Abbilden(SqprojGebaeude? g) =>
        Abbilden(g, GEBAEUDEART, VERWENDUNG_AUS_NUTZUNG, VERWENDUNG_AUS_TYP, ENERGIESTANDARD);

    internal static Ergebnis Abbilden(SqprojGebaeude? g, IReadOnlyDictionary<int, string>? gebaeudeart,
        IReadOnlyDictionary<int, string>? verwendungAusNutzung, IReadOnlyDictionary<int, string>? verwendungAusTyp,
        IReadOnlyDictionary<int, string>? energiestandard)
    {
        var e = new Ergebnis();
        if (g == null) return e;

        // This lookup never reports a miss; a missing type code is reported by the usage lookup
        // below instead.
        e.Gebaeudeart = Nachschlagen(gebaeudeart, g.Gebaeudetyp, SPALTE_TYP, e.Meldungen, false);
        if (e.Gebaeudeart != null)
            e.Meldungen.Add(Wert(MELDUNG_GEBAEUDEART, e.Gebaeudeart, SPALTE_TYP, g.Gebaeudetyp));

        var ausNutzung = Nachschlagen(verwendungAusNutzung, g.Nutzungstyp, SPALTE_NUTZUNG, e.Meldungen, true);
        // Reports an unmapped Gebaeudetyp only when no building type was found, so a type code
        // that did map is not flagged again.
        var ausTyp = Nachschlagen(verwendungAusTyp, g.Gebaeudetyp, SPALTE_TYP, e.Meldungen, e.Gebaeudeart == null);
        // Both lookups run first so their misses are recorded. Usage from Nutzungstyp is then
        // preferred over Gebaeudetyp. With the built-in tables, Gebaeudetyp 3 gives "Nicht
        // Wohngebaeude".
        if (ausNutzung != null) e.Verwendung = Verwendung(e, ausNutzung, SPALTE_NUTZUNG, g.Nutzungstyp);
        else if (ausTyp != null) e.Verwendung = Verwendung(e, ausTyp, SPALTE_TYP, g.Gebaeudetyp);

        var bezeichnung = Nachschlagen(energiestandard, g.Effizienzstandard, SPALTE_EFFIZIENZ, e.Meldungen, true);
        var heiz = Nachschlagen(energiestandard, g.Waermeschutzstandard, SPALTE_WAERMESCHUTZ, e.Meldungen, true);
        // The efficiency standard is preferred over the heat-insulation standard; both look up the
        // same table.
        if (bezeichnung != null)
        {
            e.Energiestandard = bezeichnung;
            e.Meldungen.Add(Wert(MELDUNG_ENERGIESTANDARD, bezeichnung, SPALTE_EFFIZIENZ, g.Effizienzstandard));
        }
        else if (heiz != null)
        {
            e.Energiestandard = heiz;
            e.Meldungen.Add(Wert(MELDUNG_ENERGIESTANDARD, heiz, SPALTE_WAERMESCHUTZ, g.Waermeschutzstandard));
        }

        // Only positive values are kept; zero, negative or null gives null.
        e.BauweiseJeM2 = g.CwirkWhM2K is > 0 ? g.CwirkWhM2K : null;
        return e;
    }

    /// <summary>
    /// Keeps the derivation message in VerwendungHerleitung, not in Meldungen, and formats the
    /// value through Verwendungstext.
    /// </summary>
    private static string? Verwendung(Ergebnis e, string wert, string spalte, int? code)
    {
        e.VerwendungHerleitung = new(PruefStufe.Warnung, MELDUNG_VERWENDUNG,
            new[] { GebaeudeStammCtrl.Verwendungstext(wert), spalte, Code(code) });
        return wert;
    }

    private static PruefMeldung Wert(string schluessel, string wert, string spalte, int? code) =>
        new(PruefStufe.Warnung, schluessel, new[] { wert, spalte, Code(code) });

    private static string? Nachschlagen(IReadOnlyDictionary<int, string>? tabelle, int? code, string spalte,
        List<PruefMeldung> meldungen, bool melden)
    {
        // Null and KEINE_ANGABE return null without any message.
        if (code is not (int k and not KEINE_ANGABE)) return null;
        if (tabelle != null && tabelle.TryGetValue(k, out var wert)) return wert;
        // Deduplicates by the column in Werte[0]. Both SPALTE_TYP lookups share one slot, so a
        // second miss in the same column adds nothing.
        if (melden && !meldungen.Exists(m => m.Schluessel == MELDUNG_OHNE_ABBILDUNG
                                             && m.Werte.Length > 0 && m.Werte[0] == spalte))
            meldungen.Add(new(PruefStufe.Warnung, MELDUNG_OHNE_ABBILDUNG, new[] { spalte, Code(k) }));
        return null;
    }

    private static string Code(int? code) => code?.ToString(CultureInfo.InvariantCulture) ?? "";

    /// <summary>
    /// With these tables, every non-zero code except Gebaeudetyp 3 in the usage lookup takes the
    /// no-mapping path.
    /// </summary>
    private static readonly IReadOnlyDictionary<int, string> GEBAEUDEART = new SortedDictionary<int, string>();

    private static readonly IReadOnlyDictionary<int, string> VERWENDUNG_AUS_TYP =
        new SortedDictionary<int, string> { [3] = "Nicht Wohngebaeude" };

    private static readonly IReadOnlyDictionary<int, string> VERWENDUNG_AUS_NUTZUNG = new SortedDictionary<int, string>();

    private static readonly IReadOnlyDictionary<int, string> ENERGIESTANDARD = new SortedDictionary<int, string>();

    /// <summary>Das Ergebnis der Gebaeudecodes-Abbildung und was sie im Protokoll braucht.</summary>
    internal sealed class Ergebnis
    {
        internal string? Gebaeudeart { get; set; }

        internal string? Verwendung { get; set; }

        internal PruefMeldung? VerwendungHerleitung { get; set; }

        internal string? Energiestandard { get; set; }

        internal double? BauweiseJeM2 { get; set; }

        internal List<PruefMeldung> Meldungen { get; } = new();
    }
}
