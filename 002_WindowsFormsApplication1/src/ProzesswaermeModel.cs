namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Prozesswärme-Profil (<c>Tab_Prozesswaerme_STAMM</c>): Bezeichnung, Typ, Beschreibung,
    /// die zwölf Monatswerte und das Temperaturpaar; <c>null</c> beim Paar heißt „keine Vorgabe“.
    /// </summary>
    public class ProzesswaermeModel
    {
        public int m_ID;
        public string m_szProzessname = "";
        public string m_szTyp = "";
        public string m_szBeschreibung = "";
        public bool m_bReadOnly;
        /// <summary>Die Monatswerte Januar bis Dezember.</summary>
        public double[] m_Monat = new double[12];
        /// <summary>Vorlauftemperatur in °C.</summary>
        public double? m_Vorlauf;
        /// <summary>Rücklauftemperatur in °C.</summary>
        public double? m_Ruecklauf;
    }
}
