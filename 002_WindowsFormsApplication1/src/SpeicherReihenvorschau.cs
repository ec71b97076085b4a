namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Vorschau einer Zeitreihe der Speicherauslegung: das Bild mit Titel und Einheit, oder,
    /// wenn es keines gibt, der Grund.
    /// </summary>
    public sealed class SpeicherReihenvorschau
    {
        public string Titel { get; set; } = "";
        public string Einheit { get; set; } = "";
        /// <summary>Das Bild der Reihe; <c>null</c>, wenn keines entstand (dann gilt <see cref="Grund"/>).</summary>
        public Zeichnung.Zeichenmodell? Modell { get; set; }
        public string Grund { get; set; } = "";
    }
}
