/*
 * Holds one heat pump's device data as plain settable properties with no logic of its own;
 * WPStammCtrl passes a list of these to WPCtrl.Lesen together with a table name and a filter.
 */
namespace WindowsFormsApplication1
{
    /// <summary>Die Gerätedaten einer Wärmepumpe (Projektgerät Tab_WP oder Stamm Tab_WP_STAMM).</summary>
    public class WPModel
    {
        /// <summary>Die Zeile des Geräts.</summary>
        public int ID { get; set; }

        public string Bezeichner { get; set; }
        public string Firma { get; set; }
        public string Typ { get; set; }
        public string Beschreibung { get; set; }
        public string Regelung { get; set; }
        public string Aufstellung { get; set; }
        public int Baujahr { get; set; }
        public double Nennleistung { get; set; }
        public double Heizung { get; set; }
        public double Kuehlleistung { get; set; }
        public bool Kuehlbetrieb { get; set; }
        /// <summary>
        /// Unlike the other numeric properties, these two cooling values are nullable, so they can
        /// be left without a value.
        /// </summary>
        public int? KuehlVorlauf { get; set; }
        public double? KuehlHilfsstromanteil { get; set; }
    }
}
