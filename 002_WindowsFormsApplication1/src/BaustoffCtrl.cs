using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Baustoffe des Katalogs (<c>Tab_Baustoff_STAMM</c>) und der Projekte
    /// (<c>Tab_Baustoff</c>), dazu die Lese- und Parameterhilfen, die die Bauteil-Klassen teilen.
    /// </summary>
    public partial class BaustoffCtrl
    {
        public const string TABLE = "Tab_Baustoff_STAMM";
        public const string TABLE_PROJ = "Tab_Baustoff";

        /// <summary>Das Ergebnis eines Schreibvorgangs: Erfolg, Meldung und die ID des Satzes.</summary>
        public sealed record Ergebnis(bool Ok, string Meldung, int Id = 0)
        {
            /// <summary>Ein Fehlschlag mit seiner Meldung.</summary>
            public static Ergebnis Fehler(string meldung) => new Ergebnis(false, meldung ?? "");
        }

        /// <summary>Ein Textparameter; ein leerer oder fehlender Text wird als NULL geschrieben.</summary>
        public static DbParam Text(string name, string wert) =>
            new DbParam(name, string.IsNullOrWhiteSpace(wert) ? (object)DBNull.Value : wert);

        /// <summary>Ein Zahlparameter; ein fehlender, NaN- oder unendlicher Wert wird als NULL geschrieben.</summary>
        public static DbParam Zahl(string name, double? wert) =>
            new DbParam(name, wert is { } w && double.IsFinite(w) ? (object)w : DBNull.Value);

        /// <summary>Der Text einer Spalte; <c>null</c>, wenn die Spalte fehlt oder NULL hält.</summary>
        public static string TextAus(DataRow zeile, string spalte) => StilleDb.Text(StilleDb.Feld(zeile, spalte));

        /// <summary>Die Zahl einer Spalte; <c>null</c>, wenn die Spalte fehlt, NULL hält oder keine Zahl ist.</summary>
        public static double? ZahlAus(DataRow zeile, string spalte)
        {
            object wert = StilleDb.Feld(zeile, spalte);
            if (wert == null) return null;
            if (wert is string text)
                return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : null;
            return Convert.ToDouble(wert, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Der angezeigte Text eines Herkunftscodes (Katalog, von Hand, Vorgabe, aus einer
        /// Gebäudedatei, …). Ohne Code ist der Text leer; ein unbekannter Code bleibt stehen.
        /// </summary>
        public static string HerkunftText(string code)
        {
            string c = (code ?? "").Trim();
            return c.ToUpperInvariant() switch
            {
                "" => "",
                "KATALOG" => Resource.GIMP_HERKUNFT_KATALOG,
                "MANUELL" => Resource.GIMP_HERKUNFT_MANUELL,
                "VORGABE" => Resource.GIMP_HERKUNFT_VORGABE,
                "VORGABEFREI" => Resource.GIMP_HERKUNFT_VORGABEFREI,
                "LEER" => Resource.GIMP_HERKUNFT_LEER,
                "GBXML" => Resource.GIMP_HERKUNFT_GBXML,
                "IFC" => Resource.GIMP_HERKUNFT_IFC,
                "IFC_KOERPER" => Resource.GIMP_HERKUNFT_IFC_KOERPER,
                "SQPROJ" => Resource.GIMP_HERKUNFT_SQPROJ,
                "EIGEN" => Resource.BKAT_HERKUNFT_EIGEN,
                "IMPORT" => Resource.BKAT_HERKUNFT_IMPORT,
                _ => c
            };
        }

        /// <summary>
        /// Wie oft jeder Katalogbaustoff in den Schichten der Katalogaufbauten vorkommt, nach der
        /// Baustoff-ID. Baustoffe ohne Verwendung fehlen im Verzeichnis. <c>null</c>, wenn die
        /// Schichttabelle fehlt und die Verwendung darum unbekannt ist.
        /// </summary>
        public static IReadOnlyDictionary<int, int> KatalogVerwendung()
        {
            if (!DataRepository.TabelleVorhanden("Tab_Bauteilschicht_STAMM")) return null;
            var verwendung = new Dictionary<int, int>();
            DataTable t = DataRepository.GetDataTable(
                "SELECT \"ID_Baustoff\", COUNT(*) FROM \"Tab_Bauteilschicht_STAMM\" WHERE \"ID_Baustoff\" IS NOT NULL GROUP BY \"ID_Baustoff\"");
            foreach (DataRow r in t.Rows)
                verwendung[Convert.ToInt32(r[0], CultureInfo.InvariantCulture)] = Convert.ToInt32(r[1], CultureInfo.InvariantCulture);
            return verwendung;
        }

        /// <summary>Spalten, die eine Projektkopie nicht aus dem Katalogsatz übernimmt.</summary>
        private static readonly HashSet<string> NICHT_KOPIERT = new(StringComparer.OrdinalIgnoreCase)
            { "ID", "ID_Projekt", "ID_Stamm", "ReadOnly", "Herkunft", "Katalog_Schluessel", "Katalog_Pruefsumme" };

        /// <summary>
        /// Kopiert den Katalogbaustoff <paramref name="idKatalog"/> in das Projekt: alle Werte,
        /// die auch die Projekttabelle führt, mit Herkunft KATALOG, ungesperrt und mit dem
        /// Rückverweis auf den Katalogsatz, wo die Spalte steht. Liefert die ID der Kopie, 0 bei
        /// einem Fehler oder ohne Katalogsatz.
        /// </summary>
        public int CopyFromStamm(int idKatalog, int idProjekt)
        {
            if (idKatalog <= 0 || idProjekt <= 0 || !DataRepository.TabelleVorhanden(TABLE) || !DataRepository.TabelleVorhanden(TABLE_PROJ))
                return 0;
            DataTable quelle = DataRepository.GetDataTable("SELECT * FROM \"Tab_Baustoff_STAMM\" WHERE \"ID\" = ?", new DbParam("@id", idKatalog));
            if (quelle.Rows.Count == 0) return 0;
            DataRow r = quelle.Rows[0];
            var ziel = new HashSet<string>(DataRepository.SpaltenVonTabelle(TABLE_PROJ), StringComparer.OrdinalIgnoreCase);
            var spalten = new List<string> { "ID_Projekt" };
            var werte = new List<DbParam> { new DbParam("@p", idProjekt) };
            foreach (DataColumn c in quelle.Columns)
            {
                if (NICHT_KOPIERT.Contains(c.ColumnName) || !ziel.Contains(c.ColumnName)) continue;
                spalten.Add(c.ColumnName);
                werte.Add(new DbParam("@w", r[c]));
            }
            foreach (var (spalte, wert) in new (string, object)[] { ("ReadOnly", 0), ("Herkunft", "KATALOG"), ("ID_Stamm", idKatalog) })
            {
                if (!ziel.Contains(spalte)) continue;
                spalten.Add(spalte);
                werte.Add(new DbParam("@z", wert));
            }
            // Im offenen Vorgang der Vorgangsklammer (etwa einer Übernahme mit Rücknahme) wird in ihm geschrieben.
            DbVorgang? laufend = Vorgangsklammer.Aktueller;
            DbVorgang v = laufend ?? DataRepository.Vorgang();
            try
            {
                int id = v.EinfuegenUndId("INSERT INTO \"Tab_Baustoff\" (" + string.Join(", ", spalten.Select(c => "\"" + c + "\""))
                    + ") VALUES (" + string.Join(", ", spalten.Select(_ => "?")) + ")", werte.ToArray());
                if (laufend == null) v.Commit();
                return id;
            }
            catch (Exception ex)
            {
                if (laufend == null) try { v.Rollback(); } catch { }
                Console.WriteLine("Fehler beim Kopieren des Baustoffs aus dem Katalog: " + ex.Message);
                return 0;
            }
            finally
            {
                if (laufend == null) v.Dispose();
            }
        }
    }
}
