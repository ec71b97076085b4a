/*
 * Reads day-demand templates and their rows from the master tables, turns a template into scaled
 * constructor rows, copies those rows into a design, and creates new templates as own
 * constructions. Vorlagen and Lesen map each header row through AusZeile, which runs a second
 * query per template to load its rows together with the tapping-rule names. Uebernehmen reads the
 * template through Lesen and scales it with AlsKonstruktorzeilen before it opens a transaction.
 * Anlegen checks the whole draft before it opens one. Both writing methods call Commit only after
 * their last insert, so an exception inside the using block skips the commit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Bedarfstag-Vorlagen (<c>Tab_TwwBedarfstagVorlage_STAMM</c> mit den Positionen
    /// <c>Tab_TwwBedarfstagVorlagenzeile_STAMM</c>) aus dem Programm: lesen, als
    /// <em>Entwurf eigener Konstruktion</em> anlegen (<see cref="Anlegen"/>) und in die
    /// Konstruktorzeilen einer Auslegung übernehmen (<see cref="Uebernehmen"/>).
    /// <para>
    /// Eigenschaften: <c>Quelle = "Eigenkonstruktion"</c>, <c>Herkunftsart = "EIGENKONSTRUKTION"</c>,
    /// <c>Status = "EIGEN"</c> – es entsteht bewusst <em>kein</em> <c>Tab_TwwPruefung</c>-Eintrag und kein
    /// <c>Tab_TwwBeleg</c>-Beleg.
    /// </para>
    /// </summary>
    internal static class TwwBedarfstagVorlageCtrl
    {
        /// <summary>
        /// All three tables must exist because reading rows joins the tapping-rule table. When this
        /// returns false, Vorlagen and Lesen return empty or null results, while Anlegen throws.
        /// </summary>
        internal static bool TabellenVorhanden()
        {
            return DataRepository.TabelleVorhanden("Tab_TwwBedarfstagVorlage_STAMM")
                && DataRepository.TabelleVorhanden("Tab_TwwBedarfstagVorlagenzeile_STAMM")
                && DataRepository.TabelleVorhanden("Tab_TwwZapfregel_STAMM");
        }

        // ---------------------------------------------------------------- Lesen

        /// <summary>Vorlagen der Katalogversion, in Kategorienreihenfolge und Bezeichner.</summary>
        internal static IReadOnlyList<BedarfstagVorlage> Vorlagen(string katalogversion)
        {
            // A blank version or missing tables gives an empty list rather than null, so callers
            // can iterate without a null check.
            if (string.IsNullOrWhiteSpace(katalogversion) || !TabellenVorhanden()) return Array.Empty<BedarfstagVorlage>();
            DataTable t = DataRepository.GetDataTable(
                "SELECT * FROM \"Tab_TwwBedarfstagVorlage_STAMM\" WHERE \"Katalogversion\" = ? ORDER BY \"Bezeichner\", \"ID\"",
                new DbParam("@version", katalogversion));
            var list = new List<BedarfstagVorlage>();
            if (t != null) foreach (DataRow r in t.Rows) list.Add(AusZeile(r));
            // The in-memory sort overrides the SQL order. Templates are sorted first by the
            // category's position in VORLAGENKATEGORIEN, with unknown categories last through
            // Rang's int.MaxValue, and then by name using ordinal comparison. OrderBy is stable,
            // so templates with the same name keep their SQL order by ID.
            return list.OrderBy(v => Rang(v.Kategorie)).ThenBy(v => v.Bezeichner, StringComparer.Ordinal).ToList().AsReadOnly();
        }

        internal static BedarfstagVorlage Lesen(int id)
        {
            // A non-positive ID or missing tables returns null without running a query, and
            // Uebernehmen turns that null into VORLAGE_FEHLT.
            if (id <= 0 || !TabellenVorhanden()) return null;
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_TwwBedarfstagVorlage_STAMM\" WHERE \"ID\" = ?", new DbParam("@id", id));
            return t != null && t.Rows.Count > 0 ? AusZeile(t.Rows[0]) : null;
        }

        // ---------------------------------------------------------------- Übernahme

        /// <summary>
        /// Die Vorlage als Konstruktorzeilen-Stand: die Anzahl je Zeile mit
        /// <c>Bezugsmenge / Vorlage.Bezugsmenge</c> skaliert (<c>null</c> = Vorlagen-Bezug),
        /// Beginn/Ende/Regel unverändert, ohne Verbraucher die Regel. Keine Schreiboperation.
        /// </summary>
        internal static IReadOnlyList<KonstruktorzeileStand> AlsKonstruktorzeilen(
            BedarfstagVorlage vorlage, double? bezugsmenge = null)
        {
            if (vorlage == null) throw new ArgumentNullException(nameof(vorlage));
            // A given quantity must be positive and finite. NaN is rejected because any comparison
            // with NaN is false. A null quantity keeps the template's own reference, which gives a
            // factor of 1.
            if (bezugsmenge != null && !(bezugsmenge.Value > 0d && !double.IsInfinity(bezugsmenge.Value)))
                throw new TwwZapfregelException(ZapfSatz.Neu("VORLAGE_BEZUGSMENGE"));

            // For example, a template reference of 4 with a requested quantity of 6 gives a factor
            // of 1.5, so a row with Anzahl 2 becomes 3.
            double faktor = bezugsmenge != null ? bezugsmenge.Value / vorlage.Bezugsmenge : 1d;
            // Rows come out in Reihenfolge order and volume and temperature stay null. A blank
            // consumer falls back to the rule name, so every result row has a consumer text.
            return vorlage.Zeilen.OrderBy(z => z.Reihenfolge)
                .Select(z => new KonstruktorzeileStand(z.BeginnH, z.EndeH, z.Regel, z.Anzahl * faktor, null, null,
                    Verbraucher: string.IsNullOrWhiteSpace(z.Verbraucher) ? z.Regel : z.Verbraucher))
                .ToList().AsReadOnly();
        }

        /// <summary>
        /// Übernimmt die Vorlage in die Konstruktorzeilen der Auslegung: ohne Anhängen ersetzt sie den
        /// bestehenden Katalog (<c>DELETE</c> des <c>Tab_TwwKonstruktorzeile</c>-Satzverbunds), mit
        /// Anhängen wird unten angefügt. Kein Tab_TwwBeleg, kein Tab_TwwPruefung.
        /// </summary>
        internal static int Uebernehmen(int idAuslegung, int idVorlage, double? bezugsmenge = null, bool anhaengen = false)
        {
            // Reading, scaling and the table check all happen before any transaction, so a missing
            // template or a bad quantity throws before anything is written.
            BedarfstagVorlage vorlage = Lesen(idVorlage) ?? throw new TwwZapfregelException(ZapfSatz.Neu("VORLAGE_FEHLT", idVorlage));
            IReadOnlyList<KonstruktorzeileStand> zeilen = AlsKonstruktorzeilen(vorlage, bezugsmenge);
            if (!DataRepository.TabelleVorhanden("Tab_TwwKonstruktorzeile"))
                throw new TwwZapfregelException(ZapfSatz.Neu("ZAPFREGEL_OHNE_TABELLE", "Tab_TwwKonstruktorzeile"));

            using (DbVorgang vg = DataRepository.Vorgang())
            {
                // The design's existence is checked inside the transaction and before the delete,
                // so replace mode never clears rows for an ID that has no project.
                if (Convert.ToInt64(vg.Skalar("SELECT COUNT(*) FROM \"Tab_TwwProjekt\" WHERE \"ID\" = ?",
                    new DbParam("@id", idAuslegung)), CultureInfo.InvariantCulture) == 0)
                    throw new TwwZapfregelException(ZapfSatz.Neu("VORLAGE_OHNE_AUSLEGUNG", idAuslegung));

                // Replace mode removes every constructor row of the design, while append mode
                // keeps them.
                if (!anhaengen)
                    vg.Ausfuehren("DELETE FROM \"Tab_TwwKonstruktorzeile\" WHERE \"ID_TwwProjekt\" = ?",
                        new DbParam("@id", idAuslegung));
                // After a delete, MAX returns NULL and COALESCE makes it 0, so numbering restarts
                // at 1. When appending to rows numbered up to 5, the new rows get 6, 7 and so on
                // through ++reihe.
                int reihe = Convert.ToInt32(vg.Skalar(
                    "SELECT COALESCE(MAX(\"Reihenfolge\"), 0) FROM \"Tab_TwwKonstruktorzeile\" WHERE \"ID_TwwProjekt\" = ?",
                    new DbParam("@id", idAuslegung)), CultureInfo.InvariantCulture);

                // BeginnH, EndeH and Anzahl are read with .Value, and AlsKonstruktorzeilen always
                // sets them. Volume and temperature are written as NULL, and a null rule or
                // consumer is stored as an empty string.
                foreach (KonstruktorzeileStand z in zeilen)
                    vg.Ausfuehren(
                        "INSERT INTO \"Tab_TwwKonstruktorzeile\" (\"ID_TwwProjekt\", \"Reihenfolge\", \"Beginn_h\", " +
                        "\"Ende_h\", \"Regel\", \"Anzahl\", \"Volumen_l\", \"Zapftemperatur_C\", \"Verbraucher\") " +
                        "VALUES (?, ?, ?, ?, ?, ?, NULL, NULL, ?)",
                        new DbParam("@id", idAuslegung), new DbParam("@r", ++reihe),
                        new DbParam("@b", z.BeginnH.Value), new DbParam("@e", z.EndeH.Value),
                        new DbParam("@regel", z.Regel ?? ""), new DbParam("@a", z.Anzahl.Value),
                        new DbParam("@vb", z.Verbraucher ?? ""));

                // The commit follows the last insert, so a failed insert leaves this transaction
                // uncommitted.
                vg.Commit();
            }
            // Returns the number of rows written, which equals the template's row count and is 0
            // for a template without rows.
            return zeilen.Count;
        }

        // ---------------------------------------------------------------- Anlegen

        /// <summary>
        /// Legt einen Vorlagen-Entwurf als <em>Eigenkonstruktion</em> an (<c>Quelle</c>
        /// <c>"Eigenkonstruktion"</c>, <c>Herkunftsart</c> <c>"EIGENKONSTRUKTION"</c>,
        /// <c>Status</c> <c>"EIGEN"</c>): kein Prüfeintrag, kein Beleg. Die Zapfregeln der Zeilen
        /// müssen in der aktuellen Katalogversion vorhanden sein.
        /// </summary>
        internal static int Anlegen(BedarfstagVorlageEntwurf e)
        {
            if (e == null) throw new ArgumentNullException(nameof(e));
            // The name and category are trimmed first. The category must then match an entry of
            // VORLAGENKATEGORIEN exactly, with case-sensitive ordinal comparison.
            string bezeichner = (e.Bezeichner ?? "").Trim(), kategorie = (e.Kategorie ?? "").Trim();
            if (bezeichner.Length == 0) throw new TwwZapfregelException(ZapfSatz.Neu("VORLAGE_OHNE_NAME"));
            if (!TwwZapfregelSchema.VORLAGENKATEGORIEN.Contains(kategorie, StringComparer.Ordinal))
                throw new TwwZapfregelException(ZapfSatz.Neu("VORLAGE_KATEGORIE", kategorie));
            // The Bezugsart must be a defined enum value. The quantity must be greater than zero
            // and finite, and NaN fails the greater-than test.
            if (!Enum.IsDefined(typeof(ZapfBezugsart), e.Bezugsart) || !(e.Bezugsmenge > 0d) || double.IsInfinity(e.Bezugsmenge))
                throw new TwwZapfregelException(ZapfSatz.Neu("VORLAGE_BEZUGSMENGE"));
            // The target sum is optional, but if it is set it must be greater than zero. A failure
            // is reported under the row-error code.
            if (e.ZielsummeKwh != null && !(e.ZielsummeKwh.Value > 0d))
                throw new TwwZapfregelException(ZapfSatz.Neu("VORLAGE_ZEILE_UNGUELTIG", bezeichner));
            if (e.Zeilen == null || e.Zeilen.Count == 0) throw new TwwZapfregelException(ZapfSatz.Neu("VORLAGE_OHNE_ZEILE", bezeichner));
            // Each row needs begin ≥ 0, end > begin, end ≤ 24 and a finite count ≥ 0. For example,
            // 22–24 is accepted, while 23–1 is rejected because a row cannot wrap past midnight. A
            // count of zero is allowed.
            foreach (BedarfstagVorlagenzeile z in e.Zeilen)
                if (z == null || !(z.BeginnH >= 0d) || !(z.EndeH > z.BeginnH) || z.EndeH > 24d || !(z.Anzahl >= 0d) || double.IsInfinity(z.Anzahl))
                    throw new TwwZapfregelException(ZapfSatz.Neu("VORLAGE_ZEILE_UNGUELTIG", bezeichner));
            // The table check comes after the input checks, so invalid input is reported even when
            // the tables are missing.
            if (!TabellenVorhanden()) throw new TwwZapfregelException(ZapfSatz.Neu("ZAPFREGEL_OHNE_TABELLE", "Tab_TwwBedarfstagVorlage_STAMM"));

            using (DbVorgang vg = DataRepository.Vorgang())
            {
                // The current catalog version is read inside the transaction. The uniqueness
                // check, the rule lookups and the stored template all use that same version.
                string version = ZapfprofilCtrl.AktuelleKatalogversion(vg);
                if (string.IsNullOrWhiteSpace(version)) throw new TwwZapfregelException(ZapfSatz.Neu("ZAPFREGEL_OHNE_KATALOG"));

                // Bezeichner je Katalogversion eindeutig.
                if (Convert.ToInt64(vg.Skalar("SELECT COUNT(*) FROM \"Tab_TwwBedarfstagVorlage_STAMM\" WHERE \"Bezeichner\" = ? AND \"Katalogversion\" = ?",
                        new DbParam("@n", bezeichner), new DbParam("@v", version)), CultureInfo.InvariantCulture) > 0)
                    throw new TwwZapfregelException(ZapfSatz.Neu("VORLAGE_NAME_BELEGT", bezeichner));

                // Zeilen-Fremdschlüssel: jede Zapfregel muss in der Katalogversion vorhanden sein.
                foreach (BedarfstagVorlagenzeile z in e.Zeilen)
                    if (Convert.ToInt64(vg.Skalar("SELECT COUNT(*) FROM \"Tab_TwwZapfregel_STAMM\" WHERE \"ID\" = ? AND \"Katalogversion\" = ?",
                            new DbParam("@id", z.IdZapfregel), new DbParam("@v", version)), CultureInfo.InvariantCulture) == 0)
                        throw new TwwZapfregelException(ZapfSatz.Neu("VORLAGE_REGEL_FEHLT", z.IdZapfregel));

                // The catalog version is also written as Version, the enum is stored as a long,
                // and Ausgabe and Beleg are NULL. ReadOnly 0 keeps the template editable according
                // to AusZeile's ReadOnly flag.
                int id = vg.EinfuegenUndId(
                    "INSERT INTO \"Tab_TwwBedarfstagVorlage_STAMM\" (\"Bezeichner\", \"Katalogversion\", \"Kategorie\", " +
                    "\"Bezugsart\", \"Bezugsmenge\", \"Zielsumme_kWh\", \"Zielsumme_Quelle\", \"Quelle\", \"Ausgabe\", " +
                    "\"Version\", \"Herkunftsart\", \"Status\", \"Beleg\", \"ReadOnly\") " +
                    "VALUES (?, ?, ?, ?, ?, ?, ?, ?, NULL, ?, ?, ?, NULL, 0)",
                    new DbParam("@n", bezeichner), new DbParam("@v", version), new DbParam("@k", kategorie),
                    new DbParam("@ba", (long)e.Bezugsart), new DbParam("@bm", e.Bezugsmenge),
                    new DbParam("@z", e.ZielsummeKwh != null ? (object)e.ZielsummeKwh.Value : null),
                    new DbParam("@zq", string.IsNullOrWhiteSpace(e.ZielsummeQuelle) ? null : e.ZielsummeQuelle.Trim()),
                    new DbParam("@q", "Eigenkonstruktion"), new DbParam("@ver", version),
                    new DbParam("@h", "EIGENKONSTRUKTION"), new DbParam("@s", "EIGEN"));

                // Rows are numbered 1..n in the order of the draft list, which becomes the
                // Reihenfolge that AusZeile and AlsKonstruktorzeilen sort by.
                int reihe = 0;
                foreach (BedarfstagVorlagenzeile z in e.Zeilen)
                    vg.Ausfuehren(
                        "INSERT INTO \"Tab_TwwBedarfstagVorlagenzeile_STAMM\" (\"ID_Vorlage\", \"Reihenfolge\", \"Beginn_h\", " +
                        "\"Ende_h\", \"ID_Zapfregel\", \"Anzahl\", \"Verbraucher\") VALUES (?, ?, ?, ?, ?, ?, ?)",
                        new DbParam("@id", id), new DbParam("@r", ++reihe), new DbParam("@b", z.BeginnH),
                        new DbParam("@e", z.EndeH), new DbParam("@regel", z.IdZapfregel), new DbParam("@a", z.Anzahl),
                        new DbParam("@vb", string.IsNullOrWhiteSpace(z.Verbraucher) ? null : z.Verbraucher.Trim()));

                // The new template ID is returned only after the header and every row have been
                // committed together.
                vg.Commit();
                return id;
            }
        }

        // ---------------------------------------------------------------- Mapping

        private static int Rang(string kategorie)
        {
            // Returns the category's position in the schema list, or int.MaxValue for a null or
            // unknown category so that it sorts last.
            int i = TwwZapfregelSchema.VORLAGENKATEGORIEN.ToList().IndexOf(kategorie ?? "");
            return i >= 0 ? i : int.MaxValue;
        }

        /// <summary>
        /// Returns null for a null or DBNull cell and otherwise converts the value with the
        /// invariant culture.
        /// </summary>
        private static string TextOderNull(DataRow r, string spalte) =>
            r[spalte] == null || r[spalte] == DBNull.Value ? null
            : Convert.ToString(r[spalte], CultureInfo.InvariantCulture);

        private static BedarfstagVorlage AusZeile(DataRow r)
        {
            // Runs one extra query per template to load its rows. The inner join leaves out any
            // row whose ID_Zapfregel has no matching rule row, and Regel carries the rule's
            // Bezeichner.
            int id = Convert.ToInt32(r["ID"], CultureInfo.InvariantCulture);
            DataTable z = DataRepository.GetDataTable(
                "SELECT z.\"Reihenfolge\", z.\"Beginn_h\", z.\"Ende_h\", z.\"ID_Zapfregel\", g.\"Bezeichner\" AS \"Regel\", " +
                "z.\"Anzahl\", z.\"Verbraucher\" FROM \"Tab_TwwBedarfstagVorlagenzeile_STAMM\" z " +
                "JOIN \"Tab_TwwZapfregel_STAMM\" g ON g.\"ID\" = z.\"ID_Zapfregel\" " +
                "WHERE z.\"ID_Vorlage\" = ? ORDER BY z.\"Reihenfolge\", z.\"ID\"", new DbParam("@id", id));
            var zeilen = new List<BedarfstagVorlagenzeile>();
            if (z != null)
                foreach (DataRow zr in z.Rows) zeilen.Add(new BedarfstagVorlagenzeile(
                    Convert.ToInt32(zr["Reihenfolge"], CultureInfo.InvariantCulture),
                    Convert.ToDouble(zr["Beginn_h"], CultureInfo.InvariantCulture),
                    Convert.ToDouble(zr["Ende_h"], CultureInfo.InvariantCulture),
                    Convert.ToInt32(zr["ID_Zapfregel"], CultureInfo.InvariantCulture),
                    Convert.ToString(zr["Regel"], CultureInfo.InvariantCulture),
                    Convert.ToDouble(zr["Anzahl"], CultureInfo.InvariantCulture),
                    TextOderNull(zr, "Verbraucher")));

            // Zielsumme_kWh becomes null only for DBNull, and ReadOnly counts as true only when
            // the stored value is exactly 1.
            return new BedarfstagVorlage(id,
                Convert.ToString(r["Bezeichner"], CultureInfo.InvariantCulture),
                Convert.ToString(r["Katalogversion"], CultureInfo.InvariantCulture),
                Convert.ToString(r["Kategorie"], CultureInfo.InvariantCulture),
                (ZapfBezugsart)Convert.ToInt32(r["Bezugsart"], CultureInfo.InvariantCulture),
                Convert.ToDouble(r["Bezugsmenge"], CultureInfo.InvariantCulture),
                r["Zielsumme_kWh"] == DBNull.Value ? (double?)null : Convert.ToDouble(r["Zielsumme_kWh"], CultureInfo.InvariantCulture),
                TextOderNull(r, "Zielsumme_Quelle"), TextOderNull(r, "Quelle"), TextOderNull(r, "Herkunftsart"),
                TextOderNull(r, "Status"),
                Convert.ToInt64(r["ReadOnly"], CultureInfo.InvariantCulture) == 1L, zeilen.AsReadOnly());
        }
    }
}
