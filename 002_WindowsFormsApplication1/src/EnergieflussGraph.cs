/*
 * Plain data holders for an energy-flow diagram: nodes, bands (arrows) between nodes, legend
 * entries, and one container that bundles them with a filter, a hint text and stage titles. None
 * of the classes contains logic; they only carry values from whatever builds the diagram to
 * whatever draws it.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>Knoten des Energieflussbilds.</summary>
    public sealed class EnergieflussBildKnoten
    {
        public Zeichnung.Farbrolle Rolle { get; set; }
        public string Zeigertext { get; set; }
        public string Kennung { get; set; } = "";
        public EnergieflussSpur Spur { get; set; } = EnergieflussSpur.Waerme;
        public string Name { get; set; } = "";
        public string Kurzname { get; set; } = "";
        /// <summary>
        /// The default is double.NaN, not 0, so a node whose amount was never set can be told apart
        /// from a node with a real amount of zero.
        /// </summary>
        public double Mwh { get; set; } = double.NaN;
        public EnergieflussKnotenart Art { get; set; } = EnergieflussKnotenart.Wandler;
    }

    /// <summary>Band (Pfeil) zwischen zwei Knoten des Energieflussbilds.</summary>
    public sealed class EnergieflussBildBand
    {
        public double Mwh { get; set; }
        public Zeichnung.Farbrolle Rolle { get; set; }
        public EnergieflussBandart Art { get; set; }
        public string Zeigertext { get; set; }
        public string Von { get; set; } = "";
        public string Nach { get; set; } = "";
    }

    /// <summary>Eintrag der Legende des Energieflussbilds.</summary>
    public sealed class EnergieflussBildLegende
    {
        public Zeichnung.Farbrolle Rolle { get; set; }
        public bool Gestrichelt { get; set; }
        public string Text { get; set; } = "";
    }

    /// <summary>Alle Daten eines Energieflussbilds.</summary>
    public sealed class EnergieflussBildDaten
    {
        public EnergieflussFilter Filter { get; set; }
        public string Hinweis { get; set; }
        /// <summary>
        /// All four lists start as empty arrays, so a fresh object has no null lists unless a
        /// caller assigns null.
        /// </summary>
        public IReadOnlyList<EnergieflussBildKnoten> Knoten { get; set; } = Array.Empty<EnergieflussBildKnoten>();
        public IReadOnlyList<EnergieflussBildBand> Baender { get; set; } = Array.Empty<EnergieflussBildBand>();
        public IReadOnlyList<EnergieflussBildLegende> Legende { get; set; } = Array.Empty<EnergieflussBildLegende>();
        public IReadOnlyList<string> Stufentitel { get; set; } = Array.Empty<string>();
    }
}
