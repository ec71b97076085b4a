namespace WindowsFormsApplication1
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Die Reihenfolgen, in denen Wärme- und Kältedeckungen geführt werden, und das Ordnen von
    /// Posten nach einer solchen Folge.
    /// </summary>
    public static class Deckungsfolge
    {
        /// <summary>Aus der KWK-Kopplung <c>Kopplung_Kaeltemaschine</c>.</summary>
        public const string WAERME_KOPPLUNG_KAELTEMASCHINE = "KOPPLUNG_KM";

        /// <summary>Aus der KWK-Kopplung <c>Kopplung_Waermepumpe</c>.</summary>
        public const string WAERME_KOPPLUNG_WAERMEPUMPE = "KOPPLUNG_WP";

        /// <summary>Die Zwischendeckung über alle Maschinen.</summary>
        public const string GESAMT = "GESAMT";

        private static readonly string[] WAERME_OHNE_PLATZ =
            ["WAERMEPUMPE", "HEIZSTAB", "HEIZKESSEL", "SOLARTHERMIE", "BHKW_WAERME"];

        public static readonly IReadOnlyList<string> STROM = ["BHKW", "PV", "SPEICHER", "NETZ"];

        /// <summary>
        /// Die Folge der Wärmedeckungen: GESAMT, Kopplung_Kaeltemaschine, Kopplung_Waermepumpe,
        /// dann die Maschinen der ersten vier Plätze der Kaskade – hinter der Wärmepumpe ihr
        /// Heizstab –, dahinter die Maschinen ohne Platz, der Antrieb und zuletzt das Ungedeckte.
        /// </summary>
        public static IReadOnlyList<string> Waerme(IEnumerable<string> kaskade)
        {
            var folge = new List<string> { GESAMT, WAERME_KOPPLUNG_KAELTEMASCHINE, WAERME_KOPPLUNG_WAERMEPUMPE };
            // Skips null and anything already listed, so a machine named twice, or placed by the
            // cascade and again in WAERME_OHNE_PLATZ, keeps its first place.
            void Dazu(string s) { if (s != null && !folge.Contains(s)) folge.Add(s); }

            // Only the first four cascade entries get a place. A null cascade yields the fixed
            // order alone. Names are trimmed, then matched exactly, and unknown names are ignored.
            foreach (string j in (kaskade ?? []).Take(4))
                switch (j?.Trim())
                {
                    // The heating rod always follows directly behind the heat pump when the pump
                    // has a place.
                    case "Wärmepumpe": Dazu("WAERMEPUMPE"); Dazu("HEIZSTAB"); break;
                    case "Heizkessel": Dazu("HEIZKESSEL"); break;
                    case "Solarthermie": Dazu("SOLARTHERMIE"); break;
                    case "BHKW": Dazu("BHKW_WAERME"); break;
                }
            // Machines without a cascade place follow in this fixed order.
            foreach (string j in WAERME_OHNE_PLATZ) Dazu(j);
            Dazu("ANTRIEB");
            Dazu("UNGEDECKT");
            return folge;
        }

        /// <summary>
        /// Die Folge der Kältedeckungen: Kopplung, Sorption, frei, Speicher; je Rang die
        /// Kältemaschine oder der Kühlbetrieb der Wärmepumpe; dann die übrigen Maschinen,
        /// dezentral, ungedeckt.
        /// </summary>
        public static IReadOnlyList<string> Kaelte(IEnumerable<bool> maschineJeRang)
        {
            var folge = new List<string> { "KOPPLUNG", "SORPTION", "FREIE_KUEHLUNG", "SPEICHER" };
            foreach (bool j in maschineJeRang ?? [])
            {
                string k = j ? "KAELTEMASCHINE" : "WP_KUEHLBETRIEB";
                // Each key enters once, at its first rank. For example, [false, true] puts
                // WP_KUEHLBETRIEB before KAELTEMASCHINE.
                if (!folge.Contains(k)) folge.Add(k);
            }
            // Keys not brought in by a rank still appear, so the list always has eight entries.
            foreach (string k in new[] { "KAELTEMASCHINE", "WP_KUEHLBETRIEB", "DEZENTRAL", "UNGEDECKT" })
                if (!folge.Contains(k)) folge.Add(k);
            return folge;
        }

        /// <summary>
        /// Der Rang einer Kältedeckung: KOPPLUNG → SORPTION → Maschine oder Kühlbetrieb →
        /// TAKTSTROM → DEZENTRAL; alles übrige steht zuletzt.
        /// </summary>
        public static int KaeltebezugRang(string schluessel) => schluessel switch
        {
            "KOPPLUNG" => 0,
            "SORPTION" => 1,
            "KAELTEMASCHINE" or "WP_KUEHLBETRIEB" => 2,
            "TAKTSTROM" => 3,
            "DEZENTRAL" => 4,
            _ => 5
        };

        /// <summary>
        /// Die Posten stabil nach einer Deckungsfolge ordnen: Schlüssel, die in der Folge fehlen,
        /// stehen zuletzt; bei gleichem Platz bleibt es bei der überlieferten Reihenfolge.
        /// </summary>
        public static List<T> Ordnen<T>(IEnumerable<T> posten, Func<T, string> schluessel,
            IReadOnlyList<string> folge)
        {
            // OrderBy is stable, so equal places keep their input order. A null posten gives an
            // empty list. A null folge leaves the input order unchanged.
            return (posten ?? []).OrderBy(p =>
            {
                int i = folge == null ? -1 : IndexVon(folge, schluessel(p));
                // Keys missing from the sequence get int.MaxValue and land behind every listed
                // key.
                return i < 0 ? int.MaxValue : i;
            }).ToList();
        }

        /// <summary>
        /// Wie <see cref="Ordnen{T}(IEnumerable{T}, Func{T, string}, IReadOnlyList{string})"/>,
        /// aber der Rang je Schlüssel kommt unmittelbar aus einer Funktion; bei gleichem Rang
        /// bleibt es bei der überlieferten Reihenfolge.
        /// </summary>
        public static List<T> Ordnen<T>(IEnumerable<T> posten, Func<T, string> schluessel,
            Func<string, int> rang)
        {
            // Stable as well: items with the same rank keep their input order.
            return (posten ?? []).OrderBy(p => rang(schluessel(p))).ToList();
        }

        /// <summary>
        /// Ordinal comparison, first match wins. Returns -1 when the key is absent.
        /// </summary>
        private static int IndexVon(IReadOnlyList<string> folge, string s)
        {
            for (int i = 0; i < folge.Count; i++)
                if (string.Equals(folge[i], s, StringComparison.Ordinal)) return i;
            return -1;
        }
    }

    public sealed class EnergieflussKnoten
    {
        /// <summary>
        /// The prefix keeps node marks apart from flow marks.
        /// </summary>
        public string Marke => "knoten:" + Id;
        public string Id = "", Name = "", Kurzname = "";
        public EnergieflussKnotenart Art;
        public int Spalte;
        public int Rang;                   // Reihenfolge innerhalb der Spalte
        public double ZuflussMwh, AbflussMwh, RestMwh;
        public bool Geschlossen = true;
        public bool Geprueft;
        public string Zeigertext = "";
        public List<string> Gebuendelt = new List<string>();
        internal string Gruppe, Zusatz;
        internal bool IstBedarf;
    }

    public sealed class EnergieflussFluss
    {
        /// <summary>
        /// Two flows with the same endpoints share one mark.
        /// </summary>
        public string Marke => "fluss:" + Von + ":" + Nach;
        public string Von = "", Nach = "", Formel = "", Zeigertext = "";
        public double Mwh, AnteilProzent;
        public EnergieflussForm Form;
        public EnergieflussHerkunft Herkunft;
    }

    public sealed class EnergieflussBilanz
    {
        /// <summary>
        /// Depends only on flows, so a balance with nodes but no flows counts as empty.
        /// </summary>
        public bool Leer => Fluesse.Count == 0;
        public int IdProjekt;
        public string Version = "";
        public bool Englisch;
        public bool Simuliert;
        public EnergieflussDarstellung Darstellung;
        public string Grund = "";          // der besondere Fall, wenn keine Bilanz zu zeichnen ist
        public List<EnergieflussKnoten> Knoten = new List<EnergieflussKnoten>();
        public List<EnergieflussFluss> Fluesse = new List<EnergieflussFluss>();
        public List<string> Hinweise = new List<string>();

        public EnergieflussKnoten KnotenMit(string id) => Knoten.FirstOrDefault(k => k.Id == id);
        /// <summary>
        /// Sums every flow between the pair, whereas FlussMit returns only the first.
        /// </summary>
        public double Fluss(string von, string nach) =>
            Fluesse.Where(f => f.Von == von && f.Nach == nach).Sum(f => f.Mwh);
        public EnergieflussFluss FlussMit(string von, string nach) =>
            Fluesse.FirstOrDefault(f => f.Von == von && f.Nach == nach);

        /// <summary>
        /// Der Inhalt der Bilanz als Text für eine KI: je Fluss der Herkunftsknoten, der Zielknoten,
        /// die Energiemenge und der Prozentanteil, dahinter die Herkunft des Flusses; zuletzt die
        /// Hinweise. Ist die Bilanz leer, steht nach dem Kopf nur der Grund.
        /// </summary>
        public string KiText()
        {
            var sb = new System.Text.StringBuilder();
            // The header uses invariant culture, while the flow lines below use the culture chosen
            // by Englisch.
            sb.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                Energiefluss.T("EF_KI_KOPF", Englisch), Version));
            if (Leer)
            {
                if (!string.IsNullOrEmpty(Grund)) sb.AppendLine(Grund);
                return sb.ToString();
            }
            var k = Energiefluss.Kultur(Englisch);
            foreach (var f in Fluesse)
            {
                // An unknown node id is written as the raw id.
                string von = KnotenMit(f.Von)?.Name ?? f.Von;
                string nach = KnotenMit(f.Nach)?.Name ?? f.Nach;
                sb.Append(string.Format(k, Energiefluss.T("EF_ZEIGER_FLUSS", Englisch),
                    von, nach, Energiefluss.Zahl(f.Mwh, k), Energiefluss.Prozent(f.AnteilProzent, k)));
                sb.Append(" · ").AppendLine(Energiefluss.HerkunftText(f.Herkunft, Englisch));
            }
            foreach (var h in Hinweise) sb.AppendLine(h);
            return sb.ToString();
        }
    }
}
