using WindowsFormsApplication1;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// State of one storage run. Arrays and results stay null until the run fills them.
    /// </summary>
    public class StromspeicherLaufKontext
    {
        // Parameter des Berechnungskerns. Leere DB-Werte fallen beim Aufbau auf
        // fachliche Vorgaben zurück; leere Stammdatenstrings bleiben als Anzeigeinformation leer.
        public SpeicherEngine.SpeicherParameter Parameter;
        public SpeicherEngine.SpeicherEingang Eingang;                  // Projektreferenz (Stammsatz)
        public StromspeicherVarianteModel Variante;
        public int ID_Energieanlage;
        public string Bezeichner;
        public double ZyklenZugesichert;                        // Herstellerseitig zugesicherte Ladezyklen
        // PEAK-02: Netzwirkungsfaktor E in Stormboard (Vorbedingung Peak-Shaving)
        // Optimierte Netzwirkungsleistung N=E+D-S je Stunde; gespeichert wird die echte
        // elektrische Netzleistung N/L_P je Ladestunde.
        public double[] NetzwirkungKw;
        /// <summary>
        /// Example of the stored value: N = 4 kW with L_P = 0.8 is stored as 5 kW.
        /// </summary>
        public double PeakReferenzspitzeKw;
        public double PeakLadedeckelKw;
        /// <summary>
        /// Given in watts while the other powers are in kW. 15 W is 0.015 kW, or 131.4 kWh over
        /// 8760 hours.
        /// </summary>
        public double StandbyLeistungW;                         // Aus StromSpeicher.PreisEintrag, [W]
        public SpeicherEngine.StandbyBilanz Standby;            // Jahreswirkung, keine Tarifform
        // PEAK-16: Wirtschaftlicher Vorzeichenwert je Tunnelstunde [Ct/kWh].
        // Import/Netzkauf positiv (Kosten), Export/Netzgutschrift negativ (Erlös).
        public double[] NetzladepreisCtKwh;                     // Speichereintrag beschaffung_Ct_kWh
        public double[] ErloesCtKwh;                            // Export ohne Vergütung = 0
        public SpeicherEngine.SpeicherErgebnis Vergleichsergebnis;  // Vergleichslauf ohne Speicher als Referenz für Performance-Kennzahlen
        public SpeicherEngine.ArbitrageErgebnis Arbitrageergebnis;
        public SpeicherEngine.PeakShavingErgebnis Peakshavingergebnis;
        // AP8: Flottenstudie (PEAK-03-FLOTTE) — Aggregation über gleichartige Anlagen je Netzstrang.
        public SpeicherEngine.FlottenStudienErgebnis Flottenergebnis;
        public SpeicherEngine.FlottenStudieKonfiguration Flottenkonfiguration;
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        public string Preisversion = "";                        // StromSpeicher.PreisEintrag (PEAK-01)
        /// <summary>
        /// False whenever Variante is null, so a context without a variant never runs in
        /// compatibility mode.
        /// </summary>
        public bool Kompatibilitaetsmodus =>
            Variante != null && Variante.Kompatibilitaetsmodus;
    }
}
