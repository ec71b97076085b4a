/*
 * Renders the solar thermal result sheet from the simulation result passed in as Daten, writing
 * Blazor's render tree directly. BuildRenderTree shows a notice when Daten is null. Otherwise it
 * emits a row of key-figure tiles, an energy-balance card with an image gallery and a value table,
 * and, when modules exist, a collapsible table with one row per module. The tiles, the value table
 * and the card total share two derived values: BruttoMwh, the sum of used heat and surplus each
 * rounded to two places, and AufteilungVorhanden, which decides whether the split of usable heat
 * is shown. Images come from the Modell callback, and all numbers are formatted with two decimals
 * in the current culture.
 */
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Ergebnisblatt des Reiters <b>Solarthermie</b>. Den gemeinsamen Aufbau der
/// Ergebnisblätter trägt die Stamm-Komponente <see cref="Ergebnisblattwirt"/>.
/// </summary>
public class SolarthermieReiter : Ergebnisblattwirt
{
    // -- Darstellung ---------------------------------------------------

    private const string MWH = "MWh/a";

    /// <summary>
    /// Builds the whole sheet in one pass. The sequence numbers passed to the builder are fixed per
    /// code position, and Blazor's diffing matches frames by them, so a number must not be reused
    /// for a different position or computed at run time.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
    
        // Outer wrapper div, closed by the final CloseElement after both branches. Every Open call
        // below needs its matching Close in the same branch, or the tree is left unbalanced.
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-simerg-block epos-simerg-schema");

