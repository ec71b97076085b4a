using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Vorgabe für den Bereitschaftsverlust eines Speichers in kWh je 24 h, abgeleitet aus der Grenze der Klasse C.
    /// </summary>
    public static class Bereitschaftsverlustvorgabe
    {
        public static double? KwhJe24h(double volumenLiter)
        {
            // The negated comparison also rejects NaN, so zero, negative, NaN and infinite volumes
            // all give null.
            if (!(volumenLiter > 0d) || double.IsInfinity(volumenLiter))
                return null;
            // Converts the watt limit to kWh per day, e.g. 50 W * 24 / 1000 = 1.2.
            return HeizzoneRechner.KlasseCGrenzeW(volumenLiter) * 24d / 1000d;
        }

        /// <summary>
        /// True for null, zero, negative and NaN values.
        /// </summary>
        public static bool Fehlt(double? bereitschaftsverlustKwhJe24h)
            => !(bereitschaftsverlustKwhJe24h > 0d);

        public static double? Gerundet(double volumenLiter)
        {
            double? vorgabe = KwhJe24h(volumenLiter);
            return vorgabe == null ? null : Math.Round(vorgabe.Value, 2, MidpointRounding.AwayFromZero);
        }
    }
}
