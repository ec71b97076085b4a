namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Wechselrichter-Gerät mit den Grenzen, an denen die Strangauslegung die Verschaltung
    /// prüft; <c>null</c> (oder ein Wert ≤ 0) heißt „nicht angegeben“.
    /// </summary>
    public class WechselrichterModel
    {
        /// <summary>Die AC-Nennleistung in kW.</summary>
        public double? m_P_AC_Nenn;
        /// <summary>Die größte DC-Leistung in kW.</summary>
        public double? m_P_DC_Max;
        /// <summary>Die größte DC-Eingangsspannung in V.</summary>
        public double? m_U_Dc_Max;
        /// <summary>Die untere Grenze des MPP-Spannungsbereichs in V.</summary>
        public double? m_U_Mpp_Min;
        /// <summary>Die obere Grenze des MPP-Spannungsbereichs in V.</summary>
        public double? m_U_Mpp_Max;
        /// <summary>Der größte DC-Eingangsstrom je Tracker in A.</summary>
        public double? m_I_Dc_Max;
        /// <summary>Der größte Kurzschlussstrom je Tracker in A.</summary>
        public double? m_I_Sc_Max;
        /// <summary>Die Zahl der MPP-Tracker.</summary>
        public int? m_Anzahl_Mppt;
        /// <summary>Die Zahl der Stränge, die ein Tracker aufnimmt.</summary>
        public int? m_Straenge_Je_Mppt;
    }
}
