using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Wirtschaftlichkeitsrechnung eines Projekts: die Töpfe der Betriebskosten, das Nachsehen
    /// der Tabellenspalten und die Nennung der Verwender in den Fußnoten des Berichts.
    /// </summary>
    public class WirtschaftlichkeitCtrl
    {
        /// <summary>
        /// Die Betriebskosten, bevor sie auf die Jahre verteilt werden: was ab dem ersten Jahr
        /// anfällt und was erst ab einem späteren Jahr (Betrag je Jahr, Startjahr).
        /// </summary>
        public sealed class BetriebsTopfe
        {
            /// <summary>Betrag je Jahr, der ab dem ersten Jahr anfällt.</summary>
            public double BetriebSofort;

            /// <summary>Beträge je Jahr mit ihrem Startjahr (größer 1).</summary>
            public List<KeyValuePair<double, int>> BetriebAbJahr = new List<KeyValuePair<double, int>>();
        }

        /// <summary>Führt die Tabelle die Spalte? Ein Fehler beim Nachsehen gilt als nein.</summary>
        public static bool SpalteVorhanden(string tabelle, string spalte)
            => !string.IsNullOrWhiteSpace(tabelle) && !string.IsNullOrWhiteSpace(spalte)
               && DataRepository.SpalteVorhanden(tabelle, spalte);

        /// <summary>
        /// Die Verwender als zitierte Liste, in den Anführungszeichen der Vorlage: „A“, „B“ in
        /// einer deutschen Vorlage, sonst "A", "B". Leere Namen fallen weg; ohne Verwender leer.
        /// </summary>
        public static string Zitiert(IEnumerable<string> verwender, string vorlage)
        {
            bool deutsch = (vorlage ?? "").IndexOf('„') >= 0;
            string auf = deutsch ? "„" : "\"";
            string zu = deutsch ? "“" : "\"";
            return string.Join(", ", (verwender ?? Enumerable.Empty<string>())
                .Where(v => !string.IsNullOrWhiteSpace(v)).Select(v => auf + v.Trim() + zu));
        }
    }
}
