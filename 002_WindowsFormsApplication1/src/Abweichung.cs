namespace WindowsFormsApplication1
{
    /// <summary>
    /// Abweichung zwischen Ausgangsstand und Vergleichsstand je Projektdatum. Gewerk:
    /// Heizung/Kühlung/Stromverbrauch.
    /// </summary>
    public class Abweichung
    {
        /// <summary>
        /// Fields default to empty strings, so the report can print them without null checks.
        /// </summary>
        public string Gewerk = "";
        public string Merkmal = "";
        public string Schluessel = "";
        public string WertStamm = "";
        public string WertVariante = "";
    }
}
