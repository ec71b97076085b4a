using System;
using System.Collections.Generic;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>
/// Auswahl und Bausteine der Berichtsseite – was sie für jede Variante
/// braucht und was darauf zu drucken ist.
/// </summary>
public sealed class BerichtAuftrag
{
    public int AusgabeId { get; set; }

    public int SzenarioId { get; set; }

    /// <summary>Die Schlüssel der zu druckenden Bausteine.</summary>
    public IReadOnlyList<string> Bausteine { get; set; } = Array.Empty<string>();

    public string Zielordner { get; set; } = "";

    public string Vorlagenweg { get; set; } = "";

    /// <summary>
    /// Null when no template is chosen.
    /// </summary>
    public int? VorlageId { get; set; }

    /// <summary>Die gewählten Varianten.</summary>
    public IReadOnlyList<int> VariantenIds { get; set; } = Array.Empty<int>();

    /// <summary>
    /// Carried as a plain count and not derived from VariantenIds in this class.
    /// </summary>
    public int AnzahlMitStamm { get; set; }
}
