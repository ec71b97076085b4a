using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Zeile einer Emissionsart (Stoff/Schadstoff/Kennzahl), z. B. SO2, NOx, CH4, N2O, CO2, CO2eq.
    /// </summary>
    public class EmissionsartModel
    {
        /// <summary>ID der Emissionsart.</summary>
        public int ID;

        /// <summary>Kuerzel des Stoffs (kurzer Code), z. B. "SO2", "NOx", "CO2".</summary>
        public string Kuerzel = "";

        /// <summary>Name des Stoffs (lesbar), z. B. "Schwefeldioxid".</summary>
        public string Name = "";

        /// <summary>Einheit des Werts ("mg/kWh" oder "g/kWh").</summary>
        public string Einheit = "mg/kWh";

        /// <summary>Faktor für CO2-Äquivalente.</summary>
        public double Co2Aequivalent;

        /// <summary>Quelle des CO2-Äquivalent-Faktors (Herkunft).</summary>
        public string AequivalentQuelle = "";

        /// <summary>Pflichtzeile (true) oder optional (false).</summary>
        public bool IstPflicht;

        /// <summary>Zeile im Projekt ausgewählt.</summary>
        public bool Ausgewaehlt;

        /// <summary>True, wenn der Wert in Milligramm pro Kilowattstunde (mg/kWh) angegeben wird.</summary>
        public bool IstMilligramm => string.Equals(Einheit, "mg/kWh", StringComparison.OrdinalIgnoreCase);

        /// <summary>Normiert einen beliebigen Wert in Gramm pro Kilowattstunde (g/kWh).</summary>
        public double NormiertGKwh(double wert) => IstMilligramm ? wert / 1000.0 : wert;

        /// <summary>IstAuslieferung: Flag für die Auslieferung des Emissions-Stoffs.</summary>
        public bool IstAuslieferung;

        /// <summary>Sortierung.</summary>
        public int Sortierung;
    }
}
