/*
 * Holds the data of a table view: a column with kind, width and optional project id, a cell with
 * text and optional number, formats, unit, role, alignment, bold, highlighting and warning, and a
 * row of cells with a role. All properties are set only at construction.
 */
using System.Collections.Generic;
using static WindowsFormsApplication1.BauteilkatalogSchema;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Spalte einer Tabellenansicht.</summary>
    public sealed class Tabellenspalte
    {
        public Spaltenart Art { get; init; }
        public int Breite { get; init; }
        public int? IdProjekt { get; init; }
    }

    /// <summary>Zelle einer Tabellenansicht.</summary>
    public sealed class Tabellenzelle
    {
        /// <summary>
        /// IstLeer is true only when the text equals this dash, so the default empty text does not
        /// count as empty.
        /// </summary>
        public const string STRICH = "—";

        public double? Zahl { get; init; }
        public string Format { get; init; }
        public string Excelformat { get; init; }
        public string Einheit { get; init; }
        public Tabellenrolle Rolle { get; init; }
        public Tabellenausrichtung Ausrichtung { get; init; }
        public bool Fett { get; init; }
        public Tabellenhinterlegung Hinterlegung { get; init; }
        public string Warnung { get; init; }

        /// <summary>Zelle zeigt nur den Strich.</summary>
        public bool IstLeer => Text == STRICH;

        public override string ToString() => Text;

        public string Text { get; init; } = "";
    }

    /// <summary>Zeile einer Tabellenansicht.</summary>
    public sealed class Tabellenzeile
    {
        public Tabellenzeile(IEnumerable<Tabellenzelle> zellen, Tabellenrolle rolle = Tabellenrolle.Keine)
        {
            // A null sequence gives a row with no cells. The cells are copied into a new list, so
            // later changes to the source do not reach the row.
            Zellen = (zellen ?? Enumerable.Empty<Tabellenzelle>()).ToList();
            Rolle = rolle;
        }

        public IReadOnlyList<Tabellenzelle> Zellen { get; }
        public Tabellenrolle Rolle { get; }
    }
}
