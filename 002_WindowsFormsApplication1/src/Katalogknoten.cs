using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Knoten des Raumprofil-Kataloges, der ein Profil oder weitere Knoten
    /// enthält.
    /// </summary>
    internal sealed record Katalogknoten(
        string Schluessel,
        string Name,
        IReadOnlyList<Katalogknoten> Kinder,
        string Profilschluessel = null,
        Raumnutzungsprofil Profil = null);
}
