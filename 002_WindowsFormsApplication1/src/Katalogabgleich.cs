using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Protokoll des Katalogabgleichs (<c>Tab_Katalogabgleich</c>, geschrieben von
    /// <see cref="KatalogSchluesselSaat"/>) und der Vergleich der ausgelieferten Sätze mit dem Paket
    /// der Auslieferungsvorlage (einer Datenbank gleichen Schemas): je Katalogschlüssel die
    /// Prüfsumme der Sätze beider Seiten; ein abweichender Satz lässt sich aus dem Paket wiederherstellen.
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

        /// <summary>Ein ausgelieferter Satz, dessen Werte vom Paket abweichen.</summary>
        public sealed record Abweichung(string Tabelle, string Schluessel, string Name);

        /// <summary>
        /// Die Fassung der Datenbank (ohne <paramref name="paket"/>) oder des Pakets: die höchste Stufe
        /// der Katalogfassung, bis zu der jede Tabelle Schlüssel und Prüfsumme führt; 0 ohne.
        /// </summary>
        public static int Fassung(string paket = null)
        {
            using DbVorgang p = paket == null ? null : Paket(paket);
            Func<string, DbParam[], DataTable> lese = p == null ? DataRepository.GetDataTable : p.Lese;
            var stufen = new[] { Katalogfassung.Stufe1, Katalogfassung.Stufe2, Katalogfassung.Stufe3, Katalogfassung.Stufe4, Katalogfassung.Stufe5 };
            int n = 0;
            while (n < stufen.Length && stufen[n].All(t => Katalogspalten(lese, t.Tabelle))) n++;
            return n;
        }

        /// <summary>Die Sätze mit Katalogschlüssel, deren Prüfsumme in der Datenbank nicht die des Pakets ist.</summary>
        public static IReadOnlyList<Abweichung> Abweichungen(string paket)
        {
            var liste = new List<Abweichung>();
            using DbVorgang p = Paket(paket);
            Func<string, DbParam[], DataTable> lese = DataRepository.GetDataTable;
            foreach (Katalogtabelle t in Katalogfassung.Alle)
            {
                if (!Katalogspalten(lese, t.Tabelle) || !Katalogspalten(p.Lese, t.Tabelle)) continue;
                var fach = Gemeinsam(t.Fachspalten, lese, p.Lese, t.Tabelle);
                var soll = Mit(p.Lese, t.Tabelle).Rows.Cast<DataRow>().ToDictionary(
                    r => (string)r[Katalogfassung.SPALTE_SCHLUESSEL], r => Katalogfassung.PruefsummeDerZeile(t, fach, r, p.Lese));
                foreach (DataRow r in Mit(lese, t.Tabelle).Rows)
                    if (soll.TryGetValue((string)r[Katalogfassung.SPALTE_SCHLUESSEL], out string summe)
                        && summe != Katalogfassung.PruefsummeDerZeile(t, fach, r, lese))
                        liste.Add(new Abweichung(t.Tabelle, (string)r[Katalogfassung.SPALTE_SCHLUESSEL],
                            Katalogfassung.Name(t, r.Table.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => r[c]))));
            }
            return liste;
        }

        /// <summary>
        /// Schreibt die Werte, Verweise und Kinderzeilen des Satzes aus dem Paket über den Satz gleichen
        /// Schlüssels, in einem Vorgang, mit Protokollzeile; <c>false</c> mit Grund, wenn eine Seite ihn nicht führt.
        /// </summary>
        public static bool Wiederherstellen(string paket, string tabelle, string schluessel, out string grund)
        {
            grund = MyResource.Resource.KABG_SATZ_NICHT_IM_PAKET;
            Katalogtabelle t = Katalogfassung.Tabelle(tabelle);
            if (t == null) return false;
            using DbVorgang p = Paket(paket);
            using DbVorgang v = DataRepository.Vorgang();
            var fach = Gemeinsam(t.Fachspalten, v.Lese, p.Lese, t.Tabelle);
            DataRow q = Mit(p.Lese, t.Tabelle, schluessel).Rows.Cast<DataRow>().FirstOrDefault();
            object id = v.Skalar("SELECT \"ID\" FROM \"" + t.Tabelle + "\" WHERE \"" + Katalogfassung.SPALTE_SCHLUESSEL + "\" = ?", new DbParam("@k", schluessel));
            if (q == null || id == null) return false;
            var werte = fach.Select(s => new DbParam("@" + s, Verweis(t, s, q[s], v, p))).ToList();
            werte.Add(new DbParam("@p", Katalogfassung.PruefsummeDerZeile(t, fach, q, p.Lese)));
            werte.Add(new DbParam("@id", id));
            v.Ausfuehren("UPDATE \"" + t.Tabelle + "\" SET " + string.Join(", ", fach.Select(s => Katalogfassung.Spaltentext(new[] { s }) + " = ?"))
                + (fach.Count > 0 ? ", " : "") + "\"" + Katalogfassung.SPALTE_PRUEFSUMME + "\" = ? WHERE \"ID\" = ?", werte.ToArray());
            foreach (Katalogkind kind in t.Kinder)
            {
                var spalten = Gemeinsam(kind.Fachspalten.Prepend(kind.Fremdschluessel), v.Lese, p.Lese, kind.Tabelle);
                if (!spalten.Contains(kind.Fremdschluessel)) continue;
                spalten.Remove(kind.Fremdschluessel);
                v.Ausfuehren("DELETE FROM \"" + kind.Tabelle + "\" WHERE \"" + kind.Fremdschluessel + "\" = ?", new DbParam("@id", id));
                foreach (DataRow r in p.Lese("SELECT " + Katalogfassung.Spaltentext(spalten) + " FROM \"" + kind.Tabelle + "\" WHERE \""
                    + kind.Fremdschluessel + "\" = ?", new[] { new DbParam("@id", q["ID"]) }).Rows)
                    v.Ausfuehren("INSERT INTO \"" + kind.Tabelle + "\" (" + Katalogfassung.Spaltentext(spalten.Prepend(kind.Fremdschluessel)) + ") VALUES ("
                        + string.Join(", ", Enumerable.Repeat("?", spalten.Count + 1)) + ")",
                        spalten.Select(s => new DbParam("@" + s, r[s])).Prepend(new DbParam("@id", id)).ToArray());
            }
            if (DataRepository.TabelleVorhanden(KatalogSchluesselSaat.TAB_PROTOKOLL))
                KatalogSchluesselSaat.Protokollieren(v, t, schluessel, "WIEDERHERGESTELLT", "aus dem Paket " + Path.GetFileName(paket));
            v.Commit();
            grund = "";
            return true;
        }

        /// <summary>Öffnet das Paket zum Lesen; ein Vorgang ohne Schreiben, den das Verwerfen schließt.</summary>
        private static DbVorgang Paket(string pfad) =>
            File.Exists(pfad) ? new DbVorgang(new Datenbankdatei(pfad).OeffneVerbindung(false)) : throw new FileNotFoundException(pfad);

        /// <summary>Die Sätze der Tabelle mit Katalogschlüssel; mit <paramref name="schluessel"/> nur dieser.</summary>
        private static DataTable Mit(Func<string, DbParam[], DataTable> lese, string tabelle, string schluessel = null) =>
            lese("SELECT * FROM \"" + tabelle + "\" WHERE \"" + Katalogfassung.SPALTE_SCHLUESSEL + "\" "
                + (schluessel == null ? "IS NOT NULL" : "= ?"), schluessel == null ? Array.Empty<DbParam>() : new[] { new DbParam("@k", schluessel) });

        /// <summary>Ein Verweis des Pakets als Id des Zielsatzes gleichen Schlüssels in der Datenbank; andere Werte wie sie sind.</summary>
        private static object Verweis(Katalogtabelle t, string spalte, object wert, DbVorgang v, DbVorgang p)
        {
            Katalogverweis ziel = t.Verweise.FirstOrDefault(z => string.Equals(z.Spalte, spalte, StringComparison.OrdinalIgnoreCase));
            if (ziel == null || wert is DBNull) return wert;
            object schluessel = p.Skalar("SELECT \"" + Katalogfassung.SPALTE_SCHLUESSEL + "\" FROM \"" + ziel.Zieltabelle + "\" WHERE \"ID\" = ?", new DbParam("@id", wert));
            return v.Skalar("SELECT \"ID\" FROM \"" + ziel.Zieltabelle + "\" WHERE \"" + Katalogfassung.SPALTE_SCHLUESSEL + "\" = ?", new DbParam("@k", schluessel)) ?? DBNull.Value;
        }

        /// <summary>Die Spalten, die beide Seiten in der Tabelle führen, in der gegebenen Reihenfolge.</summary>
        private static List<string> Gemeinsam(IEnumerable<string> spalten, Func<string, DbParam[], DataTable> a,
            Func<string, DbParam[], DataTable> b, string tabelle)
        {
            HashSet<string> da = Spalten(a, tabelle), dort = Spalten(b, tabelle);
            return spalten.Where(s => da.Contains(s) && dort.Contains(s)).ToList();
        }

        private static bool Katalogspalten(Func<string, DbParam[], DataTable> lese, string tabelle)
        {
            HashSet<string> s = Spalten(lese, tabelle);
            return s.Contains(Katalogfassung.SPALTE_SCHLUESSEL) && s.Contains(Katalogfassung.SPALTE_PRUEFSUMME);
        }

        private static HashSet<string> Spalten(Func<string, DbParam[], DataTable> lese, string tabelle) =>
            new HashSet<string>(lese("SELECT name FROM pragma_table_info(?)", new[] { new DbParam("@t", tabelle) }).Rows
                .Cast<DataRow>().Select(r => Convert.ToString(r[0], CultureInfo.InvariantCulture)), StringComparer.OrdinalIgnoreCase);

        private static string Text(object wert) =>
            wert == DBNull.Value ? null : Convert.ToString(wert, CultureInfo.InvariantCulture);
    }
}
