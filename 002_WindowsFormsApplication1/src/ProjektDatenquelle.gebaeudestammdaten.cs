/*
 * Builds the parameter dictionaries for the master-data masks: building materials, layer
 * constructions, sun protection devices, solar gain shares and operating calendars. Each public
 * method returns a new dictionary whose delegates call the controllers anew on every use, either
 * through a fresh controller instance or a static method, so nothing is held between calls.
 * Private helpers convert controller models to mask data and back. The save paths go from mask
 * data to model to controller and repackage the controller's `Ergebnis` into the mask's result
 * type. CSV content arrives as text and is encoded as UTF-8 before parsing; the preview and the
 * import each parse it separately.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Stammdatenmasken für Baustoffe, Bauteilaufbauten, Sonnenschutz, Sonneneintragsanteile und Betriebskalender:
    /// je Maske ihre Parameter nach Namen, die Delegaten an die Steuerklassen des Kerns gebunden.
    /// CSV-Datei und Vorlage von Sonnenschutz und Sonneneintragsanteilen gehen über die Dateiwahl des
    /// Programms (ProjektDatenquelle.csvausgaben.cs).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Der Baustoffkatalog (<see cref="BaustoffCtrl"/>): Liste, Satz, Anlegen, Duplizieren und die
        /// Verwendung in den Katalogaufbauten; Ändern, Löschen und Prüfen über den Kern (gesperrte
        /// und verwendete Sätze bleiben).
        /// </summary>
        public IReadOnlyDictionary<string, object?>? BaustoffKatalogGaben() => new Dictionary<string, object?>
        {
            ["Katalogzeilen"] = (Func<IReadOnlyList<Katalogfilterzeile>>)(() => new BaustoffCtrl().LesenKatalog(null, null)
                .Select(m => new Katalogfilterzeile(m.ID, m.Bezeichner) { Geschuetzt = m.ReadOnly }
                    .MitText("BEZEICHNER", m.Bezeichner).MitText("HERSTELLER", m.Hersteller).MitText("GRUPPE", m.Gruppe)
                    .MitZahl("LAMBDA", m.Lambda, 3).MitZahl("RHO", m.Rho, 0).MitZahl("CP", m.Cp, 0)).ToList()),
            ["Lies"] = (Func<int, BaustoffDaten>)(id => Baustoffdaten(new BaustoffCtrl().LesenKatalogsatz(id)) ?? new BaustoffDaten()),
            ["Pruefen"] = (Func<BaustoffDaten, string>)(d => BaustoffCtrl.KatalogPruefen(d.Bezeichner, d.Lambda, d.Rho, d.Cp) ?? ""),
            ["Speichern"] = (Func<BaustoffDaten, BaustoffSpeicherErgebnis>)(d => d.Id > 0 ? BaustoffAendern(d) : BaustoffAnlegen(d)),
            ["Loeschen"] = (Func<int, BaustoffSpeicherErgebnis>)(id =>
            {
                // Whether a record may be deleted is decided by the controller; its ok flag,
                // message and id pass through unchanged.
                BaustoffCtrl.Ergebnis e = new BaustoffCtrl().KatalogLoeschen(id);
                return new BaustoffSpeicherErgebnis(e.Ok, e.Meldung, e.Id);
            }),
            ["Duplizieren"] = (Func<int, string, BaustoffSpeicherErgebnis>)((id, name) =>
            {
                // An unreadable id ends with a failed result, a message formatted with that id,
                // and id 0.
                BaustoffDaten? d = Baustoffdaten(new BaustoffCtrl().LesenKatalogsatz(id));
                if (d == null) return new BaustoffSpeicherErgebnis(false, string.Format(CultureInfo.CurrentCulture, Resource.BST_MSG_FEHLER, id), 0);
                // Id 0 sends the copy down the create path, so the original stays untouched.
                // Clearing `Herkunft` makes `BaustoffAnlegen` store `null`, so the copy is not an
                // import, while its `Quelle` is carried over.
                d.Id = 0;
                d.Bezeichner = name;
                d.Herkunft = "";
                return BaustoffAnlegen(d);
            }),
            ["Verwendung"] = (Func<IReadOnlyDictionary<int, int>>)(() => BaustoffCtrl.KatalogVerwendung() ?? new Dictionary<int, int>()),
        };

        /// <summary>
        /// A `null` model gives `null`, so callers supply their own empty record. `null` texts
        /// become empty strings, `Quelle` and `Quellkennung` are read from `Zusatz` with invariant
        /// culture, `Import` holds only for `Herkunft` exactly `"IMPORT"`, and `Auslieferung`
        /// mirrors `ReadOnly`.
        /// </summary>
        private static BaustoffDaten? Baustoffdaten(BaustoffModel? m) => m == null ? null : new BaustoffDaten
        {
            Id = m.ID,
            Bezeichner = m.Bezeichner ?? "",
            Gruppe = m.Gruppe ?? "",
            KlasseCode = m.KlasseCode ?? "",
            Hersteller = m.Hersteller ?? "",
            Lambda = m.Lambda,
            Rho = m.Rho,
            Cp = m.Cp,
            Quelle = m.Zusatz.TryGetValue("Quelle", out object? q) ? Convert.ToString(q, CultureInfo.InvariantCulture) ?? "" : "",
            Herkunft = m.Herkunft ?? "",
            Quellkennung = m.Zusatz.TryGetValue("Quellkennung", out object? k) ? Convert.ToString(k, CultureInfo.InvariantCulture) ?? "" : "",
            Import = m.Herkunft == "IMPORT",
            Auslieferung = m.ReadOnly,
        };

        /// <summary>Legt den Baustoff der Maske als neuen Katalogbaustoff an (Quelle im Zusatz).</summary>
        private static BaustoffSpeicherErgebnis BaustoffAnlegen(BaustoffDaten d)
        {
            // No `ID` is set, so the controller creates a new record; an empty `Herkunft` is
            // stored as `null`.
            var m = new BaustoffModel
            {
                Bezeichner = d.Bezeichner, Gruppe = d.Gruppe, KlasseCode = d.KlasseCode, Hersteller = d.Hersteller,
                Lambda = d.Lambda, Rho = d.Rho, Cp = d.Cp, Herkunft = string.IsNullOrEmpty(d.Herkunft) ? null : d.Herkunft,
            };
            // `Quelle` goes into `Zusatz` only when it is not blank, and trimmed: `"  DIN 4108  "`
            // becomes `"DIN 4108"`.
            if (!string.IsNullOrWhiteSpace(d.Quelle)) m.Zusatz["Quelle"] = d.Quelle.Trim();
            BaustoffCtrl.Ergebnis e = new BaustoffCtrl().KatalogAnlegen(m);
            return new BaustoffSpeicherErgebnis(e.Ok, e.Meldung, e.Id);
        }

        /// <summary>Schreibt die Werte der Maske auf den gespeicherten Katalogbaustoff; die Quelle steht im Zusatz.</summary>
        private static BaustoffSpeicherErgebnis BaustoffAendern(BaustoffDaten d)
        {
            var m = new BaustoffModel
            {
                ID = d.Id, Bezeichner = d.Bezeichner, Gruppe = d.Gruppe, KlasseCode = d.KlasseCode, Hersteller = d.Hersteller,
                Lambda = d.Lambda, Rho = d.Rho, Cp = d.Cp,
            };
            // For an imported material the `Quelle` key is left out of `Zusatz` entirely.
            // Otherwise a blank value is put in explicitly as `null` and a filled one trimmed.
            if (!d.Import) m.Zusatz["Quelle"] = string.IsNullOrWhiteSpace(d.Quelle) ? null : d.Quelle.Trim();
            BaustoffCtrl.Ergebnis e = new BaustoffCtrl().KatalogAendern(m);
            return new BaustoffSpeicherErgebnis(e.Ok, e.Meldung, e.Id);
        }

        /// <summary>
        /// Der Katalog der Bauteilaufbauten (<see cref="BauteilaufbauCtrl"/>): Liste, Satz mit Schichten,
        /// Kennwerte, Prüfen, Speichern, Löschen und Duplizieren; die Schichten wählen aus dem Baustoffkatalog. Ein
        /// gespeicherter Aufbau wird über seinen gelesenen Satz geschrieben, damit Abschnitte und
        /// Zusatzwerte, die die Maske nicht führt, erhalten bleiben.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? BauteilaufbauKatalogGaben() => new Dictionary<string, object?>
        {
            ["Katalogzeilen"] = (Func<IReadOnlyList<Katalogfilterzeile>>)(() => new BauteilaufbauCtrl().LesenKatalog()
                .Select(m => new Katalogfilterzeile(m.ID, m.Bezeichner) { Geschuetzt = m.ReadOnly }
                    .MitText("BEZEICHNER", m.Bezeichner).MitText("BAUTEILART", BauteilaufbauCtrl.BauteilartText(m.Bauteilart))
                    .MitZahl("UWERT", BauteilaufbauCtrl.Kennwerte(m, false).U_WM2K, 3)).ToList()),
            ["Lies"] = (Func<int, BauteilaufbauDaten>)(id => new BauteilaufbauCtrl().LesenKatalogsatz(id) is { } m ? Aufbaudaten(m) : new BauteilaufbauDaten()),
            ["Baustoffe"] = (Func<IReadOnlyList<BaustoffWahl>>)(() => new BaustoffCtrl().LesenKatalog(null, null)
                .Select(b => new BaustoffWahl(b.ID, b.Bezeichner ?? "", b.Lambda, b.Rho, b.Cp, b.Bezeichner ?? "", b.Gruppe ?? "", true)).ToList()),
            ["Bauteilarten"] = (IReadOnlyList<(string Schluessel, string Bezeichnung)>)new[]
                { "", "AUSSENWAND", "DACH", "BODENPLATTE", "FENSTER", "TUER", "INNENWAND", "DECKE", "VORHANGFASSADE", "SONSTIGES" }
                .Select(a => (a, BauteilaufbauCtrl.BauteilartText(a))).ToList(),
            ["Kennwerte"] = (Func<BauteilaufbauDaten, AufbauKennwerteDaten>)(d =>
            {
                // `Aufbaumodell` is called twice in this delegate, so for a saved construction the
                // stored record is read twice per call; both the characteristic values and the
                // minimum thermal protection check work on the mask's current values.
                BauteilaufbauKennwerte k = BauteilaufbauCtrl.Kennwerte(Aufbaumodell(d), false);
                return new AufbauKennwerteDaten
                {
                    RSi_M2KW = k.RSi_M2KW, RSe_M2KW = k.RSe_M2KW, RJeSchicht_M2KW = k.RJeSchicht_M2KW, R_M2KW = k.R_M2KW,
                    RT_M2KW = k.RT_M2KW, RT_Oben_M2KW = k.RT_Oben_M2KW, RT_Unten_M2KW = k.RT_Unten_M2KW,
                    Fehlerschranke = k.Fehlerschranke, U_WM2K = k.U_WM2K, Kapazitaet_KJM2K = k.Kapazitaet_KJM2K,
                    KapazitaetWirksam_KJM2K = k.KapazitaetWirksam_KJM2K, NeigungGrad = k.NeigungGrad, Grund = k.Grund ?? "",
                    Mindestwaermeschutz = Mindestwaermeschutzdaten(Mindestwaermeschutz4108.Katalog(Aufbaumodell(d))),
                };
            }),
            ["Pruefen"] = (Func<BauteilaufbauDaten, string?>)(d => BauteilaufbauCtrl.Pruefen(Aufbaumodell(d))),
            [nameof(BauteilaufbauDialog.Katalogpruefung)] = (Func<KatalogpruefungDaten?>)Bauteilkatalogpruefliste,
            [nameof(BauteilaufbauDialog.Katalogbereinigung)] = Bauteilkatalogbereinigungsweg(),
            ["Loeschen"] = (Func<int, BauteilaufbauSpeicherErgebnis>)(id =>
            {
                // The controller decides about deleting; the result passes through unchanged.
                BauteilaufbauCtrl.Ergebnis e = new BauteilaufbauCtrl().KatalogLoeschen(id);
                return new BauteilaufbauSpeicherErgebnis(e.Ok, e.Meldung, e.Id);
            }),
            ["Speichern"] = (Func<BauteilaufbauDaten, BauteilaufbauSpeicherErgebnis>)(d =>
            {
                // Saving goes through `Aufbaumodell`, so a saved construction is written over its
                // stored record and keeps the sections and extra values that the mask does not
                // carry.
                BauteilaufbauCtrl.Ergebnis e = new BauteilaufbauCtrl().KatalogSpeichern(Aufbaumodell(d));
                return new BauteilaufbauSpeicherErgebnis(e.Ok, e.Meldung, e.Id);
            }),
            ["Duplizieren"] = (Func<int, string, BauteilaufbauSpeicherErgebnis>)((id, name) =>
            {
                // A missing source record ends with a failed result and a message naming the id.
                BauteilaufbauModel? m = new BauteilaufbauCtrl().LesenKatalogsatz(id);
                if (m == null) return new BauteilaufbauSpeicherErgebnis(false, string.Format(CultureInfo.CurrentCulture, Resource.BAUTEIL_MSG_AUFBAU_NICHT_GEFUNDEN, id), 0);
                // With `ID` 0 the controller stores a new construction; clearing `ReadOnly` makes
                // a copy of a delivered, protected construction editable. Its layers, sections and
                // extra values come over as read.
                m.ID = 0;
                m.Bezeichner = name;
                m.ReadOnly = false;
                BauteilaufbauCtrl.Ergebnis e = new BauteilaufbauCtrl().KatalogSpeichern(m);
                return new BauteilaufbauSpeicherErgebnis(e.Ok, e.Meldung, e.Id);
            }),
        };

        /// <summary>Der Katalogaufbau für die Maske; ein Katalogbaustoff steht dort mit seiner eigenen (positiven) ID.</summary>
        private static BauteilaufbauDaten Aufbaudaten(BauteilaufbauModel m) => new BauteilaufbauDaten
        {
            Id = m.ID,
            Auslieferung = m.ReadOnly,
            UQuelle = BauteilaufbauCtrl.Kennwerte(m, false).UQuelle_WM2K,
            Import = m.Herkunft == "IMPORT",
            Bezeichner = m.Bezeichner ?? "",
            Beschreibung = m.Beschreibung ?? "",
            Bauteilart = m.Bauteilart ?? "",
            Quelle = m.Quelle ?? "",
            Herkunft = m.Herkunft ?? "",
            Quellkennung = m.Quellkennung ?? "",
            GruppeCode = m.GruppeCode ?? "",
            KlasseCode = m.KlasseCode ?? "",
            Randbedingung = m.Randbedingung ?? "",
            Bauweise = m.Bauweise ?? "",
            KlasseVon = m.KlasseVon ?? "",
            KlasseBis = m.KlasseBis ?? "",
            BaualterHerkunft = m.BaualterHerkunft ?? "",
            Schichten = m.Schichten.Where(s => s != null).Select(s => new BauteilschichtDaten
            {
                Id = s.ID,
                IdBaustoff = s.ID_Baustoff is int b && b != 0 ? Math.Abs(b) : null,
                DickeMm = BauteilaufbauCtrl.DickeMm(s.Dicke),
                IstLuftschicht = s.IstLuftschicht,
                Lambda = s.Lambda,
                Rho = s.Rho,
                Cp = s.Cp,
                Abschnitt = s.Abschnitt,
                Flaechenanteil = m.Abschnitte.FirstOrDefault(a => a != null && a.Nummer == s.Abschnitt)?.Flaechenanteil,
            }).ToList(),
        };

        /// <summary>
        /// Der Aufbau der Maske als Katalogmodell: ein gespeicherter auf seinem gelesenen Satz, sonst
        /// neu. Schichten tragen ihre Zusatzwerte nach der ID weiter.
        /// </summary>
        private static BauteilaufbauModel Aufbaumodell(BauteilaufbauDaten d)
        {
            // A saved id reads the stored record; a new id, or a saved one that can no longer be
            // read, starts from an empty model carrying `d.Id`. All mask fields then overwrite the
            // model's.
            BauteilaufbauModel m = (d.Id > 0 ? new BauteilaufbauCtrl().LesenKatalogsatz(d.Id) : null) ?? new BauteilaufbauModel { ID = d.Id };
            m.Bezeichner = d.Bezeichner;
            m.Beschreibung = d.Beschreibung;
            m.Bauteilart = d.Bauteilart;
            m.Quelle = d.Quelle;
            // An empty origin is stored as `null`, matching `BaustoffAnlegen`.
            m.Herkunft = string.IsNullOrEmpty(d.Herkunft) ? null : d.Herkunft;
            m.Quellkennung = d.Quellkennung;
            m.GruppeCode = d.GruppeCode;
            m.KlasseCode = d.KlasseCode;
            m.Randbedingung = d.Randbedingung;
            m.Bauweise = d.Bauweise;
            m.KlasseVon = d.KlasseVon;
            m.KlasseBis = d.KlasseBis;
            m.BaualterHerkunft = d.BaualterHerkunft;
            // Only stored layers with a positive `ID` are indexed; two layers with the same `ID`
            // would make `ToDictionary` throw.
            var alt = m.Schichten.Where(s => s != null && s.ID > 0).ToDictionary(s => s.ID);
            // Layers are rebuilt in mask order with `Reihenfolge` counting from 1, and thickness
            // goes from mm to m (`null` counts as 0). A catalog material is stored with a negative
            // id: mask 17 becomes -17, and `Aufbaudaten` turns -17 back into 17 via `Math.Abs`. A
            // new layer with id 0 finds no old layer, so it gets an empty `Zusatz`.
            m.Schichten = d.Schichten.Select((s, i) => new BauteilschichtModel
            {
                ID = s.Id,
                ID_Aufbau = m.ID,
                ID_Baustoff = s.IdBaustoff is int b && b > 0 ? -b : null,
                Reihenfolge = i + 1,
                Dicke = BauteilaufbauCtrl.DickeM(s.DickeMm ?? 0),
                Lambda = s.Lambda,
                Rho = s.Rho,
                Cp = s.Cp,
                IstLuftschicht = s.IstLuftschicht,
                Abschnitt = s.Abschnitt,
                Zusatz = alt.TryGetValue(s.Id, out BauteilschichtModel? a) ? a.Zusatz : new Dictionary<string, object?>(),
            }).ToList();
            return m;
        }

        /// <summary>Der Katalog der Sonnenschutzvorrichtungen (f_c-Werte, <see cref="SonnenschutzvorrichtungCtrl"/>).</summary>
        public IReadOnlyDictionary<string, object?>? SonnenschutzKatalogGaben() => new Dictionary<string, object?>
        {
            ["Weg"] = new SonnenschutzKatalogWeg
            {
                Lesen = () => SonnenschutzvorrichtungCtrl.Lesen().Select(v => new SonnenschutzSatzDaten(
                    v.Id, v.Lage, SonnenschutzvorrichtungCtrl.LageText(v.Lage), SonnenschutzvorrichtungCtrl.VorrichtungText(v.Kennung),
                    SonnenschutzvorrichtungCtrl.LichtText(v.Lichttransmission), v.Glas, SonnenschutzvorrichtungCtrl.GlasText(v.Glas),
                    v.GKlasse, SonnenschutzvorrichtungCtrl.GKlasseText(v.GKlasse), v.Fc, v.Quelle ?? "", v.Ausgeliefert)).ToList(),
                Pruefen = SonnenschutzvorrichtungCtrl.Pruefen,
                Speichern = werte =>
                {
                    // Only id, f_c value and source of each row go to the controller.
                    var e = SonnenschutzvorrichtungCtrl.WerteSetzen(werte.Select(w => (w.Id, w.Fc, w.Quelle)));
                    return new SonnenschutzErgebnis(e.Ok, e.Meldung);
                },
                CsvPruefen = datei =>
                {
                    // Preview only: `null` content counts as empty text, and the result gives the
                    // match count, the count with a value and each message with its line and kind
                    // as text.
                    var v = SonnenschutzvorrichtungCtrl.AusCsv(Encoding.UTF8.GetBytes(datei.Inhalt ?? ""), datei.Name);
                    return new SonnenschutzCsvVorschauDaten(v.Ok, v.Meldung, v.Treffer.Count, v.MitWert,
                        v.Meldungen.Select(m => new SonnenschutzCsvMeldung(m.Zeile, m.Art.ToString(), m.Text)).ToList());
                },
                CsvEinlesen = (datei, ueberschreiben) =>
                {
                    // Importing parses the file again rather than reusing the preview;
                    // `ueberschreiben` is handed to the controller unchanged.
                    var e = SonnenschutzvorrichtungCtrl.Einlesen(
                        SonnenschutzvorrichtungCtrl.AusCsv(Encoding.UTF8.GetBytes(datei.Inhalt ?? ""), datei.Name), ueberschreiben);
                    return new SonnenschutzErgebnis(e.Ok, e.Meldung);
                },
                CsvWaehlen = () => SonnenCsvWaehlen(Resource.SSV_TITEL_IMPORT),
                VorlageSpeichern = () => VorlageSpeichern(Resource.SSV_TITEL, Resource.SSV_VORLAGE_DATEINAME, SonnenschutzvorrichtungCtrl.Vorlage()),
            },
        };

        /// <summary>Der Stamm der Sonneneintragsanteile nach DIN 4108-2 (<see cref="SonneneintragsanteileCtrl"/>).</summary>
        public IReadOnlyDictionary<string, object?>? SonneneintragsanteileGaben()
        {
            // Numeric columns come first, with min and max and no choice list; text columns
            // follow, each with its list of (value, display text) pairs.
            var spalten = new List<SonneneintragsanteilSpalte>();
            foreach (var (spalte, min, max) in SonneneintragsanteileSchema.ZAHLSPALTEN)
                spalten.Add(new SonneneintragsanteilSpalte(spalte, SonneneintragsanteileCtrl.SpaltenText(spalte), null, min, max));
            foreach (var (spalte, werte) in SonneneintragsanteileSchema.TEXTSPALTEN)
                spalten.Add(new SonneneintragsanteilSpalte(spalte, SonneneintragsanteileCtrl.SpaltenText(spalte),
                    werte.Select(w => (w, SonneneintragsanteileCtrl.AuswahlText(spalte, w))).ToList()));
            // Every row receives this same name list, so its values line up with the columns in
            // the same order.
            var namen = spalten.Select(s => s.Name).ToList();
            return new Dictionary<string, object?>
            {
                ["Weg"] = new SonneneintragsanteileWeg
                {
                    Spalten = spalten,
                    Lesen = () => SonneneintragsanteileCtrl.Lesen().Select(z => new SonneneintragsanteilDaten(
                        z.Id, z.Kennung ?? "", z.Art ?? "", SonneneintragsanteileCtrl.ArtText(z.Art), SonneneintragsanteileCtrl.StrukturText(z),
                        z.Fundstelle ?? "", namen,
                        SonneneintragsanteileSchema.ZAHLSPALTEN.ToDictionary(s => s.Spalte, s => z.Werte.Zahl(s.Spalte)),
                        SonneneintragsanteileSchema.TEXTSPALTEN.ToDictionary(s => s.Spalte, s => z.Werte.Text(s.Spalte) ?? ""),
                        z.Werte.Quelle ?? "", z.Ausgeliefert)).ToList(),
                    Pruefen = a => SonneneintragsanteileCtrl.Pruefen(Werte(a)),
                    Speichern = aenderungen =>
                    {
                        // Each change is turned into full row values by `Werte` before the
                        // controller checks and stores it.
                        var e = SonneneintragsanteileCtrl.WerteSetzen(aenderungen.Select(a => (a.Id, Werte(a))));
                        return new SonnenschutzErgebnis(e.Ok, e.Meldung);
                    },
                    CsvWaehlen = async () => (await SonnenCsvWaehlen(Resource.SEA_TITEL))!,
                    CsvPruefen = datei =>
                    {
                        // Same preview as for sun protection, with the solar gain share parser.
                        var v = SonneneintragsanteileCtrl.AusCsv(Encoding.UTF8.GetBytes(datei.Inhalt ?? ""), datei.Name);
                        return new SonnenschutzCsvVorschauDaten(v.Ok, v.Meldung, v.Treffer.Count, v.MitWert,
                            v.Meldungen.Select(m => new SonnenschutzCsvMeldung(m.Zeile, m.Art.ToString(), m.Text)).ToList());
                    },
                    CsvEinlesen = (datei, ueberschreiben) =>
                    {
                        // Like the sun protection import, the file is parsed again here.
                        var e = SonneneintragsanteileCtrl.Einlesen(
                            SonneneintragsanteileCtrl.AusCsv(Encoding.UTF8.GetBytes(datei.Inhalt ?? ""), datei.Name), ueberschreiben);
                        return new SonnenschutzErgebnis(e.Ok, e.Meldung);
                    },
                    VorlageSpeichern = () => VorlageSpeichern(Resource.SEA_TITEL, Resource.SEA_VORLAGE_DATEINAME, SonneneintragsanteileCtrl.Vorlage()),
                },
            };
        }

        /// <summary>Die Werte einer Änderung als Zeilenwerte des Kerns; leere Texte werden leer.</summary>
        private static SonneneintragsanteileCtrl.Werte Werte(SonneneintragsanteilAenderung a)
        {
            // Every schema column is set, those missing from the change as `null`. `MitZahl` and
            // `MitText` return the values that are assigned back to `w`, so each step must keep
            // that assignment.
            var w = new SonneneintragsanteileCtrl.Werte();
            foreach (var (spalte, _, _) in SonneneintragsanteileSchema.ZAHLSPALTEN)
                w = w.MitZahl(spalte, a.Zahlen.TryGetValue(spalte, out var z) ? z : null);
            foreach (var (spalte, _) in SonneneintragsanteileSchema.TEXTSPALTEN)
                w = w.MitText(spalte, a.Texte.TryGetValue(spalte, out var t) ? t : null);
            // The source goes in last, under the key `"Quelle"`.
            return w.MitText("Quelle", a.Quelle);
        }

        /// <summary>
        /// Die Betriebskalender (<see cref="BetriebskalenderCtrl"/>) mit den Bundesländern der
        /// Feiertage (<see cref="Landesfeiertage"/>). Der Ferienfaktor steht im Kern als Anteil,
        /// in der Maske in Prozent. Löschen löst die Zuordnungen, die den Kalender wählen.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? BetriebskalenderGaben() => new Dictionary<string, object?>
        {
            ["Laden"] = (Func<IReadOnlyList<BetriebskalenderDaten>>)(() => BetriebskalenderCtrl.Liste().Select(Kalenderdaten).ToList()),
            ["Pruefen"] = (Func<BetriebskalenderDaten, string>)(d => BetriebskalenderCtrl.Pruefen(Kalender(d)) ?? ""),
            ["Loeschen"] = (Func<int, string>)BetriebskalenderCtrl.Loeschen,
            ["Verwendungen"] = (Func<int, int>)BetriebskalenderCtrl.Verwendungen,
            ["Speichern"] = (Func<BetriebskalenderDaten, string>)(d =>
            {
                // An id of 0 or below counts as a failed save and returns the resource message.
                // Otherwise the id is written back into the mask data, so a new calendar carries
                // its id afterwards, and the empty string means success.
                int id = BetriebskalenderCtrl.Speichern(Kalender(d));
                if (id <= 0) return Resource.BKAL_MSG_SPEICHERN_FEHLER;
                d.Id = id;
                return "";
            }),
            ["Laender"] = (IReadOnlyList<Bundeslandeintrag>)Landesfeiertage.BUNDESLAENDER
                .Select(k => new Bundeslandeintrag(k, Resource.ResourceManager.GetString("BKAL_LAND_" + k, Resource.Culture) ?? k)).ToList(),
        };

        /// <summary>
        /// Converts a stored calendar for the mask: the holiday factor is a fraction in the model
        /// and a percentage in the mask, so 0.25 becomes 25.0; a `null` name becomes empty.
        /// </summary>
        private static BetriebskalenderDaten Kalenderdaten(Betriebskalender k)
        {
            var d = new BetriebskalenderDaten
            {
                Id = k.ID,
                Bezeichner = k.Bezeichner ?? "",
                Bundesland = k.Bundesland,
                FeiertagWieSonntag = k.FeiertagWieSonntag,
                FerienWieSonntag = k.FerienWieSonntag,
                FerienfaktorProzent = k.Ferienfaktor * 100.0,
                FerienKuerzen = k.FerienKuerzen,
                Liste = k.Ferienliste.Select(f => new BetriebsferienZeile { Name = f.Name, Von = f.Von, Bis = f.Bis }).ToList(),
            };
            // Only the first `FERIENZAHL` periods fit into the mask's fixed `Von`/`Bis` slots.
            // Further periods are not shown, and unused slots keep whatever the new data object
            // starts with.
            for (int i = 0; i < k.Ferien.Count && i < BetriebskalenderDaten.FERIENZAHL; i++)
            {
                d.Von[i] = k.Ferien[i].Beginn;
                d.Bis[i] = k.Ferien[i].Ende;
            }
            return d;
        }

        /// <summary>Der Kalender der Maske für den Kern; Zeiträume und Zeilen ohne beide Tage fallen weg.</summary>
        private static Betriebskalender Kalender(BetriebskalenderDaten d)
        {
            // A blank state becomes `null`, and the percentage goes back to a fraction: 25 becomes
            // 0.25.
            var k = new Betriebskalender
            {
                ID = d.Id,
                Bezeichner = d.Bezeichner,
                Bundesland = string.IsNullOrWhiteSpace(d.Bundesland) ? null : d.Bundesland,
                Ferienfaktor = d.FerienfaktorProzent / 100.0,
                FeiertagWieSonntag = d.FeiertagWieSonntag,
                FerienWieSonntag = d.FerienWieSonntag,
                FerienKuerzen = d.FerienKuerzen,
            };
            // A period is kept only when both its start and end days are set; with `Von` 10 and
            // `Bis` empty the slot is dropped.
            for (int i = 0; i < BetriebskalenderDaten.FERIENZAHL; i++)
                if (d.Von[i] is int von && d.Bis[i] is int bis)
                    k.Ferien.Add(new Ferienzeitraum(von, bis));
            // Named holiday rows follow the same rule: a row without both days is left out.
            foreach (BetriebsferienZeile z in d.Liste)
                if (z.Von is int von && z.Bis is int bis)
                    k.Ferienliste.Add(new Betriebsferien(z.Name, von, bis));
            return k;
        }
    }
}
