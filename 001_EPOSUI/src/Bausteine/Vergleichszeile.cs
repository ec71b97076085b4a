using System.Collections.Generic;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Eine Zeile des Vergleichs zweier Stammblätter oder Ablaufkonstellationen.
///
/// <see cref="Abweichend"/> wird in der Komponente gesetzt, nicht im
/// Datensatz — dort sind die Werte noch Text, aus dem das Abweichende
/// erschlossen wird.
/// </summary>
public sealed record Vergleichszeile(
    string Name,
    IReadOnlyList<string> Werte,
    bool Abweichend);
