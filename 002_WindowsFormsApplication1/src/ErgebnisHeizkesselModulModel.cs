namespace WindowsFormsApplication1
{
    /// <summary>DB-Modell zu den Ergebnissen eines Heizkesselmoduls.</summary>
    public class ErgebnisHeizkesselModulModel
    {
        /// <summary>Bezeichnung des Moduls.</summary>
        public string Modul;
        /// <summary>Brennstoff des Kessels.</summary>
        public string Brennstoff;
        /// <summary>Energieträger des Brennstoffs.</summary>
        public int CarrierId;
        /// <summary>Eingesetzter Brennstoff [MWh].</summary>
        public double Verbrauch;
        /// <summary>Erzeugte Wärme [MWh].</summary>
        public double Waermeproduktion;
        /// <summary>Wärme aus Gas [MWh].</summary>
        public double Waerme_Gas;
        /// <summary>Wärme aus Öl [MWh].</summary>
        public double Waerme_Oel;
        /// <summary>Jahresnutzungsgrad des Kessels.</summary>
        public double Jahresnutzungsgrad;
        /// <summary>Die größte Wärmeleistung des Kessels im Lauf [kW].</summary>
        public double Leistung;
        /// <summary>Betriebsstunden [h] und Starts im Jahr.</summary>
        public int Laufstunden, Starts;
        /// <summary>Der Betrieb nach der Kennlinie (Schritt 481): ob der Kessel nach seiner Kennlinie lief, sein
        /// Wirkungsgrad bei 30 % (Vorgabe: ohne ihn der Nennwirkungsgrad), Wirkungsgrad im Betrieb und mittlere Last (Faktoren),
        /// Teillast-Mehrbrennstoff [kWh], Taktstunden [h] und Anfahrverlust [kWh].</summary>
        public bool Kennlinie, Teillastvorgabe;
        public double Teillastwirkungsgrad, Wirkungsgrad_Betrieb, Laststufe, Teillast_Mehrbrennstoff, Anfahrverlust;
        public int Taktstunden;
        /// <summary>Mit Brennwertkennlinie: mittlerer Rücklauf [°C], Anteil der Stunden und der Wärme mit Brennwertnutzung [%],
        /// Brennwert-Mehrbrennstoff [kWh].</summary>
        public bool Brennwertkennlinie;
        public double Ruecklauf_Mittel, Brennwert_Stunden, Brennwert_Waerme, Brennwert_Mehrbrennstoff;
        /// <summary>Anteil des Kesselstroms aus PV [MWh] (Elektrokessel).</summary>
        public double? Strom_PV_MWh;
    }
}
