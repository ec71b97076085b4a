using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Detailtabelle eines Geräts (Kennlinie, Stützstellen ...), deren Zeilen über die Bezugsspalte an der
    /// Kopfzeile hängen; je eine Fassung im Projekt und im Stammkatalog.
    /// </summary>
    public sealed class Geraetekindprofil
    {
        public string Projekttabelle { get; init; } = "";
        public string Stammtabelle { get; init; } = "";
        /// <summary>Spalte, die auf die Kopfzeile des Geräts zeigt (z. B. ID_WP).</summary>
        public string Bezug { get; init; } = "";
        /// <summary>Feldschlüssel, unter dem eine Abweichung der Detailzeilen gemeldet wird.</summary>
        public string Schluessel { get; init; } = "";
        /// <summary>Anzeigename des Feldes; ohne ihn gilt der Schlüssel.</summary>
        public Func<string> Anzeige { get; init; }
        /// <summary>
        /// Die Reihenfolge der Zeilen zählt beim Vergleich; sonst werden die Zeilen vor dem Vergleich sortiert.
        /// </summary>
        public bool Geordnet { get; init; }
    }
}
