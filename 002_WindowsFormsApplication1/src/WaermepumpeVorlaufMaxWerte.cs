using System;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Maximalvorlauftemperatur der Waermepumpe als frei belegbare
    /// Datenspalte "Vorlauf_Max" (Schema: WaermepumpeVorlaufMaxSchema).
    /// </summary>
    public static class WaermepumpeVorlaufMaxWerte
    {
        /// <summary>
        /// Schreibwert aus einer geladenen Zeile. null bei NULL, fehlender
        /// Spalte oder unlesbarem Eintrag.
        /// </summary>
        public static double? AusZeile(DataRow zeile)
        {
            if (zeile == null || zeile.Table == null
                || !zeile.Table.Columns.Contains("Vorlauf_Max"))
            {
                return null;
            }

            object roh = zeile["Vorlauf_Max"];
            if (roh == null || roh == DBNull.Value)
            {
                return null;
            }

            try
            {
                // Invariant culture reads a stored string such as "55.5" as 55.5, whatever the
                // user's locale.
                return Convert.ToDouble(roh, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return null;
            }
            catch (InvalidCastException)
            {
                return null;
            }
        }

        /// <summary>
        /// Schreibt den Wert der angegebenen Zeile. null schreibt NULL; ohne
        /// vorhandene Spalte bleibt der Aufruf folgenlos.
        /// </summary>
        public static void Schreiben(string tabelle, int id, double? vorlaufMax,
            DbVorgang vorgang = null)
        {
            // An ID of zero or below, or a table without the column, makes the call do nothing
            // instead of failing.
            if (id <= 0 || !WaermepumpeVorlaufMaxSchema.SpalteVorhanden(tabelle))
            {
                return;
            }

            // Doubling embedded quotes keeps the table name one quoted identifier. The
            // placeholders are positional, so the parameters must stay in this order: value, then
            // ID.
            var sql = "UPDATE \"" + tabelle.Replace("\"", "\"\"") + "\" SET \"Vorlauf_Max\" = ? WHERE ID = ?";
            DbParam[] param =
            {
                new DbParam("@vl", vorlaufMax.HasValue ? (object)vorlaufMax.Value : DBNull.Value),
                new DbParam("@id", id)
            };

            if (vorgang != null)
            {
                vorgang.Ausfuehren(sql, param);
            }
            else
            {
                DataRepository.ExecuteNonQuery(sql, param);
            }
        }

        /// <summary>
        /// Uebergibt den Schreibwert aus einer bereits geladenen Quellzeile
        /// in die bereits kopierte neue Zeile.
        /// </summary>
        public static void Kopieren(DataRow quelle, string tabelle, int neueId,
            DbVorgang vorgang = null)
        {
            if (quelle == null)
            {
                return;
            }
            // A missing or unreadable source value arrives as null and is written as NULL, so the
            // new row gets NULL rather than keeping its copied value.
            Schreiben(tabelle, neueId, AusZeile(quelle), vorgang);
        }

        /// <summary>
        /// Laedt den Schreibwert per ID; null bei fehlender Spalte oder
        /// nicht vorhandener ID.
        /// </summary>
        public static double? Lesen(string tabelle, int id)
        {
            if (id <= 0 || !WaermepumpeVorlaufMaxSchema.SpalteVorhanden(tabelle))
            {
                return null;
            }

            DataTable t = StilleDb.Tabelle(
                "SELECT \"Vorlauf_Max\" FROM \"" + tabelle.Replace("\"", "\"\"") + "\" WHERE ID = ?",
                StilleDb.Par("@wp", DbParamTyp.Integer, id));
            // Only the first row counts. An unknown ID gives null, the same as a stored NULL.
            return t != null && t.Rows.Count > 0 ? AusZeile(t.Rows[0]) : (double?)null;
        }
    }
}
