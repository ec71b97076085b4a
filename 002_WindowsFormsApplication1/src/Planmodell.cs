using SpeicherEngine;

namespace WindowsFormsApplication1;

/// <summary>
/// Bearbeitungszustand einer als Arbeitsinstanz im <see cref="Planmodell"/> geführten Zone
/// (<see cref="Planzone"/>).
/// </summary>
internal sealed class Planzone
{
    /// <summary>Die zugrunde liegende Profil-Arbeitskopie.</summary>
    internal Planprofil? Profil { get; set; }

    /// <summary>Nutzung (Profilname) dieser Zonenausprägung.</summary>
    internal string? Nutzung => Profil?.Name;

    /// <summary>Herkunft/Quelle des Profilvorrats für diese Zone.</summary>
    internal Profilquelle Quelle { get; set; }

    /// <summary>Quellinstanz (Zonenname/-schlüssel) bei Übernahme aus dem Vorrat.</summary>
    internal string? Herkunft { get; set; }

    /// <summary>Technische Quellkennung der Vorratsinstanz.</summary>
    internal string? Quellkennung { get; set; }

    /// <summary>Mit diesem Lauf angelegt.</summary>
    internal bool Angelegt { get; set; }

    /// <summary>Veränderung nach dem Anlegen gegenüber dem Bestand.</summary>
    internal bool Geaendert { get; set; }

    /// <summary>Zonenkonditionierung der geladenen Zonendatei; kann <see langword="null"/> sein.</summary>
    internal Zonenkonditionierung? Projektdatei { get; set; }

    /// <summary>
    /// Diese Zone gehört zum laufenden Platzierungsprojekt.
    /// </summary>
    internal bool AusPlatzierung { get; set; }

    /// <summary>Vorgeschlagener Dateiname für diese Zone.</summary>
    internal string? Dateivorschlag { get; set; }

    /// <summary>Flache Kopie dieser Arbeitsinstanz.</summary>
    internal Planzone Kopie() => (Planzone)MemberwiseClone();

    /// <summary>
    /// Prints key, a space and name, with the usage in brackets only when a profile with a name is
    /// set. For example, key "03", name "Flur" and usage "Verkehr" give "03 Flur [Verkehr]", and
    /// without a profile "03 Flur".
    /// </summary>
    public override string ToString() => Schluessel + " " + Name + (Nutzung == null ? "" : " [" + Nutzung + "]");

    /// <summary>
    /// Starts empty rather than null so the string concatenation in ToString always has a value.
    /// Kopie shares this and every other reference, Profil included, with the original.
    /// </summary>
    internal string Schluessel { get; set; } = "";

    /// <summary>
    /// With key and name both left empty, ToString returns a single space.
    /// </summary>
    internal string Name { get; set; } = "";
}

/// <summary>
/// Ergebnis eines Planungsschritts: Erfolg, optionale Prüfmeldung und betroffener Schlüssel.
/// </summary>
internal sealed record Planschritt(
    bool Ok,
    PruefMeldung? Meldung = null,
    string? Schluessel = null);

/// <summary>
/// Restplatzierung/Nicht platzierbar: begründet je Raum, warum er der Zone nicht
/// (vollständig) zugeordnet wurde.
/// </summary>
internal sealed record Restplatzierung(
    string Raum,
    Platzierungsgrund Grund,
    string Zone,
    double? GemeinsamM2 = null);

/// <summary>
/// Planbilanz je Zone: Platzierter Bestand je Zone, Platzierte Fläche.
/// </summary>
internal sealed record Planbilanzzeile(
    string Schluessel,
    string Name,
    string? Nutzung,
    bool? Beheizt,
    int Raeume,
    double FlaecheM2);
