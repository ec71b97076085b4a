using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Simulation;
using EPOS.UI.Seiten.Simulation;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Wärmequelle und die Wärmesenken eines Erzeugers in der Simulationskonfiguration
    /// (<see cref="SimulationKonfigDienste"/>). Die Quelle steht in den WQ-Spalten der Anlagenzeile
    /// (<c>Tab_Energieanlagen.WQ_Typ</c>, <c>WQ_ID_Puffer</c>, <c>WQ_Quelltemperatur</c>,
    /// <c>WQ_ID_Quellprofil</c>, <c>WQ_Unbegrenzt</c>, <c>WQ_Regeneration</c>, die Größen der
    /// Pufferquelle und der Erdreichquelle nach den Namen von <see cref="QuelleErgebnis"/>), die Quellprofile in <c>Tab_Quellprofil</c>
    /// (<see cref="QuellprofilCtrl"/>), die Senken in <c>Z_AnlageSenke</c>
    /// (<see cref="Z_AnlageSenkeCtrl"/>) und der Speicherverbund in <c>Z_AnlagePufferVerbund</c>.
    /// Die Sondenfeldgrößen der Erdsonde (Abstand, Bohrloch, Kopfüberdeckung, Betrachtungsjahr,
    /// Anordnung) haben keine Spalte: keine Rechnung des Programms liest sie.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Steuerwerte der Quellentypen, wie <c>WQ_Typ</c> sie führt.</summary>
        private const string WQ_PUFFER = "Pufferspeicher", WQ_PROFIL = "Profil", WQ_CSV = "CSV", WQ_ERDREICH = "Erdreich", WQ_KONSTANT = "Konstant";

        /// <summary>
        /// Die wählbaren Quellentypen zur Anlagenart: die Wärmepumpe wählt unter Erdreich,
        /// konstanter Temperatur, Quellprofil, CSV-Datei und Pufferspeicher, der Kessel schöpft nur
        /// aus einem Pufferspeicher (Kaskade); andere Arten haben keine Quelle.
        /// </summary>
        internal static IReadOnlyList<Quellentyp> QuellentypenZu(int idType) => idType switch
        {
            KaeltemaschineWrgVorschlag.TYP_WAERMEPUMPE => new[]
            {
                new Quellentyp(WQ_ERDREICH, Resource.SIMQ_TYP_ERDREICH),
                new Quellentyp(WQ_KONSTANT, Resource.SIMQ_TYP_KONSTANTE_TEMPERATUR),
                new Quellentyp(WQ_PROFIL, Resource.SIMQ_TYP_QUELLPROFIL),
                new Quellentyp(WQ_CSV, Resource.SIMQ_TYP_CSV_DATEI),
                new Quellentyp(WQ_PUFFER, Resource.SIMQ_TYP_PUFFERSPEICHER),
            },
            KaeltemaschineWrgVorschlag.TYP_HEIZKESSEL => new[] { new Quellentyp(WQ_PUFFER, Resource.SIMQ_TYP_PUFFERSPEICHER) },
            _ => Array.Empty<Quellentyp>(),
        };

        /// <summary>Die Quelltemperatur, die die Ansicht ohne gespeicherte Temperatur anbietet [°C].</summary>
        private const double WQ_TEMPERATUR_VORGABE = 10.0;

        /// <summary>
        /// Die Bauart (<c>Tab_WP.Typ</c>) des Geräts einer Wärmepumpen-Anlage; leer für andere
        /// Anlagen und ohne Gerät.
        /// </summary>
        internal static string WpBauart(int idAnlage, int idType) => idAnlage <= 0 || idType != KaeltemaschineWrgVorschlag.TYP_WAERMEPUMPE ? ""
            : Text(DataRepository.ExecuteScalar("SELECT w.\"Typ\" FROM \"Tab_WP\" w INNER JOIN \"Tab_Energieanlagen\" a ON w.\"ID\" = a.\"ID_WP\" WHERE a.\"ID\" = ?",
                new DbParam("?", idAnlage))).Trim();

        /// <summary>
        /// Die Bauart bindet die Quelle, wenn ihr Normpunkt die Luft ist
        /// (<see cref="Kennlinienarbeitspunkt.Normpunkt"/>): der Lauf rechnet dann mit der
        /// Außentemperatur.
        /// </summary>
        internal static bool WpBauartGebunden(string bauart) => Kennlinienarbeitspunkt.Normpunkt(bauart)?.Kennung == 'A';

        /// <summary>Die Anlagenzeile des Projekts; <c>null</c>, wenn die Anlage nicht zum Projekt gehört.</summary>
        private static DataRow? WqAnlage(int idProjekt, int idAnlage)
        {
            if (idAnlage <= 0 || !DataRepository.TabelleVorhanden("Tab_Energieanlagen")) return null;
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                new DbParam("?", idAnlage), new DbParam("?", idProjekt));
            return t.Rows.Count > 0 ? t.Rows[0] : null;
        }

        /// <summary>Der gespeicherte Quellentyp der Anlage; leer ohne Anlage oder Typ.</summary>
        internal static string WqTypLesen(int idProjekt, int idAnlage) =>
            WqAnlage(idProjekt, idAnlage) is { } r ? (StilleDb.Text(StilleDb.Feld(r, "WQ_Typ")) ?? "").Trim() : "";

        /// <summary>
        /// Schreibt den Quellentyp der Anlage, wenn ihre Art ihn anbietet; ein anderer als
        /// Pufferspeicher löst den Quellpuffer. <c>false</c>, wenn nichts geschrieben wurde.
        /// </summary>
        internal static bool WqTypSchreiben(int idProjekt, int idAnlage, string typ, int idPuffer = 0)
        {
            if (WqAnlage(idProjekt, idAnlage) is not { } r
                || !QuellentypenZu(Ganz(r["ID_Type"])).Any(q => q.Wert == typ)) return false;
            return DataRepository.ExecuteNonQuery(
                "UPDATE \"Tab_Energieanlagen\" SET \"WQ_Typ\" = ?, \"WQ_ID_Puffer\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                new DbParam("?", typ), new DbParam("?", typ == WQ_PUFFER && idPuffer > 0 ? idPuffer : (object)DBNull.Value),
                new DbParam("?", idAnlage), new DbParam("?", idProjekt)) == 1;
        }

        /// <summary>
        /// Schreibt einen einfachen Quellentyp; die konstante Quelle mit ihrer Temperatur
        /// (<c>WQ_Quelltemperatur</c>).
        /// </summary>
        internal static bool WqEinfachSchreiben(int idProjekt, int idAnlage, string typ, double temperatur) =>
            WqTypSchreiben(idProjekt, idAnlage, typ)
            && (typ != WQ_KONSTANT || WqSpalteSchreiben(idProjekt, idAnlage, "WQ_Quelltemperatur", temperatur));

        /// <summary>Die gespeicherte Quelltemperatur der Anlage; ohne Wert die Vorgabe der Ansicht.</summary>
        internal static double WqTemperaturLesen(int idProjekt, int idAnlage) =>
            StilleDb.Kommazahl(StilleDb.Feld(WqAnlage(idProjekt, idAnlage), "WQ_Quelltemperatur"), WQ_TEMPERATUR_VORGABE);

        /// <summary>
        /// Bindet ein Quellprofil des Projekts (<c>WQ_ID_Quellprofil</c>) mit dem Quellentyp
        /// (Profil oder CSV) an die Anlage. <c>false</c> für ein fremdes Profil oder wenn nichts
        /// geschrieben wurde.
        /// </summary>
        internal static bool WqProfilBinden(int idProjekt, int idAnlage, string typ, int idProfil) =>
            QuellprofilCtrl.Lesen(idProfil) is { } kopf && kopf.ID_Projekt == idProjekt
            && WqTypSchreiben(idProjekt, idAnlage, typ)
            && WqSpalteSchreiben(idProjekt, idAnlage, "WQ_ID_Quellprofil", idProfil);

        private static bool WqSpalteSchreiben(int idProjekt, int idAnlage, string spalte, object wert) =>
            DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET \"" + spalte + "\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                new DbParam("?", wert), new DbParam("?", idAnlage), new DbParam("?", idProjekt)) == 1;

        /// <summary>Schreibt die Werte in ihre Spalten der Anlagenzeile, soweit die Datenbank die Spalten führt (<c>null</c> als NULL).</summary>
        private static void WqSpaltenSchreiben(int idProjekt, int idAnlage, params (string Spalte, object? Wert)[] werte)
        {
            var da = werte.Where(w => DataRepository.SpalteVorhanden("Tab_Energieanlagen", w.Spalte)).ToList();
            if (da.Count == 0) return;
            DataRepository.ExecuteNonQuery("UPDATE \"Tab_Energieanlagen\" SET " + string.Join(", ", da.Select(w => "\"" + w.Spalte + "\" = ?"))
                + " WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                da.Select(w => new DbParam("?", w.Wert ?? DBNull.Value)).Append(new DbParam("?", idAnlage)).Append(new DbParam("?", idProjekt)).ToArray());
        }

        /// <summary>
        /// Die Quelle aus einer CSV-Datei: die Dateiwahl des Programms liefert die Datei, ihre
        /// Werte (einer je Zeile; 12 Monats-, 365 Tages- oder 8760 Stundenwerte) werden als
        /// Quellprofil des Projekts mit dem Dateinamen gesichert und die Anlage auf die Quelle CSV
        /// gestellt und daran gebunden. Ohne gewählte Datei die stille Rückmeldung.
        /// </summary>
        internal static async System.Threading.Tasks.Task<Rueckmeldung> WqCsvWaehlen(int idProjekt, int idAnlage)
        {
            if (WqAnlage(idProjekt, idAnlage) is null) return Rueckmeldung.Still;
            string? pfad = await Dienste.Datei.Oeffnen(Resource.SIMQ_CSV_DATEIDIALOG_TITEL, "CSV (*.csv)|*.csv");
            if (string.IsNullOrEmpty(pfad)) return Rueckmeldung.Still;
            double[]? werte = WqCsvWerte(System.IO.File.ReadAllLines(pfad));
            string art = werte == null ? "" : new[] { QuellprofilCtrl.BETRIEBSART_MONAT, QuellprofilCtrl.BETRIEBSART_TAG, QuellprofilCtrl.BETRIEBSART_STUNDE }
                .FirstOrDefault(a => QuellprofilCtrl.WerteanzahlZu(a) == werte.Length) ?? "";
            if (art.Length == 0) return new Rueckmeldung(false, Resource.SIMQ_CSV_FEHLER);
            int idProfil = WqProfilSpeichern(idProjekt, new QuellprofilInhalt(System.IO.Path.GetFileNameWithoutExtension(pfad), System.IO.Path.GetFileName(pfad), art, werte));
            if (idProfil <= 0 || !WqProfilBinden(idProjekt, idAnlage, WQ_CSV, idProfil))
                return new Rueckmeldung(false, Resource.SIMQ_CSV_FEHLER);
            return Rueckmeldung.Still;
        }

        /// <summary>Die Zahlen der Zeilen (Punkt oder Komma als Dezimalzeichen); <c>null</c>, wenn eine Zeile keine Zahl ist.</summary>
        internal static double[]? WqCsvWerte(IEnumerable<string> zeilen)
        {
            var werte = new List<double>();
            foreach (string zeile in zeilen)
            {
                string t = zeile.Trim().TrimEnd(';').Replace(',', '.');
                if (t.Length == 0) continue;
                if (!double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out double w)) return null;
                werte.Add(w);
            }
            return werte.ToArray();
        }

        /// <summary>
        /// Die Gaben der Quelle Pufferspeicher: der gespeicherte Satz der Anlage (mit Vor- und
        /// Rücklauf der Anlage für den festen Temperaturbezug), die Speicher des Projekts mit ihrer
        /// Prüfung als Quelle dieser Anlage und die Kapazität aus Liter und Spreizung.
        /// </summary>
        internal static IReadOnlyDictionary<string, object>? WqPufferGaben(int idProjekt, int idAnlage)
        {
            if (WqAnlage(idProjekt, idAnlage) is not { } r) return null;
            int idPuffer = (StilleDb.Text(StilleDb.Feld(r, "WQ_Typ")) ?? "").Trim() == WQ_PUFFER ? StilleDb.Zahl(StilleDb.Feld(r, "WQ_ID_Puffer")) : 0;
            var daten = new QuellePufferspeicherDaten
            {
                WPName = Text(r["Bezeichner"]),
                IstKessel = Ganz(r["ID_Type"]) == KaeltemaschineWrgVorschlag.TYP_HEIZKESSEL,
                IdPuffer = idPuffer,
                Pufferspeicher = WaermesenkeClass.PufferName(idPuffer),
                Unbegrenzt = StilleDb.Zahl(StilleDb.Feld(r, "WQ_Unbegrenzt")) != 0,
                Regeneration = StilleDb.Kommazahl(StilleDb.Feld(r, "WQ_Regeneration")),
                Quelltemperatur = StilleDb.Kommazahl(StilleDb.Feld(r, "WQ_Quelltemperatur"), WQ_TEMPERATUR_VORGABE),
                Spreizung = StilleDb.Kommazahl(StilleDb.Feld(r, "WQ_Spreizung")),
                Anschlusshoehe = StilleDb.Feld(r, "WQ_Anschlusshoehe") is { } hoehe ? StilleDb.Kommazahl(hoehe) : null,
                TemperaturModus = (StilleDb.Text(StilleDb.Feld(r, "WQ_TemperaturModus")) ?? "").Trim(),
                VorlaufAnlage = StilleDb.Zahl(StilleDb.Feld(r, "Vorlauf")),
                RuecklaufAnlage = StilleDb.Zahl(StilleDb.Feld(r, "Ruecklauf")),
            };
            return new Dictionary<string, object>
            {
                [nameof(QuellePufferspeicherDialog.Daten)] = daten,
                [nameof(QuellePufferspeicherDialog.Puffer)] = WqPufferzeilen(idProjekt, idAnlage),
                [nameof(QuellePufferspeicherDialog.Neuladen)] = (Func<IReadOnlyList<QuellPufferzeile>>)(() => WqPufferzeilen(idProjekt, idAnlage)),
                [nameof(QuellePufferspeicherDialog.Kapazitaet)] = (Func<double, double, double>)((liter, spreizung) => liter * 1.16 * spreizung / 1000.0),
            };
        }

        /// <summary>
        /// Die Speicher des Projekts als Quellen der Anlage: ein Kältespeicher mit der Prüfung der
        /// Kältespeicherquelle, ein Wärmespeicher mit der Prüfung der Quellanbindung.
        /// </summary>
        private static IReadOnlyList<QuellPufferzeile> WqPufferzeilen(int idProjekt, int idAnlage)
        {
            var liste = new List<QuellPufferzeile>();
            if (!DataRepository.TabelleVorhanden(PufferSpCtrl.TABLE)) return liste;
            foreach (DataRow z in DataRepository.GetDataTable("SELECT \"ID\" FROM \"Tab_Pufferspeicher\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"",
                         new DbParam("?", idProjekt)).Rows)
            {
                if (WaermesenkeClass.PufferLesen(Ganz(z[0])) is not { } p) continue;
                bool kaelte = WaermesenkeClass.IstKaelteVerwendung(WaermesenkeClass.WirksameVerwendung(p));
                string pruefung = kaelte ? Kaeltespeicherquelle.Pruefen(idProjekt, idAnlage, p.ID) ?? ""
                    : WaermesenkeClass.QuellePruefen(idProjekt, idAnlage, p.ID).Fehler ?? "";
                liste.Add(new QuellPufferzeile
                {
                    Id = p.ID,
                    Bezeichner = p.Bezeichner,
                    Anzeige = p.Bezeichner,
                    Gesamtvolumen = (int)Math.Round(p.Gesamtvolumen),
                    Kaeltespeicher = kaelte,
                    Pruefung = pruefung,
                    Daten = Speicherkachel(p).Temperaturpaar,
                });
            }
            return liste;
        }

        /// <summary>
        /// Schreibt die Quelle Pufferspeicher, wenn der Speicher als Quelle der Anlage taugt: Typ,
        /// Speicher und (wo die Spalten geführt werden) unbegrenzt, Regeneration, Quelltemperatur,
        /// Spreizung, Entnahmehöhe und Temperaturbezug; beim festen Bezug Vor- und Rücklauf der Anlage.
        /// </summary>
        internal static Rueckmeldung WqPufferSchreiben(int idProjekt, int idAnlage, QuellePufferspeicherDaten daten)
        {
            if (WqAnlage(idProjekt, idAnlage) is null || daten.IdPuffer <= 0) return new Rueckmeldung(false, Resource.SIMQ_PUFFER_MSG_AUSWAHL);
            string? fehler = Kaeltespeicherquelle.IstKaeltespeicher(idProjekt, daten.IdPuffer)
                ? Kaeltespeicherquelle.Pruefen(idProjekt, idAnlage, daten.IdPuffer)
                : WaermesenkeClass.QuellePruefen(idProjekt, idAnlage, daten.IdPuffer).Fehler;
            if (!string.IsNullOrEmpty(fehler)) return new Rueckmeldung(false, fehler);
            if (!WqTypSchreiben(idProjekt, idAnlage, WQ_PUFFER, daten.IdPuffer)) return new Rueckmeldung(false, Resource.SIMQ_PUFFER_MSG_AUSWAHL);
            WqSpaltenSchreiben(idProjekt, idAnlage, ("WQ_Unbegrenzt", daten.Unbegrenzt ? 1 : 0), ("WQ_Regeneration", daten.Regeneration),
                ("WQ_Quelltemperatur", daten.Quelltemperatur), ("WQ_Spreizung", daten.Spreizung), ("WQ_Anschlusshoehe", daten.Anschlusshoehe),
                ("WQ_TemperaturModus", daten.TemperaturModus));
            if (daten.IstKessel && daten.RuecklaufAnlage > 0 && daten.VorlaufAnlage > daten.RuecklaufAnlage)
                WqSpaltenSchreiben(idProjekt, idAnlage, ("Vorlauf", daten.VorlaufAnlage), ("Ruecklauf", daten.RuecklaufAnlage));
            return Rueckmeldung.Still;
        }

        /// <summary>
        /// Die Gaben des Quellprofils: die Profile des Projekts, Lesen und Sichern eines Profils
        /// und die Zahl der Werte je Betriebsart. Der Dialog beginnt mit dem gebundenen Profil der
        /// Anlage, ohne eines mit einem neuen.
        /// </summary>
        internal static IReadOnlyDictionary<string, object>? WqProfilGaben(int idProjekt, int idAnlage)
        {
            if (WqAnlage(idProjekt, idAnlage) is not { } r || !DataRepository.TabelleVorhanden(QuellprofilCtrl.TABLE)) return null;
            var profile = DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\" FROM \"Tab_Quellprofil\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"",
                    new DbParam("?", idProjekt)).Rows.Cast<DataRow>()
                .Select(z => new QuellprofilZeile(Ganz(z[0]), Text(z[1]))).ToList();
            return QuellprofilDialogGaben(idProjekt,
                new QuellprofilDaten { WPName = Text(r["Bezeichner"]), IdQuellprofil = StilleDb.Zahl(StilleDb.Feld(r, "WQ_ID_Quellprofil")) },
                profile, null);
        }

        /// <summary>
        /// Die Gaben des Quellprofildialogs zu <paramref name="daten"/> und den wählbaren
        /// <paramref name="profile"/>; ein neues Profil trägt die <paramref name="einheit"/>
        /// (<c>null</c>: ohne Einheit, die Quelltemperatur der Wärmepumpe).
        /// </summary>
        internal static Dictionary<string, object> QuellprofilDialogGaben(int idProjekt, QuellprofilDaten daten,
            IReadOnlyList<QuellprofilZeile> profile, string? einheit)
        {
            var gaben = new Dictionary<string, object>
            {
                [nameof(QuellprofilDialog.Daten)] = daten,
                [nameof(QuellprofilDialog.Profile)] = profile,
                [nameof(QuellprofilDialog.ProfilLesen)] = (Func<int, QuellprofilInhalt>)(id => WqProfilLesen(idProjekt, id)),
                [nameof(QuellprofilDialog.Speichern)] = (Func<QuellprofilInhalt, int>)(inhalt => WqProfilSpeichern(idProjekt, inhalt, einheit)),
                [nameof(QuellprofilDialog.Werteanzahl)] = (Func<string, int>)QuellprofilCtrl.WerteanzahlZu,
                [nameof(QuellprofilDialog.CsvSpeichern)] = (Func<Zeichnung.Zeichenmodell, string, Zeitraster, Task>)GanglinienCsvSpeichern,
                [nameof(QuellprofilDialog.CsvWaehlen)] = (Func<Task<string?>>)(async () => await Dienste.Datei.Oeffnen(Resource.SIMQ_CSV_DATEIDIALOG_TITEL, "CSV (*.csv)|*.csv")),
                [nameof(QuellprofilDialog.CsvWege)] = GanglinienFormatwege.Kern(),
                [nameof(QuellprofilDialog.Jahresbild)] = (Func<string, double[], Task<Zeichnung.Zeichenmodell>>)((art, werte) => Task.FromResult(Quellprofilbild(art, werte))),
            };
            if (einheit != null) gaben[nameof(QuellprofilDialog.EinheitAnzeige)] = einheit;
            return gaben;
        }

        /// <summary>Ein Profil des Projekts; ohne Profil der leere Inhalt ohne Werte.</summary>
        private static QuellprofilInhalt WqProfilLesen(int idProjekt, int id)
        {
            if (QuellprofilCtrl.Lesen(id) is not { } kopf || kopf.ID_Projekt != idProjekt)
                return new QuellprofilInhalt("", "", QuellprofilCtrl.BETRIEBSART_MONAT, null);
            double[] werte = QuellprofilCtrl.WerteLesen(id);
            return new QuellprofilInhalt(kopf.Bezeichner, kopf.Beschreibung, kopf.Betriebsart, werte.Length > 0 ? werte : null);
        }

        /// <summary>
        /// Sichert ein Profil im Projekt: ein Profil gleicher Bezeichnung wird überschrieben, sonst
        /// angelegt; mit <paramref name="einheit"/> trägt es diese Einheit. Die Id des Profils, 0 bei Fehler.
        /// </summary>
        internal static int WqProfilSpeichern(int idProjekt, QuellprofilInhalt inhalt, string? einheit = null)
        {
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(QuellprofilCtrl.TABLE) || string.IsNullOrWhiteSpace(inhalt.Bezeichner)) return 0;
            string werte = string.Join(QuellprofilCtrl.TRENNER.ToString(), (inhalt.Werte ?? Array.Empty<double>()).Select(w => w.ToString("R", CultureInfo.InvariantCulture)));
            int id = Ganz(DataRepository.ExecuteScalar("SELECT MIN(\"ID\") FROM \"Tab_Quellprofil\" WHERE \"ID_Projekt\" = ? AND \"Bezeichner\" = ?",
                new DbParam("?", idProjekt), new DbParam("?", inhalt.Bezeichner)));
            if (id > 0)
            {
                if (einheit != null)
                    DataRepository.ExecuteNonQuery("UPDATE \"Tab_Quellprofil\" SET \"Einheit\" = ? WHERE \"ID\" = ?", new DbParam("?", einheit), new DbParam("?", id));
                return DataRepository.ExecuteNonQuery("UPDATE \"Tab_Quellprofil\" SET \"Beschreibung\" = ?, \"Art\" = ?, \"Werte\" = ? WHERE \"ID\" = ?",
                    new DbParam("?", inhalt.Beschreibung ?? ""), new DbParam("?", inhalt.Betriebsart), new DbParam("?", werte), new DbParam("?", id)) == 1 ? id : 0;
            }
            if (DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_Quellprofil\" (\"ID_Projekt\", \"Bezeichner\", \"Beschreibung\", \"Art\", \"Einheit\", \"Werte\") VALUES (?, ?, ?, ?, ?, ?)",
                    new DbParam("?", idProjekt), new DbParam("?", inhalt.Bezeichner), new DbParam("?", inhalt.Beschreibung ?? ""),
                    new DbParam("?", inhalt.Betriebsart), new DbParam("?", einheit ?? ""), new DbParam("?", werte)) != 1) return 0;
            return Ganz(DataRepository.ExecuteScalar("SELECT MAX(\"ID\") FROM \"Tab_Quellprofil\" WHERE \"ID_Projekt\" = ?", new DbParam("?", idProjekt)));
        }

        /// <summary>
        /// Die Gaben der Quelle Erdreich: Projekt, Name der Wärmepumpe, der gespeicherte Satz der
        /// Quelle, die Außentemperatur der Klimaregion (<see cref="SimulationControl.Aussentemperatur"/>)
        /// und die Auslegungswerte für die Vorprüfung nach VDI 4640 (<see cref="ErdreichVorpruefungCtrl"/>).
        /// </summary>
        internal static IReadOnlyDictionary<string, object>? WqErdreichGaben(int idProjekt, int idAnlage)
        {
            if (WqAnlage(idProjekt, idAnlage) is not { } r) return null;
            return new Dictionary<string, object>
            {
                [nameof(QuelleErdreichDialog.Daten)] = new QuelleErdreichDaten
                {
                    IdProjekt = idProjekt,
                    WPName = Text(r["Bezeichner"]),
                    Quellsystem = StilleDb.Text(StilleDb.Feld(r, "WQ_Quellsystem")) ?? "Kollektor",
                    Tiefe = StilleDb.Kommazahl(StilleDb.Feld(r, "WQ_Tiefe")),
                    Flaeche = StilleDb.Kommazahl(StilleDb.Feld(r, "WQ_Flaeche")),
                    Anzahl = StilleDb.Zahl(StilleDb.Feld(r, "WQ_Anzahl")),
                    Spreizung = StilleDb.Kommazahl(StilleDb.Feld(r, "WQ_SpreizungErdreich")),
                    Bodentyp = StilleDb.Text(StilleDb.Feld(r, "WQ_Bodentyp")) ?? "",
                    Klimazone = StilleDb.Zahl(StilleDb.Feld(r, "WQ_Klimazone")),
                    Aussentemperatur = SimulationControl.Aussentemperatur(idProjekt),
                    Auslegung = ErdreichVorpruefungCtrl.Auslegungswerte(idProjekt, idAnlage),
                },
                [nameof(QuelleErdreichDialog.CsvSpeichern)] = (Func<Zeichnung.Zeichenmodell, string, Zeitraster, Task>)GanglinienCsvSpeichern,
            };
        }

        /// <summary>
        /// Schreibt die Quelle Erdreich: den Quellentyp und den Satz des Dialogs (Quellsystem,
        /// Tiefe bzw. Sondenlänge, Fläche, Anzahl, Spreizung, Bodentyp, Klimazone).
        /// <c>false</c>, wenn die Anlage die Quelle nicht anbietet.
        /// </summary>
        internal static bool WqErdreichSchreiben(int idProjekt, int idAnlage, QuelleErdreichDaten daten)
        {
            if (!WqTypSchreiben(idProjekt, idAnlage, WQ_ERDREICH)) return false;
            WqSpaltenSchreiben(idProjekt, idAnlage, ("WQ_Quellsystem", daten.Quellsystem), ("WQ_Tiefe", daten.Tiefe), ("WQ_Flaeche", daten.Flaeche),
                ("WQ_Anzahl", daten.Anzahl), ("WQ_SpreizungErdreich", daten.Spreizung), ("WQ_Bodentyp", daten.Bodentyp), ("WQ_Klimazone", daten.Klimazone));
            return true;
        }

        // ------------------------------------------------------------------ Wärmesenken

        /// <summary>Die Ziele der Wärmesenken (Steuerwerte von <c>Z_AnlageSenke.Ziel</c>) mit ihrem Text; die Pufferziele mit der Verwendung ihrer Speicher.</summary>
        private static readonly (string Ziel, string Text, string? Verwendung)[] SENKENZIELE =
        {
            ("Heizkreis", Resource.SIM_HEIZKREIS, null),
            ("PufferHeizung", Resource.SIM_ZIEL_PUFFERSPEICHER_HEIZUNG, "Heizung"),
            ("PufferBrauchwasser", Resource.SIM_ZIEL_PUFFERSPEICHER_BRAUCHWASSER, "Brauchwasser"),
            ("PufferKombi", Resource.SIM_ZIEL_PUFFERSPEICHER_KOMBI, "Kombi"),
            ("PufferProzess", Resource.SIM_ZIEL_PUFFERSPEICHER_PROZESS, "Prozess"),
        };

        /// <summary>Die Bedarfsarten des Heizkreises (<see cref="Senkenvorbelegung"/>) mit ihrem Text.</summary>
        private static readonly (string Wert, string Text)[] SENKENBEDARFSARTEN =
        {
            ("Heizung", Resource.SIM_BEDARF_HEIZWAERME),
            ("Warmwasser", Resource.SIM_BEDARF_WARMWASSER),
            ("Beides", Resource.SIM_BEDARF_BEIDES),
        };

        /// <summary>
        /// Die Gaben des Wärmesenkenblatts eines Wärmeerzeugers: seine Senken nach Rang, die
        /// Wärmespeicher des Projekts, der Speicherverbund am Leitspeicher, mit einer PV-Anlage im Projekt die PV-Priorität (PV-Modus), und das Schreiben.
        /// </summary>
        internal static IReadOnlyDictionary<string, object>? SenkenblattGaben(int idProjekt, int idAnlage)
        {
            if (WqAnlage(idProjekt, idAnlage) is not { } r || !Senkenvorbelegung.IstWaermeerzeuger(Ganz(r["ID_Type"])) || !Z_AnlageSenkeCtrl.SpalteVorhanden())
                return null;
            var verbund = SenkenVerbundLesen(idAnlage);
            var dienste = new WaermesenkeDienste
            {
                Zeilen = () => SenkenzeilenLesen(idAnlage),
                Puffer = () => SenkenPufferListe(idProjekt, null),
                VerbundKandidaten = ziel => SenkenPufferListe(idProjekt, SENKENZIELE.FirstOrDefault(z => z.Ziel == ziel).Verwendung ?? ""),
                VerbundKapazitaet = (leit, mitglieder) => new[] { leit }.Concat(mitglieder).Distinct()
                    .Sum(id => WaermesenkeClass.PufferLesen(id) is { } p && p.ID_Projekt == idProjekt ? p.Q_max : 0),
                Position = (_, unterRang1) => unterRang1 ? Resource.PSP_ROLLE_SENKENSPEICHER : Resource.PSP_ROLLE_HAUPTSENKE,
                PufferName = id => WaermesenkeClass.PufferName(id) is { Length: > 0 } n ? n : null,
                ZielAnzeige = ziel => SENKENZIELE.FirstOrDefault(z => z.Ziel == ziel).Text,
                HarterBefund = (zeilen, mitglieder) => SenkenBefund(idProjekt, idAnlage, zeilen, mitglieder),
                Pruefen = (zeilen, _) => zeilen.Count == 0
                    ? new WaermesenkeDienste.Pruefung(false, Resource.SIMENG_SENKENLISTE_LEER)
                    : SenkenSorptionBefund(idProjekt, idAnlage, Ganz(r["ID_Type"]), zeilen) is { } befund
                        ? new WaermesenkeDienste.Pruefung(false, befund) : new WaermesenkeDienste.Pruefung(true),
                Schreiben = (zeilen, mitglieder) => SenkenSchreiben(idAnlage, zeilen, mitglieder) | LeitAbweichungSchreiben(idAnlage, zeilen),
                VerbundKandidatenLeit = leit => SenkenVerbundKandidatenLeit(idProjekt, leit),
                Verbundanzeige = (_, leit, mitglieder) => SenkenVerbundanzeige(idProjekt, leit, mitglieder),
                LeitZielFrage = (zeilen, _) => SenkenLeitZielFrage(idProjekt, idAnlage, zeilen),
                WeicheBefunde = zeilen => SenkenSorptionHinweise(Ganz(r["ID_Type"]), Text(r["Bezeichner"]), zeilen),
            };
            return new Dictionary<string, object>
            {
                [nameof(WaermesenkeDialog.Daten)] = new WaermesenkeDaten { AnlagenName = Text(r["Bezeichner"]), PvModus = LadeprofilCtrl.Projektquellen(idProjekt).HatPv, VerbundMitglieder = verbund.Count > 0 ? verbund : null },
                [nameof(WaermesenkeDialog.Dienste)] = dienste,
                [nameof(WaermesenkeDialog.VerwendungZuZiel)] = (Func<string, string>)SenkenVerwendung,
                [nameof(WaermesenkeDialog.VerwaltungGaben)] = (Func<string, EPOS.UI.Dialoge.Erzeuger.PufferverwaltungEinstieg>)(verwendung => PufferverwaltungGaben(idProjekt, 0) is { } e
                    ? e with { Gaben = new Dictionary<string, object>(e.Gaben) { [nameof(EPOS.UI.Dialoge.Erzeuger.PufferspeicherDialog.Verwendung)] = verwendung } } : null!),
                [nameof(WaermesenkeDialog.Ziele)] = SenkenZielliste(idProjekt, Ganz(r["ID_Type"])).Select(z => z.Ziel).ToList(),
                [nameof(WaermesenkeDialog.Zieltexte)] = SenkenZielliste(idProjekt, Ganz(r["ID_Type"])).Select(z => z.Text).ToList(),
                [nameof(WaermesenkeDialog.ZielSorptionsantriebText)] = Resource.SIM_ZIEL_SORPTIONSANTRIEB,
                [nameof(WaermesenkeDialog.Zielanlagen)] = SenkenZielanlagen(idProjekt),
                [nameof(WaermesenkeDialog.Pufferziele)] = SENKENZIELE.Where(z => z.Verwendung != null).Select(z => z.Ziel).ToList(),
                [nameof(WaermesenkeDialog.Bedarfsarten)] = SENKENBEDARFSARTEN.Select(b => b.Wert).ToList(),
                [nameof(WaermesenkeDialog.Bedarfsarttexte)] = SENKENBEDARFSARTEN.Select(b => b.Text).ToList(),
            };
        }

        /// <summary>Die Wärmesenken der Anlage nach Rang, wie das Blatt sie führt.</summary>
        private static IReadOnlyList<SenkenzeileDaten> SenkenzeilenLesen(int idAnlage) =>
            new Z_AnlageSenkeCtrl().LesenBestandJeAnlage(idAnlage).Select(s => new SenkenzeileDaten
            {
                Ziel = (s.Ziel ?? "").Trim(),
                IdPuffer = s.ID_Puffer,
                IdZielanlage = s.ID_Zielanlage ?? 0,
                Bedarfsart = (s.Bedarfsart ?? "").Trim(),
                Ladeprio = s.Ladeprio,
                LadeprioPv = s.Ladeprio_PV,
                Ladegrenze = s.Ladegrenze > 0 ? s.Ladegrenze : null,
                Anschlusshoehe = s.Anschlusshoehe >= 0 ? s.Anschlusshoehe : null,
            }).ToList();

        /// <summary>Die Speicher im Verbund der Anlage (<c>Z_AnlagePufferVerbund</c>) nach ID.</summary>
        private static List<int> SenkenVerbundLesen(int idAnlage) =>
            !DataRepository.TabelleVorhanden("Z_AnlagePufferVerbund") ? new List<int>()
                : DataRepository.GetDataTable("SELECT \"ID_Puffer\" FROM \"Z_AnlagePufferVerbund\" WHERE \"ID_Anlage\" = ? ORDER BY \"ID\"",
                    new DbParam("?", idAnlage)).Rows.Cast<DataRow>().Select(z => Ganz(z[0])).ToList();

        /// <summary>Die Wärmespeicher des Projekts, mit einer Verwendung nur die dieser Verwendung.</summary>
        private static IReadOnlyList<SenkenPuffer> SenkenPufferListe(int idProjekt, string? verwendung) =>
            Konfigspeicher(idProjekt)
                .Where(s => verwendung == null || string.Equals(s.Verwendung, verwendung, StringComparison.OrdinalIgnoreCase))
                .Select(s => new SenkenPuffer(s.IdPuffer, s.Bezeichner, 0, s.Verwendung)).ToList();

        /// <summary>
        /// Der Befund, der das Schreiben sperrt: der Quellpuffer der Anlage darf nicht zugleich ihre
        /// Senke oder Mitglied ihres Verbunds sein (<see cref="WaermesenkeClass.QuellePruefen"/>).
        /// </summary>
        private static string? SenkenBefund(int idProjekt, int idAnlage, IReadOnlyList<SenkenzeileDaten> zeilen, IReadOnlyList<int> verbund)
        {
            int quelle = WaermesenkeClass.QuellPufferDerAnlage(idProjekt, idAnlage);
            if (quelle <= 0) return null;
            if (zeilen.Any(z => z.IdPuffer == quelle)) return Resource.SIM_QUELLE_GLEICH_EIGENE_SENKE;
            if (verbund.Contains(quelle)) return Resource.SIM_QUELLE_IM_EIGENEN_VERBUND;
            return null;
        }

        /// <summary>
        /// Ersetzt die Senken der Anlage (Rang nach der Reihenfolge) und ihren Speicherverbund.
        /// <c>true</c>, wenn sich der gespeicherte Stand geändert hat.
        /// </summary>
        private static bool SenkenSchreiben(int idAnlage, IReadOnlyList<SenkenzeileDaten> zeilen, IReadOnlyList<int> verbund)
        {
            var vorher = SenkenzeilenLesen(idAnlage);
            var verbundVorher = SenkenVerbundLesen(idAnlage);
            bool gleich = vorher.SequenceEqual(SenkenGespeichert(zeilen)) && verbundVorher.SequenceEqual(verbund);
            if (gleich) return false;
            bool ok = new Z_AnlageSenkeCtrl().SchreibenJeAnlage(idAnlage, zeilen.Select((z, i) => new Z_AnlageSenkeModel
            {
                Rang = i + 1,
                Ziel = z.Ziel,
                ID_Puffer = z.IdPuffer,
                ID_Zielanlage = z.IdZielanlage > 0 ? z.IdZielanlage : null,
                Bedarfsart = z.Bedarfsart,
                Ladeprio = z.Ladeprio,
                Ladeprio_PV = z.LadeprioPv,
                Ladegrenze = z.Ladegrenze ?? 0,
                Anschlusshoehe = z.Anschlusshoehe ?? -1,
            }));
            if (!ok) return false;
            if (DataRepository.TabelleVorhanden("Z_AnlagePufferVerbund"))
            {
                DataRepository.ExecuteNonQuery("DELETE FROM \"Z_AnlagePufferVerbund\" WHERE \"ID_Anlage\" = ?", new DbParam("?", idAnlage));
                foreach (int idPuffer in verbund.Where(p => p > 0).Distinct())
                    DataRepository.ExecuteNonQuery("INSERT INTO \"Z_AnlagePufferVerbund\" (\"ID_Anlage\", \"ID_Puffer\") VALUES (?, ?)",
                        new DbParam("?", idAnlage), new DbParam("?", idPuffer));
            }
            return true;
        }

        /// <summary>Die Zeilen, wie <c>Z_AnlageSenke</c> sie hält (mit den Ladevorgaben des Schritts 424).</summary>
        private static IEnumerable<SenkenzeileDaten> SenkenGespeichert(IEnumerable<SenkenzeileDaten> zeilen) =>
            zeilen.Select(z => new SenkenzeileDaten { Ziel = (z.Ziel ?? "").Trim(), IdPuffer = z.IdPuffer, IdZielanlage = z.IdZielanlage, Bedarfsart = (z.Bedarfsart ?? "").Trim(),
                Ladeprio = z.Ladeprio, LadeprioPv = z.LadeprioPv, Ladegrenze = z.Ladegrenze > 0 ? z.Ladegrenze : null, Anschlusshoehe = z.Anschlusshoehe >= 0 ? z.Anschlusshoehe : null });

        /// <summary>
        /// Das Ergebnis des Blatts: beim Abbruch still; sonst stimmt der gespeicherte Stand mit dem
        /// Ergebnis überein, meldet es „gespeichert“ (oder nichts, wenn sich nichts änderte), sonst
        /// den Fehler.
        /// </summary>
        internal static Rueckmeldung SenkenblattFertig(int idProjekt, int idAnlage, WaermesenkeErgebnis? ergebnis)
        {
            if (ergebnis == null || WqAnlage(idProjekt, idAnlage) is null) return Rueckmeldung.Still;
            bool gespeichert = SenkenzeilenLesen(idAnlage).SequenceEqual(SenkenGespeichert(ergebnis.Senken))
                && SenkenVerbundLesen(idAnlage).SequenceEqual(ergebnis.Verbund.Where(p => p > 0).Distinct());
            if (!gespeichert) return new Rueckmeldung(false, Resource.SIM_STATUS_SENKE_FEHLER);
            return ergebnis.Geaendert ? new Rueckmeldung(true, Resource.SIM_STATUS_SENKE_GESPEICHERT) : Rueckmeldung.Still;
        }
    }
}
