using EPOS.UI.Dialoge.Bedarf;

namespace EPOS.UI.Bausteine;

/// <summary>Die Farben der Randgruppen R0 bis R7 für Grundriss, Legende und Szene der Gebäudeansicht.</summary>
public static class GebaeudeAnsichtRandgruppen
{
    /// <summary>Die Farbe je Randgruppe, in der Reihe ihrer Werte.</summary>
    public static readonly IReadOnlyList<string> FARBEN =
        ["#1f77b4", "#ff7f0e", "#2ca02c", "#d62728", "#9467bd", "#8c564b", "#e377c2", "#17becf"];

    /// <summary>Die Farbe einer Randgruppe.</summary>
    public static string Farbe(Randgruppe g) => FARBEN[(int)g % FARBEN.Count];

    /// <summary>
    /// Ob die Gruppe im Grundriss nicht zu sehen ist: der Grundriss zeichnet Wandkanten, Böden (R3
    /// und R4 schraffiert) und Öffnungen (R7); die liegenden Flächen darüber, R5 und R6, stehen nur
    /// in der Legende.
    /// </summary>
    public static bool NurLegende(Randgruppe g) => g is Randgruppe.R5 or Randgruppe.R6;
}
