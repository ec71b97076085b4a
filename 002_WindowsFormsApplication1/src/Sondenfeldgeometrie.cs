using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Geometrie eines Erdsondenfeldes: die Vorgaben, die gelten, solange ein Feld leer bleibt
    /// (übliche Auslegungswerte nach VDI 4640 Blatt 2), und das Lesen der Anordnung aus ihrem im
    /// Datensatz geführten Namen.
    /// </summary>
    public static class Sondenfeldgeometrie
    {
        /// <summary>Die Vorgaben des Sondenfeldes ohne Bohrlochdurchmesser.</summary>
        public sealed record Vorgaben(double AbstandM, Sondenanordnung Anordnung, double Bohrlochwiderstand,
            double KopfueberdeckungM, int Betrachtungsjahr);

        /// <summary>
        /// Abstand der Sonden 6 m, quadratische Anordnung, Bohrlochwiderstand 0,1 m·K/W (Doppel-U-Sonde,
        /// verpresst), Kopfüberdeckung 1 m und das 25. Betriebsjahr als Betrachtungsjahr.
        /// </summary>
        public static readonly Vorgaben Norm = new(6.0, Sondenanordnung.Quadratisch, 0.1, 1.0, 25);

        /// <summary>Vorgabe des Bohrlochdurchmessers [mm].</summary>
        public const double NormBohrlochdurchmesserMm = 150.0;

        /// <summary>
        /// Die Anordnung zu ihrem Namen (ohne Rücksicht auf Groß-/Kleinschreibung und Leerraum);
        /// <c>null</c> bei leerem, unbekanntem oder nur zahlenmäßigem Text.
        /// </summary>
        public static Sondenanordnung? AnordnungAusText(string text)
        {
            var s = (text ?? "").Trim();
            if (s.Length == 0 || char.IsDigit(s[0]) || s[0] == '-' || s[0] == '+') return null;
            return Enum.TryParse(s, true, out Sondenanordnung a) && Enum.IsDefined(typeof(Sondenanordnung), a)
                ? a : null;
        }
    }
}
