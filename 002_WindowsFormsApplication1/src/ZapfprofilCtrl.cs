using System;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Zapfprofilkatalog des Trinkwarmwassers: die Katalogversion, in der projektiert wird,
    /// und das Lesen von Zahlenfeldern seiner Zeilen.
    /// </summary>
    internal static class ZapfprofilCtrl
    {
        /// <summary>Die Tabelle der Katalogparameter; sie trägt die Katalogversion.</summary>
        internal const string TAB_PARAMETER = "Tab_TwwParameter_STAMM";

        /// <summary>
        /// Die aktuelle Katalogversion: die des zuletzt eingespielten Katalogparameters, gelesen im
        /// Vorgang <paramref name="v"/>. <c>null</c>, wenn die Tabelle oder die Spalte fehlt oder
        /// keine Zeile eine Version trägt.
        /// </summary>
        internal static string AktuelleKatalogversion(DbVorgang v)
        {
            if (v == null) return null;
            object spalte = v.Skalar("SELECT COUNT(*) FROM pragma_table_info(?) WHERE \"name\" = ? COLLATE NOCASE",
                new DbParam("?", TAB_PARAMETER), new DbParam("?", "Katalogversion"));
            if (spalte == null || spalte is DBNull || Convert.ToInt64(spalte, CultureInfo.InvariantCulture) == 0) return null;
            // The newest row decides, so a catalogue update loaded later wins over the older
            // version still present in the table.
            object version = v.Skalar("SELECT \"Katalogversion\" FROM \"" + TAB_PARAMETER + "\" WHERE "
                + "\"Katalogversion\" IS NOT NULL AND trim(\"Katalogversion\") <> '' ORDER BY \"ID\" DESC LIMIT 1");
            return version == null || version is DBNull ? null
                : Convert.ToString(version, CultureInfo.InvariantCulture).Trim();
        }

        /// <summary>
        /// Der Zahlenwert eines Feldes; <c>null</c> bei fehlender Spalte, NULL oder einem Text,
        /// der keine Zahl ist. Texte werden mit Punkt als Dezimalzeichen gelesen.
        /// </summary>
        internal static double? ZahlOderNull(DataRow r, string spalte)
        {
            if (r == null || string.IsNullOrEmpty(spalte) || !r.Table.Columns.Contains(spalte)) return null;
            object w = r[spalte];
            if (w == null || w is DBNull) return null;
            if (w is string s)
                return double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : null;
            try { return Convert.ToDouble(w, CultureInfo.InvariantCulture); }
            catch (Exception ausnahme) when (ausnahme is FormatException || ausnahme is InvalidCastException || ausnahme is OverflowException)
            { return null; }
        }
    }
}
