/*
 * Renders the result tab for a combined heat and power unit (BHKW) as a Blazor component, writing
 * its render tree by hand rather than through markup. With no result in `Daten` it shows only a
 * hint paragraph. Otherwise it draws, in order: a row of key-figure tiles, an energy balance card
 * with heat and power value lists and four drawings, a module table (only when modules exist), a
 * fuel group and an operation group. Each group's body is a `RenderFragment` closure that reads
 * the component's parameters when the child component renders it. Drawings come from the parent
 * through the `Modell` callback, and the fuel list is filtered by each row's `Sichtbar` flag.
 */
namespace EPOS.UI.Seiten.Simulation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using EPOS.UI.Bausteine;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using WindowsFormsApplication1;
    using static WindowsFormsApplication1.SimulationErgebnisCtrl;
    using WindowsFormsApplication1.Zeichnung;
    using MyResource = WindowsFormsApplication1.MyResource;

    /// <summary>
    /// Reiter <c>Simulation.Bhkw</c> – Kennzahlen, Energiebilanz, Module,
    /// Brennstoff und Betrieb des BHKW aus <see cref="BhkwErgebnis"/>.
    /// </summary>
    public class BhkwReiter : Ergebnisblattwirt
    {
        // ----- Daten ---------------------------------------------------------

        /// <summary>Das gewählte BHKW; <c>null</c>, solange keines da ist.</summary>
        [Parameter]
        public BhkwErgebnis? Daten { get; set; }

        /// <summary>Ob ein Brennstoff vergeben ist.</summary>
        [Parameter]
        public bool BrennstoffDefiniert { get; set; }

        /// <summary>Liefert die Zeichnung zu einem Bildauftrag.</summary>
        [Parameter]
        public Func<Bildauftrag, Zeichenmodell?>? Modell { get; set; }

        /// <summary>Die Brennstoffzeilen des BHKW.</summary>
        [Parameter]
        public IReadOnlyList<Brennstoffzeile> Brennstoffe { get; set; } = Array.Empty<Brennstoffzeile>();

        /// <summary>Ob Speicherwerte und elektrische Vollaststunden gezeigt werden.</summary>
        [Parameter]
        public bool Praesent { get; set; } = true;

        /// <summary>Ob ein Wärmebedarf vorliegt; sonst ist die Deckung 0 %.</summary>
        [Parameter]
        public bool WaermebedarfVorhanden { get; set; } = true;

        /// <summary>Ob ein Strombedarf vorliegt; sonst ist die Deckung 0 %.</summary>
        [Parameter]
        public bool StrombedarfVorhanden { get; set; } = true;

        /// <summary>Einheit der Energiewerte.</summary>
        private const string MWH = "MWh/a";

        /// <summary>
        /// Read on every access, so numbers are formatted in whatever culture is current on the
        /// rendering thread, not a culture fixed when the component was created.
        /// </summary>
        private static CultureInfo Kultur => CultureInfo.CurrentCulture;

        /// <summary>
        /// Sequence numbers are literal per call site so Blazor's diff can match frames between
        /// renders. Fragment bodies passed to child components get their own builder, but the
        /// numbers are still kept distinct across the whole method.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-simerg-block epos-simerg-schema");
            // With no result, the tiles and all groups are skipped, and only the hint paragraph
            // sits inside the outer div.
            if (Daten == null)
            {
                builder.OpenElement(2, "p");
                builder.AddAttribute(3, "class", "epos-simerg-hinweis");
                builder.AddContent(4, MyResource.Resource.SIM_MSG_KEINE_DATEN_BHKW);
                builder.CloseElement();
            }
            else
            {
                // `Kacheln` is evaluated here, so the tile list is rebuilt on every render.
                builder.OpenComponent<Kennzahlkachelzeile>(5);
                builder.AddComponentParameter(6, "Kacheln", Kacheln);
                builder.AddComponentParameter(7, "Bezeichnung", MyResource.Resource.SIM_ERZEUGERNAME_BHKW);
                builder.CloseComponent();

                // This closure runs when `Energiebilanzkarte` renders its `Werte` content, not
                // here, and it reads `Daten` and the flags at that time.
                RenderFragment werte = inhalt =>
                {
                    inhalt.OpenElement(14, "section");
                    inhalt.AddAttribute(15, "class", "epos-simerg-block");
                    inhalt.OpenElement(16, "h3");
                    inhalt.AddAttribute(17, "class", "epos-energiebilanz-blocktitel");
                    inhalt.AddContent(18, MyResource.Resource.SIMERG_GRP_WAERME);
                    inhalt.CloseElement();
                    inhalt.OpenElement(19, "dl");
                    inhalt.AddAttribute(20, "class", "epos-simerg-werte");
                    // The heat demand row displays `StufeneingangMwh`, not a field named after
                    // demand.
                    inhalt.AddContent(21, Wertzeile(MyResource.Resource.SIMERG_LBL_WAERMEBEDARF,
                        Zahl(Daten.StufeneingangMwh), MWH));
                    inhalt.AddContent(22, Wertzeile(MyResource.Resource.SIMERG_LBL_WAERMEPRODUKTION,
                        Zahl(Daten.WaermeproduktionMwh), MWH));
                    inhalt.AddContent(23, Wertzeile(MyResource.Resource.SIMERG_LBL_WAERMEUEBERSCHUSS,
                        Zahl(Daten.WaermeueberschussMwh), MWH));
                    // Storage charge and storage coverage rows appear only when `Praesent` is
                    // true. The same flag also gates the electrical full-load hours in the
                    // operation group.
                    if (Praesent)
                    {
                        inhalt.AddContent(24, Wertzeile(MyResource.Resource.SIMDET_BHKW_SPEICHERLADUNG,
                            Zahl(Daten.SpeicherladungMwh), MWH));
                        inhalt.AddContent(25, Wertzeile(MyResource.Resource.SIMDET_BHKW_SPEICHERDECKUNG,
                            Zahl(Daten.SpeicherdeckungMwh), MWH));
                    }
                    // Without a heat demand the literal "0" is shown, whatever
                    // `WaermedeckungProzent` holds. With demand, for example 87.456 is shown as
                    // "87.46" in an English culture.
                    inhalt.AddContent(26, Wertzeile(MyResource.Resource.SIMERG_LBL_WAERMEBEDARFSDECKUNG,
                        WaermebedarfVorhanden ? Zahl(Daten.WaermedeckungProzent) : "0", "%"));
                    // `betont: true` adds the `epos-simerg-abschluss` class to the label, value
                    // and unit cells, marking this as the closing row of the block.
                    inhalt.AddContent(27, Wertzeile(MyResource.Resource.SIMERG_LBL_RESTWAERMEBEDARF,
                        Zahl(Daten.RestwaermeMwh), MWH, betont: true));
                    inhalt.CloseElement();
                    inhalt.CloseElement();

                    inhalt.OpenElement(28, "section");
                    inhalt.AddAttribute(29, "class", "epos-simerg-block");
                    inhalt.OpenElement(30, "h3");
                    inhalt.AddAttribute(31, "class", "epos-energiebilanz-blocktitel");
                    inhalt.AddContent(32, MyResource.Resource.SIMERG_GRP_STROM);
                    inhalt.CloseElement();
                    inhalt.OpenElement(33, "dl");
                    inhalt.AddAttribute(34, "class", "epos-simerg-werte");
                    inhalt.AddContent(35, Wertzeile(MyResource.Resource.SIMERG_LBL_STROMBEDARF,
                        Zahl(Daten.StrombedarfMwh), MWH));
                    inhalt.AddContent(36, Wertzeile(MyResource.Resource.SIMERG_LBL_STROMPRODUKTION,
                        Zahl(Daten.StromproduktionMwh), MWH));
                    // The `hinweis` text becomes the `title` attribute of the label cell only. The
                    // other rows pass null, so they get no tooltip.
                    inhalt.AddContent(37, Wertzeile(MyResource.Resource.SIMERG_LBL_BHKW_EINSPEISUNG,
                        Zahl(Daten.EinspeisungMwh), MWH, hinweis: MyResource.Resource.SIMERG_TIP_BHKW_EINSPEISUNG));
                    // The same rule as for heat applies: without a power demand the coverage is
                    // forced to "0".
                    inhalt.AddContent(38, Wertzeile(MyResource.Resource.SIMERG_LBL_STROMBEDARFSDECKUNG,
                        StrombedarfVorhanden ? Zahl(Daten.StromdeckungProzent) : "0", "%"));
                    inhalt.AddContent(39, Wertzeile(MyResource.Resource.SIMERG_LBL_RESTSTROMBEDARF,
                        Zahl(Daten.ReststrombedarfMwh), MWH, betont: true));
                    inhalt.CloseElement();
                    inhalt.CloseElement();
                };

                builder.OpenComponent<Energiebilanzkarte>(8);
                builder.AddComponentParameter(9, "Titel", MyResource.Resource.SIMERG_GRP_ENERGIEBILANZ);
                // The resource string receives the two already formatted production totals. For
                // example, 1234.5 and 678 in a German culture become "1.234,50" and "678,00"
                // before insertion.
                builder.AddComponentParameter(10, "Summe", string.Format(Kultur,
                    MyResource.Resource.SIMERG_SUMME_WAERME_STROM,
                    Zahl(Daten.WaermeproduktionMwh), Zahl(Daten.StromproduktionMwh)));
                // Each `Merkschluessel` is a distinct fixed key per group ("...Energiebilanz",
                // "...Module", "...Brennstoff", "...Betrieb"), so changing one changes which key
                // the child component receives.
                builder.AddComponentParameter(11, "Merkschluessel", "Simulation.Bhkw.Energiebilanz");
                builder.AddComponentParameter(12, "Bilder", Bilanzbilder);
                builder.AddAttribute(13, "Werte", werte);
                builder.CloseComponent();

                // The whole module group, including its collapsible frame, is left out when the
                // list is empty.
                if (Daten.Module.Count > 0)
                {
                    RenderFragment module = inhalt =>
                    {
                        inhalt.OpenElement(40, "table");
                        inhalt.AddAttribute(41, "class", "epos-raster epos-simerg-tabelle");
                        inhalt.OpenElement(42, "thead");
                        inhalt.OpenElement(43, "tr");
                        // Each header takes four sequence numbers (44–47, 48–51, …, 68–71), which
                        // is why the body starts at 72. A new column must keep that spacing.
                        Spaltenkopf(inhalt, 44, MyResource.Resource.SIM_ERZEUGERNAME_BHKW, true);
                        Spaltenkopf(inhalt, 48, MyResource.Resource.SIM_SPALTE_NAME, false);
                        Spaltenkopf(inhalt, 52, MyResource.Resource.SIM_SPALTE_WAERMEPRODUKTION, true);
                        Spaltenkopf(inhalt, 56, MyResource.Resource.SIM_SPALTE_STROMPRODUKTION, true);
                        // The column appears if any module has a characteristic curve. Modules
                        // without one then show "—" in that column, so every row keeps the same
                        // number of cells.
                        if (MitKennlinie)
                        {
                            Spaltenkopf(inhalt, 60, MyResource.Resource.SIM_SPALTE_TEILLAST_MEHRBRENNSTOFF, true);
                        }
                        if (MitTakten)
                        {
                            Spaltenkopf(inhalt, 64, MyResource.Resource.SIM_SPALTE_STARTS, true);
                            Spaltenkopf(inhalt, 68, MyResource.Resource.SIM_SPALTE_ANFAHRVERLUST, true);
                        }
                        inhalt.CloseElement();
                        inhalt.CloseElement();

                        inhalt.OpenElement(72, "tbody");
                        // Every row reuses the same sequence numbers and sets no `@key`, so Blazor
                        // matches rows by position between renders.
                        for (int i = 0; i < Daten.Module.Count; i++)
                        {
                            BhkwModulZeile modul = Daten.Module[i];
                            inhalt.OpenElement(73, "tr");
                            // The first column is a 1-based running number, not an identifier from
                            // the data.
                            Zahlzelle(inhalt, 74, (i + 1).ToString());
                            inhalt.OpenElement(77, "td");
                            // A null or empty module name falls back to the standard module label.
                            inhalt.AddContent(78, string.IsNullOrEmpty(modul.Name)
                                ? MyResource.Resource.SIM_BHKW_MODUL_STANDARD
                                : modul.Name);
                            inhalt.CloseElement();
                            Zahlzelle(inhalt, 79, Zahl(modul.WaermeMwh));
                            Zahlzelle(inhalt, 82, Zahl(modul.StromMwh));
                            if (MitKennlinie)
                            {
                                // "N0" rounds to whole kWh with group separators; for example,
                                // 12345.6 becomes "12,346" in an English culture.
                                Zahlzelle(inhalt, 85, modul.MitKennlinie
                                    ? modul.TeillastMehrbrennstoffKwh.ToString("N0", Kultur)
                                    : "—");
                            }
                            if (MitTakten)
                            {
                                // Starts and start-up loss share one flag per module: both show
                                // values or both show "—".
                                Zahlzelle(inhalt, 88, modul.MitTakten
                                    ? modul.Starts.ToString("N0", Kultur)
                                    : "—");
                                Zahlzelle(inhalt, 91, modul.MitTakten
                                    ? modul.AnfahrverlustKwh.ToString("N0", Kultur)
                                    : "—");
                            }
                            inhalt.CloseElement();
                        }
                        inhalt.CloseElement();
                        inhalt.CloseElement();
                    };

                    // Sequence numbers 74–93 are used by the table cells above, so the group
                    // component starts at 94.
                    builder.OpenComponent<Blattklappgruppe>(94);
                    builder.AddComponentParameter(95, "Titel", MyResource.Resource.SIMERG_GRP_MODULE);
                    builder.AddComponentParameter(96, "Merkschluessel", "Simulation.Bhkw.Module");
                    builder.AddAttribute(97, "ChildContent", module);
                    builder.CloseComponent();
                }

                // Brennstoffe and BrennstoffDefiniert are read when the group renders this
                // fragment.
                RenderFragment brennstoff = inhalt =>
                {
                    // When no fuel row is visible, a banner replaces the list. If a fuel is
                    // assigned, that means the unit did not run (a hint). If none is assigned, it
                    // is a warning. The `return` skips the empty `dl`.
                    if (SichtbareBrennstoffe == 0)
                    {
                        if (BrennstoffDefiniert)
                        {
                            inhalt.OpenComponent<Warnbanner>(98);
                            inhalt.AddComponentParameter(99, "Stufe", WarnStufe.Hinweis);
                            inhalt.AddComponentParameter(100, "Text", MyResource.Resource.SIM_MSG_BHKW_NICHT_GELAUFEN);
                            inhalt.CloseComponent();
                        }
                        else
                        {
                            inhalt.OpenComponent<Warnbanner>(101);
                            inhalt.AddComponentParameter(102, "Stufe", WarnStufe.Warnung);
                            inhalt.AddComponentParameter(103, "Text", MyResource.Resource.SIM_MSG_KEIN_BRENNSTOFF);
                            inhalt.CloseComponent();
                        }
                        return;
                    }

                    inhalt.OpenElement(104, "dl");
                    inhalt.AddAttribute(105, "class", "epos-simerg-werte");
                    // Hidden rows are skipped here, matching the count in `SichtbareBrennstoffe`.
                    // Every visible row reuses sequence number 106, with its values formatted to
                    // two decimals in MWh/a.
                    foreach (Brennstoffzeile zeile in Brennstoffe)
                    {
                        if (zeile.Sichtbar)
                        {
                            inhalt.AddContent(106, Wertzeile(zeile.Bezeichnung, Zahl(zeile.Wert), MWH));
                        }
                    }
                    inhalt.CloseElement();
                };

                builder.OpenComponent<Blattklappgruppe>(107);
                builder.AddComponentParameter(108, "Titel", MyResource.Resource.SIMERG_GRP_BRENNSTOFF);
                builder.AddComponentParameter(109, "Merkschluessel", "Simulation.Bhkw.Brennstoff");
                builder.AddAttribute(110, "ChildContent", brennstoff);
                builder.CloseComponent();

                RenderFragment betrieb = inhalt =>
                {
                    inhalt.OpenElement(111, "dl");
                    inhalt.AddAttribute(112, "class", "epos-simerg-werte");
                    // The sum and the average of thermal full-load hours are both rounded to whole
                    // hours.
                    inhalt.AddContent(113, Wertzeile(MyResource.Resource.SIM_BHKW_VBH_TH_SUMME,
                        Daten.BetriebsstundenThermisch.ToString("N0", Kultur), "h/a"));
                    inhalt.AddContent(114, Wertzeile(MyResource.Resource.SIM_BHKW_VBH_TH_MITTEL,
                        Daten.BetriebsstundenDurchschnitt.ToString("N0", Kultur), "h/a"));
                    if (Praesent)
                    {
                        // When electrical full-load hours are unknown, "—" is shown instead of a
                        // possibly meaningless stored value.
                        inhalt.AddContent(115, Wertzeile(MyResource.Resource.SIM_BHKW_VBH_EL,
                            Daten.VbhElektrischBekannt ? Daten.VbhElektrisch.ToString("N0", Kultur) : "—",
                            "h/a"));
                    }
                    inhalt.CloseElement();
                };

                builder.OpenComponent<Blattklappgruppe>(116);
                builder.AddComponentParameter(117, "Titel", MyResource.Resource.SIMERG_GRP_BETRIEB);
                builder.AddComponentParameter(118, "Merkschluessel", "Simulation.Bhkw.Betrieb");
                builder.AddAttribute(119, "ChildContent", betrieb);
                builder.CloseComponent();
            }
            // Closes the outer div opened at the top, in both the empty and the filled branch.
            builder.CloseElement();
        }

        /// <summary>Ein Spaltenkopf der Modultabelle; belegt vier Folgenummern.</summary>
        private static void Spaltenkopf(RenderTreeBuilder builder, int folge, string text, bool zahl)
        {
            builder.OpenElement(folge, "th");
            builder.AddAttribute(folge + 1, "scope", "col");
            if (zahl)
            {
                builder.AddAttribute(folge + 2, "class", "epos-simerg-zahl");
            }
            builder.AddContent(folge + 3, text);
            builder.CloseElement();
        }

        /// <summary>Eine Zahlzelle der Modultabelle; belegt drei Folgenummern.</summary>
        private static void Zahlzelle(RenderTreeBuilder builder, int folge, string text)
        {
            // Each cell takes `folge` to `folge + 2`, so consecutive calls must be at least three
            // apart (74, 79, 82, 85, 88, 91).
            builder.OpenElement(folge, "td");
            builder.AddAttribute(folge + 1, "class", "epos-simerg-zahl");
            builder.AddContent(folge + 2, text);
            builder.CloseElement();
        }

        /// <summary>Kacheln zum BHKW: Auslegung und Betrieb.</summary>
        public IReadOnlyList<Kennzahlkachelwert> Kacheln
        {
            // Builds a new array on every access: two design tiles (thermal and electrical power)
            // followed by four operation tiles.
            get
            {
                if (Daten == null)
                {
                    return Array.Empty<Kennzahlkachelwert>();
                }

                string auslegung = MyResource.Resource.SIMERG_RUBRIK_AUSLEGUNG;
                string betrieb = MyResource.Resource.SIMERG_RUBRIK_BETRIEB;

                // A missing power value yields an empty tile value and the "power missing" tooltip
                // instead of the regular explanation.
                double? leistungTh = Daten.LeistungThermischKw;
                double? leistungEl = Daten.LeistungElektrischKw;

                return new[]
                {
                    new Kennzahlkachelwert(auslegung, leistungTh == null ? "" : Zahl((double)leistungTh), "kW",
                        MyResource.Resource.SIMERG_KACHEL_LEISTUNG_THERMISCH,
                        Auslegung: true, Vorlagenfeld: "",
                        EPOS.UI.Bausteine.Vorlagenfeldstufe.Entspricht, "",
                        Hinweis: leistungTh != null
                            ? MyResource.Resource.SIMERG_TIP_BHKW_PTH
                            : MyResource.Resource.SIMERG_TIP_BHKW_LEISTUNG_FEHLT),
                    new Kennzahlkachelwert(auslegung, leistungEl == null ? "" : Zahl((double)leistungEl), "kW",
                        MyResource.Resource.SIMERG_KACHEL_LEISTUNG_ELEKTRISCH,
                        Auslegung: true, Vorlagenfeld: "",
                        EPOS.UI.Bausteine.Vorlagenfeldstufe.Entspricht, "",
                        Hinweis: leistungEl != null
                            ? MyResource.Resource.SIMERG_TIP_BHKW_PEL
                            : MyResource.Resource.SIMERG_TIP_BHKW_LEISTUNG_FEHLT),
                    new Kennzahlkachelwert(betrieb, Zahl(Daten.WaermeproduktionMwh), MWH,
                        MyResource.Resource.SIMERG_KACHEL_WAERMEPRODUKTION),
                    new Kennzahlkachelwert(betrieb, Zahl(Daten.StromproduktionMwh), MWH,
                        MyResource.Resource.SIMERG_KACHEL_STROMPRODUKTION),
                    new Kennzahlkachelwert(betrieb, Daten.BetriebsstundenDurchschnitt.ToString("N0", Kultur), "h/a",
                        MyResource.Resource.SIMERG_KACHEL_VBH_THERMISCH,
                        Auslegung: false, Vorlagenfeld: "",
                        EPOS.UI.Bausteine.Vorlagenfeldstufe.Entspricht, "",
                        Hinweis: MyResource.Resource.SIMERG_TIP_VBH_THERMISCH),
                    new Kennzahlkachelwert(betrieb,
                        Daten.VbhElektrischBekannt ? Daten.VbhElektrisch.ToString("N0", Kultur) : "",
                        "h/a",
                        MyResource.Resource.SIMERG_KACHEL_VBH_ELEKTRISCH,
                        Auslegung: false, Vorlagenfeld: "",
                        EPOS.UI.Bausteine.Vorlagenfeldstufe.Entspricht, "",
                        Hinweis: !Daten.VbhElektrischBekannt
                            ? MyResource.Resource.SIMERG_TIP_VBH_EL_FEHLT
                            : ""),
                };
            }
        }

        /// <summary>Die Bilder der Energiebilanzkarte.</summary>
        private IReadOnlyList<Bilanzbild> Bilanzbilder
        {
            // Each drawing is requested through `Bild` at the moment this property is read, so a
            // new array and new requests are produced every time the card is rendered.
            get
            {
                return new[]
                {
                    Bilanzbild.Mit("simerg-bhkw-bilanz", "BHKW_BILANZ",
                        Bild("BHKW_BILANZ"),
                        MyResource.Resource.SIMERG_BILD_GESAMTWAERMEBEDARF),
                    Bilanzbild.Mit("simerg-bhkw-strom-bilanz", "BHKW_STROM_BILANZ",
                        Bild("BHKW_STROM_BILANZ"),
                        MyResource.Resource.SIMERG_BILD_BHKW_STROM),
                    Bilanzbild.Mit("simerg-bhkw-umwandlung", "BHKW_UMWANDLUNG",
                        Bild("BHKW_UMWANDLUNG"),
                        MyResource.Resource.SIMERG_BILD_BHKW_UMWANDLUNG),
                    Bilanzbild.Mit("simerg-bhkw-monate", "BHKW_MONATE",
                        Bild("BHKW_MONATE"),
                        MyResource.Resource.SIMERG_BILD_MONATE, LegendeSchaltbar: true,
                        Groessen: BhkwGroessen,
                        Wahlmodell: w => Modell?.Invoke(Bildauftrag.Aus("BHKW_MONATE", w))),
                };
            }
        }

        /// <summary>Die Zeichnung zum Schlüssel – aus demselben Topf, aus dem auch die gewählte Bildart schöpft.</summary>
        private Zeichenmodell? Bild(string bild) => Modell?.Invoke(new Bildauftrag(bild));

        /// <summary>
        /// Die Jahresreihen des BHKW mit ihrer Farbe und ihrem Namen – je Bild alle
        /// seine Größen, und die wählt der Nutzer zwischen den Schaltern.
        /// </summary>
        public IReadOnlyList<Bildgroesse> BhkwGroessen
        {
            get
            {
                // Without a result there are no quantities, so the monthly drawing offers no
                // choices.
                if (Daten == null)
                {
                    return Array.Empty<Bildgroesse>();
                }

                // A single instance is placed in every quantity's series list, so all of them
                // share the same outside temperature series object.
                var aussentemperatur = new Bildreihe("AUSSENTEMPERATUR",
                    MyResource.Resource.CHART_SERIE_AUSSENTEMPERATUR, false, true);
                var groessen = new List<Bildgroesse>
                {
                    new Bildgroesse("DECKUNG", MyResource.Resource.SIMERG_GROESSE_WAERMEBEDARFSDECKUNG,
                        new[]
                        {
                            new Bildreihe("ERZEUGER", MyResource.Resource.SIM_ERZEUGERNAME_BHKW),
                            new Bildreihe("ZWEITER", MyResource.Resource.SIMERG_SEGMENT_ANDERE_ERZEUGER),
                            new Bildreihe("SPEICHERLADUNG", MyResource.Resource.SIMDET_BHKW_SERIE_SPEICHERLADUNG, false),
                            new Bildreihe("RESTWAERME", MyResource.Resource.CHART_SEGMENT_RESTWAERME, false),
                            new Bildreihe("SUMME", MyResource.Resource.CHART_LEGENDE_WAERMEBEDARF_GESAMT),
                            aussentemperatur,
                        },
                        Jahresfeld: "stand.bild.bhkw",
                        JahresfeldHinweis: MyResource.Resource.VF_ORT_ERGEBNISBILD),
                    new Bildgroesse("STROM", MyResource.Resource.SIMERG_GROESSE_STROMBEDARFSDECKUNG,
                        new[]
                        {
                            new Bildreihe("ERZEUGER", MyResource.Resource.SIMERG_SEGMENT_EIGENVERBRAUCH),
                            new Bildreihe("REST", MyResource.Resource.SIMDET_BHKW_SERIE_RESTSTROM),
                            new Bildreihe("SUMME", MyResource.Resource.SIMDET_BHKW_SERIE_STROMBEDARF),
                            new Bildreihe("EINSPEISUNG", MyResource.Resource.SIMDET_BHKW_SERIE_EINSPEISUNG),
                            aussentemperatur,
                        },
                        Jahresfeld: "stand.bild.bhkw_strom",
                        JahresfeldHinweis: MyResource.Resource.VF_ORT_ERGEBNISBILD),
                };

                // The energy-supply quantity is added only when the posts derived from
                // `Daten.Energiebezug` are not empty. Otherwise exactly two quantities, DECKUNG
                // and STROM, are offered.
                var bezug = Simulationsbilder.EnergiebezugPosten(Daten.Energiebezug);
                if (bezug.Count > 0)
                {
                    var bezugsreihen = new List<Bildreihe>();
                    for (int i = 0; i < bezug.Count; i++)
                    {
                        // Post series get positional keys "POSTEN:0", "POSTEN:1", …, so their keys
                        // depend on the order of the returned posts.
                        bezugsreihen.Add(new Bildreihe("POSTEN:" + i, bezug[i].Name));
                    }
                    // A total series is added only for two or more posts. For example, three posts
                    // give five series (three posts, SUMME, outside temperature), while one post
                    // gives two.
                    if (bezug.Count >= 2)
                    {
                        bezugsreihen.Add(new Bildreihe("SUMME",
                            MyResource.Resource.SIMERG_REIHE_ENERGIEBEZUG_GESAMT));
                    }
                    bezugsreihen.Add(aussentemperatur);

                    groessen.Add(new Bildgroesse("BEZUG",
                        Simulationsbilder.EnergiebezugGroesse(Simulationsbildsprache.Anzeige, Daten.Energiebezug), bezugsreihen));
                }
                return groessen;
            }
        }

        /// <summary>
        /// Recounted on every access; an empty `Brennstoffe` list yields 0, which makes the fuel
        /// group show a banner.
        /// </summary>
        private int SichtbareBrennstoffe
        {
            get
            {
                int n = 0;
                foreach (Brennstoffzeile zeile in Brennstoffe)
                {
                    if (zeile.Sichtbar)
                    {
                        n++;
                    }
                }
                return n;
            }
        }

        /// <summary>
        /// Two decimals with culture-specific separators; for example, 1234.5 becomes "1.234,50" in
        /// German and "1,234.50" in English.
        /// </summary>
        private static string Zahl(double wert) => wert.ToString("N2", Kultur);

        /// <summary>
        /// A null `Daten` or null `Module` makes the nullable result null, and `== true` turns that
        /// into false, so no optional column is shown.
        /// </summary>
        private bool MitKennlinie => Daten?.Module?.Any(m => m.MitKennlinie) == true;

        private bool MitTakten => Daten?.Module?.Any(m => m.MitTakten) == true;

        /// <summary>Eine Wertzeile mit Einheit.</summary>
        private RenderFragment Wertzeile(string text, string wert, string einheit,
            bool betont = false, string? hinweis = null) => builder =>
        {
            builder.OpenElement(0, "dt");
            // A null class or title value causes Blazor to omit the attribute, so plain rows carry
            // neither `class` nor `title` on their label.
            builder.AddAttribute(1, "class", Zeilenklasse(betont));
            builder.AddAttribute(2, "title", hinweis);
            builder.AddContent(3, text);
            builder.CloseElement();
            builder.OpenElement(4, "dd");
            builder.AddAttribute(5, "class", Zeilenklasse(betont));
            builder.AddContent(6, wert);
            builder.CloseElement();
            builder.OpenElement(7, "dd");
            builder.AddAttribute(8, "class", Einheitsklasse(betont));
            builder.AddContent(9, einheit);
            builder.CloseElement();
        };

        private static string? Zeilenklasse(bool betont) => betont ? "epos-simerg-abschluss" : null;

        /// <summary>
        /// The unit cell always keeps its base class; emphasis only appends the closing-row class.
        /// </summary>
        private static string Einheitsklasse(bool betont) =>
            betont ? "epos-simerg-einheit epos-simerg-abschluss" : "epos-simerg-einheit";

        /// <summary>
        /// Returns an empty list, so this tab offers no display switches of its own.
        /// </summary>
        protected override IReadOnlyList<Anzeigeschalter> Blattschalter() => Array.Empty<Anzeigeschalter>();
    }
}
