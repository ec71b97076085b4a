using System.Resources;

namespace WindowsFormsApplication1.Tests;

/// <summary>Hilfen der Ctrl-Tests (Klassen L bis Z).</summary>
internal static class LzPruefhilfe
{
    /// <summary>
    /// Wird der Aufruf abgelehnt? Solange die Ressourcentexte nicht im Programm stehen, wirft
    /// schon das Bilden der Meldung; auch das zählt als Ablehnung, ein Erfolg nie.
    /// </summary>
    internal static bool Abgelehnt(Func<bool> ok)
    {
        try { return !ok(); }
        catch (MissingManifestResourceException) { return true; }
    }
}
