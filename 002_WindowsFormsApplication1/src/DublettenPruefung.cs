using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Vergleich von Katalogsätzen: Namensform und die Inhaltsspalten, in denen zwei Sätze voneinander
    /// abweichen.
    /// </summary>
    public static class DublettenPruefung
    {
        /// <summary>
        /// Vergleichsform eines Namens: ohne Rand, innere Leerräume zu einem Leerzeichen, kleingeschrieben.
        /// </summary>
        public static string NormalisiereName(string name)
        {
            string[] teile = (name ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            return string.Join(" ", teile).ToLowerInvariant();
        }

        /// <summary>
        /// Die Inhaltsspalten der Tabelle in ihrer Reihenfolge: alle außer dem Namen, den von allen
        /// Stand-Vergleichen ausgeschlossenen Spalten (<see cref="GeraetekatalogabweichungCtrl.AUSSCHLUSS"/>,
        /// <see cref="GeraetekatalogabweichungCtrl.AUSSCHLUSS_VORSILBEN"/>) und den im Katalog ausgenommenen.
        /// </summary>
        public static IReadOnlyList<string> VergleichsSpalten(KatalogDefinition k, DataTable tabelle)
        {
            List<string> spalten = new List<string>();
            if (k == null || tabelle == null) return spalten;
            foreach (DataColumn c in tabelle.Columns)
            {
                string s = c.ColumnName;
                if (GeraetekatalogabweichungCtrl.AUSSCHLUSS.Contains(s)
                    || string.Equals(s, k.NamensSpalte, StringComparison.OrdinalIgnoreCase)
                    || k.Ausgenommen.Contains(s, StringComparer.OrdinalIgnoreCase)
                    || GeraetekatalogabweichungCtrl.AUSSCHLUSS_VORSILBEN.Any(v => s.StartsWith(v, StringComparison.OrdinalIgnoreCase)))
                    continue;
                spalten.Add(s);
            }
            return spalten;
        }

        /// <summary>
        /// Die Inhaltsspalten (nach der Tabelle von <paramref name="a"/>), deren Werte in den beiden Sätzen
        /// verschieden sind. Eine Spalte, die dem anderen Satz fehlt, gilt dort als leer.
        /// </summary>
        public static IReadOnlyList<string> AbweichendeSpalten(KatalogDefinition k, KatalogSatz a, KatalogSatz b)
        {
            List<string> abweichend = new List<string>();
            if (k == null || a?.Zeile == null || b?.Zeile == null) return abweichend;
            foreach (string s in VergleichsSpalten(k, a.Zeile.Table))
                if (!string.Equals(Wert(a.Zeile, s), Wert(b.Zeile, s), StringComparison.Ordinal))
                    abweichend.Add(s);
            return abweichend;
        }

        private static string Wert(DataRow zeile, string spalte)
        {
            if (!zeile.Table.Columns.Contains(spalte)) return "";
            object v = zeile[spalte];
            return v == null || v is DBNull ? "" : Convert.ToString(v, CultureInfo.InvariantCulture).Trim();
        }
    }
}
