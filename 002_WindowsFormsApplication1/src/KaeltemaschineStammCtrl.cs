using System;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Katalog der Kältemaschinen (<c>Tab_Kaeltemaschine_STAMM</c>) und die Lesehilfen, mit
    /// denen die Kältemaschinen-Klassen Datenbankwerte wandeln.
    /// </summary>
    public static class KaeltemaschineStammCtrl
    {
        public const string TABLE = "Tab_Kaeltemaschine_STAMM";

        /// <summary>Der Typ der Katalogsätze, die aus einem Typkennfeld gebildet sind.</summary>
        public const string TYP_TYPKENNFELD = "Typkennfeld";

        /// <summary>
        /// Der Filterausdruck der Herkunftsspalte, der die aus Typkennfeldern gebildeten Sätze
        /// ausblendet.
        /// </summary>
        public static string AusdruckOhneTypkennfelder => "<>" + Resource.KM_HERKUNFT_TYPKENNFELD;

        /// <summary>Ein Datenbankwert als ganze Zahl; NULL und Unlesbares ergeben 0.</summary>
        public static int Ganz(object wert) => StilleDb.Zahl(wert, 0);

        /// <summary>Ein Datenbankwert als Zahl; <c>null</c> für NULL und Unlesbares.</summary>
        public static double? Zahl(object wert)
        {
            if (wert == null || wert is DBNull) return null;
            if (wert is string text)
                return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : null;
            try { return Convert.ToDouble(wert, CultureInfo.InvariantCulture); }
            catch (Exception) { return null; }
        }

        /// <summary>Ein Datenbankwert als Text; <c>null</c> für NULL.</summary>
        public static string Text(object wert) => StilleDb.Text(wert);

        /// <summary>Der angezeigte Text einer Rückkühlart; ein unbekannter Code bleibt stehen.</summary>
        public static string RueckkuehlartText(string rueckkuehlart)
        {
            string code = (rueckkuehlart ?? "").Trim();
            return code.ToUpperInvariant() switch
            {
                "" => Resource.KM_RUECKKUEHLART_KEINE,
                "KEINE" => Resource.KM_RUECKKUEHLART_KEINE,
                "LUFT" => Resource.KM_RUECKKUEHLART_LUFT,
                "WASSER" => Resource.KM_RUECKKUEHLART_WASSER,
                "NASSKUEHLER" => Resource.KM_RUECKKUEHLART_NASSKUEHLER,
                "TROCKENKUEHLER" => Resource.KM_RUECKKUEHLART_TROCKENKUEHLER,
                _ => code
            };
        }

        /// <summary>
        /// Die Herkunft eines Katalogsatzes: aus einem Typkennfeld gebildet, ausgeliefert oder
        /// eigener Satz.
        /// </summary>
        public static string HerkunftText(string typ, bool auslieferung)
        {
            // A type-curve record keeps that origin even when it is delivered and locked.
            if ((typ ?? "").Trim().StartsWith(TYP_TYPKENNFELD, StringComparison.Ordinal))
                return Resource.KM_HERKUNFT_TYPKENNFELD;
            return auslieferung ? Resource.KM_HERKUNFT_AUSLIEFERUNG : Resource.KM_HERKUNFT_EIGEN;
        }

        /// <summary>Ob der Katalogsatz gesperrt (ausgeliefert) ist. Ein fehlender Satz ist es nicht.</summary>
        public static bool Gesperrt(int id)
        {
            if (id <= 0 || !DataRepository.SpalteVorhanden(TABLE, "ReadOnly")) return false;
            return Ganz(DataRepository.ExecuteScalar(
                "SELECT \"ReadOnly\" FROM \"Tab_Kaeltemaschine_STAMM\" WHERE \"ID\" = ?", new DbParam("@id", id))) != 0;
        }

        /// <summary>
        /// Ob ein anderer Katalogsatz als <paramref name="ausserId"/> schon so heißt. Verglichen
        /// wird ohne führende und folgende Leerzeichen.
        /// </summary>
        public static bool NameBelegt(string bezeichner, int ausserId)
        {
            string name = (bezeichner ?? "").Trim();
            if (name.Length == 0 || !DataRepository.TabelleVorhanden(TABLE)) return false;
            return Ganz(DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM \"Tab_Kaeltemaschine_STAMM\" WHERE TRIM(\"Bezeichner\") = ? AND \"ID\" <> ?",
                new DbParam("@name", name), new DbParam("@id", ausserId))) > 0;
        }
    }
}
