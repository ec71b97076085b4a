namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Zeile der Energiesteuer-Vorschau eines Laufs: was eine Anlage bei einer Wahl
    /// (PARAGRAF_53, PARAGRAF_53A, PARAGRAF_54) und einer Aufteilung an Entlastung brächte.
    /// </summary>
    public class EnergiesteuerVorschauZeile
    {
        public string Anlage = "";
        public string Wahl = "";
        public string Aufteilung = "";
        /// <summary>Steuersatz in EUR je <see cref="Einheit"/>; <c>null</c>, wenn kein Satz ermittelt wurde.</summary>
        public double? SatzEur;
        /// <summary>Die begünstigte Brennstoffmenge in <see cref="Einheit"/>; <c>null</c>, wenn keine ermittelt wurde.</summary>
        public double? Menge;
        /// <summary>Sockelbetrag in EUR (§ 54), der von der Entlastung abgeht.</summary>
        public double SockelEur;
        public double BetragEur;
        /// <summary>Einheit der Brennstoffmenge, auf die sich der Satz bezieht.</summary>
        public string Einheit = "MWh";
        /// <summary>Warum die Zeile keinen oder einen geminderten Betrag hat; leer ohne Grund.</summary>
        public string Grund = "";

        /// <summary>Die Einheit des Satzes, z. B. „€/MWh“.</summary>
        public string SatzEinheit() => "€/" + (string.IsNullOrEmpty(Einheit) ? "MWh" : Einheit);
    }
}
