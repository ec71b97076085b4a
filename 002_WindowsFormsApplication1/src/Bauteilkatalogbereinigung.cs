using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Bereinigung der Bauteilkataloge: die Altnamen, unter denen zusammengefuehrte oder
    /// umbenannte Katalogsaetze weiter gefunden werden, und der Vergleich zweier Baustoffe.
    /// </summary>
    public static class Bauteilkatalogbereinigung
    {
        /// <summary>Trenner der Altnamen eines Satzes.</summary>
        public const string TRENNER = " · ";

        /// <summary>
        /// Je Katalogsatz seine Altnamen aus dem Register der Art, mit <see cref="TRENNER"/>
        /// verbunden; ohne Register leer.
        /// </summary>
        public static IReadOnlyDictionary<int, string> Altnamen(Katalogsatzart art)
        {
            var ergebnis = new Dictionary<int, string>();
            string tabelle = art == Katalogsatzart.Baustoff
                ? BauteilkatalogRueckverweisSchema.TAB_BAUSTOFF_ALTNAME
                : BauteilkatalogRueckverweisSchema.TAB_AUFBAU_ALTNAME;
            if (!DataRepository.TabelleVorhanden(tabelle)) return ergebnis;
            string spalte = art == Katalogsatzart.Baustoff ? "ID_Baustoff" : "ID_Aufbau";

            DataTable tab = DataRepository.GetDataTable(
                "SELECT \"" + spalte + "\", \"Bezeichner\" FROM \"" + tabelle + "\" ORDER BY \"" + spalte + "\", \"ID\"");
            if (tab == null) return ergebnis;
            foreach (DataRow r in tab.Rows)
            {
                if (r[0] == DBNull.Value || r[1] == DBNull.Value) continue;
                int id = Convert.ToInt32(r[0], CultureInfo.InvariantCulture);
                string name = Convert.ToString(r[1], CultureInfo.InvariantCulture).Trim();
                if (name.Length == 0) continue;
                ergebnis[id] = ergebnis.TryGetValue(id, out string bisher) ? bisher + TRENNER + name : name;
            }
            return ergebnis;
        }

        /// <summary>
        /// Dieselben Stoffwerte: lambda, rho, c, die mu-Spanne und dampfdicht stimmen auf sechs
        /// gueltige Stellen ueberein. Ohne lambda ist kein Stoff einem anderen gleich.
        /// </summary>
        public static bool StoffGleich(BaustoffModel a, BaustoffModel b)
        {
            if (a == null || b == null || a.Lambda == null || b.Lambda == null) return false;
            return Gleich(a.Lambda, b.Lambda) && Gleich(a.Rho, b.Rho) && Gleich(a.Cp, b.Cp)
                && Gleich(Bauteilkatalog.Zahl(a.Zusatz, "Mue_Min"), Bauteilkatalog.Zahl(b.Zusatz, "Mue_Min"))
                && Gleich(Bauteilkatalog.Zahl(a.Zusatz, "Mue_Max"), Bauteilkatalog.Zahl(b.Zusatz, "Mue_Max"))
                && (Bauteilkatalog.Zahl(a.Zusatz, "Dampfdicht") == 1) == (Bauteilkatalog.Zahl(b.Zusatz, "Dampfdicht") == 1);
        }

        private static bool Gleich(double? x, double? y)
            => x.HasValue == y.HasValue
            && (!x.HasValue || x.Value.ToString("G6", CultureInfo.InvariantCulture) == y.Value.ToString("G6", CultureInfo.InvariantCulture));
    }
}
