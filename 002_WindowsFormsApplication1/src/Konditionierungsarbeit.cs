using System;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Arbeitsschritte der Konditionierung und ihre Bilanz: was ein Schritt ersetzt, gesammelt
/// zur <see cref="Konditionierungsbilanz"/> des Schritts.
/// </summary>
public static partial class Konditionierungsarbeit
{
    /// <summary>Der Posten: so viele Einträge der Art ersetzt ein Schritt.</summary>
    public static Konditionierungsposten Ersetzt(Konditionierungspostenart art, int anzahl) => new(art, anzahl);

    /// <summary>
    /// Die Bilanz eines Schritts aus dem, was er ersetzt; es bleibt nichts und es sind keine
    /// Zonen beschriftet. Posten ohne positive Anzahl fallen weg.
    /// </summary>
    public static Konditionierungsbilanz Bilanz(params Konditionierungsposten[] ersetzt) =>
        new(ersetzt ?? Array.Empty<Konditionierungsposten>(), Array.Empty<Konditionierungsposten>(), Array.Empty<string>());
}
