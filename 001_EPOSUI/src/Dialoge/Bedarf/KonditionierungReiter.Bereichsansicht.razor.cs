/*
 * Builds the area view of the conditioning tab as a render fragment written straight against
 * RenderTreeBuilder. It renders three parts in order: a profile card hosting
 * NutzungsprofilUebernahme, a defaults card with header controls around KonditionierungMatrix, and
 * a row of Blattklappgruppe fold groups. Bearbeitung.IstZone picks the fold groups. A zone gets
 * ventilation, loads and, only when Bearbeitung.Zone is set, zone control; anything else gets
 * holidays, ventilation, loads and control. Each render reads the component state (Lesemodus,
 * Altweg, NurAbweichungen, _groesse, _fehler, the open flags) and wires callbacks back to methods
 * of this partial class, which then change that state. The holiday and control groups are captured
 * into _gruppeFerien and _gruppeRegelung.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class KonditionierungReiter
{
    /// <summary>Die Summe der Lastenklappe aus den Geräte- und den Personenwerten.</summary>
    private string LastenSumme => string.Format(System.Globalization.CultureInfo.CurrentCulture,
        Bereichstexte.LastenSumme, Nennwerttext(KonditionierungGroesse.Geraete), Nennwerttext(KonditionierungGroesse.Personen));

    /// <summary>Die Profilkarte, die Vorgabenkarte mit der Matrix und darunter die Klappgruppen, bei der Zone mit der Zonenregelung, sonst mit den Ferienzeiträumen.</summary>
    private RenderFragment Bereichsansicht => builder =>
    {
        // Fetches the area texts once; the card headers and the ChildContent lambdas below all
        // capture this same t.
        GebaeudebereichTexte t = Bereichstexte;
        // The profile card is locked in read mode, on the Altweg path, and whenever the edit has
        // no MitWeg path. The flag is passed as the child's Lesemodus and also withholds the
        // Normwerte handler.
        bool profilGesperrt = Lesemodus || Altweg || !Bearbeitung.MitWeg;

        // The sequence numbers are literal constants so the Blazor diff can match frames between
        // renders. They rise through the whole fragment, across both branches at the end, and a
        // new frame needs a number no other frame here uses.
        builder.OpenElement(0, "section");
        builder.AddAttribute(1, "class", "epos-gebg-karte epos-kond-bkarte epos-kond-karte1");
        builder.AddAttribute(2, "data-karte", "profil");
        builder.AddAttribute(3, "aria-label", t.KarteProfil);
        // The anchor key goes through Bearbeitung.Anker. tabindex -1 lets script focus the section
        // without putting it in the tab order.
        builder.AddAttribute(4, "data-pruefanker", Bearbeitung.Anker("nutzung.karte.profil"));
        builder.AddAttribute(5, "tabindex", "-1");
        // Blazor omits an attribute whose value is null, so data-gefaltet only exists while
        // Herkunftsstand is set.
        builder.AddAttribute(6, "data-gefaltet", Bearbeitung.Herkunftsstand is not null ? "moeglich" : null);
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "epos-kond-bkarte-kopf");
        builder.OpenElement(9, "h3");
        builder.AddAttribute(10, "class", "epos-gebg-untertitel epos-kond-bkarte-titel");
        builder.AddContent(11, t.Karte1Titel);
        builder.CloseElement();
        // A literal newline text node between the title and the hint, the same whitespace Razor
        // markup would have left between these inline elements.
        builder.AddMarkupContent(12, "\n");
        builder.OpenElement(13, "span");
        builder.AddAttribute(14, "class", "epos-kond-bkarte-hinweis epos-kond-nurbreit");
        builder.AddContent(15, t.Karte1Leise);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(16, "\n");
        // Parameter names are plain strings matched against the child's parameters at runtime, so
        // a misspelt name only shows up when this fragment renders.
        builder.OpenComponent<NutzungsprofilUebernahme>(17);
        builder.AddComponentParameter(18, "Bearbeitung", Bearbeitung);
        builder.AddComponentParameter(19, "Texte", ProfilTexte);
        builder.AddComponentParameter(20, "Lesemodus", profilGesperrt);
        builder.AddComponentParameter(21, "Geaendert", Geaendert);
        builder.AddComponentParameter(22, "Zeile", true);
        builder.AddComponentParameter(23, "Bereichstexte", t);
        builder.AddComponentParameter(24, "Ortname", Ort);
        builder.AddComponentParameter(25, "Zielwahl", Zielwahl);
        builder.AddComponentParameter(26, "Ungueltig", UngueltigGesetzt);
        builder.AddComponentParameter(27, "Vorschlag", Profilvorschlag);
        builder.AddComponentParameter(28, "OhneGiltFuer", GiltFuerImKopf);
        builder.AddComponentParameter(29, "ProfileVerwalten", ProfileVerwalten);
        builder.AddComponentParameter(30, "KalenderAnsehen", KalenderAnsehen);
        // This callback always switches deviations-only on, whereas the checkbox in the defaults
        // card passes its own checked state.
        builder.AddComponentParameter(31, "NurAbweichungenZeigen",
            EventCallback.Factory.Create(this, () => NurAbweichungenSetzen(true)));
        // default(EventCallback) carries no delegate, so while the profile is locked the child
        // gets no Normwerte handler at all.
        builder.AddComponentParameter(32, "Normwerte",
            profilGesperrt ? default(EventCallback) : EventCallback.Factory.Create(this, Normwerte4108));
        builder.AddComponentParameter(33, "NormwerteText", Texte.KnopfNormwerte4108);
        builder.CloseComponent();
        builder.CloseElement();

        // Karte2Titel is formatted with Ort as its first argument, and the result serves as both
        // the heading and the section's aria-label.
        string titelKarte2 = string.Format(System.Globalization.CultureInfo.CurrentCulture, t.Karte2Titel, Ort);
        // Only the checkbox tooltip and aria-disabled depend on this. The input is never truly
        // disabled, and onchange still reaches NurAbweichungenSetzen without a template origin.
        bool mitVorlage = Bearbeitung.MitVorlagenherkunft;

        builder.OpenElement(34, "section");
        builder.AddAttribute(35, "class", "epos-gebg-karte epos-kond-bkarte epos-kond-karte2");
        builder.AddAttribute(36, "data-karte", "vorgaben");
        builder.AddAttribute(37, "aria-label", titelKarte2);
        builder.AddAttribute(38, "data-pruefanker", Bearbeitung.Anker("nutzung.karte.vorgaben"));
        builder.AddAttribute(39, "tabindex", "-1");
        builder.OpenElement(40, "div");
        builder.AddAttribute(41, "class", "epos-kond-bkarte-kopf");
        builder.OpenElement(42, "h3");
        builder.AddAttribute(43, "class", "epos-gebg-untertitel epos-kond-bkarte-titel");
        builder.AddContent(44, titelKarte2);
        builder.CloseElement();
        builder.AddMarkupContent(45, "\n");
        builder.OpenElement(46, "span");
        builder.AddAttribute(47, "class", "epos-kond-bkarte-hinweis epos-kond-nurbreit");
        builder.AddContent(48, t.Karte2Leise);
        builder.CloseElement();
        builder.AddMarkupContent(49, "\n<span class=\"epos-kond-bkarte-luecke\"></span>\n");
        builder.OpenElement(50, "label");
        builder.AddAttribute(51, "class", "epos-kond-nurabw");
        builder.AddAttribute(52, "title", mitVorlage ? t.NurAbweichungenHinweis : t.NurAbweichungenGesperrt);
        builder.OpenElement(53, "input");
        builder.AddAttribute(54, "type", "checkbox");
        builder.AddAttribute(55, "class", "epos-kond-nurabw-schalter");
        // One-way binding: the box shows NurAbweichungen and changes only after
        // NurAbweichungenSetzen has updated that state and the component renders again.
        builder.AddAttribute(56, "checked", NurAbweichungen);
        builder.AddAttribute(57, "aria-disabled", mitVorlage ? null : "true");
        // e.Value is true matches only a boxed true. Null or any other value yields false, so
        // unchecking switches deviations off.
        builder.AddAttribute(58, "onchange",
            EventCallback.Factory.Create<ChangeEventArgs>(this, e => NurAbweichungenSetzen(e.Value is true)));
        builder.CloseElement();
        builder.AddMarkupContent(59, "\n");
        builder.OpenElement(60, "span");
        builder.AddContent(61, t.NurAbweichungen);
        builder.CloseElement();
        builder.CloseElement();
        // The action span appears only outside read mode and only when the catalog or the undo
        // button is due. The transfer button cannot open the span on its own.
        if (!Lesemodus && (ZeigtKatalogErneut || Bearbeitung.MitWeg))
        {
            builder.OpenElement(62, "span");
            builder.AddAttribute(63, "class", "epos-kond-bkarte-aktionen");
            if (ZeigtKatalogErneut)
            {
                builder.OpenElement(64, "button");
                builder.AddAttribute(65, "type", "button");
                builder.AddAttribute(66, "class", "epos-knopf epos-kond-katalog-erneut");
                builder.AddAttribute(67, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, KatalogErneut));
                builder.AddContent(68, Texte.KnopfKatalogErneut);
                builder.CloseElement();
            }
            if (Bearbeitung.MitWeg)
            {
                // A null reason means undo is possible. Otherwise the reason becomes the tooltip
                // and sets aria-disabled, but the onclick handler is attached in both cases.
                string? grund = Rueckbearbeitung.KannZuruecknehmen ? null : Texte.GrundNichtsZurueck;
                builder.OpenElement(69, "button");
                builder.AddAttribute(70, "type", "button");
                builder.AddAttribute(71, "class", "epos-knopf epos-kond-zuruecknehmen");
                builder.AddAttribute(72, "aria-disabled", grund is null ? null : "true");
                builder.AddAttribute(73, "title", grund ?? Texte.HinweisZuruecknehmen);
                builder.AddAttribute(74, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Zuruecknehmen));
                builder.AddContent(75, t.ZuruecknehmenLang);
                builder.CloseElement();
            }
            // The transfer button needs MitUebertragungHier and must not be on Altweg. Its lambda
            // reads _groesse when clicked, not when rendered.
            if (MitUebertragungHier && !Altweg)
            {
                builder.OpenElement(76, "button");
                builder.AddAttribute(77, "type", "button");
                builder.AddAttribute(78, "class", "epos-knopf epos-kond-uebertragen");
                builder.AddAttribute(79, "title", UebertragenTexte.BtnOeffnenHinweis);
                builder.AddAttribute(80, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => UebertragenOeffnen(_groesse)));
                builder.AddContent(81, UebertragenTexte.BtnOeffnen);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        // Closes the card header. The lock line, the Altweg note, the matrix and the defaults
        // lines below form the card body.
        builder.CloseElement();
        // The property pattern null-checks Sperrgrund and binds it to sperr in one step.
        if (Bearbeitung.Sperrgrund is { } sperr)
        {
            builder.OpenElement(82, "p");
            builder.AddAttribute(83, "class", "epos-leisezeile epos-kond-sperrzeile");
            builder.AddContent(84, sperr);
            builder.CloseElement();
        }
        if (Altweg)
        {
            builder.OpenElement(85, "p");
            builder.AddAttribute(86, "class", "epos-leisezeile epos-kond-altweg");
            builder.AddContent(87, Texte.HinweisTagesbilanz);
            builder.CloseElement();
        }
        // The matrix gets the full Lesemodus rather than profilGesperrt. Altweg reaches it as its
        // own parameter, and Uebersicht is on only with calendar controls and off on Altweg.
        builder.OpenComponent<KonditionierungMatrix>(88);
        builder.AddComponentParameter(89, "Bearbeitung", Bearbeitung);
        builder.AddComponentParameter(90, "Texte", Texte);
        builder.AddComponentParameter(91, "HuelleTexte", HuelleTexte);
        builder.AddComponentParameter(92, "Lesemodus", Lesemodus);
        builder.AddComponentParameter(93, "Kuehlsperre", Kuehlsperre);
        builder.AddComponentParameter(94, "Heizsperre", Heizsperre);
        builder.AddComponentParameter(95, "Altweg", Altweg);
        builder.AddComponentParameter(96, "AktiveGroesse", _groesse);
        builder.AddComponentParameter(97, "PlatzhalterPersonen", PersonenPlatzhalter);
        builder.AddComponentParameter(98, "Uebersicht", Bearbeitung.MitKalenderbedienung && !Altweg);
        builder.AddComponentParameter(99, "Bereichstexte", t);
        builder.AddComponentParameter(100, "NurAbweichungen", NurAbweichungen);
        builder.AddComponentParameter(101, "Hilfen", Hilfen);
        // The cast gives the parameter the read-only interface as its declared type.
        builder.AddComponentParameter(102, "Fehlerfelder", (IReadOnlyCollection<string>)_fehler);
        // ZumFeld forwards a field key from the matrix, and FehlerZustand reports a column name
        // with a bad or good flag to BeiFehler.
        builder.AddComponentParameter(103, "ZumFeld", EventCallback.Factory.Create<string>(this, ZumFeld));
        builder.AddComponentParameter(104, "Geaendert", Geaendert);
        builder.AddComponentParameter(105, "FehlerZustand",
            EventCallback.Factory.Create<(string Spalte, bool Schlecht)>(this, BeiFehler));
        builder.CloseComponent();
        // The defaults line is rendered only when non-empty. VorgabenZusatz is appended after it
        // in every case, still inside the defaults card.
        if (!string.IsNullOrEmpty(Vorgabenzeile))
        {
            builder.OpenElement(106, "p");
            builder.AddAttribute(107, "class", "epos-leisezeile epos-kond-vorgabenzeile");
            builder.AddContent(108, Vorgabenzeile);
            builder.CloseElement();
        }
        builder.AddContent(109, VorgabenZusatz);
        builder.CloseElement();

        // Zone branch: a calendar note precedes the fold groups, and there is no holiday group.
        if (Bearbeitung.IstZone)
        {
            builder.OpenElement(110, "p");
            builder.AddAttribute(111, "class", "epos-leisezeile epos-kond-zonekalender");
            builder.AddContent(112, t.ZoneKalender);
            builder.CloseElement();
            builder.AddMarkupContent(113, "\n");
            builder.OpenElement(114, "div");
            builder.AddAttribute(115, "class", "epos-kond-klappen");
            builder.OpenComponent<Blattklappgruppe>(116);
            builder.AddComponentParameter(117, "Titel", t.LueftungKlapp);
            builder.AddComponentParameter(118, "Summe", LueftungSumme);
            // The ventilation and loads groups always start closed. Only the control and holiday
            // groups follow the _regelungOffen and _ferienOffen flags.
            builder.AddComponentParameter(119, "VorgabeZu", true);
            builder.AddComponentParameter(120, "Klasse", "epos-blattklapp--hell epos-kond-lueftungklapp");
            // The lambda runs when the fold group renders its child content and builds
            // LueftungEinzelnInhalt from the captured t.
            builder.AddComponentParameter(121, "ChildContent",
                (RenderFragment)(inhalt => inhalt.AddContent(122, LueftungEinzelnInhalt(t))));
            builder.CloseComponent();
            builder.AddMarkupContent(123, "\n");
            builder.OpenComponent<Blattklappgruppe>(124);
            builder.AddComponentParameter(125, "Titel", t.LastenKlapp);
            builder.AddComponentParameter(126, "Summe", LastenSumme);
            builder.AddComponentParameter(127, "VorgabeZu", true);
            builder.AddComponentParameter(128, "Klasse", "epos-blattklapp--hell epos-kond-lastenklapp");
            builder.AddComponentParameter(129, "ChildContent",
                (RenderFragment)(inhalt => inhalt.AddContent(130, LastenEinzelnInhalt(t))));
            builder.CloseComponent();
            // The control group is rendered only when Bearbeitung.Zone is non-null. Its summary
            // and fields both come from that zoneReg object.
            if (Bearbeitung.Zone is { } zoneReg)
            {
                builder.OpenComponent<Blattklappgruppe>(131);
                builder.AddComponentParameter(132, "Titel", t.Regelung);
                builder.AddComponentParameter(133, "Summe", ZonenRegelungSumme(zoneReg));
                builder.AddComponentParameter(134, "VorgabeZu", !_regelungOffen);
                builder.AddComponentParameter(135, "Klasse", "epos-blattklapp--hell epos-kond-regelungklapp epos-kond-regelungklapp--zone");
                builder.AddComponentParameter(136, "ChildContent", (RenderFragment)(inhalt =>
                {
                    inhalt.OpenElement(137, "div");
                    inhalt.AddAttribute(138, "class", "epos-kond-zusatz");
                    inhalt.AddContent(139, ZonenRegelungFelder(zoneReg));
                    inhalt.CloseElement();
                }));
                // The reference capture must come after the parameters and before CloseComponent.
                // It stores the rendered instance so other methods can reach the group later. Both
                // branches write the same _gruppeRegelung field.
                builder.AddComponentReferenceCapture(140, wert => _gruppeRegelung = (Blattklappgruppe)wert);
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.AddMarkupContent(141, "\n");
            // The building note is placed below the fold-group row and outside it, inside the zone
            // branch only.
            builder.OpenElement(142, "p");
            builder.AddAttribute(143, "class", "epos-leisezeile epos-kond-zonegebaeude");
            builder.AddContent(144, t.ZoneGebaeude);
            builder.CloseElement();
        }
        else
        {
            // Non-zone branch: four groups in a row, with holidays first.
            builder.OpenElement(145, "div");
            builder.AddAttribute(146, "class", "epos-kond-klappen");
            builder.OpenComponent<Blattklappgruppe>(147);
            // An empty FerienKlappTitel falls back to LabelFerienzeitraeume. Since .Length is
            // read, the property is expected to be non-null.
            builder.AddComponentParameter(148, "Titel", FerienKlappTitel.Length > 0 ? FerienKlappTitel : Texte.LabelFerienzeitraeume);
            builder.AddComponentParameter(149, "Summe", FerienSumme);
            builder.AddComponentParameter(150, "VorgabeZu", !_ferienOffen);
            builder.AddComponentParameter(151, "Klasse", "epos-blattklapp--hell epos-kond-ferienklapp");
            builder.AddComponentParameter(152, "ChildContent", (RenderFragment)(inhalt =>
            {
                // The holiday fields come first, then the extra content, separated by a newline
                // text node.
                inhalt.AddContent(153, FerienFelder);
                inhalt.AddMarkupContent(154, "\n");
                inhalt.AddContent(155, FerienZusatz);
            }));
            // Captures the holiday group into _gruppeFerien, which is written only in this branch.
            builder.AddComponentReferenceCapture(156, wert => _gruppeFerien = (Blattklappgruppe)wert);
            builder.CloseComponent();
            builder.AddMarkupContent(157, "\n");
            builder.OpenComponent<Blattklappgruppe>(158);
            builder.AddComponentParameter(159, "Titel", t.LueftungKlapp);
            builder.AddComponentParameter(160, "Summe", LueftungSumme);
            builder.AddComponentParameter(161, "VorgabeZu", true);
            builder.AddComponentParameter(162, "Klasse", "epos-blattklapp--hell epos-kond-lueftungklapp");
            builder.AddComponentParameter(163, "ChildContent",
                (RenderFragment)(inhalt => inhalt.AddContent(164, LueftungEinzelnInhalt(t))));
            builder.CloseComponent();
            builder.AddMarkupContent(165, "\n");
            builder.OpenComponent<Blattklappgruppe>(166);
            builder.AddComponentParameter(167, "Titel", t.LastenKlapp);
            builder.AddComponentParameter(168, "Summe", LastenSumme);
            builder.AddComponentParameter(169, "VorgabeZu", true);
            builder.AddComponentParameter(170, "Klasse", "epos-blattklapp--hell epos-kond-lastenklapp");
            builder.AddComponentParameter(171, "ChildContent",
                (RenderFragment)(inhalt => inhalt.AddContent(172, LastenEinzelnInhalt(t))));
            builder.CloseComponent();
            builder.AddMarkupContent(173, "\n");
            builder.OpenComponent<Blattklappgruppe>(174);
            builder.AddComponentParameter(175, "Titel", t.Regelung);
            builder.AddComponentParameter(176, "Summe", RegelungSumme);
            builder.AddComponentParameter(177, "VorgabeZu", !_regelungOffen);
            builder.AddComponentParameter(178, "Klasse", "epos-blattklapp--hell epos-kond-regelungklapp");
            builder.AddComponentParameter(179, "ChildContent", (RenderFragment)(inhalt =>
            {
                inhalt.OpenElement(180, "div");
                inhalt.AddAttribute(181, "class", "epos-kond-zusatz");
                // The general ZusatzFelder stand in here for the zone-specific ZonenRegelungFelder
                // of the other branch, inside the same epos-kond-zusatz wrapper.
                inhalt.AddContent(182, ZusatzFelder);
                inhalt.CloseElement();
            }));
            builder.AddComponentReferenceCapture(183, wert => _gruppeRegelung = (Blattklappgruppe)wert);
            builder.CloseComponent();
            builder.CloseElement();
        }
    };
}
