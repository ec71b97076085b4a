using System;
using System.Collections.Generic;
using EPOS.UI.Bausteine;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;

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

        /// <summary>Die wählbaren Szenarien (Kennung, Name).</summary>
        public IReadOnlyList<(int Id, string Name)> Szenarien { get; init; } = Array.Empty<(int, string)>();

        /// <summary>Die wählbaren Stände des Paarvergleichs (Kennung, Name).</summary>
        public IReadOnlyList<(int Id, string Name)> Staende { get; init; } = Array.Empty<(int, string)>();

        /// <summary>Die Varianten der Gruppe.</summary>
        public IReadOnlyList<VarianteZeile> Varianten { get; init; } = Array.Empty<VarianteZeile>();

        /// <summary>Die gewählten Varianten (Projektkennungen).</summary>
        public IReadOnlyList<int> GewaehlteVarianten { get; init; } = Array.Empty<int>();

        /// <summary>Die Deklarationen zu den Wirkungen; leer ohne.</summary>
        public IReadOnlyList<string> Deklarationen { get; init; } = Array.Empty<string>();

        /// <summary>Die Annahmen der Rechnung als Tafel; leer ohne.</summary>
        public ErgebnisMatrix Annahmen { get; init; } = new ErgebnisMatrix();

        /// <summary>Die Vorlagenfeldposition je Stand der Zahlungsreihe; ohne Eintrag keine.</summary>
        public IReadOnlyDictionary<int, Vorlagenfeldposition> Vorlagenfeldpositionen { get; init; } = new Dictionary<int, Vorlagenfeldposition>();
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

        /// <summary>Die Kennzahlkacheln des Szenarios.</summary>
        public IReadOnlyList<Berichtskachel> Kacheln { get; init; } = Array.Empty<Berichtskachel>();

        /// <summary>Die Zeile zum gewählten Szenario; leer ohne.</summary>
        public string Szenariozeile { get; set; } = "";

        /// <summary>Die Ergebnisgliederung des Szenarios.</summary>
        public ErgebnisMatrix Matrix { get; set; } = new ErgebnisMatrix();

        /// <summary>Das Vorlagenfeld der Gliederung; leer ohne.</summary>
        public string GliederungVorlagenfeld { get; init; } = "";

        /// <summary>Die Nachweiszeile; leer ohne.</summary>
        public string Nachweiszeile { get; init; } = "";

        /// <summary>Die Fußzeile unter den Szenarien; leer ohne.</summary>
        public string Szenariofuss { get; init; } = "";

        /// <summary>Die Rahmendaten der Rechnung; leer ohne.</summary>
        public ErgebnisMatrix Rahmen { get; init; } = new ErgebnisMatrix();

        /// <summary>Die Empfehlungskarten je Variante; leer ohne.</summary>
        public IReadOnlyList<EmpfehlungKarte> Empfehlungen { get; init; } = Array.Empty<EmpfehlungKarte>();

        /// <summary>Die Fußzeile der Bandbreite; leer ohne.</summary>
        public string Bandbreitenfuss { get; init; } = "";

        /// <summary>Das Bild der Kapitalwertspanne; <c>null</c> ohne.</summary>
        public Zeichenmodell Spannenbild { get; init; }

        /// <summary>Die Vorlagenfeldpositionen der Sensitivitätstafel; <c>null</c> ohne.</summary>
        public IReadOnlyList<Vorlagenfeldposition> SensitivitaetPositionen { get; init; }

        /// <summary>Die Bestandteile des Kapitalwerts; leer ohne.</summary>
        public ErgebnisMatrix Bestandteile { get; set; } = new ErgebnisMatrix();

        /// <summary>Der Titel der Bestandteile.</summary>
        public string BestandteileTitel { get; set; } = "";

        /// <summary>Die Unterzeile der Bestandteile; leer ohne.</summary>
        public string BestandteileUnterzeile { get; set; } = "";

        /// <summary>Das Brückenbild des Kapitalwerts; <c>null</c> ohne.</summary>
        public Zeichenmodell Bruecke { get; set; }

        /// <summary>Der Hinweis zu den Zahlungsreihen; leer ohne.</summary>
        public string Zahlungshinweis { get; init; } = "";

        /// <summary>Die Wirkung des Laufs als Tafel; leer ohne.</summary>
        public ErgebnisMatrix Laufwirkung { get; init; } = new ErgebnisMatrix();

        /// <summary>Die Stände mit Zahlungsreihen (Kennung, Name).</summary>
        public IReadOnlyList<(int Id, string Name)> Zahlungsstaende { get; init; } = Array.Empty<(int, string)>();

        /// <summary>Die Zahlungsreihen je Stand und Szenario.</summary>
        public IReadOnlyList<ZahlungsreihenTafel> Zahlungsreihen { get; init; } = Array.Empty<ZahlungsreihenTafel>();

        /// <summary>Der Stand der Leitversion.</summary>
        public int Leitversion { get; init; }

        /// <summary>Ob sich Verbrauch oder Erzeugung nach dem letzten Lauf geändert haben.</summary>
        public bool GruppenregelVeraltet { get; init; }
    }
}
