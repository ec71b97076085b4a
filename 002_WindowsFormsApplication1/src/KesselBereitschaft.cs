using System;

namespace WindowsFormsApplication1
{
    /// <summary>Der Betriebsbereitschaftsverlust eines Heizkessels: seine Einheit.</summary>
    public static class KesselBereitschaft
    {
        public const string PROZENT = "%";
        public const string KW = "kW";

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
