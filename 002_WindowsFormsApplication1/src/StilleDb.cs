using System;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der stille Zugang zur Datenbank: Abfragen, die bei einem Fehler nichts melden, sondern
    /// <c>null</c> liefern; dazu das Lesen einzelner Felder und die Umsetzung der
    /// MS-Access-Spaltentypen in SQLite-Typen.
    /// </summary>
    public static class StilleDb
    {
        /// <summary>Ein Parameter mit festem Typ.</summary>
        public static DbParam Par(string name, DbParamTyp typ, object wert) => new DbParam(name, typ) { Wert = wert };

        /// <summary>Das Ergebnis der Abfrage; bei einem Fehler <c>null</c>.</summary>
        public static DataTable Tabelle(string sql, params DbParam[] p)
        {
            try { return DataRepository.GetDataTable(sql, p); }
            catch (Exception) { return null; }
        }

        /// <summary>Der erste Wert der ersten Zeile; bei einem Fehler <c>null</c>.</summary>
        public static object Scalar(string sql, params DbParam[] p)
        {
            try { return DataRepository.ExecuteScalar(sql, p); }
            catch (Exception) { return null; }
        }

        /// <summary>Wie <see cref="Scalar"/>, aber ein Fehler wird geworfen.</summary>
        public static object ScalarStreng(string sql, params DbParam[] p) => DataRepository.ExecuteScalar(sql, p);

        /// <summary>Die Zahl der geänderten Zeilen; bei einem Fehler -1.</summary>
        public static int NonQuery(string sql, params DbParam[] p)
        {
            try { return DataRepository.ExecuteNonQuery(sql, p); }
            catch (Exception) { return -1; }
        }

        /// <summary>Gibt es die Tabelle?  Ein Fehler gilt als nein.</summary>
        public static bool TabelleVorhanden(string tabelle) => DataRepository.TabelleVorhanden(tabelle);

        /// <summary>Der Wert der Spalte; <c>null</c>, wenn die Spalte fehlt oder NULL hält.</summary>
        public static object Feld(DataRow zeile, string spalte)
        {
            if (zeile == null || zeile.Table == null || !zeile.Table.Columns.Contains(spalte)) return null;
            object wert = zeile[spalte];
            return wert is DBNull ? null : wert;
        }

        /// <summary>Der Wert als ganze Zahl; leer oder nicht wandelbar ergibt die Vorgabe.</summary>
        public static int Zahl(object wert, int vorgabe = 0)
        {
            if (wert == null || wert is DBNull) return vorgabe;
            try
            {
                if (wert is string text)
                    return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)
                        ? Convert.ToInt32(d) : vorgabe;
                return Convert.ToInt32(wert, CultureInfo.InvariantCulture);
            }
            catch (Exception) { return vorgabe; }
        }

        /// <summary>Der Wert als Kommazahl; leer oder nicht wandelbar ergibt die Vorgabe.</summary>
        public static double Kommazahl(object wert, double vorgabe = 0)
        {
            if (wert == null || wert is DBNull) return vorgabe;
            try
            {
                if (wert is string text)
                    return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : vorgabe;
                return Convert.ToDouble(wert, CultureInfo.InvariantCulture);
            }
            catch (Exception) { return vorgabe; }
        }

        /// <summary>Der Wert als Text; <c>null</c> für leer.</summary>
        public static string Text(object wert) =>
            wert == null || wert is DBNull ? null : Convert.ToString(wert, CultureInfo.InvariantCulture);

        /// <summary>Der Befehl, der der Tabelle die Spalte mit dem SQLite-Typ zum Access-Typ anfügt.</summary>
        public static string AlterTableAddColumn(string tabelle, string spalte, string accessTyp) =>
            "ALTER TABLE \"" + tabelle.Replace("\"", "\"\"") + "\" ADD COLUMN \"" + spalte.Replace("\"", "\"\"")
            + "\" " + SqliteSpaltenTyp(spalte, accessTyp);

        /// <summary>
        /// Der SQLite-Typ zum MS-Access-Typ: Texte (TEXT(n), TEXT, LONGTEXT, MEMO) werden TEXT,
        /// Kommazahlen (DOUBLE, SINGLE, CURRENCY, DECIMAL) REAL, ganze Zahlen und Ja/Nein
        /// (LONG, INTEGER, SHORT, BYTE, COUNTER, YESNO, BIT) INTEGER, Datumsangaben TEXT.
        /// </summary>
        public static string SqliteSpaltenTyp(string spalte, string accessTyp)
        {
            string typ = (accessTyp ?? "").Trim().ToUpperInvariant();
            int klammer = typ.IndexOf('(');
            if (klammer >= 0) typ = typ.Substring(0, klammer).Trim();
            switch (typ)
            {
                case "TEXT": case "LONGTEXT": case "MEMO": case "VARCHAR": case "CHAR":
                case "DATETIME": case "DATE":
                    return "TEXT";
                case "DOUBLE": case "SINGLE": case "CURRENCY": case "DECIMAL": case "NUMERIC": case "FLOAT": case "REAL":
                    return "REAL";
                case "LONG": case "INTEGER": case "INT": case "SHORT": case "BYTE": case "COUNTER":
                case "AUTOINCREMENT": case "YESNO": case "BIT": case "BOOLEAN":
                    return "INTEGER";
                default:
                    throw new ArgumentException("Spalte " + spalte + ": unbekannter Access-Typ \"" + accessTyp + "\".");
            }
        }
    }
}
