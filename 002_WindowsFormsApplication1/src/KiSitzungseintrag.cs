using KiKern;
using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Zeile im Sitzungsprotokoll der KI-Ausführung. Gibt an, wann
    /// welche Aktion mit welcher Schutzstufe und welchem Ergebnis lief.
    /// </summary>
    public sealed class KiSitzungseintrag
    {
        /// <summary>
        /// Zeitpunkt der Aktion.
        /// </summary>
        public DateTime Zeitpunkt;
        /// <summary>
        /// Aufgerufene Aktion.
        /// </summary>
        public string Aktion = "";
        /// <summary>
        /// Schutzstufe der Aktion zum Zeitpunkt der Protokollierung.
        /// </summary>
        public Schutzstufe Stufe;
        /// <summary>
        /// Parameter als JSON-Text, "{}" ohne Parameter.
        /// </summary>
        public string Parameter = "{}";
        /// <summary>
        /// Projektkennung der Sitzung.
        /// </summary>
        public int ProjektId;
        /// <summary>
        /// Ergebnis der Aktion.
        /// </summary>
        public KiStatus Status;
        /// <summary>
        /// Bedienerhinweis zum Ergebnis.
        /// </summary>
        public string Ergebnis = "";
        /// <summary>
        /// Laufzeit der Aktion in Millisekunden.
        /// </summary>
        public long DauerMs;
    }
}
