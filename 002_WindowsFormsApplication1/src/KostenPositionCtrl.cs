using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Kostenposition des Projekts (<c>Tab_ProjektWerte</c>): ihr Betrag
    /// (<c>EingegebenerWert</c>) und ihre Zusatzangaben (Kostenart, Bemessung, Menge,
    /// Einheitpreis, Erlös).
    /// </summary>
    internal static class KostenPositionCtrl
    {
        public const string TABLE = "Tab_ProjektWerte";

        /// <summary>Die Zusatzangaben einer Kostenposition.</summary>
        internal sealed class Zusatz
        {
            /// <summary>KAPITALGEBUNDEN, BETRIEBSGEBUNDEN, ZUSCHUSS, …</summary>
            public string Kostenart;
            /// <summary>Die Bemessung (BETRAG, PROZENT_INVESTITION, EUR_PRO_KWH, …).</summary>
            public string Bemessung;
            public double? Menge;
            public double? Einheitpreis;
            /// <summary>Ein Erlös mindert die Kosten.</summary>
            public bool IstErloes;
        }

        /// <summary>
        /// Die Position des Projekts zu Kategorie, Komponente und Kostenfaktor (Stamm-ID), bei
        /// <paramref name="idAnlage"/> &gt; 0 an dieser Anlage; 0, wenn es keine gibt. Unter
        /// mehreren gilt die mit der kleinsten ID.
        /// </summary>
        public static int FindePosition(int idProjekt, int kategorieId, int komponentenId, int stammId, int idAnlage)
        {
            if (idProjekt <= 0 || stammId <= 0 || !DataRepository.TabelleVorhanden(TABLE)) return 0;
            string sql = "SELECT MIN(\"ID\") FROM \"Tab_ProjektWerte\" WHERE \"ProjektID\" = ? AND \"KategorieID\" = ? "
                + "AND \"KomponentenID\" = ? AND \"StammID\" = ?";
            var p = new List<DbParam>
            {
                new DbParam("@p", idProjekt), new DbParam("@k", kategorieId),
                new DbParam("@c", komponentenId), new DbParam("@s", stammId)
            };
            // Without a plant (0) every plant of the component is searched.
            if (idAnlage > 0)
            {
                sql += " AND \"ID_Anlage\" = ?";
                p.Add(new DbParam("@a", idAnlage));
            }
            object w = DataRepository.ExecuteScalar(sql, p.ToArray());
            return w == null || w == DBNull.Value ? 0 : Convert.ToInt32(w, CultureInfo.InvariantCulture);
        }

        /// <summary>Der Betrag der Position; <c>null</c> ohne Position oder ohne Wert.</summary>
        public static double? LiesBetrag(int idPosition)
        {
            if (idPosition <= 0 || !DataRepository.TabelleVorhanden(TABLE)) return null;
            object w = DataRepository.ExecuteScalar(
                "SELECT \"EingegebenerWert\" FROM \"Tab_ProjektWerte\" WHERE \"ID\" = ?", new DbParam("@id", idPosition));
            return w == null || w == DBNull.Value ? null : Convert.ToDouble(w, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Die Zusatzangaben der Position. Ohne Position kommt ein leerer Zusatz zurück, nie
        /// <c>null</c>.
        /// </summary>
        public static Zusatz LiesZusatzNachId(int idPosition)
        {
            var z = new Zusatz();
            if (idPosition <= 0 || !DataRepository.TabelleVorhanden(TABLE)) return z;
            DataTable t = DataRepository.GetDataTable(
                "SELECT \"Kostenart\", \"Bemessung\", \"Menge\", \"Einheitpreis\", \"IstErloes\" FROM \"Tab_ProjektWerte\" WHERE \"ID\" = ?",
                new DbParam("@id", idPosition));
            if (t == null || t.Rows.Count == 0) return z;
            DataRow r = t.Rows[0];
            z.Kostenart = r["Kostenart"] == DBNull.Value ? null : Convert.ToString(r["Kostenart"], CultureInfo.InvariantCulture);
            z.Bemessung = r["Bemessung"] == DBNull.Value ? null : Convert.ToString(r["Bemessung"], CultureInfo.InvariantCulture);
            z.Menge = r["Menge"] == DBNull.Value ? null : Convert.ToDouble(r["Menge"], CultureInfo.InvariantCulture);
            z.Einheitpreis = r["Einheitpreis"] == DBNull.Value ? null : Convert.ToDouble(r["Einheitpreis"], CultureInfo.InvariantCulture);
            z.IstErloes = r["IstErloes"] != DBNull.Value && Convert.ToInt64(r["IstErloes"], CultureInfo.InvariantCulture) != 0;
            return z;
        }

        /// <summary>
        /// Schreibt Betrag und Zusatzangaben der Position. Ohne Zusatz bleiben die
        /// Zusatzangaben unverändert. <c>true</c>, wenn die Position geschrieben wurde.
        /// </summary>
        public static bool SetzeBetragMitZusatz(int idPosition, double? betrag, Zusatz zusatz)
        {
            if (idPosition <= 0 || !DataRepository.TabelleVorhanden(TABLE)) return false;
            // A missing, NaN or infinite amount is written as NULL rather than as a number.
            object wert = betrag is { } b && double.IsFinite(b) ? (object)b : DBNull.Value;
            if (zusatz == null)
                return DataRepository.ExecuteNonQuery(
                    "UPDATE \"Tab_ProjektWerte\" SET \"EingegebenerWert\" = ? WHERE \"ID\" = ?",
                    new DbParam("@w", wert), new DbParam("@id", idPosition)) == 1;
            return DataRepository.ExecuteNonQuery(
                "UPDATE \"Tab_ProjektWerte\" SET \"EingegebenerWert\" = ?, \"Kostenart\" = ?, \"Bemessung\" = ?, "
                + "\"Menge\" = ?, \"Einheitpreis\" = ?, \"IstErloes\" = ? WHERE \"ID\" = ?",
                new DbParam("@w", wert),
                new DbParam("@art", string.IsNullOrEmpty(zusatz.Kostenart) ? (object)DBNull.Value : zusatz.Kostenart),
                new DbParam("@bem", string.IsNullOrEmpty(zusatz.Bemessung) ? (object)DBNull.Value : zusatz.Bemessung),
                new DbParam("@m", zusatz.Menge is { } m && double.IsFinite(m) ? (object)m : DBNull.Value),
                new DbParam("@ep", zusatz.Einheitpreis is { } e && double.IsFinite(e) ? (object)e : DBNull.Value),
                new DbParam("@erl", zusatz.IstErloes ? 1 : 0),
                new DbParam("@id", idPosition)) == 1;
        }
    }
}
