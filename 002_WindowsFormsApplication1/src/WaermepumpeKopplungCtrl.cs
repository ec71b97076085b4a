/*
 * Loads, checks and saves the cold-heat coupling settings of heat pump plants, which live in the
 * columns of Tab_Energieanlagen, their sink rows, and the device data in Tab_WP. Laden builds a
 * WaermepumpeKopplungModel from the plant row and the device row, and KopplungPruefen validates
 * it. KopplungSpeichern writes the columns and KopplungszieleSchreiben writes the sink rows.
 * EingabenSchreiben compares normalized inputs with the stored state, writes only what changed,
 * and restores a Schnappschuss if writing the targets fails. The check-only helpers (Sperrgrund,
 * EingabenPruefen, QuelleUeberschussMoeglich) build an unsaved model through Geraet. Schema checks
 * come before every database access. WaermepumpeMehrleiterWerte keeps the Mehrleitergeraet flag,
 * which is stored as 1 or NULL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Steuerung der Kaelte-Waerme-Kopplung an Waermepumpenanlagen.
    /// </summary>
    public static class WaermepumpeKopplungCtrl
    {
        /// <summary>
        /// Placeholders are positional: Laden passes the plant ID first and the plant type second.
        /// </summary>
        private const string SQL_ANLAGE =
            "SELECT a.ID, a.Bezeichner, a.ID_WP, a.WQ_Typ, a.Sperrung, " +
            "a.Sperrzeit_von, a.Sperrzeit_bis, a.Kopplung_Aktiv, a.Kopplung_Fuehrung, " +
            "a.Kopplung_Kond_Vorlauf_Max, a.Kopplung_Graedigkeit_K " +
            "FROM Tab_Energieanlagen a WHERE a.ID = ? AND a.ID_Type = ?";

        /// <summary>
        /// This variant is used only when the schema reports the two surplus columns, so the query
        /// never names a column that does not exist.
        /// </summary>
        private const string SQL_ANLAGE_UEBERSCHUSS =
            "SELECT a.ID, a.Bezeichner, a.ID_WP, a.WQ_Typ, a.Sperrung, " +
            "a.Sperrzeit_von, a.Sperrzeit_bis, a.Kopplung_Aktiv, a.Kopplung_Fuehrung, " +
            "a.Kopplung_Kond_Vorlauf_Max, a.Kopplung_Graedigkeit_K, " +
            "a.Kopplung_Quelle_Ueberschuss, a.Kopplung_Waerme_Ueberschuss " +
            "FROM Tab_Energieanlagen a WHERE a.ID = ? AND a.ID_Type = ?";

        /// <summary>Die Anlagenart der Waermepumpe.</summary>
        private const int ANLAGENART_WP = 1;

        /// <summary>Ob die Quelle Erdreich ist. Toleranter Vergleich: Rand-Leerzeichen
        /// und Gross-/Kleinschreibung werden ignoriert.</summary>
        public static bool QuelleErdreich(string wqTyp)
        {
            // Null becomes "", so null, empty or whitespace give false, while " erdreich " gives
            // true.
            return string.Equals((wqTyp ?? "").Trim(), "Erdreich", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Ob die Quelle wasserseitig ist: Erdreich, Konstant, Profil und CSV.
        /// Luft bleibt ausgenommen.</summary>
        public static bool QuelleWasserseitig(string wqTyp)
        {
            // Trimming first makes " CSV" and "csv" match; "Luft" and any unknown or empty value
            // give false.
            string wq = (wqTyp ?? "").Trim();
            return string.Equals(wq, "Erdreich", StringComparison.OrdinalIgnoreCase)
                || string.Equals(wq, "Konstant", StringComparison.OrdinalIgnoreCase)
                || string.Equals(wq, "Profil", StringComparison.OrdinalIgnoreCase)
                || string.Equals(wq, "CSV", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Alle Waermepumpenanlagen des Projekts mit aktiver Kopplung. Die Anlagenliste kommt
        /// von <see cref="SimulationControl.WaermepumpenanlagenLesen"/>.
        /// </summary>
        public static List<WaermepumpeKopplungModel> ListeStill(int idProjekt)
        {
            // The result is never null: an invalid project or a schema without coupling columns
            // gives an empty list.
            var liste = new List<WaermepumpeKopplungModel>();
            if (idProjekt <= 0 || !KaelteWaermeKopplungSchema.AnlagenspaltenVorhanden()) return liste;
            List<int> ids = SimulationControl.WaermepumpenanlagenLesen(idProjekt);
            // A null list from the simulation side is treated like no plants.
            if (ids == null) return liste;
            foreach (int id in ids)
            {
                // Each plant is loaded on its own; missing plants and plants whose coupling is off
                // are dropped.
                var m = Laden(id);
                if (m != null && m.KopplungAktiv) liste.Add(m);
            }
            return liste;
        }

        /// <summary>
        /// Returns null for an ID ≤ 0, for a schema without coupling columns, or when no row has
        /// this ID with plant type 1.
        /// </summary>
        public static WaermepumpeKopplungModel Laden(int anlagenId)
        {
            if (anlagenId <= 0 || !KaelteWaermeKopplungSchema.AnlagenspaltenVorhanden()) return null;
            // The same flag decides both which query runs and whether the surplus fields are
            // filled, so the two can never disagree.
            bool spaltenHabenUeberschuss = KaelteWaermeKopplungWpSchema.AnlagenspaltenVorhanden();
            DataTable tabelle = StilleDb.Tabelle(
                spaltenHabenUeberschuss ? SQL_ANLAGE_UEBERSCHUSS : SQL_ANLAGE,
                StilleDb.Par("@id", DbParamTyp.Integer, anlagenId),
                StilleDb.Par("@typ", DbParamTyp.Integer, ANLAGENART_WP));
            if (tabelle == null || tabelle.Rows.Count == 0) return null;
            DataRow zeile = tabelle.Rows[0];

            // Zahl gets 0 as its fallback. KopplungAktiv is true only for a stored 1 (2 gives
            // false), but Sperrung is true for any nonzero value.
            var model = new WaermepumpeKopplungModel
            {
                AnlagenId = anlagenId,
                IdWp = StilleDb.Zahl(StilleDb.Feld(zeile, "ID_WP"), 0),
                Bezeichner = StilleDb.Text(StilleDb.Feld(zeile, "Bezeichner")) ?? "",
                WqTyp = StilleDb.Text(StilleDb.Feld(zeile, "WQ_Typ")) ?? "",
                Sperrung = StilleDb.Zahl(StilleDb.Feld(zeile, "Sperrung"), 0) != 0,
                SperrVon = StilleDb.Zahl(StilleDb.Feld(zeile, "Sperrzeit_von"), 0),
                SperrBis = StilleDb.Zahl(StilleDb.Feld(zeile, "Sperrzeit_bis"), 0),
                KopplungAktiv = StilleDb.Zahl(StilleDb.Feld(zeile, "Kopplung_Aktiv"), 0) == 1,
                KopplungFuehrung = StilleDb.Text(StilleDb.Feld(zeile, "Kopplung_Fuehrung")),
                KopplungKondVorlaufMax = Nullbar(StilleDb.Feld(zeile, "Kopplung_Kond_Vorlauf_Max")),
                KopplungGraedigkeitK = Nullbar(StilleDb.Feld(zeile, "Kopplung_Graedigkeit_K"))
            };
            if (spaltenHabenUeberschuss)
            {
                // This keeps three states: a field that yields null stays null (no choice made), 1
                // gives true, and anything else gives false.
                model.KopplungQuelleUeberschuss =
                    StilleDb.Feld(zeile, "Kopplung_Quelle_Ueberschuss") == null
                        ? (bool?)null
                        : StilleDb.Zahl(StilleDb.Feld(zeile, "Kopplung_Quelle_Ueberschuss"), 0) == 1;
                model.KopplungWaermeUeberschuss = StilleDb.Text(StilleDb.Feld(zeile, "Kopplung_Waerme_Ueberschuss"));
            }
            // Without a device ID, WpTyp stays "", which IstLuftWasser counts as air-water, and
            // Mehrleiter stays false.
            if (model.IdWp > 0)
            {
                // SELECT * is used because the timing and Mehrleitergeraet columns are optional
                // and are looked up by name.
                DataTable ki = StilleDb.Tabelle("SELECT * FROM Tab_WP WHERE ID = ?",
                    StilleDb.Par("@wp", DbParamTyp.Integer, model.IdWp));
                if (ki != null && ki.Rows.Count > 0)
                {
                    DataRow z = ki.Rows[0];
                    model.WpTyp = StilleDb.Text(StilleDb.Feld(z, "Typ")) ?? "";
                    // A missing flow temperature stays null instead of becoming 0, so "not set"
                    // remains visible.
                    model.KuehlVorlaufC = StilleDb.Feld(z, "Kuehl_Vorlauf") == null
                        ? (int?)null : StilleDb.Zahl(StilleDb.Feld(z, "Kuehl_Vorlauf"), 0);
                    model.KuehlHilfsstromanteil = StilleDb.Feld(z, "Kuehl_Hilfsstromanteil") == null
                        ? (double?)null : StilleDb.Kommazahl(StilleDb.Feld(z, "Kuehl_Hilfsstromanteil"), 0);
                    // Die Taktgrundlagen; fehlt eine Spalte, bleibt der Wert leer.
                    model.TaktMindestleistungKw = Nullbar(StilleDb.Feld(z, "Mindestleistung_kW"));
                    model.TaktCd = Nullbar(StilleDb.Feld(z, "Taktverlustfaktor_Cd"));
                    // Das Mehrleitergeraet geraetebezogen.
                    model.Mehrleiter = WaermepumpeMehrleiterWerte.AusZeile(z);
                }
            }
            return model;
        }

        /// <summary>Die gemeinsame Pruefung fuer Editor und <see cref="KopplungSpeichern"/>.</summary>
        /// <returns>Die Fehlermeldung oder null.</returns>
        public static string KopplungPruefen(WaermepumpeKopplungModel m)
        {
            // The checks run in a fixed order, and only the first failing rule's message is
            // returned.
            if (m == null) return Resource.KWN_MSG_WP_ANLAGE_FEHLT;
            bool feld;
            KaelteWaermeKopplung.FuehrungLesen(m.KopplungFuehrung, out feld);
            // FuehrungLesen reports an unknown value through its out flag. The range checks that
            // follow are written as negated comparisons so that NaN also fails: 95 passes, 95.5
            // fails, and for the temperature difference 0 passes and -0.1 fails.
            if (feld) return Resource.KWN_MSG_FUEHRUNG_UNBEKANNT;
            // 20...95 C einschliesslich der Grenzen.
            if (m.KopplungKondVorlaufMax != null &&
                (!(m.KopplungKondVorlaufMax.Value >= 20) || !(m.KopplungKondVorlaufMax.Value <= 95)))
                return Resource.KWN_MSG_KOND_VORLAUF_UNGUELTIG;
            // 0...20 K einschliesslich der Grenzen.
            if (m.KopplungGraedigkeitK != null &&
                (!(m.KopplungGraedigkeitK.Value >= 0) || !(m.KopplungGraedigkeitK.Value <= 20)))
                return Resource.KWN_MSG_GRAEDIGKEIT_UNGUELTIG;
            // Eine Luft/Wasser-Waermepumpe ohne Mehrleiter ist nicht kopplungsfaehig.
            if (m.KopplungAktiv && m.IstLuftWasser && !m.Mehrleiter)
            {
                // With no device record, WpTyp is "" and Mehrleiter is false, so any active
                // coupling of such a plant stops here.
                return Resource.KWN_MSG_LUFTWASSER_UNVERTRAEGLICH;
            }
            // Mit einem Quellspeicher ist der Aktivschalter gesperrt.
            if (m.KopplungAktiv && m.QuelleIstSpeicher)
            {
                // Applies only when coupling is on; an inactive plant with a Pufferspeicher source
                // passes.
                return Resource.KWN_MSG_WP_QUELLSPEICHER;
            }
            // Nur ein bekanntes Senkenziel ist zulaessig.
            if (!string.IsNullOrWhiteSpace(m.KopplungWaermeUeberschuss) &&
                !KaelteWaermeKopplungWpSchema.WAERME_UEBERSCHUESSE.Contains(
                    m.KopplungWaermeUeberschuss.Trim(), StringComparer.Ordinal))
            {
                // Membership is tested with the trimmed value and ordinal, case-sensitive
                // comparison, so "umwelt" is rejected; a blank value skips this check.
                return Resource.KWN_MSG_WAERME_UEBERSCHUSS_UNBEKANNT;
            }
            // Der Quell-Ueberschuss braucht eine Kopplungsquelle.
            if (m.KopplungAktiv && m.KopplungQuelleUeberschuss == true && !m.Kopplungsquelle)
            {
                // Only an explicit true is refused here. Null passes, although
                // QuelleUeberschussWirksam later counts null as on only when a coupling source
                // exists.
                return Resource.KWN_MSG_WP_QUELLE_OHNE_ERDSONDE;
            }
            // Die Waerme an die Quelle braucht ebenfalls eine Kopplungsquelle.
            if (m.KopplungAktiv && m.WaermeAnQuelle && !m.Kopplungsquelle)
            {
                // WaermeAnQuelle means the exact text "QUELLE", and it needs a water-side source
                // or an air-water device with Mehrleiter.
                return Resource.KWN_MSG_WP_WAERME_OHNE_QUELLE;
            }
            return null;
        }

        /// <summary>
        /// Der Schreibweg der Kopplungsspalten einer Anlage: pruefen, dann die Spalten in
        /// Tab_Energieanlagen schreiben.
        /// </summary>
        /// <returns>Die Fehlermeldung oder null.</returns>
        public static string KopplungSpeichern(WaermepumpeKopplungModel m)
        {
            // The schema check runs before validation, so a schema without the columns reports the
            // schema message even for invalid input.
            if (!KaelteWaermeKopplungSchema.AnlagenspaltenVorhanden())
                return string.Format(CultureInfo.CurrentCulture, Resource.KWN_MSG_SCHEMA_FEHLT,
                    242);
            // Every failure path returns before anything is written, so callers never need to roll
            // back after an error from this method.
            string fehler = KopplungPruefen(m);
            if (fehler != null) return fehler;

            // Das Vorhandensein der Anlage wird vor dem Schreiben geprueft.
            if (Laden(m.AnlagenId) == null) return Resource.KWN_MSG_WP_ANLAGE_FEHLT;
            // The guidance value is canonicalized by reading it and turning it back into its
            // stored form. A blank or "BEGRENZT" heat surplus is stored as NULL, the same default
            // that KopplungEingaben.Normalisiert uses.
            SpaltenSchreiben(m.AnlagenId, m.KopplungAktiv,
                KaelteWaermeKopplungSchema.FuehrungWert(
                    KaelteWaermeKopplung.FuehrungLesen(m.KopplungFuehrung, out _)),
                m.KopplungKondVorlaufMax, m.KopplungGraedigkeitK,
                m.KopplungQuelleUeberschuss,
                string.IsNullOrWhiteSpace(m.KopplungWaermeUeberschuss) ||
                    m.KopplungWaermeUeberschuss.Trim() == "BEGRENZT"
                    ? null : m.KopplungWaermeUeberschuss.Trim());
            return null;
        }

        /// <summary>Die vier Kopplungsspalten der Anlage ueber
        /// <see cref="DataRepository.ExecuteNonQuery"/> schreiben.</summary>
        private static void SpaltenSchreiben(
            int anlagenId, bool aktiv, string fuehrung,
            double? kondVorlaufMax, double? graedigkeitK)
        {
            // The parameters are matched by position, not by name, so their order must follow the
            // placeholders; the type filter is the fixed value 1, the same as ANLAGENART_WP.
            string sql = "UPDATE Tab_Energieanlagen SET "
                + "Kopplung_Aktiv = ?, Kopplung_Fuehrung = ?, "
                + "Kopplung_Kond_Vorlauf_Max = ?, Kopplung_Graedigkeit_K = ? "
                + "WHERE ID = ? AND ID_Type = ?";
            // Null numbers and a null guidance are sent as DBNull.Value, so they are stored as SQL
            // NULL.
            DataRepository.ExecuteNonQuery(sql, new[] {
                new DbParam("?", aktiv ? 1 : 0),
                new DbParam("?", (object)fuehrung ?? DBNull.Value),
                new DbParam("?", (object)kondVorlaufMax ?? DBNull.Value),
                new DbParam("?", (object)graedigkeitK ?? DBNull.Value),
                new DbParam("?", anlagenId),
                new DbParam("?", 1)});
        }

        /// <summary>
        /// Always writes the four base columns first, then the two surplus columns in a second
        /// UPDATE, and only if the schema has them; null gives NULL, true gives 1, false gives 0.
        /// </summary>
        private static void SpaltenSchreiben(
            int anlagenId, bool aktiv, string fuehrung,
            double? kondVorlaufMax, double? graedigkeitK,
            // Die Ueberschussspalten werden nur geschrieben, wenn das Schema sie hat.
            bool? quelleUeberschuss, string waermeUeberschuss)
        {
            SpaltenSchreiben(anlagenId, aktiv, fuehrung, kondVorlaufMax, graedigkeitK);
            if (!KaelteWaermeKopplungWpSchema.AnlagenspaltenVorhanden()) return;
            string sql = "UPDATE Tab_Energieanlagen SET "
                + "Kopplung_Quelle_Ueberschuss = ?, Kopplung_Waerme_Ueberschuss = ? "
                + "WHERE ID = ? AND ID_Type = ?";
            DataRepository.ExecuteNonQuery(sql, new[] {
                new DbParam("?", quelleUeberschuss == null ? (object)DBNull.Value
                    : (quelleUeberschuss.Value ? 1 : 0)),
                new DbParam("?", (object)waermeUeberschuss ?? DBNull.Value),
                new DbParam("?", anlagenId),
                new DbParam("?", 1)});
        }

        /// <summary>Die Kopplungsziele einer Anlage.</summary>
        public static Kopplungsziele KopplungszieleLesen(int anlagenId)
            => KaeltemaschineAnlageCtrl.KopplungszieleLesen(anlagenId);

        /// <summary>Die Kopplungsziele einer Anlage in einem Speichervorgang schreiben.</summary>
        /// <returns>Die Fehlermeldung oder null.</returns>
        public static string KopplungszieleSchreiben(
            int anlagenId, string waermeziel, string bedarfsart, string kaelteziel)
        {
            // Needs the sink column in the schema, which is a different check from the one for the
            // plant columns.
            if (!KaelteWaermeKopplungSchema.SenkenspalteVorhanden())
                return string.Format(CultureInfo.CurrentCulture, Resource.KWN_MSG_SCHEMA_FEHLT,
                    242);
            // The plant must exist as a heat pump, and the targets are checked before any row is
            // built.
            if (Laden(anlagenId) == null) return Resource.KWN_MSG_WP_ANLAGE_FEHLT;
            string fehler = KaeltemaschineAnlageCtrl.KopplungszielePruefen(waermeziel, bedarfsart, kaelteziel);
            if (fehler != null) return fehler;
            // With no heat target the list stays empty and is passed on in that state.
            var zeilen = new List<Z_AnlageSenkeModel>();
            if (!string.IsNullOrWhiteSpace(waermeziel))
            {
                // The Bedarfsart is kept only for the exact target "Heizkreis". For example,
                // "Heizkreis" with a blank Bedarfsart gives "Beides", and any other target gives
                // "Beides" whatever was entered.
                bool warmwasser = string.Equals(waermeziel.Trim(), "Heizkreis",
                    StringComparison.Ordinal);
                zeilen.Add(new Z_AnlageSenkeModel
                {
                    ID_Anlage = anlagenId, Rang = 1, Ziel = waermeziel.Trim(),
                    Bedarfsart = warmwasser && !string.IsNullOrWhiteSpace(bedarfsart)
                        ? bedarfsart.Trim() : "Beides",
                    Kopplungsseite = "WAERME"
                });
                // A heat target always brings a matching KAELTE row, and both rows have rank 1,
                // one for each coupling side.
                zeilen.Add(new Z_AnlageSenkeModel
                {
                    ID_Anlage = anlagenId, Rang = 1, Ziel = kaelteziel.Trim(), Bedarfsart = "Beides",
                    Kopplungsseite = "KAELTE"
                });
            }
            // A false result from the row writer is turned into the "targets not saved" message.
            if (!new Z_AnlageSenkeCtrl().SchreibenKopplungJeAnlage(anlagenId, zeilen, false))
                return Resource.KWN_MSG_ZIELE_NICHT_GESPEICHERT;
            return null;
        }

        /// <summary>Die Temperaturkennlinie einer Waermepumpe.</summary>
        public static List<WaermepumpenKopplungskurve> Kennlinie(int idWp)
        {
            // Returns an empty list for an ID ≤ 0 or a failed query, never null.
            var kurven = new List<WaermepumpenKopplungskurve>();
            if (idWp <= 0) return kurven;
            // The ORDER BY matters: GroupBy keeps groups and their elements in the order they
            // first appear. Rows (35,-5), (35,2), (45,-5) therefore give a curve for 35 with
            // temperatures [-5, 2] and a curve for 45 with [-5].
            DataTable ki = StilleDb.Tabelle(
                "SELECT Vorlauf, Temperatur, COP, Ptherm FROM Tab_Kenndaten WHERE ID_WP = ? "
                + "ORDER BY Vorlauf, Temperatur",
                StilleDb.Par("@wp", DbParamTyp.Integer, idWp));
            if (ki == null) return kurven;
            foreach (var gruppe in ki.Rows.Cast<DataRow>().GroupBy(r =>
                StilleDb.Kommazahl(StilleDb.Feld(r, "Vorlauf"), 0)))
            {
                var zeilen = gruppe.ToList();
                // The temperature, COP and Ptherm lists are filled from the same rows in the same
                // order, so the same index belongs to the same point.
                kurven.Add(new WaermepumpenKopplungskurve(
                    gruppe.Key,
                    zeilen.Select(r => StilleDb.Kommazahl(StilleDb.Feld(r, "Temperatur"), 0)).ToList(),
                    zeilen.Select(r => StilleDb.Kommazahl(StilleDb.Feld(r, "COP"), 0)).ToList(),
                    zeilen.Select(r => StilleDb.Kommazahl(StilleDb.Feld(r, "Ptherm"), 0)).ToList()));
            }
            return kurven;
        }

        /// <summary>
        /// Lesen fuer Editor und Report: die Kopplungsspalten der Anlage sowie Waermeziel,
        /// Bedarfsart und Kaelteziel. Null, wenn die Anlage fehlt oder das Schema die
        /// benoetigten Spalten nicht hat.
        /// </summary>
        public static KopplungEingaben EingabenLesen(int anlagenId)
        {
            // Needs the sink column, because the targets come from the sink rows.
            if (!KaelteWaermeKopplungSchema.SenkenspalteVorhanden()) return null;
            WaermepumpeKopplungModel m = Laden(anlagenId);
            if (m == null) return null;
            var e = new KopplungEingaben
            {
                Aktiv = m.KopplungAktiv,
                Fuehrung = m.KopplungFuehrung,
                KondVorlaufMax = m.KopplungKondVorlaufMax,
                GraedigkeitK = m.KopplungGraedigkeitK,
                QuelleUeberschuss = m.KopplungQuelleUeberschuss,
                WaermeUeberschuss = m.KopplungWaermeUeberschuss
            };
            // Targets that are missing stay null.
            ZieleSetzen(e, KopplungszieleLesen(anlagenId));
            // Normalizing makes defaults such as "SCHNITTMENGE" or "BEGRENZT" compare equal to
            // NULL when EingabenSchreiben compares old and new values.
            return e.Normalisiert();
        }


        /// <summary>
        /// Der Speicherweg der Kopplungseingaben: Spalten und Ziele werden nur geschrieben,
        /// wenn sie sich geaendert haben; scheitern die Ziele, wird der vorherige Stand
        /// wiederhergestellt.
        /// </summary>
        /// <returns>Die Fehlermeldung oder null.</returns>
        public static string EingabenSchreiben(int anlagenId, KopplungEingaben e)
        {
            // Null input, or a schema without either column set, does nothing and reports no
            // error.
            if (e == null) return null;
            if (!KaelteWaermeKopplungSchema.AnlagenspaltenVorhanden()
                || !KaelteWaermeKopplungSchema.SenkenspalteVorhanden()) return null;
            WaermepumpeKopplungModel wp = Laden(anlagenId);
            if (wp == null) return Resource.KWN_MSG_WP_ANLAGE_FEHLT;
            // The new input is normalized once, and all checks and writes below use this copy.
            KopplungEingaben n = e.Normalisiert();
            // A null stored state is treated below as "everything changed".
            KopplungEingaben bish = EingabenLesen(anlagenId);

            // The targets are validated before anything is written, so invalid targets leave the
            // database untouched.
            string taPruefung = KaeltemaschineAnlageCtrl.KopplungszielePruefen(
                n.Waermeziel, n.Bedarfsart, n.Kaelteziel);
            if (taPruefung != null) return taPruefung;

            // For example, if only Kaelteziel changed, spaltenNeu is false and zieleNeu is true,
            // and only the sink rows are written.
            bool spaltenNeu = bish == null || !bish.GleicheSpalten(n);
            bool zieleNeu = bish == null || !bish.GleicheZiele(n);
            // Inputs that equal the stored state after normalization cause no write at all.
            if (!spaltenNeu && !zieleNeu) return null;

            // The snapshot has to be taken before the first write, so that a later failure can go
            // back to the state before this call.
            WaermepumpeKopplungStand stand = Schnappschuss(anlagenId);

            // Die Spalten werden immer vollstaendig geschrieben, nicht nur der geaenderte Teil.
            if (spaltenNeu)
            {
                // The loaded model already holds the device's WpTyp and Mehrleiter, so
                // KopplungSpeichern validates the new values against the real device.
                wp.KopplungAktiv = n.Aktiv;
                wp.KopplungFuehrung = n.Fuehrung;
                wp.KopplungKondVorlaufMax = n.KondVorlaufMax;
                wp.KopplungGraedigkeitK = n.GraedigkeitK;
                wp.KopplungQuelleUeberschuss = n.QuelleUeberschuss;
                wp.KopplungWaermeUeberschuss = n.WaermeUeberschuss;
                string opfer = KopplungSpeichern(wp);
                // Column failures come from checks that run before KopplungSpeichern writes
                // anything, so no restore is needed here.
                if (opfer != null) return opfer;
            }
            if (zieleNeu)
            {
                string opfer = KopplungszieleSchreiben(anlagenId, n.Waermeziel, n.Bedarfsart, n.Kaelteziel);
                if (opfer != null)
                {
                    // This restores both the columns and the sink rows from the snapshot; the
                    // message from Wiederherstellen is discarded and the original error is
                    // returned.
                    Wiederherstellen(stand);
                    return opfer;
                }
            }
            return null;
        }

        /// <summary>Voller Sicherungsschnappschuss: die Kopplungsspalten und die
        /// Senkenzeilen der Anlage. Null, wenn das Schema oder die Anlage fehlt.</summary>
        public static WaermepumpeKopplungStand Schnappschuss(int anlagenId)
        {
            // Returns null when the sink column or the plant is missing; Wiederherstellen then
            // does nothing.
            if (!KaelteWaermeKopplungSchema.SenkenspalteVorhanden()) return null;
            WaermepumpeKopplungModel m = Laden(anlagenId);
            if (m == null) return null;
            // The columns are copied as loaded, without normalizing, and the sink rows are read as
            // they are now.
            return new WaermepumpeKopplungStand(
                anlagenId,
                new KopplungEingaben
                {
                    Aktiv = m.KopplungAktiv,
                    Fuehrung = m.KopplungFuehrung,
                    KondVorlaufMax = m.KopplungKondVorlaufMax,
                    GraedigkeitK = m.KopplungGraedigkeitK,
                    QuelleUeberschuss = m.KopplungQuelleUeberschuss,
                    WaermeUeberschuss = m.KopplungWaermeUeberschuss
                },
                new Z_AnlageSenkeCtrl().LesenKopplungJeAnlage(anlagenId));
        }

        /// <summary>Stellt einen Sicherungsschnappschuss wieder her.</summary>
        /// <returns>Die Fehlermeldung oder null.</returns>
        public static string Wiederherstellen(WaermepumpeKopplungStand stand)
        {
            // A null snapshot does nothing and reports no error.
            if (stand == null) return null;
            if (!KaelteWaermeKopplungSchema.AnlagenspaltenVorhanden()
                || !KaelteWaermeKopplungSchema.SenkenspalteVorhanden())
                return string.Format(CultureInfo.CurrentCulture, Resource.KWN_MSG_SCHEMA_FEHLT,
                    242);
            WaermepumpeKopplungModel wp = Laden(stand.AnlagenId);
            if (wp == null) return Resource.KWN_MSG_WP_ANLAGE_FEHLT;
            // A snapshot without columns clears them: coupling off and all values NULL.
            KopplungEingaben e = stand.Spalten ?? new KopplungEingaben();
            // The stored values are written back directly, without KopplungPruefen, so a state
            // that was saved before is always restored even if the rules have changed.
            SpaltenSchreiben(stand.AnlagenId, e.Aktiv, e.Fuehrung,
                e.KondVorlaufMax, e.GraedigkeitK, e.QuelleUeberschuss,
                e.WaermeUeberschuss);
            // The outcome of restoring the rows becomes the outcome of the whole restore.
            return KaeltemaschineAnlageCtrl.KopplungszeilenWiederherstellen(
                stand.AnlagenId, stand.Zeilen);
        }


        /// <summary>Der Sperrgrund der Anlage nach ihrer Art.</summary>
        public static string Sperrgrund(int idWp, string wqTyp) => Sperrgrund(idWp, wqTyp, null);

        /// <summary>Sperrgrund fuer Studienabgleich, Bericht und Editor.</summary>
        public static string Sperrgrund(int idWp, string wqTyp, bool? mehrleiter)
        {
            // When mehrleiter is null, the flag is read from Tab_WP. An ID of 0 gives WpTyp ""
            // (counted as air-water) and Mehrleiter false, so the air hint is returned unless true
            // is passed.
            WaermepumpeKopplungModel probe = Geraet(idWp, wqTyp, mehrleiter);
            if (probe.IstLuftWasser && !probe.Mehrleiter)
                return Resource.WPK_KWN_HINWEIS_LUFT;
            // The air-water check comes first, so the storage hint appears only for devices that
            // pass it.
            if (!probe.QuelleIstSpeicher) return null;
            return Resource.WPK_KWN_HINWEIS_QUELLSPEICHER;
        }

        /// <summary>Prueft einen uebergebenen Eingabebestand gegen ein Geraet, ohne Zustand
        /// zu aendern. Null heisst: zulaessig. <paramref name="idWp"/> 0 ist das leere Geraet.
        /// </summary>
        public static string EingabenPruefen(int idWp, string wqTyp, KopplungEingaben e)
            => EingabenPruefen(idWp, wqTyp, e, null);

        /// <summary>Wie oben, mit einem vorgegebenen Mehrleiterstand; ohne ihn wird er
        /// vom Geraet gelesen.</summary>
        public static string EingabenPruefen(
            int idWp, string wqTyp, KopplungEingaben e, bool? mehrleiter)
        {
            // Null input counts as allowed; nothing is read or written for it.
            if (e == null) return null;
            KopplungEingaben n = e.Normalisiert();
            // This is an unsaved model built from the normalized input, used only for the checks.
            var probe = new WaermepumpeKopplungModel
            {
                IdWp = idWp,
                WqTyp = wqTyp ?? "",
                KopplungAktiv = n.Aktiv,
                KopplungFuehrung = n.Fuehrung,
                KopplungKondVorlaufMax = n.KondVorlaufMax,
                KopplungGraedigkeitK = n.GraedigkeitK,
                KopplungQuelleUeberschuss = n.QuelleUeberschuss,
                KopplungWaermeUeberschuss = n.WaermeUeberschuss
            };
            // Only the device type and the Mehrleiter flag are taken from the device; everything
            // else comes from the input.
            WaermepumpeKopplungModel geschaetzt = Geraet(idWp, wqTyp, mehrleiter);
            probe.WpTyp = geschaetzt.WpTyp;
            probe.Mehrleiter = geschaetzt.Mehrleiter;
            // The target checks run only after all coupling checks pass, so their message can
            // never hide a coupling error.
            return KopplungPruefen(probe)
                ?? KaeltemaschineAnlageCtrl.KopplungszielePruefen(
                    n.Waermeziel, n.Bedarfsart, n.Kaelteziel);
        }

        /// <summary>Ob das Geraet mit dem WQ-Typ als Kopplungsquelle Ueberschuss liefern darf.</summary>
        public static bool QuelleUeberschussMoeglich(int idWp, string wqTyp) =>
            QuelleUeberschussMoeglich(idWp, wqTyp, null);
        /// <summary>
        /// A passed mehrleiter value overrides the stored flag, which lets the editor check a flag
        /// that has not been saved yet.
        /// </summary>
        public static bool QuelleUeberschussMoeglich(int idWp, string wqTyp, bool? mehrleiter)
            => Geraet(idWp, wqTyp, mehrleiter).Kopplungsquelle;


        /// <summary>Ob das Geraet eine Luft/Wasser-Waermepumpe ist.</summary>
        public static bool LuftWasserGeraet(int idWp) =>
            Geraet(idWp, "", false).IstLuftWasser;

        /// <summary>Ob Geraet und WQ-Typ eine Erdreichquelle ergeben.</summary>
        public static bool QuelleErdreichMoeglich(int idWp, string wqTyp)
        {
            // Mehrleiter does not matter here. "Sole-Wasser" with "erdreich" gives true, and a
            // missing device gives WpTyp "" and therefore false.
            var geraet = new WaermepumpeKopplungModel
            {
                IdWp = idWp, WqTyp = wqTyp ?? "", WpTyp = Bauart(idWp)
            };
            return geraet.QuelleErdreich;
        }

        /// <summary>
        /// Returns "" for an ID ≤ 0, a missing row, or a null type.
        /// </summary>
        private static string Bauart(int idWp)
        {
            if (idWp <= 0) return "";
            DataTable geraet = StilleDb.Tabelle("SELECT Typ FROM Tab_WP WHERE ID = ?",
                StilleDb.Par("@wp", DbParamTyp.Integer, idWp));
            return geraet != null && geraet.Rows.Count > 0
                ? StilleDb.Text(StilleDb.Feld(geraet.Rows[0], "Typ")) ?? ""
                : "";
        }

        /// <summary>
        /// The model is fresh, with coupling off and the plant ID at 0; only the device and source
        /// fields are filled.
        /// </summary>
        private static WaermepumpeKopplungModel Geraet(int idWp, string wqTyp, bool? mehrleiter)
        {
            var m = new WaermepumpeKopplungModel
            {
                IdWp = idWp,
                WqTyp = wqTyp ?? "",
                WpTyp = Bauart(idWp),
                Mehrleiter = mehrleiter ?? WaermepumpeMehrleiterWerte.Lesen(idWp)
            };
            return m;
        }

        /// <summary>Die Kopplungsziele eines Lesestandes in Eingabefelder uebersetzen.</summary>
        private static void ZieleSetzen(KopplungEingaben e, Kopplungsziele ziele)
        {
            // The null-conditional reads turn missing targets into null fields.
            e.Waermeziel = ziele?.Waermeziel?.Ziel;
            e.Bedarfsart = ziele?.Waermeziel?.Bedarfsart;
            e.Kaelteziel = ziele?.Kaelteziel?.Ziel;
        }

        /// <summary>
        /// Null and DBNull give null, and so do texts that cannot be parsed; the invariant culture
        /// reads "12.5" as 12.5.
        /// </summary>
        private static double? Nullbar(object o)
        {
            if (o == null || o == DBNull.Value) return null;
            try { return Convert.ToDouble(o, CultureInfo.InvariantCulture); }
            catch (FormatException) { return null; }
            catch (InvalidCastException) { return null; }
        }
    }

    /// <summary>
    /// Lesen, Schreiben und Kopieren des Mehrleiterhakens eines Geraets.
    /// </summary>
    public static class WaermepumpeMehrleiterWerte
    {
        /// <summary>
        /// Liest <c>Mehrleitergeraet</c> aus einer Geraetezeile; fehlt die Spalte oder der
        /// Wert, ist das Ergebnis false.
        /// </summary>
        public static bool AusZeile(DataRow zeile)
        {
            // A missing table, a missing column or a null row all give false.
            if (zeile?.Table == null || !zeile.Table.Columns.Contains("Mehrleitergeraet")) return false;
            object wert = zeile["Mehrleitergeraet"];
            if (wert == null || wert == DBNull.Value) return false;
            try
            {
                // Only exactly 1 counts: 2 gives false, while the text "1" converts to 1 and gives
                // true.
                return Convert.ToInt64(wert, System.Globalization.CultureInfo.InvariantCulture) == 1;
            }
            catch (FormatException) { return false; }
            catch (InvalidCastException) { return false; }
        }

        /// <summary>
        /// Schreibt den Hakenstand in eine Waermepumpentabelle. Ohne die Spalte geschieht nichts.
        /// </summary>
        public static void Schreiben(string tabelle, int id, bool mehrleiter, DbVorgang vorgang = null)
        {
            // Nothing happens for an ID ≤ 0 or when the named table has no Mehrleitergeraet
            // column.
            if (id <= 0 || !KaelteWaermeKopplungWpSchema.MehrleiterspalteVorhanden(tabelle)) return;
            // The table name is put in double quotes, and any quotes inside it are doubled.
            string sql = "UPDATE \"" + (tabelle ?? "").Replace("\"", "\"\"") + "\" SET \"Mehrleitergeraet\" = ? WHERE ID = ?";
            // False is stored as NULL, not 0; AusZeile reads NULL as false, so reading and writing
            // agree.
            DbParam[] p = { new DbParam("@ml", mehrleiter ? 1 : (object)DBNull.Value),
                            new DbParam("@id", id) };
            // With a DbVorgang, the update runs inside that operation; otherwise it runs on its
            // own.
            if (vorgang != null) vorgang.Ausfuehren(sql, p);
            else DataRepository.ExecuteNonQuery(sql, p);
        }

        /// <summary>Kopiert den Hakenstand einer Vorlagezeile auf ein neues Geraet.</summary>
        public static void Kopieren(DataRow quelle, string tabelle, int neueId, DbVorgang vorgang = null)
        {
            // A null template row does nothing; any other row's flag is read and written under the
            // new ID.
            if (quelle == null) return;
            Schreiben(tabelle, neueId, AusZeile(quelle), vorgang);
        }

        /// <summary>
        /// Der gespeicherte Hakenstand eines Geraets aus Tab_WP. False ohne Geraetekennung
        /// oder ohne das Schema.
        /// </summary>
        public static bool Lesen(int idWp)
        {
            // Lesen always looks at Tab_WP, whatever table Schreiben was given.
            if (idWp <= 0 || !KaelteWaermeKopplungWpSchema.MehrleiterspalteVorhanden("Tab_WP"))
                return false;
            DataTable ki = StilleDb.Tabelle(
                "SELECT \"Mehrleitergeraet\" FROM Tab_WP WHERE ID = ?",
                StilleDb.Par("@wp", DbParamTyp.Integer, idWp));
            // A missing row gives false, the same as a flag that is not set.
            return ki != null && ki.Rows.Count > 0 && AusZeile(ki.Rows[0]);
        }
    }
}
