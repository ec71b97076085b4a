namespace WindowsFormsApplication1
{
    public class StromspeicherVarianteModel
    {
        /// <summary>
        /// SoC bounds are percent values on 0..100. The defaults leave a window of 80 %, e.g. 8 kWh
        /// of a 10 kWh battery.
        /// </summary>
        public const double SOC_MIN_VORGABE = 10.0;                 // Standard-BZKO-Untergrenze: 10 %
        public const double SOC_MAX_VORGABE = 90.0;                 // Standard-BZKO-Obergrenze: 90 %
        /// <summary>
        /// Kapitalzins is held in percent, so 3.0 means 3 %, not 0.03.
        /// </summary>
        public const double KAPITALZINS_VORGABE = 3.0;              // p = 3 %
        public const double NUTZUNGSDAUER_VORGABE = 20.0;           // n = 20 Jahre

        public int ID;
        public int ID_Energieanlage;                                // Projektvariante
        /// <summary>
        /// Betriebsart, Berechnungsart and Preisquelle are plain strings. The values named in the
        /// line comments are not enforced by the type, so the spelling must match exactly.
        /// </summary>
        public string Betriebsart = "Grünstrom";                    // Grünstrom | Maximierung
        public bool PV_Zulaessig = true;
        public bool BHKW_Ueberschuss_Zulaessig = true;              // Wird im Betrieb "Grünstrom" ignoriert
        public bool BHKW_Stromgefuehrt;                             // Im Gas-BHKW-Bilanzkreis ergänzt stromgeführter Kraftwerksbetrieb die Farmland-Wärmesteuerung. Im Wärmepumpen-Bilanzkreis bleibt wärmegeführter Betrieb maßgeblich.
        public bool Netzentladung;                                  // Power-Ex: Netzentladung inkl. Nachladung
        public double SoC_Min_Prozent = SOC_MIN_VORGABE;            // 0...100 %
        public double SoC_Max_Prozent = SOC_MAX_VORGABE;            // 0...100 %
        public string Berechnungsart = "Dauernutzung";              // Dauernutzung | Zyklusvorgabe
        public string Preisquelle = "Fixpreis";                     // Fixpreis | Ganglinie
        public bool Aufschlag_Anwenden = true;
        public int ID_Preisreihe;                                   // Projektreferenz auf StromganglinieModel
        public double Kapitalzins = KAPITALZINS_VORGABE;            // Faktor p nach VDI 2067-1
        public double Nutzungsdauer = NUTZUNGSDAUER_VORGABE;        // Faktor n nach VDI 2067-1
        public int ID_Kostenprofil;                                 // Prj_Kostenprofil

        // Zeitnotation PEAK-01: Ausnahmeziel [kW] über das Slider- und Textfeld im Betrieb Maximierung.
        // Kein Ziel: null bzw. unter Kompatibilitätsmodus auch 0. Eine positive Vorgabe legt
        // die maximale Entspitzung fest; ein aktives Ziel überschreibt den Optimierungsvorschlag.
        public double? PeakZiel_kW;                                 // Pflegewert J19
        /// <summary>
        /// Adaptive mode is off by default. With Kompatibilitaetsmodus, a PeakZiel_kW of 0 also
        /// counts as no target, so check both null and 0.
        /// </summary>
        public bool PeakZiel_Adaptiv;                               // Pflegewert J20 (0/1)

        // Reservierte Legacy-Schnittstelle nach AP2 ersetzt.
        public bool Kompatibilitaetsmodus;
        /// <summary>
        /// Fields without an initialiser start at 0 or false. A new variant is therefore inactive,
        /// with L_P, A_Netzlade and Ladeschwellwert at zero until loaded.
        /// </summary>
        public double L_P;                                          // Ladeeffizienz je Richtung [-]
        public double A_Netzlade;                                   // Zusatzter Betriebskosten [Ct/kWh]
        public bool Aktiv;
        public double Ladeschwellwert;                              // Solarüberschuss: Ladeschwellwert [Ct/kWh]
    }
}
