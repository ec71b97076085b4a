namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine gebuchte Zeile der Energiesteuer einer Anlage: Paragraf des Energiesteuergesetzes,
    /// Menge, Steuersatz und Betrag.
    /// </summary>
    public class EnergiesteuerNachweis
    {
        /// <summary>Bezeichnung der Anlage.</summary>
        public string Anlage = "";
        /// <summary>Paragraf der Entlastung (z. B. 53, 53A, 54).</summary>
        public string Paragraf = "";
        /// <summary>Menge in <see cref="Einheit"/>.</summary>
        public double Menge;
        /// <summary>Einheit der Menge.</summary>
        public string Einheit = "";
        /// <summary>Steuersatz in EUR je Einheit.</summary>
        public double SatzEur;
        /// <summary>Betrag in EUR.</summary>
        public double BetragEur;
    }
}
