using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Ortsrechnung der TRY-Pakete: der Abstand zweier Punkte auf der Erdkugel.
    /// </summary>
    public static class TryPaketLeser
    {
        /// <summary>Mittlerer Erdradius in km.</summary>
        public const double ERDRADIUS_KM = 6371.0;

        /// <summary>Großkreisabstand zweier Punkte (Breite, Länge in Grad) in km, nach der Haversine-Formel.</summary>
        public static double EntfernungKm(double breite1, double laenge1, double breite2, double laenge2)
        {
            double b1 = breite1 * Math.PI / 180.0, b2 = breite2 * Math.PI / 180.0;
            double db = b2 - b1, dl = (laenge2 - laenge1) * Math.PI / 180.0;
            double h = Math.Sin(db / 2) * Math.Sin(db / 2) + Math.Cos(b1) * Math.Cos(b2) * Math.Sin(dl / 2) * Math.Sin(dl / 2);
            return 2 * ERDRADIUS_KM * Math.Asin(Math.Min(1.0, Math.Sqrt(h)));
        }
    }
}
