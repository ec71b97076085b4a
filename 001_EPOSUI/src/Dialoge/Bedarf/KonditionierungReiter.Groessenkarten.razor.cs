/*
 * Builds the size cards and single-section views of the conditioning tab by hand with a
 * RenderTreeBuilder instead of Razor markup. KalenderInhalt loops over every size in
 * KonditionierungDaten.Alle and renders one Karte per size, then a Freigabeband below the card
 * container. Each card and each single-section fragment embeds KonditionierungMatrix instances
 * that are switched to one section by a single true flag. All matrices share the component's
 * Bearbeitung, its texts, the _fehler set and the same two callbacks, so an edit or error report
 * from any matrix comes back to this component.
 */
using System.Collections.Generic;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Reiter der Konditionierung: je Größe eine Karte mit ihren Ergebnis-Matrizen.
    /// </summary>
    public partial class KonditionierungReiter : ComponentBase
    {
        /// <summary>Querschnitt „Lastenmodell": der Last-Teil ohne die Lüftungslasten.</summary>
        private RenderFragment LastenEinzelnInhalt(GebaeudebereichTexte t) => __builder =>
        {
            // Opens a matrix limited to the load part through NurLastenEinzell below. Sequence
            // numbers are fixed per call site and let the Blazor diff match frames across renders,
            // so renumbering or reordering them changes how updates are applied.
            __builder.OpenComponent<KonditionierungMatrix>(0);
            __builder.AddComponentParameter(1, "Bearbeitung", Bearbeitung);
            __builder.AddComponentParameter(2, "Texte", Texte);
            __builder.AddComponentParameter(3, "HuelleTexte", HuelleTexte);
            __builder.AddComponentParameter(4, "Lesemodus", Lesemodus);
            __builder.AddComponentParameter(5, "Altweg", Altweg);
            __builder.AddComponentParameter(6, "Bereichstexte", t);
            __builder.AddComponentParameter(7, "NurLastenEinzeln", true);
            // Only the load views pass the person placeholder. The ventilation view leaves this
            // parameter out, so its matrix keeps its own default.
            __builder.AddComponentParameter(8, "PlatzhalterPersonen", PersonenPlatzhalter);
            // Every matrix gets the same _fehler collection as a read-only view. Matrices report
            // their field errors back through FehlerZustand and do not change this collection
            // directly.
            __builder.AddComponentParameter(9, "Fehlerfelder", (IReadOnlyCollection<string>)_fehler);
            // Creating the callbacks with this as receiver means ComponentBase re-renders this tab
            // after Geaendert or BeiFehler has run.
            __builder.AddComponentParameter(10, "Geaendert", EventCallback.Factory.Create(this, Geaendert));
            __builder.AddComponentParameter(11, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, BeiFehler));
            __builder.CloseComponent();
        };

        /// <summary>Querschnitt „Lüftungslasten": der Lüftungs-Block je Aufstellungsort.</summary>
        private RenderFragment LueftungEinzelnInhalt(GebaeudebereichTexte t) => __builder =>
        {
            __builder.OpenComponent<KonditionierungMatrix>(0);
            __builder.AddComponentParameter(1, "Bearbeitung", Bearbeitung);
            __builder.AddComponentParameter(2, "Texte", Texte);
            __builder.AddComponentParameter(3, "HuelleTexte", HuelleTexte);
            __builder.AddComponentParameter(4, "Lesemodus", Lesemodus);
            __builder.AddComponentParameter(5, "Altweg", Altweg);
            __builder.AddComponentParameter(6, "Bereichstexte", t);
            // The only difference from LastenEinzelnInhalt is this flag and the missing
            // PlatzhalterPersonen, so the remaining parameters shift down by one sequence number.
            __builder.AddComponentParameter(7, "NurLueftungEinzeln", true);
            __builder.AddComponentParameter(8, "Fehlerfelder", (IReadOnlyCollection<string>)_fehler);
            __builder.AddComponentParameter(9, "Geaendert", EventCallback.Factory.Create(this, Geaendert));
            __builder.AddComponentParameter(10, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, BeiFehler));
            __builder.CloseComponent();
        };

        /// <summary>Kalender: je Größe eine Karte, mit Bereichstexten in einem Prüfanker;
        /// darunter das Freigabeband.</summary>
        private RenderFragment KalenderInhalt => __builder =>
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "epos-kond-karten");
            // Sequence numbers inside the loop repeat for every size, which Blazor expects for
            // loops. The order of cards follows the order of KonditionierungDaten.Alle.
            foreach (var groesse in KonditionierungDaten.Alle)
            {
                // When Bereichstexte is set, each card is wrapped in an anchor div whose
                // data-pruefanker value comes from KonditionierungBearbeitung.KalenderPruefanker
                // for that size. Without Bereichstexte, the card is rendered bare.
                if (Bereichstexte != null)
                {
                    __builder.OpenElement(2, "div");
                    __builder.AddAttribute(3, "class", "epos-kond-kartenanker");
                    __builder.AddAttribute(4, "data-pruefanker", KonditionierungBearbeitung.KalenderPruefanker(groesse));
                    // Keys the anchor by its size so the diff keeps each card's DOM with its size
                    // rather than matching by position.
                    __builder.SetKey(groesse);
                    __builder.AddContent(5, Karte(groesse));
                    __builder.CloseElement();
                }
                else
                {
                    // Bare cards get no key and use a different sequence number from the wrapped
                    // branch, so a change of Bereichstexte rebuilds the cards rather than patching
                    // them.
                    __builder.AddContent(6, Karte(groesse));
                }
            }
            __builder.CloseElement();

            // The band is rendered after the card container is closed, so it sits below all cards.
            // Its entries are fetched fresh from Bearbeitung on each render.
            __builder.OpenComponent<Freigabeband>(7);
            __builder.AddComponentParameter(8, "Baender", Bearbeitung.Freigabebaender());
            __builder.AddComponentParameter(9, "Texte", Texte);
            __builder.CloseComponent();
        };

        /// <summary>Eine Größenkarte: Kopf mit Gesamtkraft, auf Wunsch die beiden Tafeln
        /// (Lasten und Stellen), außerhalb des Lesemodus die Angaben zu Maßen und Häufigkeit.</summary>
        private RenderFragment Karte(KonditionierungGroesse groesse, bool mitEinzelheiten = true) => __builder =>
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "epos-kond-groesse");
            // Only ZweiJahre gives "2-Jahre". Every other size, whichever it is, is tagged
            // "1-Tag".
            __builder.AddAttribute(2, "data-zeitraum", groesse == KonditionierungGroesse.ZweiJahre ? "2-Jahre" : "1-Tag");
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "epos-kopf epos-kond-titel");
            __builder.OpenElement(5, "h3");
            __builder.AddContent(6, KonditionierungDaten.Bundesname(groesse));
            __builder.CloseElement();
            __builder.OpenElement(7, "span");
            __builder.AddAttribute(8, "class", "epos-kond-gesamtkraft");
            // The head shows the size's total from Bearbeitung.StardGesamt, formatted by
            // KraftText, so it refreshes whenever the tab re-renders after an edit.
            __builder.AddContent(9, KonditionierungDaten.KraftText(Bearbeitung.StardGesamt(groesse)));
            __builder.CloseElement();
            __builder.CloseElement();

            // KalenderInhalt calls Karte without the second argument, so cards there always show
            // both tables.
            if (mitEinzelheiten)
            {
                __builder.OpenElement(10, "div");
                __builder.AddAttribute(11, "class", "epos-kond-spalten epos-kond-spalten-2");

                __builder.OpenComponent<KonditionierungMatrix>(12);
                __builder.AddComponentParameter(13, "Bearbeitung", Bearbeitung);
                __builder.AddComponentParameter(14, "Texte", Texte);
                __builder.AddComponentParameter(15, "HuelleTexte", HuelleTexte);
                __builder.AddComponentParameter(16, "Lesemodus", Lesemodus);
                __builder.AddComponentParameter(17, "Altweg", Altweg);
                __builder.AddComponentParameter(18, "Bereichstexte", Bereichstexte);
                __builder.AddComponentParameter(19, "PlatzhalterPersonen", PersonenPlatzhalter);
                __builder.AddComponentParameter(20, "Fehlerfelder", (IReadOnlyCollection<string>)_fehler);
                // The left table is limited to overall loads. The right one below differs only in
                // NurStellenGesamt and its sequence numbers.
                __builder.AddComponentParameter(21, "NurLastenGesamt", true);
                __builder.AddComponentParameter(22, "Geaendert", EventCallback.Factory.Create(this, Geaendert));
                __builder.AddComponentParameter(23, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, BeiFehler));
                __builder.CloseComponent();

                __builder.OpenComponent<KonditionierungMatrix>(24);
                __builder.AddComponentParameter(25, "Bearbeitung", Bearbeitung);
                __builder.AddComponentParameter(26, "Texte", Texte);
                __builder.AddComponentParameter(27, "HuelleTexte", HuelleTexte);
                __builder.AddComponentParameter(28, "Lesemodus", Lesemodus);
                __builder.AddComponentParameter(29, "Altweg", Altweg);
                __builder.AddComponentParameter(30, "Bereichstexte", Bereichstexte);
                __builder.AddComponentParameter(31, "PlatzhalterPersonen", PersonenPlatzhalter);
                __builder.AddComponentParameter(32, "Fehlerfelder", (IReadOnlyCollection<string>)_fehler);
                __builder.AddComponentParameter(33, "NurStellenGesamt", true);
                __builder.AddComponentParameter(34, "Geaendert", EventCallback.Factory.Create(this, Geaendert));
                __builder.AddComponentParameter(35, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, BeiFehler));
                __builder.CloseComponent();

                __builder.CloseElement();
            }

            // In read mode, the measurement and frequency notes are left out entirely. Both notes
            // receive the same Bearbeitung.Art.
            if (!Lesemodus)
            {
                __builder.OpenElement(36, "p");
                __builder.AddAttribute(37, "class", "epos-kond-notiz");
                __builder.OpenComponent<KonditionierungMasseAngabe>(38);
                __builder.AddComponentParameter(39, "Art", Bearbeitung.Art);
                __builder.CloseComponent();
                __builder.CloseElement();

                __builder.OpenElement(40, "p");
                __builder.AddAttribute(41, "class", "epos-kond-notiz");
                __builder.OpenComponent<KonditionierungHaeufigkeitAngabe>(42);
                __builder.AddComponentParameter(43, "Art", Bearbeitung.Art);
                __builder.CloseComponent();
                __builder.CloseElement();
            }

            // Closes the card div opened first in this fragment. Every earlier open in the
            // conditional blocks is closed inside its own block, so the tree stays balanced in
            // every branch.
            __builder.CloseElement();
        };
    }
}
