using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Katalog für die Dublettenprüfung: seine Tabelle, die Spalte des Namens und die Spalten,
    /// die beim Inhaltsvergleich nicht zählen.
    /// </summary>
    public sealed class KatalogDefinition
    {
        public string Tabelle { get; init; } = "";

        /// <summary>Die Spalte mit der Bezeichnung des Satzes.</summary>
        public string NamensSpalte { get; init; } = "Bezeichner";

        /// <summary>Weitere Spalten außerhalb des Inhaltsvergleichs (Groß-/Kleinschreibung egal).</summary>
        public IReadOnlyCollection<string> Ausgenommen { get; init; } = Array.Empty<string>();
    }
}
