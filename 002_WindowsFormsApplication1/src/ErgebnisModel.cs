using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// DB-Modell eines gespeicherten Simulationsergebnisses (<c>Tab_Ergebnis</c>) mit den Ergebnissen
    /// der Gebäude, des Energiebedarfs und jeder Anlagenart. Fehlt eine Anlagenart im Projekt, bleibt
    /// ihr Teil null bzw. ihre Liste leer.
    /// </summary>
    public class ErgebnisModel
    {
        public int ID;
        public int ID_Projekt;
        /// <summary>Zeitpunkt der Simulation; null, wenn nicht gespeichert.</summary>
        public DateTime? Zeitstempel;
        public string Bezeichner = "";

        public ErgebnisEnergiebedarfModel Energiebedarf = new ErgebnisEnergiebedarfModel();
        public List<ErgebnisGebaeudeModel> Gebaeude = new List<ErgebnisGebaeudeModel>();

        public ErgebnisWaermepumpeModel Waermepumpe;
        public ErgebnisBHKWModel BHKW;
        public ErgebnisHeizkesselModel Heizkessel;
        public ErgebnisSolarthermieModel Solarthermie;
        public ErgebnisPhotovoltaikModel Photovoltaik;

        public List<ErgebnisKaeltemaschineModel> Kaeltemaschinen = new List<ErgebnisKaeltemaschineModel>();
        public List<ErgebnisKaelteDezentralModel> KaelteDezentral = new List<ErgebnisKaelteDezentralModel>();
        public List<ErgebnisKaeltelieferungModel> Kaeltelieferung = new List<ErgebnisKaeltelieferungModel>();
        public List<ErgebnisPufferspeicherModel> Pufferspeicher = new List<ErgebnisPufferspeicherModel>();
        public List<ErgebnisStromspeicherModel> Stromspeicher = new List<ErgebnisStromspeicherModel>();
    }
}
