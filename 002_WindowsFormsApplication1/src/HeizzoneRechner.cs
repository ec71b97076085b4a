using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Heizungsseite der Pufferauslegung (Blatt Heizzone): Grenzwerte, die auch die Kälteseite
    /// und die Vorgabe des Bereitschaftsverlusts nutzen.
    /// </summary>
    public static partial class HeizzoneRechner
    {
        /// <summary>
        /// Obergrenze der Effizienzklasse C für den Warmhalteverlust eines Speichers [W] nach der
        /// Klasseneinteilung der Warmwasserspeicher (VO (EU) Nr. 812/2013):
        /// S &lt; 16,66 + 8,33 · V^0,4 mit V in Litern.
        /// </summary>
        public static double KlasseCGrenzeW(double volumenLiter)
        {
            // Ein leerer oder negativer Inhalt hat keinen Speicherkörper: es bleibt der feste Anteil.
            double v = volumenLiter > 0d ? volumenLiter : 0d;
            return 16.66d + 8.33d * Math.Pow(v, 0.4d);
        }
    }
}
