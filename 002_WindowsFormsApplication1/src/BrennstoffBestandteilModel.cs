namespace WindowsFormsApplication1
{
    /// <summary>Ein Brennstoff-Bestandteil (Energiesteuer, CO2, Netzentgelt oder Vertrieb) eines Projekts.</summary>
    public class BrennstoffBestandteilModel
    {
        /// <summary>Id Projekt</summary>
        public int ID_Projekt;

        /// <summary>Id Energietraeger</summary>
        public int ID_Energietraeger;

        /// <summary>Energiesteuer. Standardwert: null</summary>
        public double? Energiesteuer;

        /// <summary>Energiesteuer_Aktiv.</summary>
        public bool Energiesteuer_Aktiv;

        /// <summary>CO2. Standardwert: null</summary>
        public double? CO2;

        /// <summary>CO2_Aktiv.</summary>
        public bool CO2_Aktiv;

        /// <summary>Netzentgelt. Standardwert: null</summary>
        public double? Netzentgelt;

        /// <summary>Netzentgelt_Aktiv.</summary>
        public bool Netzentgelt_Aktiv;

        /// <summary>Vertrieb. Standardwert: null</summary>
        public double? Vertrieb;

        /// <summary>Vertrieb_Aktiv.</summary>
        public bool Vertrieb_Aktiv;

        /// <summary>AusDatenbank. true = Datensatz wurde aus der Datenbank kopiert.</summary>
        public bool AusDatenbank;
    }
}
