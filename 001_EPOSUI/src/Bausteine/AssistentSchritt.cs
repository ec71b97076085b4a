using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Bausteine;

/// <summary>Ein Schritt des Assistenten — die Seite legt fest, was er im Fluss heißt.</summary>
public sealed class AssistentSchritt
{
    /// <summary>
    /// Empty by default rather than null, so displaying it needs no null check.
    /// </summary>
    public string Titel { get; set; } = "";
    public RenderFragment? Inhalt { get; set; }
    public bool Aktiv { get; set; }
}
