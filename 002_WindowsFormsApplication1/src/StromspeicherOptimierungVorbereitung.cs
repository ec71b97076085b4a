using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Zusammengefaßte Eingaben für eine Simulationsgruppe der künftig gekoppelten Optimierung.
    /// </summary>
    public class StromspeicherOptimierungVorbereitung
    {
        /// <summary>Gültiger umpropagierter Speichereingang.</summary>
        public SpeicherEngine.SpeicherEingang Eingang;

        /// <summary>Basisparameter ohne Gruppenvermarktungsdelta sowie Zeitraster des Gruppenlaufs.</summary>
        public SpeicherEngine.SpeicherParameter Basis;

        /// <summary>Laufkontext des Wahrscheinlichkeitsbaums. Für deterministische Einzelwege leer.</summary>
        public StromspeicherLaufKontext Kontext = null;

        /// <summary>Technische Grenzen, Energiepreise und PV-Preismatrix dieser Gruppe.</summary>
        public SpeicherOptimierungEingaben Eingaben;

        /// <summary>UTC-Zeitstempel des Gruppenlaufs.</summary>
        public DateTimeOffset[] ZeitstempelUtc;

        /// <summary>Vorgabe der Ersatzperiode in Jahren. Ohne Vorgabe wird die vorhandene Rampenlänge verwendet.</summary>
        public int ErsatzintervallVorgabeJahre = 0;

        /// <summary>Anzeigehinweis zur festen oder datumsabhängigen zeitlichen Skalierung.</summary>
        public string ZeitachsenHinweis = "";
    }
}
