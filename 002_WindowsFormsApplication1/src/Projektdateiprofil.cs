#nullable enable
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>Ein aus einer Projektdatei gewonnenes Profil.</summary>
public sealed class Projektdateiprofil
{
    /// <summary>Das Raumnutzungsprofil.</summary>
    public Raumnutzungsprofil Profil { get; init; } = null!;

    /// <summary>Anzahl der Zonen zu diesem Profil.</summary>
    public int Zonen { get; init; }
}

/// <summary>Alle aus einer geparsten Datei gewonnenen Profile.</summary>
public sealed class Projektdateiprofile
{
    /// <summary>Die geparste Datei ohne Pfad.</summary>
    public string Dateiname { get; init; } = "";

    /// <summary>Dokumentkategorie.</summary>
    public string Kategorie { get; init; } = "";

    /// <summary>Alle Profile dieser Datei.</summary>
    public IReadOnlyList<Projektdateiprofil> Profile { get; init; } = Array.Empty<Projektdateiprofil>();

    /// <summary>Zusätzlicher Hinweis zur Herkunft der Daten.</summary>
    public string? Quellenhinweis { get; init; }

    /// <summary>Ablehnungsgrund, falls die Datei abgelehnt wurde.</summary>
    public string? Ablehnung { get; init; }

    /// <summary>True, wenn ein Ablehnungsgrund gesetzt ist.</summary>
    public bool Abgelehnt => Ablehnung is not null;

    /// <summary>Vollständige Parserdiagnosen.</summary>
    public IReadOnlyList<string> Meldungen { get; init; } = Array.Empty<string>();
}
