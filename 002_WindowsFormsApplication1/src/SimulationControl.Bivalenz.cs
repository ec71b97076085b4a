using System;
using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        internal sealed partial class Laufanlage
        {
            /// <summary>
            /// Im Vorwärmbetrieb der Anteil des Stundenbedarfs, den die Wärmepumpe bis zu ihrem höchsten Vorlauf hebt
            /// (<see cref="BivalenzEinrichten"/>); <c>null</c> ohne Vorwärmbetrieb.
            /// </summary>
            public Func<int, double> Vorwaermanteil;
        }

        /// <summary>
        /// Die Bivalenz der Wärmepumpen-Anlage (<c>Tab_Energieanlagen</c>, <see cref="WaermepumpeBivalenzSchema"/>) im Lauf:
        /// im Alternativ- und im Teilparallelbetrieb ist die Wärmepumpe unter dem Abschaltpunkt aus, die nächste Stufe der
        /// Kaskade deckt alles; im Parallelbetrieb läuft sie bei jeder Temperatur, die nächste Stufe deckt den Rest (wie
        /// ohne Bivalenz). Im Vorwärmbetrieb (nicht beim Alternativbetrieb) heizt sie in Stunden, deren Vorlauf über ihrer
        /// höchsten Kennlinie liegt, bei dieser bis zu deren Vorlauf: sie hebt den Anteil (höchster Vorlauf − Rücklauf) /
        /// (Vorlauf − Rücklauf) des Bedarfs, der Kessel den Rest.
        /// </summary>
        private static void BivalenzEinrichten(Laufanlage a, DataRow r, SimulationWaermepumpe.Kennlinienwahl wahl, HeizkreisProjekt kreis,
            Func<int, double, double> quelle, int anzahl)
        {
            if (StilleDb.Zahl(StilleDb.Feld(r, "Bivalent")) == 0) return;
            string art = DbWerte.BetriebsartOderDefault(StilleDb.Text(StilleDb.Feld(r, "Betriebsart")));
            double abschalt = art == "Parallelbetrieb" ? double.NaN : StilleDb.Kommazahl(StilleDb.Feld(r, "Abschaltpunkt"), double.NaN);
            bool vorwaermen = art != "Alternativbetrieb" && StilleDb.Zahl(StilleDb.Feld(r, "Vorwaermbetrieb")) != 0 && wahl.Kurven.Length > 0;
            double vorlauf = StilleDb.Kommazahl(StilleDb.Feld(r, "Vorlauf"), double.NaN), ruecklauf = StilleDb.Kommazahl(StilleDb.Feld(r, "Ruecklauf"), double.NaN);
            double hoechster = vorwaermen ? a.VorlaufMaxC : double.NaN;
            var rechner = new SimulationWaermepumpe();
            // Der Anteil der Stunde; 1, wenn die Wärmepumpe den Vorlauf selbst erreicht.
            double Anteil(int h)
            {
                bool imKreis = kreis?.VorlaufC != null && h < kreis.VorlaufC.Length && !double.IsNaN(kreis.VorlaufC[h]);
                double vl = imKreis ? kreis.VorlaufC[h] : vorlauf, rl = imKreis && kreis.RuecklaufC != null ? kreis.RuecklaufC[h] : ruecklauf;
                return vl > hoechster && hoechster > rl ? (hoechster - rl) / (vl - rl) : 1;
            }
            var arbeitspunkt = a.Arbeitspunkt;
            a.Arbeitspunkt = (h, aussen) =>
            {
                if (aussen < abschalt) return (double.NaN, double.NaN);
                if (!vorwaermen || !(Anteil(h) < 1)) return arbeitspunkt(h, aussen);
                double[] dat = rechner.berechne_wptherm(quelle(h, aussen), null, wahl.Kurven.First(k => k.Vorlauf == hoechster), h);
                return dat[0] == 0 ? (double.NaN, double.NaN) : (dat[2] * anzahl, dat[1]);
            };
            if (vorwaermen) a.Vorwaermanteil = Anteil;
        }
    }
}
