namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein PV-Modul mit den Kennwerten, die die Strangauslegung braucht: Leistung und Spannungen
    /// bei Standard-Testbedingungen und der Temperaturbeiwert der Leerlaufspannung;
    /// <c>null</c> heißt „nicht angegeben“.
    /// </summary>
    public class PhotovoltaikModel
    {
        /// <summary>Die Nennleistung in W.</summary>
        public double m_Leistung;
        /// <summary>Die Leerlaufspannung in V.</summary>
        public double? m_U_Leerlauf;
        /// <summary>Die Spannung im MPP in V.</summary>
        public double? m_U_Mpp;
        /// <summary>Der Temperaturbeiwert der Leerlaufspannung in %/K (meist negativ).</summary>
        public double? m_beta_OC;
        /// <summary>Der Kurzschlussstrom in A.</summary>
        public double? m_I_Kurzschluss;
        /// <summary>Der Temperaturbeiwert des Kurzschlussstroms in %/K (meist positiv).</summary>
        public double? m_alpha_SC;
    }
}
