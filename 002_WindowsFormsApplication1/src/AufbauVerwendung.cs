using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Über einen Aufbau aufgelöste Verwendung einer Material-Baustoff-Zuordnung: die Projekt-Bauteile samt
/// Bauteilart und Fläche sowie die Anzahlen der anderen Projekte, deren Bauteile und der Katalog-Bauteile.
/// Es wird nur <b>gesucht</b> — nie verändert (reine Suche).
/// </summary>
public sealed record AufbauVerwendung(
    IReadOnlyList<VerwendungBauteil> BauteileImProjekt,
    int AndereProjekte,
    int BauteileAndererProjekte,
    int Katalogbauteile)
{
    /// <summary>Gesamtfläche aller Projekt-Bauteile [m²].</summary>
    public double FlaecheImProjekt =>
        BauteileImProjekt.Sum(b => b.Flaeche);

    /// <summary>Leere Verwendung (kein Baustoff-Eintrag gewählt).</summary>
    public static AufbauVerwendung Leer { get; } = new([], 0, 0, 0);
}
