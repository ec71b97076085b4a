using System;
using System.Globalization;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>Fachdaten R744-Kreisprozess zur Kälteanlage.</summary>
    /// <remarks>
    /// Realisiert Doc23 §3.3 (Zuordnung 1:1), §7.5 (Speichern in derselben
    /// Transaktion), §7.5.1 (Vollständigkeit) und §7.7 (Mastermaske).
    /// </remarks>
    public static class KaeltemaschineR744Ctrl
    {
        /// <summary>Ob das R744-Schema existiert — per Schemaversion, nicht nur per Tabellenname (§6.2).</summary>
        public static bool SchemaVorhanden() => KaeltemaschineR744Schema.TabelleVorhanden();

        /// <summary>
        /// Catalogue chillers keep their R744 data in the master table and project chillers in the
        /// project table; both are keyed by ID_Kaeltemaschine.
        /// </summary>
        private static string Kindtabelle(bool katalog) =>
            katalog ? "Tab_Kaeltemaschine_R744_STAMM" : "Tab_Kaeltemaschine_R744";

        /// <summary>
        /// Lädt die R744-Daten einer Kältemaschine; <c>null</c>, wenn keine vorliegen.
        /// </summary>
        public static KaeltemaschineR744Model Laden(int idKaeltemaschine, bool katalog)
        {
            // Returns null for a non-positive id or before the schema exists, so callers treat an
            // unsaved chiller the same way as one without R744 data.
            if (idKaeltemaschine <= 0 || !SchemaVorhanden()) return null;

            DataTable tabelle = DataRepository.GetDataTable(
                $"SELECT * FROM \"{Kindtabelle(katalog)}\" WHERE \"ID_Kaeltemaschine\" = ?",
                new DbParam("?", idKaeltemaschine));
            // Only the first row is read, because each chiller has at most one R744 row (Schreiben
            // deletes before it inserts).
            if (tabelle == null || tabelle.Rows.Count == 0) return null;

            DataRow zeile = tabelle.Rows[0];
            var modell = new KaeltemaschineR744Model
            {
                Id = KaeltemaschineStammCtrl.Ganz(zeile["ID"]),
                IdProjekt = katalog || zeile["ID_Projekt"] == DBNull.Value
                    ? null : KaeltemaschineStammCtrl.Ganz(zeile["ID_Projekt"]),
                IdKaeltemaschine = idKaeltemaschine,
                Kreisprozess_Weg = Text("Kreisprozess_Weg"),
                Gaskuehler_Approach_K = Zahl("Gaskuehler_Approach_K"),
                Verfluessiger_Graedigkeit_K = Zahl("Verfluessiger_Graedigkeit_K"),
                Verfluessigung_Min_C = Zahl("Verfluessigung_Min_C"),
                Unterkuehlung_K = Zahl("Unterkuehlung_K"),
                Umschalt_C = Zahl("Umschalt_C"),
                Verdampfer_Graedigkeit_K = Zahl("Verdampfer_Graedigkeit_K"),
                Ueberhitzung_K = Zahl("Ueberhitzung_K"),
                Hochdruck_Max_bar = Zahl("Hochdruck_Max_bar"),
                EtaIs_a = Zahl("EtaIs_a"),
                EtaIs_b = Zahl("EtaIs_b"),
                LambdaV_a = Zahl("LambdaV_a"),
                LambdaV_b = Zahl("LambdaV_b"),
                Variantenfaktor = Zahl("Variantenfaktor"),
                Systemvariante = Text("Systemvariante"),
                Kennlinie_Guete = Zahl("Kennlinie_Guete"),
                Anpassung_Herkunft = Text("Anpassung_Herkunft")
            };
            // The system-variant columns are read through their own helper, which returns them as
            // out values and sets them after the initializer.
            R744SystemvariantenFelder.Lesen(zeile, out double? ejektor, out double? mitteldruck,
                out double? mitteldruckMax, out bool? nurTranskritisch);
            modell.EjektorWirkungsgrad = ejektor;
            modell.MitteldruckBar = mitteldruck;
            modell.MitteldruckMaxBar = mitteldruckMax;
            modell.EjektorNurTranskritisch = nurTranskritisch;
            return modell;

            // Local functions capture the row, so every column read goes through the shared
            // null-aware conversions.
            double? Zahl(string spalte) => KaeltemaschineStammCtrl.Zahl(zeile[spalte]);
            string Text(string spalte) => KaeltemaschineStammCtrl.Text(zeile[spalte]);
        }

        /// <summary>
        /// Ob die R744-Daten gewählt sind (<c>KreisprozessAktiv</c>, Klarstellung 13):
        /// gesetzter Kreisprozessweg, sonst kein R744-Datensatz.
        /// </summary>
        public static bool KreisprozessGewaehlt(KaeltemaschineModel m) =>
            m?.R744 != null && m.R744.KreisprozessAktiv;

        /// <summary>
        /// Turns null into DBNull so that a parameter without a value is stored as SQL NULL.
        /// </summary>
        private static object W(object o) => o ?? (object)DBNull.Value;

        /// <summary>
        /// Whitespace-only text is stored as NULL, not as an empty string.
        /// </summary>
        private static string Leer(string s) => string.IsNullOrWhiteSpace(s) ? null : s.Trim();

        /// <summary>Die Fachspalten in der Reihenfolge von <see cref="KaeltemaschineR744Schema.Fachspalten"/>.</summary>
        private static object[] Fachwerte(KaeltemaschineR744Model s) => new object[]
        {
            W(Leer(s.Kreisprozess_Weg)), W(s.Gaskuehler_Approach_K), W(s.Verfluessiger_Graedigkeit_K),
            W(s.Verfluessigung_Min_C), W(s.Unterkuehlung_K), W(s.Umschalt_C),
            W(s.Verdampfer_Graedigkeit_K), W(s.Ueberhitzung_K), W(s.Hochdruck_Max_bar),
            W(s.EtaIs_a), W(s.EtaIs_b), W(s.LambdaV_a), W(s.LambdaV_b), W(s.Variantenfaktor),
            W(Leer(s.Systemvariante)), W(s.Kennlinie_Guete), W(Leer(s.Anpassung_Herkunft))
        };

        /// <summary>
        /// Writes by deleting the row and inserting it again. With a null model it only deletes,
        /// which is how R744 data is removed.
        /// </summary>
        internal static void Schreiben(DbVorgang v, bool katalog, int idKaeltemaschine, KaeltemaschineR744Model s, int? projekt)
        {
            string tabelle = Kindtabelle(katalog);
            string id = "\"ID_Kaeltemaschine\"";
            // The delete always runs first, so a repeated save never leaves two rows for one
            // chiller.
            v.Ausfuehren($"DELETE FROM \"{tabelle}\" WHERE {id} = ?", new DbParam("?", idKaeltemaschine));
            if (s == null) return;

            // The project id is written only for project chillers and only when one is known.
            // Otherwise the column is left out of the insert.
            bool mitProjekt = !katalog && projekt.HasValue;
            var spalten = new List<string> { id };
            var werte = new List<DbParam> { new DbParam("?", idKaeltemaschine) };
            if (mitProjekt) { spalten.Add("\"ID_Projekt\""); werte.Add(new DbParam("?", projekt.Value)); }
            // The column names and the values from Fachwerte must stay in the same order, because
            // parameters are bound by position ("?").
            spalten.AddRange(KaeltemaschineR744Schema.Fachspalten.Select(c => $"\"{c}\""));
            werte.AddRange(Fachwerte(s).Select(o => new DbParam("?", o)));
            // Adds the system-variant columns and values to both lists together, keeping them
            // aligned.
            R744SystemvariantenFelder.Anhaengen(tabelle, spalten, werte,
                s.EjektorWirkungsgrad, s.MitteldruckBar, s.MitteldruckMaxBar, s.EjektorNurTranskritisch);
            v.Ausfuehren(
                $"INSERT INTO \"{tabelle}\" ({string.Join(", ", spalten)}) VALUES ({string.Join(", ", spalten.Select(_ => "?"))})",
                werte.ToArray());
        }

        /// <summary>
        /// Messwesen §3.3: legt das R744-Kindblatt — sofern je ein
        /// Zeilendatensatz vorliegt — in derselben Transaktion wie der Kopf an.
        /// Beim Aufrufer kaeltemaschine.speichern liegt die vollständige
        /// Vorbereitung längst zurück. Vor dem Schema-Stand wirkungslos (§6.2).
        /// </summary>
        internal static void ModellSchreiben(DbVorgang v, bool katalog, int id, KaeltemaschineModel m, int? projekt)
        {
            // Before the schema exists this does nothing, so saving the chiller head still works
            // on an older database.
            if (!SchemaVorhanden()) return;
            // Nothing is written when there is no R744 model and no removal was requested, so the
            // stored row is left untouched.
            if (m.R744 != null || m.R744Entfernen) Schreiben(v, katalog, id, m.R744, projekt);
        }

        /// <summary>
        /// Messwesen §3.3 / §10.1: die R744-Vorbereitung beim
        /// Speichern der Maske.
        /// <list type="bullet">
        /// <item><description><c>null</c>: ohne R744-Bereich oder ohne Schema —
        ///     ein bereits gespeichertes Blatt einer bestehenden Anlage wird geladen
        ///     und geprüft, aber nicht geschrieben.</description></item>
        /// <item><description><c>R744Entfernen</c>: in einer bestehenden Anlage
        ///     leise, in einer neuen Anlage wirkungslos.</description></item>
        /// <item><description>sonst: vollständige Prüfung auf dem angezeigten
        ///     Stand (<see cref="Pruefen"/>).</description></item>
        /// </list>
        /// In einer neuen Anlage (<paramref name="neu"/>) wird ein zur Hälfte
        /// gefüllter Bereich wie in einer bestehenden angenommen (Features 59.3),
        /// nicht als Neuanlage-Nicht-Antreten abgetan.
        /// </summary>
        internal static string ModellVorbereiten(KaeltemaschineModel m, bool neu, bool katalog)
        {
            if (m.R744 != null)
            {
                // When R744 input exists but the schema does not, the save is refused with a
                // message instead of silently dropping the input.
                if (!SchemaVorhanden()) return SchemaFehlt();
                return Pruefen(m);
            }
            // A new chiller has nothing stored, and a requested removal needs no checks.
            if (neu || m.R744Entfernen) return null;

            KaeltemaschineR744Model vorhanden = Laden(m.Id, katalog);
            if (vorhanden == null) return null;

            // The stored row is attached only for the check and detached in finally, so
            // ModellSchreiben does not write it back.
            m.R744 = vorhanden;
            try { return Pruefen(m); }
            finally { m.R744 = null; }
        }

        /// <summary>
        /// Speichert die R744-Daten einzeln (§6.2 lässt das in der bereits
        /// vorliegenden Maske zu). Prüft vor dem Schreiben (§7.5).
        /// </summary>
        public static R744Ergebnis Speichern(int idKaeltemaschine, bool katalog, KaeltemaschineR744Model s)
        {
            if (!SchemaVorhanden()) return new R744Ergebnis(false, SchemaFehlt());

            KaeltemaschineModel m = katalog
                ? KaeltemaschineStammCtrl.Laden(idKaeltemaschine)
                : KaeltemaschineCtrl.Laden(idKaeltemaschine);
            if (m == null) return new R744Ergebnis(false, R.KM_ANLAGE_FEHLT);
            // Catalogue chillers that are locked must not have their R744 data changed.
            if (katalog && KaeltemaschineStammCtrl.Gesperrt(idKaeltemaschine))
                return new R744Ergebnis(false, R.KM_MSG_AUSGELIEFERT);

            m.R744 = s;
            // A null model skips the checks and leads to deletion inside the transaction.
            if (s != null)
            {
                string fehler = Pruefen(m);
                if (fehler != null) return new R744Ergebnis(false, fehler);
            }

            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    // The project id is taken from the loaded chiller, not from the caller, so the
                    // row always matches its owner.
                    Schreiben(v, katalog, idKaeltemaschine, s, katalog ? null : (int?)m.IdProjekt);
                    v.Commit();
                }
                catch { v.Rollback(); throw; }
            }
            return new R744Ergebnis(true, "");
        }

        /// <summary>Meldetext des Schema-Tores (SPEC R744-Berechnung §2.2).</summary>
        public static string SchemaFehlt() =>
            string.Format(CultureInfo.CurrentCulture, R.R744_MSG_SCHEMA_FEHLT, 287);

        /// <summary>
        /// Prüft Wertebereiche (Doc23 §3.3.2), Kältemittel, Kreisprozess-Konsistenz (§8.1),
        /// Sorption-Exklusion und Anpassungsfähigkeit der Kennlinie an die Anlage
        /// (Doc23 Maskenanbindung §2.6, §2.10). Gibt den Meldetext oder <c>null</c>.
        /// </summary>
        public static string Pruefen(KaeltemaschineModel kopf)
        {
            KaeltemaschineR744Model s = kopf?.R744;
            if (s == null) return null;

            // An unknown value is reported with its trimmed text; the lookup decides whether null
            // or empty counts as known.
            if (!KaeltemaschineR744Schema.Bekannt(KaeltemaschineR744Schema.WEGE, s.Kreisprozess_Weg))
                return string.Format(CultureInfo.CurrentCulture, R.R744_MSG_WEG_UNBEKANNT, s.Kreisprozess_Weg.Trim());
            if (!KaeltemaschineR744Schema.Bekannt(KaeltemaschineR744Schema.SYSTEMVARIANTEN, s.Systemvariante))
                return string.Format(CultureInfo.CurrentCulture, R.R744_MSG_SYSTEMVARIANTE_UNBEKANNT, s.Systemvariante.Trim());
            if (!KaeltemaschineR744Schema.Bekannt(KaeltemaschineR744Schema.HERKUENFTE, s.Anpassung_Herkunft))
                return string.Format(CultureInfo.CurrentCulture, R.R744_MSG_HERKUNFT_UNBEKANNT, s.Anpassung_Herkunft.Trim());

            // The ?? chain returns the first range violation only. Null fields pass here and get
            // defaults later in Wirksam.
            string bandproblem =
                  Band(R.R744_FELD_APPROACH, s.Gaskuehler_Approach_K, 0, 15)
                ?? Band(R.R744_FELD_VERFLUESSIGER_GRAEDIGKEIT,
                        s.Verfluessiger_Graedigkeit_K, 0, 20)
                ?? Band(R.R744_FELD_VERFLUESSIGUNG_MIN, s.Verfluessigung_Min_C, -10, 31)
                ?? Band(R.R744_FELD_UNTERKUEHLUNG, s.Unterkuehlung_K, 0, 20)
                ?? Band(R.R744_FELD_UMSCHALT, s.Umschalt_C, 10, 31)
                ?? Band(R.R744_FELD_VERDAMPFER_GRAEDIGKEIT, s.Verdampfer_Graedigkeit_K, 0, 20)
                ?? Band(R.R744_FELD_UEBERHITZUNG, s.Ueberhitzung_K, 0, 30)
                ?? Band(R.R744_FELD_HOCHDRUCK, s.Hochdruck_Max_bar, 0, 160)
                ?? Band(R.R744_FELD_ETAIS_A, s.EtaIs_a, 0.300, 1.000)
                ?? Band(R.R744_FELD_ETAIS_B, s.EtaIs_b, -0.300, 0.100)
                ?? Band(R.R744_FELD_LAMBDAV_A, s.LambdaV_a, 0.300, 1.200)
                ?? Band(R.R744_FELD_LAMBDAV_B, s.LambdaV_b, -0.500, 0.100)
                ?? Band(R.R744_FELD_VARIANTENFAKTOR, s.Variantenfaktor, 0.800, 1.300)
                ?? Band(R.R744_FELD_GUETE, s.Kennlinie_Guete, 0, 100)
                // Systemvariantenfelder: die
                // Mindestbreite gegen den Vollast-Saugdruck 0°C/0 K der Vorlage.
                ?? R744SystemvariantenFelder.Pruefen(s.Systemvariante,
                        s.EjektorWirkungsgrad, s.MitteldruckBar, s.MitteldruckMaxBar, () => SaugdruckNennBar(s));
            if (bandproblem != null) return bandproblem;

            // The maximum high pressure must be above 73.77 bar for the cycle to reach the
            // transcritical range; an unset value skips this check.
            if (s.Hochdruck_Max_bar is <= 73.77 and var hd)
                return string.Format(CultureInfo.CurrentCulture, R.R744_MSG_HOCHDRUCK_KRITISCH,
                    Zahl(73.77), Zahl(hd));

            // Missing values use the same defaults as Wirksam (10 °C and 25 °C), so for example a
            // minimum of 26 °C with no switchover value is rejected.
            double verfluessigungMin = s.Verfluessigung_Min_C ?? 10;
            double umschalt = s.Umschalt_C ?? 25;
            if (verfluessigungMin >= umschalt)
                return string.Format(CultureInfo.CurrentCulture, R.R744_MSG_VERFLUESSIGUNG_UMSCHALT,
                    Zahl(verfluessigungMin), Zahl(umschalt));

            // When no cycle path is set, the data only pre-fills master data, so the
            // chiller-dependent checks below do not apply.
            if (!s.KreisprozessAktiv) return null; // nur Stammdaten-Vorbefüllung (§6.1)

            if (kopf.Sorption != null) return R.R744_MSG_SORPTION;
            // Written as !(x > 0) so that a null or NaN rated capacity is rejected as well as zero
            // or a negative value.
            if (!(kopf.Nennkaelteleistung_kW > 0)) return R.R744_MSG_NENNLEISTUNG;
            if (!IstR744(kopf.Kaeltemittel))
                return string.Format(CultureInfo.CurrentCulture, R.R744_MSG_KAELTEMITTEL, kopf.Kaeltemittel?.Trim() ?? "");

            return KreisprozessPruefen(kopf);
        }

        /// <summary>
        /// Kreisprozess-Konsistenz (Doc23 §8.1), die Tragfähigkeit des Gerätefelds
        /// und — sobald eine Kennlinie liegt — die Anpassungsfähigkeit des
        /// Kreisprozesses an diese Kennlinie (Maskenanbindung §2.6, §2.10).
        /// </summary>
        private static string KreisprozessPruefen(KaeltemaschineModel kopf)
        {
            // The checks run on the effective values, with the defaults filled in.
            R744Kenndaten k = Wirksam(kopf.R744);

            double approach = k.GaskuehlerApproachK;
            double graedigkeit = k.VerfluessigerGraedigkeitK;
            double unterkuehlung = k.UnterkuehlungK;
            // The condenser approach difference must lie between the gas cooler approach and the
            // approach plus subcooling, with a tolerance of 1e-9 for rounding. Example: approach 3
            // and subcooling 3 allow 3 to 6 K.
            if (graedigkeit < approach - 1e-9 || graedigkeit > approach + unterkuehlung + 1e-9)
                return string.Format(CultureInfo.CurrentCulture, R.R744_MSG_GRAEDIGKEIT,
                    Zahl(graedigkeit), Zahl(approach), Zahl(approach + unterkuehlung));

            // Mindestabstand 0,5 K der Umschalttemperatur vom kritischen Punkt, damit
            // weder Verflüssigung noch Verdampfung über Tk hinaus gerechnet werden.
            double umschaltMax = R744Stoffwerte.Standard.KritischeTemperatur - 0.5;
            // The switchover temperature plus the approach must stay at least 0.5 K below the
            // critical temperature.
            if (k.UmschaltC + approach > umschaltMax)
                return string.Format(CultureInfo.CurrentCulture, R.R744_MSG_UMSCHALT_KRITISCH,
                    Zahl(k.UmschaltC), Zahl(approach),
                    umschaltMax.ToString("0.##", CultureInfo.CurrentCulture));

            // Anpassungsfähigkeit (Doc23 §2.6): der daraus entstehende Arbeitspunkt
            // muss das Gerätefeld tragen.
            R744Geraet geraet = R744Anpassung.Vorlage(k, kopf.Nennkaelteleistung_kW.GetValueOrDefault());
            // The rated capacity defaults to zero only in theory, because Pruefen has already
            // required it to be greater than zero.
            string geraetProblem = geraet.Pruefen(null);
            if (geraetProblem != null)
                return string.Format(CultureInfo.CurrentCulture, R.R744_ANP_GERAET, geraetProblem);

            // The curve is checked only when points exist; without a curve the device check alone
            // decides.
            if (kopf.Kennlinie != null && kopf.Kennlinie.Count > 0)
                return R744Anpassung.PunktePruefen(R744Anpassung.AusKennlinie(kopf.Kennlinie), geraet);
            return null;
        }

        /// <summary>
        /// Prüft die R744-Daten; liegen sie vor, ist der Kreisprozess aktiv (KreisprozessAktiv —
        /// Klarstellung Decisions 13: gesetzter Kreisprozessweg) und existiert eine
        /// Kennlinie, werden die Parameter daran angepasst (Doc23 §3.3.3) und erneut
        /// geprüft; ohne Kennlinie wird eine leere Herkunft auf die Vorgabe gesetzt.
        /// Gibt den Meldetext oder <c>null</c>.
        /// </summary>
        public static string Vorbereiten(KaeltemaschineModel m)
        {
            // Checks the values as entered first, so a value out of range is never adjusted away
            // unnoticed.
            string problem = Pruefen(m);
            if (problem != null) return problem;

            KaeltemaschineR744Model s = m?.R744;
            if (s == null || !s.KreisprozessAktiv) return null;

            if (m.Kennlinie == null || m.Kennlinie.Count == 0)
            {
                // Without a curve, only an empty origin is set to the default; an origin that is
                // already set is kept.
                if (string.IsNullOrWhiteSpace(s.Anpassung_Herkunft))
                    s.Anpassung_Herkunft = "VORGABE";
                return null;
            }

            // The device is built like the one in KreisprozessPruefen, but here it also includes
            // the recooling auxiliary power.
            R744Geraet geraet = R744Anpassung.Vorlage(Wirksam(s),
                    m.Nennkaelteleistung_kW.GetValueOrDefault()) with
                { HilfsstromKw = m.Hilfsstrom_Rueckkuehlung_kW.GetValueOrDefault() };
            R744Anpassungsergebnis ergebnis = R744Anpassung.Anpassen(R744Anpassung.AusKennlinie(m.Kennlinie), geraet);
            if (!ergebnis.Ok) return ergebnis.Ablehnung;

            // After the adjusted values are written into the model, they are checked again, so a
            // result out of range is still rejected.
            R744Anpassung.InsModell(s, ergebnis);
            return Pruefen(m);
        }

        /// <summary>
        /// Ignores case, hyphens and spaces, so "r-744" and "R 744" both match.
        /// </summary>
        public static bool IstR744(string code) =>
            !string.IsNullOrWhiteSpace(code)
            && string.Equals(code.Trim().Replace("-", "").Replace(" ", ""), "R744", StringComparison.OrdinalIgnoreCase);

        private static string Band(string feld, double? wert, double von, double bis)
        {
            if (wert == null) return null;
            // A NaN value fails even though every comparison with it is false.
            if (double.IsNaN(wert.Value) || wert.Value < von || wert.Value > bis)
                return string.Format(CultureInfo.CurrentCulture, R.R744_MSG_BEREICH,
                    feld, Zahl(von), Zahl(bis), Zahl(wert.Value));
            return null;
        }

        private static string Zahl(double wert) => wert.ToString("0.####", CultureInfo.CurrentCulture);

        /// <summary>
        /// Nenn-Saugdruck des Standardkreislaufs (SPEC §6.3: 0°C Saugdruck, 0 K) —
        /// die Grundlage der Untergrenze des Mitteldruckbands.
        /// </summary>
        private static double SaugdruckNennBar(KaeltemaschineR744Model s)
        {
            // Zero capacity is enough here, because only the chilled-water and evaporator
            // temperature values of the template are used.
            R744Geraet vorlage = R744Anpassung.Vorlage(Wirksam(s), 0);
            return R744Stoffwerte.Standard
                .SaettigungBeiTemperatur(vorlage.NennKaltwasserC - vorlage.VerdampferAbstandK).Druck;
        }

        /// <summary>
        /// Kreisprozess-Kenndaten aus der Maske — die leichte Hälfte, ohne die aus
        /// Kennlinie und Anlagendaten errechneten Systemgrößen (Doc23 §5.4).
        /// </summary>
        public static R744Kenndaten Wirksam(KaeltemaschineR744Model s)
        {
            if (s == null) return null;
            // Default effective values. The condenser approach difference defaults to at least 6 K
            // but never more than approach plus subcooling: with 3 and 3 it gives 6, and with 2
            // and 1 it gives 3.
            double approach = s.Gaskuehler_Approach_K ?? 3;
            double unterkuehlung = s.Unterkuehlung_K ?? 3;
            return new R744Kenndaten(
                approach,
                s.Verfluessiger_Graedigkeit_K ?? Math.Min(Math.Max(6, approach), approach + unterkuehlung),
                s.Verfluessigung_Min_C ?? 10,
                unterkuehlung,
                s.Umschalt_C ?? 25,
                s.Verdampfer_Graedigkeit_K ?? 5,
                s.Ueberhitzung_K ?? 5,
                s.Hochdruck_Max_bar ?? 120,
                s.EtaIs_a ?? 0.744,
                s.EtaIs_b ?? -0.0505,
                s.LambdaV_a,
                s.LambdaV_b,
                s.Variantenfaktor ?? 1,
                Leer(s.Systemvariante) ?? "EINSTUFIG")
            { // Systemvariantenfelder: Null = Vorlagengröße (GERAET.md §8)
                // The system-variant fields are passed on unchanged; null means the template's own
                // value is used.
                EjektorWirkungsgrad = s.EjektorWirkungsgrad,
                MitteldruckBar = s.MitteldruckBar,
                MitteldruckMaxBar = s.MitteldruckMaxBar,
                EjektorNurTranskritisch = s.EjektorNurTranskritisch
            };
        }
    }

}
