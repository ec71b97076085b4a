/*
 * Connects the room-usage sheet to three catalogue tables (categories, profiles and key-to-profile
 * assignments). Raumnutzungsweg checks that the tables can be read and hands the sheet a set of
 * delegates; the sheet calls them later, and only then do the queries run. Profile values pass in
 * both directions through the RAUMNUTZUNG_SPALTEN table, filtered to the columns the database
 * actually has. Every write opens a DbVorgang, checks that its rows exist and that the ReadOnly
 * flag is 0, writes, and commits once at the end. A CSV import runs in two steps:
 * RaumnutzungCsvPruefen builds a preview, and RaumnutzungCsvUebernehmen parses the file again and
 * writes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Bedarf;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Weg des Raumnutzungsblatts („Nutzungsprofile verwalten“) zum Katalog: die Kategorien aus
    /// <c>Tab_Raumnutzungskatalog</c>, ihre Profile aus <c>Tab_Raumnutzungsprofil</c> und die
    /// Zuordnungen aus <c>Tab_Raumnutzungszuordnung</c> (über <see cref="RaumnutzungCtrl"/> und
    /// <see cref="RaumnutzungszuordnungCtrl"/>), mit Anlegen, Ändern, Duplizieren und Löschen und dem
    /// Einlesen einer CSV-Datei (<see cref="RaumnutzungCsv.Lesen"/>). Ausgelieferte Sätze
    /// (<c>ReadOnly</c>) bleiben unverändert.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Art einer eigenen Kategorie.</summary>
        private const string RAUMNUTZUNG_EIGEN = "EIGEN";

        /// <summary>Die Art der Kategorie der Normprofile.</summary>
        private const string RAUMNUTZUNG_DIN = "DIN_V_18599_10";

        /// <summary>Die Zuordnungsarten des Blatts mit ihrer Art in <c>Tab_Raumnutzungszuordnung</c>.</summary>
        private static readonly (RaumnutzungZuordnungsart Art, string Spalte)[] RAUMNUTZUNG_ARTEN =
        {
            (RaumnutzungZuordnungsart.DinNummer, "DIN_NUMMER"),
            (RaumnutzungZuordnungsart.IfcKlasse, "IFC_RAUMTYP"),
            (RaumnutzungZuordnungsart.Hottcad, "HOTTCAD_RAUMTYP"),
            (RaumnutzungZuordnungsart.GbxmlRaumtyp, "GBXML_RAUMTYP"),
            (RaumnutzungZuordnungsart.IfcKategorie, "IFC_KATEGORIE"),
            (RaumnutzungZuordnungsart.Raumname, "RAUMNAME"),
        };

        /// <summary>
        /// Die Spalten eines Profils, die das Blatt liest und schreibt: Spalte, Lesen aus dem Profil,
        /// Setzen aus dem Zellwert.
        /// </summary>
        private static readonly (string Spalte, Func<RaumnutzungProfilDaten, object?> Wert, Action<RaumnutzungProfilDaten, object> Setzen)[] RAUMNUTZUNG_SPALTEN =
        {
            ("Nummer", p => p.Nummer, (p, w) => p.Nummer = Text(w)),
            ("Bezeichner", p => p.Bezeichner, (p, w) => p.Bezeichner = Text(w)),
            ("Beschreibung", p => p.Beschreibung, (p, w) => p.Beschreibung = Text(w)),
            ("Nutzung_Von", p => p.NutzungVon, (p, w) => p.NutzungVon = GanzOderLeer(w)),
            ("Nutzung_Bis", p => p.NutzungBis, (p, w) => p.NutzungBis = GanzOderLeer(w)),
            ("Betrieb_Von", p => p.BetriebVon, (p, w) => p.BetriebVon = GanzOderLeer(w)),
            ("Betrieb_Bis", p => p.BetriebBis, (p, w) => p.BetriebBis = GanzOderLeer(w)),
            ("Nutzungstage_Woche", p => p.NutzungstageWoche, (p, w) => p.NutzungstageWoche = w is DBNull ? null : Text(w)),
            ("Feiertage_Wie_Sonntag", p => Schalter(p.FeiertageWieSonntag), (p, w) => p.FeiertageWieSonntag = SchalterAus(w)),
            ("Heiz_Soll", p => p.HeizSoll, (p, w) => p.HeizSoll = Zahl(w)),
            ("Heiz_Soll_Ausserhalb", p => p.HeizSollAusserhalb, (p, w) => p.HeizSollAusserhalb = Zahl(w)),
            ("Heiz_Aus_Ausserhalb", p => Schalter(p.HeizAusAusserhalb), (p, w) => p.HeizAusAusserhalb = SchalterAus(w)),
            ("Kuehl_Soll", p => p.KuehlSoll, (p, w) => p.KuehlSoll = Zahl(w)),
            ("Kuehl_Soll_Ausserhalb", p => p.KuehlSollAusserhalb, (p, w) => p.KuehlSollAusserhalb = Zahl(w)),
            ("Kuehl_Aus_Ausserhalb", p => Schalter(p.KuehlAusAusserhalb), (p, w) => p.KuehlAusAusserhalb = SchalterAus(w)),
            ("Aussenluft", p => p.Aussenluft, (p, w) => p.Aussenluft = Zahl(w)),
            ("Aussenluft_Einheit", p => p.Aussenluft is null ? null : p.LuftEinheit == RaumnutzungLuftEinheit.JeFlaeche ? RaumnutzungCsv.EINHEITEN[0] : RaumnutzungCsv.EINHEITEN[1],
                (p, w) => p.LuftEinheit = Text(w) == RaumnutzungCsv.EINHEITEN[0] ? RaumnutzungLuftEinheit.JeFlaeche : RaumnutzungLuftEinheit.Luftwechsel),
            ("Aussenluft_Ausserhalb", p => p.AussenluftAusserhalb, (p, w) => p.AussenluftAusserhalb = Zahl(w)),
            ("Aussenluft_Person", p => p.AussenluftPerson, (p, w) => p.AussenluftPerson = Zahl(w)),
            ("Personen_Flaeche", p => p.PersonenFlaeche, (p, w) => p.PersonenFlaeche = Zahl(w)),
            ("Personen_Waerme", p => p.PersonenWaerme, (p, w) => p.PersonenWaerme = Zahl(w)),
            ("Personen_Anteil", p => p.PersonenAnteil, (p, w) => p.PersonenAnteil = Zahl(w)),
            ("Personen_Anteil_Ausserhalb", p => p.PersonenAnteilAusserhalb, (p, w) => p.PersonenAnteilAusserhalb = Zahl(w)),
            ("Geraete_Leistung", p => p.GeraeteLeistung, (p, w) => p.GeraeteLeistung = Zahl(w)),
            ("Geraete_Anteil", p => p.GeraeteAnteil, (p, w) => p.GeraeteAnteil = Zahl(w)),
            ("Geraete_Anteil_Ausserhalb", p => p.GeraeteAnteilAusserhalb, (p, w) => p.GeraeteAnteilAusserhalb = Zahl(w)),
            ("Beleuchtung_Leistung", p => p.BeleuchtungLeistung, (p, w) => p.BeleuchtungLeistung = Zahl(w)),
            ("Beleuchtung_Anteil", p => p.BeleuchtungAnteil, (p, w) => p.BeleuchtungAnteil = Zahl(w)),
        };

        /// <summary>
        /// Der Weg des Raumnutzungsblatts; ohne lesbare Tabellen der leere Weg mit
        /// <see cref="RaumnutzungWeg.MitKatalog"/> falsch (das Blatt bleibt gesperrt).
        /// </summary>
        public static RaumnutzungWeg Raumnutzungsweg()
        {
            // Both checks must pass. If either fails, the sheet gets RaumnutzungWeg.Keiner, so
            // none of the delegates below can reach the tables.
            if (!RaumnutzungCtrl.Lesbar() || !DataRepository.TabelleVorhanden(RaumnutzungNormkategorienSchema.TAB_KATALOG))
                return RaumnutzungWeg.Keiner;
            // This single controller instance is captured by both the Mehrdeutige lambda and the
            // VoreinstellungSetzen lambda, so the two share it for as long as the returned way
            // exists.
            var zuordnung = new RaumnutzungszuordnungCtrl();
            // These are delegates and method groups, and nothing is queried here. In Mehrdeutige,
            // an Art string that RAUMNUTZUNG_ARTEN does not know falls back to Hottcad.
            // ZuordnungenAuf counts the assignment rows that point at one profile. Normwerte is
            // set only when the DIN value schema is readable.
            return new RaumnutzungWeg
            {
                MitKatalog = true,
                Kategorien = RaumnutzungKategorien,
                Profile = RaumnutzungProfile,
                Zuordnungen = RaumnutzungZuordnungen,
                Mehrdeutige = () => zuordnung.Voreinstellungen()
                    .Select(m => new RaumnutzungMehrdeutigDaten(Zuordnungsart(m.Art) ?? RaumnutzungZuordnungsart.Hottcad, m.Code, m.Kandidaten, m.IdVoreinstellung))
                    .ToList(),
                VoreinstellungSetzen = (art, code, id) => Raumnutzungsergebnis(zuordnung.VoreinstellungSetzen(Zuordnungsspalte(art), code, id)),
                KategorieAnlegen = RaumnutzungKategorieAnlegen,
                KategorieDuplizieren = RaumnutzungKategorieDuplizieren,
                KategorieLoeschen = RaumnutzungKategorieLoeschen,
                ProfilAnlegen = p => RaumnutzungProfilSchreiben(p, null),
                ProfilAendern = p => RaumnutzungProfilSchreiben(p, p.Id),
                ProfilDuplizieren = RaumnutzungProfilDuplizieren,
                ProfilLoeschen = RaumnutzungProfilLoeschen,
                ZuordnungenAuf = id => Ganz(DataRepository.ExecuteScalar(
                    "SELECT COUNT(*) FROM \"Tab_Raumnutzungszuordnung\" WHERE \"ID_Profil\" = ?", new DbParam("?", id))),
                ZuordnungSetzen = RaumnutzungZuordnungSetzen,
                ZuordnungLoeschen = RaumnutzungZuordnungLoeschen,
                Csv = new RaumnutzungCsvWeg
                {
                    DateiWaehlen = RaumnutzungCsvWaehlen,
                    Pruefen = RaumnutzungCsvPruefen,
                    Uebernehmen = RaumnutzungCsvUebernehmen,
                },
                Normwerte = RaumnutzungDinWerteSchema.Lesbar() ? Normwerteweg() : null,
            };
        }

        /// <summary>Die Kategorien nach Bezeichner; die der Normprofile als DIN-Kategorie.</summary>
        private static IReadOnlyList<RaumnutzungKategorieDaten> RaumnutzungKategorien() =>
            DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"Art\", \"ReadOnly\" FROM \"Tab_Raumnutzungskatalog\" ORDER BY \"Bezeichner\", \"ID\"")
                .Rows.Cast<DataRow>()
                .Select(r => new RaumnutzungKategorieDaten(Ganz(r[0]), Text(r[1]),
                    Text(r[2]) == RAUMNUTZUNG_DIN ? RaumnutzungArt.Din18599 : RaumnutzungArt.Eigen, Ganz(r[3]) != 0))
                .ToList();

        /// <summary>Die Profile einer Kategorie nach Nummer und Bezeichner, mit ihren Kennwerten.</summary>
        private static IReadOnlyList<RaumnutzungProfilDaten> RaumnutzungProfile(long idKategorie)
        {
            // The source and date columns are optional. Only the source column is checked, and the
            // date column is read under the same flag.
            bool mitQuelle = DataRepository.SpalteVorhanden(RaumnutzungCtrl.TAB_PROFIL, RaumnutzungNormwerteSchema.SPALTE_QUELLE);
            // The list is built in the order of the query below: Nummer, then Bezeichner, then ID.
            // The ID keeps rows with equal Nummer and Bezeichner in a stable order.
            var liste = new List<RaumnutzungProfilDaten>();
            foreach (DataRow r in DataRepository.GetDataTable("SELECT * FROM \"Tab_Raumnutzungsprofil\" WHERE \"ID_Katalog\" = ? ORDER BY \"Nummer\", \"Bezeichner\", \"ID\"",
                         new DbParam("?", idKategorie)).Rows)
            {
                // Source and date texts that are empty become null rather than "".
                var p = new RaumnutzungProfilDaten
                {
                    Id = Ganz(r["ID"]),
                    IdKategorie = idKategorie,
                    Ausgeliefert = Ganz(r["ReadOnly"]) != 0,
                    WerteQuelle = mitQuelle && Text(r[RaumnutzungNormwerteSchema.SPALTE_QUELLE]).Length > 0 ? Text(r[RaumnutzungNormwerteSchema.SPALTE_QUELLE]) : null,
                    WerteDatum = mitQuelle && Text(r[RaumnutzungNormwerteSchema.SPALTE_DATUM]).Length > 0 ? Text(r[RaumnutzungNormwerteSchema.SPALTE_DATUM]) : null,
                };
                // Each setter runs only when the result table has its column, and it converts the
                // cell. For example, DBNull becomes null through GanzOderLeer or SchalterAus. A
                // column the table lacks leaves the property at its default.
                foreach (var (spalte, _, setzen) in RAUMNUTZUNG_SPALTEN)
                    if (r.Table.Columns.Contains(spalte)) setzen(p, r[spalte]);
                // An empty Nummer is stored as null, so the sheet sees an absent number rather
                // than an empty string.
                if (string.IsNullOrEmpty(p.Nummer)) p.Nummer = null;
                // The same rule applies to the description.
                if (string.IsNullOrEmpty(p.Beschreibung)) p.Beschreibung = null;
                liste.Add(p);
            }
            return liste;
        }

        /// <summary>Die Zuordnungen der Arten des Blatts, nach Art, Schlüssel und Nummer.</summary>
        private static IReadOnlyList<RaumnutzungZuordnungDaten> RaumnutzungZuordnungen() =>
            new RaumnutzungCtrl().Zuordnungen(null)
                .Where(z => Zuordnungsart(z.Art) != null)
                .Select(z => new RaumnutzungZuordnungDaten(z.Id, Zuordnungsart(z.Art)!.Value, z.Schluessel, z.IdProfil, z.ReadOnly, z.Gelernt,
                    string.Equals(z.Herkunft, "KATALOG", StringComparison.Ordinal)))
                .ToList();

        /// <summary>
        /// Reverse lookup from the table's Art string to the enum. For example, "RAUMNAME" gives
        /// Raumname. An unknown string gives null, and RaumnutzungZuordnungen uses that to drop
        /// rows of other kinds.
        /// </summary>
        private static RaumnutzungZuordnungsart? Zuordnungsart(string spalte) =>
            RAUMNUTZUNG_ARTEN.Where(a => a.Spalte == spalte).Select(a => (RaumnutzungZuordnungsart?)a.Art).FirstOrDefault();

        /// <summary>
        /// Forward lookup. First throws if an enum value has no entry in RAUMNUTZUNG_ARTEN, so
        /// every art the sheet can pass must be listed there.
        /// </summary>
        private static string Zuordnungsspalte(RaumnutzungZuordnungsart art) => RAUMNUTZUNG_ARTEN.First(a => a.Art == art).Spalte;

        /// <summary>
        /// Copies the controller's Ok, Meldung and Id into the sheet's result type.
        /// </summary>
        private static RaumnutzungErgebnis Raumnutzungsergebnis(RaumnutzungCtrl.Ergebnis e) => new(e.Ok, e.Meldung, e.Id);

        /// <summary>Der Bezeichner, in der Tabelle noch frei gemacht: „Name“, sonst „Name 2“, „Name 3“ … (ohne Rücksicht auf Groß- und Kleinschreibung).</summary>
        private static string RaumnutzungFreierName(DbVorgang v, string sql, string name, params DbParam[] weitere)
        {
            // The first probe uses the bare name. The suffix counting only starts once that name
            // is taken.
            string kandidat = name;
            // The candidate is always the first parameter, so the SQL's first placeholder must be
            // the name; the values in weitere fill the later placeholders in order. The count runs
            // inside v, so it also sees rows this transaction has already written. Example: if
            // "Büro" and "Büro 2" exist, the probes "Büro" and "Büro 2" both count more than 0,
            // and "Büro 3" counts 0.
            for (int n = 2; StilleDb.Zahl(v.Skalar(sql, new[] { new DbParam("?", kandidat) }.Concat(weitere).ToArray())) > 0; n++)
                kandidat = name + " " + n.ToString(CultureInfo.InvariantCulture);
            // The result is the first candidate whose count is 0, so "Büro 3" in the example
            // above.
            return kandidat;
        }

        /// <summary>Legt eine eigene Kategorie an; ein vergebener Bezeichner wird durchgezählt.</summary>
        private static RaumnutzungErgebnis RaumnutzungKategorieAnlegen(string bezeichner, string beschreibung, string schluessel)
        {
            // Null is treated as "" and surrounding whitespace is removed, so a name made only of
            // spaces is rejected before the database is touched.
            string name = (bezeichner ?? "").Trim();
            if (name.Length == 0) return RaumnutzungErgebnis.Fehler(R.RAUMNUTZUNG_MSG_NAME_LAENGE);
            using DbVorgang v = DataRepository.Vorgang();
            // The free name is worked out inside the same transaction just before the insert. Art
            // is always EIGEN and ReadOnly is 0, so a category created here can always be edited
            // and deleted.
            long id = v.EinfuegenUndId("INSERT INTO \"Tab_Raumnutzungskatalog\" (\"Bezeichner\", \"Art\", \"Beschreibung\", \"ReadOnly\") VALUES (?, ?, ?, 0)",
                new DbParam("?", RaumnutzungFreierName(v, "SELECT COUNT(*) FROM \"Tab_Raumnutzungskatalog\" WHERE \"Bezeichner\" = ? COLLATE NOCASE", name)),
                new DbParam("?", RAUMNUTZUNG_EIGEN), new DbParam("?", beschreibung ?? ""));
            // Nothing is persisted before this commit.
            v.Commit();
            return new RaumnutzungErgebnis(true, "", id);
        }

        /// <summary>Dupliziert eine Kategorie als eigene, mit Kopien ihrer Profile (nicht ausgeliefert).</summary>
        private static RaumnutzungErgebnis RaumnutzungKategorieDuplizieren(long id, string bezeichner)
        {
            using DbVorgang v = DataRepository.Vorgang();
            // Only the source's description and source note are read. The source's ReadOnly flag
            // is not checked, so a delivered category can be copied into an editable one.
            DataTable k = v.Lese("SELECT \"Beschreibung\", \"Quellenhinweis\" FROM \"Tab_Raumnutzungskatalog\" WHERE \"ID\" = ?", new DbParam("?", id));
            // A missing source returns before anything is inserted.
            if (k.Rows.Count == 0) return RaumnutzungErgebnis.Fehler(R.RAUMNUTZUNG_MSG_KATEGORIE_FEHLT);
            // The new category gets a free version of the trimmed requested name, the EIGEN art,
            // and the source's description and source note.
            long neu = v.EinfuegenUndId("INSERT INTO \"Tab_Raumnutzungskatalog\" (\"Bezeichner\", \"Art\", \"Beschreibung\", \"Quellenhinweis\", \"ReadOnly\") VALUES (?, ?, ?, ?, 0)",
                new DbParam("?", RaumnutzungFreierName(v, "SELECT COUNT(*) FROM \"Tab_Raumnutzungskatalog\" WHERE \"Bezeichner\" = ? COLLATE NOCASE", (bezeichner ?? "").Trim())),
                new DbParam("?", RAUMNUTZUNG_EIGEN), new DbParam("?", k.Rows[0][0]), new DbParam("?", k.Rows[0][1]));
            // Profiles are copied in ID order with a null name, so each keeps its source name. No
            // numbering is needed because the new category starts empty. Assignments pointing at
            // the source profiles are not copied.
            foreach (DataRow r in v.Lese("SELECT \"ID\" FROM \"Tab_Raumnutzungsprofil\" WHERE \"ID_Katalog\" = ? ORDER BY \"ID\"", new DbParam("?", id)).Rows)
                RaumnutzungProfilKopieren(v, Ganz(r[0]), neu, null);
            // A single commit covers the category and all of its profile copies.
            v.Commit();
            // The result carries the ID of the new category.
            return new RaumnutzungErgebnis(true, "", neu);
        }

        /// <summary>Löscht eine eigene Kategorie mit ihren Profilen und deren Zuordnungen; eine ausgelieferte bleibt.</summary>
        private static RaumnutzungErgebnis RaumnutzungKategorieLoeschen(long id)
        {
            using DbVorgang v = DataRepository.Vorgang();
            // The name is read together with the flag so the refusal message can show it.
            DataTable k = v.Lese("SELECT \"Bezeichner\", \"ReadOnly\" FROM \"Tab_Raumnutzungskatalog\" WHERE \"ID\" = ?", new DbParam("?", id));
            if (k.Rows.Count == 0) return RaumnutzungErgebnis.Fehler(R.RAUMNUTZUNG_MSG_KATEGORIE_FEHLT);
            // A delivered category is refused before any delete runs.
            if (Ganz(k.Rows[0][1]) != 0) return RaumnutzungErgebnis.Fehler(string.Format(CultureInfo.CurrentCulture, R.RAUMNUTZUNG_MSG_AUSGELIEFERT, Text(k.Rows[0][0])));
            // Assignments are deleted first, while the profiles still exist. The subquery finds
            // them through the profiles, so it would match nothing once the profiles were gone.
            v.Ausfuehren("DELETE FROM \"Tab_Raumnutzungszuordnung\" WHERE \"ID_Profil\" IN (SELECT \"ID\" FROM \"Tab_Raumnutzungsprofil\" WHERE \"ID_Katalog\" = ?)", new DbParam("?", id));
            // Then the profiles of the category are removed.
            v.Ausfuehren("DELETE FROM \"Tab_Raumnutzungsprofil\" WHERE \"ID_Katalog\" = ?", new DbParam("?", id));
            // The category row goes last.
            v.Ausfuehren("DELETE FROM \"Tab_Raumnutzungskatalog\" WHERE \"ID\" = ?", new DbParam("?", id));
            // One commit covers all three deletes.
            v.Commit();
            return RaumnutzungErgebnis.Gut;
        }

        /// <summary>
        /// Legt ein Profil in seiner Kategorie an (<paramref name="id"/> <c>null</c>) oder ändert es. Abgewiesen:
        /// eine fehlende oder ausgelieferte Kategorie, ein ausgeliefertes Profil, ein leerer oder in der
        /// Kategorie schon vergebener Bezeichner. Ein neues Profil mit vergebenem Bezeichner wird durchgezählt.
        /// </summary>
        private static RaumnutzungErgebnis RaumnutzungProfilSchreiben(RaumnutzungProfilDaten p, long? id)
        {
            // The same trimming and empty check as for categories applies to profile names.
            string name = (p.Bezeichner ?? "").Trim();
            if (name.Length == 0) return RaumnutzungErgebnis.Fehler(R.RAUMNUTZUNG_MSG_NAME_LAENGE);
            using DbVorgang v = DataRepository.Vorgang();
            // The category must exist both when creating and when changing a profile.
            DataTable k = v.Lese("SELECT \"Bezeichner\", \"ReadOnly\" FROM \"Tab_Raumnutzungskatalog\" WHERE \"ID\" = ?", new DbParam("?", p.IdKategorie));
            if (k.Rows.Count == 0) return RaumnutzungErgebnis.Fehler(R.RAUMNUTZUNG_MSG_KATEGORIE_FEHLT);
            // The ID condition excludes the profile being changed from its own name check. For a
            // new profile, 0 is passed as the ID, which excludes only a row whose ID is 0.
            const string GLEICHER = "SELECT COUNT(*) FROM \"Tab_Raumnutzungsprofil\" WHERE \"Bezeichner\" = ? COLLATE NOCASE AND \"ID_Katalog\" = ? AND \"ID\" <> ?";
            if (id is long vorhanden)
            {
                // When changing, the profile's own ReadOnly flag decides, not the category's flag.
                if (Ganz(v.Skalar("SELECT \"ReadOnly\" FROM \"Tab_Raumnutzungsprofil\" WHERE \"ID\" = ?", new DbParam("?", vorhanden))) != 0)
                    return RaumnutzungErgebnis.Fehler(string.Format(CultureInfo.CurrentCulture, R.RAUMNUTZUNG_MSG_AUSGELIEFERT, name));
                // When changing, a name that another profile in the category already uses is an
                // error and is not renumbered.
                if (StilleDb.Zahl(v.Skalar(GLEICHER, new DbParam("?", name), new DbParam("?", p.IdKategorie), new DbParam("?", vorhanden))) > 0)
                    return RaumnutzungErgebnis.Fehler(R.RAUMNUTZUNG_MSG_NAME_DOPPELT);
            }
            else if (Ganz(k.Rows[0][1]) != 0)
                return RaumnutzungErgebnis.Fehler(string.Format(CultureInfo.CurrentCulture, R.RAUMNUTZUNG_MSG_AUSGELIEFERT, Text(k.Rows[0][0])));
            else
                name = RaumnutzungFreierName(v, GLEICHER, name, new DbParam("?", p.IdKategorie), new DbParam("?", 0));

            // Only columns that exist in the table are written. This one list sets the order of
            // the column names and of the values, so the placeholders line up.
            var spalten = RAUMNUTZUNG_SPALTEN.Where(s => DataRepository.SpalteVorhanden(RaumnutzungCtrl.TAB_PROFIL, s.Spalte)).ToList();
            // The Bezeichner column gets the checked or numbered name instead of p.Bezeichner, and
            // null values become DBNull. Example: adding "Büro" where "Büro" exists writes "Büro
            // 2".
            var werte = spalten.Select(s => new DbParam("?", s.Spalte == "Bezeichner" ? name : s.Wert(p) ?? DBNull.Value)).ToList();
            long ergebnis;
            if (id is long aendern)
            {
                // The parameters are the column values in list order, followed by the ID for the
                // WHERE clause.
                v.Ausfuehren("UPDATE \"Tab_Raumnutzungsprofil\" SET " + string.Join(", ", spalten.Select(s => "\"" + s.Spalte + "\" = ?")) + " WHERE \"ID\" = ?",
                    werte.Append(new DbParam("?", aendern)).ToArray());
                ergebnis = aendern;
            }
            else
                ergebnis = v.EinfuegenUndId("INSERT INTO \"Tab_Raumnutzungsprofil\" (\"ID_Katalog\", \"ReadOnly\", " + string.Join(", ", spalten.Select(s => "\"" + s.Spalte + "\""))
                    + ") VALUES (?, 0, " + string.Join(", ", spalten.Select(_ => "?")) + ")", werte.Prepend(new DbParam("?", p.IdKategorie)).ToArray());
            // The checks and the write are committed together.
            v.Commit();
            return new RaumnutzungErgebnis(true, "", ergebnis);
        }

        /// <summary>Dupliziert ein Profil in die Zielkategorie (ohne: die der Quelle); nicht in eine ausgelieferte.</summary>
        private static RaumnutzungErgebnis RaumnutzungProfilDuplizieren(long id, long? zielKategorie, string bezeichner)
        {
            using DbVorgang v = DataRepository.Vorgang();
            // Skalar gives null when there is no row and DBNull when ID_Katalog is empty. Both
            // cases are reported as a missing profile.
            object quelle = v.Skalar("SELECT \"ID_Katalog\" FROM \"Tab_Raumnutzungsprofil\" WHERE \"ID\" = ?", new DbParam("?", id));
            if (quelle == null || quelle is DBNull) return RaumnutzungErgebnis.Fehler(string.Format(CultureInfo.CurrentCulture, R.RAUMNUTZUNG_MSG_PROFIL_FEHLT, id));
            // Without a target, the copy goes into the source's own category.
            long ziel = zielKategorie ?? Ganz(quelle);
            // Only the target category is checked. The source profile's ReadOnly flag is not
            // checked, so delivered profiles can be copied.
            DataTable k = v.Lese("SELECT \"Bezeichner\", \"ReadOnly\" FROM \"Tab_Raumnutzungskatalog\" WHERE \"ID\" = ?", new DbParam("?", ziel));
            if (k.Rows.Count == 0) return RaumnutzungErgebnis.Fehler(R.RAUMNUTZUNG_MSG_KATEGORIE_FEHLT);
            // A delivered target category refuses the copy.
            if (Ganz(k.Rows[0][1]) != 0) return RaumnutzungErgebnis.Fehler(string.Format(CultureInfo.CurrentCulture, R.RAUMNUTZUNG_MSG_AUSGELIEFERT, Text(k.Rows[0][0])));
            // The name is made free within the target category. This query has no ID exclusion
            // because the copy does not exist yet, and the non-null name overrides the source's
            // name in the COALESCE.
            long neu = RaumnutzungProfilKopieren(v, id, ziel, RaumnutzungFreierName(v,
                "SELECT COUNT(*) FROM \"Tab_Raumnutzungsprofil\" WHERE \"Bezeichner\" = ? COLLATE NOCASE AND \"ID_Katalog\" = ?",
                (bezeichner ?? "").Trim(), new DbParam("?", ziel)));
            v.Commit();
            return new RaumnutzungErgebnis(true, "", neu);
        }

        /// <summary>Kopiert die Zeile eines Profils in eine Kategorie, als eigenes Profil (ohne Bezeichner: der der Quelle).</summary>
        private static long RaumnutzungProfilKopieren(DbVorgang v, long id, long kategorie, string? bezeichner)
        {
            // WHERE 0 returns no rows but does return the table's column list. This lets the copy
            // follow whatever columns the table has, apart from the four columns that are set
            // explicitly.
            List<string> spalten = v.Lese("SELECT * FROM \"Tab_Raumnutzungsprofil\" WHERE 0").Columns.Cast<DataColumn>()
                .Select(c => c.ColumnName).Where(c => c is not ("ID" or "ID_Katalog" or "ReadOnly" or "Bezeichner")).ToList();
            // Each entry starts with ", ", so the same string can be appended after the fixed
            // columns in both the INSERT list and the SELECT list.
            string liste = string.Concat(spalten.Select(s => ", \"" + s + "\""));
            // INSERT … SELECT copies the row inside the database. A null name is passed as DBNull,
            // so COALESCE keeps the source's Bezeichner. The parameter order is category, name,
            // source ID.
            return v.EinfuegenUndId("INSERT INTO \"Tab_Raumnutzungsprofil\" (\"ID_Katalog\", \"ReadOnly\", \"Bezeichner\"" + liste + ") SELECT ?, 0, COALESCE(?, \"Bezeichner\")"
                + liste + " FROM \"Tab_Raumnutzungsprofil\" WHERE \"ID\" = ?",
                new DbParam("?", kategorie), new DbParam("?", (object?)bezeichner ?? DBNull.Value), new DbParam("?", id));
        }

        /// <summary>Löscht ein eigenes Profil und die Zuordnungen, die auf es zeigen.</summary>
        private static RaumnutzungErgebnis RaumnutzungProfilLoeschen(long id)
        {
            using DbVorgang v = DataRepository.Vorgang();
            // Name and flag are read together for the refusal message.
            DataTable t = v.Lese("SELECT \"Bezeichner\", \"ReadOnly\" FROM \"Tab_Raumnutzungsprofil\" WHERE \"ID\" = ?", new DbParam("?", id));
            if (t.Rows.Count == 0) return RaumnutzungErgebnis.Fehler(string.Format(CultureInfo.CurrentCulture, R.RAUMNUTZUNG_MSG_PROFIL_FEHLT, id));
            // A delivered profile is refused before anything is deleted.
            if (Ganz(t.Rows[0][1]) != 0) return RaumnutzungErgebnis.Fehler(string.Format(CultureInfo.CurrentCulture, R.RAUMNUTZUNG_MSG_AUSGELIEFERT, Text(t.Rows[0][0])));
            // The assignments pointing at the profile are removed in the same transaction, before
            // the profile itself.
            v.Ausfuehren("DELETE FROM \"Tab_Raumnutzungszuordnung\" WHERE \"ID_Profil\" = ?", new DbParam("?", id));
            v.Ausfuehren("DELETE FROM \"Tab_Raumnutzungsprofil\" WHERE \"ID\" = ?", new DbParam("?", id));
            // Both deletes become visible together.
            v.Commit();
            return RaumnutzungErgebnis.Gut;
        }

        /// <summary>
        /// Setzt die Zuordnung eines Schlüssels über <see cref="RaumnutzungCtrl.ZuordnungSetzen"/>. Ohne Profil
        /// bleibt die Zeile stehen, nur ohne Profil (eine neue Zeile wird so angelegt, ihr Profil danach gewählt).
        /// </summary>
        private static RaumnutzungErgebnis RaumnutzungZuordnungSetzen(RaumnutzungZuordnungsart art, string schluessel, long? idProfil)
        {
            // The sheet's art is translated into the Art string the table stores.
            string spalte = Zuordnungsspalte(art);
            // When a profile is given, the whole job goes to RaumnutzungCtrl.ZuordnungSetzen. The
            // checks below apply only to the case without a profile.
            if (idProfil != null) return Raumnutzungsergebnis(new RaumnutzungCtrl().ZuordnungSetzen(spalte, schluessel, idProfil));
            string s = (schluessel ?? "").Trim();
            // After trimming, the key must have between 1 and SCHLUESSEL_MAX characters.
            if (s.Length == 0 || s.Length > RaumnutzungCtrl.SCHLUESSEL_MAX)
                return RaumnutzungErgebnis.Fehler(string.Format(CultureInfo.CurrentCulture, R.RAUMNUTZUNG_MSG_SCHLUESSEL_LAENGE, RaumnutzungCtrl.SCHLUESSEL_MAX));
            using DbVorgang v = DataRepository.Vorgang();
            // Looks for an existing row with the same art and the same key, ignoring case. If
            // there are several, the lowest ID wins.
            DataTable t = v.Lese("SELECT \"ID\", \"ReadOnly\" FROM \"Tab_Raumnutzungszuordnung\" WHERE \"Art\" = ? AND \"Schluessel\" = ? COLLATE NOCASE ORDER BY \"ID\" LIMIT 1",
                new DbParam("?", spalte), new DbParam("?", s));
            // A delivered assignment is never touched.
            if (t.Rows.Count > 0 && Ganz(t.Rows[0][1]) != 0)
                return RaumnutzungErgebnis.Fehler(string.Format(CultureInfo.CurrentCulture, R.RAUMNUTZUNG_MSG_AUSGELIEFERT, s));
            // The Herkunft column is optional, and the insert below has a form with it and a form
            // without it.
            bool mitHerkunft = DataRepository.SpalteVorhanden(RaumnutzungCtrl.TAB_ZUORDNUNG, "Herkunft");
            // An existing row is reused; otherwise a new row is inserted. Take trims the
            // three-value array to two when the shorter statement is chosen, so the number of
            // parameters matches its placeholders.
            long id = t.Rows.Count > 0 ? Ganz(t.Rows[0][0]) : v.EinfuegenUndId(mitHerkunft
                    ? "INSERT INTO \"Tab_Raumnutzungszuordnung\" (\"Art\", \"Schluessel\", \"ReadOnly\", \"Herkunft\") VALUES (?, ?, 0, ?)"
                    : "INSERT INTO \"Tab_Raumnutzungszuordnung\" (\"Art\", \"Schluessel\", \"ReadOnly\") VALUES (?, ?, 0)",
                new[] { new DbParam("?", spalte), new DbParam("?", s), new DbParam("?", RaumnutzungCtrl.HERKUNFT_EINTRAG) }.Take(mitHerkunft ? 3 : 2).ToArray());
            // This runs on both paths, so an existing assignment loses its profile and keeps its
            // row and ID.
            v.Ausfuehren("UPDATE \"Tab_Raumnutzungszuordnung\" SET \"ID_Profil\" = NULL WHERE \"ID\" = ?", new DbParam("?", id));
            // The insert and the clearing of the profile are committed together.
            v.Commit();
            return new RaumnutzungErgebnis(true, "", id);
        }

        /// <summary>Löscht eine Zuordnungszeile; eine gelernte über <see cref="RaumnutzungszuordnungCtrl.Vergessen"/>, eine ausgelieferte bleibt.</summary>
        private static RaumnutzungErgebnis RaumnutzungZuordnungLoeschen(long id)
        {
            // The full assignment list is searched to get the ReadOnly and Gelernt flags of this
            // one row.
            RaumnutzungCtrl.Zuordnung? z = new RaumnutzungCtrl().Zuordnungen(null).FirstOrDefault(x => x.Id == id);
            // An unknown ID is reported rather than ignored.
            if (z == null) return RaumnutzungErgebnis.Fehler(R.RAUMNUTZUNG_MSG_ZUORDNUNG_FEHLT);
            if (z.ReadOnly) return RaumnutzungErgebnis.Fehler(string.Format(CultureInfo.CurrentCulture, R.RAUMNUTZUNG_MSG_AUSGELIEFERT, z.Schluessel));
            // Learned rows are removed through Vergessen instead of a direct delete.
            if (z.Gelernt) return Raumnutzungsergebnis(new RaumnutzungszuordnungCtrl().Vergessen(id));
            // This plain delete runs without a DbVorgang.
            DataRepository.ExecuteNonQuery("DELETE FROM \"Tab_Raumnutzungszuordnung\" WHERE \"ID\" = ?", new DbParam("?", id));
            return RaumnutzungErgebnis.Gut;
        }

        /// <summary>Lässt eine CSV-Datei wählen und liest ihren Text; <c>null</c>, wenn die Wahl abgebrochen wird.</summary>
        private static async Task<RaumnutzungCsvDatei?> RaumnutzungCsvWaehlen()
        {
            // An empty or null path means the dialog was cancelled.
            string pfad = await Dienste.Datei.Oeffnen(R.RNP_CSV_DLG_IMPORT, "CSV (*.csv)|*.csv");
            // The whole file is read as UTF-8. Only the file name travels on, not the full path.
            return string.IsNullOrEmpty(pfad) ? null : new RaumnutzungCsvDatei(Path.GetFileName(pfad), File.ReadAllText(pfad, Encoding.UTF8));
        }

        /// <summary>
        /// Die Vorschau der Datei gegen die Zielkategorie: je Zeile aus <see cref="RaumnutzungCsv.Lesen"/> neu,
        /// vorhanden (gleicher Bezeichner in der Kategorie) oder abgelehnt mit dem Grund der Zeile.
        /// </summary>
        private static RaumnutzungCsvVorschau RaumnutzungCsvPruefen(RaumnutzungCsvDatei datei, long? ziel)
        {
            // Abbruch stops the entire preview and not just single rows.
            RaumnutzungCsvLesung lesung = RaumnutzungCsv.Lesen(datei.Inhalt);
            if (lesung.Abbruch != null) return RaumnutzungCsvVorschau.Abgebrochen(lesung.Abbruch);
            // Holds the names already in the target category, ignoring case to match the COLLATE
            // NOCASE lookup used during the import. Without a target, the set is empty, so every
            // row that can be taken over shows as Neu.
            var vorhanden = new HashSet<string>(ziel is long k ? RaumnutzungProfile(k).Select(p => p.Bezeichner) : Enumerable.Empty<string>(), StringComparer.OrdinalIgnoreCase);
            // Rejection is checked before presence, so a rejected row is never shown as Vorhanden.
            // The counts are the number of non-null key values, 0, and 1 for a rejected row or 0
            // otherwise.
            var profile = lesung.Zeilen.Select(z => new RaumnutzungCsvProfil(z.Nummer, z.Profil.Nummer ?? "", z.Profil.Bezeichner ?? "",
                    !z.Uebernehmbar ? RaumnutzungCsvStand.Abgelehnt : vorhanden.Contains(z.Profil.Bezeichner) ? RaumnutzungCsvStand.Vorhanden : RaumnutzungCsvStand.Neu,
                    z.Profil.Kennwerte().Count(w => w != null), 0, z.Uebernehmbar ? 0 : 1, z.Grund))
                .ToList();
            // The short code of a hint is the text of the reason before the first colon. For
            // example, "X: text" gives "X"; without a colon, the whole reason is used.
            var hinweise = lesung.Zeilen.Where(z => !z.Uebernehmbar)
                .Select(z => new RaumnutzungCsvHinweis(z.Nummer, z.Grund.Split(':')[0], RaumnutzungCsvMeldungsart.Fehler, z.Grund)).ToList();
            // Preview only; nothing is written.
            return new RaumnutzungCsvVorschau(profile, hinweise);
        }

        /// <summary>
        /// Übernimmt die lesbaren Profile der Datei in die Zielkategorie (ohne: eine neue eigene Kategorie mit dem
        /// Namen). Ein Profil gleichen Bezeichners wird mit <paramref name="ersetzen"/> überschrieben, sonst
        /// übersprungen; in eine ausgelieferte Kategorie wird nicht geschrieben.
        /// </summary>
        private static RaumnutzungErgebnis RaumnutzungCsvUebernehmen(RaumnutzungCsvDatei datei, long? ziel, string name, bool ersetzen)
        {
            // The content is parsed again, so the import sees the same rows as the preview.
            RaumnutzungCsvLesung lesung = RaumnutzungCsv.Lesen(datei.Inhalt);
            if (lesung.Abbruch != null) return RaumnutzungErgebnis.Fehler(lesung.Abbruch);
            if (ziel == null)
            {
                // The new category is committed in its own transaction, so it remains even if a
                // check below returns an error.
                RaumnutzungErgebnis neu = RaumnutzungKategorieAnlegen(name, "", "");
                if (!neu.Ok) return neu;
                // From here on, ziel always has a value.
                ziel = neu.Id;
            }
            using DbVorgang v = DataRepository.Vorgang();
            // The target must exist and must not be delivered, whether it was passed in or just
            // created.
            DataTable k = v.Lese("SELECT \"Bezeichner\", \"ReadOnly\" FROM \"Tab_Raumnutzungskatalog\" WHERE \"ID\" = ?", new DbParam("?", ziel.Value));
            if (k.Rows.Count == 0) return RaumnutzungErgebnis.Fehler(R.RAUMNUTZUNG_MSG_KATEGORIE_FEHLT);
            if (Ganz(k.Rows[0][1]) != 0) return RaumnutzungErgebnis.Fehler(string.Format(CultureInfo.CurrentCulture, R.RAUMNUTZUNG_MSG_AUSGELIEFERT, Text(k.Rows[0][0])));
            // The fixed columns plus the key-value names are kept only if the table has them. Each
            // name is used through reflection below, so it must be a public property of
            // Raumnutzungsprofil.
            var spalten = new[] { "Nummer", "Bezeichner", "Beschreibung", RaumnutzungNormwerteSchema.SPALTE_AUSSENLUFT_PERSON }
                .Concat(RaumnutzungSchema.SPALTEN_KENNWERTE.Select(s => s.Name))
                .Where(s => DataRepository.SpalteVorhanden(RaumnutzungCtrl.TAB_PROFIL, s)).ToList();
            foreach (RaumnutzungCsvZeile z in lesung.Uebernehmbare)
            {
                // GetProperty returns null for an unknown name, and GetValue would then throw.
                // Booleans are stored as 1 or 0, and null as DBNull.
                var werte = spalten.Select(s => typeof(Raumnutzungsprofil).GetProperty(s)!.GetValue(z.Profil) is { } w
                    ? new DbParam("?", w is bool b ? (b ? 1 : 0) : w) : new DbParam("?", DBNull.Value)).ToList();
                // The existing profile is found by name within the target category, ignoring case.
                object vorhanden = v.Skalar("SELECT \"ID\" FROM \"Tab_Raumnutzungsprofil\" WHERE \"ID_Katalog\" = ? AND \"Bezeichner\" = ? COLLATE NOCASE",
                    new DbParam("?", ziel.Value), new DbParam("?", z.Profil.Bezeichner));
                if (vorhanden != null && vorhanden is not DBNull)
                {
                    // Without ersetzen, an existing profile is skipped, and skipped rows are not
                    // counted in the result.
                    if (!ersetzen) continue;
                    // The parameters are the values in column order followed by the ID of the
                    // existing row.
                    v.Ausfuehren("UPDATE \"Tab_Raumnutzungsprofil\" SET " + string.Join(", ", spalten.Select(s => "\"" + s + "\" = ?")) + " WHERE \"ID\" = ?",
                        werte.Append(new DbParam("?", vorhanden)).ToArray());
                }
                else
                    v.Ausfuehren("INSERT INTO \"Tab_Raumnutzungsprofil\" (\"ID_Katalog\", \"ReadOnly\", " + string.Join(", ", spalten.Select(s => "\"" + s + "\""))
                        + ") VALUES (?, 0, " + string.Join(", ", spalten.Select(_ => "?")) + ")", werte.Prepend(new DbParam("?", ziel.Value)).ToArray());
            }
            // All rows are written under one commit.
            v.Commit();
            // Returns the target category, which may be the one just created.
            return new RaumnutzungErgebnis(true, "", ziel.Value);
        }

        /// <summary>
        /// Null and DBNull both become null; any other value goes through Ganz.
        /// </summary>
        private static int? GanzOderLeer(object w) => w == null || w is DBNull ? null : Ganz(w);

        /// <summary>
        /// Converts a boolean switch to the 1 or 0 stored in the table. A missing value stays null.
        /// </summary>
        private static object? Schalter(bool? w) => w is bool b ? (b ? 1 : 0) : null;

        /// <summary>
        /// The reverse of Schalter: any nonzero number gives true, and null or DBNull gives null.
        /// </summary>
        private static bool? SchalterAus(object w) => w == null || w is DBNull ? null : Ganz(w) != 0;
    }
}
