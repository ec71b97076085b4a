/*
 * Holds the per-kWh electricity price breakdown in ct. Each price component has a value field,
 * which starts at its default constant, and an _Aktiv flag. The flags are not initialised, so
 * every component starts inactive until it is switched on. Beschaffung has no default constant and
 * starts at 0.
 */
using System.Text.Json;

namespace WindowsFormsApplication1
{
    public class StrompreisZerlegungModel
    {
        // AP3 / PEAK-16: Endkundenanteil je kWh gemäß Doku/01-Speichermodell.md §3.3.
        // g_CT und Gesamt werden ausschließlich aus den aktiven Bauteilen gebildet.
        public const double NETZENTGELT_VORGABE = 6.44;
        public const double UMLAGE_KWKG_VORGABE = 0.446;
        public const double UMLAGE_OFFSHORE_VORGABE = 0.941;
        public const double UMLAGE_STROMNEV19_VORGABE = 1.559;
        /// <summary>
        /// Sum of the three single levies: 0.446 + 0.941 + 1.559 = 2.946. The long decimal tail is
        /// only the double rounding of that sum.
        /// </summary>
        public const double UMLAGEN_VORGABE = 2.9459999999999997; // 2,946 Ct/kWh
        public const double STROMSTEUER_REGELFALL = 2.05;
        public const double STROMSTEUER_REDUZIERT = 0.05;
        public const double KONZESSION_VORGABE = 0.11;
        public const double VERTRIEB_VORGABE = 0.2;
        public const double SUMME_OHNE_BESCHAFFUNG_REGELFALL = 11.745999999999999; // 6,44 + 2,946 + 2,05 + 0,11 + 0,20
        /// <summary>
        /// Same as the standard case but with STROMSTEUER_REDUZIERT instead of
        /// STROMSTEUER_REGELFALL: 11.746 − 2.05 + 0.05 = 9.746.
        /// </summary>
        public const double SUMME_OHNE_BESCHAFFUNG_REDUZIERT = 9.745999999999999;

        public int ID_Projekt;
        public int ID_Energietraeger;
        public double Vertrieb = VERTRIEB_VORGABE;
        public double Netzentgelt = NETZENTGELT_VORGABE;
        public double Stromsteuer = STROMSTEUER_REGELFALL;
        public double Konzession = KONZESSION_VORGABE;
        public double Beschaffung;
        public double Umlagen = UMLAGEN_VORGABE;
        public double Umlage_KWKG = UMLAGE_KWKG_VORGABE;
        public double Umlage_Offshore = UMLAGE_OFFSHORE_VORGABE;
        public double Umlage_StromNEV19 = UMLAGE_STROMNEV19_VORGABE;
        public bool Beschaffung_Aktiv;
        public bool Vertrieb_Aktiv;
        public bool Netzentgelt_Aktiv;
        public bool Stromsteuer_Aktiv;
        public bool Konzession_Aktiv;
        public bool Umlagen_Aktiv;
        public bool Umlagen_Einzeln;
        public bool Umlage_KWKG_Aktiv;
        public bool Umlage_Offshore_Aktiv;
        public bool Umlage_StromNEV19_Aktiv;
        public bool AusDatenbank;
    }
}
