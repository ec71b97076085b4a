namespace WindowsFormsApplication1
{
    /// <summary>
    /// Gleicht die Koordinaten einer Klimaregion gegen den Ort ab, den der Abruf gefunden hat.
    /// </summary>
    public static class KlimaOrtsabgleich
    {
        /// <summary>
        /// Abweichung, ab der die Koordinaten nicht mehr zum Ort gehören.
        /// </summary>
        public const double GRENZE_KM = 25.0;

        /// <summary>
        /// Abstand zwischen Koordinaten der Region und dem Remote-Punkt in Kilometern, sofern er GRENZE_KM
        /// übersteigt; sonst null, ebenso wenn einer der vier Werte fehlt.
        /// </summary>
        public static double? Abweichung(double? lat, double? lon, double? trefferLat, double? trefferLon)
        {
            // Returns nothing when a value is missing, so regions without stored coordinates or a
            // hit position are never flagged.
            if (lat == null || lon == null || trefferLat == null || trefferLon == null) return null;

            double entfernung = TryPaketLeser.EntfernungKm(lat.Value, lon.Value, trefferLat.Value, trefferLon.Value);
            // A distance of exactly GRENZE_KM still counts as matching. Only a greater distance is
            // returned.
            return entfernung > GRENZE_KM ? entfernung : (double?)null;
        }
    }
}
