using System;

namespace EPOS.UI.Dialoge.Kosten
{
    /// <summary>
    /// Die Sicht der KI-Schnittstelle auf den Spotpreis-Import (Maske Form_SpotpreisImport): die
    /// Bezeichnung der Reihe und „allen Projekten zur Verfügung stellen" zum Lesen und Setzen, das
    /// Jahr der geprüften Datei nur zum Lesen. Ohne Weg liest ein Feld leer bzw. 0.
    /// </summary>
    public sealed class SpotpreisImportKiSicht
    {
        public Func<string>? BezeichnungLesen { get; init; }
        public Action<string>? BezeichnungSetzen { get; init; }
        public Func<bool>? StammLesen { get; init; }
        public Action<bool>? StammSetzen { get; init; }
        public Func<int>? JahrLesen { get; init; }

        /// <summary>Die Bezeichnung der zu speichernden Reihe.</summary>
        public string Bezeichnung { get => BezeichnungLesen?.Invoke() ?? ""; set => BezeichnungSetzen?.Invoke(value ?? ""); }

        /// <summary>Die Reihe allen Projekten zur Verfügung stellen (Stammdaten)?</summary>
        public bool FuerAlleProjekte { get => StammLesen?.Invoke() ?? false; set => StammSetzen?.Invoke(value); }

        /// <summary>Das Jahr der geprüften Datei; 0, solange keine erfolgreich geprüft ist.</summary>
        public int Jahr => JahrLesen?.Invoke() ?? 0;
    }
}
