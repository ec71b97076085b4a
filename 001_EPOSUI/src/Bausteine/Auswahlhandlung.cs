using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Eine Handlung der <see cref="Auswahlleiste"/> an den gewählten Zeilen eines Katalogs: Text,
/// Ausführung und die Bedingungen, unter denen sie greift.
/// </summary>
/// <param name="Text">Die Beschriftung des Knopfs.</param>
/// <param name="Ausfuehren">Was ein Klick auslöst; ohne Ziel entfällt der Knopf.</param>
public sealed record Auswahlhandlung(string Text, EventCallback Ausfuehren)
{
    /// <summary>Wie viele Zeilen mindestens gewählt sein müssen.</summary>
    public int Mindestens { get; init; } = 1;

    /// <summary>Wie viele Zeilen höchstens gewählt sein dürfen.</summary>
    public int Hoechstens { get; init; } = int.MaxValue;

    /// <summary>Warum die Zahl der gewählten Zeilen nicht passt; leer: dann der Text.</summary>
    public string ZahlGrund { get; init; } = "";

    /// <summary>Warum die Handlung gerade nicht geht; leer, wenn sie geht.</summary>
    public string Sperrgrund { get; init; } = "";

    /// <summary>Schaltet die Handlung ganz ab, ohne Grund und ohne Klick.</summary>
    public bool Aus { get; init; }

    /// <summary>Der Zustand eines Umschalters; <c>null</c> bei einem schlichten Knopf.</summary>
    public bool? Gedrueckt { get; init; }

    /// <summary>Der Titel des Knopfs beim Überfahren; leer ohne.</summary>
    public string Kurztext { get; init; } = "";

    /// <summary>Ein zweiter, längerer Text, nach dem sich die Breite des Knopfs richtet; leer ohne.</summary>
    public string Breitenvorlage { get; init; } = "";
}
