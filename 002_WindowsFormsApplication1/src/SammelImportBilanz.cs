using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Wie ein Paket eines Sammelimports ausging.</summary>
    public enum SammelImportAusgang
    {
        Importiert,
        /// <summary>Eingelesen unter neuem Namen, weil der Name schon vergeben war.</summary>
        Umbenannt,
        /// <summary>Nicht eingelesen, weil das Projekt schon vorhanden war.</summary>
        Uebersprungen,
        Fehler
    }

    /// <summary>Ein Paket eines Sammelimports: Datei, Ausgang, Grund und die Zeilen seines Berichts.</summary>
    public sealed record SammelImportZeile(string Datei, SammelImportAusgang Ausgang, string Grund, IReadOnlyList<string> Bericht);

    /// <summary>Die Bilanz eines Sammelimports: je Paket eine Zeile und die Summen.</summary>
    public sealed class SammelImportBilanz
    {
        public List<SammelImportZeile> Zeilen { get; } = new List<SammelImportZeile>();

        public int Pakete => Zeilen.Count;

        public int Importiert => Zeilen.Count(z => z.Ausgang == SammelImportAusgang.Importiert);

        public int Umbenannt => Zeilen.Count(z => z.Ausgang == SammelImportAusgang.Umbenannt);

        public int Uebersprungen => Zeilen.Count(z => z.Ausgang == SammelImportAusgang.Uebersprungen);

        public int Fehler => Zeilen.Count(z => z.Ausgang == SammelImportAusgang.Fehler);

        /// <summary>Ob mindestens ein Paket etwas in die Datenbank geschrieben hat.</summary>
        public bool EtwasGeschrieben => Importiert + Umbenannt > 0;
    }
}
