/*
 * Plain data holder for the header of a climate data export, covering location, reference point,
 * source, licence and scenario. Text fields start as empty strings, optional numbers stay null
 * until set, and both lists start empty.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Kopfdaten eines Klimadatenexports.
    /// </summary>
    public sealed class KlimaExportKopf
    {
        public bool Kennzeile;
        public string Region = "";
        public string Quelle = "";
        public string Szenario = "";
        public string Ausfuehrung = "";
        public int? Bezugsjahr;
        public double? Breite;
        public double? Laenge;
        /// <summary>Hoehe ueber NN in m.</summary>
        public double? HoeheM;
        public double? BezugspunktBreite;
        public double? BezugspunktLaenge;
        public string BezugspunktName = "";
        public double? BezugspunktHoeheM;
        public string Lizenz = "";
        public bool Utc;
        public string Sommerklimaregion = "";
        public string SommerklimaregionHerkunft = "";
        /// <summary>
        /// The list starts out empty, so callers can add to it without a null check.
        /// </summary>
        public List<string> Groessen = new List<string>();
        public int Datenzeilen;
        public KlimaRohreihe Rohwerte;
        /// <summary>Pflichtgroessen ohne Spalte in den Datenzeilen.</summary>
        public List<string> Fehlend = new List<string>();
    }
}
