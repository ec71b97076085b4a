namespace WindowsFormsApplication1
{
    /// <summary>Ein Stromspeicher des Stammkatalogs (<c>Tab_Stromspeicher_STAMM</c>).</summary>
    public class StromspeicherModel
    {
        public string m_szBezeichner = "";
        public string m_szFirma = "";
        public string m_szTyp = "";

        /// <summary>Leistung in kW.</summary>
        public double m_Leistung;

        /// <summary>Nutzbare Energie in kWh.</summary>
        public double m_Energie;

        /// <summary>Wirkungsgrad eines vollen Zyklus (Round Trip), 0 bis 1.</summary>
        public double m_WirkungsgradRT;

        /// <summary>Standby-Verbrauch in W.</summary>
        public double m_StandbyVerbrauch;

        /// <summary>Selbstentladung in % je Monat.</summary>
        public double m_Selbstentladung;
    }
}
