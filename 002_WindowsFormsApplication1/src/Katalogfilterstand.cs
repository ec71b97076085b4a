using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Filterstand einer Katalogliste: Suchtext, je Spalte ein Filterausdruck und die
    /// Sortierung. Der Stand wird an der Stelle geändert; <see cref="Katalogfilter.Anwenden"/>
    /// liest ihn. Die Sprache der Ausdrücke beschreibt <see cref="Katalogfilter"/>.
    /// </summary>
    public sealed class Katalogfilterstand
    {
        private readonly Dictionary<string, string> _ausdruecke = new Dictionary<string, string>(StringComparer.Ordinal);

        /// <summary>Suchtext über alle Spalten; leer für keine Suche.</summary>
        public string Suche { get; set; } = "";

        /// <summary>Schlüssel der Spalte, nach der sortiert wird; leer für die gelieferte Reihenfolge.</summary>
        public string Sortierspalte { get; set; } = "";

        /// <summary>Sortierrichtung.</summary>
        public bool Aufsteigend { get; set; } = true;

        /// <summary>Die gesetzten Spaltenfilter, je Spaltenschlüssel der Ausdruck.</summary>
        public IReadOnlyDictionary<string, string> Ausdruecke => _ausdruecke;

        /// <summary>Zahl der gesetzten Spaltenfilter.</summary>
        public int Anzahl => _ausdruecke.Count;

        /// <summary>Ob mindestens ein Spaltenfilter gesetzt ist.</summary>
        public bool Gesetzt => _ausdruecke.Count > 0;

        /// <summary>Der Filterausdruck der Spalte; leer, wenn keiner gesetzt ist.</summary>
        public string Ausdruck(string spalte)
        {
            return spalte != null && _ausdruecke.TryGetValue(spalte, out var a) ? a : "";
        }

        /// <summary>Ob die Spalte einen Filter trägt.</summary>
        public bool Gefiltert(string spalte) => spalte != null && _ausdruecke.ContainsKey(spalte);

        /// <summary>Setzt den Filter der Spalte; ein leerer Ausdruck hebt ihn auf.</summary>
        public void Setzen(string spalte, string ausdruck)
        {
            if (spalte == null) return;
            var a = (ausdruck ?? "").Trim();
            if (a.Length == 0) _ausdruecke.Remove(spalte);
            else _ausdruecke[spalte] = a;
        }

        /// <summary>
        /// Sortiert nach der Spalte: eine neue Spalte beginnt aufsteigend, ein zweiter Klick auf
        /// dieselbe Spalte kehrt die Richtung um.
        /// </summary>
        public void Sortieren(string spalte)
        {
            if (string.Equals(Sortierspalte, spalte, StringComparison.Ordinal))
            {
                Aufsteigend = !Aufsteigend;
            }
            else
            {
                Sortierspalte = spalte ?? "";
                Aufsteigend = true;
            }
        }

        /// <summary>Hebt alle Spaltenfilter auf; Suche und Sortierung bleiben.</summary>
        public void Zuruecksetzen() => _ausdruecke.Clear();
    }
}
