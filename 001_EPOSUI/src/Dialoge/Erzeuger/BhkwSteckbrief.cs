namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Beschriftungen des BHKW-Steckbriefs; ein eigener Typ für die BHKW-Maske, der die Texte des
/// Satzsteckbriefs übernimmt.
/// </summary>
public sealed class BhkwSteckbriefTexte : SatzsteckbriefTexte
{
}

/// <summary>
/// Das Banner mit den Merkmalen eines BHKW.
/// </summary>
public static class BhkwSteckbrief
{
    /// <summary>
    /// Die Merkmale eines BHKW in ihrer Abfolge — Schlüssel des Geräteprofils und Kennung (die
    /// Feldnamen der BHKW-Katalogmaske).
    /// </summary>
    public static readonly IReadOnlyList<(string Schluessel, string Kennung)> Auswahl =
    [
        ("BEZEICHNER",      "name"),
        ("FIRMA",           "hersteller"),
        ("MOTORTYP",        "motortyp"),
        ("BRENNSTOFF",      "energietraeger"),
        ("PTHERM",          "th_leistung"),
        ("PEL",             "el_leistung"),
        ("WIRKUNGSGRAD_EL", "wirkungsgrad_el"),
        ("WIRKUNGSGRAD_TH", "wirkungsgrad_th"),
        ("WIRKUNGSGRAD",    "wirkungsgrad_gesamt"),
        ("VORLAUF",         "vorlauf"),
        ("RUECKLAUF_MAX",   "ruecklauf_max"),
    ];

    /// <summary><see cref="Satzsteckbrief.Zeilen"/> eines BHKW-Banners.</summary>
    public static IReadOnlyList<Steckbriefzeile> Zeilen(
        IReadOnlyList<BrowserFeldwert>? felder, ErzeugerDetail? detail,
        BhkwSteckbriefTexte texte,
        (double Investkosten, double Betriebskosten)? kosten = null,
        IEnumerable<Steckbriefzeile>? zusatz = null)
        => Satzsteckbrief.Zeilen(felder, detail, Auswahl, texte, kosten, zusatz);
}
