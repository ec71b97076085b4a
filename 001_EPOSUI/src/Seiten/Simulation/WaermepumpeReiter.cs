/*
 * Renders the heat-pump tab of the simulation results as a Blazor component. Without results it
 * shows only a hint; otherwise it shows key-figure tiles, optional notices and an energy-balance
 * card, then collapsible groups for modules, operating ranges with buffers and scatter chart,
 * bivalence and operating values. Every chart is requested through the `Modell` callback with a
 * `Bildauftrag` naming the picture. The private toggle fields are read while rendering and written
 * both by the inline switches and by the closures returned from `Blattschalter`, so each change
 * shows up on the next render. The content methods dereference `Daten` with `!` and depend on
 * `BuildRenderTree` passing them only in its non-null branch.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Ergebnisdarstellung = global::WindowsFormsApplication1.SimulationErgebnisCtrl;
using Portal = global::WindowsFormsApplication1.MyResource;
using Zeichnung = global::WindowsFormsApplication1.Zeichnung;
namespace EPOS.UI.Seiten.Simulation;
 /// <summary>
 /// Der Wärmepumpenreiter der Simulationsergebnisse: Kennzahlkacheln, Energiebilanz mit Wärme- und
 /// Stromwerten, Modulliste, Betriebsbereiche mit Pufferspeichern und Streuwolke, Bivalenzbild und
 /// Betriebswerte, je in einer eigenen Klappgruppe.
 /// </summary>
 public class WaermepumpeReiter : Ergebnisblattwirt
 {
     /// <summary>
     /// Unit text shared by every annual energy row, tile and cell of this tab.
     /// </summary>
     private const string MWH = "MWh/a";
     /// <summary>
     /// Chooses which annual performance figure the module list shows (without or with the heating
     /// rod). It starts false and is written by the inline switch in `Modulliste` and by the
     /// matching entry in `Blattschalter`.
     /// </summary>
     private bool _jazMitHeizstab;
     /// <summary>
     /// Read anew on every access, so numbers are formatted in whatever culture is current at
     /// render time.
     /// </summary>
     private static System.Globalization.CultureInfo Kultur => System.Globalization.CultureInfo.CurrentCulture;
     /// <summary>
     /// Die Ergebnisse der Wärmepumpe. <c>null</c>, solange keine vorliegen: dann zeigt der Reiter nur
     /// einen Hinweis.
     /// </summary>
     [Parameter]
     public Ergebnisdarstellung.WaermepumpeErgebnis? Daten { get; set; }
     /// <summary>
     /// Baut das Zeichenmodell zu einem Bildauftrag.
     /// </summary>
     [Parameter]
     public Func<Bildauftrag, Zeichnung.Zeichenmodell?>? Modell { get; set; }
     /// <summary>Die Speichertemperaturen als Bildreihen anbieten.</summary>
     [Parameter]
     public bool Speichertemperaturen { get; set; }
     /// <summary>Die Quelltemperatur als Bildreihe anbieten.</summary>
     [Parameter]
     public bool Quelltemperaturen { get; set; }
     /// <summary>
     /// Das Vorlagenfeld der ersten Speichertemperaturreihe.
     /// </summary>
     [Parameter]
     public string SpeichertemperaturFeld { get; set; } = "";
     /// <summary>
     /// Warum das Bivalenzbild ausbleibt; leer, wenn es gezeigt wird.
     /// </summary>
     [Parameter]
     public string BivalenzGrund { get; set; } = "";
     /// <summary>
     /// Das Modul öffnen (Doppelklick auf eine Zeile der Modulliste).
     /// </summary>
     [Parameter]
     public EventCallback ModulOeffnen { get; set; }
     /// <summary>
     /// Die CSV-Ausgabe zum Monatsbild.
     /// </summary>
     [Parameter]
     public EventCallback Csv { get; set; }
     /// <summary>Im Kühlbetrieb steht ein Hinweis unter den Kacheln.</summary>
     [Parameter]
     public bool Kuehlbetrieb { get; set; }
     /// <summary>
     /// Der Name des Reiters.
     /// </summary>
     [Parameter]
     public string ReiterBezeichnung { get; set; } = "Wärmepumpe";
     /// <summary>
     /// Die Umschalter der Streuwolke, einer je Reihe; alle vorbelegt.
     /// </summary>
     private bool _swBedarf = true;
     /// <summary>
     /// Like `_swBedarf`, this decides whether its series key is added in `ReihenStreuwolke`.
     /// </summary>
     private bool _swHeizstab = true;
     /// <summary>
     /// When all three flags are false, the scatter request carries an empty series list.
     /// </summary>
     private bool _swProduktion = true;
     /// <summary>
     /// Die wählbaren Speicher als Kennung und Bezeichnung, je eine Bildreihe.
     /// </summary>
     [Parameter]
     public IReadOnlyList<(string Kennung, string Bezeichnung)> Speicherwahl { get; set; } = [];
     /// <summary>
     /// Builds a request that names only the picture and fixes every other `Bildauftrag` argument.
     /// It returns null when no `Modell` callback is set, so the callers get no drawing model
     /// instead of an exception.
     /// </summary>
     private Zeichnung.Zeichenmodell? Bild(string bild) =>
         Modell?.Invoke(new Bildauftrag(bild, false, -1, null, 0, false, ""));
     /// <summary>
     /// Die Kennzahlkacheln. Leer, nicht <c>null</c>, solange keine Ergebnisse vorliegen.
     /// </summary>
     public IReadOnlyList<Kennzahlkachelwert> Kacheln
     {
         // Computed afresh on every read and never cached, so the tiles always follow the current
         // `Daten`.
         get
         {
             if (Daten is null)
             {
                 // An empty array lets `BuildRenderTree` and other callers skip a null check.
                 return Array.Empty<Kennzahlkachelwert>();
             }
             // Only the first tile uses the design rubric; the other five are filed under the
             // operation rubric.
             string auslegung = Portal.Resource.SIMERG_RUBRIK_AUSLEGUNG, betrieb = Portal.Resource.SIMERG_RUBRIK_BETRIEB;
             // The heat-output tile adds up the limit power of all modules. For example, modules
             // of 8.5 kW and 12 kW give 20.5, shown as "20.50" in an English culture.
             double grenzleistung = 0;
             foreach (Ergebnisdarstellung.WpModulZeile m in Daten.Module)
             {
                 grenzleistung += m.GrenzleistungKw;
             }
             return
             [
                 new Kennzahlkachelwert(auslegung, Zahl(grenzleistung), "kW", Portal.Resource.SIMERG_KACHEL_HEIZLEISTUNG_MODULE, true),
                 new Kennzahlkachelwert(betrieb, Daten.JazWaermepumpe is { } jq ? Zahl(jq) : "", "", Portal.Resource.SIMERG_KACHEL_JAZ, false, "", Vorlagenfeldstufe.Entspricht, "", Portal.Resource.SIMERG_TIP_JAZ_WP),
                 new Kennzahlkachelwert(betrieb, Daten.BivalenzpunktVorhanden ? Zahl(Daten.Bivalenzpunkt) : "", "°C", Portal.Resource.SIMERG_KACHEL_BIVALENZPUNKT, false),
                 new Kennzahlkachelwert(betrieb, Daten.Vollbenutzungsstunden.ToString("N0", Kultur), "h/a", Portal.Resource.SIMERG_KACHEL_VOLLBENUTZUNGSSTUNDEN, false),
                 new Kennzahlkachelwert(betrieb, Zahl(Daten.DeckungProzent), "%", Portal.Resource.SIMERG_KACHEL_DECKUNGSANTEIL, false),
                 new Kennzahlkachelwert(betrieb, Zahl(Daten.HeizstabWaermeproduktionMwh), MWH, Portal.Resource.CHART_SEGMENT_HEIZSTAB, false, "", Vorlagenfeldstufe.Entspricht, "", Portal.Resource.SIMERG_TIP_WAERMEPRODUKTION_HEIZSTAB),
             ];
         }
     }
     /// <summary>
     /// Die Bilder der Energiebilanz: Gesamtwärmebedarf, Produktion, Herleitung und das Monatsbild
     /// mit Bildwahl und CSV.
     /// </summary>
     private IReadOnlyList<Bilanzbild> Bilanzbilder =>
     [
         Bilanzbild.Mit("simerg-wp-bilanz", "WP_BILANZ", Bild("WP_BILANZ"), Portal.Resource.SIMERG_BILD_GESAMTWAERMEBEDARF),
         Bilanzbild.Mit("simerg-wp-produktion-bilanz", "WP_PRODUKTION_BILANZ", Bild("WP_PRODUKTION_BILANZ"), Portal.Resource.SIMERG_BILD_PRODUKTION_WP),
         Bilanzbild.Mit("simerg-wp-herleitung", "WP_HERLEITUNG", Bild("WP_HERLEITUNG"), Portal.Resource.SIMERG_GRP_HERLEITUNG_NUTZWAERME),
         Bilanzbild.Mit("simerg-wp-monate", "WP_MONATE", Bild("WP_MONATE"), Portal.Resource.SIMERG_BILD_MONATE, true, null, WpGroessen, w => Modell?.Invoke(Bildauftrag.Aus("WP_MONATE", w)), Csv),
     ];
     /// <summary>
     /// Die wählbaren Größen des Monatsbildes: Wärmebedarfsdeckung und Strombezug, je mit ihren Reihen.
     /// </summary>
     public IReadOnlyList<Bildgroesse> WpGroessen
     {
         // Both selectable sizes and all their series are rebuilt on each read, so changes to
         // `Speicherwahl`, `Speichertemperaturen` or `Quelltemperaturen` take effect at the next
         // access.
         get
         {
             // The series of the heat-coverage size. Heat-demand and hot-water series are created
             // with different flags from the rest, and outdoor temperature is the only fixed
             // series whose fourth argument is true here.
             List<Bildreihe> vier = [
                 new("ERZEUGER", Portal.Resource.SIM_ERZEUGERNAME_WAERMEPUMPE, true, false, "", Vorlagenfeldstufe.Aehnlich),
                 new("ZWEITER", Portal.Resource.CHART_SEGMENT_HEIZSTAB, true, false, "", Vorlagenfeldstufe.Aehnlich),
                 new("SUMME", Portal.Resource.CHART_LEGENDE_WAERMEBEDARF, true, false, "", Vorlagenfeldstufe.Aehnlich),
                 new("HEIZWAERMEBEDARF", Portal.Resource.CHART_LEGENDE_HEIZWAERMEBEDARF, false, false, "", Vorlagenfeldstufe.Aehnlich, "", true),
                 new("WARMWASSERBEDARF", Portal.Resource.CHART_LEGENDE_WARMWASSERBEDARF, false, false, "", Vorlagenfeldstufe.Aehnlich, "", true),
                 new("AUSSENTEMPERATUR", Portal.Resource.CHART_SERIE_AUSSENTEMPERATUR, true, true, "", Vorlagenfeldstufe.Aehnlich),
             ];
             // Je wählbarem Speicher eine Reihe; bei nur einem Speicher trägt sie die allgemeine Bezeichnung.
             if (Speichertemperaturen)
             {
                 // True only for the first store in the loop. For stores "A" and "B", "SPEICHER:A"
                 // gets `SpeichertemperaturFeld` and, if that field is not empty, the location
                 // hint. "SPEICHER:B" gets neither, and both rows use their own labels. With a
                 // single store the row takes the general storage-temperature label. With no
                 // stores, no row is added.
                 bool tragfaehig = true;
                 foreach ((string kennung, string bezeichnung) in Speicherwahl)
                 {
                     // Das Vorlagenfeld trägt nur die erste Reihe.
                     vier.Add(new Bildreihe("SPEICHER:" + kennung, Speicherwahl.Count >= 2 ? bezeichnung : Portal.Resource.SIMERG_REIHE_SPEICHERTEMPERATUR, false, true,
                         tragfaehig ? SpeichertemperaturFeld : "", Vorlagenfeldstufe.Aehnlich, tragfaehig && !string.IsNullOrEmpty(SpeichertemperaturFeld) ? Portal.Resource.VF_ORT_SPEICHERTEMPERATUREN : ""));
                     // Cleared after the first row has been added, so no later row repeats the
                     // template field.
                     tragfaehig = false;
                 }
                 // Nested inside the storage check, so the source-temperature series appears only
                 // when both `Speichertemperaturen` and `Quelltemperaturen` are set.
                 if (Quelltemperaturen)
                 {
                     vier.Add(new("QUELLTEMPERATUR", Portal.Resource.SIMERG_REIHE_QUELLTEMPERATUR, false, true, "", Vorlagenfeldstufe.Aehnlich));
                 }
             }
             // The series of the electricity size: heat pump, heating rod, their total and the
             // outdoor temperature.
             List<Bildreihe> funf =
             [
                 new("ERZEUGER", Portal.Resource.SIMERG_REIHE_STROM_WP, true, false, "", Vorlagenfeldstufe.Aehnlich),
                 new("ZWEITER", Portal.Resource.SIMERG_REIHE_STROM_HEIZSTAB, true, false, "", Vorlagenfeldstufe.Aehnlich),
                 new("SUMME", Portal.Resource.SIMERG_REIHE_STROMBEZUG_GESAMT, true, false, "", Vorlagenfeldstufe.Aehnlich),
                 new("AUSSENTEMPERATUR", Portal.Resource.CHART_SERIE_AUSSENTEMPERATUR, true, true, "", Vorlagenfeldstufe.Aehnlich),
             ];
             // The two sizes `DECKUNG` and `BEZUG`. Each carries its own template field and the
             // result-picture location hint.
             return
             [
                 new Bildgroesse("DECKUNG", Portal.Resource.SIMERG_GROESSE_WAERMEBEDARFSDECKUNG, vier, "stand.bild.waermepumpe", Vorlagenfeldstufe.Aehnlich, Portal.Resource.VF_ORT_ERGEBNISBILD),
                 new Bildgroesse("BEZUG", Portal.Resource.SIMERG_GROESSE_ENERGIEBEZUG_STROM, funf, "stand.bild.waermepumpe_strom", Vorlagenfeldstufe.Aehnlich, Portal.Resource.VF_ORT_ERGEBNISBILD),
             ];
         }
     }
     /// <summary>
     /// Die in der Streuwolke von Heizleistung gegen Außentemperatur gewählten Reihen.
     /// </summary>
     public IReadOnlyList<string> GewaehlteReihenStreuwolke => ReihenStreuwolke();
     /// <summary>
     /// Every row of the module list binds this same handler, and it invokes `ModulOeffnen` without
     /// an argument.
     /// </summary>
     private Task ModulGewaehlt() => ModulOeffnen.InvokeAsync();
     /// <summary>
     /// Collects the keys of the active scatter series in a fixed order. For example, with the
     /// heating rod switched off it returns `WAERMEBEDARF`, `WAERMEPRODUKTION`.
     /// </summary>
     private IReadOnlyList<string> ReihenStreuwolke()
     {
         List<string> r = [];
         if (_swBedarf)
         {
             r.Add("WAERMEBEDARF");
         }
         if (_swHeizstab)
         {
             r.Add("HEIZSTAB");
         }
         if (_swProduktion)
         {
             r.Add("WAERMEPRODUKTION");
         }
         return r;
     }
     /// <summary>
     /// Evaluated on each access, so every render asks `Modell` for a new bivalence drawing.
     /// </summary>
     private Zeichnung.Zeichenmodell? ModellBivalenz =>
         Modell?.Invoke(new Bildauftrag("WP_BIVALENZ", false, -1, null, 0, false, ""));
     /// <summary>
     /// Passes the current `ReihenStreuwolke()` result with the request, so toggling a series
     /// changes the drawing on the next render.
     /// </summary>
     private Zeichnung.Zeichenmodell? ModellStreuwolke =>
         Modell?.Invoke(new Bildauftrag("WP_LEISTUNG_TEMPERATUR", false, -1, ReihenStreuwolke(), 0, false, ""));
     /// <summary>
     /// Two decimals in the current culture, e.g. 1234.5 gives "1,234.50" in en-US and "1.234,50"
     /// in de-DE.
     /// </summary>
     private static string Zahl(double wert) => wert.ToString("N2", Kultur);
     /// <summary>
     /// Die vier Betriebsbereiche: WP allein, parallel, Vorwärmung, nur Kessel.
     /// </summary>
     internal static string Bereichsname(int i) => i switch
     {
         0 => Portal.Resource.SIM_BEREICH_WP_ALLEIN,
         1 => Portal.Resource.SIM_BEREICH_PARALLEL,
         2 => Portal.Resource.SIM_BEREICH_VORWAERMUNG,
         _ => Portal.Resource.SIM_BEREICH_NUR_KESSEL,
     };
     /// <summary>
     /// Je Bereich die Stunden als „x h“, dahinter die Wärme; fehlende Werte als „—“.
     /// </summary>
     private static string Bereichswert(global::WindowsFormsApplication1.Bereichskennzahlen b, int i)
     {
         // Indexes `Stunden` and `Mwh` with the same `i` (the caller passes 0 to 3) and formats
         // each half on its own. For example, 1200 hours and no energy value give "1,200 h · —".
         return (b.Stunden[i] is { } h ? h.ToString("N0", Kultur) + " h" : "—")
             + " · " + (b.Mwh[i] is { } w ? Zahl(w) : "—");
     }
     /// <summary>
     /// One decimal for temperatures and powers; null becomes "—".
     /// </summary>
     private static string Punkt(double? wert) => wert is { } q ? q.ToString("N1", Kultur) : "—";
     /// <summary>
     /// Unlike the tile, a missing factor is shown here as "—", with the usual two decimals
     /// otherwise.
     /// </summary>
     private static string Jaz(double? wert) => wert is { } q ? Zahl(q) : "—";
     /// <summary>
     /// Die Spalten Starts und Taktstrom nur, wenn ein Modul taktet.
     /// </summary>
     private bool MitTakt => Daten?.Module?.Any(m => m.MitTakt) == true;
     /// <summary>
     /// Returns a fragment of three sibling elements (label `dt`, value `dd`, unit `dd`), so it
     /// must be added inside a `dl`. Its sequence numbers are local to the fragment and cannot
     /// clash with the caller's.
     /// </summary>
     private RenderFragment Wertzeile(string text, string wert, string einheit, bool betont = false, string? titel = null,
         Zeilenstufe stufe = Zeilenstufe.Normal) => builder =>
     {
         builder.OpenElement(0, "dt");
         // `Zeilenstufen.Klasse` gets true for the label cell and false for the value cell. The
         // unit cell uses its own `Einheitsklasse`, so emphasis and row level style all three
         // consistently.
         builder.AddAttribute(1, "class", Zeilenstufen.Klasse(betont, stufe, true));
         builder.AddAttribute(2, "title", titel);
         builder.AddContent(3, text);
         builder.CloseElement();
         builder.OpenElement(4, "dd");
         builder.AddAttribute(5, "class", Zeilenstufen.Klasse(betont, stufe, false));
         builder.AddAttribute(6, "title", titel);
         builder.AddContent(7, wert);
         builder.CloseElement();
         builder.OpenElement(8, "dd");
         builder.AddAttribute(9, "class", Zeilenstufen.Einheitsklasse(betont, stufe));
         builder.AddContent(10, einheit);
         builder.CloseElement();
     };
     /// <summary>
     /// Builds the whole tab inside one wrapper `div`. Each optional part keeps a fixed sequence
     /// number, so Blazor can match parts between renders when they appear or disappear.
     /// </summary>
     protected override void BuildRenderTree(RenderTreeBuilder builder)
     {
         builder.OpenElement(0, "div");
         builder.AddAttribute(1, "class", "epos-simerg-block epos-simerg-schema");
         // Without results only the hint is rendered, and no method that dereferences `Daten!` is
         // reached.
         if (Daten is null)
         {
             Hinweis(builder, 2, null, Portal.Resource.SIM_MSG_KEINE_DATEN_WAERMEPUMPE);
         }
         else
         {
             // The tiles come from `Kacheln`, which is never empty in this branch.
             builder.OpenComponent<Kennzahlkachelzeile>(3);
             builder.AddComponentParameter(4, "Kacheln", Kacheln);
             builder.AddComponentParameter(5, "Bezeichnung", Portal.Resource.SIM_ERZEUGERNAME_WAERMEPUMPE);
             builder.CloseComponent();
             // The cooling notice is controlled by the `Kuehlbetrieb` parameter, not by anything
             // in `Daten`.
             if (Kuehlbetrieb)
             {
                 Hinweis(builder, 6, "kuehlbetrieb-verweis", Portal.Resource.SIMERG_HINWEIS_WP_KUEHLBETRIEB);
             }
             // The banner appears only when there are ground notices. It shows all of them joined
             // with line breaks, at warning level when `ErdreichWarnung` is set and at hint level
             // otherwise.
             if (Daten.ErdreichHinweise.Count > 0)
             {
                 builder.OpenComponent<Warnbanner>(7);
                 builder.AddComponentParameter(8, "Stufe", Daten.ErdreichWarnung ? WarnStufe.Warnung : WarnStufe.Hinweis);
                 builder.AddComponentParameter(9, "Text", string.Join("\n", Daten.ErdreichHinweise));
                 builder.CloseComponent();
             }
             builder.OpenComponent<Energiebilanzkarte>(10);
             builder.AddComponentParameter(11, "Titel", Portal.Resource.SIMERG_GRP_ENERGIEBILANZ);
             // The card's total line puts the covered useful heat, formatted with `Zahl`, into the
             // localized format text.
             builder.AddComponentParameter(12, "Summe", string.Format(Kultur, Portal.Resource.SIMERG_SUMME_NUTZWAERME, Zahl(Daten.GedecktMwh)));
             builder.AddComponentParameter(13, "Merkschluessel", "Simulation.Waermepumpe.Energiebilanz");
             builder.AddComponentParameter(14, "Bilder", Bilanzbilder);
             // The value rows are passed as a `RenderFragment` built from the `Energiebilanzwerte`
             // method, so they are rendered inside the card and only when the card renders them.
             builder.AddAttribute(17, "Werte", (RenderFragment)Energiebilanzwerte);
             builder.CloseComponent();
             // The module group is left out when there are no modules. The other three groups are
             // always added, and each decides on its own what to show.
             if (Daten.Module.Count > 0)
             {
                 Klappgruppe(builder, 18, Portal.Resource.SIMERG_GRP_MODULE, "Simulation.Waermepumpe.Module", Modulliste);
             }
             Klappgruppe(builder, 19, Portal.Resource.SIMERG_GRP_BETRIEBSBEREICHE_SPEICHER, "Simulation.Waermepumpe.Betriebsbereiche", Betriebsbereiche);
             Klappgruppe(builder, 20, Portal.Resource.SIMERG_GRP_BIVALENZ, "Simulation.Waermepumpe.Bivalenz", Bivalenz);
             Klappgruppe(builder, 21, Portal.Resource.SIMERG_GRP_BETRIEB, "Simulation.Waermepumpe.Betrieb", Betriebswerte);
         }
         builder.CloseElement();
     }
     /// <summary>
     /// Writes two sections into the balance card, heat first and then electricity. It reads
     /// `Daten!`, which is not null because the card is only built in the non-null branch.
     /// </summary>
     private void Energiebilanzwerte(RenderTreeBuilder builder)
     {
         Ergebnisdarstellung.WaermepumpeErgebnis daten = Daten!;
         builder.OpenElement(0, "section");
         builder.AddAttribute(1, "class", "epos-simerg-block");
         Blocktitel(builder, 2, Portal.Resource.SIMERG_GRP_WAERME);
         builder.OpenElement(3, "dl");
         builder.AddAttribute(4, "class", "epos-simerg-werte");
         builder.AddContent(5, Wertzeile(Portal.Resource.SIMERG_LBL_WAERMEBEDARFSDECKUNG, Zahl(daten.DeckungProzent), "%"));
         builder.AddContent(6, Wertzeile(Portal.Resource.SIMERG_LBL_WAERMEBEDARF, Zahl(daten.StufeneingangMwh), MWH));
         builder.AddContent(7, Wertzeile(Portal.Resource.SIMERG_LBL_NUTZWAERME_WP, Zahl(daten.GedecktMwh), MWH, false, Portal.Resource.SIMERG_TIP_NUTZWAERME_WP));
         // Adds one row per channel that `Kanalzeilen.Davon` yields from `GedecktKanalMwh`. All
         // rows share sequence 8, as usual for rows produced in a loop.
         foreach ((string bezeichnung, double wert) in Kanalzeilen.Davon(daten.GedecktKanalMwh))
         {
             builder.AddContent(8, Wertzeile(bezeichnung, Zahl(wert), MWH));
         }
         builder.AddContent(9, Wertzeile(Portal.Resource.SIMERG_LBL_DAVON_AUS_PUFFER_WP, Zahl(daten.AusPufferMwh), MWH, false, Portal.Resource.SIMERG_TIP_DAVON_AUS_PUFFER_WP));
         builder.AddContent(10, Wertzeile(Portal.Resource.SIMERG_LBL_RESTWAERMEBEDARF, Zahl(daten.RestwaermeMwh), MWH, true));
         // A `div` marked as a level-4 heading splits the list into the results part and the
         // derivation below it, without closing the `dl`.
         builder.OpenElement(11, "div");
         builder.AddAttribute(12, "class", "epos-simerg-zwischenkopf");
         builder.AddAttribute(13, "role", "heading");
         builder.AddAttribute(14, "aria-level", "4");
         builder.AddContent(15, Portal.Resource.SIMERG_GRP_HERLEITUNG_NUTZWAERME);
         builder.CloseElement();
         // The derivation begins with the heat pump's own heat production, shown at derivation
         // level.
         builder.AddContent(16, Wertzeile(Portal.Resource.SIMERG_LBL_WAERMEPRODUKTION_WP, Zahl(daten.WaermeproduktionMwh), MWH, false, Portal.Resource.SIMERG_TIP_WAERMEPRODUKTION_WP, Zeilenstufe.Herleitung));
         if (daten.MitKaskade)
         {
             // The cascade source-heat deduction is listed only when `MitKaskade` is set;
             // otherwise the derivation has no such line.
             builder.AddContent(17, Wertzeile(Portal.Resource.SIMERG_LBL_ABZUEGLICH_QUELLWAERME_KASKADE, Zahl(daten.QuellwaermeKaskadeMwh), MWH, false, Portal.Resource.SIMERG_TIP_QUELLWAERME_KASKADE_WP, Zeilenstufe.Herleitung));
         }
         builder.AddContent(18, Wertzeile(Portal.Resource.SIMERG_LBL_WAERMEPRODUKTION_HEIZSTAB, Zahl(daten.HeizstabWaermeproduktionMwh), MWH, false, Portal.Resource.SIMERG_TIP_WAERMEPRODUKTION_HEIZSTAB, Zeilenstufe.Herleitung));
         builder.AddContent(19, Wertzeile(Portal.Resource.SIMERG_LBL_ABZUEGLICH_SPEICHERVERLUSTE, Zahl(daten.SpeicherverlusteMwh), MWH, false, Portal.Resource.SIMERG_TIP_SPEICHERVERLUSTE_WP, Zeilenstufe.Herleitung));
         // The derivation ends with the covered useful heat again, shown at result level, so the
         // reader sees the value the steps above lead to.
         builder.AddContent(20, Wertzeile(Portal.Resource.SIMERG_LBL_NUTZWAERME_WP, Zahl(daten.GedecktMwh), MWH, false, Portal.Resource.SIMERG_TIP_NUTZWAERME_WP, Zeilenstufe.Ergebnis));
         builder.CloseElement();
         builder.CloseElement();
         builder.OpenElement(21, "section");
         builder.AddAttribute(22, "class", "epos-simerg-block");
         Blocktitel(builder, 23, Portal.Resource.SIMERG_GRP_STROM);
         builder.OpenElement(24, "dl");
         builder.AddAttribute(25, "class", "epos-simerg-werte");
         builder.AddContent(26, Wertzeile(Portal.Resource.SIMERG_LBL_STROMVERBRAUCH_WP, Zahl(daten.StromverbrauchMwh), MWH));
         builder.AddContent(27, Wertzeile(Portal.Resource.SIMERG_LBL_STROMVERBRAUCH_HEIZSTAB, Zahl(daten.HeizstabStromverbrauchMwh), MWH));
         // Both performance factors go through `Jaz`, so a missing value shows as "—" with an
         // empty unit.
         builder.AddContent(28, Wertzeile(Portal.Resource.SIMERG_LBL_JAZ_WP, Jaz(daten.JazWaermepumpe), "", false, Portal.Resource.SIMERG_TIP_JAZ_WP));
         builder.AddContent(29, Wertzeile(Portal.Resource.SIMERG_LBL_JAZ_SYSTEM, Jaz(daten.JazMitHeizstab), "", false, Portal.Resource.SIMERG_TIP_JAZ_SYSTEM));
         builder.CloseElement();
         builder.CloseElement();
     }
     /// <summary>
     /// Renders the JAZ switch and the module table. Its caller adds it only when at least one
     /// module exists.
     /// </summary>
     private void Modulliste(RenderTreeBuilder builder)
     {
         Ergebnisdarstellung.WaermepumpeErgebnis daten = Daten!;
         // Read once, so the header and every row agree on whether the two cycling columns exist.
         bool mitTakt = MitTakt;
         builder.OpenElement(0, "div");
         builder.AddAttribute(1, "class", "epos-simerg-schalter");
         // The switch sets `_jazMitHeizstab` through an `EventCallback` bound to this component,
         // so the header and the cells below switch together on the next render.
         Schalterbaustein(builder, 2, Portal.Resource.SIMERG_CHK_JAZ_HEIZSTAB, _jazMitHeizstab, w => _jazMitHeizstab = w);
         builder.CloseElement();
         builder.OpenElement(3, "table");
         builder.AddAttribute(4, "class", "epos-raster epos-simerg-tabelle");
         builder.OpenElement(5, "thead");
         builder.OpenElement(6, "tr");
         Kopfzelle(builder, 7, Portal.Resource.SIM_SPALTE_MODUL, false);
         Kopfzelle(builder, 8, Portal.Resource.SIM_SPALTE_LEISTUNG, true);
         Kopfzelle(builder, 9, Portal.Resource.SIM_SPALTE_WAERMEPRODUKTION, true);
         Kopfzelle(builder, 10, Portal.Resource.SIM_SPALTE_STROMVERBRAUCH, true);
         Kopfzelle(builder, 11, Portal.Resource.SIM_SPALTE_HEIZSTAB, true);
         // The column header and its tooltip follow the same flag that selects the value in each
         // row.
         Kopfzelle(builder, 12, _jazMitHeizstab ? Portal.Resource.SIMERG_SPALTE_JAZ_HEIZSTAB : Portal.Resource.SIMERG_SPALTE_JAZ, true,
             _jazMitHeizstab ? Portal.Resource.SIMERG_TIP_SPALTE_JAZ_HEIZSTAB : Portal.Resource.SIMERG_TIP_SPALTE_JAZ);
         Kopfzelle(builder, 13, Portal.Resource.SIM_SPALTE_BETRIEBSSTUNDEN, true);
         // The starts and cycling-current columns are added only when at least one module cycles.
         if (mitTakt)
         {
             Kopfzelle(builder, 14, Portal.Resource.SIM_SPALTE_STARTS, true);
             Kopfzelle(builder, 15, Portal.Resource.SIM_SPALTE_TAKTSTROM, true);
         }
         builder.CloseElement();
         builder.CloseElement();
         builder.OpenElement(16, "tbody");
         foreach (Ergebnisdarstellung.WpModulZeile m in daten.Module)
         {
             builder.OpenElement(17, "tr");
             // A double-click on any row opens the module through `ModulGewaehlt`.
             builder.AddAttribute(18, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, ModulGewaehlt));
             Zelle(builder, 19, m.Name, false);
             Zelle(builder, 20, Zahl(m.GrenzleistungKw), true);
             Zelle(builder, 21, Zahl(m.WaermeproduktionMwh), true);
             Zelle(builder, 22, Zahl(m.StrombedarfMwh), true);
             Zelle(builder, 23, Zahl(m.HeizstabMwh), true);
             // Shows `JazMitHeizstab` or `Jaz` according to the switch; a null value becomes "—".
             Zelle(builder, 24, Jaz(_jazMitHeizstab ? m.JazMitHeizstab : m.Jaz), true);
             Zelle(builder, 25, Zahl(m.LaufzeitStunden), true);
             if (mitTakt)
             {
                 // Once the cycling columns exist, modules that do not cycle show "—" in both.
                 Zelle(builder, 26, m.MitTakt ? m.Starts.ToString("N0", Kultur) : "—", true);
                 Zelle(builder, 27, m.MitTakt ? Zahl(m.TaktstromMwh) : "—", true);
             }
             builder.CloseElement();
         }
         builder.CloseElement();
         builder.CloseElement();
     }
     /// <summary>
     /// Renders up to three parts: the operating-range block when `Bereiche` is set, the buffer
     /// table and buffer notes when buffers exist, and the scatter chart with its series switches
     /// in every case.
     /// </summary>
     private void Betriebsbereiche(RenderTreeBuilder builder)
     {
         Ergebnisdarstellung.WaermepumpeErgebnis daten = Daten!;
         global::WindowsFormsApplication1.Bereichskennzahlen? bereiche = daten.Bereiche;
         if (bereiche is not null)
         {
             builder.OpenElement(0, "section");
             builder.AddAttribute(1, "class", "epos-simerg-block epos-simerg-kennzahlenzeile");
             builder.AddAttribute(2, "data-kachel", "betriebsbereiche");
             Blocktitel(builder, 3, Portal.Resource.SIM_KACHEL_BETRIEBSBEREICHE);
             builder.OpenElement(4, "dl");
             builder.AddAttribute(5, "class", "epos-simerg-werte");
             // Exactly four ranges are shown. `Bereichsname` maps index 3, and any higher index,
             // to the boiler-only range.
             for (int i = 0; i < 4; i++)
             {
                 // The value cell combines hours and energy, for example "1,200 h · 3.40", while
                 // the unit cell shows MWh.
                 builder.AddContent(6, Wertzeile(Bereichsname(i), Bereichswert(bereiche, i), MWH, false, Portal.Resource.SIM_TIP_BEREICH_WERT));
             }
             builder.AddContent(7, Wertzeile(Portal.Resource.SIM_LBL_BIVALENZPUNKT_1, Punkt(bereiche.Bivalenzpunkt_1), "°C"));
             builder.AddContent(8, Wertzeile(Portal.Resource.SIM_LBL_BIVALENZPUNKT_2, Punkt(bereiche.Bivalenzpunkt_2), "°C"));
             builder.AddContent(9, Wertzeile(Portal.Resource.SIM_LBL_UEBERGABE_MAX, Punkt(bereiche.Uebergabe_Max_kW), "kW"));
             builder.CloseElement();
             // A null count compares as not greater than zero, so the notice is skipped. This is
             // what makes `.Value` below succeed.
             if (bereiche.Spreizung_Unterschritten_h > 0)
             {
                 Hinweis(builder, 10, "spreizung", Portal.Resource.SIM_LBL_SPREIZUNG_UNTERSCHRITTEN + ": "
                     + bereiche.Spreizung_Unterschritten_h.Value.ToString("N0", Kultur) + " h");
             }
             if (bereiche.Ruecklauf_Ueberschritten_h > 0)
             {
                 Hinweis(builder, 11, "ruecklauf", Portal.Resource.SIM_LBL_RUECKLAUF_UEBERSCHRITTEN + ": "
                     + bereiche.Ruecklauf_Ueberschritten_h.Value.ToString("N0", Kultur) + " h");
             }
             // The hourly-model hint is always shown when the range block exists.
             Hinweis(builder, 12, "stundenmodell", Portal.Resource.BER_HINWEIS_STUNDENMODELL);
             builder.CloseElement();
         }
         if (daten.Puffer.Count > 0)
         {
             builder.OpenElement(13, "table");
             builder.AddAttribute(14, "class", "epos-raster epos-simerg-tabelle");
             builder.OpenElement(15, "thead");
             builder.OpenElement(16, "tr");
             Kopfzelle(builder, 17, Portal.Resource.PSP_BEZEICHNER_ERSATZ, false);
             Kopfzelle(builder, 18, Portal.Resource.PSP_SPALTE_ROLLE, false);
             Kopfzelle(builder, 19, Portal.Resource.PSP_SPALTE_KAPAZITAET, true);
             Kopfzelle(builder, 20, Portal.Resource.PSP_SPALTE_LADUNG, true);
             Kopfzelle(builder, 21, Portal.Resource.PSP_SPALTE_ENTLADUNG, true);
             Kopfzelle(builder, 22, Portal.Resource.PSP_SPALTE_VERLUSTE, true);
             Kopfzelle(builder, 23, Portal.Resource.PSP_SPALTE_VOLLZYKLEN, true);
             Kopfzelle(builder, 24, Portal.Resource.PSP_SPALTE_FUELLSTAND_ENDE, true);
             builder.CloseElement();
             builder.CloseElement();
             builder.OpenElement(25, "tbody");
             foreach (Ergebnisdarstellung.PufferZeile p in daten.Puffer)
             {
                 builder.OpenElement(26, "tr");
                 Zelle(builder, 27, p.Bezeichner, false);
                 Zelle(builder, 28, p.Rolle, false);
                 // Capacity is shown with one fixed decimal, while charge, discharge and losses
                 // are shown as whole kWh with group separators.
                 Zelle(builder, 29, p.KapazitaetKwh.ToString("F1", Kultur), true);
                 Zelle(builder, 30, p.LadungKwh.ToString("N0", Kultur), true);
                 Zelle(builder, 31, p.EntladungKwh.ToString("N0", Kultur), true);
                 Zelle(builder, 32, p.VerlusteKwh.ToString("N0", Kultur), true);
                 // Combined stores get an asterisk after the full-cycle count and a tooltip
                 // explaining it. Other stores get no `title` attribute.
                 Zelle(builder, 33, p.Vollzyklen.ToString("F1", Kultur) + (p.IstKombi ? " *" : ""), true,
                     p.IstKombi ? Portal.Resource.PSP_VOLLZYKLEN_KOMBI_TIP : null);
                 Zelle(builder, 34, p.FuellstandEndeProzent.ToString("F1", Kultur), true);
                 builder.CloseElement();
             }
             builder.CloseElement();
             builder.CloseElement();
             // A second pass after the table writes derivation notes for each buffer. Each
             // condition is checked on its own, so one buffer can produce zero to four lines.
             foreach (Ergebnisdarstellung.PufferZeile p in daten.Puffer)
             {
                 if (p.BereitschaftTemperatur)
                 {
                     Herleitung(builder, 35, string.Format(Kultur, Portal.Resource.PSP_ERG_BEREITSCHAFT_TEMPERATUR, p.Bezeichner));
                 }
                 // A negative value for `Nachheizstunden` suppresses the reheating line; zero
                 // still produces one.
                 if (p.Nachheizstunden >= 0)
                 {
                     Herleitung(builder, 36, string.Format(Kultur, Portal.Resource.PSP_ERG_FWM_STUNDEN, p.Bezeichner, p.Nachheizstunden));
                 }
                 // The pattern matches only when a lock-hour count is present. A missing lock
                 // energy is then shown as 0.
                 if (p.TwsSperrstunden is int sperrstunden)
                 {
                     Herleitung(builder, 37, string.Format(Kultur, Portal.Resource.PSP_ERG_TWS_SPERRE, p.Bezeichner, sperrstunden,
                         p.TwsSperrenergieKwh.GetValueOrDefault().ToString("N0", Kultur)));
                 }
                 if (p.LadegrenzeStunden is int ladegrenze)
                 {
                     Herleitung(builder, 38, string.Format(Kultur, Portal.Resource.PSP_ERG_TWS_LADEGRENZE, p.Bezeichner, ladegrenze));
                 }
             }
         }
         // The scatter part is always rendered, even when neither ranges nor buffers exist.
         builder.OpenElement(39, "section");
         builder.AddAttribute(40, "class", "epos-simerg-block epos-simerg-diagrammzeile");
         builder.OpenElement(41, "div");
         builder.AddAttribute(42, "class", "epos-simerg-schalter");
         Schalterbaustein(builder, 43, Portal.Resource.CHART_LEGENDE_WAERMEBEDARF, _swBedarf, w => _swBedarf = w);
         Schalterbaustein(builder, 44, Portal.Resource.CHART_SEGMENT_HEIZSTAB, _swHeizstab, w => _swHeizstab = w);
         Schalterbaustein(builder, 45, Portal.Resource.CHART_LEGENDE_WAERMEPRODUKTION, _swProduktion, w => _swProduktion = w);
         builder.CloseElement();
         // The chart model is requested with the series currently switched on. Color choice, apply
         // and reset are passed through as parameters and callbacks.
         builder.OpenComponent<DiagrammSvg>(46);
         builder.AddComponentParameter(47, "Modell", ModellStreuwolke);
         builder.AddComponentParameter(48, "Kennung", "simerg-wp-streuwolke");
         builder.AddComponentParameter(49, "Vorlagenfeld", "stand.bild.waermepumpe_streuwolke");
         builder.AddComponentParameter(50, "VorlagenfeldStufe", Vorlagenfeldstufe.Aehnlich);
         builder.AddComponentParameter(51, "VorlagenfeldHinweis", Portal.Resource.VF_ORT_ERGEBNISBILD);
         builder.AddComponentParameter(52, "Bezeichnung", Portal.Resource.CHART_TITEL_LEISTUNG_UEBER_AUSSENTEMPERATUR);
         builder.AddComponentParameter(53, "Palette", Zeichnung.Farbpalette.Aktuell);
         builder.AddComponentParameter(54, "FarbwahlErlaubt", Farbwahl);
         builder.AddComponentParameter(55, "FarbeGewaehlt",
             EventCallback.Factory.Create<(Zeichnung.Farbrolle, Zeichnung.Farbe)>(this, FarbeUebernehmen));
         builder.AddComponentParameter(56, "FarbeZurueckgesetzt",
             EventCallback.Factory.Create<Zeichnung.Farbrolle>(this, FarbeVerwerfen));
         builder.CloseComponent();
         builder.CloseElement();
     }
     /// <summary>
     /// A non-empty `BivalenzGrund` replaces the chart with its text, and the method returns before
     /// any chart markup is written.
     /// </summary>
     private void Bivalenz(RenderTreeBuilder builder)
     {
         if (!string.IsNullOrEmpty(BivalenzGrund))
         {
             Hinweis(builder, 0, "bivalenz-grund", BivalenzGrund);
             return;
         }
         builder.OpenElement(1, "section");
         builder.AddAttribute(2, "class", "epos-simerg-block epos-simerg-diagrammzeile");
         builder.OpenComponent<DiagrammSvg>(3);
         // Each render requests a new bivalence model through `ModellBivalenz`.
         builder.AddComponentParameter(4, "Modell", ModellBivalenz);
         builder.AddComponentParameter(5, "Kennung", "simerg-wp-bivalenz");
         builder.AddComponentParameter(6, "Vorlagenfeld", "stand.bild.wp_bivalenz");
         builder.AddComponentParameter(7, "VorlagenfeldHinweis", Portal.Resource.VF_ORT_ERGEBNISBILD);
         builder.AddComponentParameter(8, "Bezeichnung", Portal.Resource.BER_BILD_BIVALENZ_TITEL);
         builder.AddComponentParameter(9, "Palette", Zeichnung.Farbpalette.Aktuell);
         builder.CloseComponent();
         builder.CloseElement();
     }
     /// <summary>
     /// The buffer capacity row appears only when there is no buffer table. It uses the culture's
     /// default number format, not the fixed decimals of `Zahl`.
     /// </summary>
     private void Betriebswerte(RenderTreeBuilder builder)
     {
         Ergebnisdarstellung.WaermepumpeErgebnis daten = Daten!;
         builder.OpenElement(0, "dl");
         builder.AddAttribute(1, "class", "epos-simerg-werte");
         builder.AddContent(2, Wertzeile(Portal.Resource.SIMERG_LBL_MIN_SPK_LEISTUNG, Zahl(daten.MinSpkLeistungKw), "kW"));
         if (daten.Puffer.Count == 0)
         {
             builder.AddContent(3, Wertzeile(Portal.Resource.SIMERG_LBL_PUFFERKAPAZITAET, daten.PufferVolumenKwh.ToString(Kultur), "kWh"));
         }
         builder.CloseElement();
     }
     /// <summary>
     /// Wraps the component in a region, so its inner sequence numbers start at 0 no matter which
     /// outer sequence the caller passes. This lets one helper serve all four groups.
     /// </summary>
     private static void Klappgruppe(RenderTreeBuilder builder, int sequenz, string titel, string merkschluessel, RenderFragment inhalt)
     {
         builder.OpenRegion(sequenz);
         builder.OpenComponent<Blattklappgruppe>(0);
         builder.AddComponentParameter(1, "Titel", titel);
         builder.AddComponentParameter(2, "Merkschluessel", merkschluessel);
         builder.AddAttribute(3, "ChildContent", inhalt);
         builder.CloseComponent();
         builder.CloseRegion();
     }
     private static void Blocktitel(RenderTreeBuilder builder, int sequenz, string text)
     {
         builder.OpenRegion(sequenz);
         builder.OpenElement(0, "h3");
         builder.AddAttribute(1, "class", "epos-energiebilanz-blocktitel");
         builder.AddContent(2, text);
         builder.CloseElement();
         builder.CloseRegion();
     }
     /// <summary>
     /// Sets `data-zeile` only when `zeile` is given; the tab-level "no data" hint passes null.
     /// </summary>
     private static void Hinweis(RenderTreeBuilder builder, int sequenz, string? zeile, string text)
     {
         builder.OpenRegion(sequenz);
         builder.OpenElement(0, "p");
         builder.AddAttribute(1, "class", "epos-simerg-hinweis");
         if (zeile is not null)
         {
             builder.AddAttribute(2, "data-zeile", zeile);
         }
         builder.AddContent(3, text);
         builder.CloseElement();
         builder.CloseRegion();
     }
     private static void Herleitung(RenderTreeBuilder builder, int sequenz, string text)
     {
         builder.OpenRegion(sequenz);
         builder.OpenComponent<Herleitungszeile>(0);
         builder.AddComponentParameter(1, "Text", text);
         builder.CloseComponent();
         builder.CloseRegion();
     }
     /// <summary>
     /// Not static because `EventCallback.Factory.Create` binds the callback to this component, and
     /// that binding causes the re-render after `setzen` has changed a field.
     /// </summary>
     private void Schalterbaustein(RenderTreeBuilder builder, int sequenz, string bezeichnung, bool wert, Action<bool> setzen)
     {
         builder.OpenRegion(sequenz);
         builder.OpenComponent<Schalter>(0);
         builder.AddComponentParameter(1, "Bezeichnung", bezeichnung);
         builder.AddComponentParameter(2, "Wert", wert);
         builder.AddComponentParameter(3, "WertChanged", EventCallback.Factory.Create<bool>(this, setzen));
         builder.CloseComponent();
         builder.CloseRegion();
     }
     /// <summary>
     /// Every header cell gets `scope="col"`. Numeric columns also get the number class, and the
     /// `title` attribute is added only when a tooltip is passed.
     /// </summary>
     private static void Kopfzelle(RenderTreeBuilder builder, int sequenz, string text, bool zahl, string? titel = null)
     {
         builder.OpenRegion(sequenz);
         builder.OpenElement(0, "th");
         builder.AddAttribute(1, "scope", "col");
         if (zahl)
         {
             builder.AddAttribute(2, "class", "epos-simerg-zahl");
         }
         if (titel is not null)
         {
             builder.AddAttribute(3, "title", titel);
         }
         builder.AddContent(4, text);
         builder.CloseElement();
         builder.CloseRegion();
     }
     /// <summary>
     /// Same as `Kopfzelle` but for body cells, without a scope attribute.
     /// </summary>
     private static void Zelle(RenderTreeBuilder builder, int sequenz, string text, bool zahl, string? titel = null)
     {
         builder.OpenRegion(sequenz);
         builder.OpenElement(0, "td");
         if (zahl)
         {
             builder.AddAttribute(1, "class", "epos-simerg-zahl");
         }
         if (titel is not null)
         {
             builder.AddAttribute(2, "title", titel);
         }
         builder.AddContent(3, text);
         builder.CloseElement();
         builder.CloseRegion();
     }
     /// <summary>
     /// Offers the tab's display switches to the base page. It returns none without results and
     /// reads and writes the same fields as the inline switches, so both stay in step.
     /// </summary>
     protected override IReadOnlyList<Anzeigeschalter> Blattschalter()
     {
         if (Daten is null)
         {
             return [];
         }
         List<Anzeigeschalter> schalter = [];
         // Der JAZ-Schalter gehört zur Modulliste; ohne Module hat er nichts zu schalten.
         if (Daten.Module.Count > 0)
         {
             // Added only when modules exist, matching the condition under which `BuildRenderTree`
             // adds the module group.
             schalter.Add(Umschalter(Portal.Resource.SIMERG_CHK_JAZ_HEIZSTAB, () => _jazMitHeizstab, w => _jazMitHeizstab = w));
         }
         // Die Reihen der Streuwolke.
         schalter.AddRange(
         [
             Umschalter(Portal.Resource.CHART_LEGENDE_WAERMEBEDARF, () => _swBedarf, w => _swBedarf = w),
             Umschalter(Portal.Resource.CHART_SEGMENT_HEIZSTAB, () => _swHeizstab, w => _swHeizstab = w),
             Umschalter(Portal.Resource.CHART_LEGENDE_WAERMEPRODUKTION, () => _swProduktion, w => _swProduktion = w),
         ]);
         // The list holds the three scatter switches, preceded by the JAZ switch when modules
         // exist.
         return schalter;
     }
 }
