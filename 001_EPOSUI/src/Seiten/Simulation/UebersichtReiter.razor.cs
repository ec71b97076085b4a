/*
 * Renders the overview tab of a simulation result as a Blazor component whose render tree is built
 * by hand, using only values from its parameters. Daten holds the prepared figures, tables and
 * legends, Bedarf holds the demand and cold data, Kennzahlen holds the electricity figures, and
 * the ring models and the Modell callback supply the drawings. BuildRenderTree branches once on
 * Ergebnisstand. With a valid state and data it shows tiles, banners, the energy flow, the energy
 * balance with rings and columns, and the producer tables. Otherwise it shows only the demand
 * columns from Bedarf and a placeholder text. The three zero-row flags are the only mutable state,
 * and the palette event subscription lasts from OnInitialized to Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Simulation
{
    /// <summary>
    /// Der Übersicht-Reiter der Simulation. Er rechnet nicht selbst: jede Zahl
    /// kommt aus <see cref="UebersichtDaten"/>, dem Bedarf und den Kennzahlen.
    /// </summary>
    public class UebersichtReiter : ComponentBase, IDisposable
    {
        // ---- Parameter --------------------------------------------------

        [Parameter]
        public WindowsFormsApplication1.SimulationErgebnisCtrl.UebersichtKennzahlen? Kennzahlen { get; set; }

        /// <summary>Aufbereitetes Ergebnis (Kuchen und Zahlen).</summary>
        [Parameter]
        public UebersichtDaten? Daten { get; set; }

        /// <summary>Bedarf für Wärme, Strom und Kälte.</summary>
        [Parameter]
        public BedarfDaten? Bedarf { get; set; }

        /// <summary>Datengetriebener Wärme-Ring.</summary>
        [Parameter]
        public Zeichenmodell? RingWaerme { get; set; }

        /// <summary>Datengetriebener Strom-Ring.</summary>
        [Parameter]
        public Zeichenmodell? RingStrom { get; set; }

        /// <summary>Datengetriebener Kälte-Ring, nur für Anlagen mit Kälte.</summary>
        [Parameter]
        public Zeichenmodell? RingKaelte { get; set; }

        /// <summary>Liefert das Bild zu einem Bildauftrag.</summary>
        [Parameter]
        public Func<Bildauftrag, Zeichenmodell?>? Modell { get; set; }

        /// <summary>Öffnet die Wärmebedarf-Ansicht.</summary>
        [Parameter]
        public EventCallback BedarfDetails { get; set; }

        /// <summary>Öffnet die Strombedarf-Ansicht.</summary>
        [Parameter]
        public EventCallback StromDetails { get; set; }

        /// <summary>Zustand und Zustandstext (0029). Standard ist gültig.</summary>
        [Parameter]
        public ErgebnisZustand Zustand { get; set; } = ErgebnisZustand.Gueltig;

        /// <summary>
        /// Empty by default; Leertext then falls back to the resource text for a result that has
        /// not been computed.
        /// </summary>
        [Parameter]
        public string Zustandstext { get; set; } = "";

        /// <summary>Nimmt eine Anlage in die Konfiguration auf. Ohne Ziel bleiben die
        /// Hinweise bloß Warnungen.</summary>
        [Parameter]
        public EventCallback<int> Aufnehmen { get; set; }

        /// <summary>Wortlaut des Aufnehmen-Knopfes.</summary>
        [Parameter]
        public string AufnehmenText { get; set; } = WindowsFormsApplication1.MyResource.Resource.SIM_BTN_IN_KONFIGURATION_AUFNEHMEN;

        /// <summary>Kurztext des Aufnehmen-Knopfes auf engem Raum (0028).</summary>
        [Parameter]
        public string AufnehmenKurztext { get; set; } = WindowsFormsApplication1.MyResource.Resource.SIM_TIP_IN_KONFIGURATION_AUFNEHMEN;

        /// <summary>Hat der Aufnehmen-Weg ein Ziel? Entscheidet über den Knopf.</summary>
        public bool Aufnahmeweg => Aufnehmen.HasDelegate;

        /// <summary>
        /// Per-side switches for rows without contribution. All start true, so zero rows are shown
        /// until the user toggles. Umschalten flips them and Nullzeilen reads them. They live only
        /// in this component instance.
        /// </summary>
        private bool _waermeNullzeilen = true;
        private bool _stromNullzeilen = true;
        private bool _kaelteNullzeilen = true;

        /// <summary>Ob die Tabelle neben dem Ring die Nullzeilen zeigt (0025).</summary>
        public bool NullzeilenSichtbar(bool waerme)
        {
            // Only distinguishes heat from everything else, so a false argument returns the power
            // flag. The cold flag is exposed separately through NullzeilenKaelteSichtbar.
            return waerme ? _waermeNullzeilen : _stromNullzeilen;
        }

        /// <summary>
        /// Wraps a plain image key in a Bildauftrag with false as its second argument. Without a
        /// Modell callback the result is null, and that null is passed straight into the
        /// Bilanzbild.
        /// </summary>
        private Zeichenmodell? Bild(string bild)
        {
            return Modell?.Invoke(new Bildauftrag(bild, false));
        }

        /// <summary>
        /// Never null for callers. When no Kennzahlen parameter is set, each access constructs a
        /// fresh default instance, so its values are whatever that type initialises and nothing is
        /// cached between reads.
        /// </summary>
        private WindowsFormsApplication1.SimulationErgebnisCtrl.UebersichtKennzahlen K =>
            Kennzahlen ?? new WindowsFormsApplication1.SimulationErgebnisCtrl.UebersichtKennzahlen();

        /// <summary>
        /// Both conditions are required. A non-valid Zustand hides the whole result branch even
        /// when Daten is set, and a valid state without Daten is treated the same as no result.
        /// </summary>
        private bool Ergebnisstand =>
            Zustand == ErgebnisZustand.Gueltig && Daten != null;

        /// <summary>Ob ein gültiges Ergebnis vorliegt.</summary>
        public bool ErgebnisSteht => Ergebnisstand;

        /// <summary>Die anzuzeigenden Daten; fehlen sie, steht ein leerer Satz.</summary>
        private UebersichtDaten D => Daten ?? new UebersichtDaten();
        /// <summary>
        /// A non-empty Zustandstext wins. An empty one (the default) shows the generic not-computed
        /// resource text.
        /// </summary>
        private string Leertext => Zustandstext.Length > 0 ? Zustandstext : WindowsFormsApplication1.MyResource.Resource.SIMERG_ZUSTAND_NICHT_GERECHNET;

        /// <summary>
        /// Formats with the current UI culture. For example, 1234.5 with "N2" gives "1,234.50"
        /// under en-US and "1.234,50" under de-DE, and 87.25 with "N1" gives "87.3" or "87,3".
        /// Every displayed number in this component goes through here.
        /// </summary>
        private static string Zahl(double wert, string format)
        {
            return wert.ToString(format, System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Unit string shown beside tile and Kennzahl values. The legend appends its own literal "
        /// MWh" text instead of this constant.
        /// </summary>
        private const string MWH = "MWh/a";
        /// <summary>
        /// Keys passed as Merkschluessel or Klappmerk to the collapsible groups and images. Each
        /// group needs its own key so its open or closed state is kept apart from the others.
        /// </summary>
        public const string MERK_ENERGIEFLUSS = "Simulation.Uebersicht.Energiefluss";
        public const string MERK_MONATE_WAERME = "Simulation.Uebersicht.Monate.Waerme";
        public const string MERK_MONATE_STROM = "Simulation.Uebersicht.Monate.Strom";
        public const string MERK_MONATE_KAELTE = "Simulation.Uebersicht.Monate.Kaelte";
        /// <summary>
        /// Side indices used by Tab, Nullzeilen, Umschalten, Spalte, Bedarfsspalte and
        /// Erzeugerblock. Tab, Nullzeilen and Umschalten treat any value other than STROM and
        /// WAERME as cold.
        /// </summary>
        private const int WAERME = 0;
        private const int STROM = 1;
        private const int KAELTE = 2;

        /// <summary>
        /// Merkschluessel for the cold producer table group, kept apart from the heat and power
        /// group keys.
        /// </summary>
        public const string MERK_KAELTEERZEUGER = "Simulation.Uebersicht.Kaelteerzeuger";

        // ---- Kacheln ----------------------------------------------------

        /// <summary>Die Kennzahlen für Wärme und Strom in Kachelform – als
        /// getippte Liste, nicht als geschriebener Markup (Regel UI.md 3).</summary>
        public IReadOnlyList<Kennzahlkachelwert> Kacheln
        {
            get
            {
                // Returns an empty list without a valid result, so a caller reading the public
                // property outside the valid branch gets no tiles rather than figures from the
                // empty fallback D.
                if (!Ergebnisstand)
                {
                    return Array.Empty<Kennzahlkachelwert>();
                }

                // Group titles that assign each tile to its heat or power block.
                string waerme = WindowsFormsApplication1.MyResource.Resource.SIMERG_GRP_WAERME;
                string strom = WindowsFormsApplication1.MyResource.Resource.SIMERG_GRP_STROM;

                // Always exactly six tiles in fixed order: heat demand, heat coverage, residual
                // heat, then the same three for power. Percentages use one decimal and energies
                // two. Only the power demand tile uses the extended constructor, which adds a
                // tooltip resource; its other extra arguments are passed as they stand.
                return new Kennzahlkachelwert[]
                {
                    new(waerme, Zahl(D.WaermebedarfMwh, "N2"),
                        MWH, WindowsFormsApplication1.MyResource.Resource.SIMUEB_LBL_WAERMEBEDARF),
                    new(waerme, Zahl(D.WaermedeckungProzent, "N1"), "%",
                        WindowsFormsApplication1.MyResource.Resource.SIMERG_KACHEL_WAERMEDECKUNG),
                    new(waerme, Zahl(D.RestwaermeMwh, "N2"),
                        MWH, WindowsFormsApplication1.MyResource.Resource.SIMERG_KACHEL_RESTWAERME),
                    new(strom, Zahl(D.StrombedarfMwh, "N2"),
                        MWH, WindowsFormsApplication1.MyResource.Resource.SIMUEB_LBL_STROMBEDARF, false, "", Vorlagenfeldstufe.Entspricht, "", WindowsFormsApplication1.MyResource.Resource.SIMERG_TIP_STROMBEDARF_EIGENVERBRAUCH),
                    new(strom, Zahl(D.StromdeckungProzent, "N1"), "%",
                        WindowsFormsApplication1.MyResource.Resource.SIMERG_KACHEL_STROMDECKUNG),
                    new(strom, Zahl(D.ReststromMwh, "N2"),
                        MWH, WindowsFormsApplication1.MyResource.Resource.SIMERG_KACHEL_RESTSTROM),
                };
            }
        }

        /// <summary>Die Kennzahlen der Kältegruppe, in Kachelform – als getippte
        /// Liste (UI.md 3). Die Kachelgruppe kommt nur bei einem Kältebedarf
        /// über null.</summary>
        public IReadOnlyList<Kennzahlkachelwert> KachelnKaelte
        {
            get
            {
                // Same guard as Kacheln. BuildRenderTree reads KachelnKaelte twice per render, and
                // each read rebuilds the list.
                if (!Ergebnisstand)
                {
                    return Array.Empty<Kennzahlkachelwert>();
                }

                // Unlike KaelteDerBilanz, this path does not look at RechnetKaelte. Whether cold
                // tiles appear depends only on the presence of the cold data and a positive
                // demand.
                KaelteDaten? kaelte = Bedarf?.Kaelte;

                // A missing Bedarf, a missing Kaelte and a demand of zero or less all give an
                // empty list. The render tree then skips the whole cold tile row because its Count
                // is 0.
                if (kaelte == null || kaelte.KaeltebedarfMwh <= 0)
                {
                    return Array.Empty<Kennzahlkachelwert>();
                }

                string titel = WindowsFormsApplication1.MyResource.Resource.SIMERG_GRP_KAELTE;
                // The demand tile always comes first, so a non-empty result holds one to three
                // tiles. Example: no producers, MitDezentral true, DeckungsgradProzent 80 and
                // KaeltestromMwh 5 give two tiles, demand and "80.0" %, because the electricity
                // tile needs producers.
                List<Kennzahlkachelwert> kacheln = new()
                {
                    new Kennzahlkachelwert(titel, Zahl(kaelte.KaeltebedarfMwh, "N2"),
                        MWH, WindowsFormsApplication1.MyResource.Resource.SIMUEB_LBL_KAELTEBEDARF),
                };

                // Der Kälte-Deckungsgrad steht mit Erzeugern oder dezentraler Kühlung,
                // sofern er berechnet ist.
                if (kaelte.Erzeuger.Count > 0 || kaelte.MitDezentral)
                {
                    // The coverage is nullable. When it has not been computed, the tile is left
                    // out even if producers or decentral cooling exist.
                    if (kaelte.DeckungsgradProzent is double deckung)
                    {
                        kacheln.Add(new Kennzahlkachelwert(titel, Zahl(deckung, "N1"), "%",
                            WindowsFormsApplication1.MyResource.Resource.SIMUEB_RING_KAELTE_TITEL));
                    }
                }

                // Der Kältestromverbrauch steht nur mit Erzeugern.
                if (kaelte.Erzeuger.Count > 0)
                {
                    // Needs both producers and a computed value. Decentral cooling alone never
                    // yields this tile.
                    if (kaelte.KaeltestromMwh is double strom)
                    {
                        kacheln.Add(new Kennzahlkachelwert(titel, Zahl(strom, "N2"), MWH,
                            WindowsFormsApplication1.MyResource.Resource.SIMUEB_LBL_KAELTESTROM));
                    }
                }

                return kacheln;
            }
        }

        /// <summary>Die Bilder der Energiebilanz: Deckung und Monate je Sparte, die
        /// Kälte nur, wenn die Anlage Kälte rechnet. Die Monatsbilder lassen sich
        /// zuklappen.</summary>
        private IReadOnlyList<Bilanzbild> Bilanzbilder
        {
            get
            {
                // Heat and power always contribute four images, in this display order: heat
                // balance, heat months, power balance, power months. The month images carry a
                // callback that redraws through Modell with Bildauftrag.Aus and the given
                // argument. Heat months default to open (false) and power months default to closed
                // (true). The month series come from the posten of D with a total and an
                // outside-temperature series added.
                List<Bilanzbild> liste = new()
                {
                    Bilanzbild.Mit("simerg-uebersicht-waerme-bilanz", "UEB_WAERME_BILANZ",
                        Bild("UEB_WAERME_BILANZ"), WindowsFormsApplication1.MyResource.Resource.SIMERG_BILD_WAERMEDECKUNG),

                    Klappbar(Bilanzbild.Mit("simerg-uebersicht-monate", "UEB_WAERME_MONATE",
                        Bild("UEB_WAERME_MONATE"), Titel(WindowsFormsApplication1.MyResource.Resource.SIMERG_GRP_WAERME),
                        true, null, Groessen(D.WaermePosten, WindowsFormsApplication1.MyResource.Resource.CHART_LEGENDE_WAERMEBEDARF_GESAMT),
                        w => Modell?.Invoke(Bildauftrag.Aus("UEB_WAERME_MONATE", w))), MERK_MONATE_WAERME, false),

                    Bilanzbild.Mit("simerg-uebersicht-strom-bilanz", "UEB_STROM_BILANZ",
                        Bild("UEB_STROM_BILANZ"), WindowsFormsApplication1.MyResource.Resource.SIMERG_BILD_STROMDECKUNG),

                    Klappbar(Bilanzbild.Mit("simerg-uebersicht-strom-monate", "UEB_STROM_MONATE",
                        Bild("UEB_STROM_MONATE"), Titel(WindowsFormsApplication1.MyResource.Resource.SIMERG_GRP_STROM),
                        true, null, Groessen(D.StromPosten, WindowsFormsApplication1.MyResource.Resource.SIMUEB_LBL_STROMBEDARF),
                        w => Modell?.Invoke(Bildauftrag.Aus("UEB_STROM_MONATE", w))),
                        MERK_MONATE_STROM, true),
                };

                // KaelteDerBilanz is recomputed on every access. Cold images are appended only
                // when the result is valid and the cold data reports RechnetKaelte, and the cold
                // month image defaults to closed.
                if (KaelteDerBilanz != null)
                {
                    liste.Add(Bilanzbild.Mit("simerg-uebersicht-kaelte-bilanz", "UEB_KAELTE_BILANZ",
                        Bild("UEB_KAELTE_BILANZ"), WindowsFormsApplication1.MyResource.Resource.SIMERG_BILD_KAELTEDECKUNG));
                    liste.Add(Klappbar(Bilanzbild.Mit("simerg-uebersicht-kaelte-monate", "UEB_KAELTE_MONATE",
                        Bild("UEB_KAELTE_MONATE"), Titel(WindowsFormsApplication1.MyResource.Resource.SIMERG_GRP_KAELTE),
                        true, null, Groessen(D.KaeltePosten, WindowsFormsApplication1.MyResource.Resource.CHART_LEGENDE_KAELTEBEDARF),
                        w => Modell?.Invoke(Bildauftrag.Aus("UEB_KAELTE_MONATE", w))), MERK_MONATE_KAELTE, true));
                }

                return liste;
            }
        }

        /// <summary>Der Titel der Monatsbilder mit der Sparte.</summary>
        private static string Titel(string form)
        {
            // Joins the shared month title and the group title with an en dash, e.g. months text +
            // " – " + heat group text.
            return WindowsFormsApplication1.MyResource.Resource.SIMERG_BILD_MONATE + " – " + form;
        }

        /// <summary>Die Größen der Monatsbilder: die Posten, dazu die Summe und die
        /// Außentemperatur.</summary>
        private static IReadOnlyList<Bildgroesse> Groessen(IReadOnlyList<Bildreihe> posten, string bedarf)
        {
            // Copies the posten into a new list before appending, so the caller's list stays
            // unchanged. The SUMME row labelled with the demand text and the AUSSENTEMPERATUR row
            // always come last, after all posten.
            List<Bildreihe> mit = new(posten)
            {
                new Bildreihe("SUMME", bedarf, true),
                new Bildreihe("AUSSENTEMPERATUR", WindowsFormsApplication1.MyResource.Resource.CHART_SERIE_AUSSENTEMPERATUR, false, true),
            };

            // A single size entry keyed "DECKUNG" that carries every series, including the two
            // appended ones.
            return new[]
            {
                new Bildgroesse("DECKUNG", WindowsFormsApplication1.MyResource.Resource.SIMERG_BILD_MONATE, mit),
            };
        }

        /// <summary>Macht ein Bild zuklappbar, mit Merkschlüssel, Vorgabe und Titel.</summary>
        private static Bilanzbild Klappbar(Bilanzbild b, string merk, bool vorgabeZu)
        {
            // Non-destructive copy through a with-expression. Only the three fold fields change,
            // and KlappTitel is taken from the original Bezeichnung.
            return b with { Klappmerk = merk, KlappVorgabeZu = vorgabeZu, KlappTitel = b.Bezeichnung };
        }

        /// <summary>Die Kälte-Daten der Bilanzgruppe, oder nichts, wenn die Anlage
        /// keine Kälte rechnet oder der Stand leer ist.</summary>
        private KaelteDaten? KaelteDerBilanz
        {
            get
            {
                // Without a valid result there is no cold balance, which also removes the cold
                // images, the cold column, the cold ring and the cold table.
                if (!Ergebnisstand)
                {
                    return null;
                }

                KaelteDaten? kaelte = Bedarf?.Kaelte;

                // The property pattern checks for null and RechnetKaelte together, so a present
                // Kaelte object with RechnetKaelte false counts as no cold.
                return kaelte is { RechnetKaelte: true } ? kaelte : null;
            }
        }

        private string Bilanzsumme
        {
            get
            {
                // Chooses between the two-value and three-value summary formats, depending on
                // whether the balance includes cold.
                KaelteDaten? kaelte = KaelteDerBilanz;

                // Example: heat 120.5, power 40 and no cold fill the two-value format with
                // "120.50" and "40.00" (en-US). With cold 15 the three-value format also gets
                // "15.00". Placeholder order is heat, power, cold.
                return kaelte == null
                    ? string.Format(WindowsFormsApplication1.MyResource.Resource.SIMERG_SUMME_WAERME_STROM, Zahl(D.WaermebedarfMwh, "N2"), Zahl(D.StrombedarfMwh, "N2"))
                    : string.Format(WindowsFormsApplication1.MyResource.Resource.SIMERG_SUMME_WAERME_STROM_KAELTE, Zahl(D.WaermebedarfMwh, "N2"), Zahl(D.StrombedarfMwh, "N2"), Zahl(kaelte.KaeltebedarfMwh, "N2"));
            }
        }

        // ---- Tabellen (Data → UI → Render) ------------------------------

        /// <summary>Mit gültigem Ergebnis: Kacheln, Hinweise, Energiefluss, Energiebilanz
        /// und Erzeugertabellen; sonst nur der Bedarf und der Zustandstext.</summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Blazor sequence numbers are literal constants per call site so the diff can match
            // frames between renders. New frames need new constant numbers, never computed ones.
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "epos-simueb epos-simerg-schema");
            // Decides between the full result layout and the demand-only layout. Everything in the
            // first branch may assume that Daten is set.
            if (Ergebnisstand)
            {
                // The heat and power tiles always form a row in the valid branch. The cold row
                // follows only when KachelnKaelte has at least one tile.
                __builder.OpenComponent<Kennzahlkachelzeile>(2);
                __builder.AddComponentParameter(3, "Kacheln", Kacheln);
                __builder.AddComponentParameter(4, "Bezeichnung", WindowsFormsApplication1.MyResource.Resource.SIMERG_TAB_UEBERSICHT);
                __builder.CloseComponent();
                if (KachelnKaelte.Count > 0)
                {
                    __builder.OpenComponent<Kennzahlkachelzeile>(5);
                    __builder.AddComponentParameter(6, "Kacheln", KachelnKaelte);
                    __builder.AddComponentParameter(7, "Bezeichnung", WindowsFormsApplication1.MyResource.Resource.SIMUEB_GRP_KAELTE);
                    __builder.CloseComponent();
                }
                // One warning banner per channel entry without a supplier, in list order. These
                // banners have no action.
                foreach (string hinweis in D.KanaeleOhneVersorger)
                {
                    __builder.OpenComponent<Warnbanner>(8);
                    __builder.AddComponentParameter(9, "Stufe", WarnStufe.Warnung);
                    __builder.AddComponentParameter(10, "Text", hinweis);
                    __builder.CloseComponent();
                }
                // One banner per offer that lacks space. A blocked offer gets its Sperrgrund
                // appended to the text.
                foreach (Platzangebot angebot in D.OhnePlatzAngebote)
                {
                    __builder.OpenComponent<Warnbanner>(11);
                    __builder.AddComponentParameter(12, "Stufe", WarnStufe.Warnung);
                    __builder.AddComponentParameter(13, "Text", angebot.AufnahmeMoeglich ? angebot.Text : (angebot.Text + " " + angebot.Sperrgrund));
                    __builder.AddComponentParameter(14, "Kennung", angebot.Kennung);
                    // The action label is non-empty only when the offer allows inclusion and an
                    // Aufnehmen target exists. Otherwise an empty text is passed.
                    __builder.AddComponentParameter(15, "AktionText", angebot.AufnahmeMoeglich && Aufnahmeweg ? AufnehmenText : "");
                    __builder.AddComponentParameter(16, "AktionKurztext", AufnehmenKurztext);
                    // The callback depends only on Aufnahmeweg, not on AufnahmeMoeglich. The
                    // lambda captures the foreach variable, which is fresh per iteration, so each
                    // banner passes its own IdAnlage to Aufnehmen.
                    __builder.AddComponentParameter(17, "Aktion", Aufnahmeweg ? EventCallback.Factory.Create(this, () => Aufnehmen.InvokeAsync(angebot.IdAnlage)) : default(EventCallback));
                    __builder.CloseComponent();
                }
                // The energy flow group starts closed (VorgabeZu true) and shows
                // D.EnergieflussSumme as its summary.
                __builder.OpenComponent<Blattklappgruppe>(18);
                __builder.AddComponentParameter(19, "Titel", WindowsFormsApplication1.MyResource.Resource.SIMERG_GRP_ENERGIEFLUSS);
                __builder.AddComponentParameter(20, "Summe", D.EnergieflussSumme);
                __builder.AddComponentParameter(21, "Merkschluessel", MERK_ENERGIEFLUSS);
                __builder.AddComponentParameter(22, "VorgabeZu", true);
                __builder.AddComponentParameter(23, "Klasse", "epos-simueb-energiefluss");
                __builder.AddAttribute(24, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
                {
                    // Modell is asked for the "ENERGIEFLUSS" drawing each time the child content
                    // renders. With no callback, or a null result, only the optional hint text
                    // remains.
                    Zeichenmodell? flussBild = Modell?.Invoke(new Bildauftrag("ENERGIEFLUSS", false));

                    if (flussBild != null)
                    {
                        __builder2.OpenComponent<DiagrammSvg>(25);
                        __builder2.AddComponentParameter(26, "Modell", flussBild);
                        __builder2.AddComponentParameter(27, "Kennung", "simerg-energiefluss");
                        __builder2.AddComponentParameter(28, "OhneZoom", true);
                        __builder2.AddComponentParameter(29, "LegendeSchaltbar", false);
                        __builder2.AddComponentParameter(30, "Vorlagenfeld", "stand.bild.energiefluss");
                        __builder2.AddComponentParameter(31, "VorlagenfeldStufe", Vorlagenfeldstufe.Aehnlich);
                        __builder2.AddComponentParameter(32, "VorlagenfeldHinweis", WindowsFormsApplication1.MyResource.Resource.VF_ORT_ENERGIEFLUSS);
                        __builder2.AddComponentParameter(33, "Bezeichnung", WindowsFormsApplication1.MyResource.Resource.SIMERG_GRP_ENERGIEFLUSS);
                        __builder2.CloseComponent();
                    }

                    // The hint paragraph appears only for a non-empty EnergieflussHinweis, whether
                    // or not a drawing exists.
                    if (!string.IsNullOrEmpty(D.EnergieflussHinweis))
                    {
                        __builder2.OpenElement(34, "p");
                        __builder2.AddAttribute(35, "class", "epos-simerg-hinweis epos-simueb-energiefluss-hinweis");
                        __builder2.AddContent(36, D.EnergieflussHinweis);
                        __builder2.CloseElement();
                    }
                }));
                __builder.CloseComponent();
                // The balance card receives the images list, a Werte fragment with the figure
                // columns and a Vorspann fragment with the rings. Its summary is Bilanzsumme.
                __builder.OpenComponent<Energiebilanzkarte>(37);
                __builder.AddComponentParameter(38, "Titel", WindowsFormsApplication1.MyResource.Resource.SIMERG_GRP_ENERGIEBILANZ);
                __builder.AddComponentParameter(39, "Summe", Bilanzsumme);
                __builder.AddComponentParameter(40, "Merkschluessel", "Simulation.Uebersicht.Energiebilanz");
                __builder.AddComponentParameter(41, "Bilder", Bilanzbilder);
                __builder.AddComponentParameter(42, "Werte", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
                {
                    // The template field button row comes first, right-aligned, followed by the
                    // stacked columns.
                    __builder2.OpenElement(43, "div");
                    __builder2.AddAttribute(44, "class", "epos-vorlagenfeld-zeile epos-vorlagenfeld-zeile--rechts");
                    __builder2.OpenComponent<Vorlagenfeldknopf>(45);
                    __builder2.AddComponentParameter(46, "Vorlagenfeld", "stand.tabelle.kennzahlen.liste");
                    __builder2.AddComponentParameter(47, "Stufe", Vorlagenfeldstufe.Aehnlich);
                    __builder2.AddComponentParameter(48, "StufenHinweis", WindowsFormsApplication1.MyResource.Resource.VF_ORT_NUR_EXCEL_KENNZAHLEN);
                    __builder2.CloseComponent();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(49, "\r\n                ");
                    __builder2.OpenElement(50, "div");
                    __builder2.AddAttribute(51, "class", "epos-simueb-spalten epos-simueb-spalten--gestapelt");
                    __builder2.AddContent(52, Spalte(WAERME));
                    __builder2.AddMarkupContent(53, "\r\n                    ");
                    __builder2.AddContent(54, Spalte(STROM));
                    // Read once into a local, so the null check and the argument see the same
                    // object.
                    KaelteDaten? bilanzKaelte = KaelteDerBilanz;
                    if (bilanzKaelte != null)
                    {
                        __builder2.AddContent(55, Kaeltespalte(bilanzKaelte));
                    }
                    __builder2.CloseElement();
                }));
                __builder.AddAttribute(56, "Vorspann", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
                {
                    __builder2.OpenElement(57, "div");
                    // The three-column class is used only when the cold ring will actually draw.
                    // When cold is present but the ring is not, the grid keeps the two-column
                    // class.
                    __builder2.AddAttribute(58, "class", (MitKaelteringe ? "epos-simueb-ringe epos-simueb-ringe--drei" : "epos-simueb-ringe"));
                    {
                        __builder2.OpenElement(59, "div");
                        __builder2.AddAttribute(60, "class", "epos-simueb-ringe-raster");
                        __builder2.AddContent(61, Ringblock(true));
                        __builder2.AddMarkupContent(62, "\r\n                        ");
                        __builder2.AddContent(63, Ringblock(false));
                        // The cold block is added whenever cold is in the balance. Kaelteringblock
                        // itself decides between ring, hint and nothing.
                        KaelteDaten? bilanzKaelte = KaelteDerBilanz;
                        if (bilanzKaelte != null)
                        {
                            __builder2.AddContent(64, Kaelteringblock(bilanzKaelte));
                        }
                        __builder2.CloseElement();
                    }
                    __builder2.CloseElement();
                }));
                __builder.CloseComponent();
                // The heat and power producer groups pass no VorgabeZu, unlike the energy flow
                // group.
                __builder.OpenComponent<Blattklappgruppe>(65);
                __builder.AddComponentParameter(66, "Titel", WindowsFormsApplication1.MyResource.Resource.SIMERG_GRP_ERZEUGER_WAERME);
                __builder.AddComponentParameter(67, "Merkschluessel", "Simulation.Uebersicht.Waermeerzeuger");
                __builder.AddComponentParameter(68, "Klasse", "epos-simueb-erzeuger");
                __builder.AddAttribute(69, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
                {
                    __builder2.AddContent(70, Erzeugerblock(WAERME));
                }));
                __builder.CloseComponent();
                __builder.AddMarkupContent(71, "\r\n        ");
                __builder.OpenComponent<Blattklappgruppe>(72);
                __builder.AddComponentParameter(73, "Titel", WindowsFormsApplication1.MyResource.Resource.SIMERG_GRP_ERZEUGER_STROM);
                __builder.AddComponentParameter(74, "Merkschluessel", "Simulation.Uebersicht.Stromerzeuger");
                __builder.AddComponentParameter(75, "Klasse", "epos-simueb-erzeuger");
                __builder.AddAttribute(76, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
                {
                    __builder2.AddContent(77, Erzeugerblock(STROM));
                }));
                __builder.CloseComponent();
                // The cold producer group needs both a cold balance and at least one table column.
                // Tabellenblock reads Spalten[0], so a table without columns must never reach it.
                if (KaelteDerBilanz != null && D.KaelteTabelle.Spalten.Count > 0)
                {
                    __builder.OpenComponent<Blattklappgruppe>(78);
                    __builder.AddComponentParameter(79, "Titel", WindowsFormsApplication1.MyResource.Resource.SIMUEB_KAELTE_SP_ANLAGE);
                    __builder.AddComponentParameter(80, "Merkschluessel", MERK_KAELTEERZEUGER);
                    __builder.AddComponentParameter(81, "Klasse", "epos-simueb-erzeuger epos-simueb-erzeuger--kaelte");
                    __builder.AddAttribute(82, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
                    {
                        __builder2.AddContent(83, Erzeugerblock(KAELTE));
                    }));
                    __builder.CloseComponent();
                }
            }
            else
            {
                // Without a valid result only the demand totals from Bedarf are shown, followed by
                // the placeholder text from Leertext.
                __builder.OpenElement(84, "div");
                __builder.AddAttribute(85, "class", "epos-simueb-spalten");
                __builder.AddContent(86, Bedarfsspalte(WAERME));
                __builder.AddMarkupContent(87, "\r\n            ");
                __builder.AddContent(88, Bedarfsspalte(STROM));
                __builder.CloseElement();
                __builder.OpenElement(89, "p");
                __builder.AddAttribute(90, "class", "epos-simueb-leerkarte");
                __builder.AddContent(91, Leertext);
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
        /// <summary>
        /// Reads the totals from Bedarf, not from D, with 0.0 when Bedarf is missing, so "0.00" is
        /// shown then. The template field is empty, so Kennzahl renders no button.
        /// </summary>
        private RenderFragment Bedarfsspalte(int sparte) => (__builder2) =>
        {
            __builder2.OpenElement(92, "section");
            __builder2.AddAttribute(93, "class", "epos-simueb-spalte");
            __builder2.OpenComponent<Gruppenkopf>(94);
            __builder2.AddComponentParameter(95, "Titel", sparte == WAERME ? WindowsFormsApplication1.MyResource.Resource.SIMERG_GRP_WAERME : WindowsFormsApplication1.MyResource.Resource.SIMERG_GRP_STROM);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(96, "\r\n\r\n        ");
            __builder2.OpenElement(97, "div");
            __builder2.AddAttribute(98, "class", "epos-simueb-kennzahlen epos-simueb-kennzahlen--allein");
            __builder2.AddContent(99, Kennzahl(sparte == WAERME ? WindowsFormsApplication1.MyResource.Resource.SIMUEB_LBL_WAERMEBEDARF : WindowsFormsApplication1.MyResource.Resource.SIMUEB_LBL_STROMBEDARF,
                        Zahl(sparte == WAERME ? (Bedarf?.WaermebedarfGesamtMwh ?? 0.0) : (Bedarf?.StrombedarfGesamtMwh ?? 0.0), "N2"), MWH, false, ""));
            __builder2.CloseElement();
            __builder2.CloseElement();
        };

        /// <summary>
        /// One balance column for heat or power. Any value other than WAERME takes the power texts
        /// and values here.
        /// </summary>
        private RenderFragment Spalte(int sparte) => (__builder2) =>
        {
            __builder2.OpenElement(100, "section");
            __builder2.AddAttribute(101, "class", "epos-simueb-spalte");
            __builder2.OpenElement(102, "h3");
            __builder2.AddAttribute(103, "class", "epos-energiebilanz-blocktitel epos-simueb-blocktitel");
            __builder2.AddContent(104, sparte == WAERME ? WindowsFormsApplication1.MyResource.Resource.SIMERG_GRP_WAERME : WindowsFormsApplication1.MyResource.Resource.SIMERG_GRP_STROM);
            // Abzeichen is evaluated twice, once to test it and once to render it. An empty badge
            // leaves no span.
            if (!string.IsNullOrEmpty(Abzeichen(sparte == WAERME)))
            {
                __builder2.OpenElement(105, "span");
                __builder2.AddAttribute(106, "class", "epos-simueb-abzeichen");
                __builder2.AddContent(107, Abzeichen(sparte == WAERME));
                __builder2.CloseElement();
            }
            
            __builder2.CloseElement();
            __builder2.AddMarkupContent(108, "\r\n\r\n        ");
            __builder2.OpenElement(109, "div");
            __builder2.AddAttribute(110, "class", "epos-simueb-kennzahlen");
            __builder2.AddContent(111, Kennzahl(sparte == WAERME ? WindowsFormsApplication1.MyResource.Resource.SIMUEB_LBL_WAERMEBEDARF : WindowsFormsApplication1.MyResource.Resource.SIMUEB_LBL_STROMBEDARF, Zahl(sparte == WAERME ? D.WaermebedarfMwh : D.StrombedarfMwh, "N2"), MWH, false,
                    sparte == WAERME ? D.WaermebedarfFeld : D.StrombedarfFeld));
            __builder2.AddMarkupContent(112, "\r\n            ");
            __builder2.AddContent(113, Kennzahl(WindowsFormsApplication1.MyResource.Resource.SIMUEB_LBL_DECKUNG, Zahl(sparte == WAERME ? D.WaermedeckungProzent : D.StromdeckungProzent, "N1"), "%", false, ""));
            __builder2.AddMarkupContent(114, "\r\n            ");
            // The residual figure is the emphasised one (betont true) and carries its own template
            // field for the side.
            __builder2.AddContent(115, Kennzahl(sparte == WAERME ? WindowsFormsApplication1.MyResource.Resource.SIM_KACHEL_RESTWAERMEBEDARF : WindowsFormsApplication1.MyResource.Resource.SIM_KACHEL_RESTSTROMBEDARF,
                        Zahl(sparte == WAERME ? D.RestwaermeMwh : D.ReststromMwh, "N2"), MWH, true,
                        sparte == WAERME ? D.RestwaermeFeld : D.ReststromFeld));
            __builder2.CloseElement();

            // Only the power column lists electricity consumers. The text variant that mentions
            // cold is chosen when the cold stage or the decentral cold electricity is above zero.
            if (sparte == STROM)
            {
                List<string> welche = Eigenverbrauch();
                if (welche.Count > 0)
                {
                    __builder2.OpenElement(116, "p");
                    __builder2.AddAttribute(117, "class", "epos-simueb-eigenverbrauch");
                    // The entries are joined with " · ", e.g. "<heat pump name> 12.34 · <heating
                    // rod name> 1.50" when Eigenverbrauch returns those two.
                    __builder2.AddContent(118, string.Format((K.KaeltestromStufeMwh > 0 || K.KaeltestromDezentralMwh > 0) ? WindowsFormsApplication1.MyResource.Resource.SIMUEB_EIGENVERBRAUCH_MIT_KAELTE : WindowsFormsApplication1.MyResource.Resource.SIMUEB_EIGENVERBRAUCH, string.Join(" · ", welche)));
                    __builder2.CloseElement();
                    // Nested in the non-empty branch, so the own-meter line appears only when at
                    // least one consumer entry exists and its value is above zero.
                    if (K.KaeltestromDezentralEigenerZaehlerMwh > 0)
                    {
                        __builder2.OpenElement(119, "p");
                        __builder2.AddAttribute(120, "class", "epos-simueb-eigenverbrauch epos-simueb-dezentral-zaehler");
                        __builder2.AddContent(121, string.Format(WindowsFormsApplication1.MyResource.Resource.SIMUEB_KUEHLUNG_DEZENTRAL_ZAEHLER, Zahl(K.KaeltestromDezentralEigenerZaehlerMwh, "N2")));
                        __builder2.CloseElement();
                    }
                }
            }
            
            __builder2.CloseElement();
        };

        private RenderFragment Ringblock(bool waerme) => (__builder2) =>
        {
            // Without demand on this side, a single no-demand hint replaces both the ring and the
            // legend.
            if (waerme ? D.WaermebedarfVorhanden : D.StrombedarfVorhanden)
            {
                __builder2.OpenElement(122, "div");
                __builder2.AddAttribute(123, "class", "epos-simueb-ringzeile");
                __builder2.OpenElement(124, "div");
                __builder2.AddAttribute(125, "class", "epos-simueb-ring");
                __builder2.OpenComponent<DiagrammSvg>(126);
                // The ring model parameter is passed as given, including null when RingWaerme or
                // RingStrom is not set.
                __builder2.AddComponentParameter(127, "Modell", waerme ? RingWaerme : RingStrom);
                __builder2.AddComponentParameter(128, "Kennung", (waerme ? "simerg-ring-waerme" : "simerg-ring-strom"));
                __builder2.AddComponentParameter(129, "LegendeSchaltbar", false);
                __builder2.AddComponentParameter(130, "Vorlagenfeld", waerme ? D.RingWaermeFeld : D.RingStromFeld);
                __builder2.AddComponentParameter(131, "VorlagenfeldStufe", Vorlagenfeldstufe.Aehnlich);
                __builder2.AddComponentParameter(132, "VorlagenfeldHinweis", WindowsFormsApplication1.MyResource.Resource.VF_ORT_KUCHEN);
                __builder2.AddComponentParameter(133, "Bezeichnung", waerme ? WindowsFormsApplication1.MyResource.Resource.CHART_KACHEL_WAERMEBEDARFSDECKUNG : WindowsFormsApplication1.MyResource.Resource.SIMERG_KACHEL_STROMDECKUNG);
                __builder2.CloseComponent();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(134, "\r\n\r\n                ");
                __builder2.OpenElement(135, "div");
                __builder2.AddAttribute(136, "class", "epos-simueb-legendenblock");
                // The legend lists the side's Ringanteil entries and closes with a demand total
                // row.
                __builder2.AddContent(137, Legende(waerme ? D.WaermeLegende : D.StromLegende, waerme ? WindowsFormsApplication1.MyResource.Resource.SIMUEB_LBL_WAERMEBEDARF : WindowsFormsApplication1.MyResource.Resource.SIMUEB_LBL_STROMBEDARF, waerme ? D.WaermebedarfMwh : D.StrombedarfMwh));
                // On the power side, a coverage of zero or less adds a hint about missing power
                // producers under the legend.
                if (!waerme && D.StromdeckungProzent <= 0)
                {
                    __builder2.OpenElement(138, "p");
                    __builder2.AddAttribute(139, "class", "epos-simueb-leerhinweis");
                    __builder2.AddContent(140, string.Format(WindowsFormsApplication1.MyResource.Resource.SIMUEB_HINWEIS_OHNE_STROMERZEUGER, WindowsFormsApplication1.MyResource.Resource.SIMUEB_LINK_KONFIGURATION));
                    __builder2.CloseElement();
                }
                
                __builder2.CloseElement();
                __builder2.CloseElement();
            }
            else
            {
                __builder2.OpenElement(141, "p");
                __builder2.AddAttribute(142, "class", "epos-simerg-hinweis");
                __builder2.AddContent(143, WindowsFormsApplication1.MyResource.Resource.SIMERG_MSG_OHNE_BEDARF);
                __builder2.CloseElement();
            }
            
        };

        /// <summary>
        /// Cold balance column. It is only called with the non-null result of KaelteDerBilanz.
        /// </summary>
        private RenderFragment Kaeltespalte(KaelteDaten kaelte) => (__builder2) =>
        {
            __builder2.OpenElement(144, "section");
            __builder2.AddAttribute(145, "class", "epos-simueb-spalte epos-simueb-kaeltespalte");
            __builder2.OpenElement(146, "h3");
            __builder2.AddAttribute(147, "class", "epos-energiebilanz-blocktitel epos-simueb-blocktitel");
            __builder2.AddContent(148, WindowsFormsApplication1.MyResource.Resource.SIMERG_GRP_KAELTE);
            __builder2.CloseElement();
            __builder2.AddMarkupContent(149, "\r\n\r\n        ");
            __builder2.OpenElement(150, "div");
            __builder2.AddAttribute(151, "class", "epos-simueb-kennzahlen");
            __builder2.AddContent(152, Kennzahl(WindowsFormsApplication1.MyResource.Resource.SIMUEB_LBL_KAELTEBEDARF, Zahl(kaelte.KaeltebedarfMwh, "N2"), MWH, false, kaelte.BedarfFeld));
            __builder2.AddMarkupContent(153, "\r\n            ");
            // An uncomputed coverage is shown as "0.0" rather than being left out, unlike in
            // KachelnKaelte. Its button gets the stage and hint from the cold data.
            __builder2.AddContent(154, Kennzahl(WindowsFormsApplication1.MyResource.Resource.SIMUEB_LBL_DECKUNG, Zahl(kaelte.DeckungsgradProzent ?? 0, "N1"), "%", false, kaelte.DeckungFeld, kaelte.DeckungStufe, kaelte.KennzahlHinweis));
            __builder2.AddMarkupContent(155, "\r\n            ");
            __builder2.AddContent(156, Kennzahl(WindowsFormsApplication1.MyResource.Resource.SIMUEB_LBL_RESTKAELTEBEDARF, Zahl(kaelte.KaelterestbedarfMwh, "N2"), MWH, true, kaelte.RestFeld));
            __builder2.CloseElement();

            if (kaelte.Erzeuger.Count > 0)
            {
                __builder2.OpenElement(157, "p");
                __builder2.AddAttribute(158, "class", "epos-simueb-eigenverbrauch epos-simueb-kaeltestrom");
                // Footer with the cold electricity, which is 0 when uncomputed, and the annual
                // EER. A missing EER prints a dash instead of a number.
                __builder2.AddContent(159, string.Format(WindowsFormsApplication1.MyResource.Resource.SIMUEB_KAELTE_FUSSZEILE, Zahl(kaelte.KaeltestromMwh ?? 0, "N2"), kaelte.EerJahreswert is double eer ? Zahl(eer, "N2") : "—"));
                __builder2.CloseElement();
            }
            // The follow-up coverage line appears only when that value has been computed.
            if (kaelte.DeckungsgradKaeltefolgeProzent is double folge)
            {
                __builder2.OpenElement(160, "p");
                __builder2.AddAttribute(161, "class", "epos-simueb-eigenverbrauch epos-simueb-kaeltefolge");
                __builder2.AddContent(162, string.Format(WindowsFormsApplication1.MyResource.Resource.SIMUEB_KAELTE_DAVON_KAELTEFOLGE, Zahl(folge, "N1")));
                __builder2.CloseElement();
            }
            // The humidity limit paragraph is always emitted, whatever GrenzeFeuchte holds.
            __builder2.OpenElement(163, "p");
            __builder2.AddAttribute(164, "class", "epos-simueb-eigenverbrauch epos-simueb-kaeltegrenze");
            __builder2.AddContent(165, kaelte.GrenzeFeuchte);
            __builder2.CloseElement();
            __builder2.CloseElement();
        };

        /// <summary>Steht der Kälte-Ring, rückt die Zeile auf drei Spalten.</summary>
        private bool MitKaelteringe
        {
            get
            {
                // True only when cold is in the balance and its ring can draw. This drives the
                // three-column grid class.
                KaelteDaten? kaelte = KaelteDerBilanz;

                return kaelte != null && KaelteringSteht(kaelte);
            }
        }

        /// <summary>
        /// A ring needs a positive demand and a supplied RingKaelte model. Kaelteringblock uses the
        /// same test, so the class and the content agree.
        /// </summary>
        private bool KaelteringSteht(KaelteDaten kaelte) =>
            kaelte.KaeltebedarfMwh > 0 && RingKaelte != null;

        private RenderFragment Kaelteringblock(KaelteDaten kaelte) => (__builder2) =>
        {
            // Three outcomes: the ring with its legend; the no-demand hint when demand is zero or
            // less; and nothing at all when there is demand but no RingKaelte.
            if (KaelteringSteht(kaelte))
            {
                __builder2.OpenElement(166, "div");
                __builder2.AddAttribute(167, "class", "epos-simueb-ringzeile");
                __builder2.OpenElement(168, "div");
                __builder2.AddAttribute(169, "class", "epos-simueb-ring");
                __builder2.OpenComponent<DiagrammSvg>(170);
                __builder2.AddComponentParameter(171, "Modell", RingKaelte);
                __builder2.AddComponentParameter(172, "Kennung", "simerg-ring-kaelte");
                __builder2.AddComponentParameter(173, "LegendeSchaltbar", false);
                __builder2.AddComponentParameter(174, "Bezeichnung", WindowsFormsApplication1.MyResource.Resource.CHART_KACHEL_KAELTEBEDARFSDECKUNG);
                __builder2.CloseComponent();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(175, "\r\n                ");
                __builder2.OpenElement(176, "div");
                __builder2.AddAttribute(177, "class", "epos-simueb-legendenblock");
                __builder2.AddContent(178, Legende(kaelte.Legende, WindowsFormsApplication1.MyResource.Resource.SIMUEB_LBL_KAELTEBEDARF, kaelte.KaeltebedarfMwh));
                __builder2.CloseElement();
                __builder2.CloseElement();
            }
            else if (kaelte.KaeltebedarfMwh <= 0)
            {
                __builder2.OpenElement(179, "p");
                __builder2.AddAttribute(180, "class", "epos-simerg-hinweis");
                __builder2.AddContent(181, WindowsFormsApplication1.MyResource.Resource.SIMERG_MSG_OHNE_BEDARF);
                __builder2.CloseElement();
            }
            
        };

        /// <summary>Der Block einer Erzeugerseite: Tabelle und Fuß (0032).</summary>
        private RenderFragment Erzeugerblock(int seite) => (__builder2) =>
        {
            if (Tab(seite).Spalten.Count > 0)
            {
                __builder2.AddContent(182, Tabellenblock(seite));
            }
            __builder2.OpenElement(183, "div");
            __builder2.AddAttribute(184, "class", "epos-simueb-fuss");
            // The toggle appears only when the table has rows without contribution. aria-pressed
            // is the lowercased bool, "true" or "false".
            if (Tab(seite).OhneBeitrag > 0)
            {
                __builder2.OpenElement(185, "button");
                __builder2.AddAttribute(186, "type", "button");
                __builder2.AddAttribute(187, "class", "epos-simueb-schalter");
                __builder2.AddAttribute(188, "aria-pressed", (Nullzeilen(seite) ? true : false).ToString().ToLowerInvariant());
                // The EventCallback is created with this component as receiver, so Blazor
                // re-renders the component after Umschalten. The handler itself does not call
                // StateHasChanged.
                __builder2.AddAttribute(189, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
                        {
                            Umschalten(seite);
                        }));
                // Example: OhneBeitrag 3 with zero rows visible uses the hide text with 3; after
                // the click the flag is false and the show text with 3 follows.
                __builder2.AddContent(190, string.Format(Nullzeilen(seite) ? WindowsFormsApplication1.MyResource.Resource.SIMUEB_SCHALTER_AUSBLENDEN : WindowsFormsApplication1.MyResource.Resource.SIMUEB_SCHALTER_EINBLENDEN, Tab(seite).OhneBeitrag));
                __builder2.CloseElement();
            }
            // The details button exists for heat when BedarfDetails is bound and for power when
            // StromDetails is bound. The cold side never gets one.
            if (seite == WAERME ? BedarfDetails.HasDelegate : (seite == STROM && StromDetails.HasDelegate))
            {
                __builder2.OpenElement(191, "button");
                __builder2.AddAttribute(192, "type", "button");
                __builder2.AddAttribute(193, "class", "epos-simerg-knopf");
                __builder2.AddAttribute(194, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, seite == WAERME ? BedarfDetails : StromDetails));
                __builder2.AddContent(195, seite == WAERME ? WindowsFormsApplication1.MyResource.Resource.SIM_BTN_WAERMEBEDARF_UEBERSICHT : WindowsFormsApplication1.MyResource.Resource.SIM_BTN_STROMBEDARF_UEBERSICHT);
                __builder2.CloseElement();
            }
            __builder2.CloseElement();
            __builder2.AddMarkupContent(196, "\r\n    ");
        };

        /// <summary>Die Legende: Farbe, Name, Wert und Anteil je Posten, dazu die Summe.</summary>
        private RenderFragment Legende(IReadOnlyList<Ringanteil> anteile, string? summenname, double summeMwh) => (__builder2) =>
        {
            // One list item per share in the given order, with rest shares marked by their own
            // class. Values are formatted as "N2 MWh" and "N1 %", e.g. 3.456 and 12.34 become
            // "3.46 MWh" and "12.3 %".
            __builder2.OpenElement(197, "ul");
            __builder2.AddAttribute(198, "class", "epos-simueb-legende");
            foreach (Ringanteil a in anteile)
            {
                __builder2.AddContent(199, Legendeneintrag(a.IstRest ? "epos-simueb-legende-rest" : null,
                    "background:" + Legendenfarbe(a), a.Name, Zahl(a.Mwh, "N2") + " MWh", Zahl(a.Prozent, "N1") + " %"));
            }
            // The total row always shows "100.0 %" (en-US) regardless of the shares' sum, and it
            // has no colour style. A null summenname skips it.
            if (summenname != null)
            {
                __builder2.AddContent(200, Legendeneintrag("epos-simueb-legende-summe", null,
                    summenname, Zahl(summeMwh, "N2") + " MWh", Zahl(100, "N1") + " %"));
            }
            __builder2.CloseElement();
        };

        /// <summary>Die Farbe eines Legendenpostens (0032): je Rolle aus der geladenen
        /// Palette – derselben, die den Ring malt – sonst seine eigene Vorgabe.</summary>
        private static string Legendenfarbe(Ringanteil a)
        {
            // A share with a Rolle takes its colour from the current palette through
            // Diagrammfarben.Hex. A share without one keeps its own Farbe string.
            return a.Rolle != null ? WindowsFormsApplication1.Zeichnung.Diagrammfarben.Hex(Farbpalette.Aktuell[a.Rolle]) : a.Farbe;
        }

        // Ändern sich die Farben, zeichnet der Reiter neu.
        protected override void OnInitialized()
        {
            // The event is reached through the type, so the subscription can outlive this
            // component; Dispose must remove the handler.
            Bausteine.Farbwahlkanal.Geaendert += FarbenGeaendert;
        }

        private void FarbenGeaendert()
        {
            // The event can be raised outside the renderer's context, so the re-render is
            // marshalled through InvokeAsync. The returned task is discarded.
            _ = InvokeAsync(StateHasChanged);
        }

        public void Dispose()
        {
            // Removes the same handler that OnInitialized added. This stops palette changes from
            // reaching a disposed component.
            Bausteine.Farbwahlkanal.Geaendert -= FarbenGeaendert;
        }

        /// <summary>
        /// Static, so it depends only on its arguments. A null klasse or farbstil leaves that
        /// attribute out of the markup. The colour swatch is hidden from assistive technology, and
        /// the name is repeated as a title tooltip.
        /// </summary>
        private static RenderFragment Legendeneintrag(string? klasse, string? farbstil, string name, string wert, string anteil) => (__builder2) =>
        {
            __builder2.OpenElement(201, "li");
            __builder2.AddAttribute(202, "class", klasse);
            __builder2.OpenElement(203, "span");
            __builder2.AddAttribute(204, "class", "epos-simueb-farbe");
            __builder2.AddAttribute(205, "style", farbstil);
            __builder2.AddAttribute(206, "aria-hidden", "true");
            __builder2.CloseElement();
            __builder2.AddMarkupContent(207, "\r\n            ");
            __builder2.OpenElement(208, "span");
            __builder2.AddAttribute(209, "class", "epos-simueb-legende-name");
            __builder2.AddAttribute(210, "title", name);
            __builder2.AddContent(211, name);
            __builder2.CloseElement();
            __builder2.AddMarkupContent(212, "\r\n            ");
            __builder2.OpenElement(213, "span");
            __builder2.AddAttribute(214, "class", "epos-simueb-legende-zahlen");
            {
                __builder2.OpenElement(215, "span");
                __builder2.AddAttribute(216, "class", "epos-simueb-legende-wert");
                __builder2.AddContent(217, wert);
                __builder2.CloseElement();
                __builder2.AddMarkupContent(218, "\r\n                ");
                __builder2.OpenElement(219, "span");
                __builder2.AddAttribute(220, "class", "epos-simueb-legende-anteil");
                __builder2.AddContent(221, anteil);
                __builder2.CloseElement();
            }
            __builder2.CloseElement();
            __builder2.CloseElement();
        };

        /// <summary>Eine Kennzahl mit dem Vorlagenfeldknopf ihres Feldes (0032). Steht kein
        /// Feld dabei, bleibt die Zeile ohne Knopf.</summary>
        private RenderFragment Kennzahl(string text, string wert, string einheit, bool betont, string vorlagenfeld, Vorlagenfeldstufe stufe = Vorlagenfeldstufe.Entspricht, string hinweis = "") => (__builder2) =>
        {
            __builder2.OpenElement(222, "div");
            __builder2.AddAttribute(223, "class", (betont ? "epos-simueb-kennzahl epos-simueb-kennzahl--betont" : "epos-simueb-kennzahl"));
            if (string.IsNullOrEmpty(vorlagenfeld))
            {
                __builder2.OpenElement(224, "span");
                __builder2.AddAttribute(225, "class", "epos-simueb-kennzahl-text");
                __builder2.AddContent(226, text);
                __builder2.CloseElement();
            }
            else
            {
                __builder2.OpenElement(227, "span");
                __builder2.AddAttribute(228, "class", "epos-simueb-kennzahl-kopf");
                __builder2.OpenElement(229, "span");
                __builder2.AddAttribute(230, "class", "epos-simueb-kennzahl-text");
                __builder2.AddContent(231, text);
                __builder2.CloseElement();
                __builder2.AddMarkupContent(232, "\r\n                ");
                __builder2.OpenComponent<Vorlagenfeldknopf>(233);
                __builder2.AddComponentParameter(234, "Vorlagenfeld", vorlagenfeld);
                __builder2.AddComponentParameter(235, "Stufe", stufe);
                __builder2.AddComponentParameter(236, "StufenHinweis", hinweis);
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }
            __builder2.OpenElement(237, "span");
            __builder2.AddAttribute(238, "class", "epos-simueb-kennzahl-wert");
            __builder2.AddContent(239, wert);
            __builder2.OpenElement(240, "small");
            __builder2.AddContent(241, einheit);
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.CloseElement();
        };

        /// <summary>Die Tabelle einer Erzeugerseite aus ihrer Tafel (0032).</summary>
        private RenderFragment Tabellenblock(int seite) => (__builder2) =>
        {
            __builder2.OpenElement(242, "table");
            __builder2.AddAttribute(243, "class", "epos-simueb-tabelle");
            __builder2.OpenElement(244, "thead");
            __builder2.OpenElement(245, "tr");
            __builder2.OpenElement(246, "th");
            __builder2.AddAttribute(247, "scope", "col");
            __builder2.AddAttribute(248, "class", "epos-simueb-name");
            __builder2.AddContent(249, Tab(seite).Spalten[0].Text);
            __builder2.CloseElement();
            foreach (Tabellenkopf kopf in Tab(seite).Spalten.Skip(1))
            {
                __builder2.OpenElement(250, "th");
                __builder2.AddAttribute(251, "scope", "col");
                __builder2.AddAttribute(252, "class", kopf.Textspalte ? "epos-simueb-textspalte" : null);
                __builder2.AddContent(253, kopf.Text);
                if (!string.IsNullOrEmpty(kopf.Einheit))
                {
                    __builder2.OpenElement(254, "span");
                    __builder2.AddAttribute(255, "class", "epos-simueb-kopfeinheit");
                    __builder2.AddContent(256, kopf.Einheit);
                    __builder2.CloseElement();
                }
                
                __builder2.CloseElement();
            }
            
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(257, "\r\n        ");
            __builder2.OpenElement(258, "tbody");
            // A non-empty LeerText produces one row spanning every column. The visible rows are
            // still listed after it.
            if (!string.IsNullOrEmpty(Tab(seite).LeerText))
            {
                __builder2.OpenElement(259, "tr");
                __builder2.OpenElement(260, "td");
                __builder2.AddAttribute(261, "class", "epos-simueb-leer");
                __builder2.AddAttribute(262, "colspan", Tab(seite).Spalten.Count);
                __builder2.AddContent(263, Tab(seite).LeerText);
                __builder2.CloseElement();
                __builder2.CloseElement();
            }
            
            // Zero-contribution rows that stay visible get the null class. The sum row and the
            // rest row always come last, in that order, when present.
            foreach (Erzeugerzeile zeile in Sichtbare(seite))
            {
                __builder2.AddContent(264, Zeile(Tab(seite), zeile, zeile.OhneBeitrag ? "epos-simueb-null" : null));
            }
            Erzeugerzeile? summe = Tab(seite).Summe;
            
            if (summe != null)
            {
                __builder2.AddContent(265, Zeile(Tab(seite), summe, "epos-simueb-summe"));
            }
            Erzeugerzeile? rest = Tab(seite).Rest;
            
            if (rest != null)
            {
                __builder2.AddContent(266, Zeile(Tab(seite), rest, "epos-simueb-rest"));
            }
            
            __builder2.CloseElement();
            __builder2.CloseElement();
        };

        /// <summary>Eine Zeile der Erzeugertabelle mit ihrer Klasse.</summary>
        private RenderFragment Zeile(Erzeugertabelle t, Erzeugerzeile z, string? klasse) => (__builder2) =>
        {
            __builder2.OpenElement(267, "tr");
            __builder2.AddAttribute(268, "class", klasse);
            __builder2.OpenElement(269, "td");
            __builder2.AddAttribute(270, "class", "epos-simueb-name");
            __builder2.AddContent(271, z.Name);
            if (!string.IsNullOrEmpty(z.Zusatz))
            {
                __builder2.OpenElement(272, "span");
                __builder2.AddAttribute(273, "class", "epos-simueb-zusatz");
                __builder2.AddContent(274, z.Zusatz);
                __builder2.CloseElement();
            }
            __builder2.CloseElement();
            for (int spalte = 0; spalte < z.Zahlen.Count; spalte++)
            {
                __builder2.OpenElement(275, "td");
                __builder2.AddAttribute(276, "class", spalte + 1 < t.Spalten.Count && t.Spalten[spalte + 1].Textspalte ? "epos-simueb-textspalte" : "epos-simueb-zahl");
                __builder2.AddContent(277, z.Zahlen[spalte]);
                __builder2.CloseElement();
            }
            __builder2.CloseElement();
        };

        /// <summary>Die Tabelle jeder Seite.</summary>
        private Erzeugertabelle Tab(int seite)
        {
            // STROM and WAERME map to their tables; every other value, including KAELTE, maps to
            // the cold table.
            switch (seite)
            {
                case STROM:
                    return D.StromTabelle;
                case WAERME:
                    return D.WaermeTabelle;
                default: return D.KaelteTabelle;
            }
        }

        /// <summary>
        /// Same mapping as Tab, so the table and its flag always belong to the same side.
        /// </summary>
        private bool Nullzeilen(int seite) =>
            seite == STROM ? _stromNullzeilen : (seite == WAERME ? _waermeNullzeilen : _kaelteNullzeilen);

        /// <summary>Ob die Kältetabelle ihre Nullzeilen zeigt.</summary>
        public bool NullzeilenKaelteSichtbar => _kaelteNullzeilen;

        /// <summary>Die Zeilen der Tabelle; Zeilen ohne Beitrag nur bei gesetztem Schalter.</summary>
        private IEnumerable<Erzeugerzeile> Sichtbare(int seite)
        {
            Erzeugertabelle t = Tab(seite);

            foreach (Erzeugerzeile zeile in t.Zeilen)
            {
                if (!zeile.OhneBeitrag || Nullzeilen(seite))
                {
                    yield return zeile;
                }
            }
        }

        /// <summary>
        /// Flips only the flag of the given side. A side outside WAERME and STROM toggles the cold
        /// flag.
        /// </summary>
        private void Umschalten(int seite)
        {
            if (seite == WAERME)
            {
                _waermeNullzeilen = !_waermeNullzeilen;
            }
            else if (seite == STROM)
            {
                _stromNullzeilen = !_stromNullzeilen;
            }
            else
            {
                _kaelteNullzeilen = !_kaelteNullzeilen;
            }
        }

        /// <summary>
        /// For heat the badge is the formatted cascade text when Kaskade is non-empty. For power it
        /// is the no-producer badge when no power producer exists. An empty string means no badge.
        /// </summary>
        private string Abzeichen(bool waerme)
        {
            if (waerme)
            {
                return !string.IsNullOrEmpty(D.Kaskade) ? string.Format(WindowsFormsApplication1.MyResource.Resource.SIMUEB_BADGE_KASKADE, D.Kaskade) : "";
            }

            return D.StromerzeugerVorhanden ? "" : WindowsFormsApplication1.MyResource.Resource.SIMUEB_BADGE_OHNE_STROMERZEUGER;
        }

        /// <summary>
        /// Builds "name value" entries in a fixed order: heat pump, heating rod, electric boiler,
        /// then cold electricity. The boiler needs more than 0.01 MWh, so a value of 0.01 or less
        /// is left out.
        /// </summary>
        private List<string> Eigenverbrauch()
        {
            List<string> woher = new();
            if (D.Waermepumpe)
            {
                woher.Add(WindowsFormsApplication1.MyResource.Resource.SIM_ERZEUGERNAME_WAERMEPUMPE + " " + Zahl(K.WpStromverbrauchMwh, "N2"));
            }
            if (D.Heizstab)
            {
                woher.Add(WindowsFormsApplication1.MyResource.Resource.CHART_SEGMENT_HEIZSTAB + " " + Zahl(K.HeizstabStromverbrauchMwh, "N2"));
            }
            if (D.Heizkessel && K.KesselStromverbrauchMwh > 0.01)
            {
                woher.Add(WindowsFormsApplication1.MyResource.Resource.SIMERG_GANG_ELEKTROKESSEL + " " + Zahl(K.KesselStromverbrauchMwh, "N2"));
            }
            // Mit dezentraler Kühlung stehen der Kältestrom der Erzeugerstufe und der
            // dezentrale Kältestrom getrennt, sonst der Kältestrom der ganzen Stufe.
            if (K.KaeltestromDezentralMwh > 0)
            {
                if (K.KaeltestromErzeugerStufeMwh > 0)
                {
                    woher.Add(WindowsFormsApplication1.MyResource.Resource.SIMUEB_LBL_KAELTESTROM + " " + Zahl(K.KaeltestromErzeugerStufeMwh, "N2"));
                }
                woher.Add(WindowsFormsApplication1.MyResource.Resource.SIMUEB_LBL_KUEHLUNG_DEZENTRAL + " " + Zahl(K.KaeltestromDezentralMwh, "N2"));
            }
            else if (K.KaeltestromStufeMwh > 0)
            {
                woher.Add(WindowsFormsApplication1.MyResource.Resource.SIMUEB_LBL_KAELTESTROM + " " + Zahl(K.KaeltestromStufeMwh, "N2"));
            }
            return woher;
        }
    }
}
