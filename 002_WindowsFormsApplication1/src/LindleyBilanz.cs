using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Lindley-Rekursion der Speicherbilanz: das Defizit, das ein Speicher nach einer Stunde
    /// decken muss, wächst um Bedarf und Verlust, schrumpft um die Ladung und wird nie negativ
    /// (W<sub>n+1</sub> = max(0, W<sub>n</sub> + Bedarf + Verlust − Ladung)).
    /// </summary>
    public static class LindleyBilanz
    {
        /// <summary>Ein Stundenschritt der Bilanz; alle Größen in kWh.</summary>
        public static double Schritt(double bilanz, double bedarf, double verlust, double ladung)
        {
            double neu = bilanz + bedarf + verlust - ladung;
            // Der Vergleich fängt auch NaN: eine nicht rechenbare Stunde lässt den Speicher voll.
            return neu > 0 ? neu : 0d;
        }
    }
}
