/*
 * Builds the plant schema for the simulation configuration and hands it out as a drawable image.
 * SchemaModellBauen reads the project's heat generators, buffer storages, heat sinks and cooling
 * sequence from the database and turns them into nodes, edges and one cascade chain. Anlagenschema
 * passes that model to SchemaLayout.Anordnen at the fixed width and copies the placed nodes,
 * paths, band and legend into a SchemaBild. Nodes and edges refer to each other only through
 * string keys such as "ERZEUGER_<id>", "QUELLE_<id>" and "SPEICHER_<id>", so the key formats must
 * stay the same wherever they are built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Bausteine;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Anlagenschema der Simulationskonfiguration: das Netz des Projekts
    /// (<see cref="SchemaModell"/>) aus seinen Wärmeerzeugern mit ihrer Quelle, den Pufferspeichern,
    /// den Abnehmern und den Wärmesenken (<c>Z_AnlageSenke</c>), dazu die Kaskade als Kette;
    /// angeordnet vom Kern (<see cref="SchemaLayout"/>) und als <see cref="SchemaBild"/> gegeben.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Breite, mit der das Schema angeordnet wird (die kleinste des Layouts).</summary>
        private const int SCHEMA_BREITE = 890;

        /// <summary>Die Abnehmer des Schemas je Ziel einer Wärmesenke (ein Pufferziel führt über den Puffer).</summary>
        private static readonly (string Schluessel, string Text)[] SCHEMA_ABNEHMER =
        {
            ("ABNEHMER_HEIZUNG", R.KANAL_HEIZUNG_ANZEIGE),
            ("ABNEHMER_BRAUCHWASSER", R.SIM_SCHEMA_ABNEHMER_WARMWASSER),
            ("ABNEHMER_PROZESS", R.KANAL_PROZESS_ANZEIGE),
        };

        /// <summary>
        /// Das Netz des Projekts: je Wärmeerzeuger (<see cref="KASKADENART"/>) ein Knoten mit
        /// seinem Rang in der Kaskade und eine Quelle (Wärmepumpe: ihre Wärmequelle, Solarthermie:
        /// Solarstrahlung, sonst Brennstoff); die Wärmespeicher; die Abnehmer Heizung, Warmwasser
        /// und Prozess. Eine Wärmesenke in einen Puffer lädt ihn (Ladung), eine Senke in einen Kreis
        /// versorgt den Abnehmer; ohne Senke versorgt der Erzeuger die Heizung. Ein Puffer versorgt
        /// den Abnehmer seiner Verwendung. Die Kaskade ist die Kette. Die Kälteerzeuger der Kältefolge
        /// (<see cref="Kaeltefolge.Lesen"/>) stehen nach ihrem Platz auf der Kältebahn und versorgen die Kühlung.
        /// </summary>
        internal static SchemaModell SchemaModellBauen(int idProjekt)
        {
            var m = new SchemaModell();
            // Without the plant table the model stays empty, and Anlagenschema then returns the
            // empty image.
            if (!DataRepository.TabelleVorhanden("Tab_Energieanlagen")) return m;
            // The position of an art in this list decides both the sort order of the generators
            // and their one-based rank below.
            var kaskade = KonfigurationCtrl.KaskadeLesen(idProjekt).ToList();
            // Keeps only types found in KASKADENART, and an empty Bezeichner falls back to the art
            // name. Arts missing from the cascade sort last through int.MaxValue, and ties sort by
            // ID. Example: cascade [A, B] with generators B/5, A/9 and C/2 gives the order 9, 5,
            // 2.
            var erzeuger = DataRepository.GetDataTable("SELECT \"ID\", \"ID_Type\", \"Bezeichner\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"",
                    new DbParam("?", idProjekt)).Rows.Cast<DataRow>()
                .Where(r => KASKADENART.ContainsKey(Ganz(r[1])))
                .Select(r => (Id: Ganz(r[0]), Typ: Ganz(r[1]), Art: KASKADENART[Ganz(r[1])], Titel: Text(r[2]).Length > 0 ? Text(r[2]) : KASKADENART[Ganz(r[1])]))
                .OrderBy(e => kaskade.Contains(e.Art) ? kaskade.IndexOf(e.Art) : int.MaxValue).ThenBy(e => e.Id).ToList();
            // Buffers whose Verwendung is "Kaelte" are left out here because this is the heat
            // side. A missing table gives an empty list.
            var speicher = DataRepository.TabelleVorhanden("Tab_Pufferspeicher")
                ? DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"Gesamtvolumen\", \"Verwendung\" FROM \"Tab_Pufferspeicher\" WHERE \"ID_Projekt\" = ? ORDER BY \"ID\"",
                    new DbParam("?", idProjekt)).Rows.Cast<DataRow>().Where(r => !string.Equals(Text(r[3]), "Kaelte", StringComparison.Ordinal)).ToList()
                : new List<DataRow>();
            var k = CultureInfo.CurrentCulture;
            var abnehmer = new HashSet<string>();
            // An edge is added once per Von/Nach pair. A later edge for the same pair is dropped,
            // even when its art or priority differs.
            void Kante(string von, string nach, SchemaModell.Kantenart art, int prio = 0)
            {
                if (!m.Kantenliste.Any(x => x.Von == von && x.Nach == nach)) m.Kantenliste.Add(new SchemaModell.Kante { Von = von, Nach = nach, Art = art, Prioritaet = prio });
            }
            // Maps a sink target or buffer use to one of three consumer keys. Any other or empty
            // target falls to heating.
            string Abnehmer(string ziel) => ziel switch
            {
                "PufferBrauchwasser" or "Brauchwasser" => "ABNEHMER_BRAUCHWASSER",
                "Prozess" or "PufferProzess" => "ABNEHMER_PROZESS",
                _ => "ABNEHMER_HEIZUNG",
            };

            // Storage nodes are added before the generator loop because a sink can only charge a
            // buffer that m.Finden already locates. The volume is shown with N0 in the current
            // culture, and null shows as 0.
            foreach (DataRow s in speicher)
                m.Knotenliste.Add(new SchemaModell.Knoten
                {
                    Schluessel = "SPEICHER_" + Ganz(s[0]).ToString(CultureInfo.InvariantCulture), ID = Ganz(s[0]), Art = SchemaModell.Knotenart.Speicher,
                    Titel = Text(s[1]), Zeilen = { (Zahl(s[2]) ?? 0).ToString("N0", k) + " l" },
                });
            var kette = new List<SchemaModell.Kettenglied>();
            foreach (var e in erzeuger)
            {
                string schluessel = "ERZEUGER_" + e.Id.ToString(CultureInfo.InvariantCulture);
                // IndexOf gives -1 for an art outside the cascade. That rank becomes 0, which
                // means an empty Rang and no chain link.
                int rang = kaskade.IndexOf(e.Art) + 1;
                m.Knotenliste.Add(new SchemaModell.Knoten
                {
                    Schluessel = schluessel, ID = e.Id, Art = SchemaModell.Knotenart.Erzeuger, Titel = e.Titel,
                    Rang = rang > 0 ? rang.ToString(k) : "", Zeilen = { e.Art },
                });
                // A heat pump shows its own heat source, solar thermal shows solar radiation, and
                // every other generator shows fuel. An empty text falls back to the art name when
                // the node is built.
                string quelle = e.Typ == KaeltemaschineWrgVorschlag.TYP_WAERMEPUMPE ? WqTypLesen(idProjekt, e.Id)
                    : e.Art == "Solarthermie" ? R.SIM_SCHEMA_QUELLE_SOLARSTRAHLUNG : R.SIM_SCHEMA_QUELLE_BRENNSTOFF;
                string qs = "QUELLE_" + e.Id.ToString(CultureInfo.InvariantCulture);
                m.Knotenliste.Add(new SchemaModell.Knoten { Schluessel = qs, ID = e.Id, Art = SchemaModell.Knotenart.Quelle, Titel = quelle.Length > 0 ? quelle : e.Art });
                Kante(qs, schluessel, SchemaModell.Kantenart.Quelle);
                // Sinks come ordered by Rang, then ID, and their Rang becomes the edge priority.
                var senken = DataRepository.TabelleVorhanden("Z_AnlageSenke")
                    ? DataRepository.GetDataTable("SELECT \"Ziel\", \"ID_Puffer\", \"Rang\" FROM \"Z_AnlageSenke\" WHERE \"ID_Anlage\" = ? ORDER BY \"Rang\", \"ID\"",
                        new DbParam("?", e.Id)).Rows.Cast<DataRow>().ToList()
                    : new List<DataRow>();
                foreach (DataRow z in senken)
                {
                    string puffer = "SPEICHER_" + Ganz(z[1]).ToString(CultureInfo.InvariantCulture);
                    // A sink charges a buffer only when ID_Puffer is positive and that buffer node
                    // exists. Otherwise it supplies the consumer of its target. Example: a sink
                    // pointing at a cooling buffer with target "PufferBrauchwasser" becomes a
                    // supply edge to hot water.
                    if (Ganz(z[1]) > 0 && m.Finden(puffer) != null) Kante(schluessel, puffer, SchemaModell.Kantenart.Ladung, Ganz(z[2]));
                    else { abnehmer.Add(Abnehmer(Text(z[0]))); Kante(schluessel, Abnehmer(Text(z[0])), SchemaModell.Kantenart.Versorgung, Ganz(z[2])); }
                }
                // A generator without any sink row is drawn as supplying heating.
                if (senken.Count == 0)
                {
                    abnehmer.Add("ABNEHMER_HEIZUNG");
                    Kante(schluessel, "ABNEHMER_HEIZUNG", SchemaModell.Kantenart.Versorgung);
                }
                // The chain is filled in generator order, which is cascade order, so its links
                // follow ranks 1, 2, ….
                if (rang > 0) kette.Add(new SchemaModell.Kettenglied { Schluessel = schluessel, Text = e.Titel });
            }
            // A buffer supplies hot water only for Verwendung "Brauchwasser" and heating in every
            // other case. Process is never reached from here, because only these two targets are
            // passed in.
            foreach (DataRow s in speicher)
            {
                string ziel = Abnehmer(Text(s[3]) == "Brauchwasser" ? "Brauchwasser" : "Heizkreis");
                abnehmer.Add(ziel);
                Kante("SPEICHER_" + Ganz(s[0]).ToString(CultureInfo.InvariantCulture), ziel, SchemaModell.Kantenart.Versorgung);
            }
            // Consumer nodes exist only for keys that received an edge, and they appear in the
            // fixed order of SCHEMA_ABNEHMER.
            foreach (var (schluessel, text) in SCHEMA_ABNEHMER.Where(a => abnehmer.Contains(a.Schluessel)))
                m.Knotenliste.Add(new SchemaModell.Knoten { Schluessel = schluessel, Art = SchemaModell.Knotenart.Abnehmer, Titel = text });
            // With no ranked generator no chain is added, and Anlagenschema then reports
            // HatKaskade false.
            if (kette.Count > 0) m.Ketten.Add(kette);
            // Die Kältebahn: die Kälteerzeuger nach ihrem Platz in der Kältefolge, je mit Versorgung der Kühlung.
            foreach (var e in Kaeltefolge.Lesen(idProjekt).Erzeuger.OrderBy(e => e.Platz))
            {
                // The separate prefix keeps cooling keys distinct from heat-side "ERZEUGER_" keys
                // that share the same plant ID.
                string schluessel = "KERZEUGER_" + e.AnlagenId.ToString(CultureInfo.InvariantCulture);
                m.Knotenliste.Add(new SchemaModell.Knoten { Schluessel = schluessel, ID = e.AnlagenId, Art = SchemaModell.Knotenart.Erzeuger, Bahn = SchemaModell.Bahn.Kaelte, Titel = e.Bezeichner, Rang = e.Platz.ToString(k) });
                // The cooling consumer is created with the first cooling generator. It therefore
                // exists only when the cooling sequence has at least one entry.
                if (m.Finden("ABNEHMER_KUEHLUNG") == null)
                    m.Knotenliste.Add(new SchemaModell.Knoten { Schluessel = "ABNEHMER_KUEHLUNG", Art = SchemaModell.Knotenart.Abnehmer, Bahn = SchemaModell.Bahn.Kaelte, Titel = R.KANAL_KUEHLUNG_ANZEIGE });
                Kante(schluessel, "ABNEHMER_KUEHLUNG", SchemaModell.Kantenart.Versorgung);
            }
            return m;
        }

        /// <summary>
        /// Das Schema des Projekts als Bild: das Netz (<see cref="SchemaModellBauen"/>), vom Kern
        /// angeordnet (<see cref="SchemaLayout.Anordnen"/>); die Kanten als rechtwinklige Pfade, die
        /// Spalten mit ihren Köpfen, die Kaskade als Band, die Kältebahn mit Titel, Köpfen und der Zeile
        /// ihrer Folge und die Legende der Kantenarten. Ohne
        /// Erzeuger das leere Bild.
        /// </summary>
        internal static SchemaBild Anlagenschema(int idProjekt)
        {
            // An empty model ends here, so layout and the type query below run only when there is
            // something to draw.
            SchemaModell modell = SchemaModellBauen(idProjekt);
            if (modell.IstLeer) return SchemaBild.Leer;
            SchemaLayout l = SchemaLayout.Anordnen(modell, SCHEMA_BREITE);
            // Both maps convert enums by member name, so each SchemaModell member needs a
            // same-named counterpart. Otherwise Enum.Parse throws.
            SchemaKnotenart Art(SchemaModell.Knotenart a) => Enum.Parse<SchemaKnotenart>(a.ToString());
            SchemaKantenart Kantenart(SchemaModell.Kantenart a) => Enum.Parse<SchemaKantenart>(a.ToString());
            // Maps every plant ID of the project to its type. The image uses this map only to flag
            // generator nodes that are heat pumps.
            var typen = DataRepository.GetDataTable("SELECT \"ID\", \"ID_Type\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ?", new DbParam("?", idProjekt))
                .Rows.Cast<DataRow>().ToDictionary(r => Ganz(r[0]), r => Ganz(r[1]));
            // Each edge path becomes a string "M x y L x y …" in invariant culture, one "L" per
            // further point. Kaskade is true for any node with a rank, including cooling
            // generators ranked by their Platz. HatKaelte follows from KaelteOben being zero or
            // more. The cooling chain text joins the cooling generator titles with arrows, or uses
            // the no-chain text when there are none.
            return new SchemaBild
            {
                Breite = l.InhaltBreite,
                Hoehe = l.Gesamthoehe,
                Rand = SchemaLayout.RAND,
                KopfHoehe = SchemaLayout.KOPF_HOEHE,
                LinienBreite = SchemaLayout.LINIE_BREITE,
                LinienBreiteHervor = SchemaLayout.LINIE_BREITE_HERVOR,
                Knoten = l.Knoten.Select(f => new SchemaKnoten
                {
                    Schluessel = f.Schluessel,
                    Art = Art(f.Knoten.Art),
                    Titel = f.Knoten.Titel,
                    TitelAnzeige = f.TitelAnzeige,
                    Rang = f.Knoten.Rang,
                    X = f.Flaeche.X, Y = f.Flaeche.Y, Breite = f.Flaeche.Breite, Hoehe = f.Flaeche.Hoehe,
                    Zeilen = f.Knoten.Zeilen,
                    Badges = f.Knoten.Badges,
                    Warnung = f.Knoten.Warnung,
                    Warntext = f.Knoten.Warnung ? R.SIM_SCHEMA_WARNUNG : "",
                    IstWaermepumpe = f.Knoten.Art == SchemaModell.Knotenart.Erzeuger && typen.TryGetValue(f.Knoten.ID, out int t) && t == KaeltemaschineWrgVorschlag.TYP_WAERMEPUMPE,
                    Kaskade = f.Knoten.Rang.Length > 0,
                    Kaelte = f.Knoten.Bahn == SchemaModell.Bahn.Kaelte,
                }).ToList(),
                Kanten = l.Kanten.Select(z => new SchemaKante(z.Kante.Von, z.Kante.Nach, Kantenart(z.Art), z.Prioritaet,
                    string.Join(" ", z.Punkte.Select((p, i) => (i == 0 ? "M " : "L ") + p.X.ToString(CultureInfo.InvariantCulture) + " " + p.Y.ToString(CultureInfo.InvariantCulture))),
                    z.Mitte.X, z.Mitte.Y)).ToList(),
                Spaltenkoepfe = new[] { R.SIM_SCHEMA_SPALTE_QUELLE, R.SIM_SCHEMA_SPALTE_ERZEUGER, R.SIM_SCHEMA_SPALTE_SPEICHER, R.SIM_SCHEMA_SPALTE_ABNEHMER },
                SpaltenX = l.SpaltenX,
                SpaltenBreite = SchemaLayout.SPALTEN_BREITE,
                HatKaelte = l.KaelteOben >= 0,
                KaelteOben = l.KaelteOben,
                KaelteTitel = R.KANAL_KUEHLUNG_ANZEIGE,
                KaelteSpaltenkoepfe = new[] { R.SIM_SCHEMA_SPALTE_QUELLE, R.SIM_SCHEMA_SPALTE_ERZEUGER, R.SIM_SCHEMA_SPALTE_SPEICHER, R.SIM_SCHEMA_SPALTE_ABNEHMER },
                KaelteKetteText = modell.Spalte(SchemaModell.Knotenart.Erzeuger, SchemaModell.Bahn.Kaelte) is { Count: > 0 } kaelte
                    ? R.SIM_SCHEMA_KETTE_KOPF + " " + string.Join(" → ", kaelte.Select(n => n.Titel)) : R.SIM_SCHEMA_KEINE_KETTE,
                Band = l.Band.Select(b => new SchemaBandglied
                {
                    Schluessel = b.Schluessel, Art = SchemaKnotenart.Erzeuger, Text = b.Glied.Text,
                    X = b.Flaeche.X, Y = b.Flaeche.Y, Breite = b.Flaeche.Breite, Hoehe = b.Flaeche.Hoehe,
                    Kettenanfang = b.Kettenanfang, PfeilDavor = SchemaKantenart.Kaskade,
                }).ToList(),
                HatKaskade = modell.Ketten.Count > 0,
                BandOben = l.BandOben,
                KaelteKetteOben = l.KaelteKetteOben,
                Legende = new[]
                {
                    new SchemaLegendeeintrag { Text = R.SIM_SCHEMA_LEGENDE_QUELLE, Art = SchemaKantenart.Quelle },
                    new SchemaLegendeeintrag { Text = R.SIM_SCHEMA_LEGENDE_KASKADE, Art = SchemaKantenart.Kaskade },
                    new SchemaLegendeeintrag { Text = R.SIM_SCHEMA_LEGENDE_LADUNG, Art = SchemaKantenart.Ladung },
                    new SchemaLegendeeintrag { Text = R.SIM_SCHEMA_LEGENDE_VERSORGUNG, Art = SchemaKantenart.Versorgung },
                },
                LegendeOben = l.LegendeOben,
            };
        }
    }
}
