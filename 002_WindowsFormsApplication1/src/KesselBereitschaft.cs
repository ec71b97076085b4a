using System;

namespace WindowsFormsApplication1
{
    /// <summary>Der Betriebsbereitschaftsverlust eines Heizkessels: seine Einheit und ob der Brennstoff einen hat.</summary>
    public static class KesselBereitschaft
    {
        public const string PROZENT = "%";
        public const string KW = "kW";

        /// <summary>Die Brennstoffart Strom (Nummerung wie in <see cref="Simulationsbilder.BrennstoffName"/>).</summary>
        public const int BRENNSTOFF_STROM = 13;

        /// <summary>Ob ein Kessel dieses Brennstoffs einen Bereitschaftsverlust hat; ein Elektrokessel hat keinen.</summary>
        public static bool HatBereitschaftsverlust(int brennstoff) => brennstoff != BRENNSTOFF_STROM;

        /// <summary>
        /// Die gespeicherte Einheit in Normalform: „%“ (auch „Prozent“), sonst — leer oder unbekannt — „kW“.
        /// </summary>
        public static string Einheit(string einheit)
        {
            string e = (einheit ?? "").Trim();
            return e == PROZENT || e.Equals("Prozent", StringComparison.OrdinalIgnoreCase) ? PROZENT : KW;
        }
    }
}