        // With no result yet, only the notice paragraph is rendered: no tiles, no card and no
        // module table.
        if (Daten == null)
        {
            __builder.OpenElement(2, "p");
            __builder.AddAttribute(3, "class", "epos-simerg-hinweis");
            __builder.AddContent(4, MyResource.Resource.SIM_MSG_KEINE_DATEN_SOLARTHERMIE);
            __builder.CloseElement();
        }
        else
        {
            // The tile row reads the Kacheln property, which builds a fresh list of six tiles on
            // each render.
            __builder.OpenComponent<Kennzahlkachelzeile>(5);
            __builder.AddComponentParameter(6, "Kacheln", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IReadOnlyList<EPOS.UI.Bausteine.Kennzahlkachelwert>>(Kacheln));
            __builder.AddComponentParameter(7, "Bezeichnung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(MyResource.Resource.SIM_ERZEUGERNAME_SOLARTHERMIE));
            __builder.CloseComponent();

    
            

            // The energy-balance card gets its title, a formatted total, a string key, the image
            // list and a Werte fragment holding the value table. The total is BruttoMwh formatted
            // through Zahl and inserted with the current culture.
            __builder.OpenComponent<Energiebilanzkarte>(8);
            __builder.AddComponentParameter(9, "Titel", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(MyResource.Resource.SIMERG_GRP_ENERGIEBILANZ));
            
            __builder.AddComponentParameter(10, "Summe", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(string.Format(Kultur, MyResource.Resource.SIMERG_SUMME_PV_ERTRAG, Zahl(BruttoMwh))));
            __builder.AddComponentParameter(11, "Merkschluessel", "Simulation.Solarthermie.Energiebilanz");
            __builder.AddComponentParameter(12, "Bilder", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Collections.Generic.IReadOnlyList<Bilanzbild>>(Bilanzbilder));
            // The Werte fragment is a lambda, so it only runs when the card renders it. It reads
            // Daten at that moment, not when the card's parameters are set.
            __builder.AddAttribute(13, "Werte", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
    // Wertetafel (in der Energiebilanzkarte).

                    __builder2.OpenElement(14, "section");
                    __builder2.AddAttribute(15, "class", "epos-simerg-block");

                    __builder2.OpenElement(16, "h3");
                    __builder2.AddAttribute(17, "class", "epos-energiebilanz-blocktitel");
                    __builder2.AddContent(18, MyResource.Resource.SIMERG_GRP_WAERME);
                    __builder2.CloseElement();

                    // These markup calls only insert line breaks and indentation as text between
                    // elements, so the rendered HTML keeps that spacing. They have no effect on
                    // values.
                    __builder2.AddMarkupContent(19, "\r\n                    ");
                    __builder2.OpenElement(20, "dl");
                    __builder2.AddAttribute(21, "class", "epos-simerg-werte");

                    // Each Wertzeile call adds one term, a value cell and a unit cell to the dl.
                    // The rows appear in call order: demand, gross, used, buffer rows, surplus,
                    // remaining heat, coverage and pump power.
                    __builder2.AddContent(22, Wertzeile(
                        MyResource.Resource.SIMERG_LBL_WAERMEBEDARF,
                        Zahl(Daten.StufeneingangMwh), MWH));
;
                    __builder2.AddMarkupContent(23, "\r\n                        ");
                    // Gross heat uses the same BruttoMwh as the card total and the yield tile, so
                    // all three show the same figure.
                    __builder2.AddContent(24, Wertzeile(
                        MyResource.Resource.SIMERG_LBL_SOLAR_BRUTTO,
                        Zahl(BruttoMwh), MWH));
;
                    __builder2.AddMarkupContent(25, "\r\n                        ");
                    __builder2.AddContent(26, Wertzeile(
                        MyResource.Resource.SIMERG_LBL_SOLAR_GENUTZT,
                        Zahl(Daten.WaermeproduktionMwh), MWH));
;
                    // Aufteilung des nutzbaren Anteils: nur bei puffernder
                    // Anlage; direkt genutzt, Pufferladung und Bezug aus dem
                    // Puffer nur bei vorhandener Aufteilung.
                    if (Daten.MitPuffer)
                    {
                        // The first three buffer rows appear only when AufteilungVorhanden is
                        // true. That property also requires MitPuffer, which the enclosing branch
                        // has already checked. If the direct share rounds to 0.00, these rows are
                        // skipped while the remainder and sink rows below still appear.
                        if (AufteilungVorhanden)
                        {
                            __builder2.AddContent(27, Wertzeile(
                MyResource.Resource.SIMERG_LBL_SOLAR_DIREKT,
                Zahl(Daten.DirektMwh), MWH,
                false, MyResource.Resource.SIMERG_TIP_SOLAR_DIREKT, Zeilenstufe.Herleitung));
;
                            __builder2.AddContent(28, Wertzeile(
                MyResource.Resource.SIMERG_LBL_SOLAR_PUFFERLADUNG,
                Zahl(Daten.PufferladungMwh), MWH,
                false, MyResource.Resource.SIMERG_TIP_SOLAR_PUFFERLADUNG, Zeilenstufe.Herleitung));
;
                            __builder2.AddContent(29, Wertzeile(
                MyResource.Resource.SIMERG_LBL_SOLAR_AUS_PUFFER,
                Zahl(Daten.AusPufferMwh), MWH,
                false, MyResource.Resource.SIMERG_TIP_SOLAR_AUS_PUFFER, Zeilenstufe.Herleitung));
;
                        }
                        // The buffer remainder row is shown for every buffering plant, whether or
                        // not the split exists.
                        __builder2.AddContent(30, Wertzeile(
            MyResource.Resource.SIMERG_LBL_SOLAR_PUFFERREST,
            Zahl(Daten.PufferRestMwh), MWH,
            false, MyResource.Resource.SIMERG_TIP_SOLAR_PUFFERREST, Zeilenstufe.Herleitung));
;
            // An Senken genutzt: Ergebniszeile der Aufteilung.
                        __builder2.AddContent(31, Wertzeile(
                MyResource.Resource.SIMERG_LBL_SOLAR_AN_SENKEN,
                Zahl(Daten.AnSenkenMwh), MWH,
                false, MyResource.Resource.SIMERG_TIP_SOLAR_AN_SENKEN, Zeilenstufe.Ergebnis));
;
                    }
                    // Surplus and remaining heat are shown whether or not the plant buffers. Only
                    // the remaining heat row is passed betont: true, which Zeilenstufen.Klasse
                    // receives for styling.
                    __builder2.AddContent(32, Wertzeile(
                        MyResource.Resource.SIMERG_LBL_UEBERSCHUSS,
                        Zahl(Daten.UeberschussMwh), MWH));
;
                    __builder2.AddMarkupContent(33, "\r\n                        ");
                    __builder2.AddContent(34, Wertzeile(
                        MyResource.Resource.SIMERG_LBL_RESTWAERMEBEDARF,
                        Zahl(Daten.RestwaermeMwh), MWH, betont: true));
;

                    __builder2.AddMarkupContent(35, "\r\n\r\n                        ");
                    __builder2.AddContent(36, Wertzeile(
                        MyResource.Resource.SIMERG_LBL_WAERMEBEDARFSDECKUNG,
                        // Ohne bekannte Deckung bleibt der Wert leer.
                        Daten.DeckungBekannt ? Zahl(Daten.DeckungProzent) : "", "%"));
;
                    // Pumpenstrom der Solaranlage: nur angezeigt, wenn vorhanden.
                    if (Daten.PumpenstromMwh > 0.0)
                    {
                        // This row is shown only when PumpenstromMwh is strictly positive, so zero
                        // or negative values hide it. The pump tile in Kacheln, by contrast, is
                        // always present.
                        __builder2.AddContent(37, Wertzeile(
                MyResource.Resource.SIMERG_LBL_SOLAR_PUMPENSTROM,
                Zahl(Daten.PumpenstromMwh), MWH));
;
                    }
                    // Closes the dl. The notice banner below stays inside the section but outside
                    // the value list.
                    __builder2.CloseElement();

    // Der Hinweis ohne Abnehmer steht sichtbar unter der Wertetafel.
                    if (!string.IsNullOrEmpty(Daten.HinweisOhneAbnehmer))
                    {
                        // The banner is shown only for a non-empty HinweisOhneAbnehmer. It always
                        // uses WarnStufe.Hinweis and passes the text unchanged.
                        __builder2.OpenComponent<Warnbanner>(38);
                        __builder2.AddComponentParameter(39, "Stufe", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Bausteine.WarnStufe>(EPOS.UI.Bausteine.WarnStufe.Hinweis));
                        __builder2.AddComponentParameter(40, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Daten.HinweisOhneAbnehmer));
                        __builder2.CloseComponent();
                    }
                    // Closes the section opened at the start of the Werte fragment.
                    __builder2.CloseElement();
}));
            __builder.CloseComponent();

            // Anlagenmodule – je Modul eine Tabellenzeile.
            if (Daten.Module.Count > 0)
            {
                // The module group is skipped entirely for an empty module list. It assumes
                // Daten.Module is not null.
                __builder.OpenComponent<Blattklappgruppe>(41);
                __builder.AddComponentParameter(42, "Titel", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(MyResource.Resource.SIMERG_GRP_MODULE));
                __builder.AddComponentParameter(43, "Merkschluessel", "Simulation.Solarthermie.Module");
                __builder.AddAttribute(44, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
    // Spalten Solarkollektor/Name/Fläche/Anzahl/Wärmeerzeugung brutto/
    // Wärmeerzeugung genutzt/Überschuss; bei einer Ganglinie stehen
    // Fläche und Anzahl als „–".
                    __builder2.OpenElement(45, "table");
                    // The table header and each body row have seven cells in the same order.
                    // Adding a column means adding a header cell and a body cell at matching
                    // positions.
                    __builder2.AddAttribute(46, "class", "epos-raster epos-simerg-tabelle");

                    __builder2.OpenElement(47, "thead");
                    __builder2.OpenElement(48, "tr");
                    __builder2.OpenElement(49, "th");
                    __builder2.AddAttribute(50, "scope", "col");
                    __builder2.AddAttribute(51, "class", "epos-simerg-zahl");
                    __builder2.AddContent(52, MyResource.Resource.SIM_SPALTE_SOLARKOLLEKTOR);
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(53, "\r\n                            ");
                    __builder2.OpenElement(54, "th");
                    __builder2.AddAttribute(55, "scope", "col");
                    __builder2.AddContent(56, MyResource.Resource.SIM_SPALTE_NAME);
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(57, "\r\n                            ");
                    __builder2.OpenElement(58, "th");
                    __builder2.AddAttribute(59, "scope", "col");
                    __builder2.AddAttribute(60, "class", "epos-simerg-zahl");
                    __builder2.AddContent(61, MyResource.Resource.SIM_SPALTE_FLAECHE);
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(62, "\r\n                            ");
                    __builder2.OpenElement(63, "th");
                    __builder2.AddAttribute(64, "scope", "col");
                    __builder2.AddAttribute(65, "class", "epos-simerg-zahl");
                    __builder2.AddContent(66, MyResource.Resource.SIM_SPALTE_ANZAHL);
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(67, "\r\n                            ");
                    __builder2.OpenElement(68, "th");
                    __builder2.AddAttribute(69, "scope", "col");
                    __builder2.AddAttribute(70, "class", "epos-simerg-zahl");
                    __builder2.AddContent(71, MyResource.Resource.SIM_SPALTE_SOLAR_BRUTTO);
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(72, "\r\n                            ");
                    __builder2.OpenElement(73, "th");
                    __builder2.AddAttribute(74, "scope", "col");
                    __builder2.AddAttribute(75, "class", "epos-simerg-zahl");
                    __builder2.AddContent(76, MyResource.Resource.SIM_SPALTE_SOLAR_GENUTZT);
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(77, "\r\n                            ");
                    __builder2.OpenElement(78, "th");
                    __builder2.AddAttribute(79, "scope", "col");
                    __builder2.AddAttribute(80, "class", "epos-simerg-zahl");
                    __builder2.AddContent(81, MyResource.Resource.SIM_SPALTE_UEBERSCHUSS);
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(82, "\r\n                    ");
                    __builder2.OpenElement(83, "tbody");
                    // Rows carry no key, so Blazor diffs them by position. The same sequence
                    // numbers are reused on every iteration.
                    for (var i = 0; i < Daten.Module.Count; i++)
                    {
                        var zeile = Daten.Module[i];
                        __builder2.OpenElement(84, "tr");
                        __builder2.OpenElement(85, "td");
                        __builder2.AddAttribute(86, "class", "epos-simerg-zahl");
                        // The collector column shows the 1-based position in the list, not a value
                        // from the module. For example, the third module shows 3.
                        __builder2.AddContent(87, i + 1);
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(88, "\r\n                                ");
                        __builder2.OpenElement(89, "td");
                        __builder2.AddContent(90, zeile.Name);
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(91, "\r\n                                ");
                        __builder2.OpenElement(92, "td");
                        __builder2.AddAttribute(93, "class", "epos-simerg-zahl");
                        // For a module given as a Ganglinie, area and count show a dash instead of
                        // numbers; the three energy columns are filled either way.
                        __builder2.AddContent(94, zeile.Ganglinie ? "–" : Zahl(zeile.FlaecheM2));
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(95, "\r\n                                ");
                        __builder2.OpenElement(96, "td");
                        __builder2.AddAttribute(97, "class", "epos-simerg-zahl");
                        // The count is formatted with the current culture but without the
                        // two-decimal N2 format used by Zahl.
                        __builder2.AddContent(98, zeile.Ganglinie ? "–" : zeile.Anzahl.ToString(Kultur));
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(99, "\r\n                                ");
                        __builder2.OpenElement(100, "td");
                        __builder2.AddAttribute(101, "class", "epos-simerg-zahl");
                        // Per-module gross is computed with the same Brutto helper as the sheet
                        // total, adding used heat and surplus after rounding each to two places.
                        __builder2.AddContent(102, Zahl(Brutto(zeile.WaermeproduktionMwh, zeile.UeberschussMwh)));
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(103, "\r\n                                ");
                        __builder2.OpenElement(104, "td");
                        __builder2.AddAttribute(105, "class", "epos-simerg-zahl");
                        __builder2.AddContent(106, Zahl(zeile.WaermeproduktionMwh));
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(107, "\r\n                                ");
                        __builder2.OpenElement(108, "td");
                        __builder2.AddAttribute(109, "class", "epos-simerg-zahl");
                        __builder2.AddContent(110, Zahl(zeile.UeberschussMwh));
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                    }
                    __builder2.CloseElement();
                    __builder2.CloseElement();
}));
                // Closes the Blattklappgruppe component opened for the module table.
                __builder.CloseComponent();
                
            }
        }
        __builder.CloseElement();
    }

    /// <summary>Zahlenrahmen der Oberfläche – die aktuelle Kultur.</summary>
    private static System.Globalization.CultureInfo Kultur
    {
        // Reads CultureInfo.CurrentCulture on every access, so formatting follows whatever culture
        // is current at render time.
        get { return System.Globalization.CultureInfo.CurrentCulture; }
    }

    

    /// <summary>Der Simulationsstand – aufgelöst von der übergeordneten Blattsitzung.</summary>
    [Parameter]
    public SimulationErgebnisCtrl.SolarthermieErgebnis Daten { get; set; }

    /// <summary>Liefert das Zeichenmodell zu einem Bildauftrag.</summary>
    [Parameter] public System.Func<Bildauftrag, WindowsFormsApplication1.Zeichnung.Zeichenmodell> Modell { get; set; }

    /// <summary>Die hervorgehobenen Kennzahlen des Solarthermie-Blattes.</summary>
    public IReadOnlyList<Kennzahlkachelwert> Kacheln
    {
        // Returns six tiles in a fixed order: collector area, heat yield, coverage, utilisation
        // ratio, surplus and pump power. The replacement below depends on surplus being at index
        // 4.
        get
        {
            // A null Daten gives an empty list rather than null, so the tile row can always
            // enumerate it.
            if (Daten == null) return System.Array.Empty<Kennzahlkachelwert>();
            // Kollektorfläche aus dem Solaranlagenmodul.
            string rubrikAuslegung = MyResource.Resource.SIMERG_RUBRIK_AUSLEGUNG;
            string rubrikBetrieb = MyResource.Resource.SIMERG_RUBRIK_BETRIEB;
            // A missing collector area gives an empty value and a hint text. When the area is
            // present, the hint is an empty string.
            double? flaeche = Daten.KollektorflaecheM2;
            double? nutzgrad = Daten.NutzungsgradProzent;
            // Only the area tile is passed Auslegung: true, an empty Vorlagenfeld and
            // Vorlagenfeldstufe.Entspricht. The other tiles leave these arguments out.
            var kacheln = new List<Kennzahlkachelwert>
            {
                new Kennzahlkachelwert(rubrikAuslegung,
                    flaeche.HasValue ? Zahl((double)flaeche) : "", "m²",
                    MyResource.Resource.SIMERG_KACHEL_KOLLEKTORFLAECHE,
                    Auslegung: true, Vorlagenfeld: "",
                    Stufe: Vorlagenfeldstufe.Entspricht,
                    Hinweis: flaeche.HasValue ? "" : MyResource.Resource.SIMERG_TIP_KOLLEKTORFLAECHE_FEHLT),
                new Kennzahlkachelwert(rubrikBetrieb,
                    Zahl(BruttoMwh), MWH,
                    MyResource.Resource.SIMERG_KACHEL_WAERMEERTRAG),
                new Kennzahlkachelwert(rubrikBetrieb,
                    Daten.DeckungBekannt ? Zahl(Daten.DeckungProzent) : "", "%",
                    MyResource.Resource.SIMERG_KACHEL_DECKUNGSANTEIL),
                new Kennzahlkachelwert(rubrikBetrieb,
                    nutzgrad.HasValue ? Zahl((double)nutzgrad) : "", "%",
                    MyResource.Resource.SIMERG_KACHEL_NUTZUNGSGRAD_TH,
                    Hinweis: nutzgrad.HasValue
                        ? MyResource.Resource.SIMERG_TIP_NUTZUNGSGRAD_TH
                        : MyResource.Resource.SIMERG_TIP_NUTZUNGSGRAD_TH_FEHLT),
                new Kennzahlkachelwert(rubrikBetrieb,
                    Zahl(Daten.UeberschussMwh), MWH,
                    MyResource.Resource.SIMERG_KACHEL_UEBERSCHUSS),
                new Kennzahlkachelwert(rubrikBetrieb,
                    Zahl(Daten.PumpenstromMwh), MWH,
                    MyResource.Resource.SIMERG_KACHEL_PUMPENSTROM),
            };
            // Bei vorhandener Aufteilung ersetzt der Anteil über den Puffer
            // die Überschusskachel.
            if (AufteilungVorhanden
                && Daten.UeberPufferProzent is double bezogenProzent)
            {
                // The surplus tile at index 4 is swapped for the share via the buffer only when
                // the split exists and UeberPufferProzent has a value. If UeberPufferProzent is
                // null, the surplus tile stays even with a split.
                kacheln[4] = new Kennzahlkachelwert(rubrikBetrieb,
                    Zahl(bezogenProzent), "%",
                    MyResource.Resource.SIMERG_KACHEL_UEBER_PUFFER,
                    Hinweis: MyResource.Resource.SIMERG_TIP_UEBER_PUFFER);
            }
            return kacheln;
        }
    }

    /// <summary>Die Bildergalerie der Energiebilanzkarte.</summary>
    private IReadOnlyList<Bilanzbild> Bilanzbilder
    {
        get
        {
            // Builds a new array of three gallery images on each access and calls Bild for each
            // one immediately. Only the monthly image gets a switchable legend, the SolarGroessen
            // choices and a Wahlmodell. That Wahlmodell passes the chosen value through
            // Bildauftrag.Aus to Modell.
            return new[]
            {
        Bilanzbild.Mit("simerg-solar-bilanz",
            "SOLAR_BILANZ",
            Bild("SOLAR_BILANZ"),
            MyResource.Resource.SIMERG_BILD_GESAMTWAERMEBEDARF),

        Bilanzbild.Mit("simerg-solar-ertrag-bilanz",
            "SOLAR_ERTRAG_BILANZ",
            Bild("SOLAR_ERTRAG_BILANZ"),
            MyResource.Resource.SIMERG_BILD_SOLAR_ERTRAG),

                Bilanzbild.Mit("simerg-solar-monate",
                "SOLAR_MONATE",
                Bild("SOLAR_MONATE"),
                MyResource.Resource.SIMERG_BILD_MONATE,
                LegendeSchaltbar: true,
                Groessen: SolarGroessen,
                Wahlmodell: w => Modell?.Invoke(Bildauftrag.Aus("SOLAR_MONATE", w))),
            };
        }
    }

    private WindowsFormsApplication1.Zeichnung.Zeichenmodell Bild(string bild)
    {
        // When no Modell callback is set, the null-conditional call returns null instead of
        // throwing. The same applies to the Wahlmodell lambda of the monthly image.
        return Modell?.Invoke(new Bildauftrag(bild));
    }

    public IReadOnlyList<Bildgroesse> SolarGroessen
    {
        get
        {
            // Defines two selectable quantities for the monthly image. DECKUNG has three heat
            // series plus outdoor temperature, and BEZUG has one electricity item plus outdoor
            // temperature. Only DECKUNG receives the extra key string, Vorlagenfeldstufe.Aehnlich
            // and location resource. The two boolean arguments are given only to the outdoor
            // temperature series.
            return new[]
            {
                new Bildgroesse("DECKUNG",
                    MyResource.Resource.SIMERG_GROESSE_WAERMEBEDARFSDECKUNG,
                    new[] {
                        new Bildreihe("ERZEUGER", MyResource.Resource.SIM_ERZEUGERNAME_SOLARTHERMIE),
                        new Bildreihe("ZWEITER", MyResource.Resource.SIMERG_SEGMENT_ANDERE_ERZEUGER),
                        new Bildreihe("SUMME",
            MyResource.Resource.CHART_LEGENDE_WAERMEBEDARF_GESAMT),
                        new Bildreihe("AUSSENTEMPERATUR", MyResource.Resource.CHART_SERIE_AUSSENTEMPERATUR, false, true)
                    },
                    "stand.bild.solarthermie",
                    Vorlagenfeldstufe.Aehnlich,
                    MyResource.Resource.VF_ORT_ERGEBNISBILD),

                // Zweite Leitgroesse: der Strombezug der Anlage, aufgeteilt
                // nach Postenart – hier der Hilfsstrom.
                new Bildgroesse("BEZUG",
                    MyResource.Resource.SIMERG_GROESSE_ENERGIEBEZUG_STROM,
                    new[] {
                        new Bildreihe("POSTEN:0", MyResource.Resource.SIMERG_SEGMENT_HILFSSTROM),
                        new Bildreihe("AUSSENTEMPERATUR", MyResource.Resource.CHART_SERIE_AUSSENTEMPERATUR, false, true)
                    })
            };
        }
    }


    // -- Normgerechte Zahl ---------------------------------------------

    /// <summary>Zahl im Rahmen-Zahlenformat.</summary>
    private static string Zahl(double wert)
    {
        // Formats with N2 in the current culture: two decimals with group separators. For example,
        // 1234.567 becomes 1,234.57 under en-US and 1.234,57 under de-DE.
        return wert.ToString("N2", Kultur);
    }

    /// <summary>Ob die Aufteilung des nutzbaren Anteils vorliegt: nur bei
    /// puffernder Anlage und einem auf zwei Stellen gerundet positiven
    /// direkt genutzten Anteil.</summary>
    public bool AufteilungVorhanden
    {
        get
        {
            // False when Daten is null or MitPuffer is false. Otherwise the direct share is
            // rounded away from zero to two places before the test, so 0.004 becomes 0.00 and
            // gives false, while 0.006 becomes 0.01 and gives true. Negative values are always
            // false.
            return Daten is { MitPuffer: true } d
                && Math.Round(d.DirektMwh, 2, MidpointRounding.AwayFromZero) > 0.0;
        }
    }

    /// <summary>Brutto-Wärmeerzeugung je Jahr (MWh): genutzte Wärme zuzüglich
    /// des Überschusses, beide auf zwei Stellen gerundet.</summary>
    public double BruttoMwh
    {
        get
        {
            // Returns 0.0 for a null Daten, so the card total and the yield tile show zero instead
            // of failing.
            return Daten != null
                ? Brutto(Daten.WaermeproduktionMwh, Daten.UeberschussMwh)
                : 0.0;
        }
    }

    private static double Brutto(double genutztMwh, double ueberschussMwh)
    {
        // Rounds before adding, so the result matches the sum of the two displayed figures. For
        // example, 12.344 plus 1.006 becomes 12.34 plus 1.01, which gives 13.35.
        return Math.Round(genutztMwh, 2, MidpointRounding.AwayFromZero)
            + Math.Round(ueberschussMwh, 2, MidpointRounding.AwayFromZero);
    }

    /// <summary>Reihe der Kennzahlen-Wertetafel mit Zahlenausweis.</summary>
    private RenderFragment Wertzeile(string text, string wert, string einheit,
        bool betont = false, string titel = null,
        Zeilenstufe stufe = Zeilenstufe.Normal)
    {
        // Returns a fragment instead of writing directly, so each call can be passed to AddContent
        // as its own region. The fragment emits a dt holding the label, a dd holding the value and
        // a dd holding the unit.
        return __builder2 =>
        {
            __builder2.AddMarkupContent(111, "\r\n        ");
            __builder2.OpenElement(112, "dt");
            // The third argument separates the label cell (true) from the value cell (false). The
            // unit cell gets its class from Einheitsklasse instead.
            __builder2.AddAttribute(113, "class", Zeilenstufen.Klasse(betont, stufe, true));
            // When titel is null, as it is for rows without a tip, Blazor omits the title
            // attribute. The unit cell never gets a title.
            __builder2.AddAttribute(114, "title", titel);
            __builder2.AddContent(115, text);
            __builder2.CloseElement();
            __builder2.AddMarkupContent(116, "\r\n        ");
            __builder2.OpenElement(117, "dd");
            __builder2.AddAttribute(118, "class", Zeilenstufen.Klasse(betont, stufe, false));
            __builder2.AddAttribute(119, "title", titel);
            __builder2.AddContent(120, wert);
            __builder2.CloseElement();
            __builder2.AddMarkupContent(121, "\r\n        ");
            __builder2.OpenElement(122, "dd");
            __builder2.AddAttribute(123, "class", Zeilenstufen.Einheitsklasse(betont, stufe));
            __builder2.AddContent(124, einheit);
            __builder2.CloseElement();
            __builder2.AddMarkupContent(125, "\r\n    ");
        };
    }

    // ---------------------------------------------------- Blattschalter
    /// <summary>Anzeigeschalter des Blattes – die Solarthermie hat keine
    /// eigenen.</summary>
    protected override IReadOnlyList<Anzeigeschalter> Blattschalter()
    {
        // Returns an empty array, so the base Ergebnisblattwirt gets no sheet-specific toggles
        // from this page.
        return System.Array.Empty<Anzeigeschalter>();
    }
}
