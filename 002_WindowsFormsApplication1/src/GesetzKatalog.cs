using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Gesetzeskatalog: die eingetragenen Gesetzesparameter (<c>Tab_Gesetzesparameter</c>),
    /// je Schlüssel mit dem Jahr, ab dem der Wert gilt. Beim Anlegen einmal gelesen; ohne Tabelle leer.
    /// </summary>
    public sealed class GesetzKatalog
    {
        public const string TABELLE = "Tab_Gesetzesparameter";

        private readonly List<GesetzParameter> _zeilen = new List<GesetzParameter>();

        public GesetzKatalog()
        {
            if (!DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden(TABELLE)) return;
            DataTable dt = DataRepository.GetDataTable(
                "SELECT \"ID\", \"Schluessel\", \"Klasse\", \"JahrVon\", \"Wert\", \"Einheit\", \"Status\", \"Quelle\", \"Generation\" FROM \"Tab_Gesetzesparameter\" ORDER BY \"ID\"");
            foreach (DataRow r in dt.Rows)
            {
                _zeilen.Add(new GesetzParameter(Ganz(r[0]), Text(r[1]), Text(r[2]), Ganz(r[3]),
                    r[4] == null || r[4] is DBNull ? null : Convert.ToDouble(r[4], CultureInfo.InvariantCulture),
                    Text(r[5]), Text(r[6]), Text(r[7]), r[8] == null || r[8] is DBNull ? 1 : Ganz(r[8])));
            }
        }

        /// <summary>Alle Zeilen einer Klasse (Groß-/Kleinschreibung gleich).</summary>
        public IEnumerable<GesetzParameter> AlleDerKlasse(string klasse)
            => _zeilen.Where(z => string.Equals(z.Klasse, klasse ?? "", StringComparison.OrdinalIgnoreCase)).ToList();

        /// <summary>
        /// Die im Jahr gültige Zeile eines Schlüssels: die mit dem spätesten Beginnjahr bis
        /// einschließlich <paramref name="jahr"/>, bei gleichem Jahr die höhere Generation;
        /// <c>null</c>, wenn der Schlüssel in dem Jahr noch nicht gilt.
        /// </summary>
        public GesetzParameter Fuer(string schluessel, int jahr)
        {
            string key = (schluessel ?? "").Trim();
            return _zeilen.Where(z => string.Equals(z.Schluessel, key, StringComparison.Ordinal) && z.JahrVon <= jahr)
                .OrderByDescending(z => z.JahrVon).ThenByDescending(z => z.Generation).FirstOrDefault();
        }

        /// <summary>
        /// Schlägt die Einheit einer neuen Zeile vor: die des Schlüssels im Kerndatensatz, solange
        /// dessen Klasse die gewählte ist; verlangt die gewählte Klasse eine andere Bereichseinheit,
        /// diese als Pflichtwechsel; ohne Schlüsselstand die Bereichseinheit der Klasse; sonst keinen.
        /// </summary>
        public static GesetzEinheitVorschlag EinheitVorschlagen(string schluessel, string klasse, GesetzVorschlagsdaten daten)
        {
            daten ??= GesetzVorschlagsdaten.Leer;
            GesetzSchluesselStand stand = daten.Stand(schluessel);
            string klassenEinheit = Bereichseinheit(daten, klasse);
            if (stand != null && stand.Einheit.Length > 0)
            {
                bool andereKlasse = (klasse ?? "").Length > 0 && !string.Equals(stand.Klasse, klasse, StringComparison.OrdinalIgnoreCase);
                if (andereKlasse && klassenEinheit.Length > 0 && !string.Equals(klassenEinheit, stand.Einheit, StringComparison.Ordinal))
                    return new GesetzEinheitVorschlag(klassenEinheit, GesetzEinheitHerkunft.Pflichtwechsel, stand);
                return new GesetzEinheitVorschlag(stand.Einheit, GesetzEinheitHerkunft.Schluessel, stand);
            }
            return klassenEinheit.Length > 0
                ? new GesetzEinheitVorschlag(klassenEinheit, GesetzEinheitHerkunft.Klasse, null)
                : GesetzEinheitVorschlag.Keiner;
        }

        private static string Bereichseinheit(GesetzVorschlagsdaten daten, string klasse)
        {
            if (string.IsNullOrEmpty(klasse)) return "";
            foreach (KeyValuePair<string, string> paar in daten.Bereichseinheit)
                if (string.Equals(paar.Key, klasse, StringComparison.OrdinalIgnoreCase))
                    return paar.Value ?? "";
            return "";
        }

        private static int Ganz(object w) => w == null || w is DBNull ? 0 : Convert.ToInt32(w, CultureInfo.InvariantCulture);

        private static string Text(object w) => w == null || w is DBNull ? "" : Convert.ToString(w, CultureInfo.InvariantCulture) ?? "";
    }
}
