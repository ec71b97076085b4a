/*
 * Remembers per-card display choices for the whole process, keyed by an identifier string: the
 * view a card shows, whether it is sorted, its chosen size, and the on/off state of single rows
 * for each size. Nothing is stored until a setter runs, and each getter falls back to a default
 * (Monat, unsorted, or the caller's vorgabe). Concurrent dictionaries let several threads read and
 * write without extra locking, and Vergessen clears all four stores at once.
 */
using System;
using System.Collections.Concurrent;

namespace EPOS.UI.Bausteine;

public static class Bildansichtswahl
{
    private static readonly ConcurrentDictionary<string, Bildansicht> WAHL
        = new(StringComparer.Ordinal);

    private static readonly ConcurrentDictionary<string, bool> SORTIERT
        = new(StringComparer.Ordinal);

    private static readonly ConcurrentDictionary<string, string> GROESSE
        = new(StringComparer.Ordinal);

    private static readonly ConcurrentDictionary<string, bool> REIHEN
        = new(StringComparer.Ordinal);

    /// <summary>
    /// A null identifier is read and stored under the empty key, so null and "" share one choice.
    /// </summary>
    public static Bildansicht Von(string kennung)
        => WAHL.TryGetValue(kennung ?? "", out var ansicht)
            ? ansicht
            : Bildansicht.Monat;

    public static void Setzen(string kennung, Bildansicht ansicht)
        => WAHL[kennung ?? ""] = ansicht;

    public static bool Sortiert(string kennung)
        => SORTIERT.TryGetValue(kennung ?? "", out var sortiert) && sortiert;

    public static void SortiertSetzen(string kennung, bool sortiert)
        => SORTIERT[kennung ?? ""] = sortiert;

    public static string Groesse(string kennung, string vorgabe)
        => GROESSE.TryGetValue(kennung ?? "", out var groesse)
            ? groesse
            : vorgabe;

    /// <summary>
    /// A null size is stored as "", so Groesse never returns null for a set identifier.
    /// </summary>
    public static void GroesseSetzen(string kennung, string groesse)
        => GROESSE[kennung ?? ""] = groesse ?? "";

    /// <summary>
    /// Joins the parts with "|", for example ("k1","gross","PV") gives "k1|gross|PV", so a row is
    /// remembered separately for each size.
    /// </summary>
    private static string Reihenschluessel(
        string kennung, string groesse, string reihe)
        => kennung + "|" + groesse + "|" + reihe;

    public static bool ReiheAn(string kennung, string groesse, string reihe, bool vorgabe)
        => REIHEN.TryGetValue(Reihenschluessel(kennung, groesse, reihe), out var an)
            ? an
            : vorgabe;

    public static void ReiheSetzen(string kennung, string groesse, string reihe, bool an)
        => REIHEN[Reihenschluessel(kennung, groesse, reihe)] = an;

    public static void Vergessen()
    {
        WAHL.Clear();
        SORTIERT.Clear();
        GROESSE.Clear();
        REIHEN.Clear();
    }
}

/// <summary>Welches Bild eine Bilanz- oder Lastkarte zeigt: die Monatswerte oder den Jahresgang.</summary>
public enum Bildansicht
{
    /// <summary>Zwölf Monatswerte.</summary>
    Monat,

    /// <summary>Der Verlauf über das Jahr.</summary>
    Jahr,
}
