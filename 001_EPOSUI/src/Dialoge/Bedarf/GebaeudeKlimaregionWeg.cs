using System;
using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Weg zur Wahl der Klimaregion im Gebäudedialog: die wählbaren Regionen, die gewählte und
/// die Anbindungsstücke zum Speichern und zur Herkunftszeile. Die Zugriffe kommen vom Rufer.
/// </summary>
public sealed class GebaeudeKlimaregionWeg
{
    /// <summary>Die wählbaren Klimaregionen (Id, Bezeichnung).</summary>
    public IReadOnlyList<(int Id, string Bezeichnung)> Eintraege { get; init; } = Array.Empty<(int, string)>();
    /// <summary>Die Region, die das Projekt führt; <c>null</c> ohne Wahl.</summary>
    public int? Gewaehlt { get; init; }
    /// <summary>Speichert die gewählte Region; gibt die Fehlermeldung oder <c>null</c> bei Erfolg.</summary>
    public Func<int, string?> Speichern { get; init; } = null!;
    /// <summary>Die Herkunft der Region als Zeile (Quelle ihrer Klimadaten); leer oder <c>null</c> ohne Angabe.</summary>
    public Func<int, string?> Herkunftszeile { get; init; } = null!;
}
