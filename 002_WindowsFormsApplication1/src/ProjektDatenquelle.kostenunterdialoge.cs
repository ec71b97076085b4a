/*
 * Supplies the callbacks that the cost management dialog and its sub-dialogs call, either for
 * templates (project id 0) or for one project. KostenverwaltungErgaenzen puts editor, write-back,
 * factor catalog and transfer entries into the caller's dictionary. The editor reads a position
 * row each time it opens, and PositionSchreiben writes the result back, resolving project names to
 * a factor StammID through KostenfaktorStamm. UebernahmeGaben builds closures over the chosen
 * project, plant and component, which the transfer dialog calls for lists, preview and copying.
 * NutzungsdauernWiederherstellen copies useful-life rows from a delivery package database into the
 * current database in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Kosten;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Unterdialoge der Kostenverwaltung (<see cref="KostenKomponenteDialog"/>), für die Vorlagen
    /// wie für ein Projekt: der Positionseditor (<see cref="VorlagenPositionDialog"/>: Bezeichnung,
    /// Kostenart, Erlös, Wiederholperiode), der Katalog der Kostenfaktoren
    /// (<see cref="KostenfaktorKatalogDialog"/>) und im Projekt die Übernahme aus einer Vorlage oder
    /// einer Anlage eines anderen Projekts (<see cref="VorlagenUebernahmeDialog"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Kostenarten nach VDI 2067 mit ihrer Kennung (Stelle + 1); Rückfall ist betriebsgebunden (3).</summary>
        private static readonly (string Schluessel, string Text)[] KOSTENARTEN =
        {
            ("KAPITALGEBUNDEN", "kapitalgebunden"), ("BEDARFSGEBUNDEN", "bedarfsgebunden"),
            ("BETRIEBSGEBUNDEN", "betriebsgebunden"), ("SONSTIGE", "sonstige"),
        };

        /// <summary>Die Kennzeichen für Ersatz und Restwert: 1 ja (gespeichert 1), 2 nein (gespeichert 0); leer bleibt NULL.</summary>
        private static readonly (int Id, string Text)[] KENNZEICHEN = { (1, MyResource.Resource.ERK_JA), (2, MyResource.Resource.ERK_NEIN) };

        /// <summary>
        /// Hängt Editor (mit Positionsart, den Kennzeichen für Ersatz und Restwert und dem Empfehlungsbereich),
        /// Faktorkatalog und (im Projekt) die Übernahme an die Gaben der Kostenverwaltung;
        /// <paramref name="idProjekt"/> 0 heißt Vorlagen (<c>Tab_KostenVorlagePosition</c>), sonst
        /// Projektpositionen (<c>Tab_ProjektWerte</c>).
        /// </summary>
        private static void KostenverwaltungErgaenzen(IDictionary<string, object?> gaben, int idProjekt, Func<KostenKomponenteKontext?> kontext)
        {
            // Any id of 0 or below means template mode; this one flag picks both the table and
            // where the assessment period comes from.
            bool projekt = idProjekt > 0;
            string tabelle = projekt ? "Tab_ProjektWerte" : "Tab_KostenVorlagePosition";
            // The period is read once, when the entries are built, so the repeat-period
            // explanation in the editor uses the value from that moment, not a later change.
            int zeitraum = projekt ? Parameter(idProjekt).Betrachtungszeitraum : new WirtschaftlichkeitParameter().Betrachtungszeitraum;
            // The row is read fresh on every editor opening, so the dialog always starts from the
            // stored values.
            gaben[nameof(KostenKomponenteDialog.EditorGaben)] = (Func<KostenPositionZeile, IReadOnlyDictionary<string, object?>>)(zeile =>
            {
                // The table name is one of two fixed literals chosen above; only the id goes in as
                // a parameter.
                DataTable dt = DataRepository.GetDataTable("SELECT \"Kostenart\", \"IstErloes\", \"Wiederholperiode\", \"ErsatzFuehren\", \"RestwertAnsetzen\", \"EmpfehlungVon\", \"EmpfehlungBis\" "
                    + "FROM \"" + tabelle + "\" WHERE \"ID\" = ?", new DbParam("?", zeile.Id));
                // r stays null for a missing row; every read below checks for that, so the editor
                // still opens, using defaults.
                DataRow? r = dt.Rows.Count > 0 ? dt.Rows[0] : null;
                // Turns the stored key into a 1-based id: "bedarfsgebunden" becomes
                // "BEDARFSGEBUNDEN", is found at index 1 and gives id 2. An unknown key, or a
                // missing row (compared as ""), gives -1 + 1 = 0, which is later shown as no
                // selection.
                int art = Array.FindIndex(KOSTENARTEN, k => k.Schluessel == (r == null ? "" : Text(r[0]).ToUpperInvariant())) + 1;
                // Maps a stored flag to the dialog choice: NULL stays null, a nonzero value
                // becomes 1 (yes) and 0 becomes 2 (no), matching KENNZEICHEN. PositionSchreiben
                // reverses this mapping.
                int? Kennzeichen(int spalte) => r == null || r[spalte] == DBNull.Value ? null : Ganz(r[spalte]) != 0 ? 1 : 2;
                // A missing or non-positive repeat period opens as 1, which means every year.
                var editor = new Dictionary<string, object?>
                {
                    [nameof(VorlagenPositionDialog.Kostenarten)] = KOSTENARTEN.Select((k, i) => (i + 1, k.Text)).ToList(),
                    [nameof(VorlagenPositionDialog.Bezeichnung)] = zeile.Bezeichnung,
                    [nameof(VorlagenPositionDialog.KostenartId)] = art > 0 ? art : (int?)null,
                    [nameof(VorlagenPositionDialog.IstErloes)] = r != null && Ganz(r[1]) != 0,
                    [nameof(VorlagenPositionDialog.MitWiederholperiode)] = true,
                    [nameof(VorlagenPositionDialog.Wiederholperiode)] = r != null && Ganz(r[2]) > 0 ? Ganz(r[2]) : 1,
                    [nameof(VorlagenPositionDialog.WiederholperiodeHerleitung)] = (Func<int?, string>)(n => WiederholperiodeHerleitung(n, zeitraum)),
                    [nameof(VorlagenPositionDialog.MitKennzeichen)] = true,
                    [nameof(VorlagenPositionDialog.Kennzeichen)] = KENNZEICHEN.ToList(),
                    [nameof(VorlagenPositionDialog.ErsatzAuswahl)] = Kennzeichen(3),
                    [nameof(VorlagenPositionDialog.RestwertAuswahl)] = Kennzeichen(4),
                    [nameof(VorlagenPositionDialog.InfoKennzeichen)] = MyResource.Resource.ERK_INFO,
                    [nameof(VorlagenPositionDialog.EmpfehlungVon)] = r == null ? null : Zahl(r[5]),
                    [nameof(VorlagenPositionDialog.EmpfehlungBis)] = r == null ? null : Zahl(r[6]),
                };
                // Adds the position-type entries to the same dictionary before it is returned, so
                // the dialog receives everything in one set.
                PositionsartenErgaenzen(editor, tabelle, zeile.Id);
                return editor;
            });
            // The project flag is passed on, so template rows and project rows go through
            // different write paths.
            gaben[nameof(KostenKomponenteDialog.EditorFertig)] = (Action<KostenPositionZeile, VorlagenPositionErgebnis>)((zeile, e) =>
                PositionSchreiben(projekt, zeile.Id, e));
            // A new catalog dictionary is built on every call, so its closures carry no state from
            // an earlier opening.
            gaben[nameof(KostenKomponenteDialog.KatalogGaben)] = (Func<IReadOnlyDictionary<string, object?>>)KostenfaktorGaben;
            // kontext is called only when the transfer dialog opens, so it uses the selection
            // current at that time.
            gaben[nameof(KostenKomponenteDialog.UebernahmeGaben)] = (Func<IReadOnlyDictionary<string, object?>>)(() => UebernahmeGaben(idProjekt, kontext()));
        }

        /// <summary>
        /// Die Herleitung einer Wiederholperiode im Betrachtungszeitraum: in welchen Jahren die Position
        /// zahlt (Startjahr, dann alle n Jahre) und welcher Anteil des Jahresbetrags im Mittel je Jahr anfällt.
        /// </summary>
        internal static string WiederholperiodeHerleitung(int? periode, int zeitraum)
        {
            // A missing period, a period below 1 or a period of 0 or fewer years gives an empty
            // text.
            if (periode is not int n || n < 1 || zeitraum < 1) return "";
            if (n == 1) return string.Format(CultureInfo.CurrentCulture, "Im Betrachtungszeitraum von {0} Jahren zahlt sie jedes Jahr.", zeitraum);
            // Payment years are the 0-based years divisible by n, shifted to 1-based. For n = 3
            // over 10 years, j = 0, 3, 6, 9 gives years 1, 4, 7, 10.
            var jahre = Enumerable.Range(0, zeitraum).Where(j => j % n == 0).Select(j => j + 1).ToList();
            // Up to four years are listed in full. For longer lists the first three, an ellipsis
            // and the last year are shown; n = 2 over 20 years gives "1, 3, 5, …, 19".
            string liste = jahre.Count <= 4 ? string.Join(", ", jahre) : string.Join(", ", jahre.Take(3)) + ", …, " + jahre[^1];
            // The count comes from the list, and the share from WiederholAnteil. For n = 3 over 10
            // years, (10 + 3 - 1) / 3 = 4 in integer division, which matches the four years
            // listed, and 4 / 10 is shown as 40 %.
            return string.Format(CultureInfo.CurrentCulture, "Im Betrachtungszeitraum von {0} Jahren zahlt sie {1}-mal (Jahr {2}), im Mittel {3:P0} des Betrags je Jahr.",
                zeitraum, jahre.Count, liste, WiederholAnteil(n, zeitraum));
        }

        /// <summary>
        /// Der Anteil des Betrags, den eine Position mit Wiederholperiode im Mittel je Jahr zahlt: die
        /// Zahl ihrer Zahljahre (Jahr 1, dann alle <paramref name="periode"/> Jahre) durch den Zeitraum;
        /// ohne Periode über 1 oder ohne Zeitraum 1.
        /// </summary>
        internal static double WiederholAnteil(int? periode, int zeitraum) =>
            periode is int n && n > 1 && zeitraum > 0 ? (double)((zeitraum + n - 1) / n) / zeitraum : 1.0;

        /// <summary>
        /// Schreibt Bezeichnung, Kostenart, Erlös, Wiederholperiode, Positionsart, die Kennzeichen für Ersatz und
        /// Restwert und den Empfehlungsbereich einer Position; im Projekt geht der Name über den Kostenfaktor.
        /// </summary>
        private static void PositionSchreiben(bool projekt, int id, VorlagenPositionErgebnis e)
        {
            // An id outside 1..4 falls back to KOSTENARTEN[2], BETRIEBSGEBUNDEN. The stored value
            // is the key, not the display text.
            string art = e.Kostenart >= 1 && e.Kostenart <= KOSTENARTEN.Length ? KOSTENARTEN[e.Kostenart - 1].Schluessel : KOSTENARTEN[2].Schluessel;
            // A missing or non-positive period is stored as NULL rather than 0.
            object periode = e.Wiederholperiode is int p && p > 0 ? p : DBNull.Value;
            string tabelle = projekt ? "Tab_ProjektWerte" : "Tab_KostenVorlagePosition";
            // The reverse of the reading mapping: choice 1 stores 1, any other chosen id stores 0,
            // and no choice stores NULL.
            object Kennzeichen(int? wahl) => wahl is int w ? (w == 1 ? 1 : 0) : DBNull.Value;
            // Flags and the recommended range are written to either table; the remaining fields
            // depend on the mode below.
            DataRepository.ExecuteNonQuery("UPDATE \"" + tabelle + "\" SET \"ErsatzFuehren\" = ?, \"RestwertAnsetzen\" = ?, \"EmpfehlungVon\" = ?, \"EmpfehlungBis\" = ? WHERE \"ID\" = ?",
                new DbParam("?", Kennzeichen(e.ErsatzFuehren)), new DbParam("?", Kennzeichen(e.RestwertAnsetzen)),
                new DbParam("?", (object?)e.EmpfehlungVon ?? DBNull.Value), new DbParam("?", (object?)e.EmpfehlungBis ?? DBNull.Value), new DbParam("?", id));
            // The position type goes through its own writer, for both tables.
            PositionsartSchreiben(tabelle, id, e.Positionsart);
            // Template rows hold their name directly, so they are updated and the method returns
            // before the factor lookup.
            if (!projekt)
            {
                DataRepository.ExecuteNonQuery("UPDATE \"Tab_KostenVorlagePosition\" SET \"Bezeichnung\" = ?, \"Kostenart\" = ?, \"IstErloes\" = ?, \"Wiederholperiode\" = ? WHERE \"ID\" = ?",
                    new DbParam("?", (e.Bezeichnung ?? "").Trim()), new DbParam("?", art), new DbParam("?", e.IstErloes ? 1 : 0), new DbParam("?", periode), new DbParam("?", id));
                return;
            }
            // In a project the name is not stored on the row. It is resolved to a factor StammID,
            // and that call may create a new factor.
            int stamm = KostenfaktorStamm((e.Bezeichnung ?? "").Trim());
            // With no name, stamm is 0 and the parameter is NULL, so COALESCE keeps the existing
            // StammID instead of clearing it.
            DataRepository.ExecuteNonQuery("UPDATE \"Tab_ProjektWerte\" SET \"StammID\" = COALESCE(?, \"StammID\"), \"Kostenart\" = ?, \"IstErloes\" = ?, \"Wiederholperiode\" = ? WHERE \"ID\" = ?",
                new DbParam("?", stamm > 0 ? stamm : DBNull.Value), new DbParam("?", art), new DbParam("?", e.IstErloes ? 1 : 0), new DbParam("?", periode), new DbParam("?", id));
        }

        /// <summary>Die Stamm-Id des Kostenfaktors dieses Namens; fehlt er, wird er mit der nächsten freien angelegt. 0 ohne Namen.</summary>
        private static int KostenfaktorStamm(string name)
        {
            // An empty name returns 0 without reading or writing the factor table; callers treat 0
            // as no factor.
            if (name.Length == 0) return 0;
            // If several rows share the name, the highest StammID is used. Any result not above 0
            // counts as no match.
            int stamm = Ganz(DataRepository.ExecuteScalar("SELECT MAX(\"StammID\") FROM \"Tab_Kostenfaktor\" WHERE \"Bezeichnung\" = ?", new DbParam("?", name)));
            if (stamm > 0) return stamm;
            // A new StammID is one above the highest in the whole table, for example 17 gives 18.
            // The read and the insert below are separate statements.
            stamm = Ganz(DataRepository.ExecuteScalar("SELECT MAX(\"StammID\") FROM \"Tab_Kostenfaktor\"")) + 1;
            // Only StammID and name are written; the row's ID is assigned by the database.
            DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Kostenfaktor\" (\"StammID\", \"Bezeichnung\") VALUES (?, ?)", new DbParam("?", stamm), new DbParam("?", name));
            return stamm;
        }

        /// <summary>
        /// Die Gaben des Faktorkatalogs: die Faktoren nach Namen, Anlegen (ein Name nur einmal),
        /// in Benutzung (eine Projektposition trägt seine Stamm-Id oder eine Vorlagenposition seinen
        /// Namen) und Löschen eines Faktors, der nicht in Benutzung ist.
        /// </summary>
        private static IReadOnlyDictionary<string, object?> KostenfaktorGaben()
        {
            // A factor counts as in use when project positions refer to its StammID or template
            // positions carry its name; the two counts are added. An id with no factor row gives
            // no result row.
            bool InBenutzung(int id) => Ganz(DataRepository.ExecuteScalar(
                "SELECT (SELECT COUNT(*) FROM \"Tab_ProjektWerte\" w WHERE w.\"StammID\" = f.\"StammID\") "
                + "+ (SELECT COUNT(*) FROM \"Tab_KostenVorlagePosition\" v WHERE v.\"Bezeichnung\" = f.\"Bezeichnung\") FROM \"Tab_Kostenfaktor\" f WHERE f.\"ID\" = ?",
                new DbParam("?", id))) > 0;
            // Each entry is a closure that queries the database when the dialog calls it; nothing
            // is cached.
            return new Dictionary<string, object?>
            {
                [nameof(KostenfaktorKatalogDialog.Lesen)] = (Func<IReadOnlyList<(int Id, string Name)>>)(() =>
                    DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichnung\" FROM \"Tab_Kostenfaktor\" ORDER BY \"Bezeichnung\", \"ID\"").Rows.Cast<DataRow>()
                        .Select(r => (Ganz(r[0]), Text(r[1]))).ToList()),
                [nameof(KostenfaktorKatalogDialog.Anlegen)] = (Func<string, int>)(name =>
                {
                    // Names are trimmed, so " Wartung " and "Wartung" count as the same name.
                    string n = (name ?? "").Trim();
                    // An empty or already used name returns 0, which means nothing was created.
                    if (n.Length == 0 || Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Kostenfaktor\" WHERE \"Bezeichnung\" = ?", new DbParam("?", n))) > 0) return 0;
                    // The name is known to be free here, so this call always takes the insert
                    // path. Its StammID return value is not needed.
                    KostenfaktorStamm(n);
                    // The new row is found again by its name, taking the highest ID, and that row
                    // id is returned to the dialog.
                    return Ganz(DataRepository.ExecuteScalar("SELECT MAX(\"ID\") FROM \"Tab_Kostenfaktor\" WHERE \"Bezeichnung\" = ?", new DbParam("?", n)));
                }),
                [nameof(KostenfaktorKatalogDialog.InBenutzung)] = (Func<int, bool>)InBenutzung,
                [nameof(KostenfaktorKatalogDialog.Loeschen)] = (Func<int, bool>)(id => !InBenutzung(id)
                    && DataRepository.ExecuteNonQuery("DELETE FROM \"Tab_Kostenfaktor\" WHERE \"ID\" = ?", new DbParam("?", id)) > 0),
            };
        }

        /// <summary>
        /// Die Gaben der Übernahme ins Projekt: im Projekt für die gewählte Anlage, aus den Vorlagen
        /// (<paramref name="idProjekt"/> 0) in ein wählbares Projekt an dessen erste Anlage der
        /// Komponente (ohne eine solche als Positionen der Komponente ohne Anlage). Quelle ist eine
        /// Vorlage der Komponente (Kategorie nach der Wahl) oder eine Anlage eines Projekts;
        /// übernommen werden die Positionen als neue Positionen mit ihrer Wiederholperiode (bezogene
        /// Bemessungen mit der Bezugsgröße der Anlage; ohne Anlage bleibt ihr Betrag offen), aus einer
        /// Vorlage mit dem Verweis auf sie (<c>VorlageID</c>: Positionsart und Kennzeichen folgen ihr).
        /// </summary>
        private static IReadOnlyDictionary<string, object?> UebernahmeGaben(int idProjekt, KostenKomponenteKontext? k)
        {
            // No project id means transfer from the template side.
            bool katalog = idProjekt <= 0;
            // In project mode the context entry is a plant id; in template mode the same field
            // holds the component id (see below).
            KvAnlage? anlage = !katalog && k?.EintragId is int id ? KvAnlageLesen(idProjekt, id) : null;
            // The component comes from the context in template mode and from the plant in project
            // mode; it is 0 when neither is available.
            int komponente = katalog ? k?.EintragId ?? 0 : anlage?.Komponente ?? 0;
            // The component name is used in labels and as the fallback name for positions that
            // have none.
            string komponentenname = Text(DataRepository.ExecuteScalar("SELECT \"Komponente\" FROM \"Tab_KostenKomponente\" WHERE \"ID\" = ?", new DbParam("?", komponente)));
            // Templates of the component and chosen category, with standard templates first, then
            // sorted by name.
            IReadOnlyList<(int Id, string Bezeichnung)> Vorlagen(bool invest) => DataRepository.GetDataTable(
                    "SELECT \"ID\", \"Name\" FROM \"Tab_KostenVorlage\" WHERE \"KomponentenID\" = ? AND \"KategorieID\" = ? ORDER BY \"IstStandard\" DESC, \"Name\"",
                    new DbParam("?", komponente), new DbParam("?", invest ? KATEGORIE_INVESTITION : KATEGORIE_BETRIEB))
                .Rows.Cast<DataRow>().Select(r => (Ganz(r[0]), Text(r[1]))).ToList();
            // Reads the positions of the chosen source as tuples, either from a template or from a
            // plant of a source project.
            List<(string Bezeichnung, string Bemessung, double? Satz, string Kostenart, bool Erloes, int? Periode)> Positionen(VorlagenUebernahmeWahl w)
            {
                // A null choice gives an empty list, so every caller can count without a null
                // check.
                if (w == null) return new();
                int kategorie = w.Invest ? KATEGORIE_INVESTITION : KATEGORIE_BETRIEB;
                // A template supplies its rate, or its net amount when no rate is set. A project
                // plant supplies its unit price, or else the entered value, and takes the name
                // from the factor; grouping by StammID gives one name per StammID.
                DataTable dt = w.AusVorlage
                    ? DataRepository.GetDataTable("SELECT \"Bezeichnung\", \"Bemessung\", COALESCE(\"Satz\", \"BetragNetto\"), \"Kostenart\", \"IstErloes\", \"Wiederholperiode\" FROM \"Tab_KostenVorlagePosition\" "
                        + "WHERE \"VorlageID\" = ? ORDER BY IFNULL(\"Sortierung\", 0), \"ID\"", new DbParam("?", w.Vorlage))
                    : DataRepository.GetDataTable("SELECT f.\"Bezeichnung\", w.\"Bemessung\", COALESCE(w.\"Einheitpreis\", w.\"EingegebenerWert\"), w.\"Kostenart\", w.\"IstErloes\", w.\"Wiederholperiode\" FROM \"Tab_ProjektWerte\" w "
                        + "LEFT JOIN (SELECT \"StammID\", MAX(\"Bezeichnung\") AS \"Bezeichnung\" FROM \"Tab_Kostenfaktor\" GROUP BY \"StammID\") f ON f.\"StammID\" = w.\"StammID\" "
                        + "WHERE w.\"ProjektID\" = ? AND w.\"ID_Anlage\" = ? AND w.\"KategorieID\" = ? ORDER BY w.\"ID\"",
                        new DbParam("?", w.Quellprojekt), new DbParam("?", w.Quellanlage), new DbParam("?", kategorie));
                // Normalises each row: an empty basis becomes "BETRAG", an empty cost type becomes
                // KAPITALGEBUNDEN for investment and BETRIEBSGEBUNDEN otherwise, and a period of 0
                // or below becomes null.
                return dt.Rows.Cast<DataRow>().Select(r => (Text(r[0]), Text(r[1]).Length > 0 ? Text(r[1]) : "BETRAG", Zahl(r[2]),
                    Text(r[3]).Length > 0 ? Text(r[3]) : (w.Invest ? "KAPITALGEBUNDEN" : "BETRIEBSGEBUNDEN"), Ganz(r[4]) != 0, Ganz(r[5]) > 0 ? Ganz(r[5]) : (int?)null)).ToList();
            }
            // Aus den Vorlagen ist das Ziel die erste Anlage der Komponente im gewählten Projekt.
            KvAnlage? Ziel(VorlagenUebernahmeWahl w) => !katalog ? anlage
                : Kostenanlagen(w.Zielprojekt).Select(a => KvAnlageLesen(w.Zielprojekt, a.Id)).FirstOrDefault(a => a != null && a.Komponente == komponente);
            // Ein bezogener Satz braucht die Bezugsgröße der Anlage; ohne sie bleibt die Position ohne Betrag.
            double? Betrag((string Bezeichnung, string Bemessung, double? Satz, string Kostenart, bool Erloes, int? Periode) p, KvAnlage? ziel)
            {
                // A basis not found in the catalog is treated as absolute, so the rate is taken as
                // the amount.
                bool absolut = BemessungKatalog.Finde(p.Bemessung)?.Absolut ?? true;
                // A relative rate is multiplied by the target plant's KWp, for example 120 × 10 =
                // 1200. Without a target or a KWp the result is null.
                return absolut ? p.Satz : p.Satz * ziel?.KWp;
            }
            // One list of all projects serves both as target and as source choices.
            var projekte = DataRepository.GetDataTable("SELECT \"ID\", \"Projektname\" FROM \"Tab_Projekt\" ORDER BY \"Projektname\", \"ID\"").Rows.Cast<DataRow>()
                .Select(r => (Ganz(r[0]), Text(r[1]))).ToList();
            return new Dictionary<string, object?>
            {
                [nameof(VorlagenUebernahmeDialog.ZielProjektVorwahl)] = katalog ? projekte.Select(p => (int?)p.Item1).FirstOrDefault() : idProjekt,
                [nameof(VorlagenUebernahmeDialog.Zielprojekte)] = katalog ? projekte : projekte.Where(p => p.Item1 == idProjekt).ToList(),
                [nameof(VorlagenUebernahmeDialog.ZielWaehlbar)] = katalog,
                [nameof(VorlagenUebernahmeDialog.QuellVorlageVorwahl)] = katalog ? k?.VarianteId : null,
                [nameof(VorlagenUebernahmeDialog.KomponenteText)] = anlage == null ? komponentenname : anlage.Name + (komponentenname.Length > 0 ? " (" + komponentenname + ")" : ""),
                [nameof(VorlagenUebernahmeDialog.InvestVorwahl)] = k?.Invest ?? true,
                [nameof(VorlagenUebernahmeDialog.VorlagenZu)] = (Func<bool, IReadOnlyList<(int Id, string Bezeichnung)>>)Vorlagen,
                [nameof(VorlagenUebernahmeDialog.Quellprojekte)] = projekte,
                [nameof(VorlagenUebernahmeDialog.QuellProjektVorwahl)] = katalog ? projekte.Select(p => (int?)p.Item1).FirstOrDefault() : idProjekt,
                [nameof(VorlagenUebernahmeDialog.AnlagenZu)] = (Func<int, IReadOnlyList<(int Id, string Bezeichnung)>>)(p =>
                    Kostenanlagen(p).Where(a => !(p == idProjekt && a.Id == anlage?.Id)).Select(a => (a.Id, a.Name)).ToList()),
                [nameof(VorlagenUebernahmeDialog.PositionenZu)] = (Func<VorlagenUebernahmeWahl, IReadOnlyList<VorlagenPositionZeile>>)(w =>
                    Positionen(w).Select(p => new VorlagenPositionZeile(p.Bezeichnung, p.Bemessung,
                        p.Satz?.ToString("N2", CultureInfo.CurrentCulture) ?? "—", "", p.Erloes ? "Erlös" : "")).ToList()),
                [nameof(VorlagenUebernahmeDialog.Vorschau)] = (Func<VorlagenUebernahmeWahl, VorlagenUebernahmeVorschau>)(w =>
                {
                    // The source positions are read before the checks, on every preview.
                    var liste = Positionen(w);
                    // Project mode needs a selected plant; template mode needs a target project.
                    if (!katalog && anlage == null) return new VorlagenUebernahmeVorschau("Keine Anlage gewählt.", false);
                    if (katalog && w.Zielprojekt <= 0) return new VorlagenUebernahmeVorschau("Kein Zielprojekt gewählt.", false);
                    if (liste.Count == 0) return new VorlagenUebernahmeVorschau("Die Quelle hat keine Positionen.", false);
                    KvAnlage? zielanlage = Ziel(w);
                    // Revenues are subtracted and positions without an amount count as 0; 1000 of
                    // cost and 200 of revenue give 800.
                    double summe = liste.Sum(p => (Betrag(p, zielanlage) ?? 0) * (p.Erloes ? -1 : 1));
                    // The label is the plant's name, or else the target project's name followed by
                    // the component name.
                    string ziel = zielanlage?.Name ?? projekte.FirstOrDefault(p => p.Item1 == w.Zielprojekt).Item2 + " (" + komponentenname + ")";
                    return new VorlagenUebernahmeVorschau(string.Format(CultureInfo.CurrentCulture, "{0} Positionen für {1}, zusammen {2}.", liste.Count, ziel, Euro(summe)), true);
                }),
                [nameof(VorlagenUebernahmeDialog.Uebernehmen)] = (Func<VorlagenUebernahmeWahl, VorlagenUebernahmeAntwort>)(w =>
                {
                    var liste = Positionen(w);
                    int zielprojekt = katalog ? w.Zielprojekt : idProjekt;
                    // With no plant in project mode, no target project or an empty source, the
                    // method returns without writing anything.
                    if ((!katalog && anlage == null) || zielprojekt <= 0 || liste.Count == 0) return new VorlagenUebernahmeAntwort(true, "Nichts zu übernehmen.");
                    int kategorie = w.Invest ? KATEGORIE_INVESTITION : KATEGORIE_BETRIEB;
                    // In template mode this can be null when the project has no plant of the
                    // component; the positions are then created with plant id 0.
                    KvAnlage? zielanlage = Ziel(w);
                    int n = 0;
                    foreach (var p in liste)
                    {
                        // A component id of 0 is replaced by 1, and an empty name is replaced by
                        // the component name.
                        int idPos = KostenProjektPositionenCtrl.Neu(zielprojekt, komponente > 0 ? komponente : 1, kategorie, p.Bezeichnung.Length > 0 ? p.Bezeichnung : komponentenname,
                            p.Kostenart, p.Bemessung, zielanlage?.Id ?? 0);
                        // A position that could not be created is skipped and not counted.
                        if (idPos <= 0) continue;
                        // Absolute amounts are written without quantity and unit price; relative
                        // ones store KWp as the quantity and the rate as the unit price.
                        bool absolut = BemessungKatalog.Finde(p.Bemessung)?.Absolut ?? true;
                        KostenPositionCtrl.SetzeBetragMitZusatz(idPos, Betrag(p, zielanlage), new KostenPositionCtrl.Zusatz
                        {
                            Kostenart = p.Kostenart, Bemessung = p.Bemessung, Menge = absolut ? null : zielanlage?.KWp, Einheitpreis = absolut ? null : p.Satz, IstErloes = p.Erloes,
                        });
                        // The period is written only when the source had one, so otherwise the new
                        // row keeps whatever value it was created with.
                        if (p.Periode is int periode)
                            DataRepository.ExecuteNonQuery("UPDATE \"Tab_ProjektWerte\" SET \"Wiederholperiode\" = ? WHERE \"ID\" = ?", new DbParam("?", periode), new DbParam("?", idPos));
                        // Only a template source sets VorlageID; a position copied from a plant
                        // has no link.
                        if (w.AusVorlage)
                            DataRepository.ExecuteNonQuery("UPDATE \"Tab_ProjektWerte\" SET \"VorlageID\" = ? WHERE \"ID\" = ?", new DbParam("?", w.Vorlage), new DbParam("?", idPos));
                        n++;
                    }
                    // The first argument is true only when no position was created.
                    return new VorlagenUebernahmeAntwort(n == 0, string.Format(CultureInfo.CurrentCulture, "{0} Positionen übernommen.", n));
                }),
            };
        }

        /// <summary>
        /// Stellt die Nutzungsdauern aus dem Paket der Auslieferungsvorlage wieder her (einer
        /// Datenbank gleichen Schemas, siehe <see cref="Katalogabgleich"/>): je Bezeichnung des Pakets
        /// Jahre, AfA, Instandsetzung und Wartung; eine fehlende Bezeichnung wird angelegt, eigene
        /// Einträge bleiben. Liefert die Zahl der geschriebenen Einträge; 0 ohne Paket.
        /// </summary>
        internal static int NutzungsdauernWiederherstellen()
        {
            // The package path comes from the configured paths; a missing file returns 0 before
            // any database is opened.
            string paket = Dienste.Pfade.Auslieferungsvorlage;
            if (string.IsNullOrEmpty(paket) || !System.IO.File.Exists(paket)) return 0;
            DataTable quelle;
            // The package is read inside its own using block, so its connection is closed before
            // the current database is written.
            using (var p = new DbVorgang(new Datenbankdatei(paket).OeffneVerbindung(false)))
            {
                // A package without the table returns 0.
                if (Ganz(p.Skalar("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = 'Tab_Nutzungsdauer'")) == 0) return 0;
                // The first query reads only name and years, which every package has.
                quelle = p.Lese("SELECT \"Bezeichnung\", \"Jahre\" FROM \"Tab_Nutzungsdauer\" ORDER BY \"ID\"");
                var saetze = p.Lese("SELECT name FROM pragma_table_info('Tab_Nutzungsdauer')").Rows.Cast<DataRow>().Select(r => Text(r[0])).ToHashSet();
                if (saetze.Contains("AfaSteuerlich") && saetze.Contains("InstandsetzungProzent") && saetze.Contains("WartungProzent"))
                    quelle = p.Lese("SELECT \"Bezeichnung\", \"Jahre\", \"AfaSteuerlich\", \"InstandsetzungProzent\", \"WartungProzent\" FROM \"Tab_Nutzungsdauer\" ORDER BY \"ID\"");
            }
            // Columns missing from the package come back as DBNull, so a two-column package writes
            // NULL for AfA, repair and maintenance.
            object Feld(DataRow r, int i) => i < r.Table.Columns.Count ? r[i] : DBNull.Value;
            int n = 0;
            using DbVorgang v = DataRepository.Vorgang();
            // All package rows are written in one transaction, which is committed after the loop.
            foreach (DataRow r in quelle.Rows)
            {
                string name = Text(r[0]).Trim();
                // Rows with a blank name are skipped and not counted.
                if (name.Length == 0) continue;
                // UPDATE and INSERT share this parameter order, with the name last in both
                // statements.
                var werte = new[] { new DbParam("?", Feld(r, 1)), new DbParam("?", Feld(r, 2)), new DbParam("?", Feld(r, 3)), new DbParam("?", Feld(r, 4)), new DbParam("?", name) };
                // Rows are matched by name, so every local row with that name is updated. Only
                // when none matches is a new row inserted; local rows with other names are not
                // touched.
                if (v.Ausfuehren("UPDATE \"Tab_Nutzungsdauer\" SET \"Jahre\" = ?, \"AfaSteuerlich\" = ?, \"InstandsetzungProzent\" = ?, \"WartungProzent\" = ? WHERE \"Bezeichnung\" = ?", werte) == 0)
                    v.Ausfuehren("INSERT INTO \"Tab_Nutzungsdauer\" (\"Jahre\", \"AfaSteuerlich\", \"InstandsetzungProzent\", \"WartungProzent\", \"Bezeichnung\") VALUES (?, ?, ?, ?, ?)", werte);
                // n counts each package row that was written, whether it was updated or inserted.
                n++;
            }
            // The updates and inserts all take effect together at this commit.
            v.Commit();
            return n;
        }
    }
}
