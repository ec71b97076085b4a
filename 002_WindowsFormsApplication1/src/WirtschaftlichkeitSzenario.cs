/*
 * Defines the three scenario names, maps any input to one of them and looks up the localized
 * display name, falling back to the canonical name.
 */
using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Szenario einer Analyse-Zeile: Erwartet, Best oder Worst.
    /// </summary>
    public static class WirtschaftlichkeitSzenario
    {
        public const string ERWARTET = "Erwartet";
        public const string BEST = "Best";
        public const string WORST = "Worst";

        public static readonly string[] Alle = { ERWARTET, BEST, WORST };

        /// <summary>
        /// Kanonische Schreibweise; alles außer Best/Worst gilt als Erwartet.
        /// </summary>
        public static string Normiere(string szenario)
        {
            // Ordinal match, so "best", "BEST" and null all become Erwartet.
            if (string.Equals(szenario, BEST, StringComparison.Ordinal)) return BEST;
            if (string.Equals(szenario, WORST, StringComparison.Ordinal)) return WORST;
            return ERWARTET;
        }

        /// <summary>
        /// Anzeigename aus der Ressource.
        /// </summary>
        public static string Name(string szenario, CultureInfo kultur)
        {
            string ressource = Normiere(szenario) == BEST ? "WIRT_SZEN_BEST" : Normiere(szenario) == WORST ? "WIRT_SZEN_WORST" : "WIRT_SZEN_ERWARTET";
            string t = null;
            try
            {
                t = global::WindowsFormsApplication1.MyResource.Resource.ResourceManager.GetString(ressource, kultur);
            }
            catch (Exception) { t = null; }
            // A failed or empty lookup returns the canonical constant, e.g. "Worst".
            return string.IsNullOrEmpty(t) ? Normiere(szenario) : t;
        }
    }
}
