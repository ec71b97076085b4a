using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Ergebnis der Ladung als reine Zahlen: je Ladegruppe ein
    /// Schlüssel aus Präfix, Gruppen-Id und Größe mit ihrem Wert.
    /// </summary>
    public static class LadeErgebnisexport
    {
        /// <summary>
        /// Alle Schlüssel beginnen damit.
        /// </summary>
        public const string PRAEFIX = "Laden.";

        /// <summary>
        /// Die Größen je Ladegruppe, in genau dieser Reihenfolge.
        /// </summary>
        public static readonly IReadOnlyList<string> GROESSEN = new[]
        {
            "Ladeenergie",
            "Ladung_PV",
            "Ladung_BHKW",
            "Ladung_Netz",
            "Ladung_Netz_Sofort",
            "Ladung_Netz_Plan",
            "Ladung_Netz_Rueckfall",
            "Fremdladung",
            "Abfahrten_unter_Ziel",
            "Sofort_PV_Anteil",
        };

        /// <summary>Schlüssel einer Größe für eine Ladegruppe.</summary>
        public static string Schluessel(int idGruppe, string groesse)
        {
            // Invariant culture keeps the id free of locale digits or separators. Example: id 12
            // and "Ladeenergie" give "Laden.12.Ladeenergie".
            return PRAEFIX + idGruppe.ToString(CultureInfo.InvariantCulture) + "." + groesse;
        }

        /// <summary>
        /// Die Skalare je Ladegruppe aus einem fertigen Ergebnis. Ohne
        /// Ergebnis leer; Gruppen ohne Ladegruppe werden übergangen.
        /// </summary>
        public static IReadOnlyList<KeyValuePair<string, double>> Skalare(LadeErgebnis ergebnis)
        {
            // A new list is built on every call. Without a result it stays empty and is never
            // null.
            List<KeyValuePair<string, double>> s = new List<KeyValuePair<string, double>>();
            if (ergebnis?.Gruppen == null) return s;
            foreach (LadegruppenErgebnis g in ergebnis.Gruppen)
            {
                // The key needs the group's Id, so entries without a Gruppe contribute no keys at
                // all.
                if (g?.Gruppe == null) continue;
                int id = g.Gruppe.Id;
                // Captures this iteration's id, so every key of a group carries that group's Id.
                void Neu(string groesse, double wert) =>
                    s.Add(new KeyValuePair<string, double>(Schluessel(id, groesse), wert));

                // The call order follows GROESSEN. A new size has to be added in both places.
                Neu("Ladeenergie", g.LadeenergieKwh);
                Neu("Ladung_PV", g.LadungPvKwh);
                Neu("Ladung_BHKW", g.LadungBhkwKwh);
                Neu("Ladung_Netz", g.LadungNetzKwh);
                Neu("Ladung_Netz_Sofort", g.LadungNetzSofortKwh);
                Neu("Ladung_Netz_Plan", g.LadungNetzPlanKwh);
                Neu("Ladung_Netz_Rueckfall", g.LadungNetzRueckfallKwh);
                Neu("Fremdladung", g.FremdladungKwh);
                // The count is stored as a double, like all other values.
                Neu("Abfahrten_unter_Ziel", g.AbfahrtenUnterZiel);
                Neu("Sofort_PV_Anteil", g.SofortPvAnteilProzent);
            }
            return s;
        }

        /// <summary>Bequemlichkeit für den Aufrufer — liest den Stand am <paramref name="sim"/>.</summary>
        public static IReadOnlyList<KeyValuePair<string, double>> Skalare(SimulationControl sim)
        {
            // A null sim or ladestufe leads to the empty list of the other overload.
            return Skalare(sim?.ladestufe?.Ergebnis);
        }
    }
}
