using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Baustoff (Tab_Baustoff im Projekt, Tab_Baustoff_STAMM im Katalog) mit seinen Stoffwerten.
    /// </summary>
    public class BaustoffModel
    {
        public int ID;
        /// <summary>Projekt des Baustoffs; null für einen Katalogbaustoff.</summary>
        public int? ID_Projekt;
        public string? Bezeichner;
        public string? Hersteller;
        /// <summary>Stoffgruppe als Freitext (Altbestand).</summary>
        public string? Gruppe;
        public string? GruppeCode;
        public string? KlasseCode;
        /// <summary>Wärmeleitfähigkeit in W/(mK).</summary>
        public double? Lambda;
        /// <summary>Rohdichte in kg/m³.</summary>
        public double? Rho;
        /// <summary>Spezifische Wärmekapazität in J/(kgK).</summary>
        public double? Cp;
        public string? Herkunft;
        /// <summary>Ausgelieferter Katalogbaustoff, nicht änderbar.</summary>
        public bool ReadOnly;
        /// <summary>Zusatzspalten der Zeile; null sind leere Zellen.</summary>
        public Dictionary<string, object?> Zusatz = new Dictionary<string, object?>();
    }
}
