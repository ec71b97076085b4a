using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    public partial class BauteilaufbauCtrl
    {
        /// <summary>
        /// The catalog/project pairs of the layer and section tables; every method picks one of
        /// each pair from its katalog flag.
        /// </summary>
        private const string TABLE_SCHICHT = "Tab_Bauteilschicht_STAMM";
        private const string TABLE_SCHICHT_PROJ = "Tab_Bauteilschicht";
        private const string TABLE_ABSCHNITT = "Tab_Bauteilabschnitt_STAMM";
        private const string TABLE_ABSCHNITT_PROJ = "Tab_Bauteilabschnitt";

        /// <summary>Kopfspalten, die das Modell als eigene Felder führt.</summary>
        private static readonly (string Spalte, Func<BauteilaufbauModel, object> Wert)[] KOPF =
        {
            ("Bezeichner", m => Leer(m.Bezeichner)), ("Beschreibung", m => Leer(m.Beschreibung)),
            ("Bauteilart", m => Leer(m.Bauteilart)), ("Quelle", m => Leer(m.Quelle)),
            ("Herkunft", m => Leer(m.Herkunft)), ("Quellkennung", m => Leer(m.Quellkennung)),
            ("Typaufbau", m => Leer(m.Typaufbau)), ("Randbedingung", m => Leer(m.Randbedingung)),
            ("Bauweise", m => Leer(m.Bauweise)), ("Klasse_Von", m => Leer(m.KlasseVon)),
            ("Klasse_Bis", m => Leer(m.KlasseBis)), ("Baualter_Herkunft", m => Leer(m.BaualterHerkunft)),
        };

        /// <summary>Ein Katalogaufbau mit Schichten und Abschnitten; <c>null</c>, wenn es ihn nicht gibt.</summary>
        public BauteilaufbauModel LesenKatalogsatz(int id) => Lesen(true, "\"ID\" = ?", new DbParam("@id", id)).FirstOrDefault();

        /// <summary>Ein Projektaufbau mit Schichten und Abschnitten; <c>null</c>, wenn es ihn nicht gibt.</summary>
        public BauteilaufbauModel LesenProjektsatz(int id) => Lesen(false, "\"ID\" = ?", new DbParam("@id", id)).FirstOrDefault();

        /// <summary>Die Katalogaufbauten nach Namen; mit <paramref name="bauteilart"/> nur die dieser Bauteilart.</summary>
        public List<BauteilaufbauModel> LesenKatalog(string bauteilart = null) =>
            string.IsNullOrWhiteSpace(bauteilart) ? Lesen(true, null)
                : Lesen(true, "\"Bauteilart\" = ?", new DbParam("@a", bauteilart.Trim()));

        /// <summary>Die Aufbauten eines Projekts nach Namen.</summary>
        public List<BauteilaufbauModel> LesenJeProjekt(int idProjekt) =>
            Lesen(false, "\"ID_Projekt\" = ?", new DbParam("@p", idProjekt));

        /// <summary>
        /// The optional bedingung is put after WHERE, and its ? placeholders are bound in order
        /// from p. A null bedingung reads the whole table.
        /// </summary>
        private static List<BauteilaufbauModel> Lesen(bool katalog, string bedingung, params DbParam[] p)
        {
            var liste = new List<BauteilaufbauModel>();
            string tab = katalog ? TABLE : TABLE_PROJ;
            if (!DataRepository.TabelleVorhanden(tab)) return liste;
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"" + tab + "\""
                + (bedingung == null ? "" : " WHERE " + bedingung) + " ORDER BY \"Bezeichner\", \"ID\"", p);
            // With no header rows the layer and section tables are not read at all.
            if (t.Rows.Count == 0) return liste;
            // The set of header IDs is what SchichtenLesen uses to throw away layers and sections
            // of other build-ups.
            var ids = new HashSet<int>(t.Rows.Cast<DataRow>().Select(r => StilleDb.Zahl(StilleDb.Feld(r, "ID"))));
            Dictionary<int, List<BauteilschichtModel>> schichten = SchichtenLesen(katalog, ids, out var abschnitte);
            foreach (DataRow r in t.Rows)
            {
                BauteilaufbauModel m = Kopf(r, tab);
                // A build-up without layers or sections gets empty lists, never null.
                m.Schichten = schichten.TryGetValue(m.ID, out var s) ? s : new List<BauteilschichtModel>();
                m.Abschnitte = abschnitte.TryGetValue(m.ID, out var a) ? a : new List<BauteilabschnittModel>();
                liste.Add(m);
            }
            return liste;
        }

        /// <summary>
        /// SimulationUngeeignet and ReadOnly become true for any nonzero stored number. Columns
        /// beyond the modelled ones are gathered by Bauteilkatalog.ZusatzLesen.
        /// </summary>
        private static BauteilaufbauModel Kopf(DataRow r, string tab) => new BauteilaufbauModel
        {
            ID = StilleDb.Zahl(StilleDb.Feld(r, "ID")),
            ID_Projekt = StilleDb.Feld(r, "ID_Projekt") is { } p ? StilleDb.Zahl(p) : null,
            Bezeichner = BaustoffCtrl.TextAus(r, "Bezeichner"),
            Beschreibung = BaustoffCtrl.TextAus(r, "Beschreibung"),
            Bauteilart = BaustoffCtrl.TextAus(r, "Bauteilart"),
            Quelle = BaustoffCtrl.TextAus(r, "Quelle"),
            Herkunft = BaustoffCtrl.TextAus(r, "Herkunft"),
            Quellkennung = BaustoffCtrl.TextAus(r, "Quellkennung"),
            Typaufbau = BaustoffCtrl.TextAus(r, "Typaufbau"),
            GruppeCode = BaustoffCtrl.TextAus(r, "Gruppe_Code"),
            KlasseCode = BaustoffCtrl.TextAus(r, "Klasse_Code"),
            SimulationUngeeignet = StilleDb.Zahl(StilleDb.Feld(r, "Simulation_Ungeeignet")) != 0,
            ReadOnly = StilleDb.Zahl(StilleDb.Feld(r, "ReadOnly")) != 0,
            Randbedingung = BaustoffCtrl.TextAus(r, "Randbedingung"),
            Bauweise = BaustoffCtrl.TextAus(r, "Bauweise"),
            KlasseVon = BaustoffCtrl.TextAus(r, "Klasse_Von"),
            KlasseBis = BaustoffCtrl.TextAus(r, "Klasse_Bis"),
            BaualterHerkunft = BaustoffCtrl.TextAus(r, "Baualter_Herkunft"),
            Zusatz = Bauteilkatalog.ZusatzLesen(r, tab),
        };

        /// <summary>
        /// Die Schichten der Aufbauten in ihrer Reihenfolge, mit den Werten ihres Baustoffs, wo die
        /// Schicht selbst keine trägt. Ein Katalogbaustoff steht mit negativer ID.
        /// </summary>
        private static Dictionary<int, List<BauteilschichtModel>> SchichtenLesen(bool katalog, ISet<int> aufbauten,
            out Dictionary<int, List<BauteilabschnittModel>> abschnitte)
        {
            var ergebnis = new Dictionary<int, List<BauteilschichtModel>>();
            abschnitte = new Dictionary<int, List<BauteilabschnittModel>>();
            // This maps a section's row ID to its Nummer, so a layer's ID_Abschnitt (a row ID)
            // turns into a section number in the model. SchichtenSchreiben reverses the mapping
            // with the freshly inserted IDs.
            var nummerJeId = new Dictionary<int, int>();
            string tabAbschnitt = katalog ? TABLE_ABSCHNITT : TABLE_ABSCHNITT_PROJ;
            // A missing section table leaves abschnitte empty, and every layer then gets Abschnitt
            // null.
            if (DataRepository.TabelleVorhanden(tabAbschnitt))
            {
                // Sorting by ID_Aufbau and Nummer makes each build-up's list come out in section
                // order.
                foreach (DataRow r in DataRepository.GetDataTable("SELECT * FROM \"" + tabAbschnitt + "\" ORDER BY \"ID_Aufbau\", \"Nummer\"").Rows)
                {
                    int idAufbau = StilleDb.Zahl(StilleDb.Feld(r, "ID_Aufbau"));
                    if (!aufbauten.Contains(idAufbau)) continue;
                    var a = new BauteilabschnittModel
                    {
                        ID = StilleDb.Zahl(StilleDb.Feld(r, "ID")),
                        Nummer = StilleDb.Zahl(StilleDb.Feld(r, "Nummer")),
                        Flaechenanteil = BaustoffCtrl.ZahlAus(r, "Flaechenanteil"),
                        Text = BaustoffCtrl.TextAus(r, "Text"),
                        Quellkennung = BaustoffCtrl.TextAus(r, "Quellkennung"),
                    };
                    nummerJeId[a.ID] = a.Nummer;
                    if (!abschnitte.TryGetValue(idAufbau, out var l)) abschnitte[idAufbau] = l = new List<BauteilabschnittModel>();
                    l.Add(a);
                }
            }
            string tab = katalog ? TABLE_SCHICHT : TABLE_SCHICHT_PROJ;
            // A missing layer table still returns with the sections already filled in.
            if (!DataRepository.TabelleVorhanden(tab)) return ergebnis;
            var baustoffe = new Dictionary<int, BaustoffModel>();
            // This local cache reads each material only once per call, even when it is shared by
            // many layers. A null result is cached too, so a missing material is not queried
            // again.
            BaustoffModel Baustoff(int id)
            {
                if (!baustoffe.TryGetValue(id, out var b))
                    baustoffe[id] = b = id < 0 ? new BaustoffCtrl().LesenKatalogsatz(-id) : new BaustoffCtrl().LesenProjektsatz(id);
                return b;
            }
            foreach (DataRow r in DataRepository.GetDataTable("SELECT * FROM \"" + tab + "\" ORDER BY \"ID_Aufbau\", \"Reihenfolge\", \"ID\"").Rows)
            {
                int idAufbau = StilleDb.Zahl(StilleDb.Feld(r, "ID_Aufbau"));
                if (!aufbauten.Contains(idAufbau)) continue;
                int? idBaustoff = StilleDb.Feld(r, "ID_Baustoff") is { } ib ? StilleDb.Zahl(ib) : null;
                // Catalog layers store plain positive catalog material IDs; negating them marks
                // them as catalog materials in the model. For example, 42 becomes -42 and is read
                // back with LesenKatalogsatz(42).
                if (katalog && idBaustoff is int k && k > 0) idBaustoff = -k;
                // Null or 0 means the layer has no material, and its values then come only from
                // the layer row.
                BaustoffModel stoff = idBaustoff is int i && i != 0 ? Baustoff(i) : null;
                var s = new BauteilschichtModel
                {
                    ID = StilleDb.Zahl(StilleDb.Feld(r, "ID")),
                    ID_Aufbau = idAufbau,
                    ID_Baustoff = idBaustoff,
                    Reihenfolge = StilleDb.Zahl(StilleDb.Feld(r, "Reihenfolge")),
                    Dicke = BaustoffCtrl.ZahlAus(r, "Dicke") ?? 0,
                    Lambda = BaustoffCtrl.ZahlAus(r, "Lambda") ?? stoff?.Lambda,
                    Rho = BaustoffCtrl.ZahlAus(r, "Rho") ?? stoff?.Rho,
                    Cp = BaustoffCtrl.ZahlAus(r, "cp") ?? stoff?.Cp,
                    IstLuftschicht = StilleDb.Zahl(StilleDb.Feld(r, "IstLuftschicht")) != 0,
                    Abschnitt = StilleDb.Feld(r, "ID_Abschnitt") is { } ia && nummerJeId.TryGetValue(StilleDb.Zahl(ia), out int nr) ? nr : null,
                    Zusatz = Bauteilkatalog.ZusatzLesen(r, tab),
                };
                if (!ergebnis.TryGetValue(idAufbau, out var l)) ergebnis[idAufbau] = l = new List<BauteilschichtModel>();
                l.Add(s);
            }
            return ergebnis;
        }

        /// <summary>
        /// Legt den Aufbau als neuen Projektaufbau im Vorgang an, mit Schichten und Abschnitten,
        /// ungesperrt. Liefert die ID des neuen Aufbaus.
        /// </summary>
        public static int ProjektaufbauEinfuegen(DbVorgang v, int idProjekt, BauteilaufbauModel a) =>
            Einfuegen(v, false, idProjekt, a);

        /// <summary>
        /// Header columns come from KOPF; ID_Projekt is added only for project tables. U_Wert is
        /// recomputed through Kennwerte, and ReadOnly is always 0.
        /// </summary>
        private static int Einfuegen(DbVorgang v, bool katalog, int? idProjekt, BauteilaufbauModel a)
        {
            string tab = katalog ? TABLE : TABLE_PROJ;
            var ziel = Spalten(v, tab);
            var werte = new List<(string Spalte, object Wert)>();
            if (!katalog) werte.Add(("ID_Projekt", idProjekt));
            werte.AddRange(KOPF.Select(k => (k.Spalte, k.Wert(a))));
            BauteilaufbauKennwerte kw = Kennwerte(a, false);
            werte.Add(("U_Wert", (object)kw.U_WM2K ?? DBNull.Value));
            // Dicke is the sum of the non-null layers' thicknesses; layers of 0.175 and 0.1 give
            // 0.275.
            werte.Add(("Dicke", (a.Schichten ?? new List<BauteilschichtModel>()).Where(s => s != null).Sum(s => s.Dicke)));
            werte.Add(("ReadOnly", 0));
            // A target table that lacks a column simply does not get that value.
            werte = werte.Where(w => ziel.Contains(w.Spalte)).ToList();
            int id = v.EinfuegenUndId("INSERT INTO \"" + tab + "\" (" + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\""))
                + ") VALUES (" + string.Join(", ", werte.Select(_ => "?")) + ")", werte.Select(w => new DbParam("@w", w.Wert ?? DBNull.Value)).ToArray());
            // The catalog classification and Zusatz can only be written after the INSERT, because
            // they need the new ID.
            Bauteilkatalog.Schreiben(v, tab, id, a.GruppeCode, a.KlasseCode, a.SimulationUngeeignet, a.Zusatz, BauteilkatalogSchema.Lesbar());
            SchichtenSchreiben(v, katalog, id, a);
            return id;
        }

        /// <summary>Schreibt Abschnitte und Schichten eines Aufbaus neu.</summary>
        private static void SchichtenSchreiben(DbVorgang v, bool katalog, int idAufbau, BauteilaufbauModel a)
        {
            string tabAbschnitt = katalog ? TABLE_ABSCHNITT : TABLE_ABSCHNITT_PROJ;
            string tabSchicht = katalog ? TABLE_SCHICHT : TABLE_SCHICHT_PROJ;
            var idJeNummer = new Dictionary<int, int>();
            bool mitAbschnitt = Spalten(v, tabAbschnitt).Count > 0;
            if (mitAbschnitt)
            {
                // The old sections are deleted and then inserted again. idJeNummer maps each
                // Nummer to its new row ID; if a Nummer appears twice, the later row wins.
                v.Ausfuehren("DELETE FROM \"" + tabAbschnitt + "\" WHERE \"ID_Aufbau\" = ?", new DbParam("@a", idAufbau));
                foreach (BauteilabschnittModel ab in (a.Abschnitte ?? new List<BauteilabschnittModel>()).Where(x => x != null))
                    idJeNummer[ab.Nummer] = v.EinfuegenUndId("INSERT INTO \"" + tabAbschnitt
                        + "\" (\"ID_Aufbau\", \"Nummer\", \"Flaechenanteil\", \"Text\", \"Quellkennung\") VALUES (?, ?, ?, ?, ?)",
                        new DbParam("@a", idAufbau), new DbParam("@n", ab.Nummer), BaustoffCtrl.Zahl("@f", ab.Flaechenanteil),
                        BaustoffCtrl.Text("@t", ab.Text), BaustoffCtrl.Text("@q", ab.Quellkennung));
            }
            // Sections are written before layers so that the layers can point to the new section
            // IDs.
            v.Ausfuehren("DELETE FROM \"" + tabSchicht + "\" WHERE \"ID_Aufbau\" = ?", new DbParam("@a", idAufbau));
            var ziel = Spalten(v, tabSchicht);
            int nr = 0;
            foreach (BauteilschichtModel s in (a.Schichten ?? new List<BauteilschichtModel>()).Where(x => x != null))
            {
                // nr counts only non-null layers and replaces a missing Reihenfolge. Layers with
                // Reihenfolge 0, 0, 5 are stored as 1, 2, 5.
                nr++;
                // Im Katalog steht ein Katalogbaustoff mit seiner eigenen ID; ein Projektbaustoff hat dort keinen Bezug.
                object baustoff = s.ID_Baustoff is int b && b != 0
                    ? (katalog ? (b < 0 ? -b : DBNull.Value) : b) : DBNull.Value;
                var werte = new List<(string Spalte, object Wert)>
                {
                    ("ID_Aufbau", idAufbau), ("Reihenfolge", s.Reihenfolge > 0 ? s.Reihenfolge : nr), ("ID_Baustoff", baustoff),
                    ("Dicke", s.Dicke), ("Lambda", (object)s.Lambda ?? DBNull.Value), ("Rho", (object)s.Rho ?? DBNull.Value),
                    ("cp", (object)s.Cp ?? DBNull.Value), ("IstLuftschicht", s.IstLuftschicht ? 1 : 0),
                    ("ID_Abschnitt", s.Abschnitt is int n && idJeNummer.TryGetValue(n, out int ida) ? ida : DBNull.Value),
                };
                werte = werte.Where(w => ziel.Contains(w.Spalte)).ToList();
                int id = v.EinfuegenUndId("INSERT INTO \"" + tabSchicht + "\" (" + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\""))
                    + ") VALUES (" + string.Join(", ", werte.Select(_ => "?")) + ")", werte.Select(w => new DbParam("@w", w.Wert)).ToArray());
                // Layers carry no group, class or simulation flag, so those arguments are null and
                // only Zusatz is written.
                Bauteilkatalog.Schreiben(v, tabSchicht, id, null, null, null, s.Zusatz, BauteilkatalogSchema.Lesbar());
            }
        }

        /// <summary>
        /// Kopiert den Katalogaufbau in das Projekt; eine schon vorhandene Kopie desselben
        /// Katalogaufbaus wird wiederverwendet. Die Katalogbaustoffe der Schichten werden ins Projekt
        /// kopiert. Liefert die ID des Projektaufbaus, 0 ohne Katalogaufbau oder bei einem Fehler.
        /// </summary>
        public int CopyFromStamm(int idKatalogaufbau, int idProjekt)
        {
            // Invalid IDs, a missing project table and an unknown catalog build-up all return 0.
            if (idKatalogaufbau <= 0 || idProjekt <= 0 || !DataRepository.TabelleVorhanden(TABLE_PROJ)) return 0;
            BauteilaufbauModel k = LesenKatalogsatz(idKatalogaufbau);
            if (k == null) return 0;
            bool mitStamm = DataRepository.SpalteVorhanden(TABLE_PROJ, "ID_Stamm");
            // When the project table has ID_Stamm, an existing copy of this catalog build-up is
            // returned (the lowest such ID) instead of copying again.
            if (mitStamm && DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Tab_Bauteilaufbau\" WHERE \"ID_Projekt\" = ? AND \"ID_Stamm\" = ? ORDER BY \"ID\" LIMIT 1",
                    new DbParam("@p", idProjekt), new DbParam("@s", idKatalogaufbau)) is { } vorhanden && vorhanden != DBNull.Value)
                return Convert.ToInt32(vorhanden, CultureInfo.InvariantCulture);
            var kopie = k.Kopie();
            var stoffe = new Dictionary<int, int>();
            // A negative ID marks a catalog material. Each one is copied into the project once and
            // shared by every layer that uses it, so two layers with -42 both get the same new ID.
            // If the copy returns 0 or less, the layer keeps its negative ID.
            foreach (BauteilschichtModel s in kopie.Schichten.Where(x => x?.ID_Baustoff is < 0))
            {
                int idStoff = -s.ID_Baustoff!.Value;
                if (!stoffe.TryGetValue(idStoff, out int neu)) stoffe[idStoff] = neu = new BaustoffCtrl().CopyFromStamm(idStoff, idProjekt);
                if (neu > 0) s.ID_Baustoff = neu;
            }
            kopie.Herkunft = "KATALOG";
            kopie.ReadOnly = false;
            // FreierName is given the names already used in the project, compared
            // case-sensitively, together with the catalog name.
            kopie.Bezeichner = FreierName(new HashSet<string>(LesenJeProjekt(idProjekt).Select(a => a.Bezeichner ?? ""), StringComparer.Ordinal),
                k.Bezeichner);
            // Im offenen Vorgang der Vorgangsklammer (etwa einer Übernahme mit Rücknahme) wird in ihm geschrieben.
            DbVorgang? laufend = Vorgangsklammer.Aktueller;
            // An already open transaction is reused; only a transaction started here is committed
            // and disposed here.
            DbVorgang v = laufend ?? DataRepository.Vorgang();
            try
            {
                int id = ProjektaufbauEinfuegen(v, idProjekt, kopie);
                // Recording ID_Stamm is what lets a later call find this copy and reuse it.
                if (mitStamm) v.Ausfuehren("UPDATE \"Tab_Bauteilaufbau\" SET \"ID_Stamm\" = ? WHERE \"ID\" = ?",
                    new DbParam("@s", idKatalogaufbau), new DbParam("@id", id));
                if (laufend == null) v.Commit();
                return id;
            }
            catch (Exception ex)
            {
                // Errors are only written to the console, and the caller sees 0.
                Console.WriteLine("Fehler beim Kopieren des Aufbaus aus dem Katalog: " + ex.Message);
                return 0;
            }
            finally
            {
                if (laufend == null) v.Dispose();
            }
        }

        /// <summary>
        /// Speichert einen Projektaufbau: ohne ID neu, sonst ersetzt er Kopf, Schichten und
        /// Abschnitte des vorhandenen. Der Name muss gesetzt und im Projekt frei sein; ein
        /// gesperrter oder fremder Aufbau wird nicht geändert.
        /// </summary>
        public Ergebnis ProjektSpeichern(int idProjekt, BauteilaufbauModel m) => Speichern(false, idProjekt, m);

        /// <summary>Speichert einen Katalogaufbau wie <see cref="ProjektSpeichern"/>; gesperrte Katalogaufbauten bleiben.</summary>
        public Ergebnis KatalogSpeichern(BauteilaufbauModel m) => Speichern(true, null, m);

        private Ergebnis Speichern(bool katalog, int? idProjekt, BauteilaufbauModel m)
        {
            string tab = katalog ? TABLE : TABLE_PROJ;
            string name = (m?.Bezeichner ?? "").Trim();
            // A null model fails here too, which is why m! below is safe to dereference.
            if (name.Length == 0) return new Ergebnis(false, Resource.BAUTEIL_MSG_AUFBAU_NAME_LEER);
            // A name longer than NAME_MAX is cut to NAME_MAX characters and loses any trailing
            // blanks.
            if (name.Length > NAME_MAX) name = name.Substring(0, NAME_MAX).TrimEnd();
            if (!DataRepository.TabelleVorhanden(tab)) return new Ergebnis(false, Format(Resource.BTA_MSG_FEHLER, tab));
            // An update requires the row to exist, to belong to idProjekt (checked for project
            // tables only) and not to be locked.
            if (m!.ID > 0)
            {
                BauteilaufbauModel alt = katalog ? LesenKatalogsatz(m.ID) : LesenProjektsatz(m.ID);
                if (alt == null) return new Ergebnis(false, Format(Resource.BAUTEIL_MSG_AUFBAU_NICHT_GEFUNDEN, m.ID));
                if (!katalog && alt.ID_Projekt != idProjekt) return new Ergebnis(false, Format(Resource.BAUTEIL_MSG_AUFBAU_FREMD, name));
                if (alt.ReadOnly) return new Ergebnis(false, Format(Resource.BAUTEIL_MSG_AUFBAU_SCHREIBGESCHUETZT, name));
            }
            // For a new build-up ID is 0, so every existing one is compared. Names are compared
            // trimmed and case-sensitively; a project of 0 is used when idProjekt is null.
            var andere = (katalog ? LesenKatalog() : LesenJeProjekt(idProjekt ?? 0)).Where(a => a.ID != m.ID);
            if (andere.Any(a => string.Equals((a.Bezeichner ?? "").Trim(), name, StringComparison.Ordinal)))
                return new Ergebnis(false, Format(Resource.BAUTEIL_MSG_AUFBAU_NAME_VERGEBEN, name));
            // Changes go into a copy, so the caller's model keeps the name it was given.
            var satz = m.Kopie();
            satz.Bezeichner = name;
            try
            {
                using DbVorgang v = DataRepository.Vorgang();
                int id;
                if (satz.ID > 0)
                {
                    id = satz.ID;
                    var ziel = Spalten(v, tab);
                    // The update touches only KOPF columns and recomputed U_Wert and Dicke;
                    // ID_Projekt and ReadOnly keep their stored values.
                    var werte = KOPF.Where(k => ziel.Contains(k.Spalte)).Select(k => (k.Spalte, Wert: k.Wert(satz))).ToList();
                    if (ziel.Contains("U_Wert")) werte.Add(("U_Wert", (object)Kennwerte(satz, false).U_WM2K ?? DBNull.Value));
                    if (ziel.Contains("Dicke")) werte.Add(("Dicke", satz.Schichten.Where(s => s != null).Sum(s => s.Dicke)));
                    v.Ausfuehren("UPDATE \"" + tab + "\" SET " + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\" = ?"))
                        + " WHERE \"ID\" = ?", werte.Select(w => new DbParam("@w", w.Wert ?? DBNull.Value)).Append(new DbParam("@id", id)).ToArray());
                    Bauteilkatalog.Schreiben(v, tab, id, satz.GruppeCode, satz.KlasseCode, satz.SimulationUngeeignet, satz.Zusatz, BauteilkatalogSchema.Lesbar());
                    // Layers and sections are fully replaced, so removing a layer from the model
                    // removes it from the table.
                    SchichtenSchreiben(v, katalog, id, satz);
                }
                else id = Einfuegen(v, katalog, idProjekt, satz);
                // Header, classification, layers and sections are committed together in one
                // Commit.
                v.Commit();
                // Updates report their success with the same message as new build-ups.
                return new Ergebnis(true, Format(Resource.BTA_MSG_ANGELEGT, name), id);
            }
            catch (Exception ex)
            {
                return new Ergebnis(false, Format(Resource.BAUTEIL_MSG_AUFBAU_NICHT_GESPEICHERT, ex.Message));
            }
        }

        /// <summary>
        /// Löscht einen Projektaufbau mit Schichten und Abschnitten, solange kein Bauteil ihn trägt.
        /// </summary>
        public Ergebnis ProjektLoeschen(int id)
        {
            BauteilaufbauModel alt = LesenProjektsatz(id);
            if (alt == null) return new Ergebnis(false, Format(Resource.BAUTEIL_MSG_AUFBAU_NICHT_GEFUNDEN, id));
            string name = alt.Bezeichner ?? "";
            // Deleting is refused while any Tab_Bauteil row refers to the build-up; the check runs
            // only if that column exists.
            if (DataRepository.SpalteVorhanden("Tab_Bauteil", "ID_Aufbau")
                && StilleDb.Zahl(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_Bauteil\" WHERE \"ID_Aufbau\" = ?", new DbParam("@a", id))) > 0)
                return new Ergebnis(false, Format(Resource.BAUTEIL_MSG_AUFBAU_VERWENDET, name), id);
            try
            {
                using DbVorgang v = DataRepository.Vorgang();
                // Layers and sections are deleted before their header, all in one transaction.
                v.Ausfuehren("DELETE FROM \"" + TABLE_SCHICHT_PROJ + "\" WHERE \"ID_Aufbau\" = ?", new DbParam("@a", id));
                if (Spalten(v, TABLE_ABSCHNITT_PROJ).Count > 0)
                    v.Ausfuehren("DELETE FROM \"" + TABLE_ABSCHNITT_PROJ + "\" WHERE \"ID_Aufbau\" = ?", new DbParam("@a", id));
                v.Ausfuehren("DELETE FROM \"" + TABLE_PROJ + "\" WHERE \"ID\" = ?", new DbParam("@id", id));
                v.Commit();
                return new Ergebnis(true, Format(Resource.BTA_MSG_GELOESCHT, name), id);
            }
            catch (Exception ex)
            {
                return new Ergebnis(false, Format(Resource.BTA_MSG_FEHLER, ex.Message), id);
            }
        }

        /// <summary>Die Spalten einer Tabelle im Vorgang; leer, wenn es die Tabelle nicht gibt.</summary>
        private static HashSet<string> Spalten(DbVorgang v, string tabelle) =>
            new HashSet<string>(v.Lese("SELECT \"name\" FROM pragma_table_info(?)", new DbParam("@t", tabelle)).Rows
                .Cast<DataRow>().Select(r => Convert.ToString(r[0], CultureInfo.InvariantCulture)), StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Blank text becomes DBNull and any other text is trimmed before it is stored.
        /// </summary>
        private static object Leer(string text) => string.IsNullOrWhiteSpace(text) ? DBNull.Value : text.Trim();

        /// <summary>
        /// Resource messages are filled in with the current culture's formatting.
        /// </summary>
        private static string Format(string muster, params object[] werte) =>
            string.Format(CultureInfo.CurrentCulture, muster, werte);
    }
}
