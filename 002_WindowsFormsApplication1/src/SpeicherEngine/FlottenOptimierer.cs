/*
 * Searches for the most economical fleet size. The active design axes become dimensions (count,
 * capacity, power, C-rate). Depending on the search method, their points come from a full grid, a
 * coarse-then-fine grid, a count gap probe or a Hooke-Jeeves pattern search, and each point is
 * built into a fleet by Kandidat and computed with FlottenWirtschaftlichkeit.Rechnen under every
 * operating goal under study. Auslegen keeps computed points in a dictionary keyed by their
 * values, so a repeated point costs nothing and the candidate cap counts distinct points only;
 * Bester then takes the admissible candidate with the highest net present value. Kandidatenzahl
 * predicts the first-round size with the same Dimensionen and ErsteRunde, and FlottenGeraetewahl
 * feeds device candidates from an externally set catalog delegate into the Groesse method.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace SpeicherEngine
{
    /// <summary>
    /// Größenauslegung der Flotte: erzeugt Kandidaten über die aktiven Auslegungsachsen nach dem
    /// Suchverfahren, rechnet jeden mit der Flottenstudie und wählt den höchsten Kapitalwert.
    /// </summary>
    public static class FlottenOptimierer
    {
        /// <summary>
        /// Kind of quantity a dimension varies; one axis yields at most three dimensions, its count
        /// and up to two sizes.
        /// </summary>
        private enum Art { Anzahl, Kapazitaet, Leistung, CRate }

        /// <summary>Eine variierte Größe einer Achse mit Bereich und Schrittweite.</summary>
        private sealed record Dimension(int Achse, Art Art, double Von, double Bis, double Schritt)
        {
            /// <summary>
            /// Counts always step by 1. A size range without a positive step is split into ten,
            /// e.g. 100 to 200 kWh with step 0 gives 10 kWh, and the 1e-6 floor keeps the step
            /// positive when Von equals Bis.
            /// </summary>
            public double MinSchritt => Art == Art.Anzahl ? 1 : (Schritt > 0 ? Schritt : Math.Max((Bis - Von) / 10, 1e-6));

            /// <summary>Werte von Von bis Bis im Abstand Schritt·faktor; Bis ist immer dabei.</summary>
            public List<double> Werte(double faktor) => Raster(Von, Bis, MinSchritt * faktor);
        }

        /// <summary>
        /// Builds von, von+schritt, … up to bis within a 1e-9 tolerance, rounding each value to 9
        /// decimals so that repeated additions give values that compare equal and produce stable
        /// memo keys; e.g. 10 to 25 with step 10 gives 10, 20, 25, because bis is appended when the
        /// last step falls short.
        /// </summary>
        private static List<double> Raster(double von, double bis, double schritt)
        {
            var werte = new List<double>();
            // A reversed range yields no values, and Produkt then yields no points at all.
            if (bis < von) return werte;
            // A zero, negative or NaN step becomes one step across the whole range (giving von and
            // bis), or 1 when von equals bis (giving just von).
            if (!(schritt > 0)) schritt = bis - von > 0 ? bis - von : 1;
            for (int i = 0; ; i++)
            {
                double w = von + i * schritt;
                if (w > bis + 1e-9) break;
                werte.Add(Math.Round(w, 9));
            }
            if (werte.Count == 0 || werte[^1] < bis - 1e-9) werte.Add(bis);
            return werte;
        }

        /// <summary>
        /// Methods that vary only the unit count and take every size from the template.
        /// </summary>
        private static bool NurStueckzahl(FlottenSuchmethode m) =>
            m is FlottenSuchmethode.Stueckzahl or FlottenSuchmethode.Stueckzahlen or FlottenSuchmethode.GanzzahligMitLueckenprobe;

        /// <summary>
        /// Null and inactive axes are dropped; the position in this list is the axis number stored
        /// in Dimension and used by Kandidat, so both must see the same list.
        /// </summary>
        private static List<FlottenAuslegungsAchse> AktiveAchsen(FlottenStudieKonfiguration k) =>
            (k?.Auslegung?.Achsen ?? new List<FlottenAuslegungsAchse>()).Where(a => a != null && a.Aktiv).ToList();

        /// <summary>Die variierten Größen aller aktiven Achsen nach Modus und Suchverfahren.</summary>
        private static List<Dimension> Dimensionen(List<FlottenAuslegungsAchse> achsen, FlottenSuchmethode methode)
        {
            var d = new List<Dimension>();
            // Dimension order is per axis: count first, then its sizes; every point array follows
            // this order.
            for (int i = 0; i < achsen.Count; i++)
            {
                var a = achsen[i];
                // A count dimension exists only when the range holds more than one value, and
                // never for Groesse, where the count stays fixed.
                if (methode != FlottenSuchmethode.Groesse && a.AnzahlBis > a.AnzahlVon)
                    d.Add(new Dimension(i, Art.Anzahl, a.AnzahlVon, a.AnzahlBis, 1));
                if (NurStueckzahl(methode)) continue;
                // Modus Stueckzahl adds no size dimension, so such an axis varies at most its
                // count.
                switch (a.Modus)
                {
                    case FlottenAuslegungsmodus.Kapazitaet:
                        d.Add(new Dimension(i, Art.Kapazitaet, a.KapazitaetVonKWh, a.KapazitaetBisKWh, a.KapazitaetSchrittKWh));
                        break;
                    case FlottenAuslegungsmodus.Leistung:
                        d.Add(new Dimension(i, Art.Leistung, a.LeistungVonKw, a.LeistungBisKw, a.LeistungSchrittKw));
                        break;
                    case FlottenAuslegungsmodus.CRate:
                        d.Add(new Dimension(i, Art.CRate, a.CRateVon, a.CRateBis, a.CRateSchritt));
                        break;
                    case FlottenAuslegungsmodus.KapazitaetUndLeistung:
                        d.Add(new Dimension(i, Art.Kapazitaet, a.KapazitaetVonKWh, a.KapazitaetBisKWh, a.KapazitaetSchrittKWh));
                        d.Add(new Dimension(i, Art.Leistung, a.LeistungVonKw, a.LeistungBisKw, a.LeistungSchrittKw));
                        break;
                    case FlottenAuslegungsmodus.KapazitaetUndCRate:
                        d.Add(new Dimension(i, Art.Kapazitaet, a.KapazitaetVonKWh, a.KapazitaetBisKWh, a.KapazitaetSchrittKWh));
                        d.Add(new Dimension(i, Art.CRate, a.CRateVon, a.CRateBis, a.CRateSchritt));
                        break;
                }
            }
            return d;
        }

        /// <summary>Werte der ersten Runde: doppelte Schritte bei zwei Phasen, wachsende Schritte bei der Lückenprobe.</summary>
        private static List<double> ErsteRunde(Dimension d, FlottenSuchmethode methode)
        {
            // The two-phase method starts with double steps; the fine round later fills in the
            // skipped values.
            if (methode == FlottenSuchmethode.ZweiphasigGrobFein) return d.Werte(2);
            // Counts are visited at offsets 1, 2, 4, … from Von, e.g. 1 to 10 gives 1, 2, 4, 8 and
            // then 10 is appended; Von < Bis holds for every count dimension, so the list is never
            // empty.
            if (methode == FlottenSuchmethode.GanzzahligMitLueckenprobe && d.Art == Art.Anzahl)
            {
                var werte = new List<double>();
                for (double w = d.Von, s = 1; w <= d.Bis; w += s, s *= 2) werte.Add(w);
                if (werte[^1] < d.Bis) werte.Add(d.Bis);
                return werte;
            }
            // Every other case, including the sizes under the gap probe, uses the plain grid.
            return d.Werte(1);
        }

        /// <summary>Wie viele Kandidaten die erste Runde des eingestellten Suchraums hat und ob er gerechnet werden kann.</summary>
        public static FlottenKandidatenzahl Kandidatenzahl(FlottenStudieKonfiguration konfiguration)
        {
            // A null configuration is treated as an empty design.
            var auslegung = konfiguration?.Auslegung ?? new FlottenAuslegungEingang();
            var methode = auslegung.Suchmethode;
            // A cap of zero or below means no limit.
            int grenze = auslegung.MaximaleKandidaten > 0 ? auslegung.MaximaleKandidaten : int.MaxValue;
            var achsen = AktiveAchsen(konfiguration);
            // With no active axis nothing is varied: the run evaluates only the fleet as it
            // stands, so the space counts as valid and admissible.
            if (achsen.Count == 0)
                return new FlottenKandidatenzahl { Gueltig = true, Zulaessig = true, Grob = 0, Grenze = grenze, Befund = FlottenSuchbefund.KeineEinheit };
            if (achsen.Any(a => a.Vorlage == null))
                return new FlottenKandidatenzahl { Gueltig = false, Grenze = grenze, Befund = FlottenSuchbefund.KeineGeraete };
            var dimensionen = Dimensionen(achsen, methode);
            // A NaN or infinite range bound or step is reported as its own finding before the
            // range rules are checked.
            if (dimensionen.Any(d => !double.IsFinite(d.Von) || !double.IsFinite(d.Bis) || !double.IsFinite(d.Schritt)))
                return new FlottenKandidatenzahl { Gueltig = false, Grenze = grenze, Befund = FlottenSuchbefund.HilfsdateiKulturfehler };
            // Counts must be non-negative and ordered; sizes must start above zero, while a step
            // of zero is allowed because MinSchritt then derives one. Under count-only methods no
            // size is checked, since Dimensionen emits none.
            bool gueltig = achsen.All(a => a.AnzahlVon >= 0 && a.AnzahlBis >= a.AnzahlVon)
                && dimensionen.All(d => d.Art == Art.Anzahl || (d.Von > 0 && d.Bis >= d.Von && d.Schritt >= 0));
            var befund = FlottenSuchbefund.Ok;
            // Geräte aus der Gerätequelle wählt nur die Größensuche; die übrigen Verfahren rechnen mit der Vorlage.
            if (methode == FlottenSuchmethode.Groesse && FlottenGeraetewahl.Katalog != null && achsen.Any(a => FlottenGeraetewahl.Katalog(a.Quelle) is not { Count: > 0 }))
                befund = FlottenSuchbefund.KeineGeraeteVorhanden;
            // The device finding is kept even for an invalid space, so the caller learns both.
            if (!gueltig)
                return new FlottenKandidatenzahl { Gueltig = false, Grenze = grenze, Befund = befund };
            // Product of the first-round value counts, computed in double and capped at
            // long.MaxValue/2 against overflow; e.g. a gap-probed count 1..10 (5 values) times
            // capacity 100..200 step 25 (5 values) gives 25.
            long grob = 1;
            foreach (var d in dimensionen)
                grob = (long)Math.Min(long.MaxValue / 2, (double)grob * ErsteRunde(d, methode).Count);
            // Groesse also computes each catalog device per axis, so those runs are added to the
            // grid.
            if (methode == FlottenSuchmethode.Groesse) grob += achsen.Sum(a => FlottenGeraetewahl.Waehle(a).Count);
            // Hooke-Jeeves visits an unknown number of points and stops at the cap inside
            // Auslegen, so it is admissible whatever its grid count; Keine and Bewerten compute
            // exactly one point.
            bool ohneRaster = methode is FlottenSuchmethode.Keine or FlottenSuchmethode.Bewerten or FlottenSuchmethode.HookeJeeves;
            if (methode is FlottenSuchmethode.Keine or FlottenSuchmethode.Bewerten) grob = 1;
            return new FlottenKandidatenzahl
            {
                Gueltig = true,
                Zulaessig = ohneRaster || grob <= grenze,
                Grob = grob,
                Grenze = grenze,
                Befund = befund
            };
        }

        /// <summary>
        /// Sucht die wirtschaftlichste Flotte. Jeder Kandidat ersetzt die Einheiten der aktiven
        /// Achsen durch Stückzahl mal Vorlage mit den Größen des Kandidaten.
        /// </summary>
        public static FlottenAuslegungErgebnis Auslegen(FlottenStudieKonfiguration konfiguration,
            IReadOnlyList<FlottenProjektjahr> jahre, IReadOnlyList<FlottenPrognoseSnapshot> prognosen = null,
            CancellationToken abbruch = default)
        {
            // The configuration is required here, unlike in Kandidatenzahl.
            if (konfiguration == null) throw new ArgumentNullException(nameof(konfiguration));
            var uhr = Stopwatch.StartNew();
            var auslegung = konfiguration.Auslegung ?? new FlottenAuslegungEingang();
            var methode = auslegung.Suchmethode;
            int grenze = auslegung.MaximaleKandidaten > 0 ? auslegung.MaximaleKandidaten : int.MaxValue;
            var achsen = AktiveAchsen(konfiguration);
            // Keine and Bewerten vary nothing: the single evaluation below keeps the base fleet
            // unchanged.
            var dimensionen = methode is FlottenSuchmethode.Keine or FlottenSuchmethode.Bewerten
                ? new List<Dimension>() : Dimensionen(achsen, methode);
            var kandidaten = new List<FlottenKandidatZusammenfassung>();
            // Memo of computed points by key; kandidaten holds the same results in the order they
            // were first computed.
            var gerechnet = new Dictionary<string, FlottenKandidatZusammenfassung>();

            // Evaluates one point, prefixed by a device tag for Groesse runs so that device runs
            // never collide with grid points of equal values.
            FlottenKandidatZusammenfassung Bewerten(double[] punkt, FlottenKandidatPhase phase, List<FlottenAuslegungsAchse> mit = null, string geraet = "")
            {
                string schluessel = geraet + string.Join("|", punkt.Select(x => x.ToString("R", CultureInfo.InvariantCulture)));
                // A known point returns its earlier result even after the cap is reached, which
                // lets the fine round revisit coarse points freely.
                if (gerechnet.TryGetValue(schluessel, out var da)) return da;
                // Returns null once the cap of distinct points is reached; every caller stops its
                // loop on null.
                if (gerechnet.Count >= grenze) return null;
                // Cancellation is checked only before a new computation, not for cached points.
                abbruch.ThrowIfCancellationRequested();
                // IDs number the distinct candidates in computation order: K001, K002, ….
                var k = Kandidat(konfiguration, mit ?? achsen, dimensionen, punkt, jahre, prognosen,
                    string.Format(CultureInfo.InvariantCulture, "K{0:000}", gerechnet.Count + 1), phase);
                gerechnet[schluessel] = k;
                kandidaten.Add(k);
                return k;
            }

            // Without dimensions one empty point is computed, giving a single candidate.
            if (dimensionen.Count == 0)
                Bewerten(Array.Empty<double>(), FlottenKandidatPhase.Grob);
            else if (methode == FlottenSuchmethode.HookeJeeves)
                HookeJeeves(dimensionen, p => Bewerten(p, FlottenKandidatPhase.Grob));
            else
            {
                // The first-round values are kept because the fine round centres on them.
                var ersteRunde = dimensionen.Select(d => ErsteRunde(d, methode)).ToList();
                foreach (var punkt in Produkt(ersteRunde))
                    if (Bewerten(punkt, FlottenKandidatPhase.Grob) == null) break;
                // The fine round runs for the two-phase and gap-probe methods, and for any grid
                // method when Feinraster is set.
                bool fein = methode is FlottenSuchmethode.ZweiphasigGrobFein or FlottenSuchmethode.GanzzahligMitLueckenprobe
                    || auslegung.Feinraster;
                var bester = Bester(kandidaten);
                if (fein && bester != null)
                {
                    // Recovers the best candidate's coordinates by parsing its key; at this point
                    // only grid points exist, so no key carries a device prefix.
                    double[] mitte = Punkt(gerechnet, bester);
                    var feineWerte = new List<List<double>>();
                    for (int i = 0; i < dimensionen.Count; i++)
                    {
                        var d = dimensionen[i];
                        var grob = ersteRunde[i];
                        // Exact lookup works because first-round values and parsed keys are the
                        // same rounded doubles; a value not found (pos -1) widens the fine range
                        // to the whole dimension.
                        int pos = grob.IndexOf(mitte[i]);
                        double unten = pos > 0 ? grob[pos - 1] : d.Von;
                        // The fine range spans from the coarse neighbour below to the one above,
                        // e.g. two-phase coarse 0, 20, 40, 60 with base step 10 and best 40 gives
                        // 20, 30, 40, 50, 60, of which 20, 40, 60 are cached.
                        double oben = pos >= 0 && pos < grob.Count - 1 ? grob[pos + 1] : d.Bis;
                        // Two-phase already doubled the step, so the base step refines it; counts
                        // always step by 1 (gap probe counts 1, 2, 4, 8, 10 with best 4 gives
                        // 2..8); a plain grid with Feinraster halves its step.
                        double schritt = methode == FlottenSuchmethode.ZweiphasigGrobFein || d.Art == Art.Anzahl
                            ? d.MinSchritt : d.MinSchritt / 2;
                        feineWerte.Add(Raster(unten, oben, schritt));
                    }
                    foreach (var punkt in Produkt(feineWerte))
                        if (Bewerten(punkt, FlottenKandidatPhase.FeineRunde) == null) break;
                }
            }
            // Die Größensuche rechnet dazu jedes Gerät, das die Karte einer Achse aus ihrer Gerätequelle
            // nennt, in seiner eigenen Größe; die übrigen Achsen bleiben bei ihrer Vorlage.
            if (methode == FlottenSuchmethode.Groesse)
                for (int i = 0; i < achsen.Count; i++)
                {
                    var geraete = FlottenGeraetewahl.Waehle(achsen[i]);
                    for (int g = 0; g < geraete.Count; g++)
                    {
                        // A copy of the axis list with only axis i switched to the device, so the
                        // other axes stay at their template.
                        var mit = new List<FlottenAuslegungsAchse>(achsen) { [i] = MitGeraet(achsen[i], geraete[g].Geraet) };
                        // Capacity dimensions take the device capacity and the others its
                        // discharge power, so Kandidat builds the device in its own size.
                        var punkt = dimensionen.Select(d => d.Art == Art.Kapazitaet ? mit[d.Achse].Vorlage.KapazitaetKWh : mit[d.Achse].Vorlage.EntladeleistungKw).ToArray();
                        // A null result ends this axis; later axes still try, but only cached
                        // points can succeed after the cap.
                        if (Bewerten(punkt, FlottenKandidatPhase.Grob, mit, string.Format(CultureInfo.InvariantCulture, "G{0}.{1}|", i, g)) == null) break;
                    }
                }

            // The best is taken over grid and device runs together.
            var besterKandidat = Bester(kandidaten);
            // A best net present value of exactly zero also counts as the variant without storage.
            bool nullvariante = besterKandidat == null || besterKandidat.KapitalwertEuro <= 0;
            var kultur = CultureInfo.CurrentCulture;
            // Formatted in the current culture; the null case means no candidate was admissible
            // under the grid connection limits.
            string aussage = besterKandidat == null
                ? "Kein Kandidat hält die Grenzen des Netzanschlusses ein."
                : nullvariante
                    ? string.Format(kultur, "Ohne Speicher ist es am wirtschaftlichsten: der beste Kandidat {0} erreicht nur einen Kapitalwert von {1:N0} €.",
                        besterKandidat.KandidatId, besterKandidat.KapitalwertEuro)
                    : string.Format(kultur, "Am wirtschaftlichsten ist {0} mit {1:N0} kWh und {2:N0} kW: Kapitalwert {3:N0} €, Ersparnis {4:N0} € je Jahr.",
                        besterKandidat.KandidatId, besterKandidat.KapazitaetKWh, besterKandidat.EntladeleistungKw,
                        besterKandidat.KapitalwertEuro, besterKandidat.ErsparnisEuroJahr);
            return new FlottenAuslegungErgebnis
            {
                Kandidaten = kandidaten,
                BesterKandidat = besterKandidat,
                BesteKonfiguration = besterKandidat?.Konfiguration,
                NullvarianteGewonnen = nullvariante,
                Aussage = aussage,
                Rechendauer = uhr.Elapsed
            };
        }

        /// <summary>
        /// Only admissible candidates count; OrderByDescending is stable, so on equal value the
        /// earlier computed candidate wins.
        /// </summary>
        private static FlottenKandidatZusammenfassung Bester(IEnumerable<FlottenKandidatZusammenfassung> kandidaten) =>
            kandidaten.Where(k => k.Zulaessig).OrderByDescending(k => k.KapitalwertEuro).FirstOrDefault();

        /// <summary>
        /// Reverse lookup by reference of the candidate's key, split at '|' and parsed invariantly;
        /// only keys without a device prefix parse.
        /// </summary>
        private static double[] Punkt(Dictionary<string, FlottenKandidatZusammenfassung> gerechnet, FlottenKandidatZusammenfassung k) =>
            gerechnet.First(x => ReferenceEquals(x.Value, k)).Key.Split('|')
                .Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();

        /// <summary>
        /// Odometer over the value lists, the last dimension turning fastest, e.g. [1,2] and [5,6]
        /// give (1,5), (1,6), (2,5), (2,6); any empty list yields no point.
        /// </summary>
        private static IEnumerable<double[]> Produkt(List<List<double>> werte)
        {
            if (werte.Any(w => w.Count == 0)) yield break;
            var index = new int[werte.Count];
            while (true)
            {
                yield return index.Select((j, i) => werte[i][j]).ToArray();
                int k = werte.Count - 1;
                while (k >= 0 && ++index[k] == werte[k].Count) { index[k] = 0; k--; }
                if (k < 0) yield break;
            }
        }

        /// <summary>
        /// Mustersuche: Tastschritte je Größe um den Basispunkt, Musterschritt in die gefundene
        /// Richtung, Halbieren der Schritte, bis keiner mehr größer als die Achsenschrittweite ist.
        /// </summary>
        private static void HookeJeeves(List<Dimension> d, Func<double[], FlottenKandidatZusammenfassung> bewerten)
        {
            // A null result (cap reached) ranks lowest, an inadmissible one just above it but
            // below any admissible value.
            double Wert(FlottenKandidatZusammenfassung k) => k == null ? double.NegativeInfinity
                : k.Zulaessig ? k.KapitalwertEuro : double.MinValue / 2;
            // Clamps into the range and rounds counts to integers and sizes to 6 decimals, so
            // steps land on repeatable keys and the memo catches revisits.
            double[] Runden(double[] p) => p.Select((x, i) =>
            {
                double v = Math.Clamp(x, d[i].Von, d[i].Bis);
                return d[i].Art == Art.Anzahl ? Math.Round(v) : Math.Round(v, 6);
            }).ToArray();

            // Starts at the middle of every range, e.g. count 1..9 starts at 5.
            var basis = Runden(d.Select(x => (x.Von + x.Bis) / 2).ToArray());
            // Initial step is a quarter of the range but at least the base step, e.g. 8/4 = 2 for
            // count 1..9.
            var schritt = d.Select(x => Math.Max(x.MinSchritt, (x.Bis - x.Von) / 4)).ToArray();
            var b = bewerten(basis);
            // A null start means the cap was already reached; nothing more is computed.
            if (b == null) return;
            double fBasis = Wert(b);
            while (true)
            {
                var (neu, fNeu) = Tasten(basis, fBasis);
                if (fNeu > fBasis)
                {
                    // Pattern move: jump once more in the direction that improved, then explore there.
                    var muster = Runden(neu.Select((x, i) => 2 * x - basis[i]).ToArray());
                    // The base moves to the explored point even when the pattern point later turns
                    // out worse.
                    basis = neu; fBasis = fNeu;
                    var m = bewerten(muster);
                    if (m == null) return;
                    var (mNeu, fM) = Tasten(muster, Wert(m));
                    // The exploration around the pattern point replaces the base only when it
                    // beats the point just explored.
                    if (fM > fBasis) { basis = mNeu; fBasis = fM; }
                    continue;
                }
                // The search ends when exploration finds nothing and every step is already at its
                // base step.
                if (schritt.Select((s, i) => s <= d[i].MinSchritt + 1e-12).All(x => x)) return;
                for (int i = 0; i < schritt.Length; i++)
                    schritt[i] = Math.Max(d[i].MinSchritt, d[i].Art == Art.Anzahl ? Math.Floor(schritt[i] / 2) : schritt[i] / 2);
            }

            (double[], double) Tasten(double[] start, double fStart)
            {
                var p = (double[])start.Clone();
                double f = fStart;
                for (int i = 0; i < p.Length; i++)
                {
                    foreach (double richtung in new[] { 1d, -1d })
                    {
                        var q = (double[])p.Clone();
                        q[i] += richtung * schritt[i];
                        q = Runden(q);
                        // At a range edge clamping leaves the coordinate unchanged, so that
                        // direction is skipped without a computation.
                        if (q[i] == p[i]) continue;
                        var k = bewerten(q);
                        // On reaching the cap, the best point found so far is returned.
                        if (k == null) return (p, f);
                        if (Wert(k) > f) { p = q; f = Wert(k); break; }
                    }
                }
                return (p, f);
            }
        }

        /// <summary>Baut und rechnet die Flotte eines Punktes im Suchraum.</summary>
        private static FlottenKandidatZusammenfassung Kandidat(FlottenStudieKonfiguration basis, List<FlottenAuslegungsAchse> achsen,
            List<Dimension> dimensionen, double[] punkt, IReadOnlyList<FlottenProjektjahr> jahre,
            IReadOnlyList<FlottenPrognoseSnapshot> prognosen, string id, FlottenKandidatPhase phase)
        {
            var einheiten = new List<FlottenEinheit>();
            var stueck = new List<int>();
            bool variiert = dimensionen.Count > 0;
            // Units replaced by an axis are named by ErsetztEinheitId, else by the template's Id;
            // without dimensions nothing is replaced and the base fleet is computed as is.
            var ersetzt = variiert
                ? new HashSet<string>(achsen.Select(a => a.ErsetztEinheitId ?? a.Vorlage?.Id ?? ""), StringComparer.Ordinal)
                : new HashSet<string>();
            // Kept units are copied so that no candidate shares unit objects with the base
            // configuration or other candidates.
            einheiten.AddRange((basis.Einheiten ?? new List<FlottenEinheit>()).Where(e => !ersetzt.Contains(e.Id ?? "")).Select(Kopie));
            if (variiert)
            {
                for (int i = 0; i < achsen.Count; i++)
                {
                    var a = achsen[i];
                    var v = a.Vorlage;
                    // The point value of this axis's dimension of the given kind, else the
                    // fallback.
                    double Feld(Art art, double sonst)
                    {
                        int j = dimensionen.FindIndex(x => x.Achse == i && x.Art == art);
                        return j >= 0 ? punkt[j] : sonst;
                    }
                    // Without a count dimension the count is AnzahlVon but at least 1, except that
                    // a 0..0 range gives 0, which adds no unit but still records 0.
                    int n = (int)Math.Round(Feld(Art.Anzahl, FesteAnzahl(a)));
                    double cRateVorlage = v.KapazitaetKWh > 0 ? v.EntladeleistungKw / v.KapazitaetKWh : 0;
                    double kap = Feld(Art.Kapazitaet, v.KapazitaetKWh);
                    double leistung = Feld(Art.Leistung, double.NaN);
                    double cRate = Feld(Art.CRate, double.NaN);
                    // Power comes from a power dimension; else capacity times a C-rate dimension;
                    // else, in capacity mode, the template's C-rate, e.g. 100 kWh/50 kW scaled to
                    // 200 kWh gives 100 kW; else the template power.
                    if (double.IsNaN(leistung))
                        leistung = !double.IsNaN(cRate) ? kap * cRate
                            : a.Modus == FlottenAuslegungsmodus.Kapazitaet && v.KapazitaetKWh > 0 ? kap * cRateVorlage
                            : v.EntladeleistungKw;
                    // Charge power keeps the template's charge/discharge ratio, e.g. 40/50 = 0.8
                    // turns 100 kW discharge into 80 kW charge; the peak reserve scales with the
                    // capacity ratio.
                    double ladeVerhaeltnis = v.EntladeleistungKw > 0 ? v.LadeleistungKw / v.EntladeleistungKw : 1;
                    double faktor = v.KapazitaetKWh > 0 ? kap / v.KapazitaetKWh : 1;
                    stueck.Add(n);
                    for (int s = 1; s <= n; s++)
                    {
                        var e = Kopie(v);
                        // A single unit keeps the template Id; several get the suffixes #1 to #n.
                        e.Id = n == 1 ? v.Id : v.Id + "#" + s;
                        e.KapazitaetKWh = kap;
                        e.EntladeleistungKw = leistung;
                        e.LadeleistungKw = leistung * ladeVerhaeltnis;
                        e.PeakReserveKWh = v.PeakReserveKWh * faktor;
                        einheiten.Add(e);
                    }
                }
            }
            // Tariff, economics and design inputs are shared with the base configuration; only the
            // options are replaced below.
            var konfiguration = new FlottenStudieKonfiguration
            {
                Einheiten = einheiten,
                Optionen = basis.Optionen ?? new FlottenSimulationOptionen(),
                Tarif = basis.Tarif ?? new FlottenTarif(),
                Wirtschaftlichkeit = basis.Wirtschaftlichkeit ?? new FlottenWirtschaftlichkeitEingang(),
                Auslegung = basis.Auslegung ?? new FlottenAuslegungEingang()
            };

            // The candidate is run under the current operating goal and every goal under study;
            // the goal with the highest net present value counts.
            var ziele = new List<FlottenBetriebsziel> { konfiguration.Optionen.Betriebsziel };
            ziele.AddRange((konfiguration.Auslegung.Betriebsziele ?? new List<FlottenBetriebsziel>()).Where(z => !ziele.Contains(z)));
            FlottenStudienErgebnis besteStudie = null;
            // The comparison is strict, so on a tie the earlier goal, the current one first, is
            // kept.
            FlottenBetriebsziel bestesZiel = ziele[0];
            foreach (var ziel in ziele)
            {
                // Each goal run gets its own options object but shares the unit list of this
                // candidate.
                var lauf = new FlottenStudieKonfiguration
                {
                    Einheiten = einheiten,
                    Optionen = MitZiel(konfiguration.Optionen, ziel),
                    Tarif = konfiguration.Tarif,
                    Wirtschaftlichkeit = konfiguration.Wirtschaftlichkeit,
                    Auslegung = konfiguration.Auslegung
                };
                var studie = FlottenWirtschaftlichkeit.Rechnen(lauf, jahre, prognosen);
                if (besteStudie == null || Besser(studie, besteStudie)) { besteStudie = studie; bestesZiel = ziel; }
            }
            // The stored configuration carries the winning goal, so BesteKonfiguration reproduces
            // the best run.
            konfiguration.Optionen = MitZiel(konfiguration.Optionen, bestesZiel);
            return new FlottenKandidatZusammenfassung
            {
                KandidatId = id,
                Phase = phase,
                Einheiten = einheiten,
                Stueckzahlen = stueck,
                KapazitaetKWh = einheiten.Sum(e => e.KapazitaetKWh),
                EntladeleistungKw = einheiten.Sum(e => e.EntladeleistungKw),
                ErsparnisEuroJahr = besteStudie.ErsparnisEuroJahr,
                KapitalwertEuro = besteStudie.KapitalwertEuro,
                Zulaessig = besteStudie.Variante.Zulaessig,
                Arbeitslos = besteStudie.Variante.Diagnose.Arbeitslos,
                Betriebsziel = bestesZiel,
                Konfiguration = konfiguration
            };

            static int FesteAnzahl(FlottenAuslegungsAchse a) => Math.Max(a.AnzahlVon, a.AnzahlVon == 0 && a.AnzahlBis == 0 ? 0 : 1);
        }

        /// <summary>
        /// Die Achse mit einem Gerät der Gerätequelle: die Vorlage mit Name, Anlage, Größe, Wirkungsgraden und
        /// Hilfsverbrauch des Geräts; hat es eigene Kosten, gelten sie, sonst die der Vorlage.
        /// </summary>
        private static FlottenAuslegungsAchse MitGeraet(FlottenAuslegungsAchse a, FlottenEinheit g)
        {
            // The template is copied so that the device values never change the axis's own
            // template.
            var v = Kopie(a.Vorlage);
            (v.Name, v.AnlageId, v.KapazitaetKWh, v.LadeleistungKw, v.EntladeleistungKw) = (g.Name, g.AnlageId, g.KapazitaetKWh, g.LadeleistungKw, g.EntladeleistungKw);
            (v.Ladewirkungsgrad, v.Entladewirkungsgrad, v.HilfsverbrauchKw) = (g.Ladewirkungsgrad, g.Entladewirkungsgrad, g.HilfsverbrauchKw);
            // Only investment and throughput costs come from the device; running, replacement and
            // residual values stay those of the template.
            if (g.EigeneKosten)
                (v.EigeneKosten, v.InvestitionEuro, v.InvestitionEuroProKWh, v.InvestitionEuroProKw, v.DurchsatzkostenEuroProKWhEntladung)
                    = (true, g.InvestitionEuro, g.InvestitionEuroProKWh, g.InvestitionEuroProKw, g.DurchsatzkostenEuroProKWhEntladung);
            // The new axis carries no size ranges; Kandidat uses it only through its template,
            // replaced unit and count range.
            return new FlottenAuslegungsAchse { Aktiv = true, ErsetztEinheitId = a.ErsetztEinheitId, Modus = a.Modus, AnzahlVon = a.AnzahlVon, AnzahlBis = a.AnzahlBis, Vorlage = v };
        }

        /// <summary>
        /// Admissibility decides first; among equals the higher net present value wins.
        /// </summary>
        private static bool Besser(FlottenStudienErgebnis a, FlottenStudienErgebnis b) =>
            a.Variante.Zulaessig != b.Variante.Zulaessig ? a.Variante.Zulaessig : a.KapitalwertEuro > b.KapitalwertEuro;

        /// <summary>
        /// A fresh options object per goal, with its own list of end-energy targets, so the runs
        /// never share mutable options.
        /// </summary>
        private static FlottenSimulationOptionen MitZiel(FlottenSimulationOptionen o, FlottenBetriebsziel ziel) => new FlottenSimulationOptionen
        {
            Betriebsziel = ziel, Verteilung = o.Verteilung, NetzbezugGrenzeKw = o.NetzbezugGrenzeKw,
            NetzeinspeisungGrenzeKw = o.NetzeinspeisungGrenzeKw, NetzladungErlaubt = o.NetzladungErlaubt,
            BatterieexportErlaubt = o.BatterieexportErlaubt, WirtschaftlicherPeakZielwertKw = o.WirtschaftlicherPeakZielwertKw,
            PeakZielAdaptiv = o.PeakZielAdaptiv, ArbitrageLadepreisSchwelle = o.ArbitrageLadepreisSchwelle,
            ArbitrageEntladepreisSchwelle = o.ArbitrageEntladepreisSchwelle, PrognoseArt = o.PrognoseArt,
            ErzeugerPrioritaet = o.ErzeugerPrioritaet, PlanungshorizontIntervalle = o.PlanungshorizontIntervalle,
            NeuplanungAlleIntervalle = o.NeuplanungAlleIntervalle, Endbedingung = o.Endbedingung,
            EndenergieZielKWh = new List<double>(o.EndenergieZielKWh ?? new List<double>()),
            EnergieAusgleichEuroProKWh = o.EnergieAusgleichEuroProKWh, PrognoseFallbackErlaubt = o.PrognoseFallbackErlaubt
        };

        /// <summary>
        /// Builds a new unit from the source's values, with a new list of new rainflow points, so
        /// that changing the copy leaves the source intact.
        /// </summary>
        internal static FlottenEinheit Kopie(FlottenEinheit q) => new FlottenEinheit
        {
            Id = q.Id, Name = q.Name, AnlageId = q.AnlageId, EigeneKosten = q.EigeneKosten,
            KapazitaetKWh = q.KapazitaetKWh, LadeleistungKw = q.LadeleistungKw, EntladeleistungKw = q.EntladeleistungKw,
            Ladewirkungsgrad = q.Ladewirkungsgrad, Entladewirkungsgrad = q.Entladewirkungsgrad,
            SocMin = q.SocMin, SocMax = q.SocMax, SocStart = q.SocStart, PeakReserveKWh = q.PeakReserveKWh,
            HilfsverbrauchKw = q.HilfsverbrauchKw, GrenzverschleissEuroProKWhEntladung = q.GrenzverschleissEuroProKWhEntladung,
            InvestitionEuro = q.InvestitionEuro, InvestitionEuroProKWh = q.InvestitionEuroProKWh, InvestitionEuroProKw = q.InvestitionEuroProKw,
            JaehrlicheFixeOpexEuro = q.JaehrlicheFixeOpexEuro, JaehrlicheOpexEuroProKWhKapazitaet = q.JaehrlicheOpexEuroProKWhKapazitaet,
            JaehrlicheOpexEuroProKw = q.JaehrlicheOpexEuroProKw, DurchsatzkostenEuroProKWhEntladung = q.DurchsatzkostenEuroProKWhEntladung,
            ErsatzkostenEuro = q.ErsatzkostenEuro, ErsatzintervallJahre = q.ErsatzintervallJahre, RestwertEuro = q.RestwertEuro,
            RainflowKurve = (q.RainflowKurve ?? new List<FlottenRainflowPunkt>())
                .Select(x => new FlottenRainflowPunkt { Entladetiefe = x.Entladetiefe, ZyklenBisEol = x.ZyklenBisEol }).ToList()
        };
    }

    /// <summary>Wählt zu einer Auslegungsachse passende Geräte aus der Gerätequelle.</summary>
    public static class FlottenGeraetewahl
    {
        /// <summary>
        /// Die Geräte je Quelle (Projektanlagen oder Stammdaten). Der Dienst der Speicherauslegung
        /// setzt sie; ohne Quelle gibt es keine Geräte.
        /// </summary>
        public static Func<FlottenKandidatenquelle, IReadOnlyList<FlottenEinheit>> Katalog { get; set; }

        /// <summary>So viele nächstgelegene Geräte werden genannt, wenn keines im Bereich liegt.</summary>
        public const int Naechste = 3;

        /// <summary>
        /// Die Geräte, deren Kapazität im Bereich der Achse liegt; liegt keines darin, die nächsten.
        /// Ohne Bereich gilt die Kapazität der Vorlage.
        /// </summary>
        public static IReadOnlyList<FlottenGeraetekandidat> Waehle(FlottenAuslegungsAchse achse)
        {
            // Without a catalog delegate there are no devices and the result is empty.
            var geraete = Katalog?.Invoke(achse.Quelle) ?? Array.Empty<FlottenEinheit>();
            double von = achse.KapazitaetVonKWh, bis = achse.KapazitaetBisKWh;
            // A reversed, NaN or non-positive range collapses to the template capacity, so only
            // devices of exactly that size are hits.
            if (!(bis >= von) || bis <= 0) von = bis = achse.Vorlage?.KapazitaetKWh ?? 0;
            var liste = geraete.Where(g => g != null).Select(g =>
            {
                double k = g.KapazitaetKWh;
                // Signed deviation in percent from the nearer bound, e.g. range 100..200 kWh: 250
                // kWh gives +25, 80 kWh gives -20; a zero bound gives 0, which counts as a hit.
                double abweichung = k < von ? (von > 0 ? (k - von) / von * 100 : 0)
                    : k > bis ? (bis > 0 ? (k - bis) / bis * 100 : 0) : 0;
                // A missing, zero or NaN efficiency marks the device neutral, and its copy is
                // computed at efficiency 1.
                bool neutral = !(g.Ladewirkungsgrad > 0) || !(g.Entladewirkungsgrad > 0);
                var geraet = FlottenOptimierer.Kopie(g);
                if (neutral) { geraet.Ladewirkungsgrad = 1; geraet.Entladewirkungsgrad = 1; }
                return new FlottenGeraetekandidat { Geraet = geraet, Abweichung = abweichung, NeutraleKennwerte = neutral };
            }).OrderBy(x => Math.Abs(x.Abweichung)).ThenBy(x => x.KapazitaetKWh).ToList();
            var treffer = liste.Where(x => x.Treffer).ToList();
            // All hits inside the range, else at most the three nearest devices.
            return treffer.Count > 0 ? treffer : liste.Take(Naechste).ToList();
        }

        /// <summary>Die Abweichung in Prozent mit Vorzeichen, z. B. „+12,5“; im Bereich „0“.</summary>
        public static string Abweichungstext(double abweichung, CultureInfo kultur) =>
            abweichung.ToString("+0.#;-0.#;0", kultur);
    }
}
