/*
 * Adapts the general profile builder to battery storage by passing a fixed, ordered list of field
 * keys and identifications, together with the caller's data, to Satzsteckbrief.Zeilen. Rows
 * therefore follow this list's order, and the last entry, marked "invest", is dropped in favour of
 * the cost rows whenever costs are given.
 */
using EPOS.UI.Bausteine;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Adds nothing of its own and inherits every caption; it serves as the texts type that the storage
/// Zeilen requires.
/// </summary>
public sealed class StromspeicherSteckbriefTexte : SatzsteckbriefTexte
{
}

/// <summary>
/// Das Banner mit den Merkmalen eines Stromspeichers.
/// </summary>
public static class StromspeicherSteckbrief
{
    /// <summary>
    /// Die Merkmale eines Stromspeichers in ihrer Abfolge — Schlüssel und Kennung.
    /// </summary>
    public static readonly IReadOnlyList<(string Schluessel, string Kennung)> Auswahl =
    [
        ("BEZEICHNER",      "name"),
        ("FIRMA",           "hersteller"),
        ("TYP",             "typ"),
        ("ENERGIE",         "kapazitaet"),
        ("LEISTUNG",        "leistung"),
        ("WIRKUNGSGRAD_RT", "wirkungsgrad"),
        ("LADEZUSTAND",     "ladezustand"),
        ("ZYKLEN",          "zyklen"),
        ("DEGRADATION",     "degradation"),
        ("STANDBY",         "standby"),
        ("SELBSTENTLADUNG", "selbstentladung"),
        ("KOSTENSATZ",      "invest"),
    ];

    /// <summary><see cref="Satzsteckbrief.Zeilen"/> eines Stromspeicher-Banners.</summary>
    public static IReadOnlyList<Steckbriefzeile> Zeilen(
        IReadOnlyList<BrowserFeldwert>? felder, ErzeugerDetail? detail,
        StromspeicherSteckbriefTexte texte,
        (double Investkosten, double Betriebskosten)? kosten = null,
        IEnumerable<Steckbriefzeile>? zusatz = null)
        => Satzsteckbrief.Zeilen(felder, detail, Auswahl, texte, kosten, zusatz);
}
