/*
 * Renders the cooling tab's chart block, which shows either how the cooling demand is covered or
 * how much electricity the cooling production draws, as year curves or month bars. OnInitialized
 * loads the view, sort flag, deselected coverage keys, deselected purchase series and bands from
 * the KAELTEGANG entry of Ganglinienregister. Every setter then calls Merken to write the whole
 * state back. BuildRenderTree picks the model: year coverage goes straight to Modell with a
 * KAELTEGANG request, and every other view goes through Bildangebot, whose Wahl callback builds
 * the KAELTEGANG_MONATE requests. The toolbar, the multiselect and Blattschalter all change the
 * same fields through the same setters, so the on-screen switches and the sheet options stay in
 * step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;
using Zeichenmodelle = WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Simulation
{
    /// <summary>
    /// Reiter mit dem Jahres- und Monatsgang der Kältebedarfsdeckung und des Energiebezugs der
    /// Kälteerzeugung. Steht hier, bis die Ergebnisseite im Bau ist (er braucht ihren
    /// <see cref="Bildauftrag"/>); danach gehört er neben <see cref="WaermegangReiter"/>.
    /// </summary>
    public class KaeltegangReiter : Ergebnisblattwirt
    {
        /// <summary>
        /// Turns a picture request into a drawing model; when it is null, ModellGang and the
        /// non-year branches of Wahl return null and the chart receives no model.
        /// </summary>
        [Parameter] public Func<Bildauftrag, Zeichenmodelle.Zeichenmodell?>? Modell { get; set; }

        /// <summary>Die Posten des Energiebezugs der Kälteerzeugung, in Rechnungsfolge.</summary>
        [Parameter] public IReadOnlyList<string> Bezugsposten { get; set; } = Array.Empty<string>();

        /// <summary>Die Schlüssel der Deckungsposten, wie sie das Bild als Reihen führt.</summary>
        [Parameter] public IReadOnlyList<string> Deckungsposten { get; set; } = Array.Empty<string>();

        /// <summary>Die Namen der Deckungsposten, je Platz wie <see cref="Deckungsposten"/>.</summary>
        [Parameter] public IReadOnlyList<string> Deckungsnamen { get; set; } = Array.Empty<string>();

        /// <summary>
        /// True shows the year curves in kW, false the month bars in MWh; the default holds only
        /// until OnInitialized reads the stored state.
        /// </summary>
        private bool _jahr = true;
        /// <summary>
        /// Keeps the chosen display even when there are no purchase posts; readers go through Bezug
        /// and Anzeige, which fall back to DECKUNG in that case.
        /// </summary>
        private string _anzeige = "DECKUNG";
        /// <summary>
        /// In the picture requests and the toolbar this counts only together with the year view, so
        /// a stored true survives a switch to months and takes effect again back in the year view.
        /// </summary>
        private bool _sortiert;
        /// <summary>
        /// The stored state this tab reads in OnInitialized and writes back in Merken.
        /// </summary>
        private Ganglinienstand _stand = new();
        /// <summary>
        /// Created without stored state here and replaced in OnInitialized by one built from
        /// _stand; the same instance is handed to every Bandschalter and to the chart, so they all
        /// toggle the same bands.
        /// </summary>
        private Bandwahl _baender = new Bandwahl(null);
        /// <summary>Die abgewählten Deckungsposten, nach Schlüssel.</summary>
        private HashSet<string> _deckungAus = new();
        /// <summary>Die am Bezug ausgeschalteten Reihen.</summary>
        private HashSet<string> _bezugAus = new();

        public bool Jahr => _jahr;

        public bool Sortiert => _sortiert;

        /// <summary>›DECKUNG‹ oder ›BEZUG‹.</summary>
        public string Anzeige => Bezug ? "BEZUG" : "DECKUNG";

        /// <summary>
        /// The purchase display exists only with at least one purchase post; this gates the second
        /// entry of Groessen, the size switch in the toolbar and the size options in Blattschalter,
        /// so Groessen[1] is only read when it exists.
        /// </summary>
        private bool MitBezug => Bezugsposten.Count > 0;

        /// <summary>Ohne Bezugsposten fällt eine gemerkte Bezugsansicht auf die Deckung zurück.</summary>
        private bool Bezug => MitBezug && _anzeige == "BEZUG";

        /// <summary>Die gewählten Deckungsposten in ihrer Folge.</summary>
        public IReadOnlyList<string> GewaehlteDeckungsposten =>
            Deckungsposten.Where(p => !_deckungAus.Contains(p)).ToList();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-simerg-block");
            builder.AddAttribute(2, "data-ansicht", _jahr ? "jahr" : "monat");
            // Uses Anzeige rather than _anzeige, so without purchase posts the attribute reads
            // DECKUNG even if BEZUG is stored.
            builder.AddAttribute(3, "data-groesse", Anzeige);
            // As in the heat curve tab: the year coverage is requested directly, every other view
            // through the picture offer; the bands see the model before the switches are drawn.
            Zeichenmodelle.Zeichenmodell? modell = _jahr && !Bezug ? ModellGang : ModellAnsicht;
            _baender.Bild(modell);

            // Only the coverage view gets the demand band switch and the post multiselect; the
            // purchase view offers its series switches in the chart's bar row instead.
            if (!Bezug)
            {
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "epos-simerg-schalter");
                builder.OpenComponent<Bandschalter>(6);
                builder.AddComponentParameter(7, "Wahl", _baender);
                builder.AddComponentParameter(8, "Linie", MyResource.Resource.CHART_LEGENDE_KAELTEBEDARF);
                builder.AddComponentParameter(9, "Geaendert", EventCallback.Factory.Create(this, BandGeaendert));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenComponent<Mehrfachauswahl>(10);
                builder.AddComponentParameter(11, "Bezeichnung", MyResource.Resource.SIMERG_LBL_ERZEUGERAUSWAHL);
                builder.AddComponentParameter(12, "Waagerecht", true);
                builder.AddComponentParameter(13, "Eintraege", Eintraege);
                // Places a band switch behind each entry of the multiselect, named after that
                // entry's text.
                builder.AddComponentParameter(14, "Nachsatz", (RenderFragment<int>)Bandnachsatz);
                builder.AddComponentParameter(15, "Gewaehlt", GewaehltePlaetze);
                builder.AddComponentParameter(16, "GewaehltChanged",
                    EventCallback.Factory.Create<IReadOnlyList<int>>(this, DeckungWaehlen));
                builder.CloseComponent();
            }

            builder.OpenComponent<DiagrammSvg>(17);
            builder.AddComponentParameter(18, "Modell", modell);
            builder.AddComponentParameter(19, "Kennung", "simerg-kaeltegang");
            builder.AddComponentParameter(20, "Bezeichnung", MyResource.Resource.CHART_TITEL_KAELTEPRODUKTION_JAHRESGANGLINIE);
            // The year curves are power in kW, the month bars energy totals in MWh.
            builder.AddComponentParameter(21, "Einheit", _jahr ? "kW" : "MWh");
            builder.AddComponentParameter(22, "Leistenwahl", Leiste);
            // Purchase series switches appear only in the year purchase view; month purchase bars
            // are requested without a series selection in Wahl.
            builder.AddComponentParameter(23, "Leistenzeile", Bezug && _jahr ? Bezugsreihen : null);
            builder.AddComponentParameter(24, "Palette", Farbpalette.Aktuell);
            builder.AddComponentParameter(25, "BaenderAus", _baender.Aus);
            builder.AddComponentParameter(26, "BandGeschaltet", EventCallback.Factory.Create<(string, bool)>(this, BandAmBild));
            builder.AddComponentParameter(27, "FarbwahlErlaubt", Farbwahl);
            builder.AddComponentParameter(28, "FarbeGewaehlt", EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, FarbeUebernehmen));
            builder.AddComponentParameter(29, "FarbeZurueckgesetzt", EventCallback.Factory.Create<Farbrolle>(this, FarbeVerwerfen));
            // Keying on display and view makes Blazor create a new DiagrammSvg whenever either
            // changes, instead of reusing the one from the previous view.
            builder.SetKey(Anzeige + (_jahr ? "|jahr" : "|monat"));
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// The two sets are copied into new HashSets, so toggling here changes the stored lists
        /// only through Merken.
        /// </summary>
        protected override void OnInitialized()
        {
            _stand = Ganglinienregister.Stand(Ganglinienregister.KAELTEGANG);
            _jahr = _stand.Jahr;
            _anzeige = _stand.Anzeige;
            _sortiert = _stand.Sortiert;
            _deckungAus = new HashSet<string>(_stand.DeckungAus);
            _bezugAus = new HashSet<string>(_stand.BezugAus);
            _baender = new Bandwahl(_stand);
            base.OnInitialized();
        }

        /// <summary>
        /// Called after every change of view, display, sort flag or selection, and writes all parts
        /// of the state each time, not just the one that changed.
        /// </summary>
        private void Merken()
        {
            _stand.Merken(-1, _sortiert, true, GewaehlteDeckungsposten);
            _stand.AngebotMerken(Deckungsposten);
            _stand.AnsichtMerken(_jahr, _anzeige);
            _stand.DeckungMerken(_deckungAus);
            _stand.BezugMerken(_bezugAus);
        }

        /// <summary>Die Deckungsposten als Einträge der Auswahl: Platz und Name (ohne Namen der Schlüssel).</summary>
        private IReadOnlyList<(int Platz, string Text)> Eintraege
        {
            // Falls back to the key when the name list is shorter or the name is empty; e.g. posts
            // [A, B] with names [Freie Kühlung] give (0, Freie Kühlung) and (1, B).
            get
            {
                var liste = new List<(int, string)>(Deckungsposten.Count);
                for (int i = 0; i < Deckungsposten.Count; i++)
                    liste.Add((i, i < Deckungsnamen.Count && !string.IsNullOrEmpty(Deckungsnamen[i])
                        ? Deckungsnamen[i] : Deckungsposten[i]));
                return liste;
            }
        }

        /// <summary>
        /// Positions of the posts still selected; e.g. posts A, B, C with B deselected give [0, 2].
        /// </summary>
        private IReadOnlyList<int> GewaehltePlaetze =>
            Enumerable.Range(0, Deckungsposten.Count).Where(i => !_deckungAus.Contains(Deckungsposten[i])).ToList();

        /// <summary>Abgewählt sind die Posten, deren Platz die neue Wahl nicht enthält.</summary>
        private void DeckungWaehlen(IReadOnlyList<int> wahl)
        {
            // Rebuilds the set from scratch: wahl [0, 2] over A, B, C gives {B}. Keys that were
            // deselected earlier but are no longer in Deckungsposten are dropped.
            _deckungAus = new HashSet<string>(Enumerable.Range(0, Deckungsposten.Count)
                .Where(i => !wahl.Contains(i)).Select(i => Deckungsposten[i]));
            Merken();
        }

        /// <summary>
        /// Per-key toggle used by the sheet options; adding or removing a key twice leaves the set
        /// unchanged.
        /// </summary>
        private void DeckungSetzen(string schluessel, bool an)
        {
            if (an) _deckungAus.Remove(schluessel); else _deckungAus.Add(schluessel);
            Merken();
        }

        /// <summary>
        /// Die Reihen des Deckungsbilds: die gewählten Posten und die Bedarfslinie
        /// (<see cref="Simulationsbilder.REIHE_SUMME"/>, wie sie das Kältejahresbild liest).
        /// </summary>
        private IReadOnlyList<string> Reihen()
        {
            // The demand line is appended after the selected posts, so it stays in the request
            // even when every post is deselected.
            return new List<string>(GewaehlteDeckungsposten) { Simulationsbilder.REIHE_SUMME };
        }

        /// <summary>
        /// The direct year-coverage request with the current sort flag; it returns null when no
        /// Modell is set.
        /// </summary>
        private Zeichenmodelle.Zeichenmodell? ModellGang =>
            Modell?.Invoke(new Bildauftrag("KAELTEGANG", _sortiert, -1, Reihen(), 0, false, ""));

        /// <summary>
        /// Rebuilt on every read, so it always offers the current Groessen and routes the chosen
        /// view back into Wahl.
        /// </summary>
        private Bilanzbild Bildangebot => Bilanzbild.Mit(
            "simerg-kaeltegang", "KAELTEGANG_MONATE", null, MyResource.Resource.SIM_NAV_KAELTEPRODUKTION_CHART,
            false, null, Groessen, Wahl, default);

        private IReadOnlyList<Bildgroesse> Groessen
        {
            get
            {
                var liste = new List<Bildgroesse>
                {
                    new("DECKUNG", MyResource.Resource.SIMERG_GROESSE_KAELTEBEDARFSDECKUNG, Array.Empty<Bildreihe>(),
                        "", Vorlagenfeldstufe.Aehnlich, "")
                };
                // The list therefore holds one entry without purchase posts and two with them.
                if (MitBezug)
                    liste.Add(new Bildgroesse("BEZUG", MyResource.Resource.SIMERG_GROESSE_ENERGIEBEZUG_STROM,
                        Array.Empty<Bildreihe>(), "", Vorlagenfeldstufe.Aehnlich, ""));
                return liste;
            }
        }

        /// <summary>
        /// Three cases: year coverage reuses ModellGang; purchase asks for KAELTEGANG_MONATE,
        /// sorted and limited to the selected series only in the year view (a month Bildwahl gives
        /// sort false and no series); month coverage asks for it unsorted with the coverage series.
        /// </summary>
        private Zeichenmodelle.Zeichenmodell? Wahl(Bildwahl w)
        {
            if (w.Jahr && w.Groesse != "BEZUG") return ModellGang;
            return Modell?.Invoke(w.Groesse == "BEZUG"
                ? new Bildauftrag("KAELTEGANG_MONATE", w.Jahr && w.Sortiert, -1, w.Jahr ? GewaehlteBezugsreihen : null, 0, w.Jahr, "BEZUG")
                : new Bildauftrag("KAELTEGANG_MONATE", false, -1, Reihen(), 0, false, "DECKUNG"));
        }

        /// <summary>
        /// Passes the effective display and sorts only in the year view, as the toolbar shows it.
        /// </summary>
        private Zeichenmodelle.Zeichenmodell? ModellAnsicht =>
            Bildangebot.Wahlmodell(new Bildwahl(Anzeige, _jahr, _jahr && _sortiert, null));

        /// <summary>
        /// Only the view changes; sort flag and selections stay as stored.
        /// </summary>
        private void AnsichtSetzen(bool jahr)
        {
            _jahr = jahr;
            Merken();
        }

        /// <summary>
        /// Stores the wish even though Bezug honours it only while purchase posts exist.
        /// </summary>
        private void AnzeigeSetzen(bool bezug)
        {
            _anzeige = bezug ? "BEZUG" : "DECKUNG";
            Merken();
        }

        /// <summary>Die Posten des Bezugs (Schlüssel nach Platz), ab zwei Posten mit ihrer Summe.</summary>
        private IReadOnlyList<(string Schluessel, string Bezeichnung)> Bezugsreihenwahl
        {
            // Keys are REIHE_POSTEN plus the position, e.g. three posts give suffixes 0, 1 and 2
            // plus a SUMME entry. A single post gets no sum entry, and no posts give an empty
            // list.
            get
            {
                var liste = new List<(string, string)>();
                for (int i = 0; i < Bezugsposten.Count; i++)
                    liste.Add((Simulationsbilder.REIHE_POSTEN + i, Bezugsposten[i]));
                if (Bezugsposten.Count >= 2)
                    liste.Add(("SUMME", MyResource.Resource.SIMERG_REIHE_STROMBEZUG_GESAMT));
                return liste;
            }
        }

        /// <summary>
        /// Keeps the order of Bezugsreihenwahl, with the sum last when present.
        /// </summary>
        public IReadOnlyList<string> GewaehlteBezugsreihen =>
            Bezugsreihenwahl.Select(r => r.Schluessel).Where(s => !_bezugAus.Contains(s)).ToList();

        private void BezugsreiheSetzen(string schluessel, bool an)
        {
            if (an) _bezugAus.Remove(schluessel); else _bezugAus.Add(schluessel);
            Merken();
        }

        public Bandwahl Baender => _baender;

        /// <summary>
        /// Carries band toggles made on the chart back into the shared Bandwahl, so the switches
        /// above the chart show the same state on the next render.
        /// </summary>
        private void BandAmBild((string Band, bool An) wahl) => _baender.Setzen(wahl.Band, wahl.An);

        /// <summary>Der Zustand liegt in der <see cref="Bandwahl"/>; der Rückruf zeichnet neu.</summary>
        private void BandGeaendert()
        {
        }

        /// <summary>
        /// A position outside the entries yields an empty line name instead of an index error.
        /// </summary>
        private RenderFragment Bandnachsatz(int platz) => builder =>
        {
            var eintraege = Eintraege;
            builder.OpenComponent<Bandschalter>(0);
            builder.AddComponentParameter(1, "Wahl", _baender);
            builder.AddComponentParameter(2, "Linie", platz >= 0 && platz < eintraege.Count ? eintraege[platz].Text : "");
            builder.AddComponentParameter(3, "Geaendert", EventCallback.Factory.Create(this, BandGeaendert));
            builder.CloseComponent();
        };

        /// <summary>
        /// Null without series, so the chart gets no row; otherwise one switch and one band switch
        /// per series.
        /// </summary>
        private RenderFragment? Bezugsreihen => Bezugsreihenwahl.Count == 0 ? null : builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-diagramm-reihen");
            builder.AddAttribute(2, "role", "group");
            builder.AddAttribute(3, "aria-label", MyResource.Resource.DIAGRAMM_LBL_REIHEN);
            builder.AddAttribute(4, "data-groesse", "BEZUG");
            builder.OpenElement(5, "span");
            builder.AddAttribute(6, "class", "epos-diagramm-reihen-titel");
            builder.AddContent(7, MyResource.Resource.DIAGRAMM_LBL_REIHEN);
            builder.CloseElement();
            foreach (var (schluessel, bezeichnung) in Bezugsreihenwahl)
            {
                builder.OpenElement(8, "span");
                builder.AddAttribute(9, "class", "epos-diagramm-reihe");
                builder.AddAttribute(10, "data-reihe", schluessel);
                // Keying each series span by its key keeps a switch bound to its series when the
                // list changes between renders.
                builder.SetKey(schluessel);
                builder.OpenComponent<EPOS.UI.Standards.Schalter>(11);
                builder.AddComponentParameter(12, "Bezeichnung", bezeichnung);
                builder.AddComponentParameter(13, "Wert", !_bezugAus.Contains(schluessel));
                builder.AddComponentParameter(14, "WertChanged",
                    EventCallback.Factory.Create<bool>(this, (bool w) => BezugsreiheSetzen(schluessel, w)));
                builder.CloseComponent();
                builder.CloseElement();
                builder.OpenComponent<Bandschalter>(15);
                builder.AddComponentParameter(16, "Wahl", _baender);
                builder.AddComponentParameter(17, "Linie", bezeichnung);
                builder.AddComponentParameter(18, "Geaendert", EventCallback.Factory.Create(this, BandGeaendert));
                builder.CloseComponent();
            }
            builder.CloseElement();
        };

        /// <summary>Die Leiste am Diagramm: Monat/Jahr, Sortierung und, mit Bezug, die Bildgröße.</summary>
        private RenderFragment Leiste => builder =>
        {
            builder.OpenComponent<Leistenschalter>(0);
            builder.AddComponentParameter(1, "Hinweis", MyResource.Resource.DIAGRAMM_TIP_ANSICHT);
            builder.AddComponentParameter(2, "Merkmal", "data-ansicht");
            builder.AddComponentParameter(3, "ErsterWert", "monat");
            builder.AddComponentParameter(4, "ZweiterWert", "jahr");
            builder.AddComponentParameter(5, "ErsterText", MyResource.Resource.DIAGRAMM_BTN_MONAT);
            builder.AddComponentParameter(6, "ZweiterText", MyResource.Resource.DIAGRAMM_BTN_JAHR);
            // 1 selects the second value, jahr, matching ZweiterWert above.
            builder.AddComponentParameter(7, "Gewaehlt", _jahr ? 1 : 0);
            builder.AddComponentParameter(8, "GewaehltGeaendert",
                EventCallback.Factory.Create<int>(this, (int i) => AnsichtSetzen(i == 1)));
            builder.CloseComponent();

            builder.OpenElement(9, "span");
            builder.AddAttribute(10, "class", "epos-diagramm-sortiert");
            builder.AddAttribute(11, "data-sortiert", _jahr && _sortiert ? "1" : "0");
            // In the month view the sort switch is shown off, greyed out and given a reason, but
            // _sortiert itself is not cleared.
            builder.AddAttribute(12, "data-gesperrt", _jahr ? null : "1");
            builder.AddAttribute(13, "title", _jahr ? MyResource.Resource.DIAGRAMM_TIP_SORTIERT_JAHR : null);
            builder.OpenComponent<EPOS.UI.Standards.Schalter>(14);
            builder.AddComponentParameter(15, "Bezeichnung", MyResource.Resource.SIM_CHK_SORTIERT);
            builder.AddComponentParameter(16, "Wert", _jahr && _sortiert);
            builder.AddComponentParameter(17, "Aktiv", _jahr);
            builder.AddComponentParameter(18, "Grund", _jahr ? null : MyResource.Resource.DIAGRAMM_GRUND_SORTIERT_MONAT);
            builder.AddComponentParameter(19, "WertChanged",
                EventCallback.Factory.Create<bool>(this, (bool w) => { _sortiert = w; Merken(); }));
            builder.CloseComponent();
            builder.CloseElement();

            // The indexes into Groessen below are valid only because this block runs with purchase
            // posts, when the list has two entries.
            if (MitBezug)
            {
                builder.OpenComponent<Leistenschalter>(20);
                builder.AddComponentParameter(21, "Hinweis", MyResource.Resource.DIAGRAMM_TIP_GROESSE);
                builder.AddComponentParameter(22, "Merkmal", "data-groesse");
                builder.AddComponentParameter(23, "ErsterWert", "DECKUNG");
                builder.AddComponentParameter(24, "ZweiterWert", "BEZUG");
                builder.AddComponentParameter(25, "ErsterText", Groessen[0].Name);
                builder.AddComponentParameter(26, "ZweiterText", Groessen[1].Name);
                builder.AddComponentParameter(27, "Gewaehlt", Bezug ? 1 : 0);
                builder.AddComponentParameter(28, "GewaehltGeaendert",
                    EventCallback.Factory.Create<int>(this, (int i) => AnzeigeSetzen(i == 1)));
                builder.CloseComponent();
            }
        };

        /// <summary>
        /// Die Schalter des Blatts: Ansicht, Bildgröße, Sortierung, je Deckungsposten und je
        /// Bezugsreihe ein Schalter und die Bänder.
        /// </summary>
        protected override IReadOnlyList<Anzeigeschalter> Blattschalter()
        {
            // Month and year come first as mutually exclusive options, each tied to the current
            // _jahr.
            var liste = new List<Anzeigeschalter>
            {
                Wahloption(MyResource.Resource.DIAGRAMM_BTN_MONAT, () => !_jahr, () => AnsichtSetzen(false)),
                Wahloption(MyResource.Resource.DIAGRAMM_BTN_JAHR, () => _jahr, () => AnsichtSetzen(true)),
            };
            if (MitBezug)
            {
                liste.Add(Wahloption(Groessen[0].Name, () => !Bezug, () => AnzeigeSetzen(false)));
                liste.Add(Wahloption(Groessen[1].Name, () => Bezug, () => AnzeigeSetzen(true)));
            }
            // This option reads and writes _sortiert directly, without the year-view condition the
            // toolbar applies.
            liste.Add(Umschalter(MyResource.Resource.SIM_CHK_SORTIERT, () => _sortiert, w => { _sortiert = w; Merken(); }));
            foreach (var (platz, text) in Eintraege)
            {
                // Eintraege carries only position and text, so the key is looked up again by
                // position for the closures.
                string schluessel = Deckungsposten[platz];
                liste.Add(Umschalter(text, () => !_deckungAus.Contains(schluessel), an => DeckungSetzen(schluessel, an)));
            }
            foreach (var (schluessel, bezeichnung) in Bezugsreihenwahl)
                liste.Add(Umschalter(bezeichnung, () => !_bezugAus.Contains(schluessel), an => BezugsreiheSetzen(schluessel, an)));
            // Band switches come last, built from the same Bandwahl the chart uses.
            liste.AddRange(Bandumschalter(_baender));
            return liste;
        }
    }
}
