using System;
using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Berichte;

/// <summary>Eine Quelle, aus der ein Wert übernommen werden kann.</summary>
public sealed record UebernahmeQuelle(int Id, string Anzeige);

/// <summary>Die Quellenlisten der Übernahme.</summary>
public static class UebernahmeQuellen
{
    /// <summary>Keine Quelle.</summary>
    public static readonly IReadOnlyList<UebernahmeQuelle> Keine = Array.Empty<UebernahmeQuelle>();
}

/// <summary>
/// Die Vorschau einer Übernahme: ob sie möglich ist (sonst der Grund), der Wert in Quelle und Ziel,
/// die betroffenen Komponenten und ein Klartext.
/// </summary>
public sealed class UebernahmeVorschau
{
    public bool Moeglich { get; init; }
    public string Grund { get; init; } = "";
    public string? WertQuelle { get; init; }
    public string? WertZiel { get; init; }
    public string Komponenten { get; init; } = "";
    public string Klartext { get; init; } = "";
}

/// <summary>Die gewählte Quelle der Übernahme.</summary>
public sealed record BkUebernahmeErgebnis(int QuelleId);
