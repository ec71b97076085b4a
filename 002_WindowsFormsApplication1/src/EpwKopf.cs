using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Kopfdaten einer EPW-Wetterdatei (LOCATION-Zeile) und die beim Lesen gesammelten Befunde.
    /// </summary>
    public sealed class EpwKopf
    {
        public string Ort = "";
        public string Region = "";
        public string Land = "";
        public string Quelle = "";
        public string Wmo = "";
        public double Breite;
        public double Laenge;
        /// <summary>Zeitzone als Stundenversatz zu UTC.</summary>
        public double Zeitzone;
        /// <summary>Hoehe ueber NN in m.</summary>
        public double HoeheM;
        /// <summary>Fehlstunden der Kann-Groessen je Parameter.</summary>
        public Dictionary<KlimaParameter, int> Fehlwerte = new Dictionary<KlimaParameter, int>();
        /// <summary>Die 24 Stunden des 29. Februar wurden verworfen.</summary>
        public bool SchaltjahrVerworfen;
        /// <summary>Jahressumme der Globalstrahlung [kWh/m²].</summary>
        public double GlobalstrahlungKwhM2;
        /// <summary>Rohwerte in Anzeigeeinheit; nach der Verschiebung um die Zeitzone in UTC.</summary>
        public KlimaRohreihe Rohwerte = new KlimaRohreihe { Zeitbezug = "UTC" };

        /// <summary>Die Zeitzone ist keine ganze Stunde; verschoben wird um die gerundete.</summary>
        public bool ZeitzoneGerundet => Math.Round(Zeitzone, MidpointRounding.AwayFromZero) != Zeitzone;

        /// <summary>Die Jahressumme der Globalstrahlung liegt ausserhalb des plausiblen Bereichs.</summary>
        public bool StrahlungUnplausibel =>
            GlobalstrahlungKwhM2 < EpwLeser.GLOBAL_MIN_KWH || GlobalstrahlungKwhM2 > EpwLeser.GLOBAL_MAX_KWH;
    }
}
