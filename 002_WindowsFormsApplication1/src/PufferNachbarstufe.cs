using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine bewertete Nachbarstufe: Behältervolumen mit seinem Verlust.
    /// </summary>
    public sealed record PufferNachbarstufe
    {
        /// <summary>Nachbarabstaende (§2.4, §2.5); 0 markiert die Empfehlungsstufe.</summary>
        public int Abstand { get; init; }
        /// <summary>Volumen der Nachbarstufe in l.</summary>
        public double VolumenL { get; init; }
        /// <summary>Die Stufe ist die Empfehlung (Abstand 0).</summary>
        public bool Empfehlung => Abstand == 0;
        /// <summary>Mehrvolumen gegenueber der Empfehlung in l.</summary>
        public double MehrvolumenL { get; init; }
        /// <summary>Deckungsgrad der Stufe.</summary>
        public double? Deckungsgrad { get; init; }
        /// <summary>Starts je Tag.</summary>
        public double? StartsJeTag { get; init; }
        /// <summary>Gesamtzahl der Starts der Heizperiode.</summary>
        public int? StartsHeizperiode { get; init; }
        /// <summary>Verlust der Stufe.</summary>
        public PufferVerlust Verlust { get; init; }
        /// <summary>Hinweistext der Stufe; leer ohne Hinweis.</summary>
        public Textbaustein JazHinweis { get; init; } = Textbaustein.Leer;
    }

    /// <summary>
    /// Ein Punkt der Leistungskennlinie.
    /// </summary>
    public sealed record PufferLeistungspunkt
    {
        /// <summary>
        /// Heat power of this curve point in kW.
        /// </summary>
        public double LeistungKw { get; init; }
        /// <summary>
        /// Share belonging to this point.
        /// </summary>
        public double Anteil { get; init; }
        /// <summary>
        /// Tank volume in litres at this power.
        /// </summary>
        public double VolumenL { get; init; }
        /// <summary>
        /// Running content of the tank at this point in kWh.
        /// </summary>
        public double LaufvolumenKwh { get; init; }
        /// <summary>Laufzeit in Stunden.</summary>
        public double? LaufzeitH { get; init; }
        /// <summary>Der Punkt liegt im Laufzeitband.</summary>
        public bool ImLaufzeitband { get; init; }
    }

    /// <summary>
    /// Ergebnis der Auslegung: Nachbarstufen, Leistungskennlinie und Texte.
    /// </summary>
    public sealed record PufferNachbarstufen
    {
        /// <summary>
        /// Defaults to an empty list so consumers can iterate without a null check.
        /// </summary>
        public IReadOnlyList<PufferNachbarstufe> Stufen { get; init; } = Array.Empty<PufferNachbarstufe>();
        /// <summary>
        /// Zone that was simulated; null when none is assigned.
        /// </summary>
        public PufferZone? Simulationszone { get; init; }
        /// <summary>
        /// Performance curve points; empty by default.
        /// </summary>
        public IReadOnlyList<PufferLeistungspunkt> Kurve { get; init; } = Array.Empty<PufferLeistungspunkt>();
        /// <summary>Hinweis zur Kennlinie.</summary>
        public Textbaustein KurveHinweis { get; init; } = Textbaustein.Leer;
        /// <summary>Herkunft der Kennlinie.</summary>
        public Textbaustein HerkunftBaustein { get; init; } = Textbaustein.Leer;
    }
}
