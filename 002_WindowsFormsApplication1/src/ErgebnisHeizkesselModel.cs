using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>DB-Modell zu den Ergebnissen der Heizkessel mit ihren Modulen.</summary>
    public class ErgebnisHeizkesselModel
    {
        /// <summary>Erzeugte Wärme [MWh].</summary>
        public double Waermeproduktion;
        /// <summary>Nutzwärme [MWh]: die Wärme an den Bedarf, direkt und ihr Teil an der Entladung der Puffer.</summary>
        public double Nutzwaerme;
        /// <summary>Strom der Elektrokessel [MWh].</summary>
        public double Stromverbrauch;
        /// <summary>Anteil je Deckungskanal.</summary>
        public double[] Deckung_Kanal = new double[4];
        public List<ErgebnisHeizkesselModulModel> Module = new List<ErgebnisHeizkesselModulModel>();
    }
}
