/*
 * Renders the cooling-plant results page as a Blazor component. Without a run result it shows only
 * a hint paragraph. With a result it shows a tile row of key figures, an energy-balance card with
 * three diagrams and value blocks, and a collapsible group for each result area that has entries.
 * The result object Daten feeds nearly everything, the separate cold-data object Kaelte supplies
 * the part-load tiles and the decentralized figures, and the Modell delegate turns an image
 * request into a drawing model for the diagrams. Numbers pass through one formatter that uses the
 * current culture and prints a dash for missing or non-finite values, while static helpers write
 * tables and blocks straight into the render tree, each with its own fixed block of sequence
 * numbers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;
using static WindowsFormsApplication1.SimulationErgebnisCtrl;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Seiten.Simulation;

/// <summary>
/// Blatt 6 – Anlagensimulation (Kälteanlage).
///
/// Gesamt-Kennzahlen auf dem Kennzahltableau, darunter die Energiebilanz mit
/// ihren Diagrammen und Werten und je Bereich (Erzeuger, Lieferung, Teillast,
/// dezentrale Kälte, WP-Kühlbetrieb, Rückkühlung, Kältespeicher, Kopplung,
/// Sorption) eine ausklappbare Gruppe. Das Blatt hat keine Blattschalter.
/// </summary>
public class KaelteanlageReiter : Ergebnisblattwirt
{
    /// <summary>
    /// Unit label appended to every annual energy value on this page.
    /// </summary>
    private const string MWH = "MWh/a";
    /// <summary>
    /// Placeholder that Zahl prints, and that the supplied-sinks column shows, whenever there is no
    /// value.
    /// </summary>
    private const string STRICH = "–";

    /// <summary>
    /// Read on every access, so formatting follows the culture that is current when the page
    /// renders; for example, a German culture gives "1.234,57" for 1234.567 with two decimals.
    /// </summary>
    private static System.Globalization.CultureInfo Kultur => System.Globalization.CultureInfo.CurrentCulture;

    /// <summary>
    /// Der aktuelle Simulationslauf der Kälteanlage
    /// (<see cref="SimulationErgebnisCtrl.AktuelleKaelteanlage"/>); <c>null</c>,
    /// solange noch keine Simulation gelaufen ist.
    /// </summary>
    [Parameter] public KaelteanlageErgebnis? Daten { get; set; }

    /// <summary>
    /// Kältedaten für die Teillast- und die dezentralen Kennzahlen
    /// (<see cref="SimulationErgebnisCtrl.AktuelleKaelte"/>).
    /// </summary>
    [Parameter] public KaelteDaten? Kaelte { get; set; }

    /// <summary>
    /// Hinweis, solange noch keine Simulation gelaufen ist; leer zeigt den
    /// festen Standardtext.
    /// </summary>
    [Parameter] public string? Grund { get; set; }

    /// <summary>Bildaufbau aus <see cref="VerlaufsverfahrenAdapter"/>; ungesetzt bleiben die Bilder leer.</summary>
    [Parameter] public System.Func<Bildauftrag, Zeichenmodell>? Modell { get; set; }

    /// <summary>
    /// Returns null instead of a model when no Modell delegate is supplied, which leaves the
    /// diagram empty. Bilanzbilder and the storage fill-level diagram both use this, and because
    /// Bilanzbilder is a computed property, every read calls the delegate again for all three
    /// images.
    /// </summary>
    private Zeichenmodell? Bild(string bild) =>
        Modell?.Invoke(new Bildauftrag(bild));

    /// <summary>
    /// Die Diagramme von Blatt 6: die Kältebedarfsdeckung je Erzeuger, Kälte
    /// und Strom sowie die Monatswerte mit wählbaren Größen.
    /// </summary>
    private IReadOnlyList<Bilanzbild> Bilanzbilder =>
    [
        Bilanzbild.Mit("simerg-kaelteanlage-bilanz",
            "KAELTEANLAGE_BILANZ",
            Bild("KAELTEANLAGE_BILANZ"),
            MyResource.Resource.SIMERG_BILD_KAELTEDECKUNG_ERZEUGER),
        Bilanzbild.Mit("simerg-kaelteanlage-produktion",
            "KAELTEANLAGE_PRODUKTION",
            Bild("KAELTEANLAGE_PRODUKTION"),
            MyResource.Resource.SIMERG_BILD_KAELTE_STROM, LegendeSchaltbar: true),
        Bilanzbild.Mit("simerg-kaelteanlage-monate",
            "KAELTEANLAGE_MONATE",
            Bild("KAELTEANLAGE_MONATE"),
            MyResource.Resource.SIMERG_BILD_KAELTE_MONATE_ERZEUGER, LegendeSchaltbar: true,
            Groessen: KaelteGroessen,
            Wahlmodell: w => Modell?.Invoke(Bildauftrag.Aus(
                "KAELTEANLAGE_MONATE", w))),
    ];

    /// <summary>Kältebedarfsdeckung je Erzeuger und die Nebengrößen als wählbare Monatsgrößen.</summary>
    public IReadOnlyList<Bildgroesse> KaelteGroessen
    {
        // Recomputed on each read from the current Daten, so the selectable quantities always
        // match the series of the latest run.
        get
        {
            var r = Daten;
            // Without a run there is nothing to select, so an empty list is returned rather than
            // groups without series.
            if (r == null)
                return Array.Empty<Bildgroesse>();
            // The coverage group gets one series per coverage post, in the order of
            // DeckungJeErzeuger, followed by a total and the outdoor temperature.
            var reihen = new List<Bildreihe>();
            foreach (var p in r.DeckungJeErzeuger)
                reihen.Add(new Bildreihe(p.Reihe, PostenName(p)));
            reihen.Add(new Bildreihe("SUMME",
                MyResource.Resource.CHART_LEGENDE_KAELTEBEDARF));
            // The two extra flags are passed only to the temperature series, and they are set the
            // same way in both groups.
            reihen.Add(new Bildreihe("AUSSENTEMPERATUR",
                MyResource.Resource.CHART_SERIE_AUSSENTEMPERATUR, false, true));
            var gruppen = new List<Bildgroesse>
            {
                new("DECKUNG",
                    MyResource.Resource.SIMERG_GROESSE_KAELTEBEDARFSDECKUNG, reihen)
            };
            // The grid-electricity group is added only when the run reports at least one
            // electricity post; otherwise only the coverage group can be selected.
            if (r.Strombezug.Count > 0)
            {
                var strom = new List<Bildreihe>();
                // Series keys are positional ("POSTEN:0", "POSTEN:1" and so on), so each one lines
                // up with the index of its entry in Strombezug.
                for (var j = 0; j < r.Strombezug.Count; j++)
                    strom.Add(new Bildreihe("POSTEN:" + j.ToString(),
                        Simulationsbilder.KaeltestromPostenName(
                            Simulationsbildsprache.Anzeige, r.Strombezug[j])));
                // A total series appears only with two or more posts. For example, three posts
                // give POSTEN:0 to POSTEN:2, SUMME and AUSSENTEMPERATUR, five series in all, while
                // one post gives just POSTEN:0 and AUSSENTEMPERATUR.
                if (r.Strombezug.Count >= 2)
                    strom.Add(new Bildreihe("SUMME",
                        MyResource.Resource.SIMERG_REIHE_STROMBEZUG_GESAMT));
                strom.Add(new Bildreihe("AUSSENTEMPERATUR",
                    MyResource.Resource.CHART_SERIE_AUSSENTEMPERATUR, false, true));
                gruppen.Add(new("BEZUG",
                    MyResource.Resource.SIMERG_GROESSE_ENERGIEBEZUG_STROM, strom));
            }
            return gruppen;
        }
    }

    /// <summary>Die Kennzahlen der Kälteanlage auf dem Tableau.</summary>
    public IReadOnlyList<Kennzahlkachelwert> Kacheln
    {
        // Returns seven tiles in a fixed order: the first two fall under the design rubric and are
        // flagged as design values, and the remaining five fall under the operation rubric.
        get
        {
            var r = Daten;
            // An absent run yields no tiles at all, instead of tiles full of dashes.
            if (r == null)
                return Array.Empty<Kennzahlkachelwert>();
            var rk = MyResource.Resource.SIMERG_RUBRIK_AUSLEGUNG;
            var rb = MyResource.Resource.SIMERG_RUBRIK_BETRIEB;
            return new[]
            {
                new Kennzahlkachelwert(rk,
                    Zahl(r.NennleistungKw, 1), "kW", MyResource.Resource.SIMERG_KACHEL_NENNKAELTELEISTUNG,
                    Auslegung: true,
                    Hinweis: MyResource.Resource.SIMERG_TIP_NENNKAELTELEISTUNG),
                new Kennzahlkachelwert(rk,
                    Zahl(r.KaeltelastMaxKw, 1), "kW", MyResource.Resource.SIMUEB_LBL_KAELTELAST,
                    Auslegung: true),
                new Kennzahlkachelwert(rb,
                    Prozent(r.DeckungsgradProzent), "%", MyResource.Resource.SIMERG_KACHEL_KAELTEDECKUNG),
                new Kennzahlkachelwert(rb,
                    Zahl(r.KaelteerzeugungMwh), MWH, MyResource.Resource.SIMERG_KACHEL_KAELTEERZEUGUNG),
                new Kennzahlkachelwert(rb,
                    Zahl(r.KaeltestromMwh), MWH, MyResource.Resource.SIMUEB_LBL_KAELTESTROM),
                new Kennzahlkachelwert(rb,
                    Eer(r.EerJahreswert), "", MyResource.Resource.SIMUEB_LBL_JAZ_KAELTE),
                new Kennzahlkachelwert(rb,
                    Zahl(r.UngedecktMwh), MWH, MyResource.Resource.SIMUEB_LBL_KAELTE_UNGEDECKT),
            };
        }
    }

    /// <summary>Der lesbare Name eines Deckungs- oder Strombezugspostens (<see cref="Simulationsbilder"/>).</summary>
    private static string PostenName(KaelteanlagePosten posten) =>
        Simulationsbilder.KaelteanlagePostenName(
            Simulationsbildsprache.Anzeige, posten);

    /// <summary>Der lesbare Name eines Postens aus dem Sammelschlüssel (<see cref="Simulationsbilder"/>).</summary>
    private static string PostenName(string schluessel) =>
        Simulationsbilder.KaelteanlagePostenName(
            Simulationsbildsprache.Anzeige, schluessel);

    /// <summary>
    /// Formats a nullable value with the given number of decimals in the current culture; null, NaN
    /// and both infinities all print the dash. For example, 12.345 with stellen 1 gives "12.3" in
    /// an English culture, and double.NaN gives "–".
    /// </summary>
    private static string Zahl(double? wert, int stellen = 2)
        => wert.HasValue && double.IsFinite(wert.Value)
            ? wert.Value.ToString("N" + stellen, Kultur)
            : STRICH;

    /// <summary>
    /// Percentages are shown with one decimal, so 87.456 becomes 87.5 in the current culture's
    /// notation.
    /// </summary>
    private static string Prozent(double? wert) => Zahl(wert, 1);

    /// <summary>
    /// Efficiency ratios keep two decimals, the same as the Zahl default.
    /// </summary>
    private static string Eer(double? wert) => Zahl(wert, 2);

    /// <summary>
    /// Integers such as hours and start counts get group separators but no decimals; for example,
    /// 8760 becomes "8,760" in an English culture.
    /// </summary>
    private static string Ganz(int wert) => wert.ToString("N0", Kultur);

    /// <summary>
    /// Die Art eines Erzeugers in der Spalte „Art“: die Baureihe
    /// (Kältemaschine, WP-Kühlbetrieb) oder Sorption, der Vorlauf in °C, und –
    /// steht der Erzeuger in einer Kopplung – das Kälteziel und das Wärmeziel
    /// des Zusammenbetriebs.
    /// </summary>
    private string Art(KaelteanlageErzeugerZeile z)
    {
        // Chooses the kind label in a fixed order: the sorption flag wins over the chiller flag,
        // and a row with neither flag is treated as a heat pump in cooling mode. The supply
        // temperature is appended as a whole number, so a chiller at 6 gives the chiller label
        // followed by ", 6 °C".
        var art = (z.Sorption ? MyResource.Resource.SIMERG_KAELTE_ART_SORPTION
                : z.Kaeltemaschine ? MyResource.Resource.SIMERG_KAELTE_ART_KM
                : MyResource.Resource.SIMERG_SEGMENT_WP_KUEHLBETRIEB)
            + ", " + Ganz(z.Vorlauf) + " °C";
        // Looks up the coupling for this generator by name, but only one whose heat-pump flag
        // differs from the row's chiller flag. A chiller row therefore matches a coupling entry
        // not marked as a heat pump, and a heat-pump row matches one that is. With no Daten or no
        // match, the plain label is returned.
        var kopplung = Daten?.Kopplung.FirstOrDefault(k => k.Bezeichner == z.Bezeichner
            && k.Waermepumpe != z.Kaeltemaschine);
        // Both targets must be non-empty for the combined format; if either is missing, the
        // coupling is ignored here and only the kind and temperature are shown.
        return kopplung is { Kaelteziel.Length: > 0, Waermeziel.Length: > 0 }
            ? string.Format(MyResource.Resource.SIMERG_KAELTE_ART_ZIELE, art, kopplung.Kaelteziel, kopplung.Waermeziel)
            : art;
    }

    /// <summary>
    /// Die Teillast-Kachel eines Kältemaschinen-Erzeugers (Datenquelle
    /// <see cref="KaelteDaten.Teillast"/>, geschlüsselt nach der Anlage).
    /// </summary>
    private KaeltemaschineTeillastKachel? TeillastKachel(string anlage)
        => Kaelte?.Teillast.FirstOrDefault(t => t.Anlage == anlage);

    /// <summary>
    /// Die Zuordnung des Kühlträgers: eigener Zähler oder anteilig, wenn ein
    /// Kühlträger gesetzt ist, sonst vom Projekt.
    /// </summary>
    private static string Kuehltraeger(int traeger, bool eigenerZaehler) =>
        traeger > 0
            ? (eigenerZaehler ? MyResource.Resource.SIMERG_TXT_KUEHLTRAEGER_ZAEHLER
                : MyResource.Resource.SIMERG_TXT_KUEHLTRAEGER_ANTEILIG)
            : MyResource.Resource.SIMERG_TXT_KUEHLTRAEGER_PROJEKT;

    /// <summary>Eine Wertzeile: Text, Wert, Einheit in drei Spalten.</summary>
    private RenderFragment Wertzeile(string text, string wert, string einheit,
        bool betont = false, Zeilenstufe stufe = Zeilenstufe.Normal) =>
        __builder2 =>
        {
            // Writes a term cell and two description cells with no wrapper, so the fragment only
            // makes sense inside the dl that Werteblock opens. The emphasis and level choose the
            // CSS classes, and the last argument tells the class helper whether it is styling the
            // label or the value.
            __builder2.OpenElement(0, "dt");
            __builder2.AddAttribute(1, "class", Zeilenstufen.Klasse(betont, stufe, true));
            __builder2.AddContent(2, text);
            __builder2.CloseElement();
            __builder2.OpenElement(3, "dd");
            __builder2.AddAttribute(4, "class", Zeilenstufen.Klasse(betont, stufe, false));
            __builder2.AddContent(5, wert);
            __builder2.CloseElement();
            __builder2.OpenElement(6, "dd");
            __builder2.AddAttribute(7, "class", Zeilenstufen.Einheitsklasse(betont, stufe));
            __builder2.AddContent(8, einheit);
            __builder2.CloseElement();
        };

    /// <summary>Eine Kennzahl-Zeile einer Kachel mit frei wählbarem Wert.</summary>
    private static RenderFragment Kachelzeile(string text, string wert, string einheit) =>
        __builder2 =>
        {
            // Same three-cell shape as Wertzeile but without emphasis or levels: only the unit
            // cell carries a class. These rows fit the dl that Kennzahlblock opens.
            __builder2.OpenElement(0, "dt");
            __builder2.AddContent(1, text);
            __builder2.CloseElement();
            __builder2.OpenElement(2, "dd");
            __builder2.AddContent(3, wert);
            __builder2.CloseElement();
            __builder2.OpenElement(4, "dd");
            __builder2.AddAttribute(5, "class", "epos-simerg-einheit");
            __builder2.AddContent(6, einheit);
            __builder2.CloseElement();
        };

    /// <summary>Das Blatt hat keine eigenen Schalter.</summary>
    protected override IReadOnlyList<Anzeigeschalter> Blattschalter() => Array.Empty<Anzeigeschalter>();

    /// <summary>
    /// The outer div is always emitted with the page marker attribute, so the page keeps its
    /// container even when only the hint is shown.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-simerg-block epos-simerg-schema");
        __builder.AddAttribute(2, "data-blatt", "kaelteanlage");
        // Daten is read once into a local, so the null check and every fragment lambda below work
        // with the same result object, even if the parameter is replaced before a child component
        // renders its content.
        var r = Daten;
        if (r == null)
        {
            __builder.OpenElement(3, "p");
            __builder.AddAttribute(4, "class", "epos-simerg-hinweis");
            // A null or empty Grund falls back to the standard no-data text from the resources.
            __builder.AddContent(5, string.IsNullOrEmpty(Grund)
                ? MyResource.Resource.SIM_MSG_KEINE_DATEN_KAELTEANLAGE
                : Grund);
            __builder.CloseElement();
        }
        else
        {
            // The tile row gets the Kacheln list, which has all seven tiles here because Daten was
            // found non-null above.
            __builder.OpenComponent<Kennzahlkachelzeile>(6);
            __builder.AddComponentParameter(7, "Kacheln", Kacheln);
            __builder.AddComponentParameter(8, "Bezeichnung", MyResource.Resource.SIMERG_TAB_KAELTEANLAGE);
            __builder.CloseComponent();

            __builder.OpenComponent<Energiebilanzkarte>(9);
            __builder.AddComponentParameter(10, "Titel", MyResource.Resource.SIMERG_GRP_ENERGIEBILANZ);
            // The headline total uses the same formatter as the value rows, so a missing demand
            // shows as the dash inside the formatted sentence.
            __builder.AddComponentParameter(11, "Summe",
                string.Format(Kultur, MyResource.Resource.SIMERG_SUMME_KAELTEBEDARF, Zahl(r.KaeltebedarfMwh)));
            __builder.AddComponentParameter(12, "Merkschluessel", "Simulation.Kaelteanlage.Energiebilanz");
            __builder.AddComponentParameter(13, "Bilder", Bilanzbilder);
            // The value blocks are handed over as a fragment, so they are built only when the card
            // renders them, using the captured local r.
            __builder.AddComponentParameter(14, "Werte", (RenderFragment)(b => Energiewerte(b, r)));
            __builder.CloseComponent();

            // Each collapsible group below is added only when its list has entries. Each call
            // reserves four sequence numbers from its start, which is why the starts step by ten
            // and never overlap.
            if (r.Erzeuger.Count > 0)
                Klappgruppe(__builder, 20, MyResource.Resource.SIMUEB_KAELTE_SP_ANLAGE,
                    "Simulation.Kaelteanlage.Erzeuger", b => Erzeugertabelle(b, r));

            if (r.Lieferung.Count > 0)
                Klappgruppe(__builder, 30, MyResource.Resource.SIMERG_GRP_KAELTELIEFERUNG,
                    "Simulation.Kaelteanlage.Lieferung", b => Lieferungstabelle(b, r));

            // The part-load group lists only chillers that are not marked as coming before the
            // cooling sequence. The filtered list is built once and handed to the fragment, so the
            // check and the content use the same rows.
            var maschinen = r.Erzeuger.Where(z => z.Kaeltemaschine && !z.VorDerKaeltefolge).ToList();
            if (maschinen.Count > 0)
                Klappgruppe(__builder, 40, MyResource.Resource.SIM_KACHEL_KM_TEILLAST,
                    "Simulation.Kaelteanlage.Teillast", b => Teillast(b, maschinen));

            // The decentralized group depends on the separate cold data rather than on Daten. It
            // appears only when that object exists and reports decentralized cooling, and it is
            // copied into a local for the same reason as r.
            var kaelte = Kaelte;
            if (kaelte != null && kaelte.MitDezentral)
                Klappgruppe(__builder, 50, MyResource.Resource.SIMERG_GRP_KAELTE_DEZENTRAL,
                    "Simulation.Kaelteanlage.Dezentral", b => Dezentral(b, kaelte));

            if (r.Kuehlbetrieb.Count > 0)
                Klappgruppe(__builder, 60, MyResource.Resource.SIMERG_GRP_KUEHLBETRIEB_WP,
                    "Simulation.Kaelteanlage.Kuehlbetrieb", b => Kuehlbetrieb(b, r));

            if (r.Rueckkuehlung.Count > 0)
                Klappgruppe(__builder, 70, MyResource.Resource.SIMERG_GRP_RUECKKUEHLUNG,
                    "Simulation.Kaelteanlage.Rueckkuehlung", b => Rueckkuehlung(b, r));

            if (r.Speicher.Count > 0)
                Klappgruppe(__builder, 80, MyResource.Resource.SIMERG_GRP_KAELTESPEICHER,
                    "Simulation.Kaelteanlage.Kaeltespeicher", b => Kaeltespeicher(b, r));

            if (r.Kopplung.Count > 0)
                Klappgruppe(__builder, 90, MyResource.Resource.SIMERG_GRP_KOPPLUNG,
                    "Simulation.Kaelteanlage.Kopplung", b => Kopplung(b, r));

            if (r.Sorption.Count > 0)
                Klappgruppe(__builder, 100, MyResource.Resource.SIMERG_SEGMENT_SORPTION,
                    "Simulation.Kaelteanlage.Sorption", b => Sorption(b, r));
        }
        __builder.CloseElement();
    }

    /// <summary>Eine ausklappbare Gruppe mit Titel, Merkschlüssel und Inhalt.</summary>
    private static void Klappgruppe(RenderTreeBuilder b, int seq, string titel, string merkschluessel,
        RenderFragment inhalt)
    {
        // Uses four consecutive sequence numbers from seq, so callers must space their starts at
        // least four apart.
        b.OpenComponent<Blattklappgruppe>(seq);
        b.AddComponentParameter(seq + 1, "Titel", titel);
        b.AddComponentParameter(seq + 2, "Merkschluessel", merkschluessel);
        b.AddComponentParameter(seq + 3, "ChildContent", inhalt);
        b.CloseComponent();
    }

    /// <summary>Ein Werteblock der Energiebilanz mit Überschrift und Wertzeilen.</summary>
    private static void Werteblock(RenderTreeBuilder b, int seq, string titel, RenderFragment zeilen)
    {
        // Occupies sequence numbers seq to seq+7; Energiewerte starts its two blocks at 0 and 10
        // so the ranges stay apart.
        b.OpenElement(seq, "section");
        b.AddAttribute(seq + 1, "class", "epos-simerg-block");
        b.OpenElement(seq + 2, "h3");
        b.AddAttribute(seq + 3, "class", "epos-energiebilanz-blocktitel");
        b.AddContent(seq + 4, titel);
        b.CloseElement();
        b.OpenElement(seq + 5, "dl");
        b.AddAttribute(seq + 6, "class", "epos-simerg-werte");
        // The rows fragment is rendered inside the dl, which is why Wertzeile emits bare dt and dd
        // elements.
        b.AddContent(seq + 7, zeilen);
        b.CloseElement();
        b.CloseElement();
    }

    /// <summary>Ein Behälter für nebeneinanderstehende Kennzahlblöcke.</summary>
    private static void Spalten(RenderTreeBuilder b, string kachel, RenderFragment inhalt)
    {
        // Uses fixed sequence numbers 0 to 3, so within one fragment it must come before any
        // content numbered from 10 upward, as in Kaeltespeicher. The data-kachel value marks which
        // area the columns belong to.
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "epos-simerg-spalten");
        b.AddAttribute(2, "data-kachel", kachel);
        b.AddContent(3, inhalt);
        b.CloseElement();
    }

    /// <summary>Ein Kennzahlblock mit Gruppenkopf und Kachelzeilen; ohne Attributnamen ohne Datenattribut.</summary>
    private static void Kennzahlblock(RenderTreeBuilder b, string? attribut, string? wert, string titel,
        RenderFragment zeilen)
    {
        b.OpenElement(0, "section");
        b.AddAttribute(1, "class", "epos-simerg-block epos-simerg-kennzahlenzeile");
        // The attribute name comes from the caller: "data-anlage" for plants and "data-speicher"
        // for storages. Passing null skips the attribute entirely, as the single decentralized
        // block does.
        if (attribut != null)
            b.AddAttribute(2, attribut, wert);
        b.OpenComponent<Gruppenkopf>(3);
        b.AddComponentParameter(4, "Titel", titel);
        b.CloseComponent();
        b.OpenElement(5, "dl");
        b.AddAttribute(6, "class", "epos-simerg-werte");
        b.AddContent(7, zeilen);
        b.CloseElement();
        b.CloseElement();
    }

    /// <summary>Ein Spaltenkopf einer Tabelle; Zahlenspalten rechtsbündig.</summary>
    private static void Spaltenkopf(RenderTreeBuilder b, int seq, string text, bool zahl = false)
    {
        // Header cells always get column scope. The numeric class is added only when requested,
        // which leaves seq+2 unused otherwise, and callers step their starts by ten.
        b.OpenElement(seq, "th");
        b.AddAttribute(seq + 1, "scope", "col");
        if (zahl)
            b.AddAttribute(seq + 2, "class", "epos-simerg-zahl");
        b.AddContent(seq + 3, text);
        b.CloseElement();
    }

    /// <summary>Eine Tabellenzelle mit optionaler Klasse.</summary>
    private static void Zelle(RenderTreeBuilder b, int seq, string text, string? klasse = null)
    {
        // When no class is given, the class attribute is left out rather than set to an empty
        // value.
        b.OpenElement(seq, "td");
        if (klasse != null)
            b.AddAttribute(seq + 1, "class", klasse);
        b.AddContent(seq + 2, text);
        b.CloseElement();
    }

    /// <summary>Die Werte der Energiebilanz: Kälte und Strom.</summary>
    private void Energiewerte(RenderTreeBuilder b, KaelteanlageErgebnis r)
    {
        // The cooling block lists demand first, then one row per coverage post with any charging
        // rows beneath it, and ends with the coverage ratio.
        Werteblock(b, 0, MyResource.Resource.SIMERG_GRP_KAELTE, z =>
        {
            z.AddContent(0, Wertzeile(MyResource.Resource.SIMUEB_LBL_KAELTEBEDARF, Zahl(r.KaeltebedarfMwh), MWH));
            foreach (var p in r.DeckungJeErzeuger)
            {
                // The uncovered post is emphasized by matching its key "UNGEDECKT". The fixed
                // sequence numbers 1 and 2 repeat on each loop pass, which the renderer allows for
                // rows coming from the same source position.
                z.AddContent(1, Wertzeile(PostenName(p), Zahl(p.Mwh), MWH, p.Schluessel == "UNGEDECKT"));
                // Each source that loaded a post appears as an indented derivation row beneath it,
                // with the source name filled into the resource text.
                foreach (var g in p.GeladenVon)
                    z.AddContent(2, Wertzeile(
                        string.Format(Kultur, MyResource.Resource.SIMERG_TXT_GELADEN_VON, g.Bezeichner),
                        Zahl(g.Mwh), MWH, stufe: Zeilenstufe.Herleitung));
            }
            z.AddContent(3, Wertzeile(MyResource.Resource.SIMERG_KACHEL_KAELTEDECKUNG,
                Prozent(r.DeckungsgradProzent), "%"));
        });
        // The electricity block starts at sequence 10 because the cooling block uses 0 to 7.
        Werteblock(b, 10, MyResource.Resource.SIMERG_GRP_STROM, z =>
        {
            z.AddContent(0, Wertzeile(MyResource.Resource.SIMUEB_LBL_KAELTESTROM, Zahl(r.KaeltestromMwh), MWH));
            // The three consumption parts follow the total at derivation level, and the annual
            // efficiency then closes the block with an empty unit.
            z.AddContent(1, Wertzeile(MyResource.Resource.SIMERG_SEGMENT_VERDICHTERSTROM,
                Zahl(r.VerdichterstromMwh), MWH, stufe: Zeilenstufe.Herleitung));
            z.AddContent(2, Wertzeile(MyResource.Resource.SIMERG_SEGMENT_HILFSSTROM,
                Zahl(r.HilfsstromMwh), MWH, stufe: Zeilenstufe.Herleitung));
            z.AddContent(3, Wertzeile(MyResource.Resource.SIMERG_SEGMENT_TAKTSTROM,
                Zahl(r.TaktstromMwh), MWH, stufe: Zeilenstufe.Herleitung));
            z.AddContent(4, Wertzeile(MyResource.Resource.SIMUEB_LBL_JAZ_KAELTE, Eer(r.EerJahreswert), ""));
        });
    }

    /// <summary>Die Tabelle der Kälteerzeuger, bei Lieferzuordnung mit den versorgten Senken.</summary>
    private void Erzeugertabelle(RenderTreeBuilder b, KaelteanlageErgebnis r)
    {
        // The table carries an aria label and a data-tabelle marker, and one body row per
        // generator follows in the order of Erzeuger.
        b.OpenElement(0, "table");
        b.AddAttribute(1, "class", "epos-raster epos-simerg-tabelle");
        b.AddAttribute(2, "aria-label", MyResource.Resource.SIMUEB_KAELTE_SP_ANLAGE);
        b.AddAttribute(3, "data-tabelle", "kaelteerzeuger");
        b.OpenElement(4, "thead");
        b.OpenElement(5, "tr");
        Spaltenkopf(b, 10, MyResource.Resource.SIMUEB_KAELTE_SP_ANLAGE);
        Spaltenkopf(b, 20, MyResource.Resource.SIMERG_SPALTE_KAELTE_ART);
        Spaltenkopf(b, 30, MyResource.Resource.SIMERG_SPALTE_NENNKAELTELEISTUNG, true);
        // Unit suffixes are written into the header text, so the cells below carry bare numbers.
        Spaltenkopf(b, 40, MyResource.Resource.SIMERG_KACHEL_KAELTEERZEUGUNG + " [MWh/a]", true);
        Spaltenkopf(b, 50, MyResource.Resource.SIMERG_SPALTE_FREIE_KUEHLUNG, true);
        Spaltenkopf(b, 60, MyResource.Resource.SIMUEB_KAELTE_SP_STROM + " [MWh/a]", true);
        Spaltenkopf(b, 70, MyResource.Resource.SIMUEB_KAELTE_SP_EER, true);
        // Header and row cells for the supplied-sinks column share the same MitLieferzuordnung
        // condition; changing one without the other would shift every later column.
        if (r.MitLieferzuordnung)
            Spaltenkopf(b, 80, MyResource.Resource.SIMERG_SPALTE_VERSORGT);
        b.CloseElement();
        b.CloseElement();
        b.OpenElement(90, "tbody");
        foreach (var z in r.Erzeuger)
        {
            b.OpenElement(100, "tr");
            Zelle(b, 110, z.Bezeichner);
            // The kind column uses Art, which may append the coupling's cooling and heating
            // targets, so this cell is allowed to wrap.
            Zelle(b, 120, Art(z), "epos-simerg-umbruch");
            Zelle(b, 130, Zahl(z.NennleistungKw, 1), "epos-simerg-zahl");
            Zelle(b, 140, Zahl(z.KaelteMwh), "epos-simerg-zahl");
            Zelle(b, 150, Zahl(z.FreiMwh), "epos-simerg-zahl");
            Zelle(b, 160, Zahl(z.StromMwh), "epos-simerg-zahl");
            Zelle(b, 170, Eer(z.Eer), "epos-simerg-zahl");
            if (r.MitLieferzuordnung)
            {
                b.OpenElement(180, "td");
                b.AddAttribute(181, "class", "epos-simerg-umbruch");
                b.AddAttribute(182, "data-spalte", "versorgt");
                // Supplied sinks are joined with commas, so two sinks "A" and "B" give "A, B"; a
                // generator without any sinks shows the dash.
                b.AddContent(183, z.Versorgt.Count > 0 ? string.Join(", ", z.Versorgt) : STRICH);
                b.CloseElement();
            }
            b.CloseElement();
        }
        b.CloseElement();
        b.CloseElement();
        // The note about shared cooling appears only when there is no delivery assignment, no
        // coupling at all, and the run covers both room and process cooling.
        if (!r.MitLieferzuordnung && r.Kopplung.Count == 0 && r.RaumUndProzess)
        {
            b.OpenElement(190, "p");
            b.AddAttribute(191, "class", "epos-simerg-hinweis epos-simerg-kaelte-gemeinsam");
            b.AddContent(192, MyResource.Resource.SIMERG_TXT_KAELTE_GEMEINSAM);
            b.CloseElement();
        }
    }

    /// <summary>Die Tabelle der Kältelieferungen von den Quellen an die Senken.</summary>
    private static void Lieferungstabelle(RenderTreeBuilder b, KaelteanlageErgebnis r)
    {
        // Builds one row per delivery. The row attributes keep the source kind and the sink key,
        // while the visible cells show the names.
        b.OpenElement(0, "table");
        b.AddAttribute(1, "class", "epos-raster epos-simerg-tabelle");
        b.AddAttribute(2, "aria-label", MyResource.Resource.SIMERG_GRP_KAELTELIEFERUNG);
        b.AddAttribute(3, "data-tabelle", "kaeltelieferung");
        b.OpenElement(4, "thead");
        b.OpenElement(5, "tr");
        Spaltenkopf(b, 10, MyResource.Resource.SIMERG_SPALTE_QUELLE);
        Spaltenkopf(b, 20, MyResource.Resource.SIMERG_SPALTE_SENKE);
        Spaltenkopf(b, 30, MyResource.Resource.SIMUEB_KAELTE_SP_KAELTE + " [MWh/a]", true);
        Spaltenkopf(b, 40, MyResource.Resource.SIMERG_SPALTE_LIEFERSTUNDEN, true);
        b.CloseElement();
        b.CloseElement();
        b.OpenElement(50, "tbody");
        foreach (var l in r.Lieferung)
        {
            b.OpenElement(60, "tr");
            b.AddAttribute(61, "data-quellart", l.Quellart);
            b.AddAttribute(62, "data-senke", l.Senke);
            Zelle(b, 70, l.Quelle);
            Zelle(b, 80, l.SenkeName);
            Zelle(b, 90, Zahl(l.Mwh), "epos-simerg-zahl");
            // Delivery hours are an integer count shown without decimals.
            Zelle(b, 100, Ganz(l.Stunden), "epos-simerg-zahl");
            b.CloseElement();
        }
        b.CloseElement();
        b.CloseElement();
    }

    /// <summary>Die Teillast-Kennzahlen je Kältemaschine.</summary>
    private void Teillast(RenderTreeBuilder b, List<KaelteanlageErzeugerZeile> maschinen) =>
        Spalten(b, "km-teillast", s =>
        {
            // Gives each machine its own block. Its part-load tile is looked up by name in the
            // separate cold data; the lookup returns null when that data is absent or has no entry
            // for the machine, and the first match wins on duplicates.
            foreach (var m in maschinen)
            {
                var k = TeillastKachel(m.Bezeichner);
                // The tile's cycling electricity is preferred, and the row's own value is used
                // when the tile gives none.
                double taktstrom = k?.TaktstromKwh ?? m.TaktstromKwh;
                Kennzahlblock(s, "data-anlage", m.Bezeichner,
                    MyResource.Resource.SIM_KACHEL_KM_TEILLAST + " – " + m.Bezeichner, z =>
                    {
                        // The cycling-electricity line is shown whenever a tile exists, even at
                        // zero. Without a tile it appears only when the fallback value is
                        // positive, so no tile and 0 kWh leaves the line out.
                        if (k != null || taktstrom > 0d)
                            z.AddContent(0, Kachelzeile(MyResource.Resource.SIM_LBL_KM_TAKTSTROM,
                                Zahl(taktstrom), "kWh"));
                        // Starts and cycling hours are always shown, and they come from the row,
                        // not from the tile.
                        z.AddContent(1, Kachelzeile(MyResource.Resource.SIM_LBL_KM_STARTS, Ganz(m.Starts), ""));
                        z.AddContent(2, Kachelzeile(MyResource.Resource.SIMERG_LBL_KM_TAKTSTUNDEN,
                            Ganz(m.Taktstunden), "h/a"));
                        // Part-load hours come from the row and appear only when set. The
                        // remaining three figures exist only on the tile and are skipped when the
                        // tile or the value is missing.
                        if (m.Teillaststunden is int stunden)
                            z.AddContent(3, Kachelzeile(MyResource.Resource.SIMERG_LBL_KM_TEILLASTSTUNDEN,
                                Ganz(stunden), "h/a"));
                        if (k?.TeillastanteilProzent is double anteil)
                            z.AddContent(4, Kachelzeile(MyResource.Resource.SIM_LBL_KM_TEILLASTANTEIL,
                                Zahl(anteil, 1), "%"));
                        if (k?.Lastgrad is double lastgrad)
                            z.AddContent(5, Kachelzeile(MyResource.Resource.SIM_LBL_KM_LASTGRAD,
                                Zahl(lastgrad), ""));
                        if (k?.EerOhneHilfsstrom is double eer)
                            z.AddContent(6, Kachelzeile(MyResource.Resource.SIM_LBL_KM_JAZ_VERDICHTER,
                                Zahl(eer), ""));
                    });
            }
        });

    /// <summary>Die Kennzahlen der dezentralen Kälte.</summary>
    private static void Dezentral(RenderTreeBuilder b, KaelteDaten kaelte) =>
        Spalten(b, "kaelte-dezentral", s =>
            Kennzahlblock(s, null, null, MyResource.Resource.SIMERG_GRP_KAELTE_DEZENTRAL, z =>
            {
                // Renders a single block without a data attribute, because there is only one set
                // of decentralized figures rather than one per plant.
                z.AddContent(0, Kachelzeile(MyResource.Resource.SIMERG_LBL_KAELTE_DEZENTRAL,
                    Zahl(kaelte.DezentralMwh), MWH));
                z.AddContent(1, Kachelzeile(MyResource.Resource.SIMERG_LBL_STROM_DEZENTRAL,
                    Zahl(kaelte.DezentralStromMwh), MWH));
                z.AddContent(2, Kachelzeile(MyResource.Resource.SIMERG_LBL_EER_DEZENTRAL,
                    Zahl(kaelte.JahresEerDezentral), ""));
                z.AddContent(3, Kachelzeile(MyResource.Resource.SIMERG_LBL_NETZ_DEZENTRAL,
                    Zahl(kaelte.DezentralNetzbezugMwh), MWH));
            }));

    /// <summary>Die Kennzahlen je Wärmepumpe im Kühlbetrieb.</summary>
    private static void Kuehlbetrieb(RenderTreeBuilder b, KaelteanlageErgebnis r) =>
        Spalten(b, "wp-kuehlbetrieb", s =>
        {
            // Renders one block per heat pump in cooling mode, marked with data-anlage and titled
            // with the group name plus the plant name.
            foreach (var k in r.Kuehlbetrieb)
                Kennzahlblock(s, "data-anlage", k.Bezeichner,
                    MyResource.Resource.SIMERG_GRP_KUEHLBETRIEB_WP + " – " + k.Bezeichner, z =>
                    {
                        z.AddContent(0, Kachelzeile(MyResource.Resource.SIMUEB_KAELTE_SP_VORLAUF,
                            Ganz(k.Vorlauf), "°C"));
                        z.AddContent(1, Kachelzeile(MyResource.Resource.SIMERG_KACHEL_KAELTEERZEUGUNG,
                            Zahl(k.KaelteMwh), MWH));
                        // Free-cooling energy and its hours appear as a pair, and only when that
                        // energy is positive.
                        if (k.FreiMwh > 0d)
                        {
                            z.AddContent(2, Kachelzeile(MyResource.Resource.SIMERG_SEGMENT_FREIE_KUEHLUNG,
                                Zahl(k.FreiMwh), MWH));
                            z.AddContent(3, Kachelzeile(MyResource.Resource.SIMERG_LBL_STUNDEN_FREIE_KUEHLUNG,
                                Ganz(k.FreiStunden), "h/a"));
                        }
                        z.AddContent(4, Kachelzeile(MyResource.Resource.SIMUEB_LBL_KAELTESTROM,
                            Zahl(k.StromMwh), MWH));
                        z.AddContent(5, Kachelzeile(MyResource.Resource.SIMUEB_KAELTE_SP_EER, Eer(k.Eer), ""));
                        z.AddContent(6, Kachelzeile(MyResource.Resource.SIMERG_LBL_NETZBEZUG_KUEHLUNG,
                            Zahl(k.NetzbezugMwh), MWH));
                        // The coolant line shows one of three texts: with a positive coolant
                        // number it states either an own meter or a proportional share, and with
                        // zero or less it states that the project value applies.
                        z.AddContent(7, Kachelzeile(MyResource.Resource.SIMERG_LBL_KUEHLTRAEGER,
                            Kuehltraeger(k.Kuehltraeger, k.EigenerZaehler), ""));
                        // Starts and cycling hours appear together, only for units that started at
                        // least once.
                        if (k.Starts > 0)
                        {
                            z.AddContent(8, Kachelzeile(MyResource.Resource.SIM_LBL_KM_STARTS, Ganz(k.Starts), ""));
                            z.AddContent(9, Kachelzeile(MyResource.Resource.SIMERG_LBL_KM_TAKTSTUNDEN,
                                Ganz(k.Taktstunden), "h/a"));
                        }
                    });
        });

    /// <summary>Die Kennzahlen je Rückkühlwerk.</summary>
    private static void Rueckkuehlung(RenderTreeBuilder b, KaelteanlageErgebnis r) =>
        Spalten(b, "rueckkuehlung", s =>
        {
            // Every line of a recooler block is conditional, so a recooler whose values are all
            // zero or missing renders only its heading.
            foreach (var k in r.Rueckkuehlung)
                Kennzahlblock(s, "data-anlage", k.Bezeichner,
                    MyResource.Resource.SIMERG_GRP_RUECKKUEHLUNG + " – " + k.Bezeichner, z =>
                    {
                        if (k.VentilatorstromMwh > 0d)
                            z.AddContent(0, Kachelzeile(MyResource.Resource.SIMERG_LBL_RK_STROM,
                                Zahl(k.VentilatorstromMwh), MWH));
                        if (k.Stunden > 0)
                            z.AddContent(1, Kachelzeile(MyResource.Resource.SIMERG_LBL_RK_STUNDEN,
                                Ganz(k.Stunden), "h/a"));
                        // The mean temperature is shown whenever it is present, even at zero,
                        // unlike the energy and hour figures, which need a positive value.
                        if (k.TemperaturMittelC is double temperatur)
                            z.AddContent(2, Kachelzeile(MyResource.Resource.SIMERG_LBL_RK_TEMPERATUR,
                                Zahl(temperatur, 1), "°C"));
                        if (k.WasserM3 > 0d)
                            z.AddContent(3, Kachelzeile(MyResource.Resource.SIMERG_LBL_RK_WASSER,
                                Zahl(k.WasserM3, 1), "m³/a"));
                        if (k.StundenNass > 0)
                            z.AddContent(4, Kachelzeile(MyResource.Resource.SIMERG_LBL_RK_NASS,
                                Ganz(k.StundenNass), "h/a"));
                        if (k.StundenUeberlast > 0)
                            z.AddContent(5, Kachelzeile(MyResource.Resource.SIMERG_LBL_RK_UEBERLAST,
                                Ganz(k.StundenUeberlast), "h/a"));
                        // Partly free energy and its hours appear together, only when that energy
                        // is positive.
                        if (k.TeilFreiMwh > 0d)
                        {
                            z.AddContent(6, Kachelzeile(MyResource.Resource.SIMERG_LBL_RK_TEILFREI,
                                Zahl(k.TeilFreiMwh), MWH));
                            z.AddContent(7, Kachelzeile(MyResource.Resource.SIMERG_LBL_RK_TEILFREI_STUNDEN,
                                Ganz(k.TeilFreiStunden), "h/a"));
                        }
                        // The fully free energy (no compressor in that hour) and its hours appear
                        // together, only when that energy is positive.
                        if (k.GanzFreiMwh > 0d)
                        {
                            z.AddContent(8, Kachelzeile(MyResource.Resource.SIMERG_SEGMENT_FREIE_KUEHLUNG,
                                Zahl(k.GanzFreiMwh), MWH));
                            z.AddContent(9, Kachelzeile(MyResource.Resource.SIMERG_LBL_STUNDEN_FREIE_KUEHLUNG,
                                Ganz(k.GanzFreiStunden), "h/a"));
                        }
                    });
        });

    /// <summary>Die Kennzahlen je Kältespeicher und das Füllstandsbild.</summary>
    private void Kaeltespeicher(RenderTreeBuilder b, KaelteanlageErgebnis r)
    {
        // Not static, because the fill-level diagram below needs the instance delegate and the
        // color handlers. The storage blocks come first with sequence numbers 0 to 3, and the
        // diagram follows from 10.
        Spalten(b, "kaeltespeicher", s =>
        {
            foreach (var sp in r.Speicher)
                Kennzahlblock(s, "data-speicher", sp.Bezeichner,
                    MyResource.Resource.SIMERG_GRP_KAELTESPEICHER + " – " + sp.Bezeichner, z =>
                    {
                        z.AddContent(0, Kachelzeile(MyResource.Resource.SIMERG_LBL_KAPAZITAET,
                            Zahl(sp.KapazitaetKwh, 1), "kWh"));
                        z.AddContent(1, Kachelzeile(MyResource.Resource.SIMERG_KACHEL_LADUNG,
                            Zahl(sp.LadungMwh), MWH));
                        z.AddContent(2, Kachelzeile(MyResource.Resource.SIMERG_KACHEL_ENTLADUNG,
                            Zahl(sp.EntladungMwh), MWH));
                        z.AddContent(3, Kachelzeile(MyResource.Resource.SIMERG_KACHEL_VERLUSTE,
                            Zahl(sp.VerlusteMwh), MWH));
                        z.AddContent(4, Kachelzeile(MyResource.Resource.SIMERG_KACHEL_VOLLZYKLEN,
                            Zahl(sp.Vollzyklen, 1), "1/a"));
                        // Overflow energy is listed only when it is positive.
                        if (sp.KaelteueberlaufMwh > 0d)
                            z.AddContent(5, Kachelzeile(MyResource.Resource.SIMERG_LBL_KAELTEUEBERLAUF,
                                Zahl(sp.KaelteueberlaufMwh), MWH));
                        // Adds one line per loader, with its name filled into the resource text;
                        // the sequence number repeats for each loader.
                        foreach (var lader in sp.Lader)
                            z.AddContent(6, Kachelzeile(
                                string.Format(Kultur, MyResource.Resource.SIMERG_LBL_LADER, lader.Bezeichner),
                                Zahl(lader.Mwh), MWH));
                        // The separate coupling-charge line appears only when that value is
                        // positive and no loader already has the source kind "Kopplung", so a
                        // coupling charge is not listed twice.
                        if (sp.LadungKopplungMwh is double kopplung && kopplung > 0d
                            && !sp.Lader.Any(l => l.Quellart == "Kopplung"))
                            z.AddContent(7, Kachelzeile(MyResource.Resource.SIMERG_LBL_LADUNG_KOPPLUNG,
                                Zahl(kopplung), MWH));
                        // Hours with a charging request appear whenever the value is set,
                        // including zero.
                        if (sp.LadewunschStunden is int ladewunsch)
                            z.AddContent(8, Kachelzeile(MyResource.Resource.SIMERG_LBL_LADEWUNSCH_STUNDEN,
                                Ganz(ladewunsch), "h/a"));
                    });
        });
        // The fill-level diagram is rendered once for the whole group, after all storage blocks.
        b.OpenComponent<DiagrammSvg>(10);
        b.AddComponentParameter(11, "Modell", Bild("KAELTEANLAGE_SPEICHER"));
        b.AddComponentParameter(12, "Kennung", "simerg-kaelteanlage-speicher");
        b.AddComponentParameter(13, "Bezeichnung", MyResource.Resource.SIMERG_BILD_KAELTESPEICHER_FUELLSTAND);
        b.AddComponentParameter(14, "Einheit", "kWh");
        b.AddComponentParameter(15, "Palette", Farbpalette.Aktuell);
        // Color choice and color reset are wired to handlers with this component as the receiver,
        // so the diagram reports changes back here.
        b.AddComponentParameter(16, "FarbwahlErlaubt", Farbwahl);
        b.AddComponentParameter(17, "FarbeGewaehlt",
            EventCallback.Factory.Create<(Farbrolle, Farbe)>(this,
                new Func<(Farbrolle, Farbe), Task>(FarbeUebernehmen)));
        b.AddComponentParameter(18, "FarbeZurueckgesetzt",
            EventCallback.Factory.Create<Farbrolle>(this, new Func<Farbrolle, Task>(FarbeVerwerfen)));
        b.CloseComponent();
    }

    /// <summary>Die Kennzahlen je Kopplung von Kälte und Wärme.</summary>
    private static void Kopplung(RenderTreeBuilder b, KaelteanlageErgebnis r) =>
        Spalten(b, "kopplung", s =>
        {
            // Renders one block per coupling. The cooling and heating target lines appear only for
            // non-empty targets, while the energies, the combined performance figure and the
            // coupling hours are always listed.
            foreach (var k in r.Kopplung)
                Kennzahlblock(s, "data-anlage", k.Bezeichner,
                    MyResource.Resource.SIMERG_GRP_KOPPLUNG + " – " + k.Bezeichner, z =>
                    {
                        if (k.Kaelteziel.Length > 0)
                            z.AddContent(0, Kachelzeile(MyResource.Resource.KMK_KWN_KAELTEZIEL, k.Kaelteziel, ""));
                        if (k.Waermeziel.Length > 0)
                            z.AddContent(1, Kachelzeile(MyResource.Resource.KMK_KWN_WAERMEZIEL, k.Waermeziel, ""));
                        z.AddContent(2, Kachelzeile(MyResource.Resource.SIMERG_LBL_KOPPLUNG_KAELTE,
                            Zahl(k.KaelteMwh), MWH));
                        z.AddContent(3, Kachelzeile(MyResource.Resource.SIMERG_LBL_KOPPLUNG_WAERME,
                            Zahl(k.WaermeMwh), MWH));
                        z.AddContent(4, Kachelzeile(MyResource.Resource.SIMERG_LBL_KOPPLUNG_STROM,
                            Zahl(k.StromMwh), MWH));
                        if (k.UeberschussWaermeMwh > 0d)
                            z.AddContent(5, Kachelzeile(MyResource.Resource.SIMERG_LBL_UEBERSCHUSS_WAERME,
                                Zahl(k.UeberschussWaermeMwh), MWH));
                        if (k.UeberschussKaelteMwh > 0d)
                            z.AddContent(6, Kachelzeile(MyResource.Resource.SIMERG_LBL_UEBERSCHUSS_KAELTE,
                                Zahl(k.UeberschussKaelteMwh), MWH));
                        // Storage contributions appear only when present and positive, and each
                        // one names its target buffer or cold storage in the label.
                        if (k.SpeicherWaermeMwh is double speicherWaerme && speicherWaerme > 0d)
                            z.AddContent(7, Kachelzeile(
                                string.Format(Kultur, MyResource.Resource.SIMERG_LBL_KOPPLUNG_SPEICHER_WAERME, k.Zielpuffer),
                                Zahl(speicherWaerme), MWH));
                        if (k.SpeicherKaelteMwh is double speicherKaelte && speicherKaelte > 0d)
                            z.AddContent(8, Kachelzeile(
                                string.Format(Kultur, MyResource.Resource.SIMERG_LBL_KOPPLUNG_SPEICHER_KAELTE, k.Zielkaeltespeicher),
                                Zahl(speicherKaelte), MWH));
                        z.AddContent(9, Kachelzeile(MyResource.Resource.SIMERG_LBL_GESAMTLEISTUNGSZAHL,
                            Eer(k.Gesamtleistungszahl), ""));
                        z.AddContent(10, Kachelzeile(MyResource.Resource.SIMERG_LBL_KOPPLUNGSSTUNDEN,
                            Ganz(k.Kopplungsstunden), "h/a"));
                    });
        });

    /// <summary>Die Kennzahlen je Sorptionskältemaschine.</summary>
    private static void Sorption(RenderTreeBuilder b, KaelteanlageErgebnis r) =>
        Spalten(b, "sorption", s =>
        {
            // Renders one block per sorption chiller: integration mode first, then cooling and
            // drive energies, optional shortfall and loss, per-source lines, and fixed closing
            // figures.
            foreach (var k in r.Sorption)
                Kennzahlblock(s, "data-anlage", k.Bezeichner,
                    MyResource.Resource.SIMERG_SEGMENT_SORPTION + " – " + k.Bezeichner, z =>
                    {
                        // The integration text is chosen by the coupled flag: coupled or external.
                        z.AddContent(0, Kachelzeile(MyResource.Resource.SIMERG_LBL_SORPTION_EINBINDUNG,
                            k.Gekoppelt ? MyResource.Resource.SIMERG_TXT_SORPTION_GEKOPPELT
                                : MyResource.Resource.SIMERG_TXT_SORPTION_EXTERN, ""));
                        z.AddContent(1, Kachelzeile(MyResource.Resource.SIMERG_LBL_SORPTION_KAELTE,
                            Zahl(k.KaelteMwh), MWH));
                        z.AddContent(2, Kachelzeile(MyResource.Resource.SIMERG_LBL_SORPTION_ANTRIEB,
                            Zahl(k.AntriebMwh), MWH));
                        z.AddContent(3, Kachelzeile(MyResource.Resource.SIMERG_LBL_SORPTION_ANTRIEB_PLAN,
                            Zahl(k.AntriebPlanMwh), MWH));
                        // Shortfall and loss are each shown only when positive, unlike planned and
                        // actual drive energy, which always appear.
                        if (k.AntriebFehlMwh > 0d)
                            z.AddContent(4, Kachelzeile(MyResource.Resource.SIMERG_LBL_SORPTION_ANTRIEB_FEHL,
                                Zahl(k.AntriebFehlMwh), MWH));
                        if (k.AntriebVerlustMwh > 0d)
                            z.AddContent(5, Kachelzeile(MyResource.Resource.SIMERG_LBL_SORPTION_ANTRIEB_VERLUST,
                                Zahl(k.AntriebVerlustMwh), MWH));
                        // Each drive source gets its energy line and, when a mean supply
                        // temperature is known, a temperature line right after it; sequence
                        // numbers 6 and 7 repeat for each source.
                        foreach (var q in k.Quellen)
                        {
                            z.AddContent(6, Kachelzeile(
                                string.Format(Kultur, MyResource.Resource.SIMERG_LBL_SORPTION_QUELLE, q.Bezeichner),
                                Zahl(q.Mwh), MWH));
                            if (q.VorlaufMittelC is double vorlauf)
                                z.AddContent(7, Kachelzeile(
                                    string.Format(Kultur, MyResource.Resource.SIMERG_LBL_SORPTION_QUELLE_VORLAUF, q.Bezeichner),
                                    Zahl(vorlauf, 1), "°C"));
                        }
                        z.AddContent(8, Kachelzeile(MyResource.Resource.SIMERG_SEGMENT_HILFSSTROM,
                            Zahl(k.HilfsstromMwh), MWH));
                        z.AddContent(9, Kachelzeile(MyResource.Resource.SIMERG_LBL_SORPTION_RUECKKUEHLUNG,
                            Zahl(k.RueckkuehlungMwh), MWH));
                        // The heat ratio uses the two-decimal efficiency format.
                        z.AddContent(10, Kachelzeile(MyResource.Resource.SIMERG_LBL_SORPTION_WAERMEVERHAELTNIS,
                            Eer(k.Waermeverhaeltnis), ""));
                        z.AddContent(11, Kachelzeile(MyResource.Resource.SIMERG_LBL_SORPTION_STUNDEN,
                            Ganz(k.Stunden), "h/a"));
                        z.AddContent(12, Kachelzeile(MyResource.Resource.SIM_LBL_KM_STARTS, Ganz(k.Starts), ""));
                        // The three limit-hour lines always appear, even at zero.
                        z.AddContent(13, Kachelzeile(MyResource.Resource.SIMERG_LBL_SORPTION_GRENZ_ANTRIEB,
                            Ganz(k.GrenzstundenAntrieb), "h/a"));
                        z.AddContent(14, Kachelzeile(MyResource.Resource.SIMERG_LBL_SORPTION_GRENZ_KUEHLWASSER,
                            Ganz(k.GrenzstundenKuehlwasser), "h/a"));
                        z.AddContent(15, Kachelzeile(MyResource.Resource.SIMERG_LBL_SORPTION_GRENZ_KALTWASSER,
                            Ganz(k.GrenzstundenKaltwasser), "h/a"));
                    });
        });
}
