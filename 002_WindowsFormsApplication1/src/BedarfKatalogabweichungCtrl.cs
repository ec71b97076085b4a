using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Katalogabweichung anzeigen, prüfen und den Projektinhalt gezielt neu aus dem
    /// Katalog erzeugen. Die reinen Zahlenfunktionen liegen in Kern/Katalogabweichung;
    /// diese Klasse bindet SQL, Projekt- und Stammkopien.
    /// </summary>
    internal static class BedarfKatalogabweichungCtrl
    {
        /// <summary>Feindaten haben eine Typ-Vorlauf-Rücklauf-Struktur.</summary>
        internal static bool MitTemperatur(BedarfsArt art)
        {
            return art == BedarfsArt.Prozesswaerme || art == BedarfsArt.Kaelte;
        }

        /// <summary>Inhalt der Projektkopie.</summary>
        internal static Bedarfsinhalt Projektinhalt(BedarfsArt art, int idKopie, int idProjekt = 0)
        {
            if (idKopie <= 0)
                return null;
            string typProj = BedarfStammCtrl.ProjektTabellen(art).Item1;
            if (!DataRepository.TabelleVorhanden(typProj))
                return null;
            // With a project ID the copy must also belong to that project; without one, the ID
            // alone is enough.
            DataTable tab = idProjekt > 0
                ? DataRepository.GetDataTable("SELECT * FROM " + typProj + " WHERE ID = ? AND ID_Projekt = ?",
                    new DbParam("@id", idKopie), new DbParam("@proj", idProjekt))
                : DataRepository.GetDataTable("SELECT * FROM " + typProj + " WHERE ID = ?",
                    new DbParam("@id", idKopie));
            return tab != null && tab.Rows.Count > 0 ? Inhalt(tab.Rows[0], art) : null;
        }

        /// <summary>Katalogtyp der Projektkopie.</summary>
        internal static int StammId(BedarfsArt art, int idKopie)
        {
            if (idKopie <= 0)
                return 0;
            string typProj = BedarfStammCtrl.ProjektTabellen(art).Item1;
            string kopf = BedarfStammCtrl.KopfTabelle(art);
            if (!DataRepository.TabelleVorhanden(typProj) || !DataRepository.SpalteVorhanden(typProj, "ID_Stamm"))
                return 0;
            object wert = DataRepository.ExecuteScalar(
                "SELECT s.ID FROM " + typProj + " k JOIN " + kopf + " s ON s.ID = k.ID_Stamm WHERE k.ID = ?",
                new DbParam("@id", idKopie));
            // NULL or no row, such as a copy without a catalogue link, gives 0, which callers
            // treat as having no catalogue type.
            return wert != null && wert != System.DBNull.Value
                ? System.Convert.ToInt32(wert, CultureInfo.InvariantCulture) : 0;
        }

        /// <summary>Inhalt des verknüpften Katalogtyps.</summary>
        internal static Bedarfsinhalt Stamminhalt(BedarfsArt art, int idKopie)
        {
            int idStamm = StammId(art, idKopie);
            if (idStamm <= 0)
                return null;
            DataTable tab = DataRepository.GetDataTable(
                "SELECT * FROM " + BedarfStammCtrl.KopfTabelle(art) + " WHERE ID = ?",
                new DbParam("@id", idStamm));
            return tab != null && tab.Rows.Count > 0 ? Inhalt(tab.Rows[0], art) : null;
        }

        /// <summary>Ladeprofilfeinheiten gegenüber der Katalogvorlage.</summary>
        internal static System.Collections.Generic.IReadOnlyList<Abweichungsfeld> Ladeprofilabweichung(BedarfsArt art, int idKopie)
        {
            // Only electricity has a load profile; every other art type, and a database without
            // the load-profile schema, reports no load-profile deviations.
            if (art != BedarfsArt.Stromverbraucher || !LadeprofilCtrl.SchemaVorhanden())
                return System.Array.Empty<Abweichungsfeld>();
            int idStamm = StammId(art, idKopie);
            if (idStamm <= 0)
                return System.Array.Empty<Abweichungsfeld>();
            LadeprofilModel vorlage = LadeprofilCtrl.Laden(idStamm, true);
            LadeprofilModel ist = LadeprofilCtrl.Laden(idKopie, false);
            return Katalogabweichung.Ladeprofilfelder(vorlage, ist);
        }

        /// <summary>Katalogabweichung des Projektinhalts.</summary>
        internal static Katalogabweichung AbweichungZumKatalog(BedarfsArt art, int idKopie)
        {
            Bedarfsinhalt katalog = Stamminhalt(art, idKopie);
            // The project content is only read once a catalogue type has been found; either one
            // missing means no deviation is reported.
            Bedarfsinhalt projekt = katalog == null ? null : Projektinhalt(art, idKopie);
            if (katalog == null || projekt == null)
                return Katalogabweichung.Keine;

            Katalogabweichung basis = Katalogabweichung.Vergleichen(
                katalog, projekt, MitTemperatur(art), IstLadegruppe(art, idKopie));
            return basis.Mit(Ladeprofilabweichung(art, idKopie));
        }

        /// <summary>Handelt es sich um eine Ladegruppe (Elektrizität mit Ladeprofil)?</summary>
        internal static bool IstLadegruppe(BedarfsArt art, int idKopie)
        {
            return art == BedarfsArt.Stromverbraucher && LadeprofilCtrl.IstLadeprofil(idKopie, false);
        }

        /// <summary>Zuordnungs-IDs mit dieser Projektkopie.</summary>
        internal static System.Collections.Generic.IReadOnlyList<int> ZuordnungenDerKopie(
            BedarfsArt art, int idKopie, int idProjekt)
        {
            if (idKopie <= 0 || idProjekt <= 0)
                return System.Array.Empty<int>();
            (string, string, string, string) tabellen = BedarfStammCtrl.ProjektTabellen(art);
            string zuord = tabellen.Item3, bezug = tabellen.Item4;
            if (!DataRepository.TabelleVorhanden(zuord))
                return System.Array.Empty<int>();
            DataTable tab = DataRepository.GetDataTable(
                "SELECT ID FROM " + zuord + " WHERE " + bezug + " = ? AND ID_Projekt = ? ORDER BY ID",
                new DbParam("@kopie", idKopie), new DbParam("@proj", idProjekt));
            if (tab == null)
                return System.Array.Empty<int>();
            // NULL IDs are skipped; the result comes in ascending ID order.
            return tab.Rows.Cast<DataRow>()
                .Where(r => r[0] != System.DBNull.Value)
                .Select(r => System.Convert.ToInt32(r[0], CultureInfo.InvariantCulture))
                .ToList();
        }

        /// <summary>
        /// Schreibt den Rahmen-Inhalt in die Projektkopie. Mit abtrennen wird zuvor eine eigene
        /// Projektkopie abgetrennt und die angegebene Zuordnung auf sie umgehängt. Gibt die
        /// benutzte Kopie-ID zurück (0 = Fehler).
        /// </summary>
        internal static int InhaltSchreibenMitAbtrennung(BedarfsArt art, int idKopie, int idProjekt,
            int idZuordnung, bool abtrennen, Bedarfsinhalt inhalt, bool ladeprofilErneuern)
        {
            if (idKopie <= 0 || idProjekt <= 0)
                return 0;
            // With nothing to detach, write or renew, the call succeeds without a transaction and
            // returns the unchanged copy ID.
            if (!abtrennen && inhalt == null && !ladeprofilErneuern)
                return idKopie;

            // Vor der Transaktion lesen, damit ein Abbruch nichts bereits schreibt.
            int idStamm = ladeprofilErneuern ? StammId(art, idKopie) : 0;
            if (ladeprofilErneuern && idStamm <= 0)
                return 0;

            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    // The detached copy, its daily-type curves and the re-pointed assignment are
                    // all written through the same transaction, so a failure further on rolls back
                    // the new copy as well.
                    int idZiel = abtrennen ? KopieAbtrennen(v, art, idKopie, idProjekt, idZuordnung) : idKopie;
                    if (idZiel <= 0 || (inhalt != null && !Schreiben(v, art, idZiel, idProjekt, inhalt, false, false)))
                    {
                        try { v.Rollback(); } catch { }
                        return 0;
                    }
                    if (ladeprofilErneuern && art == BedarfsArt.Stromverbraucher && LadeprofilCtrl.SchemaVorhanden())
                    {
                        // Nur wenn eine Stammvorlage vorliegt, ersetzt sie das Ladeprofil der Kopie.
                        LadeprofilModel eingelesen = LadeprofilCtrl.Laden(idStamm, true);
                        if (eingelesen != null)
                            LadeprofilCtrl.AusStammKopieren(v, idStamm, idZiel);
                    }
                    // The project is marked as changed inside the same transaction, so the mark is
                    // committed or rolled back together with the data.
                    using (Vorgangsklammer.Halter h = Vorgangsklammer.Setzen(v))
                        MerkmalUebernahmeCtrl.MarkiereProjektGeaendert(idProjekt);
                    v.Commit();
                    return idZiel;
                }
                catch (System.Exception ex)
                {
                    try { v.Rollback(); } catch { }
                    System.Console.WriteLine("Fehler beim Abtrennen der Projektkopie: " + ex.Message);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Schreibt den Rahmen-Inhalt zurück in die Projektkopie. Ein Typwechsel ersetzt die
        /// Tagestypkurven der Kopie; mit mitTemperatur wird auch ein geänderter Vor-/Rücklauf
        /// übernommen.
        /// </summary>
        internal static bool ProjektinhaltSchreiben(BedarfsArt art, int idKopie, int idProjekt,
            Bedarfsinhalt inhalt, bool mitTemperatur = false)
        {
            if (inhalt == null || idKopie <= 0 || idProjekt <= 0)
                return false;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    // Flow and return are only written for art types that carry temperatures, even
                    // when mitTemperatur is passed for another type.
                    if (!Schreiben(v, art, idKopie, idProjekt, inhalt, mitTemperatur && MitTemperatur(art)))
                    {
                        try { v.Rollback(); } catch { }
                        return false;
                    }
                    using (Vorgangsklammer.Halter h = Vorgangsklammer.Setzen(v))
                        MerkmalUebernahmeCtrl.MarkiereProjektGeaendert(idProjekt);
                    v.Commit();
                    return true;
                }
                catch (System.Exception ex)
                {
                    try { v.Rollback(); } catch { }
                    System.Console.WriteLine("Fehler beim Schreiben der Projektkopie: " + ex.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Erzeugt den Projektinhalt aus dem verknüpften Katalogtyp neu; die Tagestypkurven
        /// werden dabei immer ersetzt. Bei Elektrizität wird das Ladeprofil aus der
        /// Stammvorlage übernommen, sofern eine vorliegt.
        /// </summary>
        internal static bool AusKatalogErneuern(BedarfsArt art, int idKopie, int idProjekt,
            bool nurLadeprofil = false)
        {
            if (idKopie <= 0 || idProjekt <= 0)
                return false;
            int idStamm = StammId(art, idKopie);
            Bedarfsinhalt inhalt = idStamm > 0 ? Stamminhalt(art, idKopie) : null;
            if (inhalt == null)
                return false;

            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    // With nurLadeprofil the header and curves stay untouched and only the load
                    // profile is taken over again from the catalogue template.
                    if (!nurLadeprofil
                        && !Schreiben(v, art, idKopie, idProjekt, inhalt, MitTemperatur(art), true))
                    {
                        try { v.Rollback(); } catch { }
                        return false;
                    }
                    if (art == BedarfsArt.Stromverbraucher && LadeprofilCtrl.SchemaVorhanden())
                    {
                        // The load profile is only replaced when a template can be loaded for the
                        // catalogue type; otherwise the copy keeps its own profile.
                        if (LadeprofilCtrl.Laden(idStamm, true) != null)
                            LadeprofilCtrl.AusStammKopieren(v, idStamm, idKopie);
                    }
                    using (Vorgangsklammer.Halter h = Vorgangsklammer.Setzen(v))
                        MerkmalUebernahmeCtrl.MarkiereProjektGeaendert(idProjekt);
                    v.Commit();
                    return true;
                }
                catch (System.Exception ex)
                {
                    try { v.Rollback(); } catch { }
                    System.Console.WriteLine("Fehler beim Erneuern der Projektkopie: " + ex.Message);
                    return false;
                }
            }
        }

        /// <summary>Jahressumme einer Zuordnung — von der Abtrennung bleibt sie unverändert.</summary>
        internal static double? ZuordnungSumme(BedarfsArt art, int idZuordnung, int idProjekt)
        {
            if (idZuordnung <= 0 || idProjekt <= 0)
                return null;
            string zuord = BedarfStammCtrl.ProjektTabellen(art).Item3;
            if (!DataRepository.TabelleVorhanden(zuord))
                return null;
            object wert = DataRepository.ExecuteScalar(
                "SELECT Summe FROM " + zuord + " WHERE ID = ? AND ID_Projekt = ?",
                new DbParam("@z", idZuordnung), new DbParam("@proj", idProjekt));
            // A NULL sum gives null, so the caller cannot tell it apart from a missing assignment.
            return wert != null && wert != System.DBNull.Value
                ? System.Convert.ToDouble(wert, CultureInfo.InvariantCulture) : (double?)null;
        }

        /// <summary>
        /// Nimmt eine Abtrennung zurück: schwenkt die Zuordnung auf die ursprüngliche Kopie und
        /// entfernt die abgetrennte Kopie, sobald keine Zuordnung mehr auf sie verweist.
        /// </summary>
        internal static bool AbtrennungZuruecknehmen(BedarfsArt art, int idAlt, int idNeu,
            int idProjekt, int idZuordnung, double? summeAlt)
        {
            if (idAlt <= 0 || idNeu <= 0 || idAlt == idNeu || idProjekt <= 0)
                return false;
            (string, string, string, string) tabellen = BedarfStammCtrl.ProjektTabellen(art);
            string zuord = tabellen.Item3, bezug = tabellen.Item4;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    if (idZuordnung > 0 && DataRepository.TabelleVorhanden(zuord))
                    {
                        // Zuordnung (und gegebenenfalls Summe) nur zurücknehmen, wenn sie noch
                        // auf die abgetrennte Kopie zeigt.
                        if (summeAlt != null)
                            v.Ausfuehren("UPDATE " + zuord + " SET " + bezug + " = ?, Summe = ? "
                                + "WHERE ID = ? AND ID_Projekt = ? AND " + bezug + " = ?",
                                new DbParam("@alt", idAlt), new DbParam("@summe", summeAlt.Value),
                                new DbParam("@z", idZuordnung), new DbParam("@proj", idProjekt),
                                new DbParam("@neu", idNeu));
                        else
                            v.Ausfuehren("UPDATE " + zuord + " SET " + bezug + " = ? "
                                + "WHERE ID = ? AND ID_Projekt = ? AND " + bezug + " = ?",
                                new DbParam("@alt", idAlt), new DbParam("@z", idZuordnung),
                                new DbParam("@proj", idProjekt), new DbParam("@neu", idNeu));
                    }
                    // The count runs after the optional re-pointing, so it sees the state this
                    // transaction just wrote; the abandoned copy is deleted only when no
                    // assignment of the project still refers to it. A missing assignment table
                    // counts as zero and so also deletes the copy.
                    object anzahl = DataRepository.TabelleVorhanden(zuord)
                        ? v.Skalar("SELECT COUNT(*) FROM " + zuord + " WHERE " + bezug + " = ? AND ID_Projekt = ?",
                            new DbParam("@neu", idNeu), new DbParam("@proj", idProjekt)) : 0;
                    if (anzahl == null)
                        anzahl = 0;
                    if (System.Convert.ToInt64(anzahl, CultureInfo.InvariantCulture) == 0)
                        BedarfStammCtrl.KopieLoeschen(v, art, idNeu, idProjekt);
                    v.Commit();
                    return true;
                }
                catch (System.Exception ex)
                {
                    try { v.Rollback(); } catch { }
                    System.Console.WriteLine("Fehler beim Zurücknehmen der Abtrennung: " + ex.Message);
                    return false;
                }
            }
        }

        // ===================================================================================
        // Abtrennen
        // ===================================================================================

        /// <summary>
        /// Kopiert die Projektkopie mit allen Spalten außer der ID und mit den Tagestypkurven
        /// in eine neue Kopie und hängt die Zuordnung um. Jahressumme und Stammdaten der
        /// Zuordnung bleiben unverändert.
        /// </summary>
        private static int KopieAbtrennen(DbVorgang v, BedarfsArt art, int idKopie, int idProjekt, int idZuordnung)
        {
            (string typProj, string typTag, string zuord, string bezug) = BedarfStammCtrl.ProjektTabellen(art);
            DataTable quelle = v.Lese(
                "SELECT * FROM " + typProj + " WHERE ID = ? AND ID_Projekt = ?",
                new DbParam("@id", idKopie), new DbParam("@proj", idProjekt));
            // Exactly one matching row is required; zero rows, or a copy belonging to another
            // project, ends the detachment with 0.
            if (quelle == null || quelle.Rows.Count != 1)
                return 0;
            DataRow datensatz = quelle.Rows[0];
            // Every column except ID is taken over, including ID_Stamm and ID_Projekt, so the
            // detached copy keeps pointing at the same catalogue type and project.
            var felder = quelle.Columns.Cast<DataColumn>().Select(c => c.ColumnName)
                .Where(c => !string.Equals(c, "ID", System.StringComparison.OrdinalIgnoreCase)).ToList();
            int idNeu = v.EinfuegenUndId(
                "INSERT INTO " + typProj + " (" + string.Join(", ", felder.Select(c => "\"" + c + "\""))
                + ") VALUES (" + string.Join(", ", felder.Select(_ => "?")) + ")",
                felder.Select((c, i) => new DbParam("@k" + i.ToString("D3", CultureInfo.InvariantCulture), datensatz[c]))
                    .ToArray());
            if (idNeu <= 0)
                return 0;
            // Die Tagestypkurven werden mit neuer ID auf die neue Kopie umgeschrieben.
            if (DataRepository.TabelleVorhanden(typTag))
            {
                DataTable kurven = v.Lese(
                    "SELECT * FROM " + typTag + " WHERE " + bezug + " = ? AND ID_Projekt = ? ORDER BY ID",
                    new DbParam("@id", idKopie), new DbParam("@proj", idProjekt));
                if (kurven != null && kurven.Rows.Count > 0)
                {
                    // New curve IDs continue after the current table maximum and are handed out
                    // one per row in ascending order; with a maximum of 41 and three curves they
                    // become 42, 43 and 44.
                    object wertTag = v.Skalar("SELECT MAX(ID) FROM " + typTag);
                    int idTag = (wertTag == null || wertTag == System.DBNull.Value
                        ? 0 : System.Convert.ToInt32(wertTag, CultureInfo.InvariantCulture)) + 1;
                    var kFelder = kurven.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
                    string sql = "INSERT INTO " + typTag + " (" + string.Join(", ", kFelder.Select(c => "\"" + c + "\""))
                        + ") VALUES (" + string.Join(", ", kFelder.Select(_ => "?")) + ")";
                    foreach (DataRow kurve in kurven.Rows)
                    {
                        int neueTypId = idTag++;
                        v.Ausfuehren(sql, kFelder.Select((c, i) => new DbParam(
                            "@t" + i.ToString("D3", CultureInfo.InvariantCulture),
                            string.Equals(c, "ID", System.StringComparison.OrdinalIgnoreCase) ? (object)neueTypId
                            : string.Equals(c, bezug, System.StringComparison.OrdinalIgnoreCase) ? (object)idNeu
                            : kurve[c])).ToArray());
                    }
                }
            }
            if (art == BedarfsArt.Stromverbraucher && LadeprofilCtrl.SchemaVorhanden())
                LadeprofilCtrl.ProjektKopieren(v, idKopie, idNeu);
            // The assignment is only moved while it still refers to the source copy; an assignment
            // ID of 0 detaches a copy without re-pointing anything.
            if (idZuordnung > 0 && DataRepository.TabelleVorhanden(zuord))
                v.Ausfuehren(
                    "UPDATE " + zuord + " SET " + bezug + " = ? WHERE ID = ? AND ID_Projekt = ? AND " + bezug + " = ?",
                    new DbParam("@neu", idNeu), new DbParam("@z", idZuordnung),
                    new DbParam("@proj", idProjekt), new DbParam("@alt", idKopie));
            return idNeu;
        }

        // ===================================================================================
        // Schreiben
        // ===================================================================================

        private static bool Schreiben(DbVorgang v, BedarfsArt art, int idKopie, int idProjekt,
            Bedarfsinhalt inhalt, bool mitTemperatur, bool typprofilImmer = false)
        {
            (string typProj, string typTag, string _, string bezug) = BedarfStammCtrl.ProjektTabellen(art);
            // The old type name is read before the update, because afterwards the row already
            // holds the new name and a type change could no longer be detected.
            object wertAlt = v.Skalar(
                "SELECT Typ FROM " + typProj + " WHERE ID = ? AND ID_Projekt = ?",
                new DbParam("@id", idKopie), new DbParam("@proj", idProjekt));
            int anzahl = System.Convert.ToInt32(v.Skalar(
                "SELECT COUNT(*) FROM " + typProj + " WHERE ID = ? AND ID_Projekt = ?",
                new DbParam("@id", idKopie), new DbParam("@proj", idProjekt)), CultureInfo.InvariantCulture);
            // Without exactly one row for this ID and project nothing is written, so a copy from
            // another project is never changed.
            if (anzahl != 1)
                return false;

            string typname = (inhalt.Typ ?? "").Trim();
            var setzen = new System.Collections.Generic.List<string> { "Typ = ?", "Beschreibung = ?" };
            var param = new System.Collections.Generic.List<DbParam>
            {
                new DbParam("@typ", typname.Length > 0 ? (object)typname : System.DBNull.Value),
                new DbParam("@beschr", string.IsNullOrEmpty(inhalt.Beschreibung) ? System.DBNull.Value : (object)inhalt.Beschreibung)
            };
            for (int i = 0; i < 12; i++)
            {
                setzen.Add("Monat_" + (i + 1).ToString(CultureInfo.InvariantCulture) + " = ?");
                // A missing or shorter month array writes NULL for the remaining months; with five
                // values, months 6 to 12 become NULL.
                double? wert = inhalt.Monat != null && i < inhalt.Monat.Length ? inhalt.Monat[i] : (double?)null;
                param.Add(new DbParam("@m" + (i + 1).ToString("D2", CultureInfo.InvariantCulture),
                    wert.HasValue ? (object)wert.Value : System.DBNull.Value));
            }
            // Flow and return are only written when asked for and both columns exist; otherwise
            // the copy keeps its stored temperatures.
            if (mitTemperatur && DataRepository.SpalteVorhanden(typProj, "Vorlauf")
                && DataRepository.SpalteVorhanden(typProj, "Ruecklauf"))
            {
                setzen.Add("Vorlauf = ?");
                setzen.Add("Ruecklauf = ?");
                param.Add(new DbParam("@vl", inhalt.Vorlauf.HasValue ? (object)inhalt.Vorlauf.Value : System.DBNull.Value));
                param.Add(new DbParam("@rl", inhalt.Ruecklauf.HasValue ? (object)inhalt.Ruecklauf.Value : System.DBNull.Value));
            }
            param.Add(new DbParam("@id", idKopie));
            param.Add(new DbParam("@proj", idProjekt));
            // The update must touch exactly one row; any other count reports failure, and the
            // callers then roll back.
            if (v.Ausfuehren("UPDATE " + typProj + " SET " + string.Join(", ", setzen)
                + " WHERE ID = ? AND ID_Projekt = ?", param.ToArray()) != 1)
                return false;
            // Bei einem Typwechsel (oder wenn verlangt immer) werden die Tagestypkurven
            // aus dem Typkatalog neu angelegt.
            string alt = wertAlt == null || wertAlt == System.DBNull.Value
                ? "" : System.Convert.ToString(wertAlt, CultureInfo.InvariantCulture).Trim();
            if ((typprofilImmer || !string.Equals(alt, typname, System.StringComparison.Ordinal))
                && DataRepository.TabelleVorhanden(typTag))
                TypprofilErsetzen(v, art, typTag, bezug, idKopie, idProjekt, typname);
            return true;
        }

        /// <summary>
        /// Löscht die Tagestypkurven der Projektkopie und legt sie neu aus dem Typkatalog an.
        /// Ohne Typname oder ohne Katalogeintrag bleiben sie gelöscht.
        /// </summary>
        private static void TypprofilErsetzen(DbVorgang v, BedarfsArt art, string typTag,
            string bezug, int idKopie, int idProjekt, string typname)
        {
            // The old curves are deleted first and unconditionally; every early return below
            // leaves the copy with no curves.
            v.Ausfuehren("DELETE FROM " + typTag + " WHERE " + bezug + " = ? AND ID_Projekt = ?",
                new DbParam("@id", idKopie), new DbParam("@proj", idProjekt));
            if (string.IsNullOrEmpty(typname))
                return;
            (string katalog, string nameKat) = BedarfStammCtrl.TypKatalog(art);
            if (!DataRepository.TabelleVorhanden(katalog))
                return;
            DataTable quelle = v.Lese("SELECT * FROM " + katalog + " WHERE " + nameKat + " = ?",
                new DbParam("@typ", typname));
            if (quelle == null || quelle.Rows.Count == 0)
                return;
            System.Collections.Generic.HashSet<string> zielspalten = new System.Collections.Generic.HashSet<string>(
                v.Lese("SELECT * FROM " + typTag + " WHERE 1 = 0").Columns.Cast<DataColumn>().Select(c => c.ColumnName),
                System.StringComparer.OrdinalIgnoreCase);
            // Übernommen werden nur numerisch benannte Spalten, die auch in der Zieltabelle vorkommen.
            var spalten = quelle.Columns.Cast<DataColumn>().Select(c => c.ColumnName)
                .Where(c => int.TryParse(c, out _) && zielspalten.Contains(c)).ToList();
            bool mitBeschreibung = zielspalten.Contains("Beschreibung") && quelle.Columns.Contains("Beschreibung");
            // IDs are allocated from MAX(ID)+1 within the open transaction, one per catalogue row.
            object wertTag = v.Skalar("SELECT MAX(ID) FROM " + typTag);
            int idTag = (wertTag == null || wertTag == System.DBNull.Value
                ? 0 : System.Convert.ToInt32(wertTag, CultureInfo.InvariantCulture)) + 1;
            foreach (DataRow zeile in quelle.Rows)
            {
                var felder = new System.Collections.Generic.List<string> { "ID", bezug, "ID_Projekt", "Typname" };
                var param = new System.Collections.Generic.List<DbParam>
                    { new DbParam("@tid", idTag++), new DbParam("@tbez", idKopie),
                      new DbParam("@tproj", idProjekt), new DbParam("@tname", typname) };
                if (mitBeschreibung)
                {
                    felder.Add("Beschreibung");
                    param.Add(new DbParam("@tbesch", zeile["Beschreibung"]));
                }
                int z = 0;
                foreach (string spalte in spalten)
                {
                    felder.Add("[" + spalte + "]");
                    param.Add(new DbParam("@z" + (z++).ToString("D3", CultureInfo.InvariantCulture), zeile[spalte]));
                }
                v.Ausfuehren("INSERT INTO " + typTag + " (" + string.Join(", ", felder) + ") VALUES ("
                    + string.Join(", ", felder.Select(_ => "?")) + ")", param.ToArray());
            }
        }

        // ===================================================================================
        // Hilfen
        // ===================================================================================

        private static Bedarfsinhalt Inhalt(DataRow r, BedarfsArt art)
        {
            Bedarfsinhalt inhalt = new Bedarfsinhalt { Typ = Text(r, "Typ"), Beschreibung = Text(r, "Beschreibung") };
            for (int i = 0; i < 12; i++)
                inhalt.Monat[i] = Zahl(r, "Monat_" + (i + 1).ToString(CultureInfo.InvariantCulture));
            if (MitTemperatur(art))
            {
                inhalt.Vorlauf = Zahl(r, "Vorlauf");
                inhalt.Ruecklauf = Zahl(r, "Ruecklauf");
            }
            return inhalt;
        }

        private static string Text(DataRow r, string spalte)
        {
            // A missing column or a NULL value yields an empty string instead of null.
            return r.Table.Columns.Contains(spalte) && r[spalte] != System.DBNull.Value
                ? System.Convert.ToString(r[spalte], CultureInfo.InvariantCulture) ?? "" : "";
        }

        private static double? Zahl(DataRow r, string spalte)
        {
            // A missing column or a NULL value yields null, which keeps "no value" distinct from
            // 0.
            return r.Table.Columns.Contains(spalte) && r[spalte] != System.DBNull.Value
                ? System.Convert.ToDouble(r[spalte], CultureInfo.InvariantCulture) : (double?)null;
        }
    }
}
