/*
 * Reads materials (Baustoffe) from the catalog or project table into BaustoffModel objects and
 * adds new, unlocked catalog entries. Each read goes through Modell, which copies the columns
 * listed in FELDER into the model's own fields and puts every other non-empty column into Zusatz.
 * KatalogAnlegen goes the other way: Spaltenwerte flattens a model back into column/value pairs,
 * and only columns the catalog table actually has are kept. That lets extra columns travel through
 * Zusatz without the code knowing their names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    public partial class BaustoffCtrl
    {
        /// <summary>Die Spalten, die das Modell als eigene Felder führt; alle übrigen stehen im Zusatz.</summary>
        private static readonly HashSet<string> FELDER = new(StringComparer.OrdinalIgnoreCase)
            { "ID", "ID_Projekt", "Bezeichner", "Gruppe", "Gruppe_Code", "Klasse_Code", "Hersteller", "Lambda", "Rho", "cp", "ReadOnly", "Herkunft" };

        /// <summary>Ein Katalogbaustoff; <c>null</c>, wenn es ihn nicht gibt.</summary>
        public BaustoffModel LesenKatalogsatz(int id) => Satz(TABLE, id);

        /// <summary>Ein Projektbaustoff; <c>null</c>, wenn es ihn nicht gibt.</summary>
        public BaustoffModel LesenProjektsatz(int id) => Satz(TABLE_PROJ, id);

        /// <summary>
        /// Die Katalogbaustoffe nach Namen geordnet; mit <paramref name="gruppe"/> nur die dieser
        /// Gruppe, mit <paramref name="suche"/> nur die, deren Name den Text enthält (ohne Rücksicht
        /// auf Groß- und Kleinschreibung).
        /// </summary>
        public List<BaustoffModel> LesenKatalog(string gruppe, string suche)
        {
            var liste = new List<BaustoffModel>();
            // Without the catalog table the result is an empty list, not null, so callers can
            // always iterate it.
            if (!DataRepository.TabelleVorhanden(TABLE)) return liste;
            // The SQL orders by name and then by ID, so equal names keep a stable order; both
            // filters below are applied in memory to the converted models.
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Baustoff_STAMM\" ORDER BY \"Bezeichner\", \"ID\"");
            foreach (DataRow r in t.Rows)
            {
                BaustoffModel m = Modell(r);
                // An empty or null gruppe means no group filter; otherwise the match is exact and
                // case-sensitive.
                if (!string.IsNullOrEmpty(gruppe) && !string.Equals(m.Gruppe, gruppe, StringComparison.Ordinal)) continue;
                // Only the search text is trimmed, and it is matched as a substring, so "holz"
                // also finds "Weichholz".
                if (!string.IsNullOrWhiteSpace(suche)
                    && (m.Bezeichner ?? "").IndexOf(suche.Trim(), StringComparison.CurrentCultureIgnoreCase) < 0) continue;
                liste.Add(m);
            }
            return liste;
        }

        /// <summary>
        /// Die Spaltenwerte eines Katalogbaustoffs: Name, Gruppe, Klasse, Hersteller, λ, ρ, cp, die
        /// weiteren Werte und die Zusatzwerte (ohne Katalogschlüssel), nur Spalten, die der Katalog führt.
        /// </summary>
        private static List<(string Spalte, object Wert)> Spaltenwerte(BaustoffModel s, string name, params (string Spalte, object Wert)[] weitere)
        {
            // The catalog's real column names, compared case-insensitively, decide at the end
            // which pairs survive.
            var ziel = new HashSet<string>(DataRepository.SpaltenVonTabelle(TABLE), StringComparer.OrdinalIgnoreCase);
            var werte = new List<(string Spalte, object Wert)>
            {
                ("Bezeichner", name), ("Gruppe", Leer(s.Gruppe)), ("Gruppe_Code", Leer(s.GruppeCode)),
                ("Klasse_Code", Leer(s.KlasseCode)), ("Hersteller", Leer(s.Hersteller)),
                ("Lambda", (object)s.Lambda ?? DBNull.Value), ("Rho", (object)s.Rho ?? DBNull.Value),
                ("cp", (object)s.Cp ?? DBNull.Value),
            };
            werte.AddRange(weitere);
            // A Zusatz key that is also a model field is skipped, so the field's value always
            // wins. Keys starting with "Katalog_" are skipped too; for Zusatz {"Mue": 5,
            // "Katalog_Nr": 3, "Lambda": 0.5} only Mue remains.
            foreach (KeyValuePair<string, object> z in s.Zusatz ?? new Dictionary<string, object>())
                if (!FELDER.Contains(z.Key) && !z.Key.StartsWith("Katalog_", StringComparison.OrdinalIgnoreCase))
                    werte.Add((z.Key, z.Value ?? DBNull.Value));
            // Any pair whose column the catalog lacks is dropped silently instead of failing the
            // INSERT.
            return werte.Where(w => ziel.Contains(w.Spalte)).ToList();
        }

        /// <summary>
        /// Legt den Baustoff als neuen, ungesperrten Katalogbaustoff an. Der Name muss gesetzt und
        /// im Katalog frei sein; Zusatzwerte werden nur in Spalten geschrieben, die der Katalog führt.
        /// </summary>
        public Ergebnis KatalogAnlegen(BaustoffModel s)
        {
            string name = (s?.Bezeichner ?? "").Trim();
            // A null model and a blank name both end here, before the table is touched.
            if (name.Length == 0) return Ergebnis.Fehler(Resource.BAUTEIL_MSG_NAME_LEER);
            if (!DataRepository.TabelleVorhanden(TABLE)) return Ergebnis.Fehler(Resource.BST_MSG_FEHLER);
            // The comparison trims the stored names as well, so an existing " Kalkputz " blocks a
            // new "Kalkputz".
            object belegt = DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Baustoff_STAMM\" WHERE TRIM(\"Bezeichner\") = ?",
                new DbParam("@n", name));
            if (StilleDb.Zahl(belegt) > 0)
                return Ergebnis.Fehler(string.Format(CultureInfo.CurrentCulture, Resource.BST_MSG_NAME_BELEGT, name));
            // Herkunft and ReadOnly are passed as extra pairs; ReadOnly 0 makes the new entry
            // editable.
            var werte = Spaltenwerte(s, name, ("Herkunft", Leer(s.Herkunft)), ("ReadOnly", 0));
            try
            {
                using (DbVorgang v = DataRepository.Vorgang())
                {
                    // The column list and the ? placeholders are built from the same filtered
                    // list, so their counts and order always match. The row ID is not written; the
                    // method uses the value EinfuegenUndId returns as the new ID.
                    int id = v.EinfuegenUndId("INSERT INTO \"Tab_Baustoff_STAMM\" (" + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\""))
                        + ") VALUES (" + string.Join(", ", werte.Select(_ => "?")) + ")", werte.Select(w => new DbParam("@w", w.Wert)).ToArray());
                    v.Commit();
                    return new Ergebnis(true, string.Format(CultureInfo.CurrentCulture, Resource.BST_MSG_ANGELEGT, name), id);
                }
            }
            catch (Exception ex)
            {
                // Any database exception, including one thrown before Commit, becomes an error
                // result carrying the exception message.
                return Ergebnis.Fehler(string.Format(CultureInfo.CurrentCulture, Resource.BST_MSG_FEHLER, ex.Message));
            }
        }

        private static BaustoffModel Satz(string tabelle, int id)
        {
            // Zero and negative IDs return null without running a query.
            if (id <= 0 || !DataRepository.TabelleVorhanden(tabelle)) return null;
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"" + tabelle + "\" WHERE \"ID\" = ?", new DbParam("@id", id));
            // Only the first matching row is used.
            return t.Rows.Count == 0 ? null : Modell(t.Rows[0]);
        }

        private static BaustoffModel Modell(DataRow r)
        {
            // A NULL ID_Projekt leaves the field null; a catalog row is expected to look like
            // that.
            var m = new BaustoffModel
            {
                ID = StilleDb.Zahl(StilleDb.Feld(r, "ID")),
                ID_Projekt = StilleDb.Feld(r, "ID_Projekt") is { } p ? StilleDb.Zahl(p) : null,
                Bezeichner = TextAus(r, "Bezeichner"),
                Gruppe = TextAus(r, "Gruppe"),
                GruppeCode = TextAus(r, "Gruppe_Code"),
                KlasseCode = TextAus(r, "Klasse_Code"),
                Hersteller = TextAus(r, "Hersteller"),
                Lambda = ZahlAus(r, "Lambda"),
                Rho = ZahlAus(r, "Rho"),
                Cp = ZahlAus(r, "cp"),
                ReadOnly = StilleDb.Zahl(StilleDb.Feld(r, "ReadOnly")) != 0,
                Herkunft = TextAus(r, "Herkunft"),
            };
            // FELDER compares case-insensitively, so a column named "lambda" is not copied into
            // Zusatz a second time. NULL cells are left out, so Zusatz holds only non-empty
            // values.
            foreach (DataColumn c in r.Table.Columns)
                if (!FELDER.Contains(c.ColumnName) && r[c] != DBNull.Value)
                    m.Zusatz[c.ColumnName] = r[c];
            return m;
        }

        /// <summary>
        /// Blank text is stored as NULL and any other text is trimmed; "  " becomes NULL and "
        /// Ziegel " becomes "Ziegel".
        /// </summary>
        private static object Leer(string text) => string.IsNullOrWhiteSpace(text) ? DBNull.Value : text.Trim();
    }
}
