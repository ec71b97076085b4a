using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Protokoll des Katalogabgleichs (<c>Tab_Katalogabgleich</c>, geschrieben von
    /// <see cref="KatalogSchluesselSaat"/>).
    /// </summary>
    public static class Katalogabgleich
    {
        /// <summary>Eine Zeile des Protokolls.</summary>
        public sealed record Zeile(string Zeitpunkt, int Fassung, string Tabelle, string Schluessel, string Aktion, string Hinweis);

        /// <summary>
        /// Die jüngsten <paramref name="anzahl"/> Zeilen, in der Reihenfolge ihres Entstehens.
        /// Ohne Tabelle oder bei <paramref name="anzahl"/> ≤ 0 keine.
        /// </summary>
        public static IReadOnlyList<Zeile> Protokoll(int anzahl)
        {
            var zeilen = new List<Zeile>();
            if (anzahl <= 0 || !DataRepository.TabelleVorhanden(KatalogSchluesselSaat.TAB_PROTOKOLL)) return zeilen;
            DataTable t = DataRepository.GetDataTable(
                "SELECT \"Zeitpunkt\", \"Fassung\", \"Tabelle\", \"Schluessel\", \"Aktion\", \"Hinweis\" FROM \""
                + KatalogSchluesselSaat.TAB_PROTOKOLL + "\" ORDER BY \"ID\" DESC LIMIT ?", new DbParam("@n", anzahl));
            if (t == null) return zeilen;
            foreach (DataRow r in t.Rows)
                zeilen.Add(new Zeile(Text(r["Zeitpunkt"]),
                    r["Fassung"] == DBNull.Value ? 0 : Convert.ToInt32(r["Fassung"], CultureInfo.InvariantCulture),
                    Text(r["Tabelle"]), Text(r["Schluessel"]), Text(r["Aktion"]), Text(r["Hinweis"])));
            zeilen.Reverse();
            return zeilen;
        }

        private static string Text(object wert) =>
            wert == DBNull.Value ? null : Convert.ToString(wert, CultureInfo.InvariantCulture);
    }
}
