using System;
using System.Collections.Generic;
using WindowsFormsApplication1;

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

        /// <summary>Das gewählte Szenario.</summary>
        public int SzenarioId { get; set; }

        /// <summary>Die gewählte Darstellung (1 ist die nach VALERI).</summary>
        public int Darstellung { get; set; }

        /// <summary>Die gewählte Sicht (1 ist der Paarvergleich).</summary>
        public int Sicht { get; init; }

        /// <summary>Der erste Stand des Paarvergleichs.</summary>
        public int SichtA { get; init; }

        /// <summary>Der zweite Stand des Paarvergleichs.</summary>
        public int SichtB { get; init; }

        /// <summary>Die Referenzvariante; 0 ist das Stammprojekt.</summary>
        public int IdReferenz { get; init; }

        /// <summary>Ob sich ein Paar vergleichen lässt.</summary>
        public bool PaarMoeglich { get; init; }

        /// <summary>Ob Ergebnisse vorliegen, die in den Bericht gehen können.</summary>
        public bool HatErgebnisse { get; init; }

        /// <summary>Ob eine Photovoltaikanlage im Projekt ist.</summary>
        public bool MitPhotovoltaik { get; init; }

        /// <summary>Ob ein BHKW im Projekt ist.</summary>
        public bool MitBhkw { get; init; }

        /// <summary>Warum nachzurechnen ist; er wählt den Text des Bands.</summary>
        public Ergebnisveraltung NachrechnenGrund { get; init; }

        /// <summary>Die Zeile zur Referenz; leer ohne.</summary>
        public string Referenzzeile { get; init; } = "";

        /// <summary>Die Zeile zu den Parametern; leer ohne.</summary>
        public string Parameterzeile { get; init; } = "";

        /// <summary>Die Zeile zu den Vereinfachungen; leer ohne.</summary>
        public string Vereinfachungszeile { get; init; } = "";

        /// <summary>Die Statuszeile; leer ohne.</summary>
        public string Statuszeile { get; init; } = "";

        /// <summary>Der Text des alten Felds zu den nicht-monetären Wirkungen; leer ohne.</summary>
        public string NichtMonetaer { get; init; } = "";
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
