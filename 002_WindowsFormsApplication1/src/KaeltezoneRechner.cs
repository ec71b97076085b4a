/*
 * Sizes a cold-water buffer store for the cooling side. Each charger gets up to three volume
 * criteria: KK1 from cycling at minimum part load, KK2 from a reserve over its blocked hours, and
 * KK3 from peak shaving with a Lindley balance over the hourly load series. The largest of these
 * becomes that charger's recommendation. Rechnen builds these per-charger results through
 * Laderkriterien, takes the charger with the largest recommendation as the sizing one and rounds
 * its volume up. From that it derives the spread, heat-gain and charge-rate checks, an operating
 * picture, neighbouring nominal sizes and a demand curve. All methods read the series the same
 * way: hour h belongs to day h/24 and window slot h%24, and non-positive or infinite loads count
 * as zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Kälteseite: Herleitung, Kriterien und Empfehlung des
    /// Puffervolumens für Kältespeicher (Blatt Kältezone).
    /// </summary>
    public static class KaeltezoneRechner
    {
        /// <summary>
        /// These strings are stored in KaelteLaderKriterien.Bemessend to name the criterion that
        /// set a charger's recommended volume.
        /// </summary>
        public const string KK1 = "KK1";
        public const string KK2 = "KK2";
        public const string KK3 = "KK3";

        // KK4 Spreizung im Band der üblichen Kälteauslegung (05 §5.1):
        // 5/6 K, Abweichung von der Übergabe 0,5 K.
        public const double SPREIZUNG_BAND_MIN_K = 5.0;
        public const double SPREIZUNG_BAND_MAX_K = 6.0;
        /// <summary>
        /// Rechnen compares this tolerance with the absolute difference between storage and
        /// handover spread; for example 6.0 K against 5.0 K differs by 1.0 K, which exceeds 0.5 K
        /// and adds a hint.
        /// </summary>
        public const double SPREIZUNG_ABWEICHUNG_K = 0.5;

        /// <summary>
        /// The provenance texts below are fixed text blocks with stable keys; the calculation never
        /// reads them.
        /// </summary>
        public static readonly Textbaustein HERKUNFT_KK3 = Textbaustein.T(
            "PAUS_HERK_KK3",
            "KK3 Spitzenkappung: Lindley-Bilanz auf der Kältereihe (Kern der Zapfprofil-Auslegung, wie P-3), Ladung nur an Kühltagen (Tagesbetriebsart des Laufs), Volumen bis zur Obergrenze des Laders (TALROVIA-Setzung, Analogie zu D1/D2)");
        public static readonly Textbaustein HERKUNFT_KK4_6 = Textbaustein.T(
            "PAUS_HERK_KK4_6",
            "KK4 Kapazität und Spreizung (InitKaelte, Band 5–6 K), KK5 Wärmeeintrag (Grenze Effizienzklasse C), KK6 Lade- und Entladeleistung: Kennzahlen, nicht bemessend (TALROVIA-Setzung)");
        public static readonly Textbaustein HERKUNFT_BETRIEB = Textbaustein.T(
            "PAUS_HERK_KAE_BETRIEB",
            "Betriebsbild: Zweipunkt mit Schwelle_Ein und der Obergrenze des bemessenden Laders, Laden nur an Kühltagen (TALROVIA-Setzung)");

        public static readonly Textbaustein HERKUNFT_KK1 = Textbaustein.T(
            "PAUS_HERK_KK1",
            "KK1 Takt: V ≥ P_min · t_min / (1,16 Wh/(l·K) · Δθ), Analogie zu K3 (TALROVIA-Setzung, E9 = A)");

        // KK2 Sperrzeit: Grundvorrat je Sperrblock (05 §4.3, Exceltabelle).
        public static readonly Textbaustein HERKUNFT_KK2 = Textbaustein.T(
            "PAUS_HERK_KK2",
            "KK2 Sperrzeit: Regel des Kältefahrplans — Speicher zu Blockbeginn voll, Bereitschaftsverlust je Blockstunde, Vorrat gleich verteilt, Entladeleistung begrenzt (TALROVIA-Setzung, E11 = A)");

        /// <summary>
        /// Rechnet die je Erzeuger passende Zeile des Blatts Kältezone aus.
        /// </summary>
        public static KaeltezoneErgebnis Rechnen(
            KaeltespeicherEingang speicher,
            IReadOnlyList<KaelteLaderEingang> lader)
        {
            // A missing store is an error, but a missing charger list is treated as empty, which
            // leads to the "no charger" hint and no proposed volume.
            if (speicher == null) throw new ArgumentNullException(nameof(speicher));
            if (lader == null) lader = Array.Empty<KaelteLaderEingang>();

            var hinweise = new List<Textbaustein>();
            // A null series becomes empty, so every later loop and Length check runs without null
            // checks.
            var reihe = speicher.Reihe ?? Array.Empty<double>();
            // A zero, negative, NaN or infinite energy density becomes 0. Later volume conversions
            // are skipped or yield zero capacity instead of dividing by it.
            double kwhJeLiter = speicher.KwhJeLiter > 0 && !double.IsInfinity(speicher.KwhJeLiter)
                ? speicher.KwhJeLiter
                : 0;
            var kuehltag = speicher.Kuehltag;

            double summe = 0;
            double spitze = 0;
            int positiv = 0;
            // The mean load is taken over positive hours only. For the series [0, 4, 6, -1], summe
            // is 10, positiv is 2, mittel is 5 and spitze is 6.
            foreach (double x in reihe)
            {
                if (x > 0 && !double.IsInfinity(x))
                {
                    summe += x;
                    positiv++;
                    if (x > spitze) spitze = x;
                }
            }
            double mittel = positiv > 0 ? summe / positiv : 0;

            // Null chargers are dropped, so indices in saetze, and the Bemessend index that refers
            // to them, need not match positions in lader.
            var saetze = lader
                .Where(l => l != null)
                .Select(l => Laderkriterien(speicher, l, reihe, kwhJeLiter, mittel))
                .ToList();

            if (saetze.Count == 0)
            {
                // Fachpfad FP-17, Fall 1.
                hinweise.Add(Textbaustein.T(
                    "PAUS_KAE_KEIN_LADER",
                    "Kein Kälteerzeuger lädt den Kältespeicher: Die Kriterien KK1 und KK2 entfallen."));
            }
            // This hint is independent of the charger count and can appear together with the "no
            // charger" hint.
            if (speicher.Ak3)
            {
                hinweise.Add(Textbaustein.T(
                    "PAUS_KAE_AK3",
                    "Stufe AK3: Der Kältefahrplan läuft dort nicht, die Schranke bildet der Kreis; KK2 nimmt trotzdem die Sperrmaske der Lader."));
            }

            // Bemessend ist das höchste Volumen (Fachpfad FP-17).
            int bemessend = -1;
            // Chargers without a recommendation are skipped. Because the comparison is strict, the
            // first of several equal maxima wins, and bemessend stays -1 when no charger has a
            // volume.
            for (int zw = 0; zw < saetze.Count; zw++)
            {
                if (!saetze[zw].EmpfehlungL.HasValue) continue;
                if (bemessend < 0 || saetze[zw].EmpfehlungL!.Value > saetze[bemessend].EmpfehlungL!.Value)
                    bemessend = zw;
            }

            // Fachpfad FP-17, Fall 2 (KK3) ganzzahlig.
            double? vorschlag = bemessend >= 0
                ? Math.Ceiling(saetze[bemessend].EmpfehlungL!.Value)
                : (double?)null;
            // The proposed volume is the sizing recommendation rounded up to whole litres. For
            // example, 172.4 l becomes 173 l, which at 0.0058 kWh/l gives a capacity of about 1.0
            // kWh.
            double? kapazitaet = vorschlag.HasValue
                ? vorschlag.Value * kwhJeLiter
                : (double?)null;

            // KK4 Spreizung.
            double uebergabe = speicher.SpreizungUebergabeK > 0 ? speicher.SpreizungUebergabeK!.Value : 5.0;
            // A missing or non-positive handover spread falls back to 5.0 K and is flagged as a
            // default. A non-positive storage spread becomes 0, which switches off both KK4 hints
            // below.
            var spreizung = new KaelteSpreizung
            {
                SpeicherK = speicher.SpreizungSpeicherK > 0 ? speicher.SpreizungSpeicherK : 0,
                UebergabeK = uebergabe,
                UebergabeVorgabe = !(speicher.SpreizungUebergabeK > 0),
            };
            // Whether the spread lies inside the band is decided by KaelteSpreizung.ImBand.
            if (spreizung.SpeicherK > 0 && !spreizung.ImBand)
            {
                hinweise.Add(Textbaustein.T(
                    "PAUS_KAE_KK4_BAND",
                    "KK4: Die Spreizung des Speichers {0} K liegt außerhalb des üblichen Bands {1}–{2} K eines Kaltwasserspeichers.",
                    spreizung.SpeicherK, SPREIZUNG_BAND_MIN_K, SPREIZUNG_BAND_MAX_K));
            }
            // This check uses the handover spread after the fallback, so a missing handover value
            // is compared against 5.0 K.
            if (spreizung.SpeicherK > 0 && Math.Abs(spreizung.SpeicherK - uebergabe) > SPREIZUNG_ABWEICHUNG_K)
            {
                hinweise.Add(Textbaustein.T(
                    "PAUS_KAE_KK4_UEBERGABE",
                    "KK4: Die Spreizung des Speichers {0} K weicht von der Spreizung der Kühlübergabe {1} K ab; nutzbar ist nur das gemeinsame Band.",
                    spreizung.SpeicherK, uebergabe));
            }

            // KK5 Wärmeeintrag.
            double eintrag = speicher.VerlustJeStundeKwh > 0 && !double.IsInfinity(speicher.VerlustJeStundeKwh)
                ? speicher.VerlustJeStundeKwh * 24.0
                : 0;
            // The actual heat gain is the hourly standby loss times 24. The proposal value takes
            // the class-C limit for the proposed volume and scales it by 24 and 1/1000, so both
            // are given per day.
            double? vorschlagEintrag = vorschlag.HasValue
                ? HeizzoneRechner.KlasseCGrenzeW(vorschlag.Value) * 24.0 / 1000.0
                : (double?)null;

            // Taupunkt-Hinweis (Fachpfad FP-17).
            hinweise.Add(Textbaustein.T(
                "PAUS_KAE_KK5_TAUPUNKT",
                "KK5: Kaltwasser liegt unter dem Taupunkt der Aufstellluft — Dämmung dampfdiffusionsdicht; der Bereitschaftsverlust wirkt als Wärmeeintrag."));

            // KK6: Entladeleistung zwischen Spitze − Erzeugerleistung (mind.
            // Fall) und freier Kälteleistung; Obergrenze ist die mechanische.
            double summeAuslegung = saetze.Sum(s => s.Lader.NennleistungKw);
            // freierMax is the largest spare charger output in any cooling-day hour: the summed
            // ratings minus that hour's load, with negative load counted as 0. For example,
            // chargers of 30 and 20 kW with a 35 kW hour leave 15 kW.
            double freierMax = 0;
            int kuehltage = 0;
            // Cooling days are counted over a fixed 365-day year. Days beyond the mask, or all
            // days when there is no mask, count as cooling days.
            for (int t = 0; t < 365; t++)
            {
                if (IstKuehltag(kuehltag, t)) kuehltage++;
            }
            for (int p = 0; p < reihe.Length; p++)
            {
                if (IstKuehltag(kuehltag, p / 24))
                {
                    double frei = summeAuslegung - Math.Max(0.0, reihe[p]);
                    if (frei > freierMax) freierMax = frei;
                }
            }
            // The minimum discharge rate is whatever the peak exceeds the summed ratings by,
            // floored at zero. A peak of 80 kW against 50 kW of chargers gives 30 kW.
            double entladungMin = Math.Max(0.0, spitze - summeAuslegung);
            // The KK6 hints need at least one charger and a non-empty series. Without them, the
            // summed rating and the free output are zero and the comparisons would be meaningless.
            if (saetze.Count > 0 && reihe.Length > 0)
            {
                // This hint is only written when a cooling-day mask is actually given.
                if (kuehltag != null)
                {
                    hinweise.Add(Textbaustein.T(
                        "PAUS_KAE_KK6_KUEHLTAGE",
                        "KK6: Der Speicher lädt nur an Kühltagen ({0} von {1} Tagen); an Heiztagen deckt der Lader nur direkt.",
                        kuehltage, 365));
                }
                // The 1e-9 margin keeps a discharge rate equal to the minimum from producing the
                // hint.
                if (speicher.EntladeleistungKw > 0 && speicher.EntladeleistungKw < entladungMin - 1e-9)
                {
                    hinweise.Add(Textbaustein.T(
                        "PAUS_KAE_KK6_ENTLADUNG",
                        "KK6: Die Entladeleistung {0} kW liegt unter Spitze − Erzeugerleistung = {1} kW; die Spitze wird nicht gedeckt.",
                        speicher.EntladeleistungKw, entladungMin));
                }
                // The hint fires when the configured charge rate exceeds the spare output in every
                // cooling-day hour. At most that much can reach the store during the run.
                if (speicher.LadeleistungKw > 0 && speicher.LadeleistungKw > freierMax + 1e-9)
                {
                    hinweise.Add(Textbaustein.T(
                        "PAUS_KAE_KK6_LADUNG",
                        "KK6: Die Ladeleistung {0} kW liegt über der freien Kälteleistung der Lader {1} kW; mehr als diese lädt der Lauf nie.",
                        speicher.LadeleistungKw, freierMax));
                }
            }

            // KK7 Freikühlung/Kopplung/Sorption (Referenz 1100), Begründung
            // in den Textbausteinen der Lader.
            if (saetze.Any(s => s.Lader.Freikuehlregister))
            {
                hinweise.Add(Textbaustein.T(
                    "PAUS_KAE_KK7_FREIKUEHLUNG",
                    "KK7: Kältemaschine mit Freikühlregister — die voll freien Stunden liegen vor dem Speicher (Referenz 1100); der Speicher deckt nur, was teilfrei oder mechanisch bleibt."));
            }
            // Coupled chargers and sorption chargers share one hint, whichever of them is present.
            if (saetze.Any(s => s.Lader.Kopplung || s.Lader.Art == KaelteLaderart.Sorption))
            {
                hinweise.Add(Textbaustein.T(
                    "PAUS_KAE_KK7_VOLL",
                    "KK7: Kopplung und Sorption laden den Speicher bis zur vollen Kapazität, nicht nur bis zur Obergrenze."));
            }

            // Bemessender Lader für KK3 und Betriebsbild.
            KaelteLaderEingang? bemessenderLader = bemessend >= 0
                ? saetze[bemessend].Lader
                : saetze.Select(s => s.Lader).OrderByDescending(l => l.NennleistungKw).FirstOrDefault();
            // The operating picture needs a proposed volume. If no charger produced a
            // recommendation, the highest-rated charger is used only for the demand curve below.
            KaelteBetriebsbild? betrieb = vorschlag.HasValue && bemessenderLader != null
                ? Betriebsbild(speicher, bemessenderLader, reihe, kwhJeLiter, vorschlag.Value)
                : null;

            // Vergleichsvolumina der Reihe (05 §5.2/Exceltabelle Z. 98).
            var nachbarstufen = new List<KaelteNachbarstufe>();
            // The neighbouring sizes come from Stufenvolumen. Each size gets its own capacity,
            // mean-load hours, heat gain and a full operating-picture simulation.
            if (vorschlag.HasValue && bemessenderLader != null)
            {
                foreach (double v in Stufenvolumen(vorschlag.Value, speicher.Nenninhalte))
                {
                    double kap = v * kwhJeLiter;
                    // Empfohlen marks only the first size at or above the proposal. The Any check
                    // runs before Add, so later sizes already see the earlier flag.
                    nachbarstufen.Add(new KaelteNachbarstufe
                    {
                        VolumenL = v,
                        KapazitaetKwh = kap,
                        StundenMittlererLast = mittel > 0 ? kap / mittel : (double?)null,
                        WaermeeintragKwhJeTag = HeizzoneRechner.KlasseCGrenzeW(v) * 24.0 / 1000.0,
                        Betrieb = Betriebsbild(speicher, bemessenderLader, reihe, kwhJeLiter, v),
                        Empfohlen = v >= vorschlag.Value && !nachbarstufen.Any(s => s.Empfohlen),
                    });
                }
            }
            // Without any charger the curve is empty. Otherwise it is computed even when no volume
            // was proposed.
            var kurve = bemessenderLader == null
                ? (IReadOnlyList<PufferLeistungspunkt>)Array.Empty<PufferLeistungspunkt>()
                : Kurve(speicher, bemessenderLader, reihe, kwhJeLiter);

            // StundenMittlererLast is the capacity divided by the mean positive load; for example,
            // 1.0 kWh at 5 kW gives 0.2 h.
            return new KaeltezoneErgebnis
            {
                Saetze = saetze,
                Bemessend = bemessend,
                VolumenL = vorschlag,
                KapazitaetKwh = kapazitaet,
                StundenMittlererLast = kapazitaet.HasValue && mittel > 0 ? kapazitaet.Value / mittel : (double?)null,
                MittlereLastKw = mittel,
                Hinweise = hinweise,
                Spreizung = spreizung,
                WaermeeintragKwhJeTag = eintrag,
                WaermeeintragVorschlagKwhJeTag = vorschlagEintrag,
                EntladeleistungMinKw = entladungMin,
                FreieLadeleistungKw = freierMax,
                SpitzeKw = spitze,
                Kuehltage = kuehltage,
                Betrieb = betrieb,
                Nachbarstufen = nachbarstufen,
                Kurve = kurve,
            };
        }

        /// <summary>
        /// Technikermaske: Tag als Kühltag (Vorgabe: jeder Tag). Fehlt die
        /// Maske, ist jeder Tag Kühltag (Referenz unverändert).
        /// </summary>
        public static bool IstKuehltag(bool[]? kuehltag, int tag)
        {
            // Negative days and days beyond the mask count as cooling days. With a 365-entry mask,
            // hour 8770 falls on day 365 and is treated as a cooling day.
            return kuehltag == null || tag < 0 || tag >= kuehltag.Length || kuehltag[tag];
        }

        /// <summary>
        /// Ladung eines Stundenschritts in einem Kühltag (05 §4.1): Laden nur
        /// an Kühltagen (Tagesbetriebsart aus dem Lauf) und im Ladefenster;
        /// Obergrenze Kr1 = Kälteleistung P + Ladeleistung der Speicher.
        /// </summary>
        internal static double Ladung(double leistungKw, double q, int h, bool[]? kuehltag, double ladeleistungKw, bool[]? ladefenster)
        {
            // The returned value is the most the charger can supply in hour h, load plus charging,
            // and is used as the service term of the balance step.
            double p = leistungKw;
            // The window only applies when it has exactly 24 entries; a closed slot sets the
            // output to zero for that hour.
            if (ladefenster != null && ladefenster.Length == 24 && !ladefenster[h % 24]) p = 0;
            // On a non-cooling day the charger only covers the load directly and never charges
            // beyond it.
            if (!IstKuehltag(kuehltag, h / 24)) return Math.Min(p, q);
            // Without a charge-rate limit the full rating is available on a cooling day, even
            // above the load.
            if (!(ladeleistungKw > 0)) return p;
            // With a charge-rate limit, output is capped at load plus charge rate. For example, 50
            // kW rating, 30 kW load and a 10 kW charge rate give 40 kW.
            return Math.Min(p, q + ladeleistungKw);
        }

        /// <summary>
        /// KK3 mit Dauer und Warnung: die längste zusammenhängende
        /// Überlast-Spitze im bemessenden Maximum-Zyklus (§4.3) und ob das
        /// Defizit mit dem Volumen wächst (Lader zu klein für die
        /// Kältereihe — kein Volumen reicht).
        /// </summary>
        public static double Kk3Defizit(double[] reihe, double leistungKw, bool[]? kuehltag, double ladeleistungKw, bool[]? ladefenster, out int dauerH, out bool waechst) =>
            Kk3Defizit(reihe, leistungKw, kuehltag, ladeleistungKw, ladefenster, out dauerH, out waechst, out _);

        /// <summary>
        /// Wie oben; mit Ladefenster ist der Speicher ein Tagesspeicher: er ist am Ende jedes
        /// Fensters voll, das Defizit zählt je Tag vom Fensterende an (die Last außerhalb des
        /// Fensters, die der Lader nicht trägt). <paramref name="tageNichtVoll"/> zählt die Tage,
        /// an denen das Fenster den Speicher nicht wieder füllt (dort reicht die Leistung für die
        /// Verschiebung nicht).
        /// </summary>
        public static double Kk3Defizit(double[] reihe, double leistungKw, bool[]? kuehltag, double ladeleistungKw, bool[]? ladefenster, out int dauerH, out bool waechst, out int tageNichtVoll)
        {
            // The out values keep these defaults when the series is empty.
            dauerH = 0;
            waechst = false;
            tageNichtVoll = 0;
            // The daily reset only applies to a 24-slot window with at least one open and one
            // closed hour. An all-open or all-closed window gets no reset, although Ladung still
            // applies its slots.
            bool fenster = ladefenster != null && ladefenster.Length == 24 && ladefenster.Any(x => x) && !ladefenster.All(x => x);
            int n = reihe != null ? reihe.Length : 0;
            if (n == 0) return 0;
            double bilanz = 0, maximum = 0, vorher = 0;
            int beginn = -1;
            // The series is run twice. The first pass only brings the balance to its end-of-year
            // state, and the maximum and its duration are taken from the second pass.
            for (int i = 0; i < 2 * n; i++)
            {
                int h = i % n;
                // Non-positive and infinite loads count as zero, the same as in Rechnen.
                double q = reihe[h] > 0 && !double.IsInfinity(reihe[h]) ? reihe[h] : 0;
                // The first hour after the window: the window has charged the store full; a rest
                // it could not recharge is not carried into the next day (else the store would
                // grow over weeks into a seasonal store), but the day is counted.
                if (fenster && !ladefenster![h % 24] && ladefenster[(h + 23) % 24])
                {
                    // This condition marks the first closed hour after an open one. A positive
                    // rest left there counts as a day the window did not refill, but only in the
                    // second pass.
                    if (i >= n && bilanz > 1e-9) tageNichtVoll++;
                    bilanz = 0;
                    // Setting the start one hour back makes the duration count from the end of the
                    // window.
                    beginn = i - 1;
                }
                // The balance is advanced one hour by LindleyBilanz.Schritt with the hour's load
                // and the supply limit from Ladung.
                bilanz = LindleyBilanz.Schritt(bilanz, q, 0, Ladung(leistungKw, q, h, kuehltag, ladeleistungKw, ladefenster));
                if (bilanz <= 0)
                {
                    // Every hour with the balance at or below zero restarts the run, so dauerH
                    // measures hours since the store was last full.
                    beginn = i;
                }
                else if (i >= n && bilanz > maximum)
                {
                    maximum = bilanz;
                    dauerH = i - beginn;
                }
                // The balance at the end of the first pass is kept to compare with the end of the
                // second.
                if (i == n - 1) vorher = bilanz;
            }
            // If the second year ends higher than the first, the deficit accumulates year on year.
            // For example, 100 kWh rising to 150 kWh sets waechst, and no volume can then suffice.
            waechst = bilanz > vorher + 1e-9;
            return maximum;
        }

        /// <summary>
        /// Betriebsbild (05 §6): Zweipunkt mit Schwelle_Ein und der Obergrenze
        /// des bemessenden Laders über die Kältereihe; Laden nur an Kühltagen
        /// (im Ladefenster, Vorrangprüfung entfällt), Bereitschaftsverlust je
        /// Stunde, Fehlmenge bei Speicher leer und Lader aus.
        /// </summary>
        public static KaelteBetriebsbild Betriebsbild(
            KaeltespeicherEingang sp,
            KaelteLaderEingang l,
            double[] reihe,
            double kwhJeLiter,
            double volumenL)
        {
            // A negative volume or energy density is clamped to 0, giving zero capacity.
            double kap = Math.Max(0, volumenL) * Math.Max(0, kwhJeLiter);
            // Only an upper fill fraction in (0, 1] is used; anything else means the store may
            // fill completely.
            double ober = l.Obergrenze > 0 && l.Obergrenze <= 1.0 ? l.Obergrenze : 1.0;
            // The switch-on threshold is kept between 0 and the upper fill fraction.
            double schwelle = Math.Min(Math.Max(0, sp.SchwelleEin), ober);
            double leistung = l.NennleistungKw;
            double verlust = sp.VerlustJeStundeKwh > 0 && !double.IsInfinity(sp.VerlustJeStundeKwh)
                ? sp.VerlustJeStundeKwh
                : 0;
            double fuellungMax = ober * kap;
            // The simulation starts with the store filled to its upper limit.
            double fuellung = fuellungMax;
            double fehlmenge = 0, summe = 0;
            bool ein = false;
            int starts = 0, laufstunden = 0;
            int kuehltage = 0;
            for (int t = 0; t < 365; t++)
            {
                if (IstKuehltag(sp.Kuehltag, t)) kuehltage++;
            }
            for (int h = 0; h < reihe.Length; h++)
            {
                double last = reihe[h] > 0 && !double.IsInfinity(reihe[h]) ? reihe[h] : 0;
                summe += last;
                bool kuehltag = IstKuehltag(sp.Kuehltag, h / 24);
                bool fenster = sp.Ladefenster == null || sp.Ladefenster.Length != 24 || sp.Ladefenster[h % 24];
                // Charging starts only on a cooling day, in an open window and while off, once the
                // fill has fallen to the threshold. With 100 kWh capacity and a threshold of 0.3,
                // it starts at 30 kWh or less.
                if (kuehltag && fenster && !ein && fuellung <= schwelle * kap + 1e-9)
                {
                    ein = true;
                    starts++;
                }
                // Leaving the window or reaching a non-cooling day switches the charger off
                // without adding a start.
                if (!kuehltag || !fenster)
                {
                    ein = false;
                }
                // Durchstrom: die Last geht bis zur Leistung direkt
                // durch; der Speicher entlädt nur den Überschuss (§6.1).
                double durchstrom = 0;
                // The load flows directly through while charging, and on a non-cooling day with an
                // open window. Only the load above the rating reaches the store.
                if (ein || !kuehltag && fenster) durchstrom = Math.Min(last, leistung);
                if (ein)
                {
                    laufstunden++;
                    // The charge is the output left after direct flow, limited by the headroom to
                    // the upper fill and by the configured charge rate.
                    double ladung = Math.Max(0.0, Math.Min(leistung - durchstrom, fuellungMax - fuellung));
                    if (sp.LadeleistungKw > 0) ladung = Math.Min(ladung, sp.LadeleistungKw);
                    fuellung += ladung;
                }
                double ueberschuss = last - durchstrom;
                // The surplus is discharged only as far as the fill and the discharge rate allow;
                // the rest becomes shortfall.
                double entladung = Math.Min(ueberschuss, fuellung);
                if (sp.EntladeleistungKw > 0) entladung = Math.Min(entladung, sp.EntladeleistungKw);
                fuellung -= entladung;
                fehlmenge += ueberschuss - entladung;
                // The standby loss is taken after discharge, and the fill cannot go below zero.
                fuellung = Math.Max(0.0, fuellung - verlust);
                // The charger switches off once it reaches the upper fill, which closes the
                // two-point cycle.
                if (ein && fuellung >= fuellungMax - 1e-9) ein = false;
            }
            return new KaelteBetriebsbild
            {
                VolumenL = volumenL,
                Starts = starts,
                StartsJeKuehltag = kuehltage > 0 ? starts / (double)kuehltage : 0,
                Laufstunden = laufstunden,
                Deckungsgrad = summe > 0 ? 1.0 - fehlmenge / summe : 1.0,
                UngedecktKwh = fehlmenge,
            };
        }

        /// <summary>
        /// Nenninhaltsreihe der Kältereihe (04_EINGABENFINDUNG e.2): nächst
        /// kleineres, berechnetes, nächst größeres Volumen; ohne Reihe direkt
        /// beim berechneten Volumen und seinem Doppelten.
        /// </summary>
        internal static IReadOnlyList<double> Stufenvolumen(double volumenL, IReadOnlyList<double>? nenninhalte)
        {
            // Non-positive nominal sizes are dropped, and duplicates are removed before sorting in
            // ascending order.
            var reihe = (nenninhalte ?? Array.Empty<double>())
                .Where(x => x > 0)
                .Distinct()
                .OrderBy(x => x)
                .ToList();
            // mitte is the smallest nominal size at or above the volume, with a 1e-9 tolerance.
            int mitte = reihe.FindIndex(x => x >= volumenL - 1e-9);
            if (reihe.Count == 0 || mitte < 0)
            {
                // With no sizes, or a volume above all of them, the fallback is half (rounded up),
                // the volume and double. 173 l gives 87, 173 and 346 l.
                return new[] { Math.Ceiling(volumenL / 2.0), volumenL, volumenL * 2.0 }
                    .Where(x => x > 0).Distinct().ToList();
            }
            var stufen = new List<double>();
            // This takes the neighbour on each side where it exists. With sizes [100, 200, 300,
            // 500] and 173 l, the result is 100, 200 and 300 l.
            if (mitte > 0) stufen.Add(reihe[mitte - 1]);
            stufen.Add(reihe[mitte]);
            if (mitte + 1 < reihe.Count) stufen.Add(reihe[mitte + 1]);
            return stufen;
        }

        /// <summary>
        /// Anforderungskurve Kältezone (05 §7): je Leistungsanteil der Reihe
        /// das KK3-Volumen (Lindley-Defizit geteilt durch das nutzbare
        /// Volumen; ohne Defizit 0, bei nicht endlichem Ziel entfällt der
        /// Punkt).
        /// </summary>
        public static IReadOnlyList<PufferLeistungspunkt> Kurve(
            KaeltespeicherEingang sp,
            KaelteLaderEingang l,
            double[] reihe,
            double kwhJeLiter)
        {
            double p = l.NennleistungKw;
            double ober = l.Obergrenze > 0 && l.Obergrenze <= 1.0 ? l.Obergrenze : 1.0;
            // No curve is produced without a positive rating, a positive energy density or at
            // least one positive load.
            if (!(p > 0) || !(kwhJeLiter > 0) || reihe == null || !reihe.Any(x => x > 0))
            {
                return Array.Empty<PufferLeistungspunkt>();
            }
            return PufferAuslegung.KURVE_ANTEILE
                .Select(a =>
                {
                    int dauer;
                    bool waechst;
                    // Each share scales the rating, and the deficit is converted to litres through
                    // the usable fraction. 50 kWh at 0.0058 kWh/l and 0.9 gives about 9579 l, and
                    // a growing deficit marks the point as NaN so it is dropped.
                    double deficit = Kk3Defizit(reihe, p * a, sp.Kuehltag, sp.LadeleistungKw, sp.Ladefenster, out dauer, out waechst);
                    return new PufferLeistungspunkt
                    {
                        LeistungKw = p * a,
                        Anteil = a,
                        LaufvolumenKwh = deficit,
                        VolumenL = waechst ? double.NaN : deficit / (kwhJeLiter * ober),
                    };
                })
                .Where(x => !double.IsNaN(x.VolumenL))
                .ToList()
                .AsReadOnly();
        }

        /// <summary>
        /// Längster zusammenhängender Sperrblock in Stunden.
        /// </summary>
        public static int LaengsteSperre(bool[]? gesperrt)
        {
            // A null mask means no blocking.
            if (gesperrt == null) return 0;
            int max = 0, aktuell = 0;
            foreach (bool g in gesperrt)
            {
                // The run length resets on every unblocked hour; [true, true, false, true] gives
                // 2.
                aktuell = g ? aktuell + 1 : 0;
                if (aktuell > max) max = aktuell;
            }
            return max;
        }

        /// <summary>
        /// P_min je Gerät (gruppenkorrigiert) eines Laders (KK1/K1), in kW;
        /// null, wenn der Erzeuger keine Mindestteillast kennt (mechanisch
        /// Sorption, 0 im CO₂-Kreisprozess — P-13).
        /// </summary>
        public static double? Mindestleistung(KaelteLaderEingang l)
        {
            if (l == null) return null;
            // A missing part-load share counts as 0 and leads to null, as do infinite shares or a
            // missing per-device rating.
            double anteil = l.MindestteillastAnteil ?? 0;
            if (!(anteil > 0) || double.IsInfinity(anteil) || !(l.NennleistungJeGeraetKw > 0)) return null;
            // Shares above 1 are capped, so P_min never exceeds one device's rating.
            anteil = Math.Min(anteil, 1.0);
            double jeGeraet = anteil * l.NennleistungJeGeraetKw;
            // Without part-load splitting, a group shares the load and cycles below the total;
            // 0.25 × 40 kW gives 10 kW per device, and 30 kW for three devices.
            return l.Anzahl > 1 && !l.TeillastWeg ? jeGeraet * l.Anzahl : jeGeraet;
        }

        /// <summary>
        /// Taktvolumen KK1 (Analogie zu K3): V = P_min · t_min / (1,16 · Δθ),
        /// Spreizung des Speichers.
        /// </summary>
        public static double Kk1Volumen(double pminKw, double mindestlaufzeitMin, double kwhJeLiter)
        {
            // A non-positive energy density returns zero volume instead of dividing by it.
            if (!(kwhJeLiter > 0)) return 0;
            // Minutes are converted to hours to get kWh, then divided by kWh per litre. 10 kW for
            // 6 min gives 1 kWh, which at 0.0058 kWh/l is about 172 l.
            return pminKw * mindestlaufzeitMin / 60.0 / kwhJeLiter;
        }

        /// <summary>
        /// Sperrzeit-Grundvorrat KK2 des Blatts Kältezone in kWh. Der Lauf
        /// simuliert den Kältefahrplan; hier je Erzeuger der einfache
        /// Blatt-Nachweis: je Sperrblock muss der Speicher zu jeder Zeit die
        /// Kälteleistung der Spitze decken (auch ohne Nachladung). Die
        /// Entladeleistung begrenzt, mehr Volumen hilft dort nicht.
        /// </summary>
        public static double Kk2Vorrat(
            bool[]? gesperrt,
            double[] reihe,
            double nennleistungKw,
            double verlustJeStundeKwh,
            double entladeleistungKw,
            out int laengsterBlockH,
            out bool entladegrenze)
        {
            laengsterBlockH = 0;
            entladegrenze = false;
            // A missing mask or series returns zero reserve, and both out values stay at their
            // defaults.
            if (gesperrt == null || reihe == null) return 0;
            double verlust = verlustJeStundeKwh > 0 && !double.IsInfinity(verlustJeStundeKwh) ? verlustJeStundeKwh : 0;
            // A missing rating is treated as infinite, so the block's peak alone sets the cover.
            double leistung = nennleistungKw > 0 && !double.IsInfinity(nennleistungKw)
                ? nennleistungKw
                : double.PositiveInfinity;
            // Only hours present in both the mask and the series are read.
            int n = Math.Min(gesperrt.Length, reihe.Length);
            double max = 0;
            int i = 0;
            while (i < n)
            {
                if (!gesperrt[i]) { i++; continue; }
                int beginn = i;
                double spitze = 0;
                while (i < n && gesperrt[i])
                {
                    if (reihe[i] > spitze && !double.IsInfinity(reihe[i])) spitze = reihe[i];
                    i++;
                }
                // A blocked run without positive load is skipped and does not count toward the
                // longest block.
                if (!(spitze > 0)) continue;
                int dauer = i - beginn;
                // The cover is the block peak, limited by the rating, and further by the discharge
                // rate when that is lower; the flag is set if any loaded block hits that limit.
                double deckung = Math.Min(spitze, leistung);
                if (entladeleistungKw > 0 && entladeleistungKw < deckung)
                {
                    deckung = entladeleistungKw;
                    entladegrenze = true;
                }
                // The reserve is the block duration times cover plus standby loss. A 4 h block
                // with a 30 kW peak, 25 kW rating and 0.5 kWh loss needs 102 kWh.
                double vorrat = dauer * (deckung + verlust);
                if (vorrat > max) max = vorrat;
                if (dauer > laengsterBlockH) laengsterBlockH = dauer;
            }
            return max;
        }

        /// <summary>
        /// Works out KK1 to KK3 for one charger, each with a text describing how it was derived,
        /// and picks the largest as the recommendation. Hints are collected in a copy of the
        /// charger's own list.
        /// </summary>
        private static KaelteLaderKriterien Laderkriterien(
            KaeltespeicherEingang sp,
            KaelteLaderEingang l,
            double[] reihe,
            double kwhJeLiter,
            double mittelKw)
        {
            // ToList copies the charger's hints, so additions here do not change the input list.
            var quelle = l.Hinweise != null ? l.Hinweise!.ToList() : new List<Textbaustein>();

            // KK1 Takt.
            double? pmin = Mindestleistung(l);
            double? kk1 = null;
            Textbaustein kk1Weg;
            // KK1 needs both a minimum output and a positive energy density; otherwise it is
            // omitted.
            if (pmin.HasValue && kwhJeLiter > 0)
            {
                kk1 = Kk1Volumen(pmin!.Value, l.MindestlaufzeitMin, kwhJeLiter);
                kk1Weg = Textbaustein.T("PAUS_WEG_KK1", "P_min {0} kW · t_min {1} min / {2} kWh/l", pmin!.Value, l.MindestlaufzeitMin, kwhJeLiter);
                // For several devices, a hint explains whether P_min refers to one device or to
                // the whole group.
                if (l.Anzahl > 1)
                {
                    quelle.Add(l.TeillastWeg
                        ? Textbaustein.T("PAUS_KAE_KK1_EINZELN", "{0} Geräte mit Teillast_Weg: Jede Maschine taktet einzeln (P_min eines Geräts).", l.Anzahl)
                        : Textbaustein.T("PAUS_KAE_KK1_GRUPPE", "{0} Geräte ohne Teillast_Weg teilen die Last gleich: Die Gruppe taktet erst unter {0} · P_min.", l.Anzahl));
                }
            }
            else
            {
                // The R744 type gets its own explanation of why KK1 is omitted.
                kk1Weg = l.Art == KaelteLaderart.R744
                    ? Textbaustein.T("PAUS_WEG_KK1_R744", "CO₂-Kreisprozess: Mindestteillast im Kreisprozess (Vorgabe 0) — KK1 entfällt")
                    : Textbaustein.T("PAUS_WEG_KK1_KEINE", "keine Mindestteillast gepflegt — KK1 entfällt (der Lauf rechnet keinen Takt)");
            }

            // KK2 Sperrzeit (Blatt Kältezone): Grundvorrat je Sperrblock.
            double? kk2 = null;
            Textbaustein kk2Weg;
            int laengsterBlockH = 0;
            // Any blocked hour in the mask enables KK2.
            bool gesperrt = l.Gesperrt != null && l.Gesperrt.Any(x => x);
            // This checks for any positive load in the whole series, not just in blocked hours;
            // blocks without load are handled by Kk2Vorrat.
            bool lastImSperrblock = reihe.Any(x => x > 0);
            if (!gesperrt)
            {
                kk2Weg = Textbaustein.T("PAUS_WEG_KK2_KEINE", "keine Sperrzeit gepflegt — KK2 entfällt");
            }
            else if (!lastImSperrblock || kwhJeLiter <= 0)
            {
                kk2Weg = Textbaustein.T("PAUS_WEG_KK2_KEINE_LAST", "keine Kältelast in der Kältereihe — KK2 entfällt");
            }
            else
            {
                double vorrat = Kk2Vorrat(l.Gesperrt, reihe, l.NennleistungKw, sp.VerlustJeStundeKwh, sp.EntladeleistungKw, out laengsterBlockH, out bool beiEntladegrenze);
                if (vorrat > 0)
                {
                    // The reserve in kWh is converted to litres with the store's energy density.
                    kk2 = vorrat / kwhJeLiter;
                    kk2Weg = Textbaustein.T("PAUS_WEG_KK2", "Vorrat {0} kWh über den bemessenden Sperrblock (längster Block mit Last {1} h)", vorrat, laengsterBlockH);
                    if (beiEntladegrenze)
                    {
                        quelle.Add(Textbaustein.T(
                            "PAUS_KAE_KK2_ENTLADEGRENZE",
                            "Die Entladeleistung {0} kW des Speichers begrenzt den Vorrat je Sperrstunde unter der Kältelast; mehr Volumen hilft dort nicht.",
                            sp.EntladeleistungKw));
                    }
                }
                else
                {
                    kk2Weg = Textbaustein.T("PAUS_WEG_KK2_KEINE_LAST_SPERRE", "keine Kältelast in den Sperrstunden des Laders — KK2 entfällt");
                }
            }
            // Hours count when the schedule factor is below 1, the load is positive and the hour
            // is not blocked.
            if (l.Zeitprogramm != null)
            {
                int wirksam = 0;
                for (int h = 0; h < l.Zeitprogramm.Length && h < reihe.Length; h++)
                {
                    if (l.Zeitprogramm[h] < 1.0 && reihe[h] > 0 && (l.Gesperrt == null || h >= l.Gesperrt.Length || !l.Gesperrt[h]))
                    {
                        wirksam++;
                    }
                }
                if (wirksam > 0)
                {
                    quelle.Add(Textbaustein.T(
                        "PAUS_KAE_KK2_ZEITPROGRAMM",
                        "Das Zeitprogramm mindert den Lader in {0} Stunden mit Kältelast; der Kältefahrplan überbrückt nur Sperrzeiten mit dem Vorrat.",
                        wirksam));
                }
            }
            // The standard reserve is the longest block times the mean load, for example 6 h × 5
            // kW = 30 kWh. It is reported but never used for the recommendation.
            int blockH = LaengsteSperre(l.Gesperrt);
            double? kk2Standard = blockH > 0 && mittelKw > 0 ? blockH * mittelKw : (double?)null;

            // KK3 Spitzenkappung (Lindley-Defizit, Maximum-Zyklus §4.3;
            // Ladung nur an Kühltagen).
            double? kk3 = null;
            Textbaustein kk3Weg;
            int kk3Dauer = 0;
            double defizit = 0;
            // The usable fraction falls back to 1 when it is missing or out of range.
            double ober = l.Obergrenze > 0 && l.Obergrenze <= 1.0 ? l.Obergrenze : 1.0;
            // Any 24-slot window counts as load shifting here, even one that is open all day.
            bool verschiebung = sp.Ladefenster != null && sp.Ladefenster.Length == 24;
            // The peak comes from the raw series, including negative hours.
            double spitze = reihe.Length != 0 ? reihe.Max() : 0;
            if (!lastImSperrblock || kwhJeLiter <= 0)
            {
                kk3Weg = Textbaustein.T("PAUS_WEG_KK3_KEINE_LAST", "keine Kältelast in der Kältereihe — KK3 entfällt");
            }
            else if (!(l.NennleistungKw > 0))
            {
                kk3Weg = Textbaustein.T("PAUS_WEG_KK3_KEINE_LEISTUNG", "keine Kälteleistung des Laders bekannt — KK3 entfällt");
            }
            else if (!verschiebung && spitze <= l.NennleistungKw + 1e-9)
            {
                // Without a window, a charger that covers the peak needs no KK3. With a window,
                // the balance runs even when the peak is covered.
                kk3Weg = Textbaustein.T("PAUS_WEG_KK3_DECKT", "Der Lader deckt die Spitze {0} kW mit {1} kW selbst — KK3 entfällt", spitze, l.NennleistungKw);
            }
            else
            {
                bool waechst;
                // Days the window fails to refill only add a hint; they do not change the volume.
                defizit = Kk3Defizit(reihe, l.NennleistungKw, sp.Kuehltag, sp.LadeleistungKw, sp.Ladefenster, out kk3Dauer, out waechst, out int tageNichtVoll);
                if (tageNichtVoll > 0)
                    quelle.Add(Textbaustein.T(
                        "PAUS_KAE_KK3_FENSTER_NICHT_VOLL",
                        "KK3: An {0} Tagen lädt das Ladefenster den Speicher mit {1} kW nicht wieder voll; dort reicht die Leistung für die Verschiebung nicht.",
                        tageNichtVoll, l.NennleistungKw));
                // A growing deficit omits KK3 entirely instead of giving a volume that would not
                // suffice.
                if (waechst)
                {
                    kk3Weg = Textbaustein.T("PAUS_WEG_KK3_WAECHST", "Der Lader deckt die Kältelast im Mittel nicht ({0} kW) — kein Volumen reicht, KK3 entfällt", l.NennleistungKw);
                    quelle.Add(Textbaustein.T(
                        "PAUS_KAE_KK3_WAECHST",
                        "KK3: Mit {0} kW wächst das Defizit über das Jahr; der Lader ist für die Kältereihe zu klein.",
                        l.NennleistungKw));
                }
                else if (defizit > 0)
                {
                    // The deficit is divided by the usable energy per litre; 50 kWh at 0.0058
                    // kWh/l and 0.9 gives about 9579 l.
                    kk3 = defizit / (kwhJeLiter * ober);
                    kk3Weg = verschiebung
                        ? Textbaustein.T("PAUS_WEG_KK3_FENSTER", "Lastverschiebung: Defizit {0} kWh über {1} h bei {2} kW im Ladefenster, nutzbar bis {3} %", defizit, kk3Dauer, l.NennleistungKw, ober * 100.0)
                        : Textbaustein.T("PAUS_WEG_KK3", "Spitzenkappung: Defizit {0} kWh über {1} h bei {2} kW, nutzbar bis {3} %", defizit, kk3Dauer, l.NennleistungKw, ober * 100.0);
                }
                else
                {
                    kk3Weg = Textbaustein.T("PAUS_WEG_KK3_KEIN_DEFIZIT", "kein Defizit der Lindley-Bilanz — KK3 entfällt");
                }
            }

            // Empfohlenes Volumen des Laders und bemessendes Kriterium.
            string? bemessend = null;
            double? empfehlung = null;
            // The criteria are compared in the order KK1, KK2, KK3 with strict greater-than, so on
            // a tie the earlier criterion stays the sizing one.
            if (kk1.HasValue)
            {
                empfehlung = kk1;
                bemessend = KK1;
            }
            if (kk2.HasValue && (!empfehlung.HasValue || kk2.Value > empfehlung.Value))
            {
                empfehlung = kk2;
                bemessend = KK2;
            }
            if (kk3.HasValue && (!empfehlung.HasValue || kk3.Value > empfehlung.Value))
            {
                empfehlung = kk3;
                bemessend = KK3;
            }

            // Kk2StandardL converts the standard reserve to litres only when the energy density is
            // positive.
            return new KaelteLaderKriterien
            {
                Lader = l,
                PminKw = pmin,
                Kk1L = kk1,
                Kk1Weg = kk1Weg,
                Kk2L = kk2,
                Kk2Weg = kk2Weg,
                LaengsterBlockH = laengsterBlockH,
                Kk2StandardKwh = kk2Standard,
                Kk2StandardL = kk2Standard.HasValue && kwhJeLiter > 0 ? kk2Standard.Value / kwhJeLiter : (double?)null,
                LaengsteSperreH = blockH,
                Kk3L = kk3,
                Kk3Weg = kk3Weg,
                Kk3DefizitKwh = defizit,
                Kk3DauerH = kk3Dauer,
                EmpfehlungL = empfehlung,
                Bemessend = bemessend,
                Hinweise = quelle,
            };
        }
    }
}
