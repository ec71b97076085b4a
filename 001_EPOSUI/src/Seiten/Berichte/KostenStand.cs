using System;
using System.Collections.Generic;
using EPOS.UI.Bausteine;
using WindowsFormsApplication1;

namespace EPOS.UI.Seiten.Berichte
{
    /// <summary>
    /// Der Stand der Kostenseite: Kopfzeile, ob nachzurechnen ist, die Versionen und der gewählte
    /// Vergleich, die Vergleichstabelle, die Kennzahlkacheln und die Tafeln der Anlagen- und
    /// Energieträgerkosten. Ohne geladenen Stand ist alles leer und nichts bedienbar.
    /// </summary>
    public sealed class KostenStand
    {
        /// <summary>Die Kopfzeile mit dem Projekt.</summary>
        public string Projektzeile { get; init; } = "";

        /// <summary>Ob die Kosten nicht mehr zu den Eingaben passen und neu zu rechnen sind.</summary>
        public bool Nachrechnen { get; init; }

        /// <summary>Warum nachzurechnen ist; er wählt den Text des Bands.</summary>
        public Ergebnisveraltung NachrechnenGrund { get; init; }

        /// <summary>Ob sich die Seite bedienen lässt (ein Projekt ist offen und nicht gesperrt).</summary>
        public bool Bedienbar { get; init; }

        /// <summary>Das Stammprojekt und seine Versionen zur Vergleichswahl.</summary>
        public IReadOnlyList<VarianteZeile> Versionen { get; init; } = Array.Empty<VarianteZeile>();

        /// <summary>Die Projekte im Vergleich, das Stammprojekt eingeschlossen.</summary>
        public IReadOnlyList<int> GewaehlteVarianten { get; init; } = Array.Empty<int>();

        /// <summary>Die Überschrift der Vergleichstabelle.</summary>
        public string VergleichTitel { get; init; } = "";

        /// <summary>Die Spaltenköpfe der Vergleichstabelle, die Titelspalte zuerst.</summary>
        public IReadOnlyList<string> VergleichSpalten { get; init; } = Array.Empty<string>();

        /// <summary>Die Zeilen der Vergleichstabelle; ohne Zeilen entfällt die Tabelle.</summary>
        public IReadOnlyList<KostenVergleichZeile> Vergleich { get; init; } = Array.Empty<KostenVergleichZeile>();

        /// <summary>Die Position der Vorlagenfelder der Kacheln; ohne keine.</summary>
        public Vorlagenfeldposition? Vorlagenfeldposition { get; init; }

        /// <summary>Die Kennzahlkacheln.</summary>
        public IReadOnlyList<Berichtskachel> Kacheln { get; init; } = Array.Empty<Berichtskachel>();

        /// <summary>Die Investitions- und Betriebskosten je Anlage.</summary>
        public IReadOnlyList<KostenZeile> Komponenten { get; init; } = Array.Empty<KostenZeile>();

        /// <summary>Die Spaltenköpfe der Energieträgertafel.</summary>
        public IReadOnlyList<string> TraegerSpalten { get; init; } = Array.Empty<string>();

        /// <summary>Die Energieträger-Kosten des Projekts.</summary>
        public IReadOnlyList<TraegerZeile> Traeger { get; init; } = Array.Empty<TraegerZeile>();

        /// <summary>Die Statuszeile unter den Tafeln; leer ohne.</summary>
        public string? Statuszeile { get; init; }
    }

    /// <summary>Eine Zeile der Kostenvergleichstabelle: die Kennzahl und ihr Wert je Version.</summary>
    public sealed record KostenVergleichZeile(string Titel, IReadOnlyList<string> Zellen);

    /// <summary>
    /// Eine Kennzahlkachel der Berichtsseiten: Titel, Wert und Quelle, dazu ein Kennzeichen, eine
    /// Warnung und das Vorlagenfeld mit seiner Stufe.
    /// </summary>
    public sealed record Berichtskachel(
        string Titel,
        string Wert,
        string Quelle = "",
        string Kennzeichen = "",
        string Warnung = "",
        string Vorlagenfeld = "",
        Vorlagenfeldstufe VorlagenfeldStufe = Vorlagenfeldstufe.Entspricht,
        string VorlagenfeldHinweis = "");
}
