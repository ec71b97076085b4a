using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// K&#xE4;lteanlage als Bilanzmodell: der K&#xE4;ltebedarf wird Stunde f&#xFC;r Stunde auf die Posten
    /// (K&#xE4;ltemaschine, W&#xE4;rmepumpe im K&#xFC;hlbetrieb, freie K&#xFC;hlung, Speicher, Kopplung, Sorption,
    /// dezentral, ungedeckt) verteilt; dazu kommen die Stromanteile und die Nennleistung der Erzeuger.
    /// </summary>
    public sealed class Kaelteanlagebilanz
    {
        // Die Posten der Bilanz.
        public const string KAELTEMASCHINE = "KAELTEMASCHINE";
        public const string WP_KUEHLBETRIEB = "WP_KUEHLBETRIEB";

        /// <summary>Die freie K&#xFC;hlung aller Erzeuger zusammen.</summary>
        public const string FREIE_KUEHLUNG = "FREIE_KUEHLUNG";
        public const string SPEICHER = "SPEICHER";
        public const string KOPPLUNG = "KOPPLUNG";
        public const string SORPTION = "SORPTION";
        public const string DEZENTRAL = "DEZENTRAL";
        public const string UNGEDECKT = "UNGEDECKT";

        /// <summary>Reihenfolge der Posten; einzeln aus <see cref="Reihe"/>.</summary>
        public static readonly IReadOnlyList<string> POSTEN = new[]
        {
            KAELTEMASCHINE, WP_KUEHLBETRIEB, FREIE_KUEHLUNG,
            SPEICHER, KOPPLUNG, SORPTION, DEZENTRAL, UNGEDECKT
        };

        /// <summary>
        /// Every post has exactly this many hours. Longer sources are cut off when added, and hours
        /// missing from a shorter series read as 0.
        /// </summary>
        private const int STUNDEN = 8760;

        /// <summary>Ein Ger&#xE4;teposten, der einen Bilanzposten nach Ger&#xE4;ten zerlegt.</summary>
        public sealed class Geraetereihe
        {
            /// <summary>Der Bilanzposten, den das Ger&#xE4;t deckt.</summary>
            public string Schluessel = "";

            /// <summary>Die Bezeichnung des Ger&#xE4;ts.</summary>
            public string Bezeichner = "";

            /// <summary>Je Stunde in kWh; die Ger&#xE4;tereihen eines Postens ergeben zusammen den Posten.</summary>
            public double[] Kwh = new double[0];

            /// <summary>
            /// <c>true</c>: die Reihe stammt aus einem Pufferspeicher.
            /// </summary>
            public bool Quellspeicher;
        }

        public bool MitKaeltemaschine { get; private set; }
        public bool MitWaermepumpe { get; private set; }
        public bool MitDezentral { get; private set; }

        /// <summary>Strom der Verdichter in kWh, ohne Hilfs- und Taktstrom.</summary>
        public double VerdichterstromKwh { get; private set; }

        /// <summary>Hilfsstrom aller Erzeuger in kWh.</summary>
        public double HilfsstromKwh { get; private set; }

        /// <summary>Taktstrom aller Erzeuger in kWh.</summary>
        public double TaktstromKwh { get; private set; }

        /// <summary>Summe der Nennleistungen aller Erzeuger in kW.</summary>
        public double NennleistungKw { get; private set; }

        private readonly Dictionary<string, double[]> _posten = new Dictionary<string, double[]>();
        private readonly List<Geraetereihe> _jeGeraet = new List<Geraetereihe>();

        /// <summary>
        /// Die Ger&#xE4;tereihen eines Postens; leer, wo der Posten nicht nach Ger&#xE4;ten zerlegt ist.
        /// </summary>
        public IReadOnlyList<Geraetereihe> JeGeraet(string posten)
            => _jeGeraet.FindAll(g => string.Equals(g.Schluessel, posten, StringComparison.Ordinal));

        /// <summary>Die Stundenreihe eines Postens in kWh; leer bei unbekanntem Posten.</summary>
        public double[] Reihe(string posten)
            => _posten.TryGetValue(posten ?? "", out var reihe) ? reihe : new double[0];

        /// <summary>Jahressumme eines Postens in kWh.</summary>
        public double SummeKwh(string posten) => Summe(Reihe(posten));

        /// <summary>K&#xE4;ltebedarf je Stunde in kWh.</summary>
        public double[] BedarfKwh { get; private set; } = new double[0];

        /// <summary>
        /// Je Erzeuger der Kaskade die an ihm gedeckte K&#xE4;lte in kWh, Jahressumme.
        /// </summary>
        public double[] DeckungJeErzeugerKwh { get; private set; } = new double[0];

        /// <summary>
        /// Je Erzeuger und Stunde der Teil der Deckung ohne freie K&#xFC;hlung in kWh.
        /// </summary>
        public double[][] DirektJeErzeugerKwh { get; private set; } = new double[0][];

        /// <summary>
        /// Bilanz aus dem Lauf; <c>null</c>, wenn keine K&#xE4;lte gerechnet wird.
        /// <paramref name="kopplung"/> liefert den gekoppelten Posten, wo der Lauf keine eigene Reihe
        /// daf&#xFC;r hat; <paramref name="kaeltequellen"/> sind die Pufferspeicher, deren aufgenommene K&#xE4;lte
        /// dem gekoppelten Posten je Ger&#xE4;t zugeht.
        /// </summary>
        public static Kaelteanlagebilanz AusLauf(
            SimulationKaeltebedarf k,
            IReadOnlyList<Kopplungsvorstufe> kopplung = null,
            IReadOnlyList<SimulationPufferspeicher> kaeltequellen = null)
        {
            // No balance at all when the run computes no cooling; callers must handle null.
            if (!Kaeltenachweis.RechnetKaelte(k))
                return null;

            // The demand is copied, so later changes to the run's array do not reach the balance.
            var b = new Kaelteanlagebilanz
            {
                BedarfKwh = Kopie(k.Kaeltebedarf),
                MitDezentral = k.MitDezentral
            };
            // Every post exists with zeros before anything is added, so Reihe never returns an
            // empty series for a known post.
            foreach (string posten in POSTEN)
                b._posten[posten] = new double[STUNDEN];

            // The run's own coupled series takes precedence. The per-stage list fills KOPPLUNG
            // only when that series is missing, so nothing is counted twice.
            if (k.Kaeltebedarf_Kopplung != null)
                Addieren(b._posten[KOPPLUNG], k.Kaeltebedarf_Kopplung);
            else if (kopplung != null)
                foreach (var v in kopplung)
                    Addieren(b._posten[KOPPLUNG], v != null ? v.Kaelte_stuendlich : null);

            Addieren(b._posten[SORPTION], k.Kaeltebedarf_Sorption);

            if (k.MitDezentral)
                Addieren(b._posten[DEZENTRAL], k.Kaeltebedarf_Dezentral);

            // Must come after KOPPLUNG and SORPTION are filled, because the device series are
            // checked against those posts.
            b.GekoppeltJeGeraetMitschreiben(k, kopplung, kaeltequellen);

            var kaskade = k.Kaskade;
            // Without generators everything goes to UNGEDECKT. The per-generator arrays stay
            // empty, and the power and rating totals stay 0.
            if (kaskade == null || kaskade.Erzeuger.Count == 0)
            {
                // Keine Anlage konfiguriert: alles unter &#x201E;Ungedeckt&#x201C;.
                Addieren(b._posten[UNGEDECKT], k.MitDezentral || k.Kaeltebedarf_Sorption != null
                    ? k.BedarfDerKaskade()
                    : k.Kaeltebedarf);
                return b;
            }

            var maschine = b._posten[KAELTEMASCHINE];
            var wpKuehl = b._posten[WP_KUEHLBETRIEB];
            var frei = b._posten[FREIE_KUEHLUNG];

            var jeErzeuger = LadungJeErzeuger(kaskade);
            double[] frac = new double[kaskade.Erzeuger.Count];
            b.DeckungJeErzeugerKwh = new double[kaskade.Erzeuger.Count];
            b.DirektJeErzeugerKwh = new double[kaskade.Erzeuger.Count][];
            for (int e = 0; e < kaskade.Erzeuger.Count; e++)
                b.DirektJeErzeugerKwh[e] = new double[STUNDEN];
            for (int h = 0; h < STUNDEN; h++)
            {
                double eigener = 0.0;
                foreach (Kaelteerzeuger e in kaskade.Erzeuger)
                    eigener += Wert(e.Kaelte_stuendlich, h);

                double ladung = Wert(kaskade.Speicherladung_stuendlich, h);
                // This is the share of the hour's generator output left after storage charging.
                // Example: 100 kWh output with 30 kWh charging gives 0.7. It is 0 when charging
                // exceeds output or nothing is produced.
                double fracRest = eigener > 0.0 ? Math.Max(0.0, eigener - ladung) / eigener : 0.0;

                // When the per-generator charging adds up to the hour's charging, each generator
                // loses only its own charge. Otherwise all generators are scaled by the common
                // share. Example: 50 kWh delivered with 20 kWh charged gives 0.6.
                bool zugeschrieben = LadungDerStundeZugeschrieben(jeErzeuger, h, ladung);
                for (int e = 0; e < kaskade.Erzeuger.Count; e++)
                {
                    double liefert = Wert(kaskade.Erzeuger[e].Kaelte_stuendlich, h);
                    frac[e] = !zugeschrieben ? fracRest
                            : liefert > 0.0 ? Math.Max(0.0, liefert - jeErzeuger[e][h]) / liefert
                            : 0.0;
                }

                for (int e = 0; e < kaskade.Erzeuger.Count; e++)
                {
                    var er = kaskade.Erzeuger[e];
                    double geleistet = Wert(er.Kaelte_stuendlich, h) * frac[e];
                    b.DeckungJeErzeugerKwh[e] += geleistet;

                    // Free cooling is scaled by the same share and capped at the delivered amount,
                    // so the direct part is never negative.
                    double frei1 = Math.Min(geleistet, Wert(er.KaelteFrei_stuendlich, h) * frac[e]);
                    frei[h] += frei1;
                    // A generator with a machine counts as a chiller; every other generator counts
                    // as a heat pump in cooling mode.
                    if (er.Maschine != null)
                        maschine[h] += geleistet - frei1;
                    else
                        wpKuehl[h] += geleistet - frei1;
                    b.DirektJeErzeugerKwh[e][h] = geleistet - frei1;
                }
            }

            // Storage discharge and the uncovered rest come whole from the cascade and are not
            // split by generator.
            Addieren(b._posten[SPEICHER], kaskade.Speicherentladung_stuendlich);
            Addieren(b._posten[UNGEDECKT], kaskade.Rest_stuendlich);

            foreach (var e in kaskade.Erzeuger)
            {
                if (e.Maschine != null) b.MitKaeltemaschine = true;
                else b.MitWaermepumpe = true;
                b.HilfsstromKwh += e.HilfsstromGesamtKwh;
                b.TaktstromKwh += e.TaktstromKwh;
                // Compressor power is clamped at 0 when auxiliary and cycling power exceed the
                // total.
                b.VerdichterstromKwh += Math.Max(0.0, e.StromGesamtKwh - e.HilfsstromGesamtKwh - e.TaktstromKwh);
                b.NennleistungKw += Nennleistung(e);
            }

            return b;
        }

        /// <summary>
        /// Schreibt die Ger&#xE4;tereihen der Posten Kopplung und Sorption mit, wo sie den jeweiligen
        /// Posten Stunde f&#xFC;r Stunde ergeben.
        /// </summary>
        private void GekoppeltJeGeraetMitschreiben(
            SimulationKaeltebedarf k,
            IReadOnlyList<Kopplungsvorstufe> kopplung,
            IReadOnlyList<SimulationPufferspeicher> kaeltequellen)
        {
            var geraete = new System.Collections.Generic.List<Geraetereihe>();
            if (kopplung != null)
                foreach (var v in kopplung)
                {
                    // The negated test skips series whose sum is zero, negative or NaN.
                    if (v == null || v.Kaelte_stuendlich == null || !(Summe(v.Kaelte_stuendlich) > 0.0))
                        continue;
                    geraete.Add(new Geraetereihe
                    {
                        Schluessel = KOPPLUNG,
                        Bezeichner = v.Bezeichner ?? "",
                        Kwh = Kopie(v.Kaelte_stuendlich)
                    });
                }

            // Die von einem Pufferspeicher aufgenommene K&#xE4;lte geh&#xF6;rt als eigene Ger&#xE4;tereihe zum Posten KOPPLUNG.
            if (k.Kaeltebedarf_Kopplung != null && kaeltequellen != null)
                foreach (var s in kaeltequellen)
                {
                    // Stores with no received cold, or with a sum that is zero, negative or NaN,
                    // add no series.
                    if (s == null || s.KaelteAufgenommen == null || !(Summe(s.KaelteAufgenommen) > 0.0))
                        continue;
                    geraete.Add(new Geraetereihe
                    {
                        Schluessel = KOPPLUNG,
                        Bezeichner = s.BezeichnerAnzeige() ?? "",
                        Quellspeicher = true,
                        Kwh = Kopie(s.KaelteAufgenommen)
                    });
                }

            // The breakdown is all or nothing. If the series do not add up to the post hour by
            // hour, none are kept and JeGeraet returns an empty list for the post.
            if (ZerlegungSchliesst(geraete, _posten[KOPPLUNG]))
                _jeGeraet.AddRange(geraete);

            var sorption = new System.Collections.Generic.List<Geraetereihe>();
            if (k.Kaeltebedarf_Sorption != null && k.Sorptionsvorstufen != null)
                foreach (var v in k.Sorptionsvorstufen)
                {
                    if (v == null) continue;
                    var reihe = new double[STUNDEN];
                    for (int h = 0; h < STUNDEN; h++)
                    {
                        double bedarf = Wert(v.KaelteRaum, h) + Wert(v.KaelteProzess, h);
                        // Hours with negative or NaN demand stay 0 in the device series.
                        if (bedarf > 0.0) reihe[h] = bedarf;
                    }
                    if (!(Summe(reihe) > 0.0)) continue;
                    sorption.Add(new Geraetereihe { Schluessel = SORPTION, Bezeichner = v.Bezeichner ?? "", Kwh = reihe });
                }

            // The same all-or-nothing rule applies to sorption.
            if (ZerlegungSchliesst(sorption, _posten[SORPTION]))
                _jeGeraet.AddRange(sorption);
        }

        /// <summary>
        /// Die Ger&#xE4;tereihen ergeben Stunde f&#xFC;r Stunde den Posten, bis auf Rundungsfehler.
        /// </summary>
        internal static bool ZerlegungSchliesst(IReadOnlyList<Geraetereihe> geraete, double[] posten)
        {
            // An empty list never closes, so a post without devices gets no breakdown even when
            // the post is zero.
            if (geraete == null || geraete.Count == 0 || posten == null)
                return false;
            // Only the post's hours are checked; device hours beyond its length are ignored.
            for (int h = 0; h < posten.Length; h++)
            {
                double summe = 0.0;
                foreach (var r in geraete)
                    summe += Wert(r.Kwh, h);
                // The tolerance is relative. Example: a 1000 kWh hour allows about 1e-6 kWh
                // difference. The negated test fails on NaN.
                if (!(Math.Abs(summe - posten[h]) <= 1e-9 * (1.0 + Math.Abs(posten[h]))))
                    return false;
            }
            return true;
        }

        private static double Summe(double[] r)
        {
            double summe = 0.0;
            foreach (double v in r)
                summe += v;
            return summe;
        }

        /// <summary>
        /// Die Speicherladung je Erzeuger und Stunde aus den Lieferposten der Kaskade; <c>null</c>,
        /// wo kein Lieferposten einem Erzeuger zugeordnet ist.
        /// </summary>
        private static double[][] LadungJeErzeuger(Kaeltekaskade kaskade)
        {
            // This stays null when no delivery entry charges the cold buffer from a generator in
            // the cascade. Null then marks every hour as not attributed.
            double[][] je = null;
            foreach (var p in kaskade.Lieferung.Posten)
            {
                var s = p.Schluessel;
                // Sink and source kind are matched ordinally and case-sensitively.
                if (!string.Equals(s.Senke, "PufferKaelte", StringComparison.Ordinal) ||
                    !string.Equals(s.Quellart, "Anlage", StringComparison.Ordinal))
                    continue;
                int i = kaskade.Erzeuger.FindIndex(e => e.AnlagenID == s.IdAnlage);
                if (i < 0)
                    continue;
                if (je == null)
                {
                    je = new double[kaskade.Erzeuger.Count][];
                    for (int a = 0; a < je.Length; a++)
                        je[a] = new double[STUNDEN];
                }
                // The entry's hourly series must have at least 8760 values. Several entries for
                // one generator add up.
                for (int h = 0; h < STUNDEN; h++)
                    je[i][h] += p.Stuendlich[h];
            }
            return je;
        }

        /// <summary>
        /// Die Ladung je Erzeuger ergibt in dieser Stunde die Speicherladung.
        /// </summary>
        private static bool LadungDerStundeZugeschrieben(double[][] jeErzeuger, int h, double ladung)
        {
            // Hours without positive charging fall back to the common share.
            if (jeErzeuger == null || !(ladung > 0.0))
                return false;
            double summe = 0.0;
            foreach (var r in jeErzeuger)
                summe += r[h];
            return Math.Abs(summe - ladung) <= 1e-9 * (1.0 + ladung);
        }

        /// <summary>Nennleistung in kW: bei einer Maschine die Nennleistung mal Anzahl, sonst der h&#xF6;chste Wert der Kennlinie.</summary>
        public static double Nennleistung(Kaelteerzeuger e)
        {
            if (e == null)
                return 0.0;
            if (e.Maschine != null)
                return Math.Max(0.0, e.Maschine.NennleistungKw) * Math.Max(1, e.Maschine.Anzahl);
            var kennlinie = e.Kennlinie;
            if (kennlinie == null || !kennlinie.Rechenbar)
                return 0.0;
            double spitze = 0.0;
            // The rating is the peak cooling output over the curve's temperatures. Non-finite
            // values are ignored, and the result is 0 when no output is positive.
            foreach (double t in kennlinie.Temperaturen)
            {
                double leistung = kennlinie.Auswerten(t, false).Pkuehl;
                if (double.IsFinite(leistung) && leistung > spitze)
                    spitze = leistung;
            }
            return spitze;
        }

        private static double Wert(double[] reihe, int h)
            => reihe != null && h < reihe.Length ? reihe[h] : 0.0;

        private static void Addieren(double[] ziel, double[] quelle)
        {
            if (quelle == null)
                return;
            // Only the overlapping hours are added; a null source changes nothing.
            int n = Math.Min(ziel.Length, quelle.Length);
            for (int h = 0; h < n; h++)
                ziel[h] += quelle[h];
        }

        /// <summary>
        /// Null becomes an empty array, so readers never see null.
        /// </summary>
        private static double[] Kopie(double[] r) => r != null ? (double[])r.Clone() : new double[0];
    }
}
