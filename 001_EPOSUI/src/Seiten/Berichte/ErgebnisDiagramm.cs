using System.Collections.Generic;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>Eine Version in der Legende der Vergleichsgrafik.</summary>
/// <param name="Name">Der Name der Version.</param>
/// <param name="Farbe">Die Farbe ihrer Balken als CSS-Farbe.</param>
/// <param name="Simuliert">Ob die Version Ergebnisse hat.</param>
public sealed record ErgebnisGrafikVersion(string Name, string Farbe, bool Simuliert);

/// <summary>
/// Ein Diagramm der Vergleichsgrafik: die Kennzahlen einer Gruppe mit derselben Einheit, je
/// Version ein Balken, dazu die Zeilen als Wertetabelle für die Sprachausgabe.
/// </summary>
/// <param name="Kennung">Die Kennung des Diagramms; je Seite eindeutig.</param>
/// <param name="Bezeichnung">Der Name des Diagramms.</param>
/// <param name="Einheit">Die Einheit der Kennzahlen.</param>
/// <param name="Modell">Das Bild.</param>
/// <param name="Zeilen">Die Kennzahlen des Diagramms.</param>
public sealed record ErgebnisDiagramm(
    string Kennung,
    string Bezeichnung,
    string Einheit,
    Zeichenmodell? Modell,
    IReadOnlyList<ErgebnisVergleichZeile> Zeilen);
