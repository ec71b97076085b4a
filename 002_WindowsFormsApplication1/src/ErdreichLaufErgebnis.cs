using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Was der letzte Simulationslauf über eine Erdreichquelle meldet: ob es ihn gibt und ob er
    /// Ergebnisse hat, die Prüfgrößen nach VDI 4640 (höchste Entzugsleistung, Jahresentzugsarbeit,
    /// Volllaststunden), die stündliche Quelltemperatur und seine Hinweise.
    /// </summary>
    public sealed class ErdreichLaufErgebnis
    {
        /// <summary>Kein Lauf.</summary>
        public static ErdreichLaufErgebnis Keines { get; } = new ErdreichLaufErgebnis();

        /// <summary>Es gibt einen Lauf.</summary>
        public bool Vorhanden { get; init; }

        /// <summary>Der Lauf hat Ergebnisse für die Quelle.</summary>
        public bool ErgebnisseVorhanden { get; init; }

        /// <summary>Zeitpunkt des Laufs als Text; leer ohne Lauf.</summary>
        public string Laufstempel { get; init; } = "";

        /// <summary>Höchste Entzugsleistung aus dem Erdreich [W].</summary>
        public double MaxEntzugW { get; init; }

        /// <summary>Jährliche Entzugsarbeit [kWh/a].</summary>
        public double JahresentzugKWh { get; init; }

        /// <summary>Volllaststunden [h/a].</summary>
        public double VolllastStunden { get; init; }

        /// <summary>Stündliche Quelltemperatur [°C] (8760 Werte); <c>null</c> ohne Ergebnis.</summary>
        public double[]? QuelltemperaturStuendlich { get; init; }

        /// <summary>Hinweis, wenn der Lauf keine Ergebnisse hat; sonst leer.</summary>
        public string HinweisErgebnis { get; init; } = "";

        /// <summary>Vorbehalt zu den Ergebnissen; leer ohne.</summary>
        public string HinweisVorbehalt { get; init; } = "";

        /// <summary>Hinweis auf Frostgefahr der Sole; leer ohne.</summary>
        public string HinweisFrost { get; init; } = "";
    }
}
