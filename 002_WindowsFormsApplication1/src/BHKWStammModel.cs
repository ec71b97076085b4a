namespace WindowsFormsApplication1
{
    /// <summary>
    /// Modell-Klasse für BHKW-Stammdaten.
    /// Repräsentiert die Datenstruktur aus der BHKW-Stamm-Datenbanktabelle.
    /// </summary>
    public class BHKWStammModel
    {
        /// <summary>
        /// Every field gets a neutral value, so a new record never has null strings. The nullable
        /// part-load efficiencies, start-up loss, minimum runtime and maximum return fields are not
        /// set here and stay null.
        /// </summary>
        public BHKWStammModel()
        {

            m_ID = 0;
            m_szBezeichner = string.Empty;
            m_szFirma = string.Empty;
            m_szBeschreibung = string.Empty;
            // Power, efficiency, space, lifetime and emission figures start at 0. Zero is also a
            // storable value, so for these fields an unset value cannot be told apart from a real
            // zero.
            m_Ptherm = 0;
            m_Pel = 0;
            m_Brennstoff = 0;
            m_Wirkungsgrad = 0;
            // Left null rather than 0, so a missing electrical or thermal efficiency stays
            // distinguishable from zero percent.
            m_Wirkungsgrad_el = null;
            m_Wirkungsgrad_th = null;
            m_Raumbedarf = 0;
            m_Nutzungsdauer = 0;
            m_NOx = 0;
            m_SO2 = 0;
            m_CO = 0;
            m_CO2 = 0;
            m_Staub = 0;
            // Set to "", so the engine type is never null.
            m_szMotortyp = "";

            m_Grenzleistung = 0;
            m_Vorlauf = 0;
            m_Ruecklauf = 0;
            // New records start editable.
            m_bReadOnly = false;

        }
        /// <summary>Eindeutige ID des BHKW-Typs in der Datenbank.</summary>
        public int m_ID;

        /// <summary>Eindeutiger Bezeichner/Name des BHKW-Typs.</summary>
        public string m_szBezeichner;

        /// <summary>Hersteller/Firma des BHKW-Typs.</summary>
        public string m_szFirma;

        /// <summary>Ausführliche Beschreibung des BHKW-Typs.</summary>
        public string m_szBeschreibung;

        /// <summary>Thermische Leistung [kW].</summary>
        public double m_Ptherm;

        /// <summary>Elektrische Leistung [kW].</summary>
        public double m_Pel;

        /// <summary>Brennstoff-Typ.</summary>
        public int m_Brennstoff;

        /// <summary>
        /// Gesamtwirkungsgrad [%].
        /// </summary>
        public double m_Wirkungsgrad;

        /// <summary>Elektrischer Wirkungsgrad in Prozent.</summary>
        public double? m_Wirkungsgrad_el;

        /// <summary>Thermischer Wirkungsgrad in Prozent.</summary>
        public double? m_Wirkungsgrad_th;

        /// <summary>Raumbedarf des BHKW-Typs [m²].</summary>
        public double m_Raumbedarf;

        /// <summary>Nutzungsdauer des BHKW-Typs [Jahre].</summary>
        public int m_Nutzungsdauer;

        /// <summary>NOx-Emissionen.</summary>
        public int m_NOx;

        /// <summary>SO2-Emissionen.</summary>
        public int m_SO2;

        /// <summary>CO-Emissionen.</summary>
        public int m_CO;

        /// <summary>CO2-Emissionen.</summary>
        public int m_CO2;

        /// <summary>Staub-Emissionen.</summary>
        public int m_Staub;

        /// <summary>Motortyp des BHKW.</summary>
        public string m_szMotortyp;

        /// <summary>Grenzleistung [kW].</summary>
        public double m_Grenzleistung;

        /// <summary>Vorlauftemperatur [°C].</summary>
        public int m_Vorlauf;

        /// <summary>Rücklauftemperatur [°C].</summary>
        public int m_Ruecklauf;

        /// <summary>Schreibschutz: true = read-only, false = editierbar.</summary>
        public bool m_bReadOnly;

        /// <summary>Wirkungsgrad elektrisch bei Teillast 50 %. NULLable.</summary>
        public double? m_Wirkungsgrad_el_Teillast50;

        /// <summary>Wirkungsgrad thermisch bei Teillast 50 %. NULLable.</summary>
        public double? m_Wirkungsgrad_th_Teillast50;

        /// <summary>Anfahrverlust in kWh von Stillstand auf Volllast. NULLable.</summary>
        public double? m_Anfahrverlust_kWh;

        /// <summary>Mindestlaufzeit in Minuten. NULLable.</summary>
        public int? m_Mindestlaufzeit_min;

        /// <summary>Maximaler Rücklauf des BHKW. NULLable.</summary>
        public double? m_Ruecklauf_Max;
    }
}
