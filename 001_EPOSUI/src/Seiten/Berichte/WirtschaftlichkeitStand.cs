using System;
using System.Collections.Generic;

namespace EPOS.UI.Seiten.Berichte
{
    /// <summary>
    /// Der Stand der Wirtschaftlichkeitsseite: die Ergebnisansicht des gewählten Szenarios, die
    /// nicht-monetären Wirkungen und die Herleitungszeilen zum Betrachtungszeitraum. Ohne geladenen
    /// Stand ist alles leer.
    /// </summary>
    public sealed class WirtschaftlichkeitStand
    {
        /// <summary>Die Ergebnistafeln und Zeilen des gewählten Szenarios.</summary>
        public ErgebnisAnsicht Ansicht { get; set; } = new ErgebnisAnsicht();

        /// <summary>Die nicht-monetären Wirkungen des Projekts.</summary>
        public IReadOnlyList<ProjektWirkung> Wirkungen { get; set; } = Array.Empty<ProjektWirkung>();

        /// <summary>Die Begründung des Betrachtungszeitraums; leer ohne.</summary>
        public string Zeitraumzeile { get; init; } = "";

        /// <summary>Die Hinweise auf Positionen ohne Nutzungsdauer; leer, wenn alle eine haben.</summary>
        public IReadOnlyList<string> Nutzungsdauerhinweise { get; init; } = Array.Empty<string>();
    }

    /// <summary>
    /// Die Ergebnisse eines Szenarios der Wirtschaftlichkeit als Tafeln und Zeilen.
    /// </summary>
    public sealed class ErgebnisAnsicht
    {
        /// <summary>Die Kennzahlen je Variante; leer, solange nicht gerechnet ist.</summary>
        public ErgebnisMatrix Kennzahltafel { get; init; } = new ErgebnisMatrix();

        /// <summary>Die Barwerte je Szenario (worst/best).</summary>
        public ErgebnisMatrix Bandbreite { get; init; } = new ErgebnisMatrix();

        /// <summary>Die Sensitivitätsrechnung; leer ohne.</summary>
        public ErgebnisMatrix Sensitivitaet { get; init; } = new ErgebnisMatrix();

        /// <summary>Der Vorschlag der Rechnung; leer ohne.</summary>
        public string Empfehlungszeile { get; init; } = "";

        /// <summary>Welche Szenarien die Bandbreite abdeckt; leer ohne.</summary>
        public string Szenarioabdeckung { get; init; } = "";
    }
}
