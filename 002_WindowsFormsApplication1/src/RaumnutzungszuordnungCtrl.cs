using SpeicherEngine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Zuordnungstabelle Tab_Raumnutzungszuordnung: schreibt gelernte
    /// Zeilen mit der Herkunft GELERNT, vergisst sie wieder und pflegt die
    /// Vorgaben der mehrdeutigen Codes.
    /// </summary>
    public sealed class RaumnutzungszuordnungCtrl
    {
        private const string Z = "\"Tab_Raumnutzungszuordnung\"";
        private const string H = "\"Herkunft\"";

        public static bool Bereit()
        {
            return RaumnutzungCtrl.Lesbar()
                && RaumnutzungszuordnungLernenSchema.Lesbar();
        }

        private static string NichtBereit() => string.Format(
            CultureInfo.CurrentCulture,
            WindowsFormsApplication1.MyResource.Resource.RNZ_MSG_NICHT_BEREIT,
            250.ToString(CultureInfo.InvariantCulture));

        // ------------------------------------------------------------ Normal

        /// <summary>
        /// Normalisiert einen Code: getrimmt, leer wird null, höchstens 80 Zeichen.
        /// </summary>
        public static string Normal(string schluessel)
        {
            string w = schluessel?.Trim();
            if (string.IsNullOrEmpty(w)) return null;
            // TrimEnd after cutting removes spaces that the cut exposed at the end, so the result
            // can be shorter than 80.
            return w.Length <= 80 ? w : w.Substring(0, 80).TrimEnd();
        }

        // ------------------------------------------------------------- Lernen

        public sealed record Lernzeile(string Art, string Schluessel, long IdProfil);

        /// <summary>
        /// Schreibt die gelernten Zeilen weg. Eine vorhandene Zeile wird nur
        /// neu zugeordnet, wenn sie selbst gelernt ist.
        /// </summary>
        public RaumnutzungCtrl.Ergebnis Lernen(IEnumerable<Lernzeile> zeilen)
        {
            if (!Bereit()) return RaumnutzungCtrl.Ergebnis.Fehler(NichtBereit());

            // Doppelte innerhalb des Auftrags fallen heraus, der letzte gewinnt.
            var klar = new List<Lernzeile>();
            foreach (var z in zeilen ?? Enumerable.Empty<Lernzeile>())
            {
                var s = Normal(z?.Schluessel);
                // Entries that are null or whose code trims to empty are skipped silently. An
                // unknown Art instead aborts the whole call before anything is written.
                if (z is null || s is null) continue;
                if (!RaumnutzungszuordnungLernenSchema.ARTEN.Contains(z.Art))
                    return RaumnutzungCtrl.Ergebnis.Fehler(string.Format(CultureInfo.CurrentCulture,
                        WindowsFormsApplication1.MyResource.Resource.RAUMNUTZUNG_MSG_ZUORDNUNG_ART, z.Art ?? ""));
                // Replace any earlier row with the same type and case-insensitive code, so the
                // last one wins. The lookup below uses COLLATE NOCASE, so two spellings would
                // otherwise hit the same row twice.
                klar.RemoveAll(x => x.Art == z.Art
                    && string.Equals(x.Schluessel, s, StringComparison.OrdinalIgnoreCase));
                klar.Add(z with { Schluessel = s });
            }
            // Nothing usable left means nothing to write, and that counts as success with no count
            // attached.
            if (klar.Count == 0) return RaumnutzungCtrl.Ergebnis.Gut;

            // Jede Zeile muss auf ein vorhandenes Profil zeigen.
            var bekannt = new HashSet<long>(
                new RaumnutzungCtrl().Profile(null).Select(p => p.Id));
            foreach (var z in klar)
            {
                if (!bekannt.Contains(z.IdProfil))
                    return RaumnutzungCtrl.Ergebnis.Fehler(string.Format(CultureInfo.CurrentCulture,
                        WindowsFormsApplication1.MyResource.Resource.RAUMNUTZUNG_MSG_PROFIL_FEHLT,
                        z.IdProfil.ToString(CultureInfo.InvariantCulture)));
            }

            int n = 0;
            using (var vorgang = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var z in klar)
                    {
                        // Only the oldest matching row is considered (lowest ID). Any further
                        // duplicates with the same type and code are left untouched.
                        var dt = vorgang.Lese(
                            "SELECT \"ID\", \"Herkunft\" FROM " + Z +
                            " WHERE \"Art\" = ? AND \"Schluessel\" = ? COLLATE NOCASE ORDER BY \"ID\" LIMIT 1",
                            new DbParam("@a", z.Art),
                            new DbParam("@s", z.Schluessel));
                        // A matching row from another origin counts as neither updated nor
                        // inserted, so n can be smaller than the number of distinct input lines.
                        if (dt is not null && dt.Rows.Count > 0)
                        {
                            // Zeilen anderer Herkunft bleiben unberührt.
                            if (Convert.ToString(dt.Rows[0][1], CultureInfo.InvariantCulture) == "GELERNT")
                                n += vorgang.Ausfuehren(
                                    "UPDATE " + Z + " SET \"ID_Profil\" = ? WHERE \"ID\" = ?",
                                    new DbParam("@p", z.IdProfil),
                                    new DbParam("@id", Convert.ToInt64(dt.Rows[0][0],
                                        CultureInfo.InvariantCulture)));
                        }
                        else
                        {
                            // New rows are always writable (ReadOnly 0) and marked GELERNT, so
                            // Vergessen can remove them later.
                            n += vorgang.Ausfuehren(
                                "INSERT INTO " + Z +
                                " (\"Art\", \"Schluessel\", \"ID_Profil\", \"ReadOnly\", " + H +
                                ") VALUES (?, ?, ?, 0, ?)",
                                new DbParam("@a", z.Art),
                                new DbParam("@s", z.Schluessel),
                                new DbParam("@p", z.IdProfil),
                                new DbParam("@h", "GELERNT"));
                        }
                    }
                    // Commit only runs after all lines went through. Any exception rolls back
                    // every line of this call, not just the failing one.
                    vorgang.Commit();
                }
                catch (Exception zuFangendes)
                {
                    vorgang.Rollback();
                    return RaumnutzungCtrl.Ergebnis.Fehler(zuFangendes.Message);
                }
            }
            // On success the Id slot carries the count of rows written, not a row id. For example,
            // two updates plus one insert give 3.
            return RaumnutzungCtrl.Ergebnis.MitId(n);
        }

        /// <summary>Die gelernten Zeilen, für die Zuordnungsübersicht.</summary>
        public List<RaumnutzungCtrl.Zuordnung> Gelernte()
        {
            if (!Bereit()) return new();
            return new RaumnutzungCtrl().Zuordnungen(null).Where(z => z.Gelernt).ToList();
        }

        /// <summary>
        /// Löscht eine gelernte Zeile. Das Lernen legt sie neu an, wenn der
        /// Code noch einmal geliefert wird.
        /// </summary>
        public RaumnutzungCtrl.Ergebnis Vergessen(long id)
        {
            if (!Bereit()) return RaumnutzungCtrl.Ergebnis.Fehler(NichtBereit());
            // Nur gelernte Zeilen: die Vorgabe oder ein Eintrag wird nicht
            // verlernt, dafür gibt es ihre eigenen Pfade.
            var n = DataRepository.ExecuteNonQuery(
                "DELETE FROM " + Z + " WHERE \"ID\" = ? AND " + H + " = ?",
                new DbParam("@id", id), new DbParam("@h", "GELERNT"));
            // Zero rows means the id does not exist or belongs to a non-learned row. Both cases
            // get the same message.
            return n == 1
                ? RaumnutzungCtrl.Ergebnis.Gut
                : RaumnutzungCtrl.Ergebnis.Fehler(string.Format(CultureInfo.CurrentCulture,
                    WindowsFormsApplication1.MyResource.Resource.RNZ_MSG_NICHT_GELERNT,
                    id.ToString(CultureInfo.InvariantCulture)));
        }

        // ------------------------------------------------- Mehrdeutige Codes

        public sealed record Mehrdeutig(
            string Art, string Code,
            IReadOnlyList<string> Kandidaten,
            long? IdVoreinstellung,
            long? IdZeile);

        /// <summary>
        /// Die mehrdeutigen Codes mit ihrer Vorgabe, sofern eine nicht
        /// gelernte Zeile für sie besteht.
        /// </summary>
        public List<Mehrdeutig> Voreinstellungen()
        {
            // When not ready, every ambiguous code is still listed, just without a default or row
            // id.
            var zeilen = Bereit() ? new RaumnutzungCtrl().Zuordnungen(null) : new List<RaumnutzungCtrl.Zuordnung>();
            // Learned rows are excluded, so only a KATALOG or other non-learned row is reported as
            // the default. The first match in Zuordnungen order wins.
            RaumnutzungCtrl.Zuordnung Zeile(string art, string code) => zeilen.FirstOrDefault(
                z => z.Art == art && !z.Gelernt
                && string.Equals(z.Schluessel, code, StringComparison.OrdinalIgnoreCase));

            var ergebnis = new List<Mehrdeutig>();
            foreach (var (art, code, kandidaten) in MehrdeutigeCodes())
            {
                var z = Zeile(art, code);
                ergebnis.Add(new Mehrdeutig(art, code, kandidaten, z?.IdProfil, z?.Id));
            }
            return ergebnis;
        }

        /// <summary>Die Codes mit mehr als einem Kandidaten, HottCAD und gbXML, in Reihenfolge.</summary>
        internal static IEnumerable<(string Art, string Code, IReadOnlyList<string> Kandidaten)>
            MehrdeutigeCodes()
        {
            // HOTTCAD codes come first, then GBXML. Each group is sorted case-insensitively, which
            // keeps the list order stable across calls.
            foreach (var (code, kand) in Raumarttafel.KANDIDATEN.OrderBy(x => x.Key, StringComparer.OrdinalIgnoreCase))
                if (kand.Count > 1) yield return ("HOTTCAD_RAUMTYP", code, kand);
            foreach (var (code, kand) in GbxmlRaumtyptafel.KANDIDATEN_MEHRDEUTIG.OrderBy(x => x.Key, StringComparer.OrdinalIgnoreCase))
                if (kand.Count > 1) yield return ("GBXML_RAUMTYP", code, kand);
        }

        /// <summary>
        /// Ob ein Code der angegebenen Art mehr als einen Kandidaten hat.
        /// </summary>
        internal static bool IstMehrdeutig(string art, string code)
        {
            // This only trims and does not shorten to 80 characters. A longer code is looked up as
            // is.
            var schluessel = code?.Trim();
            if (string.IsNullOrEmpty(schluessel)) return false;
            if (art == "HOTTCAD_RAUMTYP")
                return Raumarttafel.KANDIDATEN.TryGetValue(schluessel, out var k) && k.Count > 1;
            return art == "GBXML_RAUMTYP" && GbxmlRaumtyptafel.Mehrdeutig(schluessel);
        }

        /// <summary>
        /// Setzt oder löscht die Vorgabe eines mehrdeutigen Codes. Sie wird
        /// als Zuordnung mit der Herkunft KATALOG geführt.
        /// </summary>
        public RaumnutzungCtrl.Ergebnis VoreinstellungSetzen(string art, string code, long? idProfil)
        {
            if (!Bereit()) return RaumnutzungCtrl.Ergebnis.Fehler(NichtBereit());
            var schluessel = Normal(code);
            // The check uses the normalized code, so a code cut at 80 characters must itself be a
            // known ambiguous key.
            if (!IstMehrdeutig(art, schluessel))
                return RaumnutzungCtrl.Ergebnis.Fehler(string.Format(CultureInfo.CurrentCulture,
                    WindowsFormsApplication1.MyResource.Resource.RNZ_MSG_NICHT_MEHRDEUTIG, code ?? ""));

            // Leeren: die Zeile weg, der Code ist wieder unvoreingestellt.
            if (idProfil is null)
            {
                // ReadOnly rows survive clearing. Learned rows for the same code are deleted too,
                // since Herkunft is not checked. The affected count is ignored, so clearing a code
                // with no default still succeeds.
                DataRepository.ExecuteNonQuery(
                    "DELETE FROM " + Z + " WHERE \"Art\" = ? AND \"Schluessel\" = ? COLLATE NOCASE AND \"ReadOnly\" = 0",
                    new DbParam("@a", art), new DbParam("@s", schluessel));
                return RaumnutzungCtrl.Ergebnis.Gut;
            }

            // ZuordnungSetzen creates or updates the row. Only afterwards is its origin
            // overwritten.
            var r = new RaumnutzungCtrl().ZuordnungSetzen(art, schluessel, idProfil);
            if (!r.Ok) return r;
            // Eine Voreinstellung ist keine gelernte Zeile.
            DataRepository.ExecuteNonQuery(
                "UPDATE " + Z + " SET " + H + " = ? WHERE \"ID\" = ?",
                new DbParam("@h", "KATALOG"), new DbParam("@id", r.Id));
            return r;
        }
    }
}
