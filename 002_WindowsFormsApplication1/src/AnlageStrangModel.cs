namespace WindowsFormsApplication1
{
    /// <summary>
    /// Bauteile eines Projekts
    /// </summary>
    public class AnlageStrangModel
    {
        public int ID;
        /// <summary>
        /// ID der Anlage
        /// </summary>
        public int ID_Anlage;
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        public string Bezeichner = "";
        /// <summary>
        /// Strang-Rang, für Arbeitssort
        /// </summary>
        public int Rang;
        /// <summary>
        /// ID des Wechselrichters
        /// </summary>
        public int? ID_Wechselrichter;
        /// <summary>
        /// Zählung Wechselrichter oder Mppt
        /// </summary>
        public int? Geraetenummer;
        /// <summary>
        /// Mppt-Eingänge uvm.
        /// </summary>
        public int? Mppt;
        /// <summary>
        /// Module in Reihe
        /// </summary>
        public int? Module_Reihe;
        /// <summary>
        /// Anzahl Stränge parallel
        /// </summary>
        public int? Straenge_Parallel;
        /// <summary>
        /// Neigung
        /// </summary>
        public int? Neigung;
        /// <summary>
        /// Azimut
        /// </summary>
        public int? Azimut;
        /// <summary>
        /// Id des verwendeten PV-Moduls
        /// </summary>
        public int? ID_PV;

        /// <summary>
        /// Vorgabe, falls keine Zählung vorhansen ist
        /// </summary>
        public const int VORGABE_EINS = 1;

        /// <summary>
        /// Vorgabe, falls keine Zählung vorhansen ist
        /// </summary>
        public int GeraetenummerOderEins => Geraetenummer.GetValueOrDefault(VORGABE_EINS);
        /// <summary>
        /// Vorgabe, falls keine Zählung vorhansen ist
        /// </summary>
        public int MpptOderEins => Mppt.GetValueOrDefault(VORGABE_EINS);
        /// <summary>
        /// Vorgabe, falls keine Zählung vorhansen ist
        /// </summary>
        public int ParallelOderEins => Straenge_Parallel.GetValueOrDefault(VORGABE_EINS);

        /// <summary>
        /// Total module count of the string: series count times parallel count. For example, 12 in
        /// series and 2 parallel give 24.
        /// </summary>
        public int Modulzahl
        {
            get
            {
                // A missing, zero or negative series count gives 0. A missing parallel count
                // counts as one, but a zero or negative parallel count is multiplied as stored.
                if ((Module_Reihe.GetValueOrDefault() > 0))
                    return ((int)Module_Reihe) * ParallelOderEins;
                else
                    return 0;
            }
        }
    }
}
