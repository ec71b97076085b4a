/*
 * Plain data record for a buffer storage model: identity, manufacturer and storage type, volume,
 * withdrawal modes, layer count, optional physical parameters and charge and discharge limits.
 * Only the constructor has logic, and it sets starting defaults.
 */
using System;

using WindowsFormsApplication1;

using static WindowsFormsApplication1.Program;

namespace WindowsFormsApplication1
{
    public class PufferSpModel
    {
        public int ID;
        public String Name;
        public String Firma;
        public String Speichertyp;                            // Brüden, Schichten, Schichten_WT
        public double Betriebsbereitschaftverlust;

        // Parameter des BZKO-Pufferspeichermodells.
        public int Gesamtvolumen;      // V_pu in [l]
        public string Beschreibung;
        // Massen-/Wärmetauscherdaten
        public Waermetauscherpunkt Waermetauscher;
        // Validierter Warmentnahmemodus für den Berechnungskern.
        public bool Nutzung_Heizung;
        public bool Nutzung_Brauchwasser;
        public bool Nutzung_Prozess;
        // Für Schichten- und Nachgiebiges Schichtenmodell
        public const int SCHICHTEN_DEFAULT = 1;
        /// <summary>
        /// Upper bound for Schichten_Anzahl. Nothing in this class checks it; the constructor just
        /// starts at SCHICHTEN_DEFAULT, which is one layer.
        /// </summary>
        public const int SCHICHTEN_MAX = 10;
        public int Schichten_Anzahl;
        public double? Hoehe;            // H_pu in [m]
        public double? Lambda_Eff;       // optional, ist NULL beim Brüdenmodell
        public double? T_Nutz_BW;        // T_hw in [°C], optional, ist NULL beim Brüdenmodell
        // Entnahmemodi laut Excel-Anleitung: Heizung, Brauchwasser, Prozess.
        public double? Entnahme_Heizung;
        public double? Entnahme_BW;
        public double? Entnahme_Prozess;
        public double Ladeleistung_Max;
        public double Entladeleistung_Max;
        public string? Bereitschaft_Weg;
        public double? Aufstellraum_Temperatur_C;
        public string? Schicht_Anteile;
        public bool Frischwassermodul;
        public double? FWM_Graedigkeit_K;


        /// <summary>
        /// Starting values describe an empty heating-only store with no power limits. Fields such
        /// as Beschreibung, Waermetauscher and the other optional settings get no value here and
        /// keep their type defaults.
        /// </summary>
        public PufferSpModel()
        {
            ID = 0;
            Name = "";
            Firma = "";
            Speichertyp = "";
            Betriebsbereitschaftverlust = 0.0;
            Gesamtvolumen = 0;
            // Heating is the only withdrawal mode switched on by default. Hot water and process
            // use must be set explicitly.
            Nutzung_Heizung = true;
            Nutzung_Brauchwasser = false;
            Nutzung_Prozess = false;
            Schichten_Anzahl = SCHICHTEN_DEFAULT;
            // Null here means the value was not given. It is left unset rather than zero, so a
            // real value of 0 stays different from a missing one.
            Hoehe = null;
            Lambda_Eff = null;
            T_Nutz_BW = null;
            Entnahme_Heizung = null;
            Entnahme_BW = null;
            Entnahme_Prozess = null;
            // Both power limits start at 0.0 and must be filled in before the values stand for a
            // usable store.
            Ladeleistung_Max = 0.0;
            Entladeleistung_Max = 0.0;
        }
    }
}
