using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Abweichungen eines Baugruppenvariante- oder Anschlussgeraete-Projektdatensatzes von seiner Stammzeile:
    /// &quot;von Normwerten abweichendes gespeichertes Feld&quot;. Der Vergleich geht über alle inhaltlich geteilten Spalten, ohne Rückschreibausschluss. Spalten und Tabellennamen
    /// speisen sich aus dem <see cref="Geraeteprofil"/>, dieser Code kennt das einzelne Gerät nicht.
    /// Der Bezug zum Katalog ist eine Zahl, unabhängig von den Namensschema-Ziffern. Entsteht aus einer Katalogzeile per Kopie, ist die Kopie &quot;mit Katalogwerten
    /// belegt&quot;, der Name bleibt davon unberührt. Der Showroom hält dafür keine eigene Abweichungsstruktur vor. Er gruppiert die Baugruppen nach ihrer Karte, also mit dem untergeordneten
    /// Spezifikationstyp, und übergibt jedem Datensatz einen &quot;unterscheidenden Ausschnitt&quot;: die untergeordnete Komponente plus die &quot;(BG)&quot;-Zeile mit High Current. Die anderen
    /// Bedingungen der Karte sorgen für die geteilten Schlüsselwerte, der Ausschnitt bleibt daher für genau einen Katalogeintrag, und der Zugehörige Katalogeintrag geht aus dem Bestand
    /// über die ID hervor. Abweicht die Anzahl je Baugruppe von der Katalogbaugruppe, ist die untergeordnete Komponente nichts als ein Sammelgriff, die anderen getrennten Kindereinträge
    /// würden dann durcheinander laufen; der Datensatz bekommt daher nur den Bezug auf die Baugruppe und gilt aus dem gleichen Grund als abweichend sobald seine Kindereinträge nicht
    /// uebereinstimmen.
    /// </summary>
    public static class GeraetekatalogabweichungCtrl
    {
        /// <summary>
        /// Die im Datensatz gespeicherten und zugleich im Katalog vorhandenen Spalten, in der Reihenfolge des Datenspeichers.
        /// Nur Spalten des Projekts kommen in Frage, die Geräte legen Felder erst bei Bedarf nach.
        /// </summary>
        public static IReadOnlyList<string> VerglicheneSpalten(Geraeteprofil profil)
        {
            if (profil == null) return Array.Empty<string>();
            return Gemeinsam(profil.Projekttabelle, profil.Stammtabelle,
                s => !Ausgeschlossen(s) && profil.Ausschluss?.Contains(s, StringComparer.OrdinalIgnoreCase) != true);
        }

        /// <summary>
        /// Die ID des Katalogeintrags, auf den ein Datensatz verweist. 0 wenn es keinen gibt.
        /// Ohne Spalte ID_Stamm ist es der erste Katalogeintrag mit dem Bezeichner des Datensatzes.
        /// Der Bezug geht über die Stammtabelle, die Projektkopie ist immer mit einem Katalogeintrag des gleichen Typs ausgeführt.
        /// </summary>
        public static int StammId(Geraeteprofil profil, int idKopie)
        {
            if (profil == null || idKopie <= 0) return 0;
            // Without both tables or the ID_Stamm column, the record counts as having no catalogue
            // reference.
            if (!DataRepository.TabelleVorhanden(profil.Projekttabelle)
                || !DataRepository.TabelleVorhanden(profil.Stammtabelle)) return 0;
            // Ohne ID_Stamm (die Ganglinien) ist der Katalogeintrag gleichen Bezeichners der Ursprung, wie beim Aufnehmen.
            bool mitBezug = DataRepository.SpalteVorhanden(profil.Projekttabelle, "ID_Stamm");
            // The join returns nothing when ID_Stamm points at a catalogue row that no longer
            // exists, so such a record also gets 0.
            var wert = DataRepository.ExecuteScalar(
                $"SELECT s.ID FROM \"{profil.Projekttabelle}\" k JOIN \"{profil.Stammtabelle}\" s ON "
                + (mitBezug ? "s.ID = k.ID_Stamm" : "s.Bezeichner = k.Bezeichner") + " WHERE k.ID = ? ORDER BY s.ID LIMIT 1",
                new DbParam("@id", idKopie));
            return (wert != null && wert != DBNull.Value)
                ? Convert.ToInt32(wert, System.Globalization.CultureInfo.InvariantCulture) : 0;
        }

        /// <summary>Weicht der Datensatz von seinem Katalogeintrag ab? Hat er keinen (oder fehlt der Katalogeintrag), ist er &quot;von Hand&quot;, keine Abweichung.</summary>
        public static Katalogabweichung AbweichungZumKatalog(Geraeteprofil profil, int idKopie)
        {
            var idStamm = StammId(profil, idKopie);
            // A record without a catalogue entry is never reported as deviating.
            if (idStamm <= 0) return Katalogabweichung.Keine;
            var kopie = Zeile(profil.Projekttabelle, idKopie);
            var stamm = Zeile(profil.Stammtabelle, idStamm);
            // If either row cannot be read, no deviation is reported.
            if (kopie == null || stamm == null) return Katalogabweichung.Keine;

            var felder = new List<Abweichungsfeld>();
            foreach (var spalte in VerglicheneSpalten(profil))
            {
                var norm = Norm(profil, spalte, stamm[spalte]);
                var gesp = Norm(profil, spalte, kopie[spalte]);
                if (WertGleich(norm, gesp)) continue;
                felder.Add(new Abweichungsfeld(profil.SchluesselZu(spalte), profil.AnzeigeZu(spalte)));
            }
            // Der unterscheidende Aufbau des Datensatzes kann vom Vergleich über die Spalten ausgeschlossen, aber für die Zuordnung zum Katalogeintrag geteilt sein.
            foreach (var kind in profil.Kinder ?? Array.Empty<Geraetekindprofil>())
                if (!KindGleich(kind, idStamm, idKopie))
                    felder.Add(new Abweichungsfeld(kind.Schluessel, kind.Anzeige?.Invoke() ?? kind.Schluessel));
            return felder.Count == 0 ? Katalogabweichung.Keine : new Katalogabweichung(felder);
        }

        /// <summary>
        /// Den Datensatz aus seinem Katalogeintrag erneuern. false, wenn es dort nichts zu zum Datensatz Passendes gibt (die Begleittabelle des Datenspeichers fehlt, oder Gleis/Bezeichner
        /// passen nicht). Eine vorhandene Kopie gilt als passender Bestand, deshalb gibt es am Gleis keine unbedingte Pflicht.
        /// Der Datensatz bekommt den Stand aus der Stammzeile, allerdings <b>jede gespeicherte Spalte und den unterscheidenden Aufbau ohne die Ausschlussspalte unangetastet</b>.
        /// </summary>
        public static bool AusKatalogErneuern(Geraeteprofil profil, int idKopie, int idProjekt)
        {
            if (profil == null || idKopie <= 0 || idProjekt <= 0) return false;
            var idStamm = StammId(profil, idKopie);
            if (idStamm <= 0) return false;
            var stamm = Zeile(profil.Stammtabelle, idStamm);
            if (stamm == null) return false;
            var spalten = VerglicheneSpalten(profil);
            // Alles oder nichts: Spalten und Kindschaften werden in einem Vorgang erneuert.
            using var vorgang = DataRepository.Vorgang();
            try
            {
                // The placeholders are positional, so this list must follow the SET column order,
                // then @id, then @proj. The names are only labels: @s000, @s001 and so on.
                var parameter = spalten.Select((s, i) => new DbParam("@s" + i.ToString("D3", System.Globalization.CultureInfo.InvariantCulture),
                        (object)(Norm(profil, s, stamm[s]) ?? DBNull.Value))).ToList();
                parameter.Add(new DbParam("@id", idKopie));
                parameter.Add(new DbParam("@proj", idProjekt));
                // With no shared columns the statement still needs a SET clause. "ID = ID" keeps
                // it valid, so the affected-row count still confirms that the copy exists in this
                // project.
                var einstellung = spalten.Count == 0 ? "ID = ID" : string.Join(", ", spalten.Select(s => $"\"{s}\" = ?"));
                // Any count other than one means the copy is not in this project. The update is
                // rolled back before any child rows are touched.
                if (vorgang.Ausfuehren(
                        $"UPDATE \"{profil.Projekttabelle}\" SET {einstellung} WHERE ID = ? AND ID_Projekt = ?",
                        parameter.ToArray()) != 1)
                {
                    // A failing rollback is swallowed so the caller still gets false.
                    try { vorgang.Rollback(); } catch { }
                    return false;
                }
                foreach (var kind in profil.Kinder ?? Array.Empty<Geraetekindprofil>())
                    KindErneuern(vorgang, kind, idStamm, idKopie, idProjekt);
                // Die Datensatzänderung zählt als Projektänderung; die festgelegten Merkmalswerte sehen sie im Vergleich.
                using (Vorgangsklammer.Setzen(vorgang))
                    MerkmalUebernahmeCtrl.MarkiereProjektGeaendert(idProjekt);
                vorgang.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // The exception is not rethrown. The caller only sees false, and the message goes
                // to the console.
                try { vorgang.Rollback(); } catch { }
                Console.WriteLine("Fehler beim Erneuern der Gerätekopie: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Eine passende, abweichungsfreie <b>Kopie</b> wiederverwenden statt eine neue anzulegen. 0, wenn es keine gibt. Passend: ID_Stamm und Projekt wie bei der Einrichtung,
        /// und <b>keine Abweichung zum Katalog</b> macht die &quot;Doppelklick, keine Frage&quot;-Treffer für Kopien kleiner als bei der Katalogzeile. Abweichende Kopien bleiben
        /// eigenständige Geräte, nichts wird verzweigt (anders als im Baugruppen-Showroom).
        /// </summary>
        public static int WiederverwendbareKopie(Geraeteprofil profil, int idStamm, int idProjekt, string bezeichner)
        {
            if (profil == null || idStamm <= 0 || idProjekt <= 0) return 0;
            if (!DataRepository.TabelleVorhanden(profil.Projekttabelle)) return 0;
            // Ohne Bezugsspalte gibt es keine Kopie mit Bezug.
            if (!DataRepository.SpalteVorhanden(profil.Projekttabelle, "ID_Stamm")) return 0;
            var t = DataRepository.GetDataTable(
                $"SELECT ID FROM \"{profil.Projekttabelle}\" WHERE ID_Projekt = ? AND ID_Stamm = ? ORDER BY ID",
                new DbParam("@proj", idProjekt), new DbParam("@stamm", idStamm));
            // A null result falls through to the search for a copy without a reference.
            if (t != null)
                foreach (DataRow r in t.Rows)
                {
                    var id = Convert.ToInt32(r[0], System.Globalization.CultureInfo.InvariantCulture);
                    // Copies are checked in ascending ID order, and the first one without a
                    // deviation is reused.
                    if (!AbweichungZumKatalog(profil, id).Weicht) return id;
                }
            // Findet sich keine Kopie mit Bezug, wird eine Kopie ohne Bezug auf dem Bezeichner gesucht.
            return Altkopie(profil.Projekttabelle, bezeichner, idProjekt);
        }

        /// <summary>
        /// Eine Kopie <b>ohne</b> Bezug zum Katalog auf dem Bezeichner, die kleinste ID. 0, wenn es keine gibt.
        /// </summary>
        public static int Altkopie(string projekttabelle, string bezeichner, int idProjekt)
        {
            if (string.IsNullOrEmpty(projekttabelle) || string.IsNullOrEmpty(bezeichner) || idProjekt <= 0) return 0;
            // MIN(ID) yields NULL when nothing matches, which becomes 0 below.
            var wert = DataRepository.ExecuteScalar(
                $"SELECT MIN(ID) FROM \"{projekttabelle}\" WHERE ID_Projekt = ? AND ID_Stamm IS NULL AND Bezeichner = ?",
                new DbParam("@proj", idProjekt), new DbParam("@bez", bezeichner));
            return (wert != null && wert != DBNull.Value)
                ? Convert.ToInt32(wert, System.Globalization.CultureInfo.InvariantCulture) : 0;
        }

        /// <summary>
        /// Wertevergleich am CSV/CAD-Rand: Text wird getrimmt verglichen, Zahlen nach dem Gestaltrahmenabgleich (<see cref="Katalogabweichung.Gleich"/>). DBNull und "" gelten beide als Leer.
        /// </summary>
        public static bool WertGleich(object a, object b)
        {
            a = Leer(a); b = Leer(b);
            // Two empty values are equal. An empty value never equals a non-empty one.
            if (a == null || b == null) return a == null && b == null;
            // Booleans count as numbers here, so true compares equal to 1.
            if (IstZahl(a) && IstZahl(b))
                return Katalogabweichung.Gleich(Convert.ToDouble(a, System.Globalization.CultureInfo.InvariantCulture),
                    Convert.ToDouble(b, System.Globalization.CultureInfo.InvariantCulture));
            // Everything else is compared as trimmed text, case-sensitive. An int 5 and the string
            // "5" are equal this way.
            return string.Equals(Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture)?.Trim(),
                Convert.ToString(b, System.Globalization.CultureInfo.InvariantCulture)?.Trim(), StringComparison.Ordinal);
        }

        /// <summary>Beide Spaltenlisten auf Überschneidung, mit dem vom Aufrufer vorgegebenen Ausschluss.</summary>
        internal static IReadOnlyList<string> Gemeinsam(string projekt, string stamm, Func<string, bool> filter)
        {
            if (!DataRepository.TabelleVorhanden(projekt) || !DataRepository.TabelleVorhanden(stamm)) return Array.Empty<string>();
            // WHERE 1 = 0 returns no rows, only the column schema.
            var pt = DataRepository.GetDataTable($"SELECT * FROM \"{projekt}\" WHERE 1 = 0");
            var st = DataRepository.GetDataTable($"SELECT * FROM \"{stamm}\" WHERE 1 = 0");
            if (pt == null || st == null) return Array.Empty<string>();
            // The result keeps the project table's column order. DataColumnCollection.Contains
            // ignores case.
            return pt.Columns.Cast<DataColumn>().Select(c => c.ColumnName)
                .Where(c => st.Columns.Contains(c) && filter(c)).ToList();
        }

        /// <summary>
        /// Exact names match case-insensitively through the set's comparer. Prefixes also exclude
        /// names such as "Erstellt_am" or "ID_Kostenstelle".
        /// </summary>
        private static bool Ausgeschlossen(string spalte)
            => AUSSCHLUSS.Contains(spalte) || AUSSCHLUSS_VORSILBEN.Any(v => spalte.StartsWith(v, StringComparison.OrdinalIgnoreCase));

        private static DataRow Zeile(string tabelle, int id)
        {
            var t = DataRepository.GetDataTable($"SELECT * FROM \"{tabelle}\" WHERE ID = ?", new DbParam("@id", id));
            return (t != null && t.Rows.Count > 0) ? t.Rows[0] : null;
        }

        /// <summary>Der fachlich zu vergleichende Wert: die normalisierte Katalogform, oder der Zellwert wie gelesen.</summary>
        private static object Norm(Geraeteprofil profil, string spalte, object wert)
        {
            // DBNull is turned into null before the profile's normalizer sees it.
            object roh = wert == DBNull.Value ? null : wert;
            // The normalizer's result goes through Leer, so a normalizer that returns blank text
            // yields empty.
            if (profil.Normieren != null) return Leer(profil.Normieren(spalte, roh));
            return roh;
        }

        private static object Leer(object w)
        {
            if (w == null || w == DBNull.Value) return null;
            // Whitespace-only text counts as empty.
            if (w is string s && s.Trim().Length == 0) return null;
            return w;
        }

        private static bool IstZahl(object w) => w is double || w is float || w is decimal
            || w is long || w is int || w is short || w is byte || w is bool;

        /// <summary>
        /// Die geteilten Spalten einer Kindertabelle: Ausschluss und der Bezug werden nicht verglichen.
        /// </summary>
        private static IReadOnlyList<string> Kindspalten(Geraetekindprofil kind) =>
            Gemeinsam(kind.Projekttabelle, kind.Stammtabelle, s =>
                !Ausgeschlossen(s) && !string.Equals(s, kind.Bezug, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// Die Zeilen einer Kindschaft als vergleichbare Schlüsselteile, in der Reihenfolge der Datenbank, wenn <paramref name="geordnet"/>, sonst sortiert.
        /// </summary>
        private static List<string> Kindzeilen(string tabelle, string bezug, int id,
            IReadOnlyList<string> spalten, bool geordnet)
        {
            // ORDER BY ID supplies the database order that ordered child tables are compared in.
            var t = DataRepository.GetDataTable($"SELECT * FROM \"{tabelle}\" WHERE \"{bezug}\" = ? ORDER BY ID",
                new DbParam("@id", id));
            if (t == null) return new List<string>();
            var liste = t.Rows.Cast<DataRow>()
                .Select(r => string.Join("\u001F", spalten.Select(s => Schluesselwert(r[s])))).ToList();
            // Unordered child tables are compared as sorted lists. Row order does not matter, but
            // duplicate rows still count.
            if (!geordnet) liste.Sort(StringComparer.Ordinal);
            return liste;
        }

        /// <summary>Ein Spaltenwert als Schlüsselbestandteil. Zahlen in Rundreiseform, Text getrimmt, Leeres als eigenes Zeichen.</summary>
        private static string Schluesselwert(object w)
        {
            w = Leer(w);
            // Null, DBNull and whitespace-only text all become this one marker.
            if (w == null) return "∅";
            // The round-trip format gives distinct doubles distinct keys. Booleans become 1 or 0,
            // so true and 1 give the same key.
            if (IstZahl(w)) return Convert.ToDouble(w, System.Globalization.CultureInfo.InvariantCulture).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
            return (Convert.ToString(w, System.Globalization.CultureInfo.InvariantCulture) ?? "").Trim();
        }

        /// <summary>Gleich, wenn der Kindaufbau des Datensatzes dem der Katalogbaugruppe (Komponente + Varianten und deren Kindereinträge) entspricht.</summary>
        private static bool KindGleich(Geraetekindprofil kind, int idStamm, int idKopie)
        {
            // A missing child table on either side counts as equal, so it never reports a
            // deviation.
            if (!DataRepository.TabelleVorhanden(kind.Projekttabelle) || !DataRepository.TabelleVorhanden(kind.Stammtabelle))
                return true;
            var spalten = Kindspalten(kind);
            // Both sides use the same column list, so their keys line up column by column.
            return Kindzeilen(kind.Stammtabelle, kind.Bezug, idStamm, spalten, kind.Geordnet)
                .SequenceEqual(Kindzeilen(kind.Projekttabelle, kind.Bezug, idKopie, spalten, kind.Geordnet), StringComparer.Ordinal);
        }

        /// <summary>
        /// Die Kindschaft auf den Stand des Katalogeintrags bringen: die vorhandenen Zeilen des Datensatzes weg, die Zeilen der Katalogbaugruppe neu angelegt.
        /// Fehlt eine der beiden Tabellen der Kindschaft, wird sie nicht angerührt.
        /// </summary>
        private static void KindErneuern(DbVorgang v, Geraetekindprofil kind, int idStamm, int idKopie, int idProjekt)
        {
            if (!DataRepository.TabelleVorhanden(kind.Projekttabelle) || !DataRepository.TabelleVorhanden(kind.Stammtabelle))
                return;
            var spalten = Kindspalten(kind);
            // ID_Projekt is filled only if the child table has it and it is not already among the
            // copied columns, so it is never listed twice.
            bool mitProjekt = DataRepository.SpalteVorhanden(kind.Projekttabelle, "ID_Projekt")
                && !spalten.Contains("ID_Projekt", StringComparer.OrdinalIgnoreCase);
            // The copy's child rows are deleted first. If the catalogue entry has no child rows,
            // the copy ends up with none too, which matches the catalogue.
            v.Ausfuehren($"DELETE FROM \"{kind.Projekttabelle}\" WHERE \"{kind.Bezug}\" = ?", new DbParam("@id", idKopie));
            var quell = v.Lese($"SELECT * FROM \"{kind.Stammtabelle}\" WHERE \"{kind.Bezug}\" = ? ORDER BY ID", new DbParam("@id", idStamm));
            if (quell == null || quell.Rows.Count == 0) return;
            // The next ID is read inside the transaction, after the delete. For example, MAX(ID)
            // 41 gives new rows 42, 43 and so on. An empty table starts at 1.
            var hoechste = v.Skalar($"SELECT MAX(ID) FROM \"{kind.Projekttabelle}\"");
            var naechste = (hoechste == null || hoechste == DBNull.Value
                ? 0 : Convert.ToInt32(hoechste, System.Globalization.CultureInfo.InvariantCulture)) + 1;
            // The column order must match the parameter order built per row: ID, reference,
            // optional ID_Projekt, then the shared columns.
            var spaltenListe = new List<string> { "ID", kind.Bezug };
            if (mitProjekt) spaltenListe.Add("ID_Projekt");
            spaltenListe.AddRange(spalten);
            var sql = $"INSERT INTO \"{kind.Projekttabelle}\" ({string.Join(", ", spaltenListe.Select(n => $"\"{n}\""))})"
                + $" VALUES ({string.Join(", ", spaltenListe.Select(_ => "?"))})";
            foreach (DataRow r in quell.Rows)
            {
                var parameter = new List<DbParam> { new DbParam("@kid", naechste++), new DbParam("@kbez", idKopie) };
                if (mitProjekt) parameter.Add(new DbParam("@kproj", idProjekt));
                parameter.AddRange(spalten.Select((s, i) =>
                    new DbParam("@k" + i.ToString("D3", System.Globalization.CultureInfo.InvariantCulture), r[s])));
                v.Ausfuehren(sql, parameter.ToArray());
            }
        }

        /// <summary>
        /// Ausgeschlossen von allen Stand-Vergleichen. Die ID ist die bezugsstützende Spalte, ID_Projekt und ID_Stamm sind die inhaltliche Zugehörigkeit,
        /// ReadOnly wird vom Projektmodul gesetzt, Bezeichner trennt Bezeichnerkopien und Stamm-Bezeichnung.
        /// </summary>
        public static readonly IReadOnlyCollection<string> AUSSCHLUSS = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "ID", "ID_Projekt", "ID_Stamm", "ReadOnly", "Bezeichner" };

        /// <summary>
        /// Vorsilben von Querschnittsspalten, die ebenfalls von allen Stand-Vergleichen ausgeschlossen sind.
        /// </summary>
        public static readonly IReadOnlyList<string> AUSSCHLUSS_VORSILBEN = new[] { "Katalog_", "ID_Kosten", "Zeitstempel", "Geaendert", "Erstellt", "Aenderung" };
    }

    /// <summary>
    /// Die Entscheidung aus dem Import-Konfliktdialog: wohin ein umbenannter Satz gebracht wird.
    /// </summary>
    public class KonfliktEntscheidung
    {
        public ImportPruefung Pruefung;
        public KonfliktAktion Aktion;
        public string NeuerName;
        /// <summary>
        /// Ziel einer gewählten Ersetzung. 0 ohne Wahl, sonst ein bei der Prüfung als ersetzbar bekannter Satz.
        /// </summary>
        public int ErsetzenId;
        /// <summary>Die ID des zu ersetzenden Satzes, oder 0 ohne gültige Ersetzung.</summary>
        public int ErsetzenZiel()
        {
            // Only a BezeichnungAlt finding can replace an existing record.
            if (Pruefung == null || Pruefung.Befund != ImportBefund.BezeichnungAlt) return 0;
            // An explicit choice is accepted only if the check listed it as replaceable. Otherwise
            // the result is 0.
            if (ErsetzenId > 0)
                return Pruefung.Ersetzbar.Exists(s => s.Id == ErsetzenId) ? ErsetzenId : 0;
            // Without an explicit choice, a target is taken automatically only when the assignment
            // is unambiguous and exactly one candidate exists.
            return (!Pruefung.ZuordnungUneindeutig && Pruefung.Ersetzbar.Count == 1) ? Pruefung.Ersetzbar[0].Id : 0;
        }
    }
}
