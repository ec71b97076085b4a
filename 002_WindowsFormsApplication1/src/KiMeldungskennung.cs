using System.Globalization;
using System.Text;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kennungen, unter denen der Hilfekatalog (<see cref="HilfeWissen"/>) die Meldungen führt,
    /// und die Frage, mit der eine Meldung an den Assistenten geht.
    /// </summary>
    public static class KiMeldungskennung
    {
        /// <summary>
        /// Die Kennung eines Flottenhinweises: <c>FLOTTE_</c> und der Name in Großbuchstaben, die
        /// Wortteile durch Unterstriche getrennt (PrognoseFehlt → FLOTTE_PROGNOSE_FEHLT).
        /// </summary>
        public static string Fuer(FlottenHinweisKennung kennung)
        {
            string name = kennung.ToString();
            var text = new StringBuilder("FLOTTE_");
            for (int i = 0; i < name.Length; i++)
            {
                if (i > 0 && char.IsUpper(name[i]) && !char.IsUpper(name[i - 1])) text.Append('_');
                text.Append(char.ToUpperInvariant(name[i]));
            }
            return text.ToString();
        }

        /// <summary>Die Frage an den Assistenten zu einer Meldung mit ihrer Kennung und ihrem Text.</summary>
        public static string Frage(string kennung, string meldungstext) =>
            string.Format(CultureInfo.CurrentCulture, MyResource.Resource.KI_CHAT_MELDUNG,
                (kennung ?? "").Trim(), (meldungstext ?? "").Trim());
    }
}
