/*
 * Builds the energy-flow balance for a Sankey diagram, with nodes and flows in MWh, from a
 * simulation result model. The public Aus overloads create an EnergieflussBilanz. When a result
 * exists they hand it to the private Bau class. Bau's Fuehren runs a fixed sequence: bus nodes
 * first, then sources and converters, cold producers, the heat, cold and electricity sink sides,
 * the optional allocation view, the balancing of buses, converters and storages against "not
 * assigned" nodes, bundling of small nodes, and last the shares and tooltip texts. All steps share
 * Bau's node dictionary and flow list, and Zu/Ab re-sum that list on every call. Each derived
 * loss, ambient share or remainder therefore depends on which flows earlier steps have already
 * added.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Energiefluss-Sankey des eigenen QHE-Masterplans einer Anzeigevariante (vgl. specs/PELVERO_ENERGIEFLUSS_SANKEY_PLAN.md).
    /// Nur QHE-Masterpläne, Mastergleichung 15.14 und 15.15 (Abstimmung 2026-07-08): Knoten je Anlage, Traeger, Pufferspeicher und
    /// Verbrauchsdeckung, Bus Strom, Wärme: einzige Ausnahme über Kopplung verfügbar gemachte Wärme, Bus Kälte;
    /// freie Kühlung auch je Kältemaschine als Herkunft der von ihr erzeugten Kälte; Kaltspeicher im Kältebus;
    /// elektrische Kältemaschinen im Strombus; die Deckung entkoppelt und dezentral erzeugter Wärme im Pufferspeicher gilt auch für
    /// stromgeführte BHKW/BZKW
    /// (Planaufruf 2026-07-02), Wärmedefekte aus dem Bundle unter „Nicht zugeordnet“,
    /// Anteile aus den gerundeten QHE-Mengen. Der BHKW-Leistungswert ist ein Planwert: Stromüberschuss wird aus
    /// dem zugeordneten Stromfluss (inkl. Speicherladung aus BHKW-Strom), nicht aus dem Soll abgeleitet.
    /// Ist BHKW-Strom ohne Einspeisungswert verfügbar, wird die adressierte BHKW-Einspeisung verwendet und erst
    /// ihr Rest als Eigenverbrauchsabweichung bilanziert.
    /// </summary>
    public static class Energiefluss
    {
        // Reihenfolge-Semantik 2026-07-08: Quellen, Wandler, Strom, Wandler, Busse, Speicher, Senken
        public const int SPALTE_QUELLEN = 0;
        /// <summary>
        /// Column numbers give the horizontal order from sources (0) to sinks (6); Abschliessen
        /// sorts nodes by this column first and by Rang second.
        /// </summary>
        public const int SPALTE_WANDLER_I = 1;
        public const int SPALTE_STROM = 2;
        public const int SPALTE_WANDLER_II = 3;
        public const int SPALTE_BUSSE = 4;
        public const int SPALTE_SPEICHER = 5;
        public const int SPALTE_SENKEN = 6;

        /// <summary>0,05 MWh. Bilanzierung darunter.</summary>
        public const double TOLERANZ_ABSOLUT_MWH = 0.05;
        /// <summary>
        /// Combined with the absolute value in Toleranz: an inflow of 40 MWh gives max(0.05, 0.2) =
        /// 0.2 MWh, while 4 MWh gives max(0.05, 0.02) = 0.05 MWh.
        /// </summary>
        public const double TOLERANZ_RELATIV = 0.005;

        /// <summary>Beträge darunter werden nicht gezeichnet.</summary>
        public const double MINDEST_MWH = 0.0005;
        /// <summary>1 % des Bezugs.</summary>
        public const double BUENDEL_ANTEIL = 0.01;
        public const int BUENDEL_AB_ANZAHL = 3;
        /// <summary>
        /// Used in Speicher: the fill level gets its own band only if it is at least 1 % of the
        /// charge. With 20 MWh charged, 0.15 MWh stays below 0.2 and is added to the loss band.
        /// </summary>
        public const double FUELLSTAND_EIGENES_BAND_ANTEIL = 0.01;

        // Knoten-Id-Trägerzeichen: strukturelle Knoten, Traeger:<CarrierId|0>, Kompaktpräfixe.
        public const string NETZBEZUG = "netzbezug";
        public const string PHOTOVOLTAIK = "photovoltaik";
        /// <summary>
        /// Prefix ids are completed with a carrier id, a lowercased fuel name or "0", as built in
        /// Bau.Traeger.
        /// </summary>
        public const string TRAEGER = "traeger:";
        public const string UMWELTWAERME = "umweltwaerme";
        public const string UMWELTKAELTE = "umweltkaelte";
        public const string KONDENSATION = "kondensation";
        public const string SOLARTHERMIE = "solarthermie";
        public const string KUEHLSTROM_EIGEN = "kuehlstrom_eigen";
        public const string UNGEDECKT = "ungedeckt";
        public const string NICHT_ZUGEORDNET_QUELLE = "nicht_zugeordnet_quelle";
        public const string BHKW = "bhkw";
        public const string HEIZKESSEL = "heizkessel";
        public const string STROM = "strom";
        public const string WP_HEIZEN = "wp_heizen";
        public const string HEIZSTAB = "heizstab";
        public const string ELEKTROKESSEL = "elektrokessel";
        public const string WP_KUEHLEN = "wp_kuehlen";
        /// <summary>
        /// Completed with the 1-based position of the chiller in the result list, so ids follow
        /// list order and not any chiller identifier.
        /// </summary>
        public const string KAELTEMASCHINE = "kaeltemaschine:";
        public const string FREIE_KUEHLUNG = "freie_kuehlung";
        /// <summary>
        /// Completed with the 1-based position in the decentral cooling list, in the same way as
        /// chillers.
        /// </summary>
        public const string SPLIT = "split:";
        public const string WAERME = "waerme";
        public const string KAELTE = "kaelte";
        /// <summary>
        /// Completed with the storage id, a colon and the plant id, so the same storage id under
        /// two plants gives two nodes.
        /// </summary>
        public const string PUFFER = "puffer:";
        public const string KAELTESPEICHER = "kaeltespeicher:";
        public const string STROMSPEICHER = "stromspeicher:";
        public const string HEIZUNG = "heizung";
        public const string WARMWASSER = "warmwasser";
        public const string PROZESSWAERME = "prozesswaerme";
        public const string KUEHLUNG = "kuehlung";
        public const string STROMBEDARF = "strombedarf";
        public const string EINSPEISUNG_PV = "einspeisung_pv";
        public const string EINSPEISUNG_BHKW = "einspeisung_bhkw";
        public const string NICHT_ZUGEORDNET = "nicht_zugeordnet";
        /// <summary>
        /// Prefixed to the id of the node whose loss it carries, e.g. "verlust:bhkw"; Buendeln
        /// relies on this pattern to redirect loss nodes of bundled nodes.
        /// </summary>
        public const string VERLUST = "verlust:";
        public const string FUELLSTAND = "fuellstand:";
        /// <summary>
        /// Completed with a group name to form the id of the node that replaces bundled small
        /// nodes.
        /// </summary>
        public const string WEITERE = "weitere:";
        public const string STANDBY = "standby:";
        public const string ABREGELUNG_PV = "abregelung_pv";
        public const string SPEICHERVERLUST = "speicherverlust:";
        public const string KOPPLUNG_QUELLE = "kopplung_quelle";
        public const string KOPPLUNG_UEBERSCHUSS = "kopplung_ueberschuss:";
        public const string SORPTION_RUECKKUEHLUNG = "sorption_rueckkuehlung:";

        /// <summary>
        /// Group names set on nodes; only nodes carrying one of these take part in Buendeln.
        /// </summary>
        internal const string GRUPPE_TRAEGER = "traeger";
        internal const string GRUPPE_SPLIT = "split";
        internal const string GRUPPE_PUFFER = "puffer";

        /// <summary>
        /// Compared case-insensitively with the trimmed module fuel in Kessel; matching modules are
        /// drawn as electric boiler, not as fuel boiler.
        /// </summary>
        private const string BRENNSTOFF_STROM = "Strom";

        /// <summary>Bilanzierung nur für Nachweise bis max(0,05 MWh, 0,5 % des Zuflusses).</summary>
        public static double Toleranz(double zuflussMwh) => Math.Max(TOLERANZ_ABSOLUT_MWH, TOLERANZ_RELATIV * Math.Abs(zuflussMwh));

        /// <summary>Masterpläne erfassen kWh; der Fluss rechnet in MWh.</summary>
        public static double AusKwh(double kWh) => Energieeinheit.MWh.AusKWh(kWh);

        // ------------------------------------------------------------------
        // Anzeige-Texte und Formatierung
        // ------------------------------------------------------------------

        internal static string T(string schluessel, bool englisch)
        {
            // Looks up the resource key in en-US or the invariant culture. Any exception or a
            // missing entry returns the key itself, so a missing text shows the key and never
            // null.
            string text = null;
            try
            {
                text = MyResource.Resource.ResourceManager.GetString(schluessel, englisch ? CultureInfo.GetCultureInfo("en-US") : CultureInfo.InvariantCulture);
            }
            catch { text = null; }
            return text ?? schluessel;
        }

        /// <summary>
        /// German output uses de-DE, so numbers get a decimal comma and a dot as thousands
        /// separator.
        /// </summary>
        internal static CultureInfo Kultur(bool englisch) => CultureInfo.GetCultureInfo(englisch ? "en-US" : "de-DE");

        /// <summary>
        /// Two decimals below 10 MWh, one above: 3.456 becomes "3,46" and 1234.44 becomes "1.234,4"
        /// in German.
        /// </summary>
        internal static string Zahl(double mwh, CultureInfo k) =>
            mwh.ToString(Math.Abs(mwh) < 10 ? "N2" : "N1", k);

        /// <summary>
        /// One decimal below 1 %, none above: 0.37 gives "0,4" and 42.4 gives "42".
        /// </summary>
        internal static string Prozent(double p, CultureInfo k) => p.ToString(Math.Abs(p) < 1 ? "N1" : "N0", k);

        /// <summary>
        /// Any origin other than Abgeleitet or Direkt gets the text for balanced (bilanziert)
        /// amounts.
        /// </summary>
        internal static string HerkunftText(EnergieflussHerkunft h, bool englisch) => T(h == EnergieflussHerkunft.Abgeleitet ? "EF_HERKUNFT_ABGELEITET" : h == EnergieflussHerkunft.Direkt ? "EF_HERKUNFT_DIREKT" : "EF_HERKUNFT_BILANZIERT", englisch);

        /// <summary>Variantenname als Versionsname; Projektname und Id folgen.</summary>
        public static string Versionsname(VariantenDaten v)
        {
            // Falls back from the variant name to the project name, then to the project id as an
            // invariant number; a null variant yields an empty string.
            if (v == null) return "";
            if (!string.IsNullOrWhiteSpace(v.Variantenname)) return v.Variantenname.Trim();
            if (!string.IsNullOrWhiteSpace(v.Projektname)) return v.Projektname.Trim();
            return v.IdProjekt.ToString(CultureInfo.InvariantCulture);
        }

        // ------------------------------------------------------------------
        // Bilanzaufbau
        // ------------------------------------------------------------------

        public static EnergieflussBilanz Aus(VariantenDaten v, bool englisch, string version = null, EnergieflussDarstellung darstellung = EnergieflussDarstellung.Kette)
        {
            // Only a null version triggers the fallback; an explicitly passed empty string is
            // kept.
            var ver = version ?? Versionsname(v);
            // A null variant passes a null result, so the second overload reports "not simulated"
            // with project id 0.
            return Aus(v?.Ergebnis, v?.EnergiekostenJeTraeger, englisch, ver, v?.IdProjekt ?? 0, darstellung);
        }

        public static EnergieflussBilanz Aus(ErgebnisModel e, IReadOnlyList<EnergieTraegerNachweis> traeger, bool englisch, string version, int idProjekt = 0, EnergieflussDarstellung darstellung = EnergieflussDarstellung.Kette)
        {
            // Any display value other than Zuordnung is normalised to Kette, so only these two
            // views reach Bau.
            var b = new EnergieflussBilanz
            {
                IdProjekt = idProjekt,
                Version = version ?? "",
                Englisch = englisch,
                Simuliert = e != null,
                Darstellung = darstellung == EnergieflussDarstellung.Zuordnung ? EnergieflussDarstellung.Zuordnung : EnergieflussDarstellung.Kette,
            };
            // Without a result the balance stays without nodes and flows, marked as not simulated,
            // with the formatted reason as its only content.
            if (e == null)
            {
                b.Grund = string.Format(Kultur(englisch), T("EF_NICHT_SIMULIERT", englisch), b.Version);
                return b;
            }
            // Bau writes the nodes and flows into b in Abschliessen; the instance is used once and
            // then dropped.
            new Bau(b, e, traeger, englisch).Fuehren();
            // The reason text is set only when the balance reports Leer after building, in
            // addition to any notes added during balancing.
            if (b.Leer) b.Grund = string.Format(Kultur(englisch), T("EF_LEER", englisch), b.Version);
            return b;
        }

        /// <summary>Baut Knoten und Flüsse einer Bilanz auf; Rang = Grundrang · 1000 + laufende Folge.</summary>
        private sealed class Bau
        {
            private readonly EnergieflussBilanz _m;
            private readonly ErgebnisModel _e;
            private readonly IReadOnlyList<EnergieTraegerNachweis> _traeger;
            private readonly bool _en;
            private readonly CultureInfo _k;
            /// <summary>
            /// Keyed by node id. K returns an existing entry unchanged, so the first call for an id
            /// fixes its name, column and rank.
            /// </summary>
            private readonly Dictionary<string, EnergieflussKnoten> _knoten = new Dictionary<string, EnergieflussKnoten>();
            /// <summary>
            /// May hold several flows between the same two nodes until Buendeln merges equal edges;
            /// Zu, Ab and Hat all scan this list.
            /// </summary>
            private readonly List<EnergieflussFluss> _fluesse = new List<EnergieflussFluss>();
            /// <summary>
            /// Share of each heat buffer's non-channel discharge credited to the heat pump.
            /// QuellentnahmenAufrechnen fills it and Waermeseite reads it, so the heat pump step
            /// must run before Waermeseite.
            /// </summary>
            private readonly Dictionary<ErgebnisPufferspeicherModel, double> _quellentnahme = new Dictionary<ErgebnisPufferspeicherModel, double>();
            /// <summary>
            /// Running counter added to the base rank, so every node gets a distinct rank. For
            /// example, the third node created with base 13 gets 13002.
            /// </summary>
            private int _folge;
            /// <summary>
            /// Stays 0 without a CHP result; BilanzStrom then skips both CHP branches.
            /// </summary>
            private double _bhkwStromMwh;
            /// <summary>
            /// Null means the result gave no CHP feed-in value, which selects the fallback branch
            /// in BilanzStrom.
            /// </summary>
            private double? _bhkwEinspeisungMwh;
            /// <summary>Zuordnung: Wärmebezug vor dem Entfernen des Wärmebusses; Nenner der Bündelschwelle.</summary>
            private double _waermeBezugMwh = double.NaN;
            /// <summary>
            /// True for the allocation view, where WaermeZuordnen replaces the heat bus and buffers
            /// with direct producer-to-sink flows.
            /// </summary>
            private readonly bool _zuordnung;

            // Klassen: die tragenden Geschwister einer Phase bilden ihr eigenes Band.
            private const int R_NETZ = 1, R_PV = 2, R_TRAEGER = 3;
            private const int R_UMWELT_W = 4, R_UMWELT_K = 5, R_KOND = 6, R_SOLAR = 7, R_KSTROM = 8;
            private const int R_UNGEDECKT = 9, R_NZ_QUELLE = 10;
            // Wandler: innerhalb der Phase Quellen davor, Senken Deckung dahinter, dazwischen Kette.
            private const int R_BHKW = 11, R_KESSEL = 12;
            // Busse: zusätzlicher Zufluss Quellen, Strom zentral, dann sachlogische Senken.
            private const int R_STROM = 13, R_WP = 14, R_HEIZSTAB = 15, R_EKESSEL = 16, R_WPK = 17, R_KM = 18, R_FREI = 19, R_SPLIT = 20;
            private const int R_WAERME = 21, R_KAELTE = 22;
            // Speicher: Puffer neben Wärmebus, Kaltspeicher neben Kältebus, Stromspeicher nach dem Strombus.
            private const int R_PUFFER = 23, R_KSPEICHER = 24, R_SSPEICHER = 25;
            private const int R_HEIZUNG = 26, R_WW = 27, R_PROZESS = 28, R_KUEHLUNG = 29;
            private const int R_STROMBEDARF = 30, R_EINSP_PV = 31, R_EINSP_BHKW = 32, R_NZ = 33;

            public Bau(EnergieflussBilanz m, ErgebnisModel e, IReadOnlyList<EnergieTraegerNachweis> traeger, bool englisch)
            {
                _m = m; _e = e; _traeger = traeger; _en = englisch;
                // Culture used for every formatted number and tooltip in this build.
                _k = Kultur(englisch);
                _zuordnung = m.Darstellung == EnergieflussDarstellung.Zuordnung;
            }

            private string T(string s) => Energiefluss.T(s, _en);

            /// <summary>
            /// Rang packs the base rank times 1000 plus the creation counter, so Rang / 1000
            /// recovers the base rank, as Zuordnen and Buendeln use it. Converters, buses and
            /// storages are flagged as checked and are balanced at the end of Fuehren.
            /// </summary>
            private EnergieflussKnoten K(string id, string name, string kurz, EnergieflussKnotenart art, int spalte, int grundrang, string gruppe = null, bool bedarf = false)
            {
                if (_knoten.TryGetValue(id, out var vorhanden)) return vorhanden;
                var k = new EnergieflussKnoten
                {
                    Id = id, Name = name, Kurzname = kurz, Art = art, Spalte = spalte,
                    Rang = grundrang * 1000 + _folge++,
                    // Busse, Wandler und Speicher werden bilanziert.
                    Geprueft = art == EnergieflussKnotenart.Wandler || art == EnergieflussKnotenart.Bus || art == EnergieflussKnotenart.Speicher,
                    Gruppe = gruppe,
                    IstBedarf = bedarf,
                };
                _knoten[id] = k;
                return k;
            }

            /// <summary>
            /// Resolves both resource keys to display texts and never sets a group.
            /// </summary>
            private EnergieflussKnoten KR(string id, string schluesselName, string schluesselKurz, EnergieflussKnotenart art, int spalte, int grundrang, bool bedarf = false) =>
                K(id, T(schluesselName), T(schluesselKurz), art, spalte, grundrang, bedarf: bedarf);

            private void F(string von, string nach, double mwh, EnergieflussForm form, EnergieflussHerkunft herkunft = EnergieflussHerkunft.Direkt, string formel = "")
            {
                // Drops flows below MINDEST_MWH, negative amounts, NaN (the comparison is false)
                // and infinities. A derived difference that comes out negative therefore leaves no
                // flow at all.
                if (!(mwh >= MINDEST_MWH) || double.IsInfinity(mwh)) return;
                // A null formula is stored as an empty string so later IsNullOrEmpty checks and
                // string joins work.
                _fluesse.Add(new EnergieflussFluss { Von = von, Nach = nach, Mwh = mwh, Form = form, Herkunft = herkunft, Formel = formel ?? "" });
            }

            /// <summary>
            /// Sums are recomputed from the current flow list on each call, so they reflect only
            /// flows added so far.
            /// </summary>
            private double Zu(string id) => _fluesse.Where(f => f.Nach == id).Sum(f => f.Mwh);
            private double Ab(string id) => _fluesse.Where(f => f.Von == id).Sum(f => f.Mwh);
            /// <summary>
            /// A node counts as used only if a flow touches it; unused nodes are dropped in
            /// Abschliessen and ignored by Buendeln.
            /// </summary>
            private bool Hat(string id) => _fluesse.Any(f => f.Von == id || f.Nach == id);

            public void Fuehren()
            {
                var eb = _e.Energiebedarf;
                // True only if a heat pump result exists and its cooling production reaches
                // MINDEST_MWH; a null production fails the pattern match.
                var kuehlenWp = _e.Waermepumpe?.Kaelteproduktion_WP is double kw && kw >= MINDEST_MWH;

                // Kopplungsmengen der Wärmepumpenmodule; die Quellart gilt nur, wenn sie einheitlich ist.
                var kopplungWaerme = 0d;
                // Coupling amounts are summed over all heat pump modules; surplus values are
                // clamped at zero before summing.
                double kopplungKaelte = 0, kopplungStrom = 0, kopplungUeberschuss = 0, kopplungWaermeUeberschuss = 0;
                // Collects the source kinds of modules that report a cold surplus; the kind is
                // shown only when exactly one recognised kind occurs.
                var quellarten = new HashSet<string>(StringComparer.Ordinal);
                var quellartUneinheitlich = false;
                // A null module list gives an empty loop, leaving all coupling sums at zero.
                foreach (var mod in _e.Waermepumpe?.Module ?? new List<ErgebnisWaermepumpeModulModel>())
                    if (mod != null)
                    {
                        kopplungWaerme += mod.Kopplung_Waerme_MWh ?? 0;
                        kopplungKaelte += mod.Kopplung_Kaelte_MWh ?? 0;
                        kopplungStrom += mod.KopplungStromGesamtMwh;
                        kopplungUeberschuss += Math.Max(0, mod.Kopplung_Ueberschuss_Kaelte_MWh ?? 0);
                        // Only modules with a positive cold surplus add a kind. An unrecognised
                        // kind marks the set as mixed, and then the generic source label is used.
                        if ((mod.Kopplung_Ueberschuss_Kaelte_MWh ?? 0) > 0)
                            if (KaelteWaermeKopplungErgebnisSchema.IstQuellart(mod.Kopplung_Quellart)) quellarten.Add(mod.Kopplung_Quellart);
                            else quellartUneinheitlich = true;
                        kopplungWaermeUeberschuss += Math.Max(0, mod.Kopplung_Ueberschuss_Waerme_MWh ?? 0);
                    }
                // The heat pump heating node is created when either its own heat production or the
                // summed coupling heat reaches MINDEST_MWH.
                var kuehlenMitWaerme = _e.Waermepumpe != null && (_e.Waermepumpe.Waermeproduktion_WP >= MINDEST_MWH || kopplungWaerme >= MINDEST_MWH);

                // The three bus nodes are created first so they exist in the dictionary for every
                // later step; they are kept only if flows reach them.
                KR(STROM, "EF_KN_STROM", "EF_KK_STROM", EnergieflussKnotenart.Bus, SPALTE_STROM, R_STROM);
                KR(WAERME, "EF_KN_WAERME", "EF_KK_WAERME", EnergieflussKnotenart.Bus, SPALTE_BUSSE, R_WAERME);
                KR(KAELTE, "EF_KN_KAELTE", "EF_KK_KAELTE", EnergieflussKnotenart.Bus, SPALTE_BUSSE, R_KAELTE);

                // --- Netz und PV ---
                if (eb != null)
                {
                    KR(NETZBEZUG, "EF_KN_NETZBEZUG", "EF_KK_NETZBEZUG", EnergieflussKnotenart.Quelle, SPALTE_QUELLEN, R_NETZ);
                    // Grid purchase is taken from the residual electricity demand of the demand
                    // model.
                    F(NETZBEZUG, STROM, eb.Stromrestbedarf, EnergieflussForm.Strom);
                }
                if (_e.Photovoltaik != null)
                {
                    KR(PHOTOVOLTAIK, "EF_KN_PHOTOVOLTAIK", "EF_KK_PHOTOVOLTAIK", EnergieflussKnotenart.Quelle, SPALTE_QUELLEN, R_PV);
                    // Curtailment is clamped between 0 and the PV production. A value of 120
                    // against 100 produced becomes 100, so the PV-to-bus flow is 0 and is dropped.
                    var abregelung = Math.Max(0, Math.Min(_e.Photovoltaik.AbregelungMwh ?? 0, _e.Photovoltaik.Stromproduktion));
                    if (abregelung >= MINDEST_MWH)
                    {
                        KR(ABREGELUNG_PV, "EF_KN_ABREGELUNG", "EF_KK_ABREGELUNG", EnergieflussKnotenart.Verlust, SPALTE_QUELLEN, R_PV);
                        F(PHOTOVOLTAIK, ABREGELUNG_PV, abregelung, EnergieflussForm.Verlust);
                    }
                    F(PHOTOVOLTAIK, STROM, _e.Photovoltaik.Stromproduktion - abregelung, EnergieflussForm.Strom);
                }

                // --- BHKW ---
                if (_e.BHKW != null)
                {
                    KR(BHKW, "EF_KN_BHKW", "EF_KK_BHKW", EnergieflussKnotenart.Wandler, SPALTE_WANDLER_I, R_BHKW);
                    // One fuel flow per module with relevant consumption; modules with the same
                    // carrier share one carrier node.
                    foreach (var mod in _e.BHKW.Module ?? new List<ErgebnisBHKWModulModel>())
                        if (mod != null && mod.Verbrauch >= MINDEST_MWH)
                            F(Traeger(mod.CarrierId, mod.Brennstoff), BHKW, mod.Verbrauch, EnergieflussForm.Brennstoff);
                    // Production and feed-in are stored for BilanzStrom, which runs after all sink
                    // sides.
                    _bhkwStromMwh = _e.BHKW.Stromproduktion;
                    _bhkwEinspeisungMwh = _e.BHKW.StromeinspeisungMwh;
                    F(BHKW, STROM, _e.BHKW.Stromproduktion, EnergieflussForm.Strom);
                    F(BHKW, WAERME, _e.BHKW.Waermeproduktion, EnergieflussForm.Waerme);
                    // The loss is fuel in minus power and heat out: 100 MWh fuel, 35 power and 55
                    // heat leave 10 MWh loss.
                    VerlustWandler(BHKW, SPALTE_WANDLER_I, R_BHKW);
                }
                if (_e.Heizkessel != null) Kessel(_e.Heizkessel);

                // --- Wärmepumpe ---
                if (_e.Waermepumpe != null)
                {
                    var wp = _e.Waermepumpe;
                    if (kuehlenMitWaerme)
                    {
                        // The node is named as heating-only part when the heat pump also cools,
                        // otherwise as the whole heat pump.
                        KR(WP_HEIZEN, kuehlenWp ? "EF_KN_WP_HEIZEN" : "EF_KN_WAERMEPUMPE", kuehlenWp ? "EF_KK_WP_HEIZEN" : "EF_KK_WAERMEPUMPE", EnergieflussKnotenart.Wandler, SPALTE_WANDLER_II, R_WP);
                        // Input power includes the coupling power of all modules. The heat flow
                        // below subtracts the buffer source withdrawal, and
                        // QuellentnahmenAufrechnen fills _quellentnahme as a side effect.
                        F(STROM, WP_HEIZEN, wp.Stromverbrauch_WP + kopplungStrom, EnergieflussForm.Strom);
                        // QHE-Masterplan bis 2026-07-08: die an den Pufferspeicher entkoppelte Wärme ist nicht Quelle der
                        // hydraulischen Weiche; die Kopplungswärme wird als verfügbare Quelle im Wärmewandler geführt.
                        F(WP_HEIZEN, WAERME, wp.Waermeproduktion_WP - QuellentnahmenAufrechnen(wp.Waermeproduktion_WP) + kopplungWaerme, EnergieflussForm.Waerme);
                        // Cold delivered by coupling goes straight into the cold bus.
                        if (kopplungKaelte > 0) F(WP_HEIZEN, KAELTE, kopplungKaelte, EnergieflussForm.Kaelte);
                        // The summed cold surplus becomes the coupling source and the summed heat
                        // surplus a loss node. The source kind is passed only if it is uniform.
                        KopplungUmwelt(WP_HEIZEN, kopplungUeberschuss, kopplungWaermeUeberschuss, SPALTE_WANDLER_II, R_WP,
                            "EF_FORMEL_KOPPLUNG_UEBERSCHUSS_WP", !quellartUneinheitlich && quellarten.Count == 1 ? quellarten.First() : null);
                        // Runs after all in- and outflows of the node exist: with 30 MWh power in
                        // and 100 MWh heat out, 70 MWh becomes ambient heat.
                        Umweltanteil(WP_HEIZEN, UMWELTWAERME, SPALTE_WANDLER_II, R_WP, waerme: true);
                    }
                    // The heating rod converts power one-to-one into heat, so no loss node arises
                    // for it.
                    if (wp.Stromverbrauch_Heizstab >= MINDEST_MWH)
                    {
                        KR(HEIZSTAB, "EF_KN_HEIZSTAB", "EF_KK_HEIZSTAB", EnergieflussKnotenart.Wandler, SPALTE_WANDLER_II, R_HEIZSTAB);
                        F(STROM, HEIZSTAB, wp.Stromverbrauch_Heizstab, EnergieflussForm.Strom);
                        F(HEIZSTAB, WAERME, wp.Stromverbrauch_Heizstab, EnergieflussForm.Waerme);
                    }
                }

                // --- Solarthermie ---
                if (_e.Solarthermie != null)
                {
                    // The node is kept to attach the solar surplus text; the surplus itself is
                    // shown only as text, not as a flow.
                    var st = KR(SOLARTHERMIE, "EF_KN_SOLARTHERMIE", "EF_KK_SOLARTHERMIE", EnergieflussKnotenart.Quelle, SPALTE_QUELLEN, R_SOLAR);
                    F(SOLARTHERMIE, WAERME, _e.Solarthermie.Waermeproduktion, EnergieflussForm.Waerme);
                    if (_e.Solarthermie.Ueberschuss >= MINDEST_MWH)
                        st.Zusatz = string.Format(_k, T("EF_ZEIGER_SOLARUEBERSCHUSS"), Zahl(_e.Solarthermie.Ueberschuss, _k));
                }

                // Cold producers are added before the sink sides so the cold bus already has its
                // inflows when Kaelteseite derives the direct share.
                Kaelteerzeuger(kuehlenWp);

                // The order matters: Waermeseite reads _quellentnahme from the heat pump step,
                // WaermeZuordnen needs the finished heat side, and BilanzStrom needs the storage
                // and feed-in flows of Stromseite.
                Waermeseite(eb);
                Kaelteseite(eb);
                Stromseite(eb);
                if (_zuordnung) WaermeZuordnen(eb);

                // Stromüberschuss kann das adressierte BHKW-Einspeisungsfeld auffüllen; erst der Rest ist Abweichung.
                BilanzStrom();

                // Wärme und Kälte: offener Austausch benachbart, Differenz als Nicht zuordenbar, siehe specs Regeln 1-3.
                Bilanz(WAERME);
                // In the allocation view the heat bus has no flows left, so Bilanz(WAERME) returns
                // early and only cold is balanced here.
                Bilanz(KAELTE);
                // ToList takes a snapshot because Bilanz can add nodes, and changing the
                // dictionary while enumerating its values would throw. Only checked converters and
                // storages are balanced.
                foreach (var k in _knoten.Values.Where(k => k.Geprueft && k.Art != EnergieflussKnotenart.Bus).ToList()) Bilanz(k.Id);

                // Bundling rewrites node ids in flows, so it must run before Abschliessen computes
                // totals and texts.
                Buendeln();
                Abschliessen();
            }

            // ---------------- Quellen und Wandler ----------------

            private string Traeger(int carrierId, string brennstoff)
            {
                string id, name;
                // Der Lauf schreibt den Brennstoff als Nummer seiner Art; der Knoten trägt ihren Namen.
                if (int.TryParse(brennstoff, NumberStyles.Integer, CultureInfo.InvariantCulture, out int art) && art > 0)
                    brennstoff = Simulationsbilder.BrennstoffName(Simulationsbildsprache.Bericht(_en), art);
                // With a positive carrier id the node id uses the id. The name comes from the
                // first carrier entry with a non-blank name, else the fuel, else a generic label.
                if (carrierId > 0)
                {
                    id = TRAEGER + carrierId.ToString(CultureInfo.InvariantCulture);
                    var t = _traeger?.FirstOrDefault(x => x != null && x.CarrierId == carrierId && !string.IsNullOrWhiteSpace(x.Traeger));
                    name = t?.Traeger.Trim() ?? (!string.IsNullOrWhiteSpace(brennstoff) ? brennstoff.Trim() : T("EF_KN_BRENNSTOFF"));
                }
                else
                {
                    var b = string.IsNullOrWhiteSpace(brennstoff) ? "" : brennstoff.Trim();
                    // Without a carrier id the lowercased fuel forms the id, so "Erdgas" and
                    // "erdgas" share a node; a blank fuel gives "traeger:0".
                    id = TRAEGER + (b.Length == 0 ? "0" : b.ToLowerInvariant());
                    name = b.Length == 0 ? T("EF_KN_BRENNSTOFF") : b;
                }
                // K keeps an existing node, so the name from the first call for an id wins.
                K(id, name, name, EnergieflussKnotenart.Quelle, SPALTE_QUELLEN, R_TRAEGER, gruppe: GRUPPE_TRAEGER);
                return id;
            }

            /// <summary>Verlust eines Wandlers: Zufluss abzüglich Abstrom, ohne den Mengentext des Verlustknotens.</summary>
            private void VerlustWandler(string id, int spalte, int rang)
            {
                // Meant to be called after all flows of the converter exist. A negative or tiny
                // difference creates no loss node.
                var v = Zu(id) - Ab(id);
                if (v < MINDEST_MWH) return;
                var vid = VERLUST + id;
                KR(vid, "EF_KN_VERLUST", "EF_KK_VERLUST", EnergieflussKnotenart.Verlust, spalte, rang);
                F(id, vid, v, EnergieflussForm.Verlust, EnergieflussHerkunft.Abgeleitet, T("EF_FORMEL_VERLUST"));
            }

            /// <summary>Umweltanteil am Wandler (QHE-Vorgabe): ergibt der Überschuss einen Anteil, wird er als
            /// Umweltquelle geführt, sonst als Verlust.</summary>
            private void Umweltanteil(string id, string quelle, int spalte, int rang, bool waerme)
            {
                // Positive when the node puts out more than it takes in; that surplus is drawn as
                // ambient input instead of a loss.
                var u = Ab(id) - Zu(id);
                if (u >= MINDEST_MWH)
                {
                    var k = waerme
                        ? KR(UMWELTWAERME, "EF_KN_UMWELTWAERME", "EF_KK_UMWELTWAERME", EnergieflussKnotenart.Quelle, SPALTE_QUELLEN, R_UMWELT_W)
                        : KR(UMWELTKAELTE, "EF_KN_UMWELTKAELTE", "EF_KK_UMWELTKAELTE", EnergieflussKnotenart.Quelle, SPALTE_QUELLEN, R_UMWELT_K);
                    k.Zusatz = T("EF_ZEIGER_UMWELT");
                    F(quelle, id, u, EnergieflussForm.Umwelt, EnergieflussHerkunft.Abgeleitet, T(waerme ? "EF_FORMEL_UMWELT_WAERME" : "EF_FORMEL_UMWELT_KAELTE"));
                }
                else VerlustWandler(id, spalte, rang);
            }

            /// <summary>Kopplung: die Quelle der Weiche wird als Umweltquelle des Wandlers geführt, benannt nach
            /// ihrer Quellart; der ungenutzte Überschuss als Verlust.</summary>
            private void KopplungUmwelt(string id, double quelleMwh, double ueberschussMwh, int spalte, int rang, string formelUeberschuss, string quellart = null)
            {
                if (quelleMwh >= MINDEST_MWH)
                {
                    // Only the exact kind "AUSSENLUFT" selects the outside-air label; any other
                    // single kind uses the heat-source label, and null the generic one.
                    var umgebung = quellart == "AUSSENLUFT";
                    var k = KR(KOPPLUNG_QUELLE,
                        quellart == null ? "EF_KN_KOPPLUNG_QUELLE" : umgebung ? "EF_KN_KOPPLUNG_AUSSENLUFT" : "EF_KN_KOPPLUNG_WAERMEQUELLE", quellart == null ? "EF_KK_KOPPLUNG_QUELLE" : umgebung ? "EF_KK_KOPPLUNG_AUSSENLUFT" : "EF_KK_KOPPLUNG_WAERMEQUELLE",
                        EnergieflussKnotenart.Quelle, SPALTE_QUELLEN, R_UMWELT_W);
                    // All callers share the single coupling source node, so its tooltip text is
                    // set again on each call with the same value.
                    k.Zusatz = T("EF_ZEIGER_KOPPLUNG_QUELLE");
                    F(KOPPLUNG_QUELLE, id, quelleMwh, EnergieflussForm.Umwelt, EnergieflussHerkunft.Direkt, T("EF_FORMEL_KOPPLUNG_QUELLE"));
                }
                // der ungenutzte Teil des Ueberschusses bleibt wie bisher Verlust, nicht Quelle einer Folgetechnik.
                if (ueberschussMwh >= MINDEST_MWH)
                {
                    // The surplus loss node is per converter, so the heat pump and each chiller
                    // get their own.
                    var vid = KOPPLUNG_UEBERSCHUSS + id;
                    KR(vid, "EF_KN_KOPPLUNG_UEBERSCHUSS", "EF_KK_KOPPLUNG_UEBERSCHUSS", EnergieflussKnotenart.Verlust, spalte, rang);
                    F(id, vid, ueberschussMwh, EnergieflussForm.Verlust, EnergieflussHerkunft.Direkt, T(formelUeberschuss));
                }
            }

            /// <summary>QHE-Masterplan 15.14, Sorptionsknoten, 2026-07-08: Anzeige von Antrieb, Beistromzählern und Rückkühlanteil;
            /// die Kälteerzeugung selbst bleibt am Kreislauf unverändert.</summary>
            private void Sorption(ErgebnisKaeltemaschineModel km, string id, EnergieflussKnoten kn)
            {
                var antrieb = Math.Max(0, km.Sorption_Antrieb_MWh ?? 0);
                // A negative drive is clamped to zero. Coupled units draw the drive heat from the
                // heat bus, others from a carrier; carrier id 0 makes Traeger build the id from
                // the lowercased translated label.
                var formel = T("EF_FORMEL_SORPTION_ANTRIEB");
                // Pro-Stunde-Satz 2026-07-09 (KAELTEANLAGEN-MODUL-VORGABE): gekoppelt bezieht die Sorption Heizwärme aus dem Wärmebus.
                if (SorptionKennzahlen.IstGekoppelt(km))
                    F(WAERME, id, antrieb, EnergieflussForm.Waerme, EnergieflussHerkunft.Direkt, formel);
                else
                    // Nummerierung: der Bezugsträger steht am Knoten, keine zweite Bezeichnung daneben.
                    F(Traeger(km.Sorption_Antrieb_CarrierId ?? 0, T("EF_KN_SORPTION_TRAEGER")), id, antrieb, EnergieflussForm.Waerme, EnergieflussHerkunft.Direkt, formel);
                // The heat ratio appears only in the node text and does not change any flow.
                if (km.Sorption_Waermeverhaeltnis is double w && w > 0)
                    kn.Zusatz = string.Format(_k, T("EF_ZEIGER_SORPTION"), w.ToString("N2", _k));
                // Without any flow there is nothing to balance, and no recooling or ambient node
                // is created.
                if (!Hat(id)) return;
                // Recooling is inflow minus outflow: 50 MWh drive plus 5 MWh power against 35 MWh
                // cold gives 20 MWh to recooling. Only if that is below the threshold is an
                // ambient share derived.
                var rueck = Zu(id) - Ab(id);
                if (rueck >= MINDEST_MWH)
                {
                    var rid = SORPTION_RUECKKUEHLUNG + id;
                    KR(rid, "EF_KN_SORPTION_RUECKKUEHLUNG", "EF_KK_SORPTION_RUECKKUEHLUNG", EnergieflussKnotenart.Verlust, SPALTE_WANDLER_II, R_KM);
                    F(id, rid, rueck, EnergieflussForm.Verlust, EnergieflussHerkunft.Abgeleitet, T("EF_FORMEL_SORPTION_RUECKKUEHLUNG"));
                }
                else Umweltanteil(id, UMWELTKAELTE, SPALTE_WANDLER_II, R_KM, waerme: false);
            }

            /// <summary>QHE-Masterplan: brennwertgenutzte Wärme des Brennstoffwandlers; Brennwert-Sättigungsrest und sonstige Verluste trennen.</summary>
            private void Kessel(ErgebnisHeizkesselModel h)
            {
                // Fuel heat, electric heat, condensation gain and loss are summed over modules;
                // gain and loss are computed per module, so one module's gain does not offset
                // another's loss.
                double brennstoffMwh = 0, stromMwh = 0, brennwert = 0, verlust = 0;
                var brennstoffwaermeOk = false;
                var module = (h.Module ?? new List<ErgebnisHeizkesselModulModel>()).Where(x => x != null).ToList();
                // Without modules the whole production counts as fuel heat with no fuel inflow.
                // The later balance then books the missing input as an unassigned source.
                if (module.Count == 0)
                {
                    brennstoffMwh = h.Waermeproduktion;
                    brennstoffwaermeOk = true;
                }
                foreach (var mod in module)
                    // QHE-Masterplan: der Heizstab ist ein elektrischer Erzeuger der Wärme, kein Brennstoffwandler.
                    if (string.Equals((mod.Brennstoff ?? "").Trim(), BRENNSTOFF_STROM, StringComparison.OrdinalIgnoreCase))
                        stromMwh += mod.Waermeproduktion;
                    else
                    {
                        // Any non-electric module marks fuel heat as present; only modules with
                        // relevant consumption add a fuel flow and a gain or loss.
                        brennstoffwaermeOk = true;
                        brennstoffMwh += mod.Waermeproduktion;
                        if (mod.Verbrauch >= MINDEST_MWH)
                        {
                            KR(HEIZKESSEL, "EF_KN_HEIZKESSEL", "EF_KK_HEIZKESSEL", EnergieflussKnotenart.Wandler, SPALTE_WANDLER_I, R_KESSEL);
                            F(Traeger(mod.CarrierId, mod.Brennstoff), HEIZKESSEL, mod.Verbrauch, EnergieflussForm.Brennstoff);
                            // 100 MWh fuel and 104 MWh heat give 4 MWh condensation gain; 100 MWh
                            // fuel and 92 MWh heat give 8 MWh loss.
                            brennwert += Math.Max(0, mod.Waermeproduktion - mod.Verbrauch);
                            verlust += Math.Max(0, mod.Verbrauch - mod.Waermeproduktion);
                        }
                    }
                // The boiler node is created again here because modules below the consumption
                // threshold still contribute heat.
                if (brennstoffwaermeOk && brennstoffMwh >= MINDEST_MWH)
                {
                    KR(HEIZKESSEL, "EF_KN_HEIZKESSEL", "EF_KK_HEIZKESSEL", EnergieflussKnotenart.Wandler, SPALTE_WANDLER_I, R_KESSEL);
                    F(HEIZKESSEL, WAERME, brennstoffMwh, EnergieflussForm.Waerme);
                    if (brennwert >= MINDEST_MWH)
                    {
                        KR(KONDENSATION, "EF_KN_KONDENSATION", "EF_KK_KONDENSATION", EnergieflussKnotenart.Quelle, SPALTE_QUELLEN, R_KOND);
                        F(KONDENSATION, HEIZKESSEL, brennwert, EnergieflussForm.Umwelt, EnergieflussHerkunft.Abgeleitet, T("EF_FORMEL_KONDENSATION"));
                    }
                    if (verlust >= MINDEST_MWH)
                    {
                        // The literal equals VERLUST plus HEIZKESSEL, so bundling and ids follow
                        // the same pattern as other loss nodes.
                        var vid = "verlust:heizkessel";
                        KR(vid, "EF_KN_VERLUST", "EF_KK_VERLUST", EnergieflussKnotenart.Verlust, SPALTE_WANDLER_I, R_KESSEL);
                        F(HEIZKESSEL, vid, verlust, EnergieflussForm.Verlust, EnergieflussHerkunft.Abgeleitet, T("EF_FORMEL_VERLUST"));
                    }
                }
                if (stromMwh >= MINDEST_MWH)
                {
                    KR(ELEKTROKESSEL, "EF_KN_ELEKTROKESSEL", "EF_KK_ELEKTROKESSEL", EnergieflussKnotenart.Wandler, SPALTE_WANDLER_II, R_EKESSEL);
                    // The input is the whole boiler's power consumption and the output is the heat
                    // of the electric modules. Their difference becomes the loss below.
                    F(STROM, ELEKTROKESSEL, h.Stromverbrauch, EnergieflussForm.Strom);
                    F(ELEKTROKESSEL, WAERME, stromMwh, EnergieflussForm.Waerme);
                    VerlustWandler(ELEKTROKESSEL, SPALTE_WANDLER_II, R_EKESSEL);
                }
            }

            /// <summary>Strombezug der Kälte (QHE-Masterplan <c>ERGEBNIS_AUSWERTUNG_SCHLUESSEL.md</c>): eigene Kältemaschinen
            /// und WP-Kühlung haben einen eigenen Zähler, ohne Träger-Id ist der allgemeine Strombezug gemeint.</summary>
            private string StromquelleKaelte(bool? eigenerZaehler, int? kuehlCarrierId)
            {
                // Returns the electricity bus unless the cooling power has its own meter; every
                // metered consumer shares one own-meter source node.
                if (!KaeltestromAbgrenzung.EigenerZaehler(kuehlCarrierId, eigenerZaehler)) return STROM;
                KR(KUEHLSTROM_EIGEN, "EF_KN_KUEHLSTROM_EIGEN", "EF_KK_KUEHLSTROM_EIGEN", EnergieflussKnotenart.Quelle, SPALTE_QUELLEN, R_KSTROM);
                return KUEHLSTROM_EIGEN;
            }

            private void Kaelteerzeuger(bool kuehlenWp)
            {
                // Free cooling of the heat pump and every chiller is summed and drawn as one
                // free-cooling node after the chillers.
                var freie = 0d;
                if (kuehlenWp)
                {
                    var wp = _e.Waermepumpe;
                    var fk = Math.Max(0, wp.FreieKuehlung_MWh ?? 0);
                    freie += fk;
                    KR(WP_KUEHLEN, "EF_KN_WP_KUEHLEN", "EF_KK_WP_KUEHLEN", EnergieflussKnotenart.Wandler, SPALTE_WANDLER_II, R_WPK);
                    // Bezugszähler (2026-07-08): Ausweis 8.2/8.3 nennt für WP-Kühlung die Spalte
                    // Strom_Kuehlung_Eigener_Zaehler; aus dem Kältemittelkreisweg ist der getrennte Anteil ableitbar.
                    var eigen = KaeltestromAbgrenzung.WaermepumpeEigenerZaehlerMwh(wp);
                    // The metered share comes from the source chosen by StromquelleKaelte and the
                    // rest from the bus; a negative rest is dropped by F.
                    var kuehl = wp.Stromverbrauch_Kuehlung ?? 0;
                    if (eigen > 0) F(StromquelleKaelte(true, 1), WP_KUEHLEN, eigen, EnergieflussForm.Strom);
                    F(STROM, WP_KUEHLEN, kuehl - eigen, EnergieflussForm.Strom);
                    // Free cooling is taken out of the heat pump's cold output because the
                    // free-cooling node delivers it to the bus.
                    F(WP_KUEHLEN, KAELTE, (wp.Kaelteproduktion_WP ?? 0) - fk, EnergieflussForm.Kaelte);
                    Umweltanteil(WP_KUEHLEN, UMWELTKAELTE, SPALTE_WANDLER_II, R_WPK, waerme: false);
                }
                // The counter advances before the null check, so ids keep list positions: the
                // second entry is "kaeltemaschine:2" even when the first is null.
                var km = 0;
                foreach (var kmod in _e.Kaeltemaschinen ?? new List<ErgebnisKaeltemaschineModel>())
                {
                    km++;
                    if (kmod == null) continue;
                    var kid = KAELTEMASCHINE + km.ToString(CultureInfo.InvariantCulture);
                    var sorption = SorptionKennzahlen.IstSorption(kmod);
                    // A blank identifier falls back to a generic sorption or chiller label.
                    var kname = !string.IsNullOrWhiteSpace(kmod.Bezeichner) ? kmod.Bezeichner.Trim() : T(sorption ? "EF_KN_SORPTION" : "EF_KN_KAELTEMASCHINE");
                    var kn = K(kid, kname, T(sorption ? "EF_KK_SORPTION" : "EF_KK_KAELTEMASCHINE"), EnergieflussKnotenart.Wandler, SPALTE_WANDLER_II, R_KM);
                    var fk = Math.Max(0, kmod.FreieKuehlung_MWh);
                    freie += fk;
                    // Bezugszähler: mit eigenem Zähler kommt der Strom aus der eigenen Quelle, sonst aus dem Bus.
                    F(StromquelleKaelte(kmod.Kuehl_EigenerZaehler, kmod.Kuehl_CarrierId), kid, KaeltestromAbgrenzung.KaeltemaschineStromMwh(kmod), EnergieflussForm.Strom);
                    // Cold to the bus is production minus free cooling plus coupling cold: 100 −
                    // 10 + 5 gives 95 MWh.
                    F(kid, KAELTE, kmod.Kaelteproduktion_MWh - fk + (kmod.Kopplung_Kaelte_MWh ?? 0), EnergieflussForm.Kaelte);
                    // Kopplungswärme der Kältemaschine fließt in den Wärmebus.
                    if ((kmod.Kopplung_Waerme_MWh ?? 0) > 0) F(kid, WAERME, kmod.Kopplung_Waerme_MWh.Value, EnergieflussForm.Waerme);
                    // A zero source amount means only the unused coupling heat surplus appears, as
                    // a loss of this chiller.
                    KopplungUmwelt(kid, 0, Math.Max(0, kmod.Kopplung_Ueberschuss_Waerme_MWh ?? 0), SPALTE_WANDLER_II, R_KM, "EF_FORMEL_KOPPLUNG_UEBERSCHUSS_KM");
                    // Sorption units derive recooling or an ambient share; other chillers get an
                    // ambient share or a loss only if they have flows.
                    if (sorption) Sorption(kmod, kid, kn);
                    else if (Hat(kid)) Umweltanteil(kid, UMWELTKAELTE, SPALTE_WANDLER_II, R_KM, waerme: false);
                }
                if (freie >= MINDEST_MWH)
                {
                    // The free-cooling node has no inflow, so Umweltanteil books its whole output
                    // as ambient cold.
                    KR(FREIE_KUEHLUNG, "EF_KN_FREIE_KUEHLUNG", "EF_KK_FREIE_KUEHLUNG", EnergieflussKnotenart.Wandler, SPALTE_WANDLER_II, R_FREI);
                    F(FREIE_KUEHLUNG, KAELTE, freie, EnergieflussForm.Kaelte);
                    Umweltanteil(FREIE_KUEHLUNG, UMWELTKAELTE, SPALTE_WANDLER_II, R_FREI, waerme: false);
                }
                var sp = 0;
                foreach (var s in _e.KaelteDezentral ?? new List<ErgebnisKaelteDezentralModel>())
                {
                    sp++;
                    if (s == null) continue;
                    var sid = SPLIT + sp.ToString(CultureInfo.InvariantCulture);
                    var sname = string.IsNullOrWhiteSpace(s.Bezeichner) ? T("EF_KN_SPLIT") : s.Bezeichner.Trim();
                    // Split units carry the split group and may be bundled when their share of the
                    // cold bus is small.
                    K(sid, sname, T("EF_KK_SPLIT"), EnergieflussKnotenart.Wandler, SPALTE_WANDLER_II, R_SPLIT, gruppe: GRUPPE_SPLIT);
                    F(StromquelleKaelte(s.Kuehl_EigenerZaehler, s.Kuehl_CarrierId), sid, s.Strom_MWh, EnergieflussForm.Strom);
                    F(sid, KAELTE, s.Kaelte_MWh, EnergieflussForm.Kaelte);
                    if (Hat(sid)) Umweltanteil(sid, UMWELTKAELTE, SPALTE_WANDLER_II, R_SPLIT, waerme: false);
                }
            }

            // ---------------- Speicher ----------------

            private static bool IstKaeltespeicher(ErgebnisPufferspeicherModel p) =>
                !p.IstQuellrolle && string.Equals((p.Verwendung ?? "").Trim(), "Kaelte", StringComparison.OrdinalIgnoreCase);

            /// <summary>
            /// Storages with the source role, or with use "Quelle", are skipped as heat buffers and
            /// handled only through the heat pump's source withdrawal.
            /// </summary>
            private static bool IstQuellspeicher(ErgebnisPufferspeicherModel p) =>
                // QHE-Masterplan 15.14, Quellspeicher, 2026-07-08: er erscheint nicht als nachgelagerter Wärmepufferspeicher.
                p.IstQuellrolle || string.Equals((p.Verwendung ?? "").Trim(), "Quelle", StringComparison.OrdinalIgnoreCase);

            /// <summary>
            /// The caller must have created the storage node, because the node text is set through
            /// the dictionary indexer at the end.
            /// </summary>
            private void Speicher(string id, string bus, double ladung, double verlust, double fuellstand, EnergieflussForm form, int rang)
            {
                // The charge flows from the bus into the storage; loss and fill level below are
                // clamped at zero.
                F(bus, id, ladung, form);
                verlust = Math.Max(0, verlust);
                fuellstand = Math.Max(0, fuellstand);
                // Untermenge: eigene Bänder nur mit nennenswertem Anteil, sonst summiert am Verlustband geführt.
                var eigenesBand = fuellstand >= FUELLSTAND_EIGENES_BAND_ANTEIL * ladung && fuellstand >= MINDEST_MWH;
                // The loss node is always created but survives only if a flow reaches it, since
                // Abschliessen keeps only used nodes.
                var vid = VERLUST + id;
                KR(vid, "EF_KN_VERLUST", "EF_KK_VERLUST", EnergieflussKnotenart.Verlust, SPALTE_SPEICHER, rang);
                // With 10 MWh charged, a fill level of 0.2 MWh gets its own band; 0.05 MWh would
                // be added to the loss flow instead.
                if (eigenesBand)
                {
                    F(id, vid, verlust, EnergieflussForm.Verlust);
                    var fid = FUELLSTAND + id;
                    KR(fid, "EF_KN_FUELLSTAND", "EF_KK_FUELLSTAND", EnergieflussKnotenart.Verlust, SPALTE_SPEICHER, rang);
                    F(id, fid, fuellstand, form, EnergieflussHerkunft.Abgeleitet, T("EF_FORMEL_FUELLSTAND"));
                }
                else F(id, vid, verlust + fuellstand, EnergieflussForm.Verlust);
                // The text shows the clamped loss and fill level, even when both were drawn as one
                // merged band.
                _knoten[id].Zusatz = string.Format(_k, T("EF_ZEIGER_SPEICHER_VERLUST"), Zahl(verlust, _k), Zahl(fuellstand, _k));
            }

            /// <summary>
            /// Channels 0 to 2 are heat sinks; every other channel, in practice 3, is the cooling
            /// sink.
            /// </summary>
            private (string id, string name, string kurz, int rang) Senke(int kanal)
            {
                switch (kanal)
                {
                    case 0: return (HEIZUNG, "EF_KN_HEIZUNG", "EF_KK_HEIZUNG", R_HEIZUNG);
                    case 1: return (WARMWASSER, "EF_KN_WARMWASSER", "EF_KK_WARMWASSER", R_WW);
                    case 2: return (PROZESSWAERME, "EF_KN_PROZESSWAERME", "EF_KK_PROZESSWAERME", R_PROZESS);
                    // Bilanzkopf/Zeitreihen "Kühlung"/"Kaeltebedarf" (festgelegt 2026-07-04).
                    default: return (KUEHLUNG, "EF_KN_KUEHLUNG", "EF_KK_KUEHLUNG", R_KUEHLUNG);
                }
            }

            // ---------------- Senkenseite ----------------

            private void Waermeseite(ErgebnisEnergiebedarfModel eb)
            {
                // Buffer coverage per channel, indexed by channel number up to 3, used below to
                // reduce the bus share of each sink.
                var deckung = new double[4];
                foreach (var p in _e.Pufferspeicher ?? new List<ErgebnisPufferspeicherModel>())
                {
                    // Only heat buffers qualify; cold storages and source storages are handled in
                    // Kaelteseite and the heat pump step.
                    if (p == null || IstKaeltespeicher(p) || IstQuellspeicher(p)) continue;
                    // Storage values come in kWh and are converted to MWh before any threshold
                    // check.
                    var la = AusKwh(p.Ladung_gesamt);
                    if (la < MINDEST_MWH) continue;
                    var pid = PUFFER + p.ID_Pufferspeicher.ToString(CultureInfo.InvariantCulture) + ":" + p.ID_Anlage.ToString(CultureInfo.InvariantCulture);
                    var pname = string.IsNullOrWhiteSpace(p.Bezeichner) ? T("EF_KN_PUFFERSPEICHER") : p.Bezeichner.Trim();
                    K(pid, pname, T("EF_KK_PUFFERSPEICHER"), EnergieflussKnotenart.Speicher, SPALTE_SPEICHER, R_PUFFER, gruppe: GRUPPE_PUFFER);
                    foreach (var kan in Kanal.KANAELE_WAERME)
                    {
                        // A missing channel array or negative discharge counts as zero.
                        var entladung = AusKwh(Math.Max(0, p.Entladung_Kanal?[kan] ?? 0));
                        if (entladung < MINDEST_MWH) continue;
                        var (sid, sname, skurz, srang) = Senke(kan);
                        KR(sid, sname, skurz, EnergieflussKnotenart.Senke, SPALTE_SENKEN, srang, bedarf: true);
                        F(pid, sid, entladung, EnergieflussForm.Waerme);
                        deckung[kan] += entladung;
                    }
                    // A buffer without a heat pump share reads 0. The charge passed on is the
                    // total minus that share, and the fill level comes from the end state of
                    // charge.
                    _quellentnahme.TryGetValue(p, out var q);
                    // Inhaltsänderung inklusive Füllstand am Speicherknoten.
                    Speicher(pid, WAERME, la - q, AusKwh(p.Verluste_gesamt), AusKwh(p.SOC_Ende), EnergieflussForm.Waerme, R_PUFFER);
                }
                // Without a demand model the bus gets no sinks, and its whole inflow ends in the
                // balance remainder.
                if (eb == null) return;
                double basis = 0;
                // The sum of channel demands is the denominator for splitting the unmet heat
                // demand.
                foreach (var kan in Kanal.KANAELE_WAERME) basis += Math.Max(0, eb.Waermebedarf_Kanal?[kan] ?? 0);
                var rest = Math.Max(0, eb.Waermerestbedarf);
                foreach (var kan in Kanal.KANAELE_WAERME)
                {
                    var bedarf = Math.Max(0, eb.Waermebedarf_Kanal?[kan] ?? 0);
                    if (bedarf < MINDEST_MWH) continue;
                    var (sid, sname, skurz, srang) = Senke(kan);
                    KR(sid, sname, skurz, EnergieflussKnotenart.Senke, SPALTE_SENKEN, srang, bedarf: true);
                    // Unmet demand is split in proportion to demand: 10 MWh unmet, 200 MWh basis
                    // and 50 MWh in this channel give 2.5 MWh.
                    var r = basis > 0 ? rest * bedarf / basis : 0d;
                    Ungedeckt(sid, r, EnergieflussForm.Waerme);
                    // The bus delivers demand minus buffer coverage minus unmet share: 50 − 20 −
                    // 2.5 = 27.5 MWh.
                    F(WAERME, sid, bedarf - deckung[kan] - r, EnergieflussForm.Waerme, EnergieflussHerkunft.Abgeleitet, T("EF_FORMEL_DIREKT"));
                }
            }

            /// <summary>Die an den Pufferspeicher entkoppelte Wärme ist nicht zugleich Quelle der hydraulischen Weiche.
            /// Nur der Anteil der WP-Wärme, der tatsächlich entnommen wird.</summary>
            private double QuellentnahmenAufrechnen(double waermeWpMwh)
            {
                // Collects each heat buffer's discharge that is not assigned to a channel,
                // converted to MWh.
                var ent = new Dictionary<ErgebnisPufferspeicherModel, double>();
                double summe = 0;
                foreach (var p in _e.Pufferspeicher ?? new List<ErgebnisPufferspeicherModel>())
                {
                    if (p == null || IstKaeltespeicher(p) || IstQuellspeicher(p)) continue;
                    double rohrquell = 0;
                    // Channel discharges stay in kWh here and are subtracted from the total
                    // discharge before conversion.
                    foreach (var kan in Kanal.KANAELE_WAERME) rohrquell += Math.Max(0, p.Entladung_Kanal?[kan] ?? 0);
                    var rest = AusKwh(Math.Max(0, p.Entladung_gesamt - rohrquell));
                    if (rest < MINDEST_MWH) continue;
                    ent[p] = rest;
                    summe += rest;
                }
                // With nothing to credit, 0 is returned and _quellentnahme stays empty, so
                // Waermeseite uses full charges.
                if (summe <= 0 || waermeWpMwh <= 0) return 0;
                // The factor is capped at 1: a heat pump with 30 MWh against 40 MWh of remainders
                // gives 0.75 and returns 30; with 60 MWh all 40 are credited.
                var faktor = Math.Min(1d, waermeWpMwh / summe);
                foreach (var kv in ent) _quellentnahme[kv.Key] = kv.Value * faktor;
                return summe * faktor;
            }

            /// <summary>
            /// Unmet demand is drawn from the shared "uncovered" source node with a derived origin.
            /// </summary>
            private void Ungedeckt(string senke, double mwh, EnergieflussForm form)
            {
                if (mwh < MINDEST_MWH) return;
                KR(UNGEDECKT, "EF_KN_UNGEDECKT", "EF_KK_UNGEDECKT", EnergieflussKnotenart.Quelle, SPALTE_QUELLEN, R_UNGEDECKT);
                F(UNGEDECKT, senke, mwh, EnergieflussForm.Rest, EnergieflussHerkunft.Abgeleitet, T("EF_FORMEL_UNGEDECKT"));
            }

            private void Kaelteseite(ErgebnisEnergiebedarfModel eb)
            {
                double ausKaltspeichern = 0;
                // All cold storage discharge and cold demand go to the one cooling sink for
                // channel 3.
                var (sid, sname, skurz, srang) = Senke(3);
                foreach (var p in _e.Pufferspeicher ?? new List<ErgebnisPufferspeicherModel>())
                {
                    // Only cold storages qualify; source storages never count as cold storages.
                    if (p == null || !IstKaeltespeicher(p)) continue;
                    var la = AusKwh(p.Ladung_gesamt);
                    if (la < MINDEST_MWH) continue;
                    var pid = KAELTESPEICHER + p.ID_Pufferspeicher.ToString(CultureInfo.InvariantCulture) + ":" + p.ID_Anlage.ToString(CultureInfo.InvariantCulture);
                    var pname = string.IsNullOrWhiteSpace(p.Bezeichner) ? T("EF_KN_KAELTESPEICHER") : p.Bezeichner.Trim();
                    K(pid, pname, T("EF_KK_KAELTESPEICHER"), EnergieflussKnotenart.Speicher, SPALTE_SPEICHER, R_KSPEICHER);
                    // Bilanzkopf 2026-07-05: der Kaltspeicher deckt den Endverbrauch "Kühlung" (Kanal 3).
                    var ent = Math.Max(0, p.Entladung_Kanal?[3] ?? 0);
                    // Channel 3 discharge is used when positive, otherwise the total discharge.
                    var entMwh = AusKwh(ent > 0 ? ent : p.Entladung_gesamt);
                    if (entMwh >= MINDEST_MWH)
                    {
                        KR(sid, sname, skurz, EnergieflussKnotenart.Senke, SPALTE_SENKEN, srang, bedarf: true);
                        F(pid, sid, entMwh, EnergieflussForm.Kaelte);
                        ausKaltspeichern += entMwh;
                    }
                    // Cold storages get their full charge, because no source withdrawal is
                    // credited against them.
                    Speicher(pid, KAELTE, la, AusKwh(p.Verluste_gesamt), AusKwh(p.SOC_Ende), EnergieflussForm.Kaelte, R_KSPEICHER);
                }
                // Without collected cold demand, only storage discharge reaches the cooling sink.
                if (eb == null || !eb.KaelteErhoben) return;
                double gesamt = Math.Max(0, eb.Kaeltebedarf_Gesamt ?? 0);
                if (gesamt < MINDEST_MWH) return;
                KR(sid, sname, skurz, EnergieflussKnotenart.Senke, SPALTE_SENKEN, srang, bedarf: true);
                var rest = Math.Max(0, eb.Kaelterestbedarf ?? 0);
                Ungedeckt(sid, rest, EnergieflussForm.Kaelte);
                // The bus delivers total demand minus storage discharge minus unmet: 80 − 15 − 5 =
                // 60 MWh.
                F(KAELTE, sid, gesamt - ausKaltspeichern - rest, EnergieflussForm.Kaelte, EnergieflussHerkunft.Abgeleitet, T("EF_FORMEL_DIREKT"));
            }

            private void Stromseite(ErgebnisEnergiebedarfModel eb)
            {
                double ausSpeichern = 0;
                double bhkwSpeicherMwh = 0;
                var vorhanden = false;
                var idx = 0;
                foreach (var s in _e.Stromspeicher ?? new List<ErgebnisStromspeicherModel>())
                {
                    // The index advances before the null check, so storage ids and standby ids
                    // keep list positions.
                    idx++;
                    if (s == null) continue;
                    vorhanden = true;
                    // Einspeisung_Mit is summed over all storages, null entries excluded; the sum
                    // serves below as the PV feed-in amount.
                    bhkwSpeicherMwh += AusKwh(s.Einspeisung_Mit);
                    // Standby consumption is drawn from the bus even for storages without charge.
                    var standby = AusKwh(s.EigenverbrauchSystemKwh ?? 0);
                    if (standby >= MINDEST_MWH)
                    {
                        var vid = STANDBY + idx.ToString(CultureInfo.InvariantCulture);
                        KR(vid, "EF_KN_STANDBY", "EF_KK_STANDBY", EnergieflussKnotenart.Verlust, SPALTE_SPEICHER, R_SSPEICHER);
                        F(STROM, vid, standby, EnergieflussForm.Verlust);
                    }
                    var ladung = AusKwh(s.Ladung_Gesamt);
                    // Storages without relevant charge get no storage node and no discharge flow.
                    if (ladung < MINDEST_MWH) continue;
                    var sid = STROMSPEICHER + idx.ToString(CultureInfo.InvariantCulture);
                    var sname = string.IsNullOrWhiteSpace(s.Bezeichner) ? T("EF_KN_STROMSPEICHER") : s.Bezeichner.Trim();
                    K(sid, sname, T("EF_KK_STROMSPEICHER"), EnergieflussKnotenart.Speicher, SPALTE_SPEICHER, R_SSPEICHER);
                    var entladung = AusKwh(s.Entladung_Gesamt);
                    var verlust = AusKwh(s.Verluste_Gesamt);
                    KR(STROMBEDARF, "EF_KN_STROMBEDARF", "EF_KK_STROMBEDARF", EnergieflussKnotenart.Senke, SPALTE_SENKEN, R_STROMBEDARF, bedarf: true);
                    F(sid, STROMBEDARF, entladung, EnergieflussForm.Strom);
                    ausSpeichern += entladung >= MINDEST_MWH ? entladung : 0;
                    // The fill level is charge minus discharge minus loss: 10 − 8 − 1 = 1 MWh,
                    // which gets its own band because it is at least 0.1 MWh.
                    Speicher(sid, STROM, ladung, verlust, ladung - entladung - verlust, EnergieflussForm.Strom, R_SSPEICHER);
                    // Appended to the text that Speicher has just set for this node.
                    _knoten[sid].Zusatz += " · " + T("EF_ZEIGER_STROMSPEICHER");
                }
                // Storage discharge already feeds the demand sink, so the bus covers only the
                // rest, marked as derived if storages contributed.
                if (eb != null && eb.Strombedarf_Gesamt >= MINDEST_MWH)
                {
                    KR(STROMBEDARF, "EF_KN_STROMBEDARF", "EF_KK_STROMBEDARF", EnergieflussKnotenart.Senke, SPALTE_SENKEN, R_STROMBEDARF, bedarf: true);
                    F(STROM, STROMBEDARF, eb.Strombedarf_Gesamt - ausSpeichern, EnergieflussForm.Strom,
                        ausSpeichern > 0 ? EnergieflussHerkunft.Abgeleitet : EnergieflussHerkunft.Direkt, ausSpeichern > 0 ? T("EF_FORMEL_DIREKT") : "");
                }
                // Without storage the PV surplus is fed in; with storage and a CHP, the smaller of
                // storage sum and PV surplus; with storage alone, the storage sum. With sum 12,
                // surplus 8 and a CHP, 8 MWh is fed in.
                if (_e.Photovoltaik != null && _e.Photovoltaik.Stromproduktion >= MINDEST_MWH)
                {
                    // Führende Adressierung der PV-Einspeisung inkl. Stromspeicher: "innerhalb des eingespeisten Stroms".
                    // Nicht-adressierter Rest erscheint am Knoten "Nicht zugeordnet".
                    double ausPv;
                    if (!vorhanden) ausPv = _e.Photovoltaik.Ueberschuss;
                    else if (_e.BHKW != null) ausPv = Math.Min(bhkwSpeicherMwh, _e.Photovoltaik.Ueberschuss);
                    else ausPv = bhkwSpeicherMwh;
                    if (ausPv >= MINDEST_MWH)
                    {
                        KR(EINSPEISUNG_PV, "EF_KN_EINSPEISUNG_PV", "EF_KK_EINSPEISUNG_PV", EnergieflussKnotenart.Senke, SPALTE_SENKEN, R_EINSP_PV);
                        F(STROM, EINSPEISUNG_PV, ausPv, EnergieflussForm.Strom);
                    }
                }
            }

            // ---------------- Zuordnung der Wärmebezüge ----------------
            //
            // Jeder Wärmeerzeuger speist seinen Kanalanteil an der Deckung direkt in die Senken des
            // Endverbrauchs und führt den Rest seines Nettozuflusses als Speicherverlust. Wärmebus
            // und Pufferspeicher entfallen in dieser Sicht.
            private void WaermeZuordnen(ErgebnisEnergiebedarfModel eb)
            {
                // Bus inflow is recorded before removal; Buendeln uses it as the heat threshold
                // denominator in this view.
                _waermeBezugMwh = Zu(WAERME);
                var basis = Math.Max(0, eb?.Waermebedarf_Gesamt ?? 0);
                var netto = new Dictionary<string, double>(StringComparer.Ordinal);
                double Netto(string id) => netto.TryGetValue(id, out var v) ? v : 0;
                // Net heat per producer is the sum of its flows into the bus. Afterwards every
                // flow touching the heat bus, buffers or their loss and fill nodes is removed.
                foreach (var f in _fluesse.Where(f => f.Nach == WAERME)) netto[f.Von] = (netto.TryGetValue(f.Von, out var v) ? v : 0) + f.Mwh;
                // Wärmebus und Pufferspeicher samt Verlust- und Füllstandsknoten entfallen.
                _fluesse.RemoveAll(f => IstWaermeweg(f.Von) || IstWaermeweg(f.Nach));
                // Wärmepumpe und Heizstab teilen sich die WP-Deckung; ist die Wärmepumpe vorhanden,
                // fließt der Heizstab über sie.
                var bestwert = netto.ContainsKey(WP_HEIZEN) ? WP_HEIZEN : netto.ContainsKey(HEIZSTAB) ? HEIZSTAB : null;
                // Heat pump and heating rod share one coverage allocation based on their combined
                // net heat.
                var wpGesamt = Netto(WP_HEIZEN) + Netto(HEIZSTAB);
                // With a heat pump present, the rod's heat is routed into the heat pump node so it
                // is allocated with the pump's coverage.
                if (bestwert == WP_HEIZEN) F(HEIZSTAB, WP_HEIZEN, Netto(HEIZSTAB), EnergieflussForm.Waerme);
                var kessel = Netto(HEIZKESSEL);
                var ekessel = Netto(ELEKTROKESSEL);
                var brennstoffGesamt = kessel + ekessel;
                if (bestwert != null) Zuordnen(bestwert, _e.Waermepumpe?.Deckung_Kanal, 1, wpGesamt, basis);
                if (netto.ContainsKey(BHKW)) Zuordnen(BHKW, _e.BHKW?.Deckung_Kanal, 1, Netto(BHKW), basis);
                if (brennstoffGesamt > 0)
                {
                    // Boiler coverage is split by net heat: 80 MWh fuel boiler and 20 MWh electric
                    // boiler give shares 0.8 and 0.2 of the same coverage values.
                    if (netto.ContainsKey(HEIZKESSEL)) Zuordnen(HEIZKESSEL, _e.Heizkessel?.Deckung_Kanal, kessel / brennstoffGesamt, kessel, basis);
                    if (netto.ContainsKey(ELEKTROKESSEL)) Zuordnen(ELEKTROKESSEL, _e.Heizkessel?.Deckung_Kanal, ekessel / brennstoffGesamt, ekessel, basis);
                }
                if (netto.ContainsKey(SOLARTHERMIE)) Zuordnen(SOLARTHERMIE, _e.Solarthermie?.Deckung_Kanal, 1, Netto(SOLARTHERMIE), basis);
            }

            private void Zuordnen(string erzeuger, double[] deckungKanal, double anteil, double nettoMwh, double basis)
            {
                // A producer without a node is skipped, and then its net heat gets no sink or loss
                // flow.
                if (!_knoten.TryGetValue(erzeuger, out var kn)) return;
                var gedeckt = 0d;
                foreach (var kan in Kanal.KANAELE_WAERME)
                {
                    // A missing or too short coverage array counts as 0 % for that channel.
                    var prozent = deckungKanal != null && kan < deckungKanal.Length ? deckungKanal[kan] : 0d;
                    if (!double.IsFinite(prozent) || prozent <= 0) continue;
                    // Coverage is a percentage of total heat demand: 40 % of 300 MWh at share 0.8
                    // gives 96 MWh.
                    var mwh = prozent / 100 * basis * anteil;
                    if (mwh < MINDEST_MWH) continue;
                    var (sid, sname, skurz, srang) = Senke(kan);
                    KR(sid, sname, skurz, EnergieflussKnotenart.Senke, SPALTE_SENKEN, srang, bedarf: true);
                    F(erzeuger, sid, mwh, EnergieflussForm.Waerme, EnergieflussHerkunft.Abgeleitet, T("EF_FORMEL_DECKUNG"));
                    gedeckt += mwh;
                }
                // Net heat not allocated to sinks is booked as storage loss of that producer; a
                // negative rest books nothing.
                var rest = nettoMwh - gedeckt;
                if (rest < MINDEST_MWH) return;
                var vid = SPEICHERVERLUST + erzeuger;
                // The loss node takes the producer's column and base rank, recovered by dividing
                // its rank by 1000.
                KR(vid, "EF_KN_SPEICHERVERLUST", "EF_KK_SPEICHERVERLUST", EnergieflussKnotenart.Verlust, kn.Spalte, kn.Rang / 1000);
                F(erzeuger, vid, rest, EnergieflussForm.Verlust, EnergieflussHerkunft.Abgeleitet, T("EF_FORMEL_SPEICHERVERLUST"));
            }

            // ---------------- Busbilanzen und Nicht zuordenbar ----------------

            private void BilanzStrom()
            {
                // BHKW-Strom aus Quelle gestrichen (Bilanzkopf 2026-07-08): das BHKW speist in den
                // Strombus, die Speicherladung aus BHKW-Strom adressiert führend sein Ladungsfeld
                // (2026-07-03). Verbleibt vom Einspeiseschlüssel ein Rest, entsteht keine Quell-
                // Senkenkette; dann nimmt der BHKW-Stromzufluss gemäß der bestehenden Bilanzregel den
                // Rest als eigene Senke "Nicht zugeordnet" auf.
                if (_bhkwStromMwh >= MINDEST_MWH && _bhkwEinspeisungMwh != null)
                {
                    // With a feed-in value, that value is booked first and only the remainder is
                    // balanced; a negative value counts as 0.
                    var eingespeist = Math.Max(0, _bhkwEinspeisungMwh.Value);
                    // Storage charge from CHP power, summed over storages and converted to MWh.
                    var adressiert = (_e.Stromspeicher ?? new List<ErgebnisStromspeicherModel>())
                        .Where(sp => sp != null)
                        .Sum(sp => Math.Max(0, AusKwh(sp.Ladung_BHKW)));
                    // The open remainder on the bus before any CHP feed-in flow is added.
                    var zufluss = Zu(STROM) - Ab(STROM);
                    var ausSoll = eingespeist;
                    var h = EnergieflussHerkunft.Direkt;
                    var f = "";
                    // Switches to feed-in minus storage charge only if the full value misses and
                    // the reduced one fits. With 500 MWh inflow (tolerance 2.5), remainder 12,
                    // feed-in 15 and charge 3, the derived feed-in is 12 MWh.
                    if (adressiert >= MINDEST_MWH && Math.Abs(zufluss - eingespeist) > Toleranz(Zu(STROM))
                        && Math.Abs(zufluss - (eingespeist - adressiert)) <= Toleranz(Zu(STROM)))
                    {
                        ausSoll = eingespeist - adressiert;
                        h = EnergieflussHerkunft.Abgeleitet;
                        f = T("EF_FORMEL_EINSPEISUNG_BHKW");
                    }
                    if (ausSoll >= MINDEST_MWH)
                    {
                        KR(EINSPEISUNG_BHKW, "EF_KN_EINSPEISUNG_BHKW", "EF_KK_EINSPEISUNG_BHKW", EnergieflussKnotenart.Senke, SPALTE_SENKEN, R_EINSP_BHKW);
                        F(STROM, EINSPEISUNG_BHKW, ausSoll, EnergieflussForm.Strom, h, f);
                    }
                    // Whatever the feed-in flow leaves open is booked by the general balance.
                    Bilanz(STROM);
                    return;
                }
                // Without a feed-in value, a positive remainder up to CHP production plus
                // tolerance is booked as CHP feed-in. With 200 MWh CHP power, a 30 MWh remainder
                // becomes feed-in.
                var rest = Zu(STROM) - Ab(STROM);
                if (_bhkwStromMwh >= MINDEST_MWH && rest >= MINDEST_MWH && rest <= _bhkwStromMwh + Toleranz(Zu(STROM)))
                {
                    // Knoten angelegt wie in Bilanz(): kam die PV mit ihrem Schlüsselanteil zuerst, ist das
                    // Feld des Strombus bereits vorhanden.
                    KR(EINSPEISUNG_BHKW, "EF_KN_EINSPEISUNG_BHKW", "EF_KK_EINSPEISUNG_BHKW", EnergieflussKnotenart.Senke, SPALTE_SENKEN, R_EINSP_BHKW);
                    F(STROM, EINSPEISUNG_BHKW, rest, EnergieflussForm.Strom, EnergieflussHerkunft.Bilanziert);
                    // The booked amount is recorded as the bus remainder; the bus is not marked
                    // open.
                    _knoten[STROM].RestMwh = rest;
                    return;
                }
                Bilanz(STROM);
            }

            private void Bilanz(string id)
            {
                // Unknown or unused nodes are skipped, so buses without flows are not balanced.
                if (!_knoten.TryGetValue(id, out var kn) || !Hat(id)) return;
                var zufluss = Zu(id);
                var rest = zufluss - Ab(id);
                // The remainder is stored even when it lies within tolerance.
                kn.RestMwh = rest;
                // Within max(0.05 MWh, 0.5 % of inflow) the node stays closed and no extra flow
                // appears.
                if (Math.Abs(rest) <= Toleranz(zufluss)) return;
                kn.Geschlossen = false;
                var hinweis = string.Format(_k, T("EF_ZEIGER_NICHT_ZUGEORDNET"), kn.Name);
                // Surplus flows to a shared "not assigned" sink; a deficit is drawn from a shared
                // "not assigned" source. Each open node also adds one note.
                if (rest > 0)
                {
                    // Nicht zuordenbar als letzte Senke.
                    KR(NICHT_ZUGEORDNET, "EF_KN_NICHT_ZUGEORDNET", "EF_KK_NICHT_ZUGEORDNET", EnergieflussKnotenart.Senke, SPALTE_SENKEN, R_NZ);
                    F(id, NICHT_ZUGEORDNET, rest, EnergieflussForm.Rest, EnergieflussHerkunft.Bilanziert, hinweis);
                }
                else
                {
                    KR(NICHT_ZUGEORDNET_QUELLE, "EF_KN_NICHT_ZUGEORDNET", "EF_KK_NICHT_ZUGEORDNET", EnergieflussKnotenart.Quelle, SPALTE_QUELLEN, R_NZ_QUELLE);
                    F(NICHT_ZUGEORDNET_QUELLE, id, -rest, EnergieflussForm.Rest, EnergieflussHerkunft.Bilanziert, hinweis);
                }
                _m.Hinweise.Add(string.Format(_k, T("EF_HINWEIS_BILANZ"), kn.Name, Zahl(Math.Abs(rest), _k)));
            }

            // ---------------- Bündelung und Zeigertexte ----------------

            private void Buendeln()
            {
                // Each group is bundled separately; flows are merged after each group, so later
                // groups see merged flows.
                foreach (var gruppe in new[] { GRUPPE_TRAEGER, GRUPPE_SPLIT, GRUPPE_PUFFER })
                {
                    // Candidates are nodes of the group that have flows.
                    var kandidaten = _knoten.Values.Where(k => k.Gruppe == gruppe && Hat(k.Id)).ToList();
                    // Splits are measured against the cold bus, carriers and buffers against the
                    // heat bus or the recorded heat inflow, which stays NaN outside the allocation
                    // view. With 800 MWh this gives an 8 MWh threshold.
                    var verbindlich = gruppe == GRUPPE_SPLIT ? KAELTE : WAERME;
                    // Zuordnung: der Wärmebezug vor dem Entfernen des Wärmebusses ist der Nenner dieser Sicht,
                    // die Split-Schwelle folgt dem Kältebus.
                    var schwelle = BUENDEL_ANTEIL * (verbindlich == WAERME && double.IsFinite(_waermeBezugMwh) ? _waermeBezugMwh : Zu(verbindlich));
                    var bereitsBuendeln = new List<EnergieflussKnoten>();
                    var summe = 0d;
                    foreach (var k in kandidaten.OrderBy(Abfluss).ThenBy(k => k.Rang))
                    {
                        // Nodes are taken smallest first until the next one would reach the
                        // threshold: 1, 2, 2 and 2.5 MWh sum to 7.5 below 8, so four nodes are
                        // bundled.
                        var wert = Abfluss(k);
                        if (summe + wert >= schwelle) break;
                        summe += wert;
                        bereitsBuendeln.Add(k);
                    }
                    // gebündelt wird erst ab mehr als drei Knoten.
                    if (bereitsBuendeln.Count <= 3) continue;
                    // The group node inherits kind, column and exact rank from the lowest-ranked
                    // bundled node.
                    var erster = bereitsBuendeln.OrderBy(k => k.Rang).First();
                    var anzahl = bereitsBuendeln.Count.ToString(CultureInfo.InvariantCulture);
                    var gid = WEITERE + gruppe;
                    var gk = K(gid, string.Format(_k, T("EF_KN_WEITERE"), anzahl), string.Format(_k, T("EF_KK_WEITERE"), anzahl), erster.Art, erster.Spalte, erster.Rang / 1000, gruppe: gruppe);
                    gk.Rang = erster.Rang;
                    // The names and amounts of the bundled nodes are kept for the group node's
                    // tooltip, ordered by rank.
                    gk.Gebuendelt = bereitsBuendeln.OrderBy(k => k.Rang).Select(k => k.Name + " " + Zahl(Abfluss(k), _k)).ToList();
                    var ids = new Dictionary<string, string>();
                    foreach (var k in bereitsBuendeln)
                    {
                        ids[k.Id] = gid;
                        // Loss and fill ids are mapped even where no such node exists; such
                        // entries match no flow.
                        ids[VERLUST + k.Id] = VERLUST + gid;
                        ids[FUELLSTAND + k.Id] = FUELLSTAND + gid;
                        // Group loss and fill nodes copy the first existing loss or fill node
                        // found and take its exact rank.
                        if (_knoten.TryGetValue(VERLUST + k.Id, out var v)) K(VERLUST + gid, v.Name, v.Kurzname, v.Art, v.Spalte, v.Rang / 1000).Rang = v.Rang;
                        if (_knoten.TryGetValue(FUELLSTAND + k.Id, out var f)) K(FUELLSTAND + gid, f.Name, f.Kurzname, f.Art, f.Spalte, f.Rang / 1000).Rang = f.Rang;
                        // The bundled nodes and their loss and fill nodes leave the dictionary;
                        // every flow endpoint is redirected below so each still has a node.
                        _knoten.Remove(k.Id);
                        _knoten.Remove(VERLUST + k.Id);
                        _knoten.Remove(FUELLSTAND + k.Id);
                    }
                    foreach (var f in _fluesse)
                    {
                        if (ids.TryGetValue(f.Von, out var v)) f.Von = v;
                        if (ids.TryGetValue(f.Nach, out var n)) f.Nach = n;
                    }
                    // gleiche Kanten zusammenfassen, die Zeigertexte entstehen erst danach.
                    var zusammen = new List<EnergieflussFluss>();
                    // Flows with the same source, target and form are merged across the whole
                    // list. A derived or balanced origin and its formula replace a direct one.
                    foreach (var fl in _fluesse)
                    {
                        var vorhanden = zusammen.FirstOrDefault(z => z.Von == fl.Von && z.Nach == fl.Nach && z.Form == fl.Form);
                        if (vorhanden == null) zusammen.Add(fl);
                        else
                        {
                            vorhanden.Mwh += fl.Mwh;
                            if (fl.Herkunft != EnergieflussHerkunft.Direkt && vorhanden.Herkunft == EnergieflussHerkunft.Direkt)
                            { vorhanden.Herkunft = fl.Herkunft; vorhanden.Formel = fl.Formel; }
                        }
                    }
                    _fluesse.Clear(); _fluesse.AddRange(zusammen);
                }
            }

            private void Abschliessen()
            {
                // Only nodes with flows are kept, sorted by column and then rank; the index
                // becomes each node's position.
                var knoten = _knoten.Values.Where(k => Hat(k.Id)).OrderBy(k => k.Spalte).ThenBy(k => k.Rang).ToList();
                var rang = knoten.Select((k, i) => (k.Id, i)).ToDictionary(x => x.Id, x => x.i);
                // Totals are computed after bundling, so bundled nodes report their combined
                // amounts.
                foreach (var k in knoten) { k.ZuflussMwh = Zu(k.Id); k.AbflussMwh = Ab(k.Id); }
                foreach (var f in _fluesse)
                {
                    // Every flow endpoint must exist as a node, otherwise the dictionary lookup
                    // throws.
                    var von = _knoten[f.Von];
                    var nach = _knoten[f.Nach];
                    // Bezug: Zufluss des Ziels bei Bedarf, Wandler, Bus und Speicher, sonst Abfluss der Quelle bzw. Zufluss des Ursprungs.
                    var total = nach.IstBedarf || nach.Art == EnergieflussKnotenart.Wandler || nach.Art == EnergieflussKnotenart.Bus || nach.Art == EnergieflussKnotenart.Speicher
                        ? nach.ZuflussMwh : von.Art == EnergieflussKnotenart.Quelle ? von.AbflussMwh : von.ZuflussMwh;
                    // The share refers to the target's inflow for demand sinks, converters, buses
                    // and storages, otherwise to the source's outflow or inflow. A 20 MWh flow
                    // into a converter with 80 MWh inflow shows 25 %.
                    f.AnteilProzent = total > 0 ? 100 * f.Mwh / total : 0;
                    f.Zeigertext = string.Format(_k, T("EF_ZEIGER_FLUSS"), von.Name, nach.Name, Zahl(f.Mwh, _k), Prozent(f.AnteilProzent, _k));
                    // Balanced flows show their formula or a generic note; derived flows show
                    // their formula only if one exists.
                    if (f.Herkunft == EnergieflussHerkunft.Bilanziert) f.Zeigertext += " · " + (string.IsNullOrEmpty(f.Formel) ? T("EF_ZEIGER_BILANZIERT") : f.Formel);
                    else if (f.Herkunft == EnergieflussHerkunft.Abgeleitet && !string.IsNullOrEmpty(f.Formel)) f.Zeigertext += " · " + string.Format(_k, T("EF_ZEIGER_ABGELEITET"), f.Formel);
                }
                foreach (var k in knoten)
                {
                    // Sources show their outflow, sinks and losses their inflow, and all other
                    // nodes both amounts.
                    var zeile = k.Art == EnergieflussKnotenart.Quelle
                        ? string.Format(_k, T("EF_ZEIGER_MENGE"), k.Name, Zahl(k.AbflussMwh, _k))
                        : k.Art == EnergieflussKnotenart.Senke || k.Art == EnergieflussKnotenart.Verlust
                            ? string.Format(_k, T("EF_ZEIGER_MENGE"), k.Name, Zahl(k.ZuflussMwh, _k))
                            : string.Format(_k, T("EF_ZEIGER_KNOTEN"), k.Name, Zahl(k.ZuflussMwh, _k), Zahl(k.AbflussMwh, _k));
                    if (!string.IsNullOrEmpty(k.Zusatz)) zeile += " · " + k.Zusatz;
                    // Group nodes list their bundled members after any extra text.
                    if (k.Gebuendelt.Count > 0) zeile += " · " + string.Format(_k, T("EF_ZEIGER_GEBUENDELT"), string.Join(", ", k.Gebuendelt));
                    k.Zeigertext = zeile;
                }
                _m.Knoten.AddRange(knoten);
                // Flows are ordered by their source's position and then their target's, matching
                // the node order.
                _m.Fluesse.AddRange(_fluesse.OrderBy(f => rang[f.Von]).ThenBy(f => rang[f.Nach]));
            }

            /// <summary>Wärmebus, Pufferspeicher und deren Verlust- und Füllstandsknoten.</summary>
            internal static bool IstWaermeweg(string id) =>
                id == WAERME || id.StartsWith(PUFFER, StringComparison.Ordinal)
                || id.StartsWith("verlust:" + PUFFER, StringComparison.Ordinal) || id.StartsWith("fuellstand:" + PUFFER, StringComparison.Ordinal);

            /// <summary>
            /// The larger of in- and outflow, so sources without inflow and sinks without outflow
            /// are still sized by their one side.
            /// </summary>
            private double Abfluss(EnergieflussKnoten k) => Math.Max(Zu(k.Id), Ab(k.Id));
        }
    }
}
