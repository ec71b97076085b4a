using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Eine Gruppe eines Sammelexports: die Zieldatei bei Erfolg, sonst der Grund.</summary>
    public sealed record ExportBilanzZeile(string Gruppe, string Datei, bool Erfolg, string Grund);

    /// <summary>Die Bilanz eines Sammelexports: je Gruppe eine Zeile und die Summen.</summary>
    public sealed class ExportBilanz
    {
        public List<ExportBilanzZeile> Zeilen { get; } = new List<ExportBilanzZeile>();

        /// <summary>Die Zahl der Gruppen (je Gruppe ein Paket).</summary>
        public int Pakete => Zeilen.Count;

        public int Geschrieben => Zeilen.Count(z => z.Erfolg);

        public int Fehler => Zeilen.Count(z => !z.Erfolg);
    }
}
