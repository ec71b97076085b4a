using System;
using System.Data;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Punkt der Waermetauscherdaten: Leistung mit Vorlauf- und
    /// Warmwassertemperatur, jeder Wert einzeln optional.
    /// </summary>
    public sealed class Waermetauscherpunkt
    {
        public Waermetauscherpunkt(double? leistungKw, double? vorlaufC, double? warmwasserC)
        {
            LeistungKw = leistungKw;
            VorlaufC = vorlaufC;
            WarmwasserC = warmwasserC;
        }

        public double? LeistungKw { get; }
        public double? VorlaufC { get; }
        public double? WarmwasserC { get; }

        /// <summary>Kein einziger Wert: gleichbedeutend mit ohne Eintrag.</summary>
        public bool Leer => !LeistungKw.HasValue && !VorlaufC.HasValue && !WarmwasserC.HasValue;
    }

    /// <summary>
    /// Schreibwerte des Waermetauschers am Trinkwasserspeicher, gefuehrt in
    /// drei Spalten der Speicherstammdaten: Leistung mit Vorlauf- und
    /// Warmwassertemperatur.
    /// </summary>
    public static class WaermetauscherWerte
    {
        /// <summary>
        /// Puffer-Attribut der maximal zulaessigen Ladeleistung.
        /// </summary>
        public const string SPALTE_LADELEISTUNG_MAX = "Ladeleistung_Max";

        private static string Z(double? z)
        {
            // At most one decimal, in the user's culture: 12.34 becomes "12.3" in an English
            // locale. A missing value shows as "?".
            return z.HasValue ? z.Value.ToString("0.#", CultureInfo.CurrentCulture) : "?";
        }

        private static double? Wert(DataRow r, string spalte)
        {
            if (r == null || r.Table == null
                || !r.Table.Columns.Contains(spalte) || r[spalte] == DBNull.Value)
                return null;
            try
            {
                // Invariant culture makes a stored string like "60.5" read the same in every
                // locale. Any conversion failure counts as no value.
                return Convert.ToDouble(r[spalte], CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static object Db(double? z)
        {
            return z.HasValue ? (object)z.Value : DBNull.Value;
        }

        /// <summary>Ein Punkt aus geladener Zeile; leere Lieferung → null.</summary>
        public static Waermetauscherpunkt AusZeile(DataRow zeile)
        {
            var punkt = new Waermetauscherpunkt(
                Wert(zeile, "Waermetauscher_Leistung_kW"),
                Wert(zeile, "Waermetauscher_Vorlauf_C"),
                Wert(zeile, "Waermetauscher_Warmwasser_C"));
            // A row with none of the three values yields null, so callers cannot tell an empty
            // entry from a missing row.
            return punkt.Leer ? null : punkt;
        }

        /// <summary>
        /// Schreibt den Punkt am Speicher; null loescht den Eintrag.
        /// </summary>
        public static void Schreiben(int id, Waermetauscherpunkt punkt, DbVorgang vorgang = null)
        {
            if (id <= 0 || !TrinkwasserspeicherSchema.KatalogspaltenVorhanden()) return;
            const string sql = "UPDATE \"Tab_Pufferspeicher_STAMM\" SET "
                + "\"Waermetauscher_Leistung_kW\" = ?, \"Waermetauscher_Vorlauf_C\" = ?, "
                + "\"Waermetauscher_Warmwasser_C\" = ? WHERE ID = ?";
            // Parameters bind by position in placeholder order: power, flow, hot water, then ID. A
            // null point writes NULL to all three columns.
            DbParam[] param =
            {
                new DbParam("@l", DbParamTyp.Double){ Wert = Db(punkt?.LeistungKw) },
                new DbParam("@v", DbParamTyp.Double){ Wert = Db(punkt?.VorlaufC) },
                new DbParam("@w", DbParamTyp.Double){ Wert = Db(punkt?.WarmwasserC) },
                new DbParam("@id", DbParamTyp.Integer){ Wert = id }
            };
            if (vorgang != null) vorgang.Ausfuehren(sql, param);
            else DataRepository.ExecuteSQL(sql, param);
        }

        public static Waermetauscherpunkt Lesen(int id)
        {
            if (id <= 0 || !TrinkwasserspeicherSchema.KatalogspaltenVorhanden()) return null;
            // All columns are fetched so that AusZeile can look up each of the three by name.
            // Missing ones read as null.
            DataTable t = StilleDb.Tabelle(
                "SELECT * FROM \"Tab_Pufferspeicher_STAMM\" WHERE ID = ?",
                StilleDb.Par("@id", DbParamTyp.Integer, id));
            return t != null && t.Rows.Count > 0 ? AusZeile(t.Rows[0]) : null;
        }

        /// <summary>Herkunftsvermerk des Punkts, ohne technischen Schluessel.</summary>
        public static string Vermerk(Waermetauscherpunkt punkt)
        {
            return string.Format(CultureInfo.CurrentCulture,
                Resource.IMP_KAT_SP_VERMERK_WT_PUNKT, Z(punkt?.LeistungKw),
                Z(punkt?.VorlaufC), Z(punkt?.WarmwasserC));
        }

        /// <summary>
        /// Uebernahme in das Projekt: bei einem Trinkwasserspeicher wird die
        /// Leistung des Waermetauscherpunkts als Ladegrenze ins Puffer-Attribut
        /// Ladeleistung_Max geschrieben, sofern dort noch kein positiver Wert
        /// steht. Der Beschreibungseintrag vermerkt Punkt und Herkunft.
        /// Liefert die uebernommene Leistung, sonst null.
        /// </summary>
        public static double? InProjektUebernehmen(DataRow stamm, int idPuffer)
        {
            double? geschrieben = null;
            try
            {
                if (idPuffer <= 0 || stamm?.Table == null)
                    return null;
                // Only a drinking-water tank takes the point over. A table without a Speichertyp
                // column never does.
                if (!stamm.Table.Columns.Contains("Speichertyp")
                    || !PufferSpCtrl.IstTrinkwasserspeicher(
                        Convert.ToString(stamm["Speichertyp"],
                            CultureInfo.InvariantCulture)))
                    return null;
                Waermetauscherpunkt punkt = AusZeile(stamm);
                // The lifted comparison is false for a missing power, so null and values of zero
                // or below all end here.
                if (punkt == null || !(punkt.LeistungKw > 0d))
                    return null;
                // Ein bereits gefuehrter Wert wird nie ueberschrieben.
                if (!DataRepository.SpalteVorhanden(
                        "Tab_Pufferspeicher", SPALTE_LADELEISTUNG_MAX))
                    return null;
                object aktuell = StilleDb.Scalar(
                    "SELECT \"Ladeleistung_Max\" FROM \"Tab_Pufferspeicher\" WHERE ID = ?",
                    StilleDb.Par("@id", DbParamTyp.Integer, idPuffer));
                // A NULL limit counts as 0, so only a positive stored value blocks the takeover.
                // Zero or negative values are replaced.
                double gefuehrt = (aktuell == null || aktuell == DBNull.Value)
                    ? 0d : Convert.ToDouble(aktuell, CultureInfo.InvariantCulture);
                if (gefuehrt > 0d)
                    return null;
                DataRepository.ExecuteSQL(
                    "UPDATE \"Tab_Pufferspeicher\" SET \"Ladeleistung_Max\" = ? WHERE ID = ?",
                    new DbParam("@l", DbParamTyp.Double) { Wert = punkt.LeistungKw.Value },
                    new DbParam("@id", DbParamTyp.Integer) { Wert = idPuffer });
                geschrieben = punkt.LeistungKw;
                string vorher = PufferspeicherBeschreibungWerte
                    .Lesen("Tab_Pufferspeicher", idPuffer);
                string vermerk = string.Format(CultureInfo.CurrentCulture,
                    Resource.PSP_TWS_VERMERK_LADEGRENZE,
                    Z(punkt.LeistungKw), Z(punkt.VorlaufC), Z(punkt.WarmwasserC));
                // A new note is appended after "; ", so "old text" becomes "old text; " followed
                // by the note.
                string neu = string.IsNullOrEmpty(vorher)
                    ? vermerk : vorher + "; " + vermerk;
                // If the joined description is too long, the note is left out, but the limit stays
                // written and the power is still returned.
                if (!PufferspeicherBeschreibungWerte.ZuLang(neu))
                {
                    PufferspeicherBeschreibungWerte.Schreiben(
                        "Tab_Pufferspeicher", idPuffer, neu);
                }
                return punkt.LeistungKw;
            }
            catch (Exception fehler)
            {
                // Any failure is only logged to the console. Once the limit is written the power
                // is still returned, otherwise null, the same result as no takeover.
                Console.WriteLine(
                    "Trinkwasserspeicher: Uebernahme der Waermetauscherleistung "
                    + "gescheitert: " + fehler.Message);
                return geschrieben;
            }
        }
    }
}
