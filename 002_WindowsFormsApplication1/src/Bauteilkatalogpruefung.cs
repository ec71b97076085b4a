/*
 * Checks a material catalogue and a catalogue of component build-ups, and returns one summary per
 * rule code with its hits, its counts and a traffic light. The parameterless Pruefen reads both
 * catalogues and the material usage map, then passes them to the overload that does all the
 * evaluation. That overload collects hits in a list per code: first from a loop over the
 * materials, then from the duplicate search, then from a loop over the build-ups and their layers.
 * It then turns each list into a Katalogpruefregel. The constants below set the bands and
 * tolerances that each rule checks against.
 */
namespace WindowsFormsApplication1
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using WindowsFormsApplication1.MyResource;

    /// <summary>
    /// Prüft die Baustoffe und Bauteilaufbauten des Katalogs.
    ///
    /// Die Prüfung ist rein lesend.
    ///
    /// Aufbau der Prüfung:
    /// - Baustoffe: λ, ρ, c_p, Wasserdampfdiffusionswiderstandszahl μ_Min..μ_Max, Klasse und Gruppe, Dubletten, unbenutzte Baustoffe
    /// - Bauteilaufbauten: U-Wert und Abgleich mit dem Quellwert, Eignung, Klasse ↔ Bauteilart,
    ///                     je Schicht Kennwerte, Dicke, Luftschicht und λ des zugeordneten Baustoffs,
    ///                     Flächenanteile der Abschnitte, Fensterkennwerte
    /// </summary>
    public static class Bauteilkatalogpruefung
    {
        // ------------------------------------------------------------------
        //  Regelsätze
        // ------------------------------------------------------------------
        public static readonly IReadOnlyList<string> CODES = new[]
        {
            B_STOFFWERTE, B_MUE, B_MUE_FEHLT, B_KLASSE, B_KLASSE_LEER, B_DUBLETTE_NAME, B_DUBLETTE_KENNWERTE, B_UNBENUTZT,
            A_U, A_U_QUELLE, A_UNGEEIGNET, A_KLASSE, A_SCHICHT_OHNE_KENNWERT, A_SCHICHT_OHNE_LAMBDA, A_SCHICHT_NUR_R,
            A_DICKE, A_LUFT, A_ANTEILE, A_FENSTER, A_LAMBDA_BAUSTOFF,
        };

        /// <summary>
        /// Codes whose hits are counted per layer. One build-up can produce several such hits, so
        /// the number of flagged places is the plain hit count, and the total is the number of
        /// layers.
        /// </summary>
        private static readonly IReadOnlyCollection<string> SCHICHTREGELN = new HashSet<string>
        {
            A_SCHICHT_OHNE_KENNWERT, A_SCHICHT_OHNE_LAMBDA, A_SCHICHT_NUR_R, A_DICKE, A_LUFT, A_LAMBDA_BAUSTOFF,
        };

        /// <summary>Regeln, die keine belegte Stelle in der Datenbank anzeigen.</summary>
        public static readonly IReadOnlyCollection<string> NUR_LISTE = new HashSet<string>
        {
            B_MUE_FEHLT, B_KLASSE_LEER, B_UNBENUTZT,
        };

        /// <summary>
        /// Each code is also the suffix of its title resource key, built in Titel. The B_ or A_
        /// prefix decides whether the summary loop treats the rule as a material rule or a build-up
        /// rule.
        /// </summary>
        public const string B_STOFFWERTE = "B_STOFFWERTE";
        public const string B_MUE = "B_MUE";
        public const string B_MUE_FEHLT = "B_MUE_FEHLT";
        public const string B_KLASSE = "B_KLASSE";
        public const string B_KLASSE_LEER = "B_KLASSE_LEER";
        public const string B_DUBLETTE_NAME = "B_DUBLETTE_NAME";
        public const string B_DUBLETTE_KENNWERTE = "B_DUBLETTE_KENNWERTE";
        public const string B_UNBENUTZT = "B_UNBENUTZT";
        public const string A_U = "A_U";
        public const string A_U_QUELLE = "A_U_QUELLE";
        public const string A_UNGEEIGNET = "A_UNGEEIGNET";
        public const string A_KLASSE = "A_KLASSE";
        public const string A_SCHICHT_OHNE_KENNWERT = "A_SCHICHT_OHNE_KENNWERT";
        public const string A_SCHICHT_OHNE_LAMBDA = "A_SCHICHT_OHNE_LAMBDA";
        public const string A_SCHICHT_NUR_R = "A_SCHICHT_NUR_R";
        public const string A_DICKE = "A_DICKE";
        public const string A_LUFT = "A_LUFT";
        public const string A_ANTEILE = "A_ANTEILE";
        public const string A_FENSTER = "A_FENSTER";
        public const string A_LAMBDA_BAUSTOFF = "A_LAMBDA_BAUSTOFF";

        /// <summary>
        /// Inclusive bands, used as value &lt; MIN or value &gt; MAX; a value exactly on a bound
        /// passes. UG_MIN is also used as the thickness limit in metres for air layers that have no
        /// λ of their own.
        /// </summary>
        public const double U_MIN = 0.05;
        public const double U_MAX = 6;
        public const double UG_MIN = 0.3;
        public const double UG_MAX = 6;
        public const double UF_MIN = 0.5;
        public const double UF_MAX = 7;
        public const double G_MIN = 0.05;
        public const double G_MAX = 0.9;
        public const double FF_MIN = 0.05;
        public const double FF_MAX = 0.6;
        /// <summary>
        /// Relative deviations between the derived U value and the source U value. Above
        /// ABGLEICH_GRUEN a hit is made, above ABGLEICH_GELB it turns red, and at ABGLEICH_QUELLE
        /// or more a different text is used.
        /// </summary>
        public const double ABGLEICH_GRUEN = 0.01;
        public const double ABGLEICH_GELB = 0.05;
        public const double ABGLEICH_QUELLE = 0.2;
        /// <summary>
        /// Relative tolerance for the λ of a layer compared with the λ of its linked material: 0.01
        /// means 1 %.
        /// </summary>
        public const double LAMBDA_TOLERANZ = 0.01;
        public const double MUE_MIN = 1;

        // Bauteilart ↔ zulässige Klassen.
        private static readonly IReadOnlyDictionary<string, string[]> KLASSEN_JE_ART = new Dictionary<string, string[]>
        {
            ["AUSSENWAND"] = new[] { "AUSSENWAND", "AUSSENWAND_ERDREICH" },
            ["INNENWAND"] = new[] { "INNENWAND" },
            ["DACH"] = new[] { "FLACHDACH", "STEILDACH", "DECKE_OBEN" },
            ["DECKE"] = new[] { "GESCHOSSDECKE", "DECKE_OBEN", "DECKE_UNTEN" },
            ["BODENPLATTE"] = new[] { "BODENPLATTE", "DECKE_UNTEN" },
            ["FENSTER"] = new[] { "FENSTER", "DACHFENSTER" },
            ["VORHANGFASSADE"] = new[] { "VORHANGFASSADE" },
            ["TUER"] = new[] { "TUER" },
            ["SONSTIGES"] = new[] { "SONSTIGES", "HAUSTECHNIK" },
        };

        /// <summary>
        /// Returns true when either argument is empty, because &amp;&amp; binds tighter than ||. An
        /// unknown component type gives false. For example, ("DACH", "GESCHOSSDECKE") gives false,
        /// and ("DECKE", "DECKE_OBEN") gives true.
        /// </summary>
        public static bool KlassePasstZurArt(string bauteilart, string klasse)
        {
            string[] erlaubt;
            return string.IsNullOrEmpty(bauteilart) || string.IsNullOrEmpty(klasse)
                   || KLASSEN_JE_ART.TryGetValue(bauteilart, out erlaubt)
                   && erlaubt.Contains(klasse);
        }

        /// <summary>
        /// Builds the resource key "BKP_REGEL_" + code. Text falls back to the key itself when no
        /// resource exists for it.
        /// </summary>
        public static string Titel(string code)
        {
            return Text("BKP_REGEL_" + code);
        }

        // ------------------------------------------------------------------
        //  Einstieg: Lesen → reine Auswertung
        // ------------------------------------------------------------------

        /// <summary>Prüft die Inhalte der Baustoffkataloge und der Bauteilaufbaukataloge des gewählten Kataloges.</summary>
        public static Katalogpruefergebnis Pruefen()
        {
            // The usage map passed as the third argument is what enables the B_UNBENUTZT rule in
            // the evaluating overload.
            return Pruefen(new BaustoffCtrl().LesenKatalog(null, null),
                new BauteilaufbauCtrl().LesenKatalog(null), BaustoffCtrl.KatalogVerwendung());
        }

        /// <summary>Reine, datenbankfreie Auswertung.</summary>
        public static Katalogpruefergebnis Pruefen(IReadOnlyList<BaustoffModel> stoffe,
            IReadOnlyList<BauteilaufbauModel> aufbauten, IReadOnlyDictionary<int, int> verwendung = null)
        {
            // Null lists and null entries are dropped here, so the loops below need no null checks
            // and every count is based on non-null entries only.
            stoffe = (stoffe ?? Array.Empty<BaustoffModel>()).Where(s => s != null).ToList();
            aufbauten = (aufbauten ?? Array.Empty<BauteilaufbauModel>()).Where(a => a != null).ToList();

            // Every code gets an empty list up front, so treffer[code] never throws, even for
            // rules with no hits.
            var treffer = CODES.ToDictionary(c => c, _ => new List<Katalogpruefsatz>());
            // For the duplicate rules this holds the number of duplicate groups. The summary loop
            // uses it as the number of flagged places in place of the hit count.
            var aussortiert = new Dictionary<string, int>();
            // Counts the build-ups flagged as unsuitable, keyed by the code of the finding. It is
            // returned as GruendeUngeeignet.
            var verzeichnisGruende = new Dictionary<string, int>();

            // ---------------- Baustoffkatalog ----------------
            foreach (BaustoffModel m in stoffe)
            {
                // Local function that captures the current material, so each hit carries that
                // material's ID and name.
                void B(string code, Pruefampel a, string d)
                {
                    treffer[code].Add(new Katalogpruefsatz(Katalogsatzart.Baustoff, m.ID, m.Bezeichner, a, d));
                }

                // A missing λ makes the hit red; if only ρ or c_p is missing, or there are only
                // band hints, the hit is yellow. The detail text is the missing-values note,
                // followed by the hints from Baustoffgruppen, joined with spaces.
                var fehlt = new List<string>();
                if (!m.Lambda.HasValue)
                {
                    fehlt.Add("λ");
                }

                if (!m.Rho.HasValue)
                {
                    fehlt.Add("ρ");
                }

                if (!m.Cp.HasValue)
                {
                    fehlt.Add("c_p");
                }

                IReadOnlyList<string> band =
                    Baustoffgruppen.Hinweise(m.Gruppe, m.Lambda, m.Rho, m.Cp);
                if (fehlt.Count > 0 || band.Count > 0)
                {
                    B(B_STOFFWERTE, m.Lambda.HasValue ? Pruefampel.Gelb : Pruefampel.Rot,
                        string.Join(" ", (fehlt.Count > 0 ? new[] { Text("BKP_FEHLT", string.Join(", ", fehlt)) } : new string[0])
                                         .Concat(band)));
                }

                // μ values and the vapour-tight flag are read from the extra values of the
                // material. A material marked Dampfdicht = 1 is not reported when both μ values
                // are missing.
                double? mueMin = Bauteilkatalog.Zahl(m.Zusatz, "Mue_Min");
                double? mueMax = Bauteilkatalog.Zahl(m.Zusatz, "Mue_Max");
                bool dicht = Bauteilkatalog.Zahl(m.Zusatz, "Dampfdicht") == 1;
                if (!mueMin.HasValue && !mueMax.HasValue)
                {
                    if (!dicht)
                    {
                        B(B_MUE_FEHLT, Pruefampel.Gelb, "");
                    }
                }
                else if (mueMin < MUE_MIN || mueMax < MUE_MIN || mueMin > mueMax)
                {
                    // Lifted comparisons with null are false, so a single given μ value is checked
                    // only against MUE_MIN. For example, min 5 with max missing gives no hit,
                    // while min 0.5 gives a hit.
                    B(B_MUE, Pruefampel.Gelb, Text("BKP_MUE", Z(mueMin, 3), Z(mueMax, 3)));
                }

                if (string.IsNullOrEmpty(m.KlasseCode))
                {
                    B(B_KLASSE_LEER, Pruefampel.Gelb, "");
                }
                else if (Bauteilkatalog.GliederungPruefen(true, m.GruppeCode, m.KlasseCode) != null)
                {
                    B(B_KLASSE, Pruefampel.Gelb,
                        Text("BKP_KLASSE_GRUPPE", Bauteilkatalog.KlasseText(true, m.KlasseCode),
                            Bauteilkatalog.GruppeText(true, m.GruppeCode)));
                }

                // Runs only when a usage map is given. A material is unused when its ID is missing
                // from the map or its count is zero or less.
                if (verwendung != null && (!verwendung.TryGetValue(m.ID, out int n) || n <= 0))
                {
                    B(B_UNBENUTZT, Pruefampel.Gelb, "");
                }
            }

            // Duplicate names are compared after NameNorm, so case and extra whitespace do not
            // count as differences.
            aussortiert[B_DUBLETTE_NAME] = Dubletten(stoffe, s => NameNorm(s.Bezeichner), treffer[B_DUBLETTE_NAME]);
            // Only materials with λ, ρ and c_p all set take part. A group with equal values is
            // reported only when its members have at least two different normalised names.
            aussortiert[B_DUBLETTE_KENNWERTE] = Dubletten(
                stoffe.Where(s => s.Lambda.HasValue && s.Rho.HasValue && s.Cp.HasValue).ToList(),
                KennwertSchluessel, treffer[B_DUBLETTE_KENNWERTE], verschiedeneNamen: true);
            // When IDs repeat, the first material with that ID is the one used for the λ
            // comparison of layers.
            IReadOnlyDictionary<int, BaustoffModel> baustoffDurchId = stoffe.GroupBy(s => s.ID)
                                                                               .ToDictionary(g => g.Key, g => g.First());

            // ---------------- Bauteilaufbaukataloge ----------------
            int schichten = 0, oeffnungen = 0, quellenVergleiche = 0, teilungen = 0;
            foreach (BauteilaufbauModel m in aufbauten)
            {
                void A(string code, Pruefampel a, string d)
                {
                    treffer[code].Add(new Katalogpruefsatz(Katalogsatzart.Aufbau, m.ID, m.Bezeichner, a, d));
                }

                // Null layers are dropped. The sum over all build-ups is the total used for the
                // layer rules.
                var schds = (m.Schichten ?? new List<BauteilschichtModel>()).Where(s => s != null).ToList();
                schichten += schds.Count;
                Ungeeignetbefund befund = Bauteilkatalog.UngeeignetBefund(m);
                if (befund.Ungeeignet)
                {
                    verzeichnisGruende[befund.Code.ToString()] =
                        verzeichnisGruende.TryGetValue(befund.Code.ToString(), out int alt) ? alt + 1 : 1;
                }
                // Reports a mismatch between the derived unsuitable finding and the stored flag.
                // The stored flag decides which text key is used.
                if (befund.Ungeeignet != m.SimulationUngeeignet)
                {
                    A(A_UNGEEIGNET, Pruefampel.Gelb,
                        Text(m.SimulationUngeeignet ? "BKP_UNGEEIGNET_GESPEICHERT" : "BKP_UNGEEIGNET_ABGELEITET",
                            befund.Text ?? ""));
                }

                double? uQuelle = Bauteilkatalog.Zahl(m.Zusatz, "U_Quelle");
                // An unsuitable build-up gets a red U hit with the finding text, and no U band
                // check or source comparison is done for it.
                if (befund.Ungeeignet)
                {
                    A(A_U, Pruefampel.Rot, befund.Text);
                }
                else
                {
                    // The U value is derived only when the build-up has layers. If nothing can be
                    // derived, the stored source value is checked against the band.
                    Aufbauherleitungsergebnis katalog = schds.Count > 0 ? Aufbauherleitung.Katalog(m) : null;
                    double? u = katalog?.Kennwerte?.U_WM2K ?? uQuelle;
                    if (u.HasValue && (u < U_MIN || u > U_MAX))
                    {
                        A(A_U, Pruefampel.Gelb, Text("BKP_U_BAND", Z(u, 3), Z(U_MIN, 3), Z(U_MAX, 3)));
                    }

                    // The comparison needs a derived U and a source U above zero. The smaller of
                    // two relative deviations counts: the derived U against the source U, and the
                    // U with source transfer values against the source U. For example, source
                    // 0.25, derived 0.27 (8 %) and source-path 0.26 (4 %) give 4 %, which is a
                    // yellow alignment hit.
                    if (katalog?.Kennwerte?.U_WM2K is double uWerkzeug && uQuelle is double uSpur && uSpur > 0)
                    {
                        quellenVergleiche++;
                        double abweichung = Math.Abs(uWerkzeug - uSpur) / uSpur;
                        double? uQuellweg = katalog.UMitQuellUebergaengen_WM2K;
                        double abweichQuell = uQuellweg.HasValue ? Math.Min(abweichung, Math.Abs(uQuellweg.Value - uSpur) / uSpur) : abweichung;
                        if (abweichQuell > ABGLEICH_GRUEN)
                        {
                            A(A_U_QUELLE, abweichQuell > ABGLEICH_GELB ? Pruefampel.Rot : Pruefampel.Gelb,
                                Text(abweichQuell >= ABGLEICH_QUELLE ? "BKP_U_QUELLE_PRUEFEN" : "BKP_U_ABGLEICH",
                                    Z(uSpur, 3), Z(uWerkzeug, 3),
                                    Z(katalog.UMitQuellUebergaengen_WM2K, 3), Z(abweichQuell * 100, 1)));
                        }
                    }
                }

                if (!KlassePasstZurArt(m.Bauteilart, m.KlasseCode))
                {
                    A(A_KLASSE, Pruefampel.Gelb,
                        Text("BKP_KLASSE_ART", Bauteilkatalog.KlasseText(false, m.KlasseCode),
                            BauteilaufbauCtrl.BauteilartText(m.Bauteilart)));
                }

                // This list is read at the position of each layer in schds, so it must hold an
                // entry for every one of those positions.
                IReadOnlyList<bool> hinterlueftet = Aufbaunormweg.Hinterlueftung(m).Entfaellt;
                for (int i = 0; i < schds.Count; i++)
                {
                    BauteilschichtModel s = schds[i];
                    // Layer numbers in the texts start at 1.
                    string nr = (i + 1).ToString(CultureInfo.CurrentCulture);
                    // With no source R: a layer that is not an air layer, has no positive λ and is
                    // not marked in the list above is red. OhneKennwert chooses which of the two
                    // texts is used. With a source R but no positive λ, the hit is only yellow.
                    // Note that !(λ > 0) is also true when λ is null.
                    if (!Aufbaunormweg.RAusQuelle(s, out double rQuelle))
                    {
                        if (!s.IstLuftschicht && !(s.Lambda > 0) && !hinterlueftet[i])
                        {
                            if (Aufbauherleitung.OhneKennwert(s))
                            {
                                A(A_SCHICHT_OHNE_KENNWERT, Pruefampel.Rot,
                                    Text("BKP_SCHICHT", nr, Text("BKP_OHNE_KENNWERT")));
                            }
                            else
                            {
                                A(A_SCHICHT_OHNE_LAMBDA, Pruefampel.Rot,
                                    Text("BKP_SCHICHT", nr, Text("BKP_OHNE_LAMBDA")));
                            }
                        }
                    }
                    else if (!(s.Lambda > 0))
                    {
                        A(A_SCHICHT_NUR_R, Pruefampel.Gelb, Text("BKP_NUR_R", nr, Z(rQuelle, 3)));
                    }

                    // Zero or missing thicknesses are skipped. The allowed range is 0.0005 to 1,
                    // shown in the text multiplied by 1000.
                    if (s.Dicke > 0 && (s.Dicke < 0.0005 || s.Dicke > 1))
                    {
                        A(A_DICKE, Pruefampel.Rot, Text("BKP_DICKE", nr, Z(s.Dicke * 1000, 1)));
                    }

                    // An air layer with no λ of its own is red when it is thicker than UG_MIN,
                    // which is 0.3.
                    if (s.IstLuftschicht && !s.Lambda.HasValue && s.Dicke > UG_MIN)
                    {
                        A(A_LUFT, Pruefampel.Rot, Text("BKP_LUFT", nr, Z(s.Dicke * 1000, 0)));
                    }

                    // Compared only when the layer's material is in the list and both λ values are
                    // positive. For example, a layer at 0.035 against a material at 0.040 deviates
                    // by 12.5 %, which gives a yellow hit.
                    if (s.ID_Baustoff is int bid && baustoffDurchId.TryGetValue(bid, out BaustoffModel stoff)
                        && stoff.Lambda > 0 && s.Lambda > 0
                        && Math.Abs(s.Lambda.Value - stoff.Lambda.Value) / stoff.Lambda.Value > LAMBDA_TOLERANZ)
                    {
                        A(A_LAMBDA_BAUSTOFF, Pruefampel.Gelb,
                            Text("BKP_LAMBDA_STOFF", nr, Z(s.Lambda, 3), Z(stoff.Lambda, 3),
                                Z(Math.Abs(s.Lambda.Value - stoff.Lambda.Value) / stoff.Lambda.Value * 100, 1)));
                    }
                }

                // A build-up counts as divided when any layer has a section or the build-up has
                // sections. This count is the total for A_ANTEILE.
                if (schds.Any(s => s.Abschnitt.HasValue) || (m.Abschnitte?.Count ?? 0) > 0)
                {
                    teilungen++;
                    var abschnitte = (m.Abschnitte ?? new List<BauteilabschnittModel>())
                                        .Where(x => x != null).ToList();
                    // A missing share counts as 0 in the sum. The hit is red when there are no
                    // sections, any share is missing, or the sum is more than 0.01 away from 1.
                    // For example, 0.6 + 0.38 passes, while 0.6 + 0.35 is red and shows 95.
                    double summe = abschnitte.Sum(x => x.Flaechenanteil ?? 0);
                    if (abschnitte.Count == 0 || abschnitte.Any(x => !x.Flaechenanteil.HasValue)
                        || Math.Abs(summe - 1) > 0.01)
                    {
                        A(A_ANTEILE, Pruefampel.Rot, Text("BKP_ANTEILE", Z(summe * 100, 1)));
                    }
                }

                // Only the component types listed in OEFFNUNGSARTEN are checked. Band skips
                // missing values and adds one text for each value outside its band. All of these
                // texts go into a single yellow hit, separated by semicolons.
                if (m.Bauteilart != null && Bauteilkatalog.OEFFNUNGSARTEN.Contains(m.Bauteilart))
                {
                    oeffnungen++;
                    var aus = new List<string>();
                    void Band(string spalte, string name, double min, double max)
                    {
                        double? wert = Bauteilkatalog.Zahl(m.Zusatz, spalte);
                        if (wert.HasValue && (wert < min || wert > max))
                        {
                            aus.Add(Text("BKP_FENSTERWERT", name, Z(wert, 3), Z(min, 3), Z(max, 3)));
                        }
                    }

                    Band("Ug", "U_g", UG_MIN, UG_MAX);
                    Band("Uf", "U_f", UF_MIN, UF_MAX);
                    Band("g_Wert", "g", G_MIN, G_MAX);
                    Band("Rahmenanteil", Text("BKP_RAHMENANTEIL"), FF_MIN, FF_MAX);
                    if (aus.Count > 0)
                    {
                        A(A_FENSTER, Pruefampel.Gelb, string.Join("; ", aus));
                    }
                }
            }

            int baustoffe = stoffe.Count, aufbautenZahl = aufbauten.Count;
            // Totals for rules that are not counted per material or per build-up. Codes that are
            // not listed here fall back to the number of materials or build-ups.
            IReadOnlyDictionary<string, int> ziel = new Dictionary<string, int>
            {
                [A_U_QUELLE] = quellenVergleiche,
                [A_SCHICHT_OHNE_KENNWERT] = schichten,
                [A_SCHICHT_OHNE_LAMBDA] = schichten,
                [A_SCHICHT_NUR_R] = schichten,
                [A_DICKE] = schichten,
                [A_LUFT] = schichten,
                [A_LAMBDA_BAUSTOFF] = schichten,
                [A_ANTEILE] = teilungen,
                [A_FENSTER] = oeffnungen,
            };

            var regeln = new List<Katalogpruefregel>();
            foreach (string code in CODES)
            {
                // Without a usage map, B_UNBENUTZT is left out of the result entirely, not
                // reported as green.
                if (code == B_UNBENUTZT && verwendung == null)
                {
                    continue;
                }

                bool baustoff = code.StartsWith("B_", StringComparison.Ordinal);
                List<Katalogpruefsatz> liste = treffer[code];
                int gesamt = ziel.TryGetValue(code, out int n) ? n : baustoff ? baustoffe : aufbautenZahl;
                // The duplicate rules use their group count. Layer rules use the hit count. All
                // other rules count distinct IDs, so several hits on one entry count once.
                int stellen = aussortiert.TryGetValue(code, out int s) ? s
                    : SCHICHTREGELN.Contains(code) ? liste.Count : liste.Select(x => x.Id).Distinct().Count();
                // The light is green when there are no hits, and otherwise the highest Pruefampel
                // value among the hits.
                Pruefampel ampel = liste.Count == 0 ? Pruefampel.Gruen : liste.Max(x => x.Ampel);
                regeln.Add(new Katalogpruefregel(code, baustoff ? Katalogsatzart.Baustoff : Katalogsatzart.Aufbau,
                    Titel(code), stellen, gesamt, ampel, liste));
            }

            return new Katalogpruefergebnis(regeln, baustoffe, aufbautenZahl, schichten) { GruendeUngeeignet = verzeichnisGruende };
        }

        // ------------------------------------------------------------------
        //  Hilfsfunktionen
        // ------------------------------------------------------------------

        /// <summary>
        /// Sucht Baustoffe mit gleichem Schlüssel und gibt die Zahl der gefundenen Gruppen zurück.
        /// <paramref name="verschiedeneNamen"/>: nur Gruppen mit mehr als einem Namen melden.
        /// </summary>
        private static int Dubletten(IReadOnlyList<BaustoffModel> stoffe, Func<BaustoffModel, string> schluessel,
            List<Katalogpruefsatz> ziel, bool verschiedeneNamen = false)
        {
            // Entries with an empty key are skipped, as are groups with fewer than two members.
            // Every member of a reported group gets its own yellow hit that lists the names of the
            // other members. Members that share one ID leave each other out of these lists. The
            // return value is the number of groups reported.
            int gruppen = 0;
            foreach (IGrouping<string, BaustoffModel> g in stoffe.Where(s => !string.IsNullOrEmpty(schluessel(s)))
                                                               .GroupBy(schluessel))
            {
                var mitglieder = g.ToList();
                if (mitglieder.Count < 2)
                {
                    continue;
                }

                if (verschiedeneNamen
                    && mitglieder.Select(s => NameNorm(s.Bezeichner)).Distinct().Count() < 2)
                {
                    continue;
                }

                gruppen++;
                foreach (BaustoffModel s in mitglieder)
                {
                    ziel.Add(new Katalogpruefsatz(Katalogsatzart.Baustoff, s.ID, s.Bezeichner, Pruefampel.Gelb,
                        Text("BKP_DUBLETTE", string.Join(", ", mitglieder.Where(x => x.ID != s.ID).Select(x => x.Bezeichner)))));
                }
            }

            return gruppen;
        }

        /// <summary>Gruppe, Klasse und die Kennwerte (auch Diffusion) eines Baustoffs.</summary>
        internal static string KennwertSchluessel(BaustoffModel s)
        {
            // The key joins group, class, λ, ρ, c_p, both μ values, the vapour-tight flag and the
            // normalised manufacturer with "|". Materials with equal values from different
            // manufacturers therefore get different keys. When GruppeCode is null, the normalised
            // group name is used in its place.
            bool dicht = Bauteilkatalog.Zahl(s.Zusatz, "Dampfdicht") == 1;
            return (s.GruppeCode ?? NameNorm(s.Gruppe)) + "|" + s.KlasseCode + "|"
                                                               + R(s.Lambda) + "|" + R(s.Rho) + "|" + R(s.Cp) + "|"
                                                               + R(Bauteilkatalog.Zahl(s.Zusatz, "Mue_Min")) + "|"
                                                               + R(Bauteilkatalog.Zahl(s.Zusatz, "Mue_Max")) + "|"
                                                               + (dicht ? "dicht" : "") + "|" + NameNorm(s.Hersteller);
        }

        public static string NameNorm(string s)
        {
            // A null separator splits on whitespace. Runs of whitespace collapse to single spaces
            // and the result is lowercased invariantly; null becomes "". For example, "  Mineral
            // Wolle " gives "mineral wolle".
            return string.Join(" ", (s ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries)).ToLowerInvariant();
        }

        private static string R(double? x)
        {
            // "G6" with the invariant culture rounds to six significant digits, so 0.0350000001
            // and 0.035 both give "0.035" in the key. Null gives "".
            return x.HasValue ? x.Value.ToString("G6", CultureInfo.InvariantCulture) : "";
        }

        private static string Z(double? x, int stellen = 3)
        {
            // Rounds to the given number of places and formats with the current culture, for
            // example 0.12345 with 3 places gives "0.123" or "0,123". Null gives a dash.
            return x.HasValue ? Math.Round(x.Value, stellen).ToString("0.###", CultureInfo.CurrentCulture) : "–";
        }

        private static string Text(string schluessel, params object[] a)
        {
            // A missing resource falls back to the key itself. Formatting happens only when
            // arguments are given, so text without arguments keeps any braces as they are.
            string text = Resource.ResourceManager.GetString(schluessel, Resource.Culture) ?? schluessel;
            return a.Length == 0 ? text : string.Format(CultureInfo.CurrentCulture, text, a);
        }
    }
}
