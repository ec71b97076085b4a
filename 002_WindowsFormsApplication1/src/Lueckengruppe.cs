using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>Schlüssel einer Lückengruppe: identische Bedingung der Zone.</summary>
public sealed record Lueckengruppenschluessel(string Bauteilart, string Randbedingung, int? IdNachbarzone,
    Neigungsklasse Klasse, string Sektor, int IdZone, string Geschoss, string? Stamm = null)
{
    /// <summary>Bedingungsschlüssel ohne Zone: Bauteilart | Rand | Nachbarzone | Klasse | Sektor.</summary>
    public string Hauptschluessel => string.Join("|", Bauteilart, Randbedingung ?? "", IdNachbarzone?.ToString() ?? "", Klasse, Sektor ?? "");

    /// <summary>Vollständiger Gruppenschlüssel: Bedingung | Zone | Geschoss | Stamm.</summary>
    public string Schluessel => Hauptschluessel + "|" + IdZone + "|" + Geschoss + (string.IsNullOrEmpty(Stamm) ? "" : "|" + Stamm!.ToUpperInvariant());

    /// <summary>Lesbare Beschreibung der Lückengruppe, optional mit Zonenbezeichnung.</summary>
    public string Text(string? zone = null) => string.Join(" · ",
        new[] { BauteilaufbauCtrl.BauteilartText(Bauteilart), FehlendeBauteileCtrl.RandText(Randbedingung),
            FehlendeBauteileCtrl.KlassenText(Klasse), Sektor, Geschoss, Stamm, zone }
            .Where(x => !string.IsNullOrWhiteSpace(x)));
}

/// <summary>
/// Zusammenfassung gleicher Lücken: Schlüssel, betroffene Stellen, Gesamtfläche und optionaler Vorschlag.
/// </summary>
public sealed record Lueckengruppe(Lueckengruppenschluessel Schluessel, IReadOnlyList<int> Stellen, double FlaecheM2,
    Aehnlichkeitsvorschlag? Vorschlag)
{
    /// <summary>
    /// Counts the positions, not distinct ones: a duplicate entry in Stellen counts twice. The
    /// total is independent of FlaecheM2, so a group of three positions reports 3 whatever its
    /// area. Because the record compares Stellen by list reference, two groups with equal positions
    /// in different lists are not equal.
    /// </summary>
    public int Anzahl => Stellen.Count;
}
