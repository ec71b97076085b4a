/*
 * Looks up report texts in the application's resource manager for a culture, falls back to a
 * supplied German text or to the key itself, and fills placeholders with the given values. T uses
 * the shared report culture, TS picks the culture from an English flag, and both delegate to TK,
 * which does the lookup and formatting.
 */
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Berichtstexte aus den Ressourcen mit deutschem Rückfalltext und
    /// optionaler Formatierung.
    /// </summary>
    internal static class BerichtRessource
    {
        internal static string T(string schluessel, string deRueckfall, params object[] werte)
            => TK(BerichtTexte.Kultur, schluessel, deRueckfall, werte);

        internal static string TS(bool englisch, string schluessel, string deRueckfall,
                                  params object[] werte)
            => TK(BerichtTexte.KulturFuer(englisch), schluessel, deRueckfall, werte);

        internal static string TK(System.Globalization.CultureInfo kultur, string schluessel,
                                  string deRueckfall, params object[] werte)
        {
            // A null culture is replaced by the shared report culture, so formatting below always
            // has a culture.
            kultur ??= BerichtTexte.Kultur;
            string text;
            try
            {
                text = WindowsFormsApplication1.MyResource.Resource.ResourceManager
                    .GetString(schluessel, kultur);
            }
            catch (System.Exception)
            {
                text = null;
            }
            // An empty resource string counts as missing; with a null fallback, an unknown key is
            // returned as its own text.
            if (string.IsNullOrEmpty(text))
            {
                text = deRueckfall ?? schluessel;
            }
            // Without values the text is returned unformatted, so literal braces in it survive
            // untouched.
            if (werte == null || werte.Length == 0)
            {
                return text;
            }
            // A template whose placeholders do not match the values yields the raw text instead of
            // an exception.
            try
            {
                return string.Format(kultur, text, werte);
            }
            catch (System.FormatException)
            {
                return text;
            }
        }

        internal static string StandKopf(bool istStamm, string anzeige)
            => istStamm
                ? T("BER_STAND_KOPF_STAMM", "Stamm — {0}", anzeige)
                : T("BER_STAND_KOPF_VARIANTE", "Variante — {0}", anzeige);
    }
}
