using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Fernwartungsentscheidung als reine Vorschrift: erlaubt oder nicht, mit Grund.
    /// </summary>
    public sealed record Fernwartungsfreigabe(bool Erlaubt, string Grund)
    {
        /// <summary>
        /// Permission carries no reason, so Grund stays empty.
        /// </summary>
        public static Fernwartungsfreigabe Frei { get; } = new(true, "");
    }

    /// <summary>
    /// Ergebnis des Supportpakets: Pfad, enthaltene und fehlende Bausteine, Fehlertext.
    /// </summary>
    public sealed record Supportpaketergebnis(
        string Pfad,
        IReadOnlyList<string> Enthalten,
        IReadOnlyList<string> Fehlend,
        string Fehler)
    {
        public static Supportpaketergebnis Abgebrochen { get; } =
            new("", Array.Empty<string>(), Array.Empty<string>(), "");

        /// <summary>
        /// Only counts as written with a path and no error text, so Abgebrochen, with its empty
        /// path, never does.
        /// </summary>
        public bool Geschrieben => !string.IsNullOrEmpty(Pfad) && string.IsNullOrEmpty(Fehler);
    }
}
