using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Spalten der Katalogfassung an den Katalogtabellen: <c>Katalog_Schluessel</c> und
    /// <c>Katalog_Pruefsumme</c>, dazu der eindeutige Index über den Schlüssel.  Schritte, die
    /// eine Katalogtabelle selbst anlegen, ziehen die Spalten hierüber nach.
    /// </summary>
    public static class KatalogfassungSchema
    {
        /// <summary>Haben alle Tabellen des Registers beide Katalogspalten?</summary>
        public static bool KatalogspaltenVollstaendig(IEnumerable<Katalogtabelle> register) =>
            (register ?? Enumerable.Empty<Katalogtabelle>())
                .Where(t => t != null)
                .All(t => DataRepository.TabelleVorhanden(t.Tabelle) && Katalogfassung.SpaltenVorhanden(t.Tabelle));

        /// <summary>
        /// Die Anweisungen für die fehlenden Katalogspalten vorhandener Tabellen: je Eintrag die
        /// Zeile für den Bericht und der SQL-Befehl.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> KatalogspaltenAnweisungen(IEnumerable<Katalogtabelle> register)
        {
            foreach (var t in register ?? Enumerable.Empty<Katalogtabelle>())
            {
                if (t == null || !DataRepository.TabelleVorhanden(t.Tabelle)) continue;
                if (!DataRepository.SpalteVorhanden(t.Tabelle, Katalogfassung.SPALTE_SCHLUESSEL))
                {
                    yield return new KeyValuePair<string, string>(t.Tabelle + "." + Katalogfassung.SPALTE_SCHLUESSEL + " angelegt",
                        "ALTER TABLE \"" + t.Tabelle + "\" ADD COLUMN \"" + Katalogfassung.SPALTE_SCHLUESSEL + "\" TEXT");
                    yield return new KeyValuePair<string, string>("Index " + Indexname(t) + " angelegt",
                        "CREATE UNIQUE INDEX IF NOT EXISTS \"" + Indexname(t) + "\" ON \"" + t.Tabelle + "\" (\""
                        + Katalogfassung.SPALTE_SCHLUESSEL + "\")");
                }
                if (!DataRepository.SpalteVorhanden(t.Tabelle, Katalogfassung.SPALTE_PRUEFSUMME))
                    yield return new KeyValuePair<string, string>(t.Tabelle + "." + Katalogfassung.SPALTE_PRUEFSUMME + " angelegt",
                        "ALTER TABLE \"" + t.Tabelle + "\" ADD COLUMN \"" + Katalogfassung.SPALTE_PRUEFSUMME + "\" TEXT");
            }
        }

        private static string Indexname(Katalogtabelle t) => "IX_" + t.Tabelle + "_" + Katalogfassung.SPALTE_SCHLUESSEL;
    }
}
