using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Zuordnungen des Bedarfsnetzes, die einen Betriebskalender wählen (Spalte
    /// <c>ID_Betriebskalender</c>).
    /// </summary>
    public static class BedarfNetzKalenderSchema
    {
        /// <summary>Die Zuordnungstabellen mit Kalenderwahl.</summary>
        public static readonly IReadOnlyList<string> ZUORDNUNGEN = new[]
        {
            "Z_Projekt_Brauchwasser", "Z_Projekt_Prozesswaerme", "Z_Projekt_Stromverbraucher",
        };
    }
}
