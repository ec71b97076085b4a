/*
 * Builds the preview U origin text: a new component gets a temporary BauteilModel passed to
 * GebaeudeZonenCtrl.UHerkunftNeu, an existing catalog build yields "KATALOG", and every other
 * existing one goes to GebaeudeZonenCtrl.UHerkunftNachPflege with stored and new values.
 */
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Herkunfts-Vorschau &quot;U&quot; nach Katalog-Aufbauwahl oder Maskentext (Boden, Dach, Fenster, Wand).
    /// </summary>
    public static class BauteilUHerkunftVorschau
    {
        public static string Herkunft(
            string gespeichert,
            bool neu,
            int? gespeicherterAufbau,
            double? gespeicherterU,
            int? neuerAufbau,
            double? neuerU,
            bool katalogaufbau)
        {
            if (neu)
            {
                BauteilModel m = new BauteilModel { U_Herkunft = gespeichert };
                // A given new Aufbau id wins; otherwise katalogaufbau true sets -1 and false
                // leaves null.
                m.ID_Aufbau = neuerAufbau.HasValue ? neuerAufbau : katalogaufbau ? -1 : null;
                m.U_Wert = neuerU;
                return GebaeudeZonenCtrl.UHerkunftNeu(m);
            }

            if (katalogaufbau)
                return "KATALOG";

            return GebaeudeZonenCtrl.UHerkunftNachPflege(gespeichert, gespeicherterAufbau, gespeicherterU, neuerAufbau, neuerU);
        }
    }
}
