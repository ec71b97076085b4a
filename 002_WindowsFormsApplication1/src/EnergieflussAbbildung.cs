/*
 * Turns an energy balance into drawing data for a flow diagram. Bild copies the valid nodes and
 * flows into private working objects and folds storage nodes into a bus. It then drops bands under
 * MINDEST_BAND_MWH, hides small end losses, removes nodes left without bands, gives every node a
 * lane and projects the result into EnergieflussBildDaten with a legend. These steps mutate the
 * same working lists in a fixed order, and later steps depend on earlier ones: lanes, for example,
 * come from the final band set, so folded storages get none. Gefiltert and Umfeld only work on a
 * finished picture, narrowing it to one energy form or to the bands around a clicked node, while
 * the remaining members map forms, filters and views to lanes, colour roles, band kinds and
 * localized texts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    /// <summary>
    ///   Reine Abbildung der Energieflüsse: Filter, Vereinfachungen, Spuren, Legende und
    ///   Umfeld.
    /// </summary>
    public static class EnergieflussAbbildung
    {
        /// <summary>Ein Verlustband unter diesem Anteil der größeren Seite seines Ausgangsknotens
        /// bleibt unsichtbar; es erscheint im Zeigertext dieses Knotens.</summary>
        public const double KLEINVERLUST_ANTEIL = 0.01;

        /// <summary>Bänder unter diesem Wert (MWh) werden weder gezeichnet noch als Umfeld gezählt.</summary>
        public const double MINDEST_BAND_MWH = 0.05;

        /// <summary>Die Reihenfolge der Legendeneinträge.</summary>
        private static readonly EnergieflussForm[] LEGENDENFOLGE =
        {
            EnergieflussForm.Strom,
            EnergieflussForm.Waerme,
            EnergieflussForm.Kaelte,
            EnergieflussForm.Brennstoff,
            EnergieflussForm.Umwelt,
            EnergieflussForm.Verlust,
            EnergieflussForm.Rest,
        };

        /// <summary>
        ///   Baut aus der Bilanz alles, was gezeichnet wird — Filter, Vereinfachung,
        ///   Spuren und Legende bereits angewandt. Reine Funktion.
        /// </summary>
        public static EnergieflussBildDaten Bild(EnergieflussBilanz bilanz,
            EnergieflussFilter filter = EnergieflussFilter.Alle)
        {
            var bild = new EnergieflussBildDaten();
            // A null balance yields an empty picture, without stage titles.
            if (bilanz == null) return bild;
            bool en = bilanz.Englisch;
            CultureInfo kultur = Energiefluss.Kultur(en);
            bild.Stufentitel = Stufentitel(en);

            // knoten is the ordinal lookup by id; folge keeps the balance order, which becomes the
            // drawing order of the nodes.
            var knoten = new Dictionary<string, AKnoten>(StringComparer.Ordinal);
            var folge = new List<AKnoten>();
            int rang = 0;
            foreach (EnergieflussKnoten k in bilanz.Knoten)
            {
                // The first node with a given id wins; later duplicates, nulls and nodes without
                // an id are skipped, and Rang counts only the accepted nodes.
                if (k == null || string.IsNullOrEmpty(k.Id) || knoten.ContainsKey(k.Id)) continue;
                var a = new AKnoten
                {
                    Q = k, Id = k.Id, Name = k.Name ?? "", Kurzname = k.Kurzname ?? "",
                    Art = k.Art, Zu = k.ZuflussMwh, Ab = k.AbflussMwh, Rang = rang++,
                    Zeigertext = string.IsNullOrEmpty(k.Zeigertext) ? (string)null : k.Zeigertext,
                };
                knoten[a.Id] = a;
                folge.Add(a);
            }

            var baender = new List<ABand>();
            foreach (EnergieflussFluss f in bilanz.Fluesse)
            {
                // A flow is dropped if its amount is not a positive finite number, if it is a
                // self-loop, or if either end is not an accepted node, so every band left has both
                // ends in knoten and later steps index it without checks.
                if (f == null || !double.IsFinite(f.Mwh) || f.Mwh <= 0 ||
                    string.IsNullOrEmpty(f.Von) || string.IsNullOrEmpty(f.Nach) ||
                    f.Von == f.Nach || !knoten.ContainsKey(f.Von) || !knoten.ContainsKey(f.Nach)) continue;
                baender.Add(new ABand { Q = f, Von = f.Von, Nach = f.Nach, Mwh = f.Mwh,
                    Form = f.Form,
                    Zeigertext = string.IsNullOrEmpty(f.Zeigertext) ? (string)null : f.Zeigertext });
            }

            // Folding runs before the minimum-size cut, so small flows merged into one band still
            // count; e.g. two 0.03 MWh storage outflows at the same bus towards the same sink
            // become one 0.06 MWh band and survive the 0.05 limit.
            SpeicherFalten(knoten, folge, baender, en, kultur);
            // This cut runs before Kleinverluste, so a loss band under 0.05 MWh is removed
            // silently and is not named in its node's pointer text.
            baender.RemoveAll(b => b.Mwh < MINDEST_BAND_MWH);
            Kleinverluste(knoten, baender, en, kultur);

            // Nodes that lost all their bands to folding or to the cuts are removed from both the
            // order and the lookup; any node stays only while at least one band still touches it.
            var mitBand = new HashSet<string>(
                baender.Select(b => b.Von).Concat(baender.Select(b => b.Nach)), StringComparer.Ordinal);
            folge.RemoveAll(k => !mitBand.Contains(k.Id));
            foreach (string id in knoten.Keys.Where(id => !mitBand.Contains(id)).ToList())
                knoten.Remove(id);

            // Lanes are assigned only now, from the final band set.
            Spuren(knoten, folge, baender);

            bild.Knoten = folge.Select(Bildknoten).ToList();
            bild.Baender = baender.Select(Bildband).ToList();
            // The legend lists only the forms of the bands that are actually drawn.
            bild.Legende = Legende(baender, en);

            // Filter last, after simplifications and lane assignment: complete bands only.
            return filter == EnergieflussFilter.Alle ? bild : Gefiltert(bild, filter, en);
        }

        /// <summary>Die vier lokalisierten Stufentitel.</summary>
        public static IReadOnlyList<string> Stufentitel(bool englisch)
        {
            // Fixed order of the four stage captions, each looked up by its resource key.
            return new[]
            {
                Energiefluss.T("EF_ST_EINSATZ", englisch),
                Energiefluss.T("EF_ST_ANLAGEN", englisch),
                Energiefluss.T("EF_ST_ENERGIEFORM", englisch),
                Energiefluss.T("EF_ST_NUTZEN", englisch),
            };
        }

        /// <summary>Die Filterzeile: der Text für alle oder der Legendentext der gefilterten Energieform.</summary>
        public static string Filtertext(EnergieflussFilter filter, bool englisch)
        {
            // For any filter other than Alle the text is the legend caption of the form that
            // FormDesFilters returns.
            return filter == EnergieflussFilter.Alle
                ? Energiefluss.T("EF_FILTER_ALLE", englisch)
                : Legendentext(FormDesFilters(filter), englisch);
        }

        /// <summary>Der Überschrifttext der wählbaren Ansichten in der Bedieneroberfläche.</summary>
        public static string Darstellungstext(EnergieflussDarstellung darstellung, bool englisch)
        {
            string schluessel;
            // Any value other than Zuordnung and Stufen, unknown values included, gets the chain
            // caption.
            switch (darstellung)
            {
                case EnergieflussDarstellung.Zuordnung: schluessel = "EF_DARSTELLUNG_ZUORDNUNG"; break;
                case EnergieflussDarstellung.Stufen: schluessel = "EF_DARSTELLUNG_STUFEN"; break;
                default: schluessel = "EF_DARSTELLUNG_KETTE"; break;
            }
            return Energiefluss.T(schluessel, englisch);
        }

        /// <summary>Die Energieform eines Filters.</summary>
        public static EnergieflussForm FormDesFilters(EnergieflussFilter filter)
        {
            // Only Kaelte and Strom have their own case; every other value, Waerme as well as
            // Alle, maps to heat.
            switch (filter)
            {
                case EnergieflussFilter.Kaelte: return EnergieflussForm.Kaelte;
                case EnergieflussFilter.Strom: return EnergieflussForm.Strom;
                default: return EnergieflussForm.Waerme;
            }
        }

        /// <summary>
        ///   Die Energieform eines gezeichneten Bandes: aus der Rolle, für Verlust und Rest
        ///   ersatzweise aus der Bandart; null, wenn keine bestimmbar ist.
        /// </summary>
        public static EnergieflussForm? Form(EnergieflussBildBand b)
        {
            // The colour role takes precedence, and the band kind is only consulted for loss and
            // remainder; a band whose role matches none of these and whose kind is neither loss
            // nor unassigned yields null.
            if (b == null) return null;
            if (b.Rolle == Farbrolle.STROM) return EnergieflussForm.Strom;
            if (b.Rolle == Farbrolle.WAERME) return EnergieflussForm.Waerme;
            if (b.Rolle == Farbrolle.KAELTE) return EnergieflussForm.Kaelte;
            if (b.Rolle == Farbrolle.BRENNSTOFF) return EnergieflussForm.Brennstoff;
            if (b.Rolle == Farbrolle.UMWELTWAERME) return EnergieflussForm.Umwelt;
            if (b.Rolle == Farbrolle.VERLUST || b.Art == EnergieflussBandart.Verlust) return EnergieflussForm.Verlust;
            if (b.Rolle == Farbrolle.REST || b.Art == EnergieflussBandart.NichtZugeordnet) return EnergieflussForm.Rest;
            return null;
        }

        /// <summary>
        ///   Eine Ansicht des schon vereinfachten Bildes: die Bänder der gewählten
        ///   Energieform und alle Bänder an Knoten, die diese Form führen; Verlustbänder
        ///   nur von solchen Knoten. Es bleiben die Knoten dieser Bänder und die Legende
        ///   ihrer Rollen. Ohne passende Bänder ist die Ansicht leer und trägt einen Hinweis.
        /// </summary>
        public static EnergieflussBildDaten Gefiltert(
            EnergieflussBildDaten daten, EnergieflussFilter filter, bool englisch)
        {
            // Without data the result is an empty picture that only records the filter; with Alle
            // the input instance itself is returned, not a copy.
            if (daten == null) return new EnergieflussBildDaten { Filter = filter };
            if (filter == EnergieflussFilter.Alle) return daten;
            EnergieflussForm form = FormDesFilters(filter);
            var bild = new EnergieflussBildDaten { Filter = filter, Stufentitel = daten.Stufentitel };
            // Kind per node id, first occurrence wins; the map also serves as the set of known ids
            // for the band check below.
            var art = new Dictionary<string, EnergieflussKnotenart>(StringComparer.Ordinal);
            foreach (EnergieflussBildKnoten k in daten.Knoten ?? Array.Empty<EnergieflussBildKnoten>())
                if (k != null && !string.IsNullOrEmpty(k.Kennung) && !art.ContainsKey(k.Kennung))
                    art[k.Kennung] = k.Art;
            // Same validity rules as in Bild: a positive finite amount, no self-loop, both ends
            // known.
            var baender = (daten.Baender ?? Array.Empty<EnergieflussBildBand>())
                .Where(b => b != null && double.IsFinite(b.Mwh) && b.Mwh > 0 && b.Von != null && b.Nach != null &&
                             b.Von != b.Nach && art.ContainsKey(b.Von) && art.ContainsKey(b.Nach)).ToList();
            // formen collects, per node id, the forms of the non-loss bands that touch it.
            var formen = new Dictionary<string, HashSet<EnergieflussForm>>(StringComparer.Ordinal);
            void Merken(string id, EnergieflussForm f)
            {
                HashSet<EnergieflussForm> set;
                if (!formen.TryGetValue(id, out set)) formen[id] = set = new HashSet<EnergieflussForm>();
                set.Add(f);
            }
            foreach (EnergieflussBildBand b in baender)
            {
                // Loss bands, whether by kind or because they lead into a loss node, do not decide
                // which forms a node carries.
                if (b.Art == EnergieflussBandart.Verlust || art[b.Nach] == EnergieflussKnotenart.Verlust) continue;
                EnergieflussForm? f = Form(b);
                if (!f.HasValue) continue;
                Merken(b.Von, f.Value);
                // A converter takes forms only from its outgoing bands, so fuel flowing into a
                // converter does not mark it as a fuel node; every other target also takes the
                // form of the bands reaching it.
                if (art[b.Nach] != EnergieflussKnotenart.Wandler) Merken(b.Nach, f.Value);
            }
            bool HatForm(string id)
            {
                HashSet<EnergieflussForm> set;
                return formen.TryGetValue(id, out set) && set.Contains(form);
            }
            // Example with filter Strom: a converter with outgoing electricity and heat carries
            // Strom, so its heat outflow and its fuel inflow are kept, and its loss band is kept
            // too because its origin carries Strom; a heat band between two nodes that carry no
            // electricity is dropped.
            var gewaehlt = baender.Where(b =>
            {
                if (b.Art == EnergieflussBandart.Verlust || art[b.Nach] == EnergieflussKnotenart.Verlust)
                    return HatForm(b.Von);
                return Form(b) == form || HatForm(b.Von) || HatForm(b.Nach);
            }).ToList();
            // With no matching band, only the filter, the stage titles and a notice formatted with
            // the form's legend caption are set.
            if (gewaehlt.Count == 0)
            {
                bild.Hinweis = string.Format(Energiefluss.Kultur(englisch), Energiefluss.T("EF_FILTER_LEER", englisch),
                    Legendentext(form, englisch));
                return bild;
            }
            var mitBand = new HashSet<string>(
                gewaehlt.Select(b => b.Von).Concat(gewaehlt.Select(b => b.Nach)), StringComparer.Ordinal);
            // Nodes keep their input order; only those at an end of a kept band remain.
            bild.Knoten = (daten.Knoten ?? Array.Empty<EnergieflussBildKnoten>())
                .Where(k => k != null && mitBand.Contains(k.Kennung)).ToList();
            bild.Baender = gewaehlt;
            // A band without a role falls back to the role of its form, and to the remainder role
            // when no form is found; the legend keeps, in input order, only entries with one of
            // these roles.
            var rollen = new HashSet<Farbrolle>(gewaehlt.Select(b => b.Rolle ?? Rolle(Form(b).GetValueOrDefault(EnergieflussForm.Rest))));
            bild.Legende = (daten.Legende ?? Array.Empty<EnergieflussBildLegende>())
                .Where(l => l != null && rollen.Contains(l.Rolle)).ToList();
            return bild;
        }

        /// <summary>
        ///   Das Umfeld eines angeklickten Knotens: bei einem Bus seine eigenen Bänder,
        ///   sonst die Ketten der Bänder zu ihm hin und von ihm weg, jeweils bis zum
        ///   nächsten Bus. Jeder Eintrag lautet "fluss:Von:Nach".
        /// </summary>
        public static IReadOnlyList<string> Umfeld(EnergieflussBildDaten daten, string kennung)
        {
            // An empty list is returned for missing data, an empty id, or an id that is not a node
            // of the picture.
            var umfeld = new List<string>();
            if (daten == null || string.IsNullOrEmpty(kennung)) return umfeld;
            var art = new Dictionary<string, EnergieflussKnotenart>(StringComparer.Ordinal);
            foreach (EnergieflussBildKnoten k in daten.Knoten ?? Array.Empty<EnergieflussBildKnoten>())
                if (k != null && !string.IsNullOrEmpty(k.Kennung) && !art.ContainsKey(k.Kennung))
                    art[k.Kennung] = k.Art;
            if (!art.ContainsKey(kennung)) return umfeld;
            // Unlike Gefiltert, band amounts are not checked here; only the ends must be known and
            // distinct.
            var baender = (daten.Baender ?? Array.Empty<EnergieflussBildBand>())
                .Where(b => b != null && b.Von != null && b.Nach != null && b.Von != b.Nach &&
                             art.ContainsKey(b.Von) && art.ContainsKey(b.Nach)).ToList();
            // gesehen keeps each entry once, in the order first reached, even when two bands share
            // both ends or a band is reached from both chains.
            var gesehen = new HashSet<string>(StringComparer.Ordinal);
            void Band(EnergieflussBildBand b)
            {
                string eintrag = "fluss:" + b.Von + ":" + b.Nach;
                if (gesehen.Add(eintrag)) umfeld.Add(eintrag);
            }
            if (art[kennung] == EnergieflussKnotenart.Bus)
            {
                // Ein Bus: nur seine eigenen Bänder.
                foreach (EnergieflussBildBand b in baender.Where(b => b.Von == kennung || b.Nach == kennung))
                    Band(b);
                return umfeld;
            }
            // besucht marks a node once per direction through its prefix, so the same node can be
            // walked once inward and once outward, and cycles among non-bus nodes end.
            var besucht = new HashSet<string>(StringComparer.Ordinal);
            void Kette(string id, bool ein)
            {
                if (!besucht.Add((ein ? "<" : ">") + id)) return;
                foreach (EnergieflussBildBand b in baender.Where(b => ein ? b.Nach == id : b.Von == id))
                {
                    Band(b);
                    string weiter = ein ? b.Von : b.Nach;
                    // A bus band is included, but the walk stops at the bus; e.g. for source G ->
                    // converter K -> bus strom, clicking K gives "fluss:G:K" and then
                    // "fluss:K:strom", and nothing beyond strom.
                    if (art[weiter] != EnergieflussKnotenart.Bus) Kette(weiter, ein);
                }
            }
            Kette(kennung, true);   // die Einsatzkette hinter dem Element
            Kette(kennung, false);  // die Versorgung von ihm weg
            return umfeld;
        }

        // --- Interna der Abbildung -------------------------------------------------

        private sealed class AKnoten
        {
            /// <summary>
            /// Working copy of a balance node; Q keeps the source node so that its Zusatz text can
            /// be read during folding.
            /// </summary>
            public EnergieflussKnoten Q;
            public string Id, Name, Kurzname, Zeigertext;
            public EnergieflussKnotenart Art;
            /// <summary>
            /// Inflow and outflow from the balance; they are not recomputed when bands are folded
            /// or removed, so thresholds and pointer texts use the original totals.
            /// </summary>
            public double Zu, Ab;
            /// <summary>
            /// Position among the accepted nodes, in input order.
            /// </summary>
            public int Rang;
            /// <summary>
            /// Null until Spuren assigns it.
            /// </summary>
            public EnergieflussSpur? Spur;
        }

        /// <summary>
        /// Working copy of a flow; its ends and amount are changed in place while storages are
        /// folded.
        /// </summary>
        private sealed class ABand
        {
            /// <summary>
            /// The source flow; a band created by merging keeps the flow it was first created from.
            /// </summary>
            public EnergieflussFluss Q;
            public string Von, Nach, Zeigertext;
            public double Mwh;
            public EnergieflussForm Form;
            /// <summary>
            /// The part of Mwh that was routed through folded storages, with Speicher naming each
            /// of those storages once.
            /// </summary>
            public double UeberSpeicher;
            public readonly List<string> Speicher = new List<string>();
        }

        /// <summary>
        ///   Faltet jeden Speicher in seinen Bus (der Ursprung des größten Eingangsbandes
        ///   aus einem Bus, sonst des größten Eingangsbandes überhaupt): Eingänge aus
        ///   anderen Knoten werden auf den Bus umgelegt, Verlustbänder hängen danach am Bus,
        ///   alle übrigen Abgänge laufen "über Speicher" vom Bus weiter. Die Zeigertexte
        ///   dazu werden hier lokalisiert gebildet.
        /// </summary>
        private static void SpeicherFalten(Dictionary<string, AKnoten> knoten, List<AKnoten> folge,
            List<ABand> baender, bool en, CultureInfo kultur)
        {
            // Iterates over a snapshot, since folded storages are removed from folge inside the
            // loop.
            foreach (AKnoten s in folge.Where(k => k.Art == EnergieflussKnotenart.Speicher).ToList())
            {
                var einkommend = baender.Where(b => b.Nach == s.Id).ToList();
                // A storage without inflow is not folded and keeps its own node and bands.
                if (einkommend.Count == 0) continue;
                // The bus is the origin of the largest inflow that comes from a Bus node,
                // otherwise of the largest inflow of any kind, which can be a node that is not a
                // bus; among equal amounts the first band wins. Example: 30 MWh from bus B and 50
                // MWh from converter W choose B.
                ABand eingang = einkommend.Where(b => knoten[b.Von].Art == EnergieflussKnotenart.Bus)
                                          .OrderByDescending(b => b.Mwh).FirstOrDefault()
                                ?? einkommend.OrderByDescending(b => b.Mwh).First();
                AKnoten bus = knoten[eingang.Von];
                // beladung is the total inflow and rest will sum the non-loss outflows; both
                // appear in the bus pointer text.
                double beladung = einkommend.Sum(b => b.Mwh), rest = 0;
                // Inflows from the chosen bus disappear, while other inflows are redirected to end
                // at the bus and are added to an existing origin->bus band if there is one; e.g.
                // 10 MWh from W into the storage becomes +10 MWh on W->B.
                foreach (ABand b in einkommend)
                {
                    baender.Remove(b);
                    if (b.Von == bus.Id) continue;
                    Verschmelzen(baender, b.Von, bus.Id, b, null);
                }
                // Snapshot, since matching bands are removed or rewired inside the loop.
                foreach (ABand b in baender.Where(b => b.Von == s.Id).ToList())
                {
                    if (knoten[b.Nach].Art == EnergieflussKnotenart.Verlust)
                    {
                        b.Von = bus.Id;   // Selbstverbrauchsverlust bleibt am Bus
                        continue;
                    }
                    rest += b.Mwh;
                    baender.Remove(b);
                    // An outflow back into the chosen bus would become a bus-to-bus self loop, so it
                    // is dropped without merging.
                    if (b.Nach == bus.Id) continue;
                    // Merged into bus->target and counted as routed via storage; e.g. 35 MWh from
                    // the storage to H onto an existing 50 MWh band B->H gives 85 MWh with
                    // UeberSpeicher 35.
                    Verschmelzen(baender, bus.Id, b.Nach, b, s.Name);
                }
                // This runs once per folded storage and rewrites the text of every via-storage
                // band of this bus, replacing any earlier text, so a band fed by two storages ends
                // up naming both.
                foreach (ABand b in baender.Where(b => b.Von == bus.Id && b.UeberSpeicher > 0))
                {
                    AKnoten r = knoten[b.Nach];
                    // The share refers to the target's balance inflow, or to the band's own amount
                    // when that inflow is zero, which gives 100 %; a target inflow of 170 and a
                    // band of 85 give 50 %.
                    double basis = r.Zu > 0 ? r.Zu : b.Mwh;
                    b.Zeigertext = string.Format(kultur, Energiefluss.T("EF_ZEIGER_FLUSS", en),
                        bus.Name, r.Name, Energiefluss.Zahl(b.Mwh, kultur),
                        Energiefluss.Prozent(100.0 * b.Mwh / basis, kultur))
                        + " · " + string.Format(kultur, Energiefluss.T("EF_ZEIGER_UEBER_SPEICHER", en),
                        Energiefluss.Zahl(b.UeberSpeicher, kultur), string.Join(", ", b.Speicher));
                }
                string wegText = string.Format(kultur, Energiefluss.T("EF_ZEIGER_SPEICHER_AM_BUS", en),
                    s.Name, Energiefluss.Zahl(beladung, kultur), Energiefluss.Zahl(rest, kultur));
                if (!string.IsNullOrEmpty(s.Q != null ? s.Q.Zusatz : null)) wegText += " · " + s.Q.Zusatz;
                // Appended to the bus's existing pointer text, or else to its default node text,
                // so several storages at one bus each add their own part.
                bus.Zeigertext = (bus.Zeigertext ?? Knotentext(bus, en, kultur)) + " · " + wegText;
                string suffix = " · " + Energiefluss.T("EF_SP_SPEICHER", en);
                // The suffix is added only once, even when several storages fold into the same
                // bus.
                if (!bus.Name.EndsWith(suffix, StringComparison.Ordinal)) bus.Name += suffix;
                // Removed last: by now no band refers to the storage, because its inflows were
                // removed and its outflows were moved to the bus or dropped.
                folge.Remove(s);
                knoten.Remove(s.Id);
            }
        }

        /// <summary>Verschmilzt ein verschobenes Band in ein etwaiges Band von->nach.</summary>
        private static void Verschmelzen(List<ABand> baender, string von, string nach, ABand quelle,
            string speicherName)
        {
            // Only the first band with these ends is used; a new band takes the source flow and
            // form of the moved band and starts at zero, while an existing band keeps its own form
            // even if the moved band has another.
            ABand ziel = baender.FirstOrDefault(b => b.Von == von && b.Nach == nach);
            if (ziel == null)
            {
                ziel = new ABand { Q = quelle.Q, Von = von, Nach = nach, Mwh = 0, Form = quelle.Form };
                baender.Add(ziel);
            }
            ziel.Mwh += quelle.Mwh;
            // Without a storage name the amount is only added, as happens for redirected inflows.
            if (speicherName != null)
            {
                ziel.UeberSpeicher += quelle.Mwh;
                if (!ziel.Speicher.Contains(speicherName)) ziel.Speicher.Add(speicherName);
            }
        }

        /// <summary>
        /// Default pointer text of a node, built from its name and its balance inflow and outflow.
        /// </summary>
        private static string Knotentext(AKnoten k, bool en, CultureInfo kultur)
        {
            return string.Format(kultur, Energiefluss.T("EF_ZEIGER_KNOTEN", en), k.Name,
                Energiefluss.Zahl(k.Zu, kultur), Energiefluss.Zahl(k.Ab, kultur));
        }

        /// <summary>
        ///   Kleine Endverluste ausblenden: ein Verlustband unter KLEINVERLUST_ANTEIL der
        ///   größeren Seite seines Ausgangsknotens entfällt und wird im Zeigertext dieses
        ///   Knotens genannt.
        /// </summary>
        private static void Kleinverluste(Dictionary<string, AKnoten> knoten, List<ABand> baender,
            bool en, CultureInfo kultur)
        {
            // Snapshot, since small loss bands are removed inside the loop.
            foreach (ABand b in baender.Where(b => knoten[b.Nach].Art == EnergieflussKnotenart.Verlust).ToList())
            {
                AKnoten w = knoten[b.Von], v = knoten[b.Nach];
                // The limit is 1 % of the larger of the origin's balance inflow and outflow; e.g.
                // an inflow of 200 and an outflow of 190 give a limit of 2, so a 1.5 MWh loss is
                // hidden and a 2.0 MWh loss stays.
                if (b.Mwh >= KLEINVERLUST_ANTEIL * Math.Max(w.Zu, w.Ab)) continue;
                baender.Remove(b); // Nur der Endverlust ist klein; die Wandlung am Knoten bleibt.
                // Each hidden loss adds its own part to the origin's text; a loss node left
                // without bands is then removed in Bild.
                w.Zeigertext = (w.Zeigertext ?? Knotentext(w, en, kultur)) + " · " +
                    string.Format(kultur, Energiefluss.T("EF_ZEIGER_KLEINVERLUST", en),
                    v.Name, Energiefluss.Zahl(b.Mwh, kultur));
            }
        }

        /// <summary>Die Spur einer Energieform: Kälte, Strom, sonst Wärme.</summary>
        public static EnergieflussSpur SpurDerForm(EnergieflussForm form)
        {
            // Forms without a lane of their own, such as fuel, environment, loss or remainder,
            // fall to heat.
            switch (form)
            {
                case EnergieflussForm.Kaelte: return EnergieflussSpur.Kaelte;
                case EnergieflussForm.Strom: return EnergieflussSpur.Strom;
                default: return EnergieflussSpur.Waerme;
            }
        }

        /// <summary>
        ///   Spuren zuweisen: Busse nach ihrer Kennung oder ihrem größten Eingang, Wandler
        ///   und Speicher nach ihren nutzbaren Abgängen, Senken nach ihrem größten Zufluss,
        ///   Quellen nach ihrem größten Abfluss, Verluste nach ihrem Ausgangsknoten,
        ///   übrige Knoten nach ihrem größten Band.
        /// </summary>
        private static void Spuren(Dictionary<string, AKnoten> knoten, List<AKnoten> folge, List<ABand> baender)
        {
            // First pass over buses, converters and storages, whose lanes the later passes read
            // from their neighbours; a storage still present here had no inflow and was not
            // folded.
            foreach (AKnoten k in folge)
            {
                if (k.Art == EnergieflussKnotenart.Bus)
                {
                    // The ids strom, kaelte and waerme fix the lane; any other bus takes the form
                    // of its largest incoming band, or heat if it has none.
                    k.Spur = k.Id == "strom" ? EnergieflussSpur.Strom : k.Id == "kaelte" ? EnergieflussSpur.Kaelte :
                        k.Id == "waerme" ? EnergieflussSpur.Waerme :
                        SpurDerForm(GroessteForm(baender.Where(b => b.Nach == k.Id)));
                }
                else if (k.Art == EnergieflussKnotenart.Wandler || k.Art == EnergieflussKnotenart.Speicher)
                {
                    // Die Spur folgt der nutzbaren Abgabe; Verlustbänder zählen nicht.
                    var abgehende = baender.Where(b => b.Von == k.Id &&
                        knoten[b.Nach].Art != EnergieflussKnotenart.Verlust).ToList();
                    bool strom = abgehende.Any(b => b.Form == EnergieflussForm.Strom);
                    bool waerme = abgehende.Any(b => b.Form == EnergieflussForm.Waerme);
                    bool kaelte = abgehende.Any(b => b.Form == EnergieflussForm.Kaelte);
                    // Electricity together with heat or cold gives mixed; cold without heat gives
                    // cold; electricity alone gives electricity; heat, heat with cold, or no
                    // usable outflow give heat.
                    k.Spur = strom && (waerme || kaelte) ? EnergieflussSpur.Gemischt :
                        kaelte && !waerme ? EnergieflussSpur.Kaelte : strom ? EnergieflussSpur.Strom :
                        EnergieflussSpur.Waerme;
                }
            }
            // A sink follows the lane of its largest inflow's origin; if that origin has no lane
            // yet, for example a source, the band's own form decides, and a sink without inflow
            // gets heat.
            foreach (AKnoten k in folge.Where(k => k.Art == EnergieflussKnotenart.Senke))
            {
                ABand her = baender.Where(x => x.Nach == k.Id).OrderByDescending(x => x.Mwh).FirstOrDefault();
                k.Spur = her != null && knoten[her.Von].Spur.HasValue ? knoten[her.Von].Spur
                         : SpurDerForm(her?.Form ?? EnergieflussForm.Waerme);
            }
            // Runs after the sinks, so a source that feeds a sink directly takes the sink's lane.
            foreach (AKnoten k in folge.Where(k => k.Art == EnergieflussKnotenart.Quelle))
            {
                ABand hin = baender.Where(x => x.Von == k.Id).OrderByDescending(x => x.Mwh).FirstOrDefault();
                k.Spur = hin != null && knoten[hin.Nach].Spur.HasValue ? knoten[hin.Nach].Spur
                         : SpurDerForm(hin?.Form ?? EnergieflussForm.Waerme);
            }
            foreach (AKnoten k in folge.Where(k => k.Art == EnergieflussKnotenart.Verlust))
            {
                // Uses the first incoming band in list order, not the largest.
                ABand herein = baender.FirstOrDefault(x => x.Nach == k.Id);
                k.Spur = herein != null && knoten[herein.Von].Spur.HasValue ? knoten[herein.Von].Spur
                         : EnergieflussSpur.Waerme;
            }
            // Nodes of any other kind take the form of their largest band in either direction.
            foreach (AKnoten k in folge.Where(k => !k.Spur.HasValue))  // übrige Knoten
                k.Spur = SpurDerForm(GroessteForm(baender.Where(b => b.Von == k.Id || b.Nach == k.Id)));
        }

        private static EnergieflussForm GroessteForm(IEnumerable<ABand> baender)
        {
            // Among equal amounts the earlier band wins because the ordering is stable; an empty
            // set gives heat.
            return baender.OrderByDescending(x => x.Mwh).FirstOrDefault()?.Form ?? EnergieflussForm.Waerme;
        }

        private static EnergieflussBildKnoten Bildknoten(AKnoten k)
        {
            // A sink shows its outflow and every other node its inflow; loss nodes get the loss
            // colour role and all others the node role.
            return new EnergieflussBildKnoten
            {
                Kennung = k.Id, Spur = k.Spur.GetValueOrDefault(EnergieflussSpur.Waerme), Name = k.Name,
                Kurzname = k.Kurzname,
                Mwh = k.Art == EnergieflussKnotenart.Senke ? k.Ab : k.Zu,
                Rolle = k.Art == EnergieflussKnotenart.Verlust ? Farbrolle.VERLUST : Farbrolle.KNOTEN,
                Art = k.Art, Zeigertext = k.Zeigertext,
            };
        }

        /// <summary>Jahressumme eines Knotens: eine Senke zählt mit ihrem Abfluss, alle anderen mit ihrem Zufluss.</summary>
        public static double Jahressumme(EnergieflussKnoten k)
        {
            // Same inflow/outflow choice as the drawn node amount in Bildknoten.
            return k != null && k.Art == EnergieflussKnotenart.Senke ? k.AbflussMwh : k.ZuflussMwh;
        }

        private static EnergieflussBildBand Bildband(ABand b)
        {
            // Role and band kind are both derived from the form alone.
            return new EnergieflussBildBand
            {
                Von = b.Von, Nach = b.Nach, Mwh = b.Mwh, Rolle = Rolle(b.Form),
                Art = Bandart(b.Form), Zeigertext = b.Zeigertext,
            };
        }

        /// <summary>Die Zeichenart des Bandes aus seiner Energieform.</summary>
        public static EnergieflussBandart Bandart(EnergieflussForm form)
        {
            // Only remainder and loss have special kinds; every other form is drawn as a normal
            // band.
            switch (form)
            {
                case EnergieflussForm.Rest: return EnergieflussBandart.NichtZugeordnet;
                case EnergieflussForm.Verlust: return EnergieflussBandart.Verlust;
                default: return EnergieflussBandart.Normal;
            }
        }

        public static Farbrolle Rolle(EnergieflussForm form)
        {
            switch (form)
            {
                // Any form without its own case gets the remainder role.
                case EnergieflussForm.Strom: return Farbrolle.STROM;
                case EnergieflussForm.Waerme: return Farbrolle.WAERME;
                case EnergieflussForm.Kaelte: return Farbrolle.KAELTE;
                case EnergieflussForm.Brennstoff: return Farbrolle.BRENNSTOFF;
                case EnergieflussForm.Umwelt: return Farbrolle.UMWELTWAERME;
                case EnergieflussForm.Verlust: return Farbrolle.VERLUST;
                default: return Farbrolle.REST;
            }
        }

        /// <summary>Der lokalisierte Legendentext einer Energieform.</summary>
        public static string Legendentext(EnergieflussForm form, bool englisch)
        {
            string schluessel;
            switch (form)
            {
                // Any form without its own key gets the remainder caption.
                case EnergieflussForm.Strom: schluessel = "EF_LEG_STROM"; break;
                case EnergieflussForm.Waerme: schluessel = "EF_LEG_WAERME"; break;
                case EnergieflussForm.Kaelte: schluessel = "EF_LEG_KAELTE"; break;
                case EnergieflussForm.Brennstoff: schluessel = "EF_LEG_BRENNSTOFF"; break;
                case EnergieflussForm.Umwelt: schluessel = "EF_LEG_UMWELT"; break;
                case EnergieflussForm.Verlust: schluessel = "EF_LEG_VERLUST"; break;
                default: schluessel = "EF_LEG_REST"; break;
            }
            return Energiefluss.T(schluessel, englisch);
        }

        private static IReadOnlyList<EnergieflussBildLegende> Legende(List<ABand> baender, bool en)
        {
            // Entries follow LEGENDENFOLGE rather than band order, and a form not in that list
            // gets no entry; only the remainder entry is dashed, matching the unassigned kind that
            // Bandart gives remainder bands.
            var vorhanden = new HashSet<EnergieflussForm>(baender.Select(b => b.Form));
            return LEGENDENFOLGE
                .Where(vorhanden.Contains)
                .Select(f => new EnergieflussBildLegende { Rolle = Rolle(f), Text = Legendentext(f, en), Gestrichelt = f == EnergieflussForm.Rest })
                .ToList();
        }
    }
}
