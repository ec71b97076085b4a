/*
 * Turns a line-based text import of R744 heat pump data sheets into validated catalog records,
 * wraps such records for the generic catalog import, and separately computes inverter efficiency
 * curves. Lesen splits the text into lines and detects the separator. Lines whose first field is
 * numeric go to PunktLesen, key lines go to KopfSetzen, and a BEZEICHNER line or the end of text
 * closes the running record through Abschliessen. Abschliessen and AbschliessenGrund complete,
 * check and fit the model; only records passing that step land in Ergebnis.Geraete. Anlegen writes
 * one such record in a single transaction. WechselrichterKennlinie shares no state with the rest.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Import von R744-Waermepumpendatenblaettern: der Importtext wird in Saetze zerlegt, je Satz
    /// entstehen Kopfdaten, R744-Kenndaten und Kennlinienpunkte. <see cref="Anlegen"/> schreibt einen
    /// fertigen Satz in den Katalog.
    ///
    /// Dateiformat: je Zeile ein Schluessel mit Wert, Trennzeichen wird erkannt, <c>#</c> beginnt einen
    /// Kommentar. Eine Zeile, deren erstes Feld eine Zahl ist, ist ein Kennlinienpunkt des laufenden Satzes.
    /// Der Schluessel FORM muss den Wert <c>R744</c> haben.
    /// </summary>
    public static class WaermepumpeR744ImportLeser
    {
        /// <summary>Wert des Schluessels FORM eines R744-Datenblatts.</summary>
        public const string FORM_R744 = "R744";

        /// <summary>Ergebnis des Lesens: uebernommene Saetze, uebergangene Zeilen und Hinweise.</summary>
        public sealed class Ergebnis
        {
            /// <summary>
            /// Separator detected once for the whole text; every line is split with it, and numbers
            /// are parsed with it too.
            /// </summary>
            public char Trennzeichen { get; set; }
            /// <summary>
            /// Only records that passed AbschliessenGrund, in the order their BEZEICHNER lines
            /// appeared.
            /// </summary>
            public List<Satz> Geraete { get; } = new List<Satz>();
            /// <summary>
            /// Human-readable reasons, either prefixed with the one-based line number or with the
            /// record's identifier.
            /// </summary>
            public List<string> Uebergangen { get; } = new List<string>();
            /// <summary>
            /// Notes on accepted records, such as defaults that were assumed or fit quality; these
            /// are not errors.
            /// </summary>
            public List<string> Hinweise { get; } = new List<string>();
        }

        /// <summary>
        /// Ein Datensatz: die Kopfdaten, die R744-Kenndaten und die Kennlinienpunkte.
        /// </summary>
        public sealed class Satz
        {
            /// <summary>
            /// Normalized FORM value; kept even when KopfSetzen reported it as wrong, so
            /// AbschliessenGrund rejects the record again when closing it.
            /// </summary>
            internal string Form;
            public string Bezeichner { get; set; }
            public string Firma { get; set; }
            public string Typ { get; set; }
            public string Beschreibung { get; set; }
            public string Kaeltemittel { get; set; }
            public double? NennleistungKw { get; set; }
            public List<WaermepumpeR744Datenblattpunkt> Punkte { get; } = new List<WaermepumpeR744Datenblattpunkt>();
            public WaermepumpeR744Model R744 { get; } = new WaermepumpeR744Model();
        }

        /// <summary>
        /// Zerlegt den Importtext. Felder werden getrimmt und von Anfuehrungszeichen befreit,
        /// nachgestellte leere Felder werden entfernt. Ein BEZEICHNER beginnt einen neuen Satz.
        /// </summary>
        public static Ergebnis Lesen(string text)
        {
            Ergebnis ergebnis = new Ergebnis();
            // The BOM is stripped and CRLF and lone CR are both turned into LF, so files from any
            // platform split into the same lines.
            string[] zeilen = (text ?? "").TrimStart('\uFEFF').Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            char trenn = KaeltemaschineCsvLeser.TrennzeichenErkennen(zeilen);
            ergebnis.Trennzeichen = trenn;
            // Record currently being filled; null until the first BEZEICHNER, which is why earlier
            // points and header lines are reported as skipped.
            Satz zeile = null;
            for (int i = 0; i < zeilen.Length; i++)
            {
                // i counts every physical line, including blank and comment lines, so reported
                // line numbers match the file as opened in an editor.
                string t = zeilen[i].Trim();
                if (t.Length == 0 || t.StartsWith("#", StringComparison.Ordinal)) continue;
                // Quotes are removed between two trims so that both ` "abc" ` and `"abc"` yield
                // abc.
                string[] felder = t.Split(trenn).Select(s => s.Trim().Trim('"').Trim()).ToArray();
                // Trailing empty fields from separators at the end of the line are dropped, e.g.
                // `7;35;3.1;;` becomes three fields; a line made only of separators ends up empty
                // and is skipped.
                while (felder.Length > 0 && felder[felder.Length - 1].Length == 0)
                    felder = felder.Take(felder.Length - 1).ToArray();
                if (felder.Length == 0) continue;

                // A numeric first field marks a curve point; this test comes before key lookup, so
                // no key can start with a number.
                if (KaeltemaschineCsvLeser.Zahl(felder[0], trenn).HasValue)
                {
                    if (zeile == null) ergebnis.Uebergangen.Add(Zeile(i, MyResource.Resource.KM_IMP_PUNKT_OHNE_BEZEICHNER));
                    else
                    {
                        WaermepumpeR744Datenblattpunkt punkt;
                        string fehler = PunktLesen(felder, trenn, out punkt);
                        if (fehler != null) ergebnis.Uebergangen.Add(Zeile(i, fehler));
                        else zeile.Punkte.Add(punkt);
                    }
                    continue;
                }

                string schluessel = KaeltemaschineCsvLeser.Schluessel(felder[0]);
                // All fields after the key are rejoined with the separator, so a value that itself
                // contained the separator survives, e.g. `BESCHREIBUNG;a;b` gives the value `a;b`.
                string wert = felder.Length > 1 ? string.Join(trenn.ToString(), felder.Skip(1)).Trim() : "";
                if (schluessel == "BEZEICHNER")
                {
                    // A new BEZEICHNER closes the previous record before starting the next; a
                    // repeated identifier simply produces two records.
                    if (zeile != null) Abschliessen(ergebnis, zeile);
                    zeile = new Satz { Bezeichner = wert };
                    continue;
                }
                // Source keys are ignored before the null check, so they are never reported as
                // skipped, even ahead of the first BEZEICHNER.
                if (schluessel == "QUELLE_C" || schluessel == "QUELLE")
                    continue;
                if (zeile == null)
                {
                    ergebnis.Uebergangen.Add(Zeile(i, MyResource.Resource.KM_IMP_KOPFZEILE_VOR_BEZEICHNER));
                    continue;
                }
                bool bekannt;
                string fehlerKopf = KopfSetzen(zeile, schluessel, wert, trenn, out bekannt);
                // An unknown key is reported with the field as written, not with its normalized
                // form.
                if (!bekannt)
                    ergebnis.Uebergangen.Add(Zeile(i, string.Format(CultureInfo.CurrentCulture,
                        MyResource.Resource.KM_IMP_ANGABE_UNGUELTIG, felder[0])));
                else if (fehlerKopf != null)
                    ergebnis.Uebergangen.Add(Zeile(i, fehlerKopf));
            }
            // The last record has no following BEZEICHNER to close it, so it is closed here; an
            // input with no BEZEICHNER yields no records.
            if (zeile != null) Abschliessen(ergebnis, zeile);
            return ergebnis;
        }

        /// <summary>
        /// Ein Kennlinienpunkt: Quelle, Vorlauf, COP (darf fehlen) und zwei Werte, die groesser
        /// als null sein muessen. Quelle und Vorlauf muessen ganzzahlig sein.
        /// </summary>
        public static string PunktLesen(string[] f, char trenn, out WaermepumpeR744Datenblattpunkt punkt)
        {
            // punkt stays default whenever an error text is returned, so callers must check the
            // return value before using it.
            punkt = default(WaermepumpeR744Datenblattpunkt);
            // Missing trailing fields read as empty text, so a short line fails the completeness
            // check instead of throwing an index error.
            string Feld(int k) { return k < f.Length ? f[k] : ""; }
            double? quelle = KaeltemaschineCsvLeser.Zahl(Feld(0), trenn);
            double? vorlauf = KaeltemaschineCsvLeser.Zahl(Feld(1), trenn);
            double? drucklos = KaeltemaschineCsvLeser.Zahl(Feld(3), trenn);
            double? druckhoch = KaeltemaschineCsvLeser.Zahl(Feld(4), trenn);
            // Field order is source, flow, COP, then the two values that must be positive; the COP
            // alone may be empty.
            string cop = Feld(2);
            double? wirkungsgrad = KaeltemaschineCsvLeser.Zahl(cop, trenn);
            // An empty COP is allowed and stored as NaN, but a COP field that is present and not a
            // number rejects the whole point; e.g. `7;35;;5;6` is accepted while `7;35;x;5;6` is
            // not.
            if (!quelle.HasValue || !vorlauf.HasValue || !drucklos.HasValue || !druckhoch.HasValue
                || (cop.Length > 0 && !wirkungsgrad.HasValue) || drucklos.Value <= 0 || druckhoch.Value <= 0)
                return MyResource.Resource.R744WP_IMP_PUNKT_UNVOLLSTAENDIG;
            // Source and flow must be whole numbers within 1e-9; e.g. 7.0 passes and 7.5 returns
            // the integer error.
            if (Math.Abs(quelle.Value - Math.Round(quelle.Value)) > 1e-9
                || Math.Abs(vorlauf.Value - Math.Round(vorlauf.Value)) > 1e-9)
                return MyResource.Resource.R744WP_IMP_PUNKT_GANZZAHL;
            punkt = new WaermepumpeR744Datenblattpunkt(
                quelle.Value, vorlauf.Value, wirkungsgrad ?? double.NaN, drucklos.Value, druckhoch.Value);
            return null;
        }

        /// <summary>
        /// Uebernimmt eine Kopfzeile in den Satz. Unbekannte Schluessel melden <paramref name="bekannt"/> = false.
        /// </summary>
        private static string KopfSetzen(Satz satz, string schluessel, string wert, char trenn, out bool bekannt)
        {
            // Every matched case returns directly; only falling out of the switch reaches the line
            // that marks the key as unknown.
            bekannt = true;
            string zahlFehler = null;
            WaermepumpeR744Model m = satz.R744;
            switch (schluessel)
            {
                case "FORM":
                    satz.Form = KaeltemaschineCsvLeser.Schluessel(wert);
                    // The normalized value must equal R744, otherwise an error naming the value as
                    // written is returned.
                    return satz.Form == FORM_R744 ? null
                        : string.Format(CultureInfo.CurrentCulture, MyResource.Resource.R744WP_IMP_FORM_UNBEKANNT, wert);
                case "FIRMA":
                case "HERSTELLER":
                    satz.Firma = Leer(wert);
                    return null;
                case "BESCHREIBUNG":
                    satz.Beschreibung = Leer(wert);
                    return null;
                case "TYP":
                case "BAUART":
                {
                    // Angenommen werden nur die drei Quellarten.
                    string typ = Leer(wert);
                    // Matching ignores case but stores the canonical spelling, e.g. `luft-wasser`
                    // becomes `Luft-Wasser`; an empty value leaves Typ null, which
                    // AbschliessenGrund later turns into Luft-Wasser.
                    string angenommen = typ == null ? null : new[] { "Luft-Wasser", "Sole-Wasser", "Wasser-Wasser" }
                        .FirstOrDefault(s => string.Equals(s, typ, StringComparison.OrdinalIgnoreCase));
                    if (typ != null && angenommen == null)
                        return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.R744WP_IMP_TYP_UNBEKANNT, wert);
                    satz.Typ = angenommen;
                    return null;
                }
                case "KAELTEMITTEL":
                    satz.Kaeltemittel = Leer(wert);
                    return null;
                case "NENNLEISTUNG":
                case "NENNHEIZLEISTUNG":
                case "NENNLEISTUNG_KW":
                    // An empty value yields null with no error; a value of zero or below is
                    // cleared and reported, e.g. `-3` gives NennleistungKw null plus the
                    // invalid-value message.
                    satz.NennleistungKw = Zahl(wert, trenn, schluessel, ref zahlFehler);
                    if (satz.NennleistungKw.HasValue && satz.NennleistungKw.Value <= 0) { satz.NennleistungKw = null; zahlFehler = Text(schluessel); }
                    return zahlFehler;
                case "KREISPROZESS":
                case "KREISPROZESS_WEG":
                    // The cycle path is only checked, never stored: empty or R744 is accepted, and
                    // AbschliessenGrund sets the model's path to R744 anyway.
                    string kp = KaeltemaschineCsvLeser.Schluessel(wert);
                    return kp.Length == 0 || kp == FORM_R744 ? null : Text(schluessel);
                case "APPROACH_K":
                case "GASKUEHLER_APPROACH":
                case "GASKUEHLER_APPROACH_K":
                case "APPROACH":
                    // Each numeric key overwrites the model value, so a repeated key with an empty
                    // value resets an earlier value to null without an error.
                    m.Gaskuehler_Approach_K = Zahl(wert, trenn, schluessel, ref zahlFehler); return zahlFehler;
                case "PINCH":
                case "PINCH_K":
                    m.Pinch_K = Zahl(wert, trenn, schluessel, ref zahlFehler); return zahlFehler;
                case "VERDAMPFER_GRAEDIGKEIT":
                case "VERDAMPFER_GRAEDIGKEIT_K":
                    m.Verdampfer_Graedigkeit_K = Zahl(wert, trenn, schluessel, ref zahlFehler); return zahlFehler;
                case "UEBERHITZUNG":
                case "UEBERHITZUNG_K":
                    m.Ueberhitzung_K = Zahl(wert, trenn, schluessel, ref zahlFehler); return zahlFehler;
                case "UNTERKUEHLUNG_K":
                case "UNTERKUEHLUNG":
                    m.Unterkuehlung_K = Zahl(wert, trenn, schluessel, ref zahlFehler); return zahlFehler;
                case "HOCHDRUCK_MAX":
                case "HOCHDRUCK_MAX_BAR":
                    m.Hochdruck_Max_bar = Zahl(wert, trenn, schluessel, ref zahlFehler); return zahlFehler;
                case "ETAIS_A": m.EtaIs_a = Zahl(wert, trenn, schluessel, ref zahlFehler); return zahlFehler;
                case "ETAIS_B": m.EtaIs_b = Zahl(wert, trenn, schluessel, ref zahlFehler); return zahlFehler;
                case "LAMBDAV_A": m.LambdaV_a = Zahl(wert, trenn, schluessel, ref zahlFehler); return zahlFehler;
                case "LAMBDAV_B": m.LambdaV_b = Zahl(wert, trenn, schluessel, ref zahlFehler); return zahlFehler;
                case "DRUCKVERHAELTNIS_MAX": m.Druckverhaeltnis_Max = Zahl(wert, trenn, schluessel, ref zahlFehler); return zahlFehler;
                case "NENN_QUELLE_C":
                case "NENN_QUELLE":
                    m.Nenn_Quelle_C = Zahl(wert, trenn, schluessel, ref zahlFehler); return zahlFehler;
                case "NENN_VORLAUF":
                case "NENN_VORLAUF_C":
                    m.Nenn_Vorlauf_C = Zahl(wert, trenn, schluessel, ref zahlFehler); return zahlFehler;
                case "NENN_RUECKLAUF_C":
                case "NENN_RUECKLAUF":
                    m.Nenn_Ruecklauf_C = Zahl(wert, trenn, schluessel, ref zahlFehler); return zahlFehler;
                case "GUETEGRAD_MAX": m.Guetegrad_Max = Zahl(wert, trenn, schluessel, ref zahlFehler); return zahlFehler;
                case "VARIANTENFAKTOR": m.Variantenfaktor = Zahl(wert, trenn, schluessel, ref zahlFehler); return zahlFehler;
                case "SYSTEMVARIANTE":
                {
                    string sv = KaeltemaschineCsvLeser.Schluessel(wert);
                    // An empty value is stored as null rather than as an empty string.
                    m.Systemvariante = sv.Length == 0 ? null : sv;
                    return null;
                }
                case "ETA_EJ":
                case "EJEKTOR_WIRKUNGSGRAD":
                    m.EjektorWirkungsgrad = Zahl(wert, trenn, schluessel, ref zahlFehler); return zahlFehler;
                case "MITTELDRUCK_BAR":
                case "MITTELDRUCK":
                    m.MitteldruckBar = Zahl(wert, trenn, schluessel, ref zahlFehler); return zahlFehler;
                case "MITTELDRUCK_MAX":
                case "MITTELDRUCK_MAX_BAR":
                    m.MitteldruckMaxBar = Zahl(wert, trenn, schluessel, ref zahlFehler); return zahlFehler;
                case "EJEKTOR_NUR_TRANSKRITISCH":
                    // The yes/no parser reports through the same zahlFehler reference as the
                    // numeric keys, so its error text is returned the same way.
                    m.EjektorNurTranskritisch = R744ImportLeser.JaNein(wert, schluessel, ref zahlFehler);
                    return zahlFehler;
            }
            bekannt = false;
            return null;
        }

        /// <summary>
        /// Prueft einen fertigen Satz und uebernimmt ihn in <see cref="Ergebnis.Geraete"/>, sonst
        /// kommt er mit Grund in die Liste der uebergangenen. Ohne Kennlinienpunkte gilt die
        /// Anpassungsherkunft "VORGABE", mit Punkten wird das Modell an die Punkte angepasst.
        /// </summary>
        private static void Abschliessen(Ergebnis e, Satz satz)
        {
            // Checked first because the skip message is otherwise prefixed with the identifier;
            // this entry carries no name or line number.
            if (string.IsNullOrWhiteSpace(satz.Bezeichner))
            {
                e.Uebergangen.Add(MyResource.Resource.KM_IMP_GERAET_OHNE_BEZEICHNER);
                return;
            }
            // The check may change the record (refrigerant, type, model defaults, fit) even when
            // it then rejects it.
            string fehler = AbschliessenGrund(e, satz);
            if (fehler != null)
            {
                e.Uebergangen.Add(satz.Bezeichner + ": " + fehler);
                return;
            }
            e.Geraete.Add(satz);
        }

        private static string AbschliessenGrund(Ergebnis e, Satz satz)
        {
            // A record without a FORM line has Form null and is rejected here, as is one whose
            // FORM was wrong.
            if (satz.Form != FORM_R744) return MyResource.Resource.R744WP_IMP_FORM_FEHLT;
            // A missing refrigerant line is accepted as R744 with a note; a named refrigerant must
            // be recognized as R744 or the record is rejected.
            if (satz.Kaeltemittel == null)
            {
                // R744-Datenblatt ohne Kaeltemittelzeile gilt als R744.
                satz.Kaeltemittel = FORM_R744;
                e.Hinweise.Add(satz.Bezeichner + ": " + MyResource.Resource.R744_IMP_HINWEIS_KAELTEMITTEL);
            }
            else if (!KaeltemaschineR744Ctrl.IstR744(satz.Kaeltemittel))
                return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.R744WP_IMP_KAELTEMITTEL, satz.Kaeltemittel);
            // Any accepted spelling of the refrigerant is stored as plain R744.
            satz.Kaeltemittel = FORM_R744;
            satz.Typ = (satz.Typ ?? "Luft-Wasser");

            WaermepumpeR744Model m = satz.R744;
            m.Kreisprozess_Weg = FORM_R744;

            // Without curve points the record must carry a nominal capacity, and the model is used
            // from its header values, marked with origin VORGABE unless an origin is already set.
            if (satz.Punkte.Count == 0)
            {
                if (!satz.NennleistungKw.HasValue) return MyResource.Resource.R744WP_IMP_NENNLEISTUNG;
                if (m.Anpassung_Herkunft == null) m.Anpassung_Herkunft = "VORGABE";
                string f = WaermepumpeR744Ctrl.Pruefen(m);
                if (f != null) return f;
                e.Hinweise.Add(satz.Bezeichner + ": " + MyResource.Resource.R744_IMP_HINWEIS_VORGABEN);
                return null;
            }

            // The first point in file order provides any nominal source, flow, return temperature
            // and capacity not set in the header; the return temperature is taken only if that
            // point actually has one.
            WaermepumpeR744Datenblattpunkt erster = satz.Punkte[0];
            if (!m.Nenn_Quelle_C.HasValue)
                m.Nenn_Quelle_C = erster.QuelleC;
            if (!m.Nenn_Vorlauf_C.HasValue)
                m.Nenn_Vorlauf_C = erster.VorlaufC;
            if (!double.IsNaN(erster.RuecklaufC) && !m.Nenn_Ruecklauf_C.HasValue)
                m.Nenn_Ruecklauf_C = erster.RuecklaufC;
            if (!satz.NennleistungKw.HasValue)
                satz.NennleistungKw = erster.HeizleistungKw;
            // The model is checked before fitting, so fitting never runs on header values that
            // fail the check.
            string fehlerAnlage = WaermepumpeR744Ctrl.Pruefen(m);
            if (fehlerAnlage != null) return fehlerAnlage;

            // The fit uses every point, the nominal capacity (set by now from the header or the
            // first point) and the source kind derived from the type.
            WaermepumpeR744Anpassungsbericht bericht = WaermepumpeR744Ctrl.AnpassenAnPunkte(
                m, satz.Punkte, satz.NennleistungKw.Value, WaermepumpeR744Ctrl.QuellartAusTyp(satz.Typ));
            if (!bericht.Ok) return bericht.Meldung;
            // The fit quality is shown with up to two decimals; a missing value is shown as 0.
            e.Hinweise.Add(satz.Bezeichner + ": " + string.Format(CultureInfo.CurrentCulture,
                MyResource.Resource.R744_IMP_HINWEIS_ANPASSUNG, satz.Punkte.Count,
                m.Kennlinie_Guete.GetValueOrDefault().ToString("0.##", CultureInfo.CurrentCulture)));
            foreach (string hinweis in bericht.Hinweise)
                e.Hinweise.Add(satz.Bezeichner + ": " + hinweis);
            // A missing description is generated from the model's origin as it stands after
            // fitting.
            if (satz.Beschreibung == null)
                satz.Beschreibung = string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.R744_IMP_BESCHREIBUNG, m.Anpassung_Herkunft);
            return null;
        }

        /// <summary>
        /// Schreibt einen fertigen Satz in beide Tabellen (Kopf und Kennlinie aus
        /// <see cref="WaermepumpeR744KatalogTypkennfelder.KopfUndKennlinieSchreiben"/>, R744-Daten aus
        /// <see cref="WaermepumpeR744Ctrl.Schreiben"/>): ein Vorgang, ein Commit.
        /// </summary>
        public static R744Ergebnis Anlegen(Satz satz, out int id)
        {
            id = 0;
            // A null record is answered with the missing-identifier message rather than an
            // exception.
            if (satz == null) return new R744Ergebnis(false, MyResource.Resource.KM_IMP_GERAET_OHNE_BEZEICHNER);
            if (!WaermepumpeR744KatalogTypkennfelder.TabellenVorhanden())
                return new R744Ergebnis(false, WaermepumpeR744Ctrl.SchemaFehlt());
            // The duplicate check runs before the transaction and compares the identifier exactly
            // as the database compares text.
            object anzahl = DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"Tab_WP_STAMM\" WHERE Bezeichner = ?",
                new DbParam("?", satz.Bezeichner));
            // A null or DBNull count is treated as no existing entry.
            if (anzahl != null && anzahl != DBNull.Value && Convert.ToInt32(anzahl, CultureInfo.InvariantCulture) > 0)
                return new R744Ergebnis(false, string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.R744WP_IMP_NAME_VORHANDEN, satz.Bezeichner));
            using (DbVorgang vorgang = DataRepository.Vorgang())
            {
                try
                {
                    // Header and curve are written first because their returned id links the R744
                    // data written next; passing false and true are flags of the called methods,
                    // kept as they stand.
                    id = WaermepumpeR744KatalogTypkennfelder.KopfUndKennlinieSchreiben(
                        vorgang, satz.Bezeichner, satz.Firma, satz.Typ, satz.Beschreibung,
                        satz.NennleistungKw.GetValueOrDefault(), satz.Punkte, false);
                    WaermepumpeR744Ctrl.Schreiben(vorgang, true, id, satz.R744, null);
                    vorgang.Commit();
                }
                catch { vorgang.Rollback(); id = 0; throw; }
            }
            return new R744Ergebnis(true, "");
        }

        /// <summary>
        /// Blank or whitespace text becomes null; other text is trimmed.
        /// </summary>
        private static string Leer(string s) { return string.IsNullOrWhiteSpace(s) ? null : s.Trim(); }

        private static string Text(string schluessel)
        {
            return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.R744_IMP_ANGABE_UNGUELTIG, schluessel);
        }

        /// <summary>Liest eine Zahl; ist der Wert nicht leer und keine Zahl, wird <paramref name="fehler"/> gesetzt.</summary>
        private static double? Zahl(string wert, char trenn, string schluessel, ref string fehler)
        {
            double? z = KaeltemaschineCsvLeser.Zahl(wert, trenn);
            // An error is set only for non-empty text that is not a number; otherwise fehler keeps
            // its earlier value.
            if (!z.HasValue && !string.IsNullOrWhiteSpace(wert)) fehler = Text(schluessel);
            return z;
        }

        private static string Zeile(int i, string grund)
        {
            return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.KM_IMP_ZEILE,
                (i + 1).ToString(CultureInfo.InvariantCulture), grund);
        }
    }

    /// <summary>
    /// Ein Satz des Katalogimports im R744-Profil. Aufstellung, Zusatzheizung, Stufen und
    /// Kuehlleistung sind im R744-Datenblatt nicht enthalten und bleiben leer.
    /// </summary>
    public sealed class WaermepumpeR744ImportSatz : KatalogImportSatz
    {
        public const string QUELLE_CSV_R744 = "CSV R744";
        /// <summary>
        /// The wrapped reader record; Anlegen renames it only for the duration of one call.
        /// </summary>
        private readonly WaermepumpeR744ImportLeser.Satz _satz;

        public WaermepumpeR744ImportSatz(WaermepumpeR744ImportLeser.Satz satz)
        {
            _satz = satz ?? throw new ArgumentNullException("satz");
        }

        public WaermepumpeR744ImportLeser.Satz Satz { get { return _satz; } }
        public override string Name { get { return _satz.Bezeichner ?? ""; } }
        public override string Firma { get { return _satz.Firma ?? ""; } }
        /// <summary>
        /// A missing capacity is reported as 0 for filtering.
        /// </summary>
        public override double Filterwert { get { return _satz.NennleistungKw.GetValueOrDefault(); } }

        public override IDictionary<string, string> Detailwerte
        {
            get
            {
                Dictionary<string, string> werte = new Dictionary<string, string>();
                werte["NAME"] = _satz.Bezeichner ?? "";
                werte["FIRMA"] = _satz.Firma ?? "";
                werte["TYP"] = _satz.Typ ?? "";
                werte["AUFSTELLUNG"] = "";
                werte["THLEISTUNG"] = _satz.NennleistungKw.HasValue ? Zahltext(_satz.NennleistungKw.Value) : "";
                werte["ZUSATZHEIZUNG"] = "";
                werte["STUFEN"] = "";
                // The highest flow temperature over all points, and the COP of the first point
                // only; both stay empty without points.
                werte["MAXVORLAUF"] = _satz.Punkte.Count > 0 ? Zahltext(_satz.Punkte.Max(p => p.VorlaufC)) : "";
                // Since an empty COP column is stored as NaN, this value is whatever "0.###"
                // produces for NaN.
                werte["WIRKUNGSGRAD"] = _satz.Punkte.Count > 0 ? Zahltext(_satz.Punkte[0].Cop) : "";
                werte["KUEHLLEISTUNG"] = "";
                werte["QUELLE"] = QUELLE_CSV_R744;
                return werte;
            }
        }

        public override IDictionary<string, object> Vergleichswerte(string bezeichner)
        {
            // Keys are compared without regard to case, so callers may ask for firma or FIRMA.
            Dictionary<string, object> werte = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            werte["Firma"] = _satz.Firma;
            werte["Typ"] = _satz.Typ;
            // Rounding uses Math.Round's default to-even rule, e.g. 12.5 kW gives 12 and 13.5 kW
            // gives 14; a missing capacity gives 0.
            werte["Nennleistung"] = _satz.NennleistungKw.HasValue ? (int)Math.Round(_satz.NennleistungKw.Value) : 0;
            return werte;
        }

        public override VdiUebernahmeErgebnis Anlegen(string bezeichner)
        {
            string alt = _satz.Bezeichner;
            // A non-blank name given by the caller replaces the identifier only for this write;
            // the finally block restores the old one so the wrapped record is unchanged
            // afterwards.
            if (!string.IsNullOrWhiteSpace(bezeichner)) _satz.Bezeichner = bezeichner.Trim();
            try
            {
                int id;
                R744Ergebnis ergebnis = WaermepumpeR744ImportLeser.Anlegen(_satz, out id);
                if (ergebnis.Ok) return VdiUebernahmeErgebnis.Gespeichert;
                // A duplicate is recognized by rebuilding the name-exists message with the current
                // identifier and comparing the texts exactly; any other failure message maps to
                // Fehler.
                return string.Equals(ergebnis.Meldung, string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.R744WP_IMP_NAME_VORHANDEN, _satz.Bezeichner), StringComparison.Ordinal)
                    ? VdiUebernahmeErgebnis.Duplikat : VdiUebernahmeErgebnis.Fehler;
            }
            finally { _satz.Bezeichner = alt; }
        }

        public override VdiUebernahmeErgebnis Ueberschreiben(int bestandsId)
        {
            // Overwriting an existing entry is not done; the request is always answered as a
            // duplicate.
            return VdiUebernahmeErgebnis.Duplikat;
        }

        /// <summary>
        /// Up to three decimals with the current culture's separator, e.g. 12.3456 gives 12.346 and
        /// 12.0 gives 12.
        /// </summary>
        private static string Zahltext(double w) { return w.ToString("0.###", CultureInfo.CurrentCulture); }
    }

    /// <summary>
    /// Arithmetik der Wechselrichter-Wirkungsgradkennlinie. Reine Mathematik: schreibt nichts
    /// und zeigt nichts.
    /// </summary>
    public static class WechselrichterKennlinie
    {
        /// <summary>
        /// Europa-Wirkungsgrad aus sechs Wirkungsgraden an den Stuetzstellen
        /// <see cref="STUETZSTELLEN"/>. <c>null</c> sobald ein Wert fehlt.
        /// </summary>
        public static double? EuroWirkungsgrad(double?[] etas)
        {
            // Exactly one efficiency per weight is required; any other length, or a single missing
            // value, gives null rather than a partial result.
            if (etas == null || etas.Length != EURO_GEWICHTE.Length) return null;
            double summe = 0;
            for (int i = 0; i < etas.Length; i++)
            {
                if (!etas[i].HasValue) return null;
                // The weights add up to 1, so six equal efficiencies return that value unchanged,
                // e.g. all 0.95 gives 0.95.
                summe += EURO_GEWICHTE[i] * etas[i].Value;
            }
            return summe;
        }

        /// <summary>
        /// Wirkungsgrade an den <see cref="STUETZSTELLEN"/> aus dem Wechselrichtermodell mit
        /// <c>PAco</c>, <c>PDCo</c>, <c>PSo</c> und <c>C0</c>: je Stuetzstelle wird <c>x*PAco</c> nach der
        /// DC-Leistung aufgeloest (kleinere positive Wurzel), <c>PSo</c> addiert und
        /// <c>eta = x*PAco / PDC</c> gebildet. <c>null</c> je Stuetzstelle ohne gueltige Loesung.
        /// </summary>
        public static double?[] AusSandia(double paco, double pdco, double pso, double c0)
        {
            // Each entry stays null unless a valid efficiency is found for its load point.
            double?[] werte = new double?[STUETZSTELLEN.Length];
            // Without positive rated AC power, or with rated DC power not above the
            // self-consumption, no point can be computed and all entries stay null.
            if (paco <= 0 || pdco <= pso) return werte;
            double nenner = pdco - pso;
            // Linear coefficient chosen so that the quadratic c0·x² + k·x yields PAco at x = PDCo
            // − PSo; a coefficient of zero or below gives all nulls.
            double k = paco / nenner - c0 * nenner;
            if (k <= 0) return werte;
            for (int i = 0; i < STUETZSTELLEN.Length; i++)
            {
                double ac = STUETZSTELLEN[i] * paco;
                double pdc;
                // With c0 practically zero the equation is linear; e.g. PAco 1000, PDCo 1050, PSo
                // 50, c0 0 give k = 1, and at 50 % AC 500 needs x 500, DC power 550, eta about
                // 0.909.
                if (Math.Abs(c0) < 1e-14)
                    pdc = ac / k;
                else
                {
                    // Roots of c0·x² + k·x − ac = 0; a negative discriminant leaves this load
                    // point null.
                    double diskriminante = k * k + 4 * c0 * ac;
                    if (diskriminante < 0) continue;
                    double wurzel = Math.Sqrt(diskriminante);
                    double w1 = (-k + wurzel) / (2 * c0);
                    double w2 = (-k - wurzel) / (2 * c0);
                    // The smaller positive root is the physically meaningful DC share; if neither
                    // root is positive and finite the point stays null.
                    pdc = KleinerePositive(w1, w2);
                    if (double.IsNaN(pdc)) continue;
                }
                double pdc0 = pdc + pso;
                if (pdc0 <= 0) continue;
                double eta = ac / pdc0;
                // Results outside (0, 1] are dropped, so a model that would give more AC than DC
                // power yields null at that point.
                if (eta <= 0 || eta > 1) continue;
                werte[i] = eta;
            }
            return werte;
        }

        /// <summary>
        /// Wirkungsgrade an den <see cref="STUETZSTELLEN"/> aus Messpunkten (DC-Leistung, AC-Leistung):
        /// je Punkt <c>eta = PAC / PDC</c>, je Stuetzstelle <c>x*PAco</c> der lineare Zwischenwert
        /// zwischen den umgebenden Punkten. <c>null</c> je Stuetzstelle ausserhalb des gemessenen Bereichs.
        /// Punkte mit Leistung <c>&lt;= 0</c> oder <c>eta</c> ausserhalb von (0, 1] werden ignoriert.
        /// </summary>
        public static double?[] AusProfil(IReadOnlyList<(double pdcWatt, double pacWatt)> punkte, double pacoWatt)
        {
            double?[] werte = new double?[STUETZSTELLEN.Length];
            // No points or no positive rated power leaves all six entries null.
            if (punkte == null || punkte.Count == 0 || pacoWatt <= 0) return werte;
            List<(double pact, double eta)> tabelle = new List<(double, double)>();
            foreach ((double pdc, double pac) in punkte)
            {
                if (pdc <= 0 || pac <= 0) continue;
                double eta = pac / pdc;
                if (eta <= 0 || eta > 1) continue;
                // The table is keyed by AC power, since load points are fractions of rated AC
                // power.
                tabelle.Add((pac, eta));
            }
            if (tabelle.Count == 0) return werte;
            // Sorting by AC power is the precondition of Zwischenwert.
            tabelle.Sort((a, b) => a.pact.CompareTo(b.pact));
            for (int i = 0; i < STUETZSTELLEN.Length; i++)
            {
                double pact = STUETZSTELLEN[i] * pacoWatt;
                // No extrapolation: load points below the smallest or above the largest measured
                // AC power stay null. E.g. points (1000 W DC, 950 W AC) and (2000, 1920) with PAco
                // 4000: 30 % is 1200 W, giving 0.95 + 0.01·250/970, about 0.9526, while 50 % is
                // 2000 W, above 1920, and stays null.
                if (pact < tabelle[0].pact || pact > tabelle[tabelle.Count - 1].pact) continue;
                werte[i] = Zwischenwert(tabelle, pact);
            }
            return werte;
        }

        /// <summary>Linearer Zwischenwert in einer nach PAct aufsteigenden Tabelle (im Bereich geprueft).</summary>
        private static double Zwischenwert(List<(double pact, double eta)> tabelle, double ziel)
        {
            // The caller guarantees ziel lies within the table, so the first entry is either equal
            // to ziel or not above it, and i − 1 is valid whenever an entry above ziel is found.
            for (int i = 0; i < tabelle.Count; i++)
            {
                if (tabelle[i].pact == ziel) return tabelle[i].eta;
                if (tabelle[i].pact > ziel)
                {
                    double dx = tabelle[i].pact - tabelle[i - 1].pact;
                    // A zero-width interval returns the upper entry instead of dividing by zero.
                    if (dx <= 0) return tabelle[i].eta;
                    return tabelle[i - 1].eta + (tabelle[i].eta - tabelle[i - 1].eta) * (ziel - tabelle[i - 1].pact) / dx;
                }
            }
            return tabelle[tabelle.Count - 1].eta;
        }

        /// <summary>Kleinere positive Wurzel; NaN wenn keine der beiden passt.</summary>
        private static double KleinerePositive(double a, double b)
        {
            // NaN and infinite roots, which a very small c0 can produce, count as not positive.
            bool ap = a > 0 && !double.IsNaN(a) && !double.IsInfinity(a);
            bool bp = b > 0 && !double.IsNaN(b) && !double.IsInfinity(b);
            if (ap && bp) return Math.Min(a, b);
            if (ap) return a;
            if (bp) return b;
            return double.NaN;
        }

        /// <summary>Stuetzstellen als Anteile von <c>PAco</c>, 5 % bis 100 %.</summary>
        public static readonly double[] STUETZSTELLEN = { 0.05, 0.1, 0.2, 0.3, 0.5, 1.00 };

        /// <summary>Gewichte des Europa-Wirkungsgrads je Stuetzstelle.</summary>
        public static readonly double[] EURO_GEWICHTE = { 0.03, 0.06, 0.13, 0.1, 0.48, 0.20 };
    }
}
