using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>Die Sätze der Nutzungsdauertafel (Wartung und Instandsetzung in Prozent je Jahr).</summary>
    public static class NutzungsdauerSatzCtrl
    {
        /// <summary>
        /// Die Herleitung eines Satzes für die Anzeige: Satzart, Satz in Prozent, die Technik der
        /// Quellzeile (als Standardzeile gekennzeichnet, wenn sie eine ist) und ihre Quelle.
        /// </summary>
        public static string HerleitungText(NutzungsdauerZeile quelle, Satzart art, double satz)
        {
            var k = CultureInfo.CurrentCulture;
            string satzart = art == Satzart.Wartung
                ? MyResource.Resource.ND_SATZART_WARTUNG : MyResource.Resource.ND_SATZART_INSTANDSETZUNG;
            string technik = quelle?.Technik?.Trim() ?? "";
            if (quelle != null && quelle.IstStandard)
                technik = technik.Length == 0 ? MyResource.Resource.ND_KENNZEICHEN_STANDARD
                    : technik + " " + MyResource.Resource.ND_KENNZEICHEN_STANDARD;
            return string.Format(k, MyResource.Resource.ND_SATZ_HERLEITUNG,
                satzart, satz.ToString("0.##", k), technik, quelle?.Quelle?.Trim() ?? "");
        }
    }
}
