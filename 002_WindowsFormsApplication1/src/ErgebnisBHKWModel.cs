using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>DB-Modell zu den Ergebnissen der BHKW-Anlage mit ihren Modulen.</summary>
    public class ErgebnisBHKWModel
    {
        /// <summary>Erzeugter Strom [MWh].</summary>
        public double Stromproduktion;
        /// <summary>Erzeugte Wärme [MWh].</summary>
        public double Waermeproduktion;
        /// <summary>Eingespeister Strom [MWh]; null, wenn nicht ermittelt.</summary>
        public double? StromeinspeisungMwh;
        /// <summary>Anteil je Deckungskanal.</summary>
        public double[] Deckung_Kanal = new double[4];
        public List<ErgebnisBHKWModulModel> Module = new List<ErgebnisBHKWModulModel>();
    }
}
