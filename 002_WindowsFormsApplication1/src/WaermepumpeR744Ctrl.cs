/*
 * Reads and writes the R744 cycle parameters of a heat pump, kept as one child row beside the
 * machine row, and fits those parameters to the machine's datasheet points. The `katalog` flag
 * picks the pair of tables: catalog or project. Fitting runs in this order: Anpassen loads the
 * head row and the child record. Datenblattpunkte supplies the points, NennpunktWaehlen and
 * NennpunktVoran put the nominal point first, and Vorlage builds the device template.
 * WaermepumpeR744Anpassung.Anpassen fits it, and InsModell and Pruefen act on a copy before
 * Schreiben writes it. Speichern uses the same check-then-write path without fitting, and every
 * write deletes the child row and inserts it again inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>Datenbankschicht der R744-Kreisprozessparameter einer Waermepumpe: je Maschine eine Zeile in
    /// <c>Tab_WP_R744</c> (Projekt) bzw. <c>Tab_WP_R744_STAMM</c> (Katalog) neben der Maschine in <c>Tab_WP</c> bzw.
    /// <c>Tab_WP_STAMM</c>. Dazu der Abgleich des Kreisprozesses mit den Datenblattpunkten der Kennlinie.</summary>
    public static class WaermepumpeR744Ctrl
    {
        //Tabelle der Datenblattpunkte: im Katalog Tab_Kenndaten_STAMM, im Projekt Tab_Kenndaten.
        private static string Kennlinientabelle(bool katalog) => katalog ? "Tab_Kenndaten_STAMM" : "Tab_Kenndaten";

        #region Kennlinie
        /// <summary>
        /// Returns the stored datasheet points of one machine in ID order. NennpunktWaehlen returns
        /// an index into this same order, so callers must not re-sort the list between the two
        /// calls.
        /// </summary>
        public static IReadOnlyList<WaermepumpeR744Datenblattpunkt> Datenblattpunkte(int idWp, bool katalog)
        {
            var r = new List<WaermepumpeR744Datenblattpunkt>();
            // Ids of zero or below never reach the database and yield an empty list.
            if (idWp <= 0) return r;

            var tabelle = Kennlinientabelle(katalog);
            //Die Ruecklaufspalte ist nicht in jeder Datenbank vorhanden: dann bleibt der Ruecklauf je Punkt NaN.
            var rueckl = WaermepumpeR744Schema.RuecklaufVorhanden(tabelle);
            // The table name comes from the fixed pair in Kennlinientabelle. Only the machine id
            // goes in as a parameter, and the Ruecklauf column is requested only when it exists.
            var dt = DataRepository.GetDataTable(
                "SELECT Temperatur, Vorlauf, COP, Ptherm" + (rueckl ? ", \"Ruecklauf\"" : "") + " FROM \"" + tabelle +
                "\" WHERE \"ID_WP\" = ? ORDER BY ID", new DbParam("?", idWp));
            // A null table is treated like a table with no rows.
            if (dt == null) return r;
            // Empty cells become NaN instead of dropping the row, so every row yields exactly one
            // point. A NaN source or flow temperature later makes that point's distance NaN in
            // NennpunktWaehlen.
            foreach (DataRow row in dt.Rows)
                r.Add(new WaermepumpeR744Datenblattpunkt(
                    KaeltemaschineStammCtrl.Zahl(row["Temperatur"]) ?? double.NaN,
                    KaeltemaschineStammCtrl.Zahl(row["Vorlauf"]) ?? double.NaN,
                    rueckl ? (KaeltemaschineStammCtrl.Zahl(row["Ruecklauf"]) ?? double.NaN) : double.NaN,
                    KaeltemaschineStammCtrl.Zahl(row["Ptherm"]) ?? double.NaN,
                    KaeltemaschineStammCtrl.Zahl(row["COP"]) ?? double.NaN));
            return r;
        }

        /// <summary>Der Nennpunkt ist der Datenblattpunkt mit dem kleinsten Abstand zum Nennpunkt des Datensatzes
        /// (Quelle, Vorlauf und Ruecklauf; ohne Angabe 7/65/10 C). Punkte ohne Ruecklauf gehen nur mit Quelle und
        /// Vorlauf ein. Bei gleichem Abstand bleibt der erste Punkt. -1, wenn die Kennlinie leer ist.</summary>
        public static int NennpunktWaehlen(IReadOnlyList<WaermepumpeR744Datenblattpunkt> punkte, WaermepumpeR744Model s)
        {
            // -1 signals an empty curve; NennpunktVoran and AnpassenAnPunkte read it as "no
            // nominal point".
            if (punkte == null || punkte.Count == 0) return -1;
            // A null record or null fields fall back to 7 °C source, 65 °C flow and 10 °C return.
            double nQ = s?.Nenn_Quelle_C ?? 7.0, nV = s?.Nenn_Vorlauf_C ?? 65.0, nR = s?.Nenn_Ruecklauf_C ?? 10.0;
            // Starts at 0, so if every distance turns out NaN the first point is still returned,
            // not -1.
            int gewaehlt = 0;
            var abstand = double.PositiveInfinity;
            for (var i = 0; i < punkte.Count; i++)
            {
                var p = punkte[i];
                // A missing return temperature adds 0 to the sum, so that point is compared on
                // source and flow alone.
                var dr = double.IsNaN(p.RuecklaufC) ? 0.0 : p.RuecklaufC - nR;
                // Euclidean distance in °C. With the defaults 7/65/10, point (2, 55, no return)
                // gives sqrt(25 + 100) = 11.18 and point (7, 60, 40) gives sqrt(0 + 25 + 900) =
                // 30.41, so the first point wins.
                var a = Math.Sqrt((p.QuelleC - nQ) * (p.QuelleC - nQ) + (p.VorlaufC - nV) * (p.VorlaufC - nV) + dr * dr);
                // A later point replaces the current choice only if it is closer by more than
                // 1e-9. Exact or near ties therefore keep the earlier point, and NaN distances are
                // skipped.
                if (double.IsNaN(a) || a >= abstand - 1e-9) continue;
                abstand = a;
                gewaehlt = i;
            }
            return gewaehlt;
        }

        /// <summary>Den gewaehlten Nennpunkt an den Anfang stellen, die uebrigen Punkte in ihrer Reihenfolge dahinter.
        /// Ohne gueltigen Nennpunkt kommt die Folge unveraendert zurueck.</summary>
        public static IReadOnlyList<WaermepumpeR744Datenblattpunkt> NennpunktVoran(IReadOnlyList<WaermepumpeR744Datenblattpunkt> punkte, int nenn)
        {
            // An index of -1 or out of range returns the input unchanged, and a null input returns
            // an empty array.
            if (punkte == null || nenn < 0 || nenn >= punkte.Count) return punkte ?? Array.Empty<WaermepumpeR744Datenblattpunkt>();
            // Example: points A, B, C with nenn = 2 become C, A, B.
            var folge = new List<WaermepumpeR744Datenblattpunkt> { punkte[nenn] };
            for (var i = 0; i < punkte.Count; i++)
                if (i != nenn) folge.Add(punkte[i]);
            return folge;
        }
        #endregion

        /// <summary>Die Quellart einer Maschine aus ihrem Typ (<c>Luft</c>, <c>Sole</c>, <c>Wasser</c> am Anfang) und
        /// hilfsweise aus der Waermequelle ("Erdreich" ist Sole); sonst Luft.</summary>
        public static R744Quellart QuellartAusTyp(string typ, string wqTyp = null)
        {
            // A null type is treated as an empty string and matches none of the prefixes.
            var t = typ?.Trim() ?? "";
            if (t.StartsWith("Luft", StringComparison.OrdinalIgnoreCase)) return R744Quellart.Luft;
            if (t.StartsWith("Sole", StringComparison.OrdinalIgnoreCase)) return R744Quellart.Sole;
            if (t.StartsWith("Wasser", StringComparison.OrdinalIgnoreCase)) return R744Quellart.Wasser;
            // The heat source text is consulted only when the type has none of the three prefixes;
            // for example, type "Kompakt" with heat source "Erdreich" gives Sole.
            if (string.Equals(wqTyp?.Trim(), "Erdreich", StringComparison.OrdinalIgnoreCase)) return R744Quellart.Sole;
            // Any other input falls back to Luft, null inputs included.
            return R744Quellart.Luft;
        }

        /// <summary>Die Geraetelage aus dem Datensatz: vorhandene Werte ersetzen die Standardwerte des Geraets.</summary>
        public static WaermepumpeR744Geraet Vorlage(WaermepumpeR744Model s, double nennheizleistungKw, R744Quellart quellart)
        {
            // Only power and source kind are set, and every other value keeps the initializer
            // default of WaermepumpeR744Geraet.
            var d = new WaermepumpeR744Geraet
            {
                NennheizleistungKw = nennheizleistungKw,
                Quellart = quellart
            };
            // Without a record the pure defaults are returned.
            if (s == null) return d;

            // The `with` expression copies the template and overrides only the members whose
            // stored value is present. VerdampferAbstandK takes the stored value as is, null
            // included. The two b coefficients change sign: a stored EtaIs_b of -0.05 becomes
            // EtaIsB 0.05. InsModell reverses this for LambdaV_b, so the sign convention must stay
            // the same in both places.
            return d with
            {
                NennQuelleC = s.Nenn_Quelle_C ?? d.NennQuelleC,
                NennVorlaufC = s.Nenn_Vorlauf_C ?? d.NennVorlaufC,
                NennRuecklaufC = s.Nenn_Ruecklauf_C ?? d.NennRuecklaufC,
                VerdampferAbstandK = s.Verdampfer_Graedigkeit_K,
                UeberhitzungK = s.Ueberhitzung_K ?? d.UeberhitzungK,
                ApproachK = s.Gaskuehler_Approach_K ?? d.ApproachK,
                PinchK = s.Pinch_K ?? d.PinchK,
                UnterkuehlungK = s.Unterkuehlung_K ?? d.UnterkuehlungK,
                HochdruckMaxBar = s.Hochdruck_Max_bar ?? d.HochdruckMaxBar,
                EtaIsA = s.EtaIs_a ?? d.EtaIsA,
                EtaIsB = s.EtaIs_b is double b ? -b : d.EtaIsB,
                LambdaVA = s.LambdaV_a ?? d.LambdaVA,
                LambdaVB = s.LambdaV_b is double bv ? -bv : d.LambdaVB,
                DruckverhaeltnisMax = s.Druckverhaeltnis_Max ?? d.DruckverhaeltnisMax,
                GuetegradMax = s.Guetegrad_Max ?? d.GuetegradMax,
                Variantenfaktor = s.Variantenfaktor ?? d.Variantenfaktor,
                Systemvariante = R744SystemvarianteText.AusText(s.Systemvariante) ?? d.Systemvariante,
                EjektorWirkungsgrad = s.EjektorWirkungsgrad ?? d.EjektorWirkungsgrad,
                MitteldruckBar = s.MitteldruckBar ?? d.MitteldruckBar,
                MitteldruckMaxBar = s.MitteldruckMaxBar ?? d.MitteldruckMaxBar,
                EjektorNurTranskritisch = s.EjektorNurTranskritisch ?? d.EjektorNurTranskritisch
            };
        }

        /// <summary>
        /// Die Anpassung in den Datensatz uebertragen: Gueteparameter, Approach und Liefergrad, soweit angepasst,
        /// die Kennliniengüte und die Herkunft. Fehlende Nennwerte werden aus dem Nennpunkt ergaenzt.
        /// </summary>
        public static void InsModell(WaermepumpeR744Model s, WaermepumpeR744Anpassungsergebnis e,
            WaermepumpeR744Datenblattpunkt? nenn = null)
        {
            //Ohne erfolgreiche Anpassung bleibt der Datensatz unberuehrt.
            if (s == null || e == null || !e.Ok || e.Geraet == null) return;

            // The fitted device carries every parameter; only the ones listed below reach the
            // record.
            var g = e.Geraet;
            // EtaIs_a is written on every successful fit, rounded to 6 places; EtaIs_b is not
            // written here.
            s.EtaIs_a = Math.Round(g.EtaIsA, 6);
            // The approach value is written only when the fit actually varied it, so an untouched
            // stored value survives.
            if (e.ApproachAngepasst) s.Gaskuehler_Approach_K = Math.Round(g.ApproachK, 4);
            if (e.LambdaVAngepasst)
            {
                // Both lambda coefficients are written together. The b value is negated back into
                // the stored sign convention that Vorlage reads.
                s.LambdaV_a = Math.Round(g.LambdaVA, 6);
                s.LambdaV_b = Math.Round(-g.LambdaVB, 6);
            }
            // The largest deviation is scaled by 100 and rounded to 3 places; 0.04372 becomes
            // 4.372. Pruefen accepts 0 to 100 for this field.
            s.Kennlinie_Guete = Math.Round(100.0 * e.GroessteAbweichung, 3);
            // Marks the origin as datasheet; this value must be one Pruefen accepts in HERKUENFTE,
            // or the fitted copy is rejected.
            s.Anpassung_Herkunft = "DATENBLATT";

            if (nenn.HasValue)
            {
                // `??=` fills only empty nominal values; values already stored are kept even when
                // the chosen point differs.
                s.Nenn_Quelle_C ??= nenn.Value.QuelleC;
                s.Nenn_Vorlauf_C ??= nenn.Value.VorlaufC;
                //Der Nenn-Ruecklauf wird nur uebernommen, wenn der Datenblattpunkt ihn nennt.
                if (!double.IsNaN(nenn.Value.RuecklaufC)) s.Nenn_Ruecklauf_C ??= nenn.Value.RuecklaufC;
            }
        }

        /// <summary>Gewaehlter Nennpunkt voran, Anpassung, Pruefung, Uebernahme in den Datensatz.</summary>
        public static WaermepumpeR744Anpassungsbericht AnpassenAnPunkte(WaermepumpeR744Model s,
            IReadOnlyList<WaermepumpeR744Datenblattpunkt> punkte, double nennheizleistungKw, R744Quellart quellart)
        {
            // A null record is replaced by a fresh one, so point selection and template fall back
            // to the defaults.
            s ??= new WaermepumpeR744Model();
            // The index refers to `punkte` in the order given, before reordering.
            var idx = NennpunktWaehlen(punkte, s);
            // Null when the curve is empty; InsModell then adds no nominal values.
            WaermepumpeR744Datenblattpunkt? nenn = idx >= 0 ? punkte[idx] : null;
            // The stored origin is passed to the fit only when it is both known and non-blank;
            // otherwise "VORGABE" is used.
            var herkunft = KaeltemaschineR744Schema.Bekannt(KaeltemaschineR744Schema.HERKUENFTE, s.Anpassung_Herkunft) &&
                           !string.IsNullOrWhiteSpace(s.Anpassung_Herkunft)
                ? s.Anpassung_Herkunft.Trim() : "VORGABE";
            // A positive given power wins; otherwise the nominal point's heating power is used,
            // and 0 if there is no point. Example: 0 passed and a nominal point of 12.5 kW gives
            // 12.5.
            var nennLeistung = nennheizleistungKw > 0 ? nennheizleistungKw : nenn?.HeizleistungKw ?? 0.0;

            // The fit receives the points with the nominal point first and the template built from
            // the current record.
            var e = WaermepumpeR744Anpassung.Anpassen(NennpunktVoran(punkte, idx),
                Vorlage(s, nennLeistung, quellart), herkunft);
            // A failed fit returns its rejection text and hints, and the record stays as it was.
            if (!e.Ok) return new WaermepumpeR744Anpassungsbericht(false, e.Ablehnung, e.Hinweise, e, nenn);

            //Die Anpassung zuerst an einer Kopie pruefen; der Datensatz wird nur bei bestandener Pruefung geaendert.
            var geaendert = new WaermepumpeR744Model();
            // All fields go to a fresh copy so that InsModell and Pruefen never change `s` before
            // validation has passed.
            Uebertragen(s, geaendert);
            InsModell(geaendert, e, nenn);
            var regeln = Pruefen(geaendert);
            // A validation failure returns the first rule message; `s` keeps its previous values.
            if (regeln != null) return new WaermepumpeR744Anpassungsbericht(false, regeln, e.Hinweise, e, nenn);
            // Only now does the validated copy, fitted values included, go back into the caller's
            // record.
            Uebertragen(geaendert, s);

            return new WaermepumpeR744Anpassungsbericht(true, "", e.Hinweise, e, nenn);
        }

        /// <summary>Alle Felder eines Datensatzes in einen anderen uebertragen.</summary>
        private static void Uebertragen(WaermepumpeR744Model von, WaermepumpeR744Model nach)
        {
            // Copies every field by hand. A field the model gains must be added here; otherwise
            // InsModell's value for it is lost and Pruefen sees the default instead of the real
            // value.
            nach.Id = von.Id;
            nach.IdProjekt = von.IdProjekt;
            nach.IdWp = von.IdWp;
            nach.Kreisprozess_Weg = von.Kreisprozess_Weg;
            nach.Gaskuehler_Approach_K = von.Gaskuehler_Approach_K;
            nach.Pinch_K = von.Pinch_K;
            nach.Verdampfer_Graedigkeit_K = von.Verdampfer_Graedigkeit_K;
            nach.Ueberhitzung_K = von.Ueberhitzung_K;
            nach.Unterkuehlung_K = von.Unterkuehlung_K;
            nach.Hochdruck_Max_bar = von.Hochdruck_Max_bar;
            nach.EtaIs_a = von.EtaIs_a;
            nach.EtaIs_b = von.EtaIs_b;
            nach.LambdaV_a = von.LambdaV_a;
            nach.LambdaV_b = von.LambdaV_b;
            nach.Druckverhaeltnis_Max = von.Druckverhaeltnis_Max;
            nach.Nenn_Quelle_C = von.Nenn_Quelle_C;
            nach.Nenn_Vorlauf_C = von.Nenn_Vorlauf_C;
            nach.Nenn_Ruecklauf_C = von.Nenn_Ruecklauf_C;
            nach.Guetegrad_Max = von.Guetegrad_Max;
            nach.Variantenfaktor = von.Variantenfaktor;
            nach.Systemvariante = von.Systemvariante;
            nach.EjektorWirkungsgrad = von.EjektorWirkungsgrad;
            nach.MitteldruckBar = von.MitteldruckBar;
            nach.MitteldruckMaxBar = von.MitteldruckMaxBar;
            nach.EjektorNurTranskritisch = von.EjektorNurTranskritisch;
            nach.Kennlinie_Guete = von.Kennlinie_Guete;
            nach.Anpassung_Herkunft = von.Anpassung_Herkunft;
        }

        /// <summary>
        /// Anpassung einer gespeicherten Maschine: Datensatz laden, an die Datenblattpunkte anpassen, pruefen und
        /// speichern. Die Nennheizleistung kommt aus der Spalte <c>Nennleistung</c> der Maschine, sofern vorhanden.
        /// </summary>
        public static WaermepumpeR744Anpassungsbericht Anpassen(int idWp, bool katalog)
        {
            // Shared empty hint list for the early failure reports.
            var leer = Array.Empty<string>();
            // Without the parameter table nothing can be loaded or saved.
            if (!WaermepumpeR744Schema.TabelleVorhanden())
                return new WaermepumpeR744Anpassungsbericht(false, SchemaFehlt(), leer);

            // Loads the machine's head row, which supplies the read-only flag, power, type and
            // project id.
            var dt = DataRepository.GetDataTable(
                "SELECT * FROM \"" + Kopftabelle(katalog) + "\" WHERE \"ID\" = ?", new DbParam("?", idWp));
            // An unknown machine id is reported with the id formatted in the current culture.
            if (dt == null || dt.Rows.Count == 0)
                return new WaermepumpeR744Anpassungsbericht(false,
                    string.Format(CultureInfo.CurrentCulture, MyResource.Resource.R744WP_MSG_WP_FEHLT, idWp.ToString(CultureInfo.CurrentCulture)), leer);

            var wp = dt.Rows[0];
            // Only catalog rows are checked. A ReadOnly value other than 0 refuses the fit, and a
            // missing column allows it.
            if (katalog && wp.Table.Columns.Contains("ReadOnly") &&
                KaeltemaschineStammCtrl.Ganz(wp["ReadOnly"]) != 0)
                return new WaermepumpeR744Anpassungsbericht(false, MyResource.Resource.KM_MSG_AUSGELIEFERT, leer);

            // A machine without a child row starts from an empty record linked to the machine.
            var s = Laden(idWp, katalog) ?? new WaermepumpeR744Model { IdWp = idWp };
            // A missing column or empty value gives 0, which lets AnpassenAnPunkte take the power
            // from the nominal point.
            var nenn = wp.Table.Columns.Contains("Nennleistung")
                ? KaeltemaschineStammCtrl.Zahl(wp["Nennleistung"]) ?? 0.0 : 0.0;

            // Only the type is passed, so the "Erdreich" fallback in QuellartAusTyp does not apply
            // here.
            var bericht = AnpassenAnPunkte(s, Datenblattpunkte(idWp, katalog), nenn,
                QuellartAusTyp(wp.Table.Columns.Contains("Typ") ? KaeltemaschineStammCtrl.Text(wp["Typ"]) : null));
            // A failed fit or failed validation writes nothing.
            if (!bericht.Ok) return bericht;

            // In project mode the project id comes from the head row; catalog rows get none.
            int? projekt = !katalog && wp["ID_Projekt"] != DBNull.Value
                ? KaeltemaschineStammCtrl.Ganz(wp["ID_Projekt"]) : (int?)null;
            // Delete and insert run in one transaction; any exception rolls both back and is
            // rethrown.
            using (var v = DataRepository.Vorgang())
            {
                try { Schreiben(v, katalog, idWp, s, projekt); v.Commit(); }
                catch { v.Rollback(); throw; }
            }

            return bericht;
        }

        #region Datenbankuebersetzung
        /// <summary>Die Tabelle der R744-Parameter ist vorhanden.</summary>
        public static bool SchemaVorhanden() => WaermepumpeR744Schema.TabelleVorhanden();

        /// <summary>Ob die Simulation mit dem Kreisprozess rechnet: nur bei gewaehltem Kreisprozess und R744 als
        /// Kaeltemittel.</summary>
        public static bool KreisprozessWirksam(string kaeltemittel, bool kreisprozessAktiv)
            => kreisprozessAktiv && KaeltemaschineR744Ctrl.IstR744(kaeltemittel);

        /// <summary>Wie oben, mit der Auswahl aus dem Datensatz.</summary>
        public static bool KreisprozessWirksam(string kaeltemittel, WaermepumpeR744Model kind)
            => KreisprozessWirksam(kaeltemittel, WaermepumpeR744Lauf.Gewaehlt(kind));

        /// <summary>
        /// Child table holding the R744 parameters; Kopftabelle is the machine table the child row
        /// belongs to.
        /// </summary>
        private static string Kindtabelle(bool katalog) => katalog ? "Tab_WP_R744_STAMM" : "Tab_WP_R744";
        private static string Kopftabelle(bool katalog) => katalog ? "Tab_WP_STAMM" : "Tab_WP";

        /// <summary>
        /// The table name goes in through string.Format, while the machine id stays a parameter.
        /// </summary>
        private const string SqlLaden = "SELECT * FROM \"{0}\" WHERE \"ID_WP\" = ?";

        /// <summary>Zeile zur Maschine oder null, wenn keine vorhanden ist.</summary>
        public static WaermepumpeR744Model Laden(int idWp, bool katalog)
        {
            // Returns null for ids of zero or below, a missing table, or no row.
            if (idWp <= 0 || !WaermepumpeR744Schema.TabelleVorhanden()) return null;
            return AusZeile(DataRepository.GetDataTable(string.Format(SqlLaden, Kindtabelle(katalog)),
                new DbParam("?", idWp)), idWp, katalog);
        }

        private static WaermepumpeR744Model AusZeile(DataTable dt, int idWp, bool katalog)
        {
            // Only the first row is read; Schreiben leaves at most one row per machine.
            if (dt == null || dt.Rows.Count == 0) return null;
            var r = dt.Rows[0];
            // The system-variant fields are read by a separate helper instead of by column name
            // here.
            R744SystemvariantenFelder.Lesen(r, out var eta, out var mitteldruck, out var mitteldruckMax, out var nurTranskritisch);
            // Local helpers turn a column's value into a nullable number or text.
            double? Z(string f) => KaeltemaschineStammCtrl.Zahl(r[f]);
            string T(string f) => KaeltemaschineStammCtrl.Text(r[f]);
            return new WaermepumpeR744Model
            {
                Id = KaeltemaschineStammCtrl.Ganz(r["ID"]),
                IdProjekt = katalog ? null : (r["ID_Projekt"] != DBNull.Value
                    ? KaeltemaschineStammCtrl.Ganz(r["ID_Projekt"]) : (int?)null),
                IdWp = idWp,
                Kreisprozess_Weg = T("Kreisprozess_Weg"),
                Gaskuehler_Approach_K = Z("Gaskuehler_Approach_K"),
                Pinch_K = Z("Pinch_K"),
                Verdampfer_Graedigkeit_K = Z("Verdampfer_Graedigkeit_K"),
                Ueberhitzung_K = Z("Ueberhitzung_K"),
                Unterkuehlung_K = Z("Unterkuehlung_K"),
                Hochdruck_Max_bar = Z("Hochdruck_Max_bar"),
                EtaIs_a = Z("EtaIs_a"),
                EtaIs_b = Z("EtaIs_b"),
                LambdaV_a = Z("LambdaV_a"),
                LambdaV_b = Z("LambdaV_b"),
                Druckverhaeltnis_Max = Z("Druckverhaeltnis_Max"),
                Nenn_Quelle_C = Z("Nenn_Quelle_C"),
                Nenn_Vorlauf_C = Z("Nenn_Vorlauf_C"),
                Nenn_Ruecklauf_C = Z("Nenn_Ruecklauf_C"),
                Guetegrad_Max = Z("Guetegrad_Max"),
                Variantenfaktor = Z("Variantenfaktor"),
                Systemvariante = T("Systemvariante"),
                EjektorWirkungsgrad = eta,
                MitteldruckBar = mitteldruck,
                MitteldruckMaxBar = mitteldruckMax,
                EjektorNurTranskritisch = nurTranskritisch,
                Kennlinie_Guete = Z("Kennlinie_Guete"),
                Anpassung_Herkunft = T("Anpassung_Herkunft")
            };
        }

        /// <summary>
        /// Null values become DBNull so they can be passed as parameters.
        /// </summary>
        private static object W(object o) => o ?? DBNull.Value;

        /// <summary>
        /// Blank text is stored as NULL and other text trimmed.
        /// </summary>
        private static string Leer(string s) => string.IsNullOrWhiteSpace(s) ? null : s.Trim();

        /// <summary>Die Werte der Fachspalten in Spaltenfolge.</summary>
        private static object[] Fachwerte(WaermepumpeR744Model s) => new object[]
        {
            W(Leer(s.Kreisprozess_Weg)), W(s.Gaskuehler_Approach_K), W(s.Pinch_K),
            W(s.Verdampfer_Graedigkeit_K), W(s.Ueberhitzung_K), W(s.Unterkuehlung_K),
            W(s.Hochdruck_Max_bar), W(s.EtaIs_a), W(s.EtaIs_b), W(s.LambdaV_a),
            W(s.LambdaV_b), W(s.Druckverhaeltnis_Max), W(s.Nenn_Quelle_C), W(s.Nenn_Vorlauf_C), W(s.Nenn_Ruecklauf_C),
            W(s.Guetegrad_Max), W(s.Variantenfaktor), W(Leer(s.Systemvariante)), W(s.Kennlinie_Guete),
            W(Leer(s.Anpassung_Herkunft))
        };

        /// <summary>Schreibt die Zeile der Maschine (<paramref name="idWp"/>) neu an, im offenen Vorgang <paramref name="v"/>:
        /// loeschen und wieder anlegen; bei <paramref name="s"/> = null bleibt es beim Loeschen.</summary>
        internal static void Schreiben(DbVorgang v, bool katalog, int idWp, WaermepumpeR744Model s, int? projekt)
        {
            // Rows are identified by machine id, not by their own Id, which is never written.
            var tab = Kindtabelle(katalog);
            const string wp = "\"ID_WP\"";
            // The delete always runs first, so after this method the machine has exactly one row,
            // or none when `s` is null.
            v.Ausfuehren("DELETE FROM \"" + tab + "\" WHERE " + wp + " = ?", new DbParam("?", idWp));
            if (s == null) return;

            // The project id column is added only for project rows that have a project id.
            var imProjekt = !katalog && projekt.HasValue;
            var spalten = new List<string> { wp };
            var params_ = new List<DbParam> { new DbParam("?", idWp) };
            if (imProjekt) { spalten.Add("\"ID_Projekt\""); params_.Add(new DbParam("?", projekt.Value)); }
            // Columns and values are paired by position. Fachspalten must list the same 20 columns
            // in the same order as Fachwerte, or values land in the wrong columns.
            spalten.AddRange(WaermepumpeR744Schema.Fachspalten.Select(c => "\"" + c + "\""));
            params_.AddRange(Fachwerte(s).Select(o => new DbParam("?", o)));
            // The helper appends the optional system-variant columns and their values to both
            // lists together.
            R744SystemvariantenFelder.Anhaengen(tab, spalten, params_, s.EjektorWirkungsgrad,
                s.MitteldruckBar, s.MitteldruckMaxBar, s.EjektorNurTranskritisch);

            // One `?` per column; the parameters bind in list order.
            v.Ausfuehren("INSERT INTO \"" + tab + "\" (" + string.Join(", ", spalten) + ") VALUES (" +
                          string.Join(", ", spalten.Select(_ => "?")) + ")", params_.ToArray());
        }

        /// <summary>
        /// Satz speichern (<paramref name="s"/>) oder loeschen (null). Ein Satz wird vorher geprueft; ausgelieferte
        /// Katalogmaschinen bleiben unveraendert.
        /// </summary>
        public static R744Ergebnis Speichern(int idWp, bool katalog, WaermepumpeR744Model s)
        {
            // Same preconditions as Anpassen: table present, machine present and not a read-only
            // catalog entry.
            if (!WaermepumpeR744Schema.TabelleVorhanden())
                return new R744Ergebnis(false, SchemaFehlt());

            var dt = DataRepository.GetDataTable("SELECT * FROM \"" + Kopftabelle(katalog) + "\" WHERE \"ID\" = ?",
                new DbParam("?", idWp));
            if (dt == null || dt.Rows.Count == 0)
                return new R744Ergebnis(false,
                    string.Format(CultureInfo.CurrentCulture, MyResource.Resource.R744WP_MSG_WP_FEHLT, idWp.ToString(CultureInfo.CurrentCulture)));
            var wp = dt.Rows[0];
            if (katalog && wp.Table.Columns.Contains("ReadOnly") &&
                KaeltemaschineStammCtrl.Ganz(wp["ReadOnly"]) != 0)
                return new R744Ergebnis(false, MyResource.Resource.KM_MSG_AUSGELIEFERT);

            // A null record means delete, so it skips validation.
            if (s != null)
            {
                var fehler = Pruefen(s);
                if (fehler != null) return new R744Ergebnis(false, fehler);
            }

            // Project id from the head row; Schreiben adds the column only when it has a value.
            int? projekt = !katalog && wp["ID_Projekt"] != DBNull.Value
                ? KaeltemaschineStammCtrl.Ganz(wp["ID_Projekt"]) : (int?)null;
            // Delete and insert commit together or roll back together.
            using (var v = DataRepository.Vorgang())
            {
                try { Schreiben(v, katalog, idWp, s, projekt); v.Commit(); }
                catch { v.Rollback(); throw; }
            }

            return new R744Ergebnis(true, "");
        }

        /// <summary>Die Zeile loeschen.</summary>
        public static R744Ergebnis Loeschen(int idWp, bool katalog) => Speichern(idWp, katalog, null);

        /// <summary>Uebernimmt die R744-Zeile eines Maschinen-Stammsatzes einmalig in ein Projektobjekt.
        /// Existiert im Katalog keine Zeile, wird nichts geschrieben.</summary>
        internal static bool KatalogInProjekt(DbVorgang v, int idStamm, int idProjektWp, int idProjekt)
        {
            // Invalid ids or a missing table write nothing and return false.
            if (idStamm <= 0 || idProjektWp <= 0 || !WaermepumpeR744Schema.TabelleVorhanden()) return false;
            // Reads through the caller's open transaction `v`, so it sees that transaction's
            // uncommitted changes.
            var quelle = AusZeile(v.Lese(string.Format(SqlLaden, Kindtabelle(true)),
                new DbParam("?", idStamm)), idStamm, true);
            if (quelle == null) return false;
            // The ids are repointed to the project machine; the catalog row's own Id is kept but
            // Schreiben never writes it.
            quelle.IdWp = idProjektWp;
            quelle.IdProjekt = idProjekt;
            // Replaces any existing project row. Commit is left to the caller, who owns `v`.
            Schreiben(v, false, idProjektWp, quelle, idProjekt);
            return true;
        }
        #endregion

        #region Helfer
        public static string SchemaFehlt() => string.Format(CultureInfo.CurrentCulture,
            MyResource.Resource.R744_MSG_SCHEMA_FEHLT, 301);

        /// <summary>Prueft einen Datensatz: bekannte Auswahlwerte, Wertebereiche, ueberkritische Hochdruckgrenze und
        /// Ruecklauf unter dem Vorlauf. Liefert die erste Meldung oder null.</summary>
        public static string Pruefen(WaermepumpeR744Model s)
        {
            // A null record yields no message and counts as valid.
            if (s == null) return null;
            // Choice lists are checked first, and each message names the rejected value.
            if (!KaeltemaschineR744Schema.Bekannt(KaeltemaschineR744Schema.WEGE, s.Kreisprozess_Weg))
                return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.R744_MSG_WEG_UNBEKANNT,
                    s.Kreisprozess_Weg.Trim());
            if (!KaeltemaschineR744Schema.Bekannt(KaeltemaschineR744Schema.SYSTEMVARIANTEN, s.Systemvariante))
                return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.R744_MSG_SYSTEMVARIANTE_UNBEKANNT,
                    s.Systemvariante.Trim());
            if (!KaeltemaschineR744Schema.Bekannt(KaeltemaschineR744Schema.HERKUENFTE, s.Anpassung_Herkunft))
                return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.R744_MSG_HERKUNFT_UNBEKANNT,
                    s.Anpassung_Herkunft.Trim());

            // The `??` chain returns the first non-null message, so this order decides which
            // problem is reported. Null fields pass every range check. Example: an approach of 16
            // K fails the first check and is reported with 0, 15 and 16. The suction pressure is
            // computed only if the system-variant check asks for it.
            return Band(MyResource.Resource.R744_FELD_APPROACH, s.Gaskuehler_Approach_K, 0, 15) ??
                   Band(MyResource.Resource.R744WP_FELD_PINCH, s.Pinch_K, 0, 15) ??
                   Band(MyResource.Resource.R744_FELD_VERDAMPFER_GRAEDIGKEIT, s.Verdampfer_Graedigkeit_K, 0, 20) ??
                   Band(MyResource.Resource.R744_FELD_UEBERHITZUNG, s.Ueberhitzung_K, 0, 30) ??
                   Band(MyResource.Resource.R744_FELD_UNTERKUEHLUNG, s.Unterkuehlung_K, 0, 20) ??
                   Band(MyResource.Resource.R744_FELD_HOCHDRUCK, s.Hochdruck_Max_bar, 0, 160) ??
                   Band(MyResource.Resource.R744_FELD_ETAIS_A, s.EtaIs_a, 0.3, 1.0) ??
                   Band(MyResource.Resource.R744_FELD_ETAIS_B, s.EtaIs_b, -0.3, 0.1) ??
                   Band(MyResource.Resource.R744_FELD_LAMBDAV_A, s.LambdaV_a, 0.3, 1.2) ??
                   Band(MyResource.Resource.R744_FELD_LAMBDAV_B, s.LambdaV_b, -0.5, 0.1) ??
                   Band(MyResource.Resource.R744WP_FELD_DRUCKVERHAELTNIS, s.Druckverhaeltnis_Max, 1.5, 12) ??
                   Band(MyResource.Resource.R744WP_FELD_NENN_QUELLE, s.Nenn_Quelle_C, -30, 40) ??
                   Band(MyResource.Resource.R744WP_FELD_NENN_VORLAUF, s.Nenn_Vorlauf_C, 25, 95) ??
                   Band(MyResource.Resource.R744WP_FELD_NENN_RUECKLAUF, s.Nenn_Ruecklauf_C, 0, 70) ??
                   Band(MyResource.Resource.R744WP_FELD_GUETEGRAD, s.Guetegrad_Max, 0.1, 0.8) ??
                   Band(MyResource.Resource.R744_FELD_VARIANTENFAKTOR, s.Variantenfaktor, 0.8, 1.3) ??
                   Band(MyResource.Resource.R744_FELD_GUETE, s.Kennlinie_Guete, 0, 100) ??
                   R744SystemvariantenFelder.Pruefen(s.Systemvariante, s.EjektorWirkungsgrad, s.MitteldruckBar,
                       s.MitteldruckMaxBar, () => SaugdruckNennBar(s)) ??
                   // Die Hochdruckgrenze muss ueber dem kritischen Druck von R744 liegen.
                   (s.Hochdruck_Max_bar is double p && p <= 73.77
                       ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.R744_MSG_HOCHDRUCK_KRITISCH,
                           Zahl(73.77), Zahl(p))
                       : null) ??
                   // Der Nenn-Ruecklauf muss unter dem Nenn-Vorlauf liegen.
                   (s.Nenn_Ruecklauf_C is double r && s.Nenn_Vorlauf_C is double v && r >= v
                       ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.R744WP_MSG_NENN_RUECKLAUF,
                           Zahl(r), Zahl(v))
                       : null);
        }

        /// <summary>
        /// Null passes; NaN and values outside the inclusive bounds fail. Example: Pinch 15 passes,
        /// 15.1 fails.
        /// </summary>
        private static string Band(string feld, double? wert, double von, double bis)
            => wert.HasValue && (double.IsNaN(wert.Value) || wert.Value < von || wert.Value > bis)
                ? string.Format(CultureInfo.CurrentCulture, MyResource.Resource.R744_MSG_BEREICH,
                    feld, Zahl(von), Zahl(bis), Zahl(wert.Value))
                : null;

        /// <summary>
        /// Up to four decimals without trailing zeros in the current culture; in a German culture
        /// 73.77 prints as "73,77".
        /// </summary>
        private static string Zahl(double w) => w.ToString("0.####", CultureInfo.CurrentCulture);

        /// <summary>
        /// Builds the template with zero power and the device's default source kind, then returns
        /// the saturation pressure at the nominal source temperature minus the effective evaporator
        /// gap. Example: 7 °C and a 5 K gap give the pressure at 2 °C.
        /// </summary>
        private static double SaugdruckNennBar(WaermepumpeR744Model s)
        {
            var g = Vorlage(s, 0.0, new WaermepumpeR744Geraet().Quellart);
            return R744Stoffwerte.Standard.SaettigungBeiTemperatur(
                g.NennQuelleC - g.VerdampferAbstandWirksamK).Druck;
        }
        #endregion
    }
}
