using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Liest für den <see cref="KomponentenVergleich"/> die Komponenten eines Gewerks aus den
    /// <see cref="ProjektDetails"/> und ihre Merkmale. Ein Merkmal ist eine Spalte der
    /// Komponententabelle, zu der eine Ressource <c>BV_A1D_MERKMAL_&lt;SPALTE&gt;</c> steht (sie
    /// trägt die Bezeichnung); der Bezeichner der Komponente heißt „Komponente“
    /// (<c>BV_A1D_MERKMAL_KOMPONENTE</c>).
    /// </summary>
    public static class AbweichungsErmittler
    {
        private const string VORSATZ = "BV_A1D_MERKMAL_";

        /// <summary>Die Spalte des Bezeichners einer Komponente.</summary>
        private const string SPALTE_BEZEICHNER = "Bezeichner";

        /// <summary>Ein Merkmal: die Spalte der Komponentenzeile und ihre Bezeichnung.</summary>
        public sealed record Merkmal(string Spalte, string Bezeichnung);

        /// <summary>Die Bezeichnung der Zeile mit der Anzahl der Komponenten.</summary>
        public static string MerkmalAnzahl => Text(VORSATZ + "ANZAHL", "Anzahl");

        /// <summary>Der Text zum Schlüssel; fehlt er oder gleicht er dem Schlüssel, der Rückfall.</summary>
        public static string Text(string schluessel, string rueckfall)
        {
            string t = null;
            try { t = MyResource.Resource.ResourceManager.GetString(schluessel, MyResource.Resource.Culture); }
            catch (Exception) { }
            return !string.IsNullOrEmpty(t) && t != schluessel ? t : rueckfall;
        }

        /// <summary>Die Zahl der Komponenten des Gewerks in der Version; 0 ohne Tabelle.</summary>
        public static int Anzahl(ProjektDetails d, string gewerk)
        {
            if (d?.KomponentenAlle == null || gewerk == null) return 0;
            return d.KomponentenAlle.TryGetValue(gewerk, out DataTable t) && t != null ? t.Rows.Count : 0;
        }

        /// <summary>Die Anzahl als Text der Berichtskultur.</summary>
        public static string AnzahlText(int anzahl) => anzahl.ToString(BerichtTexte.Kultur);

        /// <summary>Die <paramref name="index"/>-te Komponente des Gewerks; <c>null</c>, wo es sie nicht gibt.</summary>
        public static DataRow KomponenteZeile(ProjektDetails d, string gewerk, int index)
        {
            if (index < 0 || index >= Anzahl(d, gewerk)) return null;
            return d.KomponentenAlle[gewerk].Rows[index];
        }

        /// <summary>
        /// Das Merkmal, das eine Komponente benennt (ihr Bezeichner); <c>null</c> für ein Gewerk,
        /// das der Vergleich nicht kennt.
        /// </summary>
        public static Merkmal BezeichnerMerkmal(string gewerk)
        {
            if (!ProjektDetails.GewerkTabellen.Any(kv => string.Equals(kv.Key, gewerk, StringComparison.Ordinal))) return null;
            return new Merkmal(SPALTE_BEZEICHNER, Text(VORSATZ + "KOMPONENTE", "Komponente"));
        }

        /// <summary>
        /// Der Wert des Merkmals in der Zeile: Zahlen mit höchstens zwei Nachkommastellen in der
        /// Berichtskultur, Text ohne Rand; <see cref="KomponentenVergleich.OHNE_WERT"/>, wenn die
        /// Spalte fehlt oder leer ist.
        /// </summary>
        public static string Formatiere(DataRow zeile, Merkmal merkmal)
        {
            if (zeile == null || merkmal == null || zeile.Table == null || !zeile.Table.Columns.Contains(merkmal.Spalte))
                return KomponentenVergleich.OHNE_WERT;
            object wert = zeile[merkmal.Spalte];
            string text = wert switch
            {
                null or DBNull => "",
                string s => s.Trim(),
                byte or short or int or long or float or double or decimal
                    => Convert.ToDouble(wert, CultureInfo.InvariantCulture).ToString("#,0.##", BerichtTexte.Kultur),
                _ => Convert.ToString(wert, BerichtTexte.Kultur)?.Trim() ?? "",
            };
            return text.Length == 0 ? KomponentenVergleich.OHNE_WERT : text;
        }

        /// <summary>
        /// Die Merkmale einer Komponente außer ihrem Bezeichner: je Spalte mit einer Ressource
        /// <c>BV_A1D_MERKMAL_&lt;SPALTE&gt;</c> und belegtem Wert „Bezeichnung: Wert“, in der Folge
        /// der Spalten, getrennt durch <paramref name="trenner"/>.
        /// </summary>
        public static string MerkmaleText(DataRow zeile, string gewerk, string trenner)
        {
            if (zeile?.Table == null || BezeichnerMerkmal(gewerk) == null) return "";
            var teile = new List<string>();
            foreach (DataColumn spalte in zeile.Table.Columns)
            {
                if (string.Equals(spalte.ColumnName, SPALTE_BEZEICHNER, StringComparison.OrdinalIgnoreCase)) continue;
                Merkmal merkmal = MerkmalDerSpalte(spalte.ColumnName);
                if (merkmal == null) continue;
                string wert = Formatiere(zeile, merkmal);
                if (wert != KomponentenVergleich.OHNE_WERT) teile.Add(merkmal.Bezeichnung + ": " + wert);
            }
            return string.Join(trenner ?? "", teile);
        }

        /// <summary>Das Merkmal einer Spalte, wenn zu ihr eine Ressource steht; sonst <c>null</c>.</summary>
        private static Merkmal MerkmalDerSpalte(string spalte)
        {
            string schluessel = VORSATZ + spalte.ToUpperInvariant();
            string t = null;
            try { t = MyResource.Resource.ResourceManager.GetString(schluessel, MyResource.Resource.Culture); }
            catch (Exception) { }
            if (t == null) return null;
            return new Merkmal(spalte, t.Length > 0 && t != schluessel ? t : spalte);
        }
    }
}
