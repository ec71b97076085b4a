using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Taktbetrieb einer Wärmepumpe unter ihrer Mindestleistung: im Stundenmittel liefert sie
    /// weniger, als sie stetig kann, und taktet. Der Mehrstrom folgt dem Teillastfaktor
    /// PLF = 1 − Cd · (1 − CR) mit dem Lastverhältnis CR = Wärme / Mindestleistung (DIN EN 14825).
    /// </summary>
    public static class Waermepumpentakt
    {
        /// <summary>Die Stunde taktet: es wird Wärme geliefert, aber weniger als die Mindestleistung.</summary>
        public static bool Taktet(double waermeKwh, double mindestleistungKw) =>
            mindestleistungKw > 0 && waermeKwh > 0 && waermeKwh < mindestleistungKw;

        /// <summary>
        /// Der Strom [kWh], der im Takt zu <paramref name="stromKwh"/> hinzukommt: Strom / PLF − Strom.
        /// 0, wenn die Stunde nicht taktet oder Cd nicht zwischen 0 und 1 liegt.
        /// </summary>
        public static double Mehrstrom(double stromKwh, double waermeKwh, double mindestleistungKw, double cd)
        {
            if (!Taktet(waermeKwh, mindestleistungKw) || !(stromKwh > 0) || !(cd > 0) || cd >= 1)
                return 0;
            double cr = waermeKwh / mindestleistungKw;
            double plf = 1 - cd * (1 - cr);
            return stromKwh / plf - stromKwh;
        }
    }
}
