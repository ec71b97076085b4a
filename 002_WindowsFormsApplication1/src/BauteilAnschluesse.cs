using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Fragt die Tabelle <c>Tab_Bauteil</c> über die Sonnenschutz-Spalten ab.
    /// </summary>
    internal static class BauteilSonnenschutzAnschluss
    {
        internal const string SPALTE_FC_DIREKT = "Sonnenschutz_Fc_Direkt";
        internal const string SPALTE_FC_DIFFUS = "Sonnenschutz_Fc_Diffus";
        internal const string SPALTE_STEUERUNG = "Sonnenschutz_Steuerung";
        internal const string SPALTE_SCHWELLE = "Sonnenschutz_Schwelle_Wm2";
        internal const string SPALTE_HERKUNFT = "Sonnenschutz_Herkunft";

        internal const string STEUERUNG_STRAHLUNG = "STRAHLUNG";
        internal const string STEUERUNG_DAUERND = "DAUERND";
        internal const double VORGABE_SCHWELLE_WM2 = 200;

        /// <summary>
        /// The order matters: the first entry is the column whose NULL makes `SqlLesen` drop a row.
        /// </summary>
        private static readonly string[] SPALTEN =
        {
            SPALTE_FC_DIREKT, SPALTE_FC_DIFFUS, SPALTE_STEUERUNG,
            SPALTE_SCHWELLE, SPALTE_HERKUNFT
        };

        private const string SQL_SPALTEN = "SELECT name FROM pragma_table_info(?)";

        /// <summary>
        /// Each required column is matched case-insensitively and returned in the table's own
        /// spelling, in `SPALTEN` order. If any one column is missing, the result is null, so a
        /// schema with only some of the columns counts as having none.
        /// </summary>
        private static string[] Stehende(DataTable pragma)
        {
            if (pragma == null)
            {
                return null;
            }

            var namen = pragma.Rows
                .Cast<DataRow>()
                .Select(r => Convert.ToString(r["name"], CultureInfo.InvariantCulture))
                .ToList();

            var ergebnis = SPALTEN
                .Select(s => namen.FirstOrDefault(n => string.Equals(n, s, StringComparison.OrdinalIgnoreCase)))
                .ToArray();

            // For example, a table that has all five columns but spells one of them in lower case
            // gives back that lower-case spelling in its slot.
            return ergebnis.All(n => n != null) ? ergebnis : null;
        }

        private static string[] Stehende()
        {
            return Stehende(DataRepository.GetDataTable(SQL_SPALTEN, new DbParam("@t", "Tab_Bauteil")));
        }

        /// <summary>
        /// This does the same check through the reader of an open transaction. A null transaction
        /// counts as the columns being absent.
        /// </summary>
        private static string[] Stehende(DbVorgang v)
        {
            return v == null ? null : Stehende(v.Lese(SQL_SPALTEN, new DbParam("@t", "Tab_Bauteil")));
        }

        /// <summary>
        /// Column names are placed straight into the SQL text, but they come only from `Stehende`,
        /// so they are names that exist in the table. The building ID is the only parameter.
        /// Components are reached through `Tab_Zone`, so a component whose zone belongs to another
        /// building is never read.
        /// </summary>
        private static string SqlLesen(string[] n)
        {
            return "SELECT b.\"ID\", " + string.Join(", ", n.Select(s => "b.\"" + s + "\""))
                 + " FROM \"Tab_Bauteil\" b INNER JOIN \"Tab_Zone\" z ON z.\"ID\" = b.\"ID_Zone\""
                 + " WHERE z.\"ID_Gebaeude\" = ? AND b.\"" + n[0] + "\" IS NOT NULL";
        }

        internal static bool Vorhanden()
        {
            return Stehende() != null;
        }

        internal static bool Vorhanden(DbVorgang v)
        {
            return Stehende(v) != null;
        }

        internal static void Ergaenzen(int idGebaeude, IEnumerable<ZoneModel> zonen)
        {
            if (zonen == null)
            {
                return;
            }

            string[] n = Stehende();

            if (n == null)
            {
                return;
            }

            // One query serves the whole building instead of one query per component.
            DataTable werte = DataRepository.GetDataTable(SqlLesen(n), new DbParam("@g", idGebaeude));

            if (werte == null || werte.Rows.Count == 0)
            {
                return;
            }

            // If the same ID came back twice, the later row would replace the earlier one.
            var nachId = new Dictionary<int, DataRow>();

            foreach (DataRow r in werte.Rows)
            {
                nachId[Convert.ToInt32(r["ID"], CultureInfo.InvariantCulture)] = r;
            }

            // Null zones, null component lists and null components are skipped. A component with
            // no matching row keeps the values it already had.
            foreach (BauteilModel b in zonen.Where(z => z?.Bauteile != null).SelectMany(z => z.Bauteile).Where(b => b != null))
            {
                DataRow r;

                if (!nachId.TryGetValue(b.ID, out r))
                {
                    continue;
                }

                // `ZahlAus` yields null for a NULL value and for text that does not parse as a
                // number. For example, the text "0.3" reads as 0.3 under the invariant culture.
                b.Sonnenschutz_Fc_Direkt = BaustoffCtrl.ZahlAus(r, SPALTE_FC_DIREKT);
                b.Sonnenschutz_Fc_Diffus = BaustoffCtrl.ZahlAus(r, SPALTE_FC_DIFFUS);
                b.Sonnenschutz_Steuerung = BaustoffCtrl.TextAus(r, SPALTE_STEUERUNG);
                b.Sonnenschutz_Schwelle_Wm2 = BaustoffCtrl.ZahlAus(r, SPALTE_SCHWELLE);
                b.Sonnenschutz_Herkunft = BaustoffCtrl.TextAus(r, SPALTE_HERKUNFT);
            }
        }
    }


    /// <summary>
    /// This class has the same structure as `BauteilSonnenschutzAnschluss`, but for the temperature
    /// factor and its origin column. A row is read only when `Temperaturfaktor` is not NULL.
    /// </summary>
    internal static class BauteilTemperaturfaktorAnschluss
    {
        internal const string SPALTE = "Temperaturfaktor";
        internal const string SPALTE_HERKUNFT = "Temperaturfaktor_Herkunft";

        private static readonly string[] SPALTEN = { SPALTE, SPALTE_HERKUNFT };

        private const string SQL_SPALTEN = "SELECT name FROM pragma_table_info(?)";

        private static string[] Stehende(DataTable pragma)
        {
            if (pragma == null)
            {
                return null;
            }

            var namen = pragma.Rows
                .Cast<DataRow>()
                .Select(r => Convert.ToString(r["name"], CultureInfo.InvariantCulture))
                .ToList();

            var ergebnis = SPALTEN
                .Select(s => namen.FirstOrDefault(n => string.Equals(n, s, StringComparison.OrdinalIgnoreCase)))
                .ToArray();

            return ergebnis.All(n => n != null) ? ergebnis : null;
        }

        private static string[] Stehende()
        {
            return Stehende(DataRepository.GetDataTable(SQL_SPALTEN, new DbParam("@t", "Tab_Bauteil")));
        }

        private static string[] Stehende(DbVorgang v)
        {
            return v == null ? null : Stehende(v.Lese(SQL_SPALTEN, new DbParam("@t", "Tab_Bauteil")));
        }

        private static string SqlLesen(string[] n)
        {
            return "SELECT b.\"ID\", " + string.Join(", ", n.Select(s => "b.\"" + s + "\""))
                 + " FROM \"Tab_Bauteil\" b INNER JOIN \"Tab_Zone\" z ON z.\"ID\" = b.\"ID_Zone\""
                 + " WHERE z.\"ID_Gebaeude\" = ? AND b.\"" + n[0] + "\" IS NOT NULL";
        }

        internal static bool Vorhanden()
        {
            return Stehende() != null;
        }

        internal static bool Vorhanden(DbVorgang v)
        {
            return Stehende(v) != null;
        }

        internal static void Ergaenzen(int idGebaeude, IEnumerable<ZoneModel> zonen)
        {
            if (zonen == null)
            {
                return;
            }

            string[] n = Stehende();

            if (n == null)
            {
                return;
            }

            DataTable werte = DataRepository.GetDataTable(SqlLesen(n), new DbParam("@g", idGebaeude));

            if (werte == null || werte.Rows.Count == 0)
            {
                return;
            }

            // The values are converted while the rows are read. The conversion uses the spellings
            // found in the table, `n[0]` and `n[1]`, so the `DataRow` objects themselves are not
            // kept.
            var nachId = new Dictionary<int, Tuple<double?, string>>();

            foreach (DataRow r in werte.Rows)
            {
                nachId[Convert.ToInt32(r["ID"], CultureInfo.InvariantCulture)] =
                    new Tuple<double?, string>(BaustoffCtrl.ZahlAus(r, n[0]), BaustoffCtrl.TextAus(r, n[1]));
            }

            foreach (BauteilModel b in zonen.Where(z => z?.Bauteile != null).SelectMany(z => z.Bauteile).Where(b => b != null))
            {
                Tuple<double?, string> w;

                // Both properties are set together from the same row, so the factor and its origin
                // always come from one source.
                if (nachId.TryGetValue(b.ID, out w))
                {
                    b.Temperaturfaktor = w.Item1;
                    b.Temperaturfaktor_Herkunft = w.Item2;
                }
            }
        }
    }
}
