/*
 * Renders the photovoltaic result sheet as a Blazor component, building its markup by hand on a
 * RenderTreeBuilder. Without result data it shows only a notice; otherwise it shows a row of
 * key-figure tiles, an energy-balance card, and collapsible inverter and module tables when those
 * lists are non-empty. The balance card gets image descriptions, whose drawings come from the
 * Modell callback, and a fragment of value rows built from Ertragsteile, Bedarfsteile and, when a
 * charging view is set, charging blocks. MitSpeicher and Laden decide which series the monthly
 * chart offers and which charging rows appear. When a measured profile (Ganglinie) is present,
 * design figures such as module power, area, count and maximum irradiance give way to the
 * not-applicable text.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Globalization;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using static WindowsFormsApplication1.SimulationErgebnisCtrl;
using static WindowsFormsApplication1.Simulationsbilder;
using WindowsFormsApplication1.Zeichnung;
using EPOS.UI.Bausteine;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Derives from Ergebnisblattwirt and supplies the whole render tree itself in BuildRenderTree
/// instead of using Razor markup.
/// </summary>
public class PhotovoltaikReiter : Ergebnisblattwirt
{
    /// <summary>
    /// Unit label shared by every energy row, including the charging values after Mwh has converted
    /// them from kWh.
    /// </summary>
    private const string MWH = "MWh/a";

    /// <summary>Ab wann ein Stromfluss als „in Zahlen sichtbar" gilt [MWh/a].</summary>
    private const double SCHWELLE = 0.005;

    /// <summary>Das Ergebnis der Photovoltaik; ohne es zeigt die Seite nur einen Hinweis.</summary>
    [Parameter] public PhotovoltaikErgebnis? Daten { get; set; }
    /// <summary>Die Darstellung der Bilder der Energiebilanz.</summary>
    [Parameter] public Func<Bildauftrag, Zeichenmodell?>? Modell { get; set; }

    /// <summary>
    /// Uses the null-forgiving operator, so it is only valid while Daten is set; it is read only by
    /// Energiebilanzwerte, which BuildRenderTree reaches only in its non-null branch.
    /// </summary>
    private PvErtragsteile Ertrag => Daten!.Ertragsteile;
    /// <summary>
    /// Same precondition as Ertrag: Daten must not be null when this is read.
    /// </summary>
    private PvBedarfsteile Bedarf => Daten!.Bedarfsteile;

    /// <summary>Die Ladewerte kommen in kWh und werden wie im Diagramm in MWh gezeigt.</summary>
    private static string Mwh(double kwh)
        => Zahl(Energieeinheit.MWh.AusKWh(kwh));

    /// <summary>
    /// Every two-decimal figure passes through here with the current culture, so 1234.567 appears
    /// as 1,234.57 under en-US and as 1.234,57 under de-DE.
    /// </summary>
    private static string Zahl(double wert)
        => wert.ToString("N2", Kultur);

    /// <summary>Die Kennzahlkacheln oben: Auslegung und Betrieb.</summary>
    public IReadOnlyList<Kennzahlkachelwert> Kacheln
    {
        // Recomputed on each read, so the tiles always reflect the current Daten.
        get
        {
            // Without a result there are no tiles at all rather than tiles with blank values.
            if (Daten is null) { return []; }
            var auslegung = Resource.SIMERG_RUBRIK_AUSLEGUNG;
            var betrieb = Resource.SIMERG_RUBRIK_BETRIEB;
            // A measured profile means the design values may be absent by nature, which changes
            // the tooltip chosen for the two design tiles below.
            var messwertseite = Daten.Ganglinie is not null;
            var modulleistung = Daten.ModulleistungKwp;
            var acLeistung = Daten.WechselrichterAcKw;
            // Self-consumption share in percent, guarded against division by zero; for example, 12
            // MWh used of 40 MWh produced gives 12 * 100 / 40 = 30. With zero production the tile
            // further down shows an empty value instead of 0.
            var eigenverbrauch = Daten.StromproduktionMwh > 0
                ? Daten.GenutztMwh * 100 / Daten.StromproduktionMwh : 0;
            // Two design tiles come first, then four operation tiles. A design tile with a null
            // value shows an empty string, and its tooltip explains why: the normal tip if the
            // value exists, the not-applicable text under a measured profile, or the missing-value
            // tip otherwise.
            return
            [
                new Kennzahlkachelwert(auslegung, modulleistung is { } kwp
                        ? Zahl(kwp) : "", "kWp", Resource.SIMERG_KACHEL_MODULLEISTUNG, true, "",
                    Vorlagenfeldstufe.Entspricht, "",
                    modulleistung is not null ? Resource.SIMERG_TIP_MODULLEISTUNG
                        : messwertseite ? PvGanglinieAusweis.Entfaellt(UiKultur) : Resource.SIMERG_TIP_MODULLEISTUNG_FEHLT,
                    ""),
                new Kennzahlkachelwert(auslegung, acLeistung is { } ac
                        ? Zahl(ac) : "", "kW", Resource.SIMERG_KACHEL_WR_AC, true, "",
                    Vorlagenfeldstufe.Entspricht, "",
                    acLeistung is not null ? Resource.SIMERG_TIP_WR_AC
                        : messwertseite ? PvGanglinieAusweis.Entfaellt(UiKultur) : Resource.SIMERG_TIP_WR_AC_FEHLT,
                    ""),
                new Kennzahlkachelwert(betrieb, Zahl(Daten.StromproduktionMwh), MWH, Resource.SIMERG_KACHEL_PV_ERTRAG,
                    false, "", Vorlagenfeldstufe.Entspricht),
                new Kennzahlkachelwert(betrieb, Daten.StromproduktionMwh > 0 ? Zahl(eigenverbrauch) : "", "%",
                    Resource.SIMERG_KACHEL_EIGENVERBRAUCHSANTEIL, false, "", Vorlagenfeldstufe.Entspricht, "",
                    Resource.SIMERG_TIP_EIGENVERBRAUCHSANTEIL),
                new Kennzahlkachelwert(betrieb, Zahl(Daten.DeckungProzent), "%",
                    Resource.SIMERG_KACHEL_STROMBEDARFSDECKUNG, false, "", Vorlagenfeldstufe.Entspricht),
                new Kennzahlkachelwert(betrieb, Zahl(Daten.AbregelungProzent), "%", Resource.SIMERG_KACHEL_ABREGELUNG,
                    false, "", Vorlagenfeldstufe.Entspricht)
            ];
        }
    }

    /// <summary>Die drei Bilder der Energiebilanz, dazu das der Monate mit den wählbaren Verläufen
    /// (<see cref="PvGroessen"/>).</summary>
    private IReadOnlyList<Bilanzbild> Bilanzbilder =>
    [
        Bilanzbild.Mit("simerg-pv-bedarf-bilanz", "PV_BEDARF_BILANZ", Bild("PV_BEDARF_BILANZ"),
            Resource.SIMUEB_LBL_STROMBEDARF),
        Bilanzbild.Mit("simerg-pv-ertrag-bilanz", "PV_ERTRAG_BILANZ", Bild("PV_ERTRAG_BILANZ"),
            Resource.SIMERG_BILD_PV_ERTRAG),
        Bilanzbild.Mit("simerg-pv-herleitung", "PV_HERLEITUNG", Bild("PV_HERLEITUNG"),
            Resource.SIMERG_BILD_PV_HERLEITUNG),
        Bilanzbild.Mit("simerg-pv-monate", "PV_MONATE", Bild("PV_MONATE"),
            Resource.SIMERG_BILD_MONATE, true, null, PvGroessen,
            w => Modell?.Invoke(Bildauftrag.Aus("PV_MONATE", w)))
    ];

    /// <summary>
    /// Returns null when no Modell callback is set, so the card then gets images without drawings.
    /// The monthly image additionally receives a factory that passes the chosen selection into
    /// Bildauftrag.Aus.
    /// </summary>
    private Zeichenmodell? Bild(string bild) => Modell?.Invoke(new Bildauftrag(bild));

    /// <summary>Die Verläufe der Strombedarfsdeckung: Erzeugung, übrige Deckung, Rest, Bedarf, Überschuss —
    /// der Speicherfüllstand nur mit Speicher, die Ladereihen nur mit Ladeschnitt.</summary>
    public IReadOnlyList<Bildgroesse> PvGroessen
    {
        // Builds a fresh list on each read, so a change of MitSpeicher or Laden is picked up on
        // the next render.
        get
        {
            // The five base series are always present, in the order direct use, other coverage,
            // remainder, total demand and surplus.
            var reihen = new List<Bildreihe>
            {
                new("ERZEUGER", Resource.SIMERG_SEGMENT_DIREKT_GENUTZT, true),
                new("ZWEITER", Resource.SIMERG_SEGMENT_UEBRIGE_DECKUNG, true),
                new("REST", Resource.SIMERG_SEGMENT_RESTSTROM, true),
                new("SUMME", Resource.SIMUEB_LBL_STROMBEDARF, true),
                new("UEBERSCHUSS", Resource.CHART_LEGENDE_UEBERSCHUSS, false)
            };
            // The storage fill level exists only for a system with storage.
            if (MitSpeicher)
            {
                reihen.Add(new Bildreihe("SPEICHERFUELLSTAND", Resource.PSP_CHECKBOX_SPEICHERFUELLSTAND, false, true));
            }
            // The charging series come in the same order as the rows of Ladeblock: PV, then BHKW
            // only when Laden.MitBhkw, then grid.
            if (Laden is not null)
            {
                reihen.Add(new Bildreihe("laden_pv", Resource.LAD_ERG_REIHE_LADUNG_PV, false));
                if (Laden.MitBhkw)
                {
                    reihen.Add(new Bildreihe("laden_bhkw", Resource.LAD_ERG_REIHE_LADUNG_BHKW, false));
                }
                reihen.Add(new Bildreihe("laden_netz", Resource.LAD_ERG_REIHE_LADUNG_NETZ, false));
            }
            // All series sit under a single selectable size, DECKUNG, so the monthly image has
            // exactly one size to choose from.
            return
            [
                new Bildgroesse("DECKUNG", Resource.SIMERG_GROESSE_STROMBEDARFSDECKUNG, reihen,
                    "stand.bild.photovoltaik", Vorlagenfeldstufe.Aehnlich, Resource.VF_ORT_ERGEBNISBILD)
            ];
        }
    }

    /// <summary>Mit oder ohne Speicher; davon hängt der Speicherfüllstand in den Verläufen ab.</summary>
    [Parameter] public bool MitSpeicher { get; set; }

    /// <summary>Der Ladeschnitt (<see cref="LadeAnsicht"/>). Ohne ihn fehlen die Ladeblöcke und die
    /// Ladereihen.</summary>
    [Parameter] public LadeAnsicht? Laden { get; set; }

    /// <summary>Ein Block der Ladewerte: einer für alle Ladegruppen zusammen, dazu je einer für jede
    /// Ladegruppe, wenn es mehrere gibt.</summary>
    private RenderFragment Ladeblock(string titel, LadeKennzahlen k, string art) => __builder2 =>
    {
        // Sequence numbers follow source order and stay fixed even for the conditional BHKW row,
        // so the renderer's diff stays stable when that row appears or disappears.
        __builder2.OpenElement(0, "section");
        __builder2.AddAttribute(1, "class", "epos-simerg-block");
        // The data-laden attribute marks the block as "gesamt" or "gruppe", depending on what
        // Energiebilanzwerte passes in.
        __builder2.AddAttribute(2, "data-laden", art);
        __builder2.OpenElement(3, "h3");
        __builder2.AddAttribute(4, "class", "epos-energiebilanz-blocktitel");
        __builder2.AddContent(5, titel);
        __builder2.CloseElement();
        __builder2.OpenElement(6, "dl");
        __builder2.AddAttribute(7, "class", "epos-simerg-werte");
        // The PV share and the gain are already percentages and go through Zahl; all kWh amounts
        // go through Mwh and are shown in MWh/a.
        __builder2.AddContent(8, Wertzeile(Resource.LAD_ERG_LBL_PV_ANTEIL, Zahl(k.PvAnteilProzent), "%"));
        __builder2.AddContent(9, Wertzeile(Resource.LAD_ERG_LBL_LADEENERGIE, Mwh(k.LadeenergieKwh), MWH));
        __builder2.AddContent(10, Wertzeile(Resource.LAD_ERG_REIHE_LADUNG_PV, Mwh(k.LadungPvKwh), MWH));
        // Matches the BHKW series in PvGroessen, so the block and the chart agree on whether BHKW
        // charging exists.
        if (Laden?.MitBhkw ?? false)
        {
            __builder2.AddContent(11, Wertzeile(Resource.LAD_ERG_REIHE_LADUNG_BHKW, Mwh(k.LadungBhkwKwh), MWH));
        }
        __builder2.AddContent(12, Wertzeile(Resource.LAD_ERG_REIHE_LADUNG_NETZ, Mwh(k.LadungNetzKwh), MWH));
        __builder2.AddContent(13, Wertzeile(Resource.LAD_ERG_LBL_NETZ_SOFORT, Mwh(k.LadungNetzSofortKwh), MWH));
        __builder2.AddContent(14, Wertzeile(Resource.LAD_ERG_LBL_NETZ_PLAN, Mwh(k.LadungNetzPlanKwh), MWH));
        __builder2.AddContent(15, Wertzeile(Resource.LAD_ERG_LBL_NETZ_RUECKFALL, Mwh(k.LadungNetzRueckfallKwh), MWH));
        __builder2.AddContent(16, Wertzeile(Resource.LAD_ERG_LBL_GEWINN, Zahl(k.GewinnProzentpunkte),
            Resource.LAD_ERG_EINHEIT_PROZENTPUNKTE));
        __builder2.AddContent(17, Wertzeile(Resource.LAD_ERG_LBL_FREMDLADUNG, Mwh(k.FremdladungKwh), MWH));
        // The departures below target are filled into the resource pattern with two arguments, the
        // below-target count and the total count, and carry no unit.
        __builder2.AddContent(18, Wertzeile(Resource.LAD_ERG_LBL_ABFAHRTEN_UNTER_ZIEL,
            string.Format(Kultur, Resource.LAD_ERG_ABFAHRTEN_VON, k.AbfahrtenUnterZiel, k.Abfahrten), ""));
        __builder2.CloseElement();
        __builder2.CloseElement();
    };

    // --- Markup ---------------------------------------------------------------------------

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The outer block div is always emitted, whether or not there is data.
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-simerg-block epos-simerg-schema");
        // Without a result the sheet shows only the notice; no tiles, card or tables are built.
        if (Daten is null)
        {
            __builder.OpenElement(2, "p");
            __builder.AddAttribute(3, "class", "epos-simerg-hinweis");
            __builder.AddContent(4, Resource.SIM_MSG_KEINE_DATEN_PHOTOVOLTAIK);
            __builder.CloseElement();
        }
        else
        {
            __builder.OpenComponent<Kennzahlkachelzeile>(5);
            __builder.AddComponentParameter(6, "Kacheln", Kacheln);
            __builder.AddComponentParameter(7, "Bezeichnung", Resource.SIM_PHOTOVOLTAIK);
            __builder.CloseComponent();

            __builder.OpenComponent<Energiebilanzkarte>(8);
            __builder.AddComponentParameter(9, "Titel", Resource.SIMERG_GRP_ENERGIEBILANZ);
            // The card's sum line puts the formatted total production into the resource pattern.
            __builder.AddComponentParameter(10, "Summe",
                string.Format(Kultur, Resource.SIMERG_SUMME_PV_ERTRAG, Zahl(Daten.StromproduktionMwh)));
            __builder.AddComponentParameter(11, "Merkschluessel", "Simulation.Photovoltaik.Energiebilanz");
            __builder.AddComponentParameter(12, "Bilder", Bilanzbilder);
            // The value rows go in as a RenderFragment that the card renders where it chooses.
            __builder.AddAttribute(13, "Werte", Energiebilanzwerte(Daten));
            __builder.CloseComponent();

            // The inverter group is omitted entirely when the list is empty, rather than shown
            // with an empty table.
            if (Daten.Wechselrichter.Count > 0)
            {
                __builder.OpenComponent<Blattklappgruppe>(14);
                __builder.AddComponentParameter(15, "Titel", Resource.SIMERG_TITEL_PV_WR);
                __builder.AddComponentParameter(16, "Merkschluessel", "Simulation.Photovoltaik.Wechselrichter");
                __builder.AddAttribute(17, "ChildContent", Wechselrichtertabelle(Daten));
                __builder.CloseComponent();
            }
            // Likewise, the module group appears only when at least one module field exists.
            if (Daten.Module.Count > 0)
            {
                __builder.OpenComponent<Blattklappgruppe>(18);
                __builder.AddComponentParameter(19, "Titel", Resource.SIMERG_GRP_MODULE);
                __builder.AddComponentParameter(20, "Merkschluessel", "Simulation.Photovoltaik.Module");
                __builder.AddAttribute(21, "ChildContent", Modultabelle(Daten));
                __builder.CloseComponent();
            }
        }
        __builder.CloseElement();
    }

    /// <summary>Die Werte der Energiebilanz: Erzeugung, Bedarf und Deckung, Laden und Einstrahlung.</summary>
    private RenderFragment Energiebilanzwerte(PhotovoltaikErgebnis daten) => __builder2 =>
    {
        __builder2.OpenElement(0, "section");
        __builder2.AddAttribute(1, "class", "epos-simerg-block");
        __builder2.OpenElement(2, "h3");
        __builder2.AddAttribute(3, "class", "epos-energiebilanz-blocktitel");
        __builder2.AddContent(4, Resource.SIMERG_GRP_ERZEUGUNG);
        __builder2.CloseElement();
        __builder2.OpenElement(5, "dl");
        __builder2.AddAttribute(6, "class", "epos-simerg-werte");
        // The source row appears only with a measured profile, and its text uses the UI culture,
        // not the number culture.
        if (daten.Ganglinie is not null)
        {
            __builder2.AddContent(7, Wertzeile(Resource.PVG_AUSWEIS_MERKMAL_QUELLE, daten.Ganglinie.Text(UiKultur), ""));
        }
        __builder2.AddContent(8, Wertzeile(Resource.SIMERG_LBL_PV_GESAMT, Zahl(daten.StromproduktionMwh), MWH));
        __builder2.AddContent(9, Wertzeile(Resource.SIMERG_LBL_PV_GENUTZT, Zahl(Ertrag.DirektGenutzt), MWH));
        // Storage input is listed only above SCHWELLE, so a value of exactly 0.005 MWh/a is still
        // hidden.
        if (Ertrag.InSpeicher > SCHWELLE)
        {
            __builder2.AddContent(10, Wertzeile(Resource.SIMERG_LBL_PV_IN_SPEICHER, Zahl(Ertrag.InSpeicher), MWH));
        }
        __builder2.AddContent(11, Wertzeile(Resource.SIMERG_LBL_PV_UEBERSCHUSS, Zahl(Ertrag.Ueberschuss), MWH));
        // The curtailment amount and its share appear together, and only when some energy was
        // actually curtailed.
        if (daten.AbregelungMwh > 0)
        {
            __builder2.AddContent(12, Wertzeile(Resource.SIMERG_LBL_PV_ABREGELUNG, Zahl(daten.AbregelungMwh), MWH));
            __builder2.AddContent(13, Wertzeile(Resource.SIMERG_LBL_PV_ABREGELUNG_ANTEIL, Zahl(daten.AbregelungProzent), "%"));
        }
        // The feed-in limit row exists only when a limit is set.
        if (daten.EinspeisegrenzeKw is { } grenze)
        {
            __builder2.AddContent(14, Wertzeile(Resource.SIMERG_LBL_PV_EINSPEISEGRENZE, Zahl(grenze), "kW"));
        }
        __builder2.CloseElement();
        __builder2.CloseElement();

        __builder2.OpenElement(15, "section");
        __builder2.AddAttribute(16, "class", "epos-simerg-block");
        __builder2.OpenElement(17, "h3");
        __builder2.AddAttribute(18, "class", "epos-energiebilanz-blocktitel");
        __builder2.AddContent(19, Resource.SIMERG_GRP_BEDARF_DECKUNG);
        __builder2.CloseElement();
        __builder2.OpenElement(20, "dl");
        __builder2.AddAttribute(21, "class", "epos-simerg-werte");
        __builder2.AddContent(22, Wertzeile(Resource.SIMERG_LBL_PV_STROMBEDARF, Zahl(Bedarf.Bedarf), MWH));
        __builder2.AddContent(23, Wertzeile(Resource.SIMERG_LBL_PV_BEDARF_DIREKT, Zahl(Bedarf.DirektGenutzt), MWH));
        // Storage output and other coverage follow the same threshold rule as storage input;
        // direct use, demand and remainder are always shown.
        if (Bedarf.AusSpeicher > SCHWELLE)
        {
            __builder2.AddContent(24, Wertzeile(Resource.SIMERG_LBL_PV_AUS_SPEICHER, Zahl(Bedarf.AusSpeicher), MWH));
        }
        if (Bedarf.Uebrig > SCHWELLE)
        {
            __builder2.AddContent(25, Wertzeile(Resource.SIMERG_LBL_PV_UEBRIGE_DECKUNG, Zahl(Bedarf.Uebrig), MWH));
        }
        // The remaining-demand row is emphasised, which gives it the closing class and ends the
        // demand block visually.
        __builder2.AddContent(26, Wertzeile(Resource.SIMERG_LBL_PV_REST, Zahl(Bedarf.Rest), MWH, true));
        __builder2.AddContent(27, Wertzeile(Resource.SIMERG_LBL_PV_DECKUNG, Zahl(daten.DeckungProzent), "%"));
        __builder2.CloseElement();
        __builder2.CloseElement();

        // The charging blocks sit between the demand block and the irradiance block, and only when
        // a charging view is set.
        if (Laden is not null)
        {
            __builder2.AddContent(28, Ladeblock(Resource.LAD_ERG_GRP_LADEN, Laden.Gesamt, "gesamt"));
            // Per-group blocks are added only when there are at least two groups; with a single
            // group only the total block is shown.
            if (Laden.Gruppen.Count > 1)
            {
                foreach (var gruppe in Laden.Gruppen)
                {
                    // Every group block reuses sequence number 29, which is how content emitted
                    // inside a loop is numbered here.
                    __builder2.AddContent(29, Ladeblock(
                        string.Format(Kultur, Resource.LAD_ERG_GRP_LADEGRUPPE, gruppe.Bezeichner), gruppe, "gruppe"));
                }
            }
        }

        __builder2.OpenElement(30, "section");
        __builder2.AddAttribute(31, "class", "epos-simerg-block");
        __builder2.OpenElement(32, "h3");
        __builder2.AddAttribute(33, "class", "epos-energiebilanz-blocktitel");
        __builder2.AddContent(34, Resource.SIMERG_GRP_EINSTRAHLUNG);
        __builder2.CloseElement();
        __builder2.OpenElement(35, "dl");
        __builder2.AddAttribute(36, "class", "epos-simerg-werte");
        // Under a measured profile there is no irradiance model, so the maximum solar power shows
        // the not-applicable text without a unit.
        if (daten.Ganglinie is not null)
        {
            __builder2.AddContent(37, Wertzeile(Resource.SIMERG_LBL_MAX_SOLARE_LEISTUNG, Entfaellt, ""));
        }
        else
        {
            __builder2.AddContent(38, Wertzeile(Resource.SIMERG_LBL_MAX_SOLARE_LEISTUNG,
                Zahl(daten.MaxEinstrahlungWm2), "W/m²"));
        }
        __builder2.CloseElement();
        __builder2.CloseElement();
    };

    /// <summary>Die Tabelle der Wechselrichter je Anlage.</summary>
    private RenderFragment Wechselrichtertabelle(PhotovoltaikErgebnis daten) => __builder2 =>
    {
        __builder2.OpenElement(0, "table");
        __builder2.AddAttribute(1, "class", "epos-raster epos-simerg-tabelle");
        // Nine header columns match the nine cells of each row: two text cells followed by seven
        // number cells.
        Tabellenkopf(__builder2,
        [
            (Resource.SIMERG_TITEL_PV_WR, false),
            (Resource.SIMERG_SPALTE_WR_GERAET, false),
            (Resource.SIMERG_SPALTE_WR_DCAC, true),
            (Resource.SIMERG_SPALTE_WR_ERTRAG, true),
            (Resource.SIMERG_SPALTE_WR_CLIPPING, true),
            (Resource.SIMERG_SPALTE_WR_CLIPPING_PROZENT, true),
            (Resource.SIMERG_SPALTE_WR_VOLLLAST, true),
            (Resource.SIMERG_SPALTE_WR_NUTZUNGSGRAD, true),
            (Resource.SIMERG_SPALTE_WR_NACHT, true)
        ]);
        __builder2.OpenElement(2, "tbody");
        foreach (var zeile in daten.Wechselrichter)
        {
            __builder2.OpenElement(3, "tr");
            __builder2.OpenElement(4, "td");
            __builder2.AddContent(5, zeile.Anlage);
            __builder2.CloseElement();
            __builder2.OpenElement(6, "td");
            __builder2.AddContent(7, zeile.Geraet);
            __builder2.CloseElement();
            Zahlzelle(__builder2, Zahl(zeile.DcAc));
            Zahlzelle(__builder2, Zahl(zeile.ErtragMwh));
            Zahlzelle(__builder2, Zahl(zeile.ClippingKwh));
            Zahlzelle(__builder2, Zahl(zeile.ClippingProzent));
            // Full-load hours are shown without decimals and the annual efficiency with four, for
            // example 0.1834; the other columns use two.
            Zahlzelle(__builder2, zeile.VolllaststundenAc.ToString("N0", Kultur));
            Zahlzelle(__builder2, zeile.Jahresnutzungsgrad.ToString("F4", Kultur));
            Zahlzelle(__builder2, Zahl(zeile.NachtverbrauchKwh));
            __builder2.CloseElement();
        }
        __builder2.CloseElement();
        __builder2.CloseElement();
    };

    /// <summary>Die Tabelle der Modulfelder; mit Messwert-Ganglinie entfallen Fläche und Anzahl.</summary>
    private RenderFragment Modultabelle(PhotovoltaikErgebnis daten) => __builder2 =>
    {
        __builder2.OpenElement(0, "table");
        __builder2.AddAttribute(1, "class", "epos-raster epos-simerg-tabelle");
        // Five header columns. Every row also has five cells, because under a measured profile two
        // not-applicable cells stand in for area and count.
        Tabellenkopf(__builder2,
        [
            (Resource.SIM_PHOTOVOLTAIK, true),
            (Resource.SIM_SPALTE_NAME, false),
            (Resource.SIM_SPALTE_FLAECHE, true),
            (Resource.SIM_SPALTE_ANZAHL, true),
            (Resource.SIM_SPALTE_STROMPRODUKTION, true)
        ]);
        __builder2.OpenElement(2, "tbody");
        for (var i = 0; i < daten.Module.Count; i++)
        {
            var modul = daten.Module[i];
            __builder2.OpenElement(3, "tr");
            __builder2.OpenElement(4, "td");
            __builder2.AddAttribute(5, "class", "epos-simerg-zahl");
            // The row number is 1-based and comes from the loop index, not from the module data.
            __builder2.AddContent(6, i + 1);
            __builder2.CloseElement();
            __builder2.OpenElement(7, "td");
            __builder2.AddContent(8, modul.Name);
            __builder2.CloseElement();
            // A measured profile replaces both area and count here, so the count branch below must
            // be skipped in that case to keep five cells.
            if (daten.Ganglinie is not null)
            {
                Zahlzelle(__builder2, Entfaellt);
                Zahlzelle(__builder2, Entfaellt);
            }
            else if (modul.FlaecheGeschaetzt)
            {
                __builder2.OpenElement(9, "td");
                __builder2.AddAttribute(10, "class", "epos-simerg-zahl");
                __builder2.AddAttribute(11, "title", Resource.SIMERG_TIP_FLAECHE_GESCHAETZT);
                __builder2.AddMarkupContent(12, "≈ ");
                __builder2.AddContent(13, Zahl(modul.FlaecheM2));
                __builder2.CloseElement();
            }
            else
            {
                Zahlzelle(__builder2, Zahl(modul.FlaecheM2));
            }
            // The count cell is emitted only without a measured profile, because the two
            // not-applicable cells above already cover it.
            if (daten.Ganglinie is null)
            {
                __builder2.OpenElement(14, "td");
                __builder2.AddAttribute(15, "class", "epos-simerg-zahl");
                __builder2.AddContent(16, modul.Anzahl);
                __builder2.CloseElement();
            }
            Zahlzelle(__builder2, Zahl(modul.StromproduktionMwh));
            __builder2.CloseElement();
        }
        __builder2.CloseElement();
        __builder2.CloseElement();
    };

    /// <summary>
    /// Emits a header row with one th per tuple; the Zahl flag right-aligns the column via the
    /// number class.
    /// </summary>
    private static void Tabellenkopf(RenderTreeBuilder __builder2, (string Text, bool Zahl)[] spalten)
    {
        // The region gives this helper its own sequence numbering, so its numbers 0 to 5 cannot
        // clash with those of the calling fragment.
        __builder2.OpenRegion(100);
        __builder2.OpenElement(0, "thead");
        __builder2.OpenElement(1, "tr");
        foreach (var spalte in spalten)
        {
            __builder2.OpenElement(2, "th");
            __builder2.AddAttribute(3, "scope", "col");
            if (spalte.Zahl)
            {
                __builder2.AddAttribute(4, "class", "epos-simerg-zahl");
            }
            __builder2.AddContent(5, spalte.Text);
            __builder2.CloseElement();
        }
        __builder2.CloseElement();
        __builder2.CloseElement();
        __builder2.CloseRegion();
    }

    /// <summary>
    /// Called many times in a row per table row; each call opens its own region, so the repeated
    /// numbers 0 to 2 stay unambiguous.
    /// </summary>
    private static void Zahlzelle(RenderTreeBuilder __builder2, string wert)
    {
        __builder2.OpenRegion(200);
        __builder2.OpenElement(0, "td");
        __builder2.AddAttribute(1, "class", "epos-simerg-zahl");
        __builder2.AddContent(2, wert);
        __builder2.CloseElement();
        __builder2.CloseRegion();
    }

    /// <summary>
    /// Numbers are formatted with the current culture, texts from PvGanglinieAusweis with the
    /// current UI culture; the two can differ.
    /// </summary>
    private static CultureInfo Kultur => CultureInfo.CurrentCulture;
    private static CultureInfo UiKultur => CultureInfo.CurrentUICulture;

    /// <summary>
    /// Re-read on each use, so the text follows the UI culture current at render time.
    /// </summary>
    private static string Entfaellt => PvGanglinieAusweis.Entfaellt(UiKultur);

    /// <summary>
    /// Emits one term and two description cells, value and unit, so each row fills the three
    /// columns of the surrounding dl. Emphasis adds the closing class to all three cells.
    /// </summary>
    private RenderFragment Wertzeile(string text, string wert, string einheit, bool betont = false) => __builder2 =>
    {
        __builder2.OpenElement(0, "dt");
        __builder2.AddAttribute(1, "class", Zeilenklasse(betont));
        __builder2.AddContent(2, text);
        __builder2.CloseElement();
        __builder2.OpenElement(3, "dd");
        __builder2.AddAttribute(4, "class", Zeilenklasse(betont));
        __builder2.AddContent(5, wert);
        __builder2.CloseElement();
        __builder2.OpenElement(6, "dd");
        __builder2.AddAttribute(7, "class", Einheitsklasse(betont));
        __builder2.AddContent(8, einheit);
        __builder2.CloseElement();
    };

    /// <summary>Eine betonte Zeile schließt den Block ab; sonst trägt sie keine Klasse.</summary>
    private static string Zeilenklasse(bool betont)
        => betont ? "epos-simerg-abschluss" : null!;

    /// <summary>Die Einheitenspalte; in einer betonten Zeile zugleich mit dem Abschluss.</summary>
    private static string Einheitsklasse(bool betont)
        => betont ? "epos-simerg-einheit epos-simerg-abschluss" : "epos-simerg-einheit";

    /// <summary>
    /// This sheet offers no display switches of its own.
    /// </summary>
    protected override IReadOnlyList<Anzeigeschalter> Blattschalter() => [];
}
