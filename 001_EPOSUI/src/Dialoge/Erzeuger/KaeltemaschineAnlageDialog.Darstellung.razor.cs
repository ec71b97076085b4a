/*
 * Draws the Kältemaschine dialog by hand through a RenderTreeBuilder, without Razor markup. It
 * reads the dialog's state fields and hands event callbacks to child components. The header,
 * message banners, year field, two-column selection and save bar appear only while no sheet is
 * open. The two sheets, three overlays and the delete question are emitted on every render, and
 * their Offen parameters show or hide them. The project list, catalog list, footers and selected
 * record are each drawn by a separate method and passed to Zweispaltenauswahl as render fragments.
 * Several child components are captured into fields during rendering so later handlers can call
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Kosten;
using EPOS.UI.Dialoge.Waermepumpe;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Der Anlagendialog der Kältemaschine: links die Kältemaschinen des Projekts, rechts der
/// gefilterte Katalog, darunter der gewählte Satz mit Steckbrief, Konfiguration und Gerätedaten.
/// </summary>
public partial class KaeltemaschineAnlageDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Raw SVG markup for the icon on the Typkennfelder button, inserted with AddMarkupContent. It
    /// is aria-hidden, so assistive technology reads the button's aria-label instead of the
    /// graphic.
    /// </summary>
    private const string TypkennfelderSinnbild =
        "<svg class=\"epos-kaeltemaschine-sinnbild\" viewBox=\"0 0 16 16\" width=\"14\" height=\"14\" aria-hidden=\"true\" focusable=\"false\">"
        + "<path d=\"M8 1.5 v8.5 M4.5 6.5 L8 10 L11.5 6.5 M2 11 v3 h12 v-3\" fill=\"none\" stroke=\"currentColor\" stroke-width=\"1.4\" stroke-linecap=\"round\" stroke-linejoin=\"round\"></path></svg>";

    private const string VerwaltungSinnbild =
        "<svg class=\"epos-kaeltemaschine-sinnbild\" viewBox=\"0 0 16 16\" width=\"14\" height=\"14\" aria-hidden=\"true\" focusable=\"false\">"
        + "<path d=\"M2 3.5 h12 M2 8 h12 M2 12.5 h7 M12.5 10.5 v4 M10.5 12.5 h4\" fill=\"none\" stroke=\"currentColor\" stroke-width=\"1.4\" stroke-linecap=\"round\"></path></svg>";

    /// <summary>
    /// Blazor diffs render trees by sequence number, so each builder call keeps a fixed, increasing
    /// number. Branches use distinct numbers, for example 19, 22 and 25 for the three banners, so
    /// that elements which appear or vanish are matched correctly. The overlay and sheet components
    /// further down are rendered even when closed, so their child state lives as long as this
    /// dialog.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // tabindex -1 lets the root div take focus from script without entering the tab order. The
        // div needs focus to receive the keydown events that go to BeiTaste.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-kaeltemaschine-anlage");
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // Stores the root element's reference in _wurzel. The reference is only usable after this
        // render has been applied.
        builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        // While either sheet is open it replaces the main content. Header, banners, year field,
        // lists and save bar are then left out entirely, and only the sheets, overlays and
        // question below are emitted.
        if (!WpBlattOffen && !RkwBlattOffen)
        {
            // With an empty or null TitelText the header gets the class "epos-dialog-kopf
            // epos-dialog-kopf--ohnetitel" and shows only the InfoKnopf. A non-empty title adds
            // the h1, the context span and the close cross, and the class becomes
            // "epos-dialog-kopf " with a trailing space.
            bool mitTitel = !string.IsNullOrEmpty(TitelText);
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "epos-dialog-kopf " + (mitTitel ? "" : "epos-dialog-kopf--ohnetitel"));
            if (mitTitel)
            {
                builder.OpenElement(7, "h1");
                builder.AddAttribute(8, "class", "epos-dialog-titel");
                builder.AddContent(9, TitelText);
                builder.CloseElement();
                builder.OpenElement(10, "span");
                builder.AddAttribute(11, "class", "epos-dialog-kontext");
                builder.AddAttribute(12, "title", Texte.Kopfband);
                builder.AddContent(13, Texte.Kopfband);
                builder.CloseElement();
            }
            // The info button is rendered with or without a title. It gets the help key and the
            // dialog's title text as its name.
            builder.OpenComponent<InfoKnopf>(14);
            builder.AddComponentParameter(15, "Schluessel", HilfeSchluessel);
            builder.AddComponentParameter(16, "Dialogname", Texte.Titel);
            builder.CloseComponent();
            if (mitTitel)
            {
                // The close cross exists only in titled mode and discards the dialog through
                // Verwerfen.
                builder.OpenComponent<Schliesskreuz>(17);
                builder.AddComponentParameter(18, "Geschlossen", EventCallback.Factory.Create(this, Verwerfen));
                builder.CloseComponent();
            }
            builder.CloseElement();

            // Up to three banners can stand at once. This general message brings its own severity
            // in _meldungStufe, while the list error and the record error below are always shown
            // as warnings.
            if (!string.IsNullOrEmpty(_meldung))
            {
                builder.OpenComponent<Warnbanner>(19);
                builder.AddComponentParameter(20, "Stufe", _meldungStufe);
                builder.AddComponentParameter(21, "Text", _meldung);
                builder.CloseComponent();
            }

            if (!string.IsNullOrEmpty(_listeFehler))
            {
                builder.OpenComponent<Warnbanner>(22);
                builder.AddComponentParameter(23, "Stufe", WarnStufe.Warnung);
                builder.AddComponentParameter(24, "Text", _listeFehler);
                builder.CloseComponent();
            }

            if (!string.IsNullOrEmpty(_satzFehler))
            {
                builder.OpenComponent<Warnbanner>(25);
                builder.AddComponentParameter(26, "Stufe", WarnStufe.Warnung);
                builder.AddComponentParameter(27, "Text", _satzFehler);
                builder.CloseComponent();
            }

            // The commissioning-year block appears only when Inbetriebnahmejahr is set. Without
            // it, the sequence numbers 28 to 38 stay unused on that render.
            if (Inbetriebnahmejahr != null)
            {
                builder.OpenElement(28, "div");
                // Ein ungültiges Jahr ist am Feld markiert (die Meldung steht im Banner oben).
                builder.AddAttribute(29, "class", "epos-kaeltemaschine-jahr" + (JahrBefund() != null ? " epos-fehleingabe" : ""));
                // The field shows the raw text _jahrText rather than a parsed number, so an
                // invalid entry stays visible until corrected. Input is capped at four characters,
                // and each change goes to JahrGeaendert.
                builder.OpenComponent<Textfeld>(30);
                builder.AddComponentParameter(31, "Bezeichnung", Texte.LabelInbetriebnahmejahr);
                builder.AddComponentParameter(32, "Wert", _jahrText);
                builder.AddComponentParameter(33, "Titel", Texte.HilfeInbetriebnahmejahr);
                builder.AddComponentParameter(34, "Platzhalter", Texte.PlatzhalterInbetriebnahmejahr);
                builder.AddComponentParameter(35, "Hoechstlaenge", (int?)4);
                builder.AddComponentParameter(36, "WertChanged", EventCallback.Factory.Create<string>(this, JahrGeaendert));
                builder.CloseComponent();
                builder.OpenComponent<Herleitungszeile>(37);
                builder.AddComponentParameter(38, "Text", Texte.HilfeInbetriebnahmejahr);
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.OpenComponent<Zweispaltenauswahl>(39);
            builder.AddComponentParameter(40, "Dialogname", "Kaeltemaschine");
            builder.AddComponentParameter(41, "LinksTitel", Texte.ListeProjekt);
            builder.AddComponentParameter(42, "RechtsTitel", Texte.ListeKatalog);
            builder.AddComponentParameter(43, "KatalogZeile", 46);
            builder.AddComponentParameter(44, "UebernehmenText", Texte.KnopfInsProjekt);
            // The transfer button is blocked when no catalog entries are targeted, or when neither
            // Anlegen nor WaermepumpeUebernehmen is set. For example, three ticked catalog rows
            // with both callbacks null still leave it blocked.
            builder.AddComponentParameter(45, "UebernehmenGesperrt",
                KatalogZiele().Count == 0 || (Anlegen == null && WaermepumpeUebernehmen == null));
            builder.AddComponentParameter(46, "Uebernehmen", EventCallback.Factory.Create(this, BeiInsProjekt));
            builder.AddComponentParameter(47, "EntfernenText", Texte.KnopfEntfernen);
            // Removing stays possible while either project machines or heat-pump entries are
            // targeted. It is blocked only when both lists are empty.
            builder.AddComponentParameter(48, "EntfernenGesperrt", ProjektZiele().Count == 0 && WpZiele().Count == 0);
            builder.AddComponentParameter(49, "Entfernen", EventCallback.Factory.Create(this, BeiEntfernen));
            builder.AddComponentParameter(50, "ProjektWahl", _projektWahl);
            builder.AddComponentParameter(51, "ProjektSichtbar", ProjektSchluessel());
            builder.AddComponentParameter(52, "KatalogWahl", _katalogWahl);
            builder.AddComponentParameter(53, "KatalogSichtbar", KatalogSichtbar());
            builder.AddComponentParameter(54, "WahlGeaendert", EventCallback.Factory.Create<Auswahlbereich>(this, BeiWahlGeaendert));
            builder.AddComponentParameter(55, "KatalogFussName", _katalogZeile?.Bezeichner);
            builder.AddComponentParameter(56, "SatzArt", SatzArt);
            builder.AddComponentParameter(57, "SatzName", SatzName);
            builder.AddComponentParameter(58, "SatzKenndaten", SatzKenndaten);
            // A locked catalog record or a heat-pump record is read-only. Ansicht mode applies
            // only to a catalog row that is not locked, so the two flags are never both true.
            builder.AddComponentParameter(59, "SatzNurLesen", KatalogsatzGesperrt || SatzIstWaermepumpe);
            builder.AddComponentParameter(60, "SatzNurAnsicht", _katalogZeile != null && !KatalogsatzGesperrt);
            builder.AddComponentParameter(61, "SatzFehler", _satzUeberlagerungFehler);
            builder.AddComponentParameter(62, "SatzVergroessert", EventCallback.Factory.Create(this, BeiSatzVergroessert));
            builder.AddComponentParameter(63, "SatzUebernommen", EventCallback.Factory.Create(this, BeiSatzUebernommen));
            builder.AddComponentParameter(64, "SatzVerworfen", EventCallback.Factory.Create(this, BeiSatzVerworfen));
            builder.AddComponentParameter(65, "SatzZusammenfassung", Zusammenfassung());
            builder.AddComponentParameter(66, "SatzAbweichung", SatzAbweichungstext);
            builder.AddComponentParameter(67, "KnopfleisteAmSatz", true);
            builder.AddComponentParameter(68, "VergleichProjekt", VergleichProjektGabe);
            builder.AddComponentParameter(69, "VergleichKatalog", VergleichKatalogGabe);
            builder.AddComponentParameter(70, "KatalogGewaehlt", _katalogZeile?.Schluessel);
            builder.AddComponentParameter(71, "VergleichAbgelehnt", EventCallback.Factory.Create<string>(this, BeiSchlossAbgelehnt));
            // With no current project row and no current heat pump, null is passed even if
            // _gewaehlt still holds a key. The project list then shows no current row.
            builder.AddComponentParameter(72, "ProjektGewaehlt", Aktuell == null && AktuellWp == null ? null : _gewaehlt);
            builder.AddComponentParameter(73, "ProjektGewaehltChanged", EventCallback.Factory.Create<string>(this, BeiProjektTastenwahl));
            // The casts are needed because parameters are passed as object. Without them, a method
            // group would either fail to compile or take the natural type
            // Action<RenderTreeBuilder>, which is not the RenderFragment the child expects.
            builder.AddComponentParameter(74, "ProjektKopf", (RenderFragment)ProjektKopfZeichnen);
            builder.AddComponentParameter(75, "KatalogKopf", (RenderFragment)KatalogKopfZeichnen);
            builder.AddComponentParameter(76, "Links", (RenderFragment)ProjektlisteZeichnen);
            builder.AddComponentParameter(77, "Rechts", (RenderFragment)KataloglisteZeichnen);
            builder.AddComponentParameter(78, "KatalogFuss", (RenderFragment)KatalogFussZeichnen);
            builder.AddComponentParameter(79, "KatalogFussRechts", (RenderFragment)KatalogFussRechtsZeichnen);
            builder.AddComponentParameter(80, "SatzKopfKnoepfe", (RenderFragment)BerechnungshilfeZeichnen);
            builder.AddComponentParameter(81, "Satz", (RenderFragment)SatzZeichnen);
            // Keeps the instance in _zweispalten so handlers can call the component directly. The
            // field is filled only after the first render.
            builder.AddComponentReferenceCapture(82, wert => _zweispalten = (Zweispaltenauswahl)wert);
            builder.CloseComponent();

            // One bool result covers both buttons and goes to BeiErgebnis.
            builder.OpenComponent<SpeichernLeiste>(83);
            builder.AddComponentParameter(84, "OkText", Texte.Ok);
            builder.AddComponentParameter(85, "AbbrechenText", Texte.Abbrechen);
            builder.AddComponentParameter(86, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
            builder.CloseComponent();
        }

        // The heat-pump sheet is always present; WpBlattOffen decides whether it shows. Its title
        // falls back to "" when no sheet row is set, so Titel never receives null.
        builder.OpenComponent<Blattwechsel>(87);
        builder.AddComponentParameter(88, "Offen", WpBlattOffen);
        builder.AddComponentParameter(89, "WirtTitel", Wirttitel);
        builder.AddComponentParameter(90, "Titel", _wpBlattZeile?.Bezeichner ?? "");
        builder.AddComponentParameter(91, "ZusatzKlasse", "epos-blatt--breit");
        builder.AddComponentParameter(92, "Zurueck", EventCallback.Factory.Create(this, WpBlattZurueck));
        builder.AddComponentParameter(93, "KindInhalt", (RenderFragment)WpBlattZeichnen);
        builder.CloseComponent();

        // The recooling-plant sheet follows the same pattern, but with a fixed resource title. Its
        // content is only built when _rkwGaben is set.
        builder.OpenComponent<Blattwechsel>(94);
        builder.AddComponentParameter(95, "Offen", RkwBlattOffen);
        builder.AddComponentParameter(96, "WirtTitel", Wirttitel);
        builder.AddComponentParameter(97, "Titel", MyResource.Resource.RKW_TITEL);
        builder.AddComponentParameter(98, "ZusatzKlasse", "epos-blatt--breit");
        builder.AddComponentParameter(99, "Zurueck", EventCallback.Factory.Create(this, RkwBlattZurueck));
        builder.AddComponentParameter(100, "KindInhalt", (RenderFragment)RkwBlattZeichnen);
        builder.CloseComponent();

        // Each overlay is open exactly while its parameter field is non-null, so setting
        // _editorGaben to null closes the editor. Closing from the overlay frame reports
        // EditorFertig(false), the same path as a cancel from inside the editor.
        builder.OpenComponent<Ueberlagerung>(101);
        builder.AddComponentParameter(102, "Offen", _editorGaben != null);
        builder.AddComponentParameter(103, "Titel", Texte.TitelEditor);
        builder.AddComponentParameter(104, "Kopfzusatz", MarkeKatalogsatz);
        builder.AddComponentParameter(105, "Geschlossen", EventCallback.Factory.Create(this, () => EditorFertig(false)));
        builder.AddComponentParameter(106, "KindInhalt", (RenderFragment)EditorZeichnen);
        builder.CloseComponent();

        // Heat-pump field editing, open while _wpGaben is set. Closing the frame goes to
        // BeiWpVerworfen, while the inner save bar goes to BeiWpUebernommen.
        builder.OpenComponent<Ueberlagerung>(107);
        builder.AddComponentParameter(108, "Offen", _wpGaben != null);
        builder.AddComponentParameter(109, "Titel", MyResource.Resource.KMA_WP_TITEL_BEARBEITEN);
        builder.AddComponentParameter(110, "Kopfzusatz", MarkeProjektsatz);
        builder.AddComponentParameter(111, "Geschlossen", EventCallback.Factory.Create(this, BeiWpVerworfen));
        builder.AddComponentParameter(112, "KindInhalt", (RenderFragment)WpFelderZeichnen);
        builder.CloseComponent();

        // Energy-carrier card, open while _traegerGaben is set. Both the frame and the inner
        // dialog close through TraegerkarteZu.
        builder.OpenComponent<Ueberlagerung>(113);
        builder.AddComponentParameter(114, "Offen", _traegerGaben != null);
        builder.AddComponentParameter(115, "Titel", Texte.TitelEnergietraeger);
        builder.AddComponentParameter(116, "Geschlossen", EventCallback.Factory.Create(this, TraegerkarteZu));
        builder.AddComponentParameter(117, "KindInhalt", (RenderFragment)TraegerZeichnen);
        builder.CloseComponent();

        // The delete question is driven by the _loeschfrage flag and the text in _loeschfrageText.
        // The answer arrives as a nullable bool in BeiLoeschfrage.
        builder.OpenComponent<Rueckfrage>(118);
        builder.AddComponentParameter(119, "Offen", _loeschfrage);
        builder.AddComponentParameter(120, "TitelText", Texte.KnopfLoeschen);
        builder.AddComponentParameter(121, "Frage", _loeschfrageText);
        builder.AddComponentParameter(122, "JaText", Texte.Ja);
        builder.AddComponentParameter(123, "NeinText", Texte.Nein);
        builder.AddComponentParameter(124, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiLoeschfrage));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// Renders the project column header as the label, a space and the bold Summentext, for example
    /// "Summe &lt;b&gt;120 kW&lt;/b&gt;" if Summentext held "120 kW".
    /// </summary>
    private void ProjektKopfZeichnen(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "epos-zweispalten-summe");
        builder.AddContent(2, Texte.Summe);
        builder.AddContent(3, " ");
        builder.OpenElement(4, "b");
        builder.AddContent(5, Summentext);
        builder.CloseElement();
        builder.CloseElement();
    }

    private void KatalogKopfZeichnen(RenderTreeBuilder builder)
    {
        // The Typkennfelder button and its status exist only when a TypkennfelderLaden callback is
        // supplied. The management button below is rendered in every case.
        if (TypkennfelderLaden != null)
        {
            // An empty, hidden span whose class marks a line break before the button in the header
            // row.
            builder.AddMarkupContent(0, "<span class=\"epos-kaeltemaschine-zeilenbruch\" aria-hidden=\"true\"></span>");
            builder.OpenElement(1, "button");
            builder.AddAttribute(2, "type", "button");
            builder.AddAttribute(3, "class", "epos-knopf epos-zweispalten-knopf epos-kaeltemaschine-typkennfelder");
            // Once all maps are loaded, the tooltip says so and the button is disabled. The
            // aria-label keeps the plain button text in both states.
            builder.AddAttribute(4, "title", AlleTypkennfelderGeladen ? Texte.TypkennfelderAlleGeladen : Texte.KnopfTypkennfelder);
            builder.AddAttribute(5, "aria-label", Texte.KnopfTypkennfelder);
            // Blazor writes a bool attribute only when it is true, so false leaves the button
            // clickable.
            builder.AddAttribute(6, "disabled", AlleTypkennfelderGeladen);
            builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TypkennfelderEinspielen));
            builder.AddMarkupContent(8, TypkennfelderSinnbild);
            builder.OpenElement(9, "span");
            builder.AddAttribute(10, "class", "epos-zweispalten-knopftext");
            builder.AddContent(11, Texte.KnopfTypkennfelder);
            builder.CloseElement();
            builder.CloseElement();

            // The status span appears only when TypkennfelderStatus is non-null. role status lets
            // assistive technology announce changes, and a failure adds the --fehler modifier
            // class.
            if (TypkennfelderStatus is { } typstatus)
            {
                builder.OpenElement(12, "span");
                builder.AddAttribute(13, "class", "epos-kaeltemaschine-typstatus"
                    + (_typStatusFehler ? " epos-kaeltemaschine-typstatus--fehler" : ""));
                builder.AddAttribute(14, "role", "status");
                // The tooltip shows the long text _typStatusLang whenever _typStatus is non-empty,
                // and otherwise repeats the short status. This assumes _typStatus is never null.
                builder.AddAttribute(15, "title", _typStatus.Length > 0 ? _typStatusLang : typstatus);
                builder.AddContent(16, typstatus);
                builder.CloseElement();
            }
        }

        builder.OpenElement(17, "button");
        builder.AddAttribute(18, "type", "button");
        builder.AddAttribute(19, "class", "epos-knopf epos-zweispalten-knopf epos-kaeltemaschine-verwaltung");
        builder.AddAttribute(20, "title", Texte.KnopfVerwaltung);
        builder.AddAttribute(21, "aria-label", Texte.KnopfVerwaltung);
        builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VerwaltungOeffnen));
        builder.AddMarkupContent(23, VerwaltungSinnbild);
        builder.OpenElement(24, "span");
        builder.AddAttribute(25, "class", "epos-zweispalten-knopftext");
        builder.AddContent(26, Texte.KnopfVerwaltung);
        builder.CloseElement();
        builder.CloseElement();
    }

    private void ProjektlisteZeichnen(RenderTreeBuilder builder)
    {
        // The project grid gets a fresh queryable over Projektzeilen() on every render. Row
        // classes come from ProjektZeilenklasse, and keyboard navigation goes to BeiProjektTaste.
        builder.OpenComponent<Raster<Listenzeile>>(0);
        builder.AddComponentParameter(1, "Zeilen", Projektzeilen().AsQueryable());
        builder.AddComponentParameter(2, "Zeilenklasse", (Func<Listenzeile, string>)ProjektZeilenklasse);
        builder.AddComponentParameter(3, "Tastenfuehrung", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiProjektTaste));
        builder.AddComponentParameter(4, "Tastenbeschriftung", Texte.ListeProjekt);
        builder.AddComponentParameter(5, "KindInhalt", (RenderFragment)ProjektspaltenZeichnen);
        builder.CloseComponent();
    }

    private void ProjektspaltenZeichnen(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TemplateColumn<Listenzeile>>(0);
        builder.AddComponentParameter(1, "Class", "epos-spalte-kaestchen");
        // The header checkbox gets only the Projekt area and no key, unlike the row boxes below,
        // which carry the row key and name.
        builder.AddComponentParameter(2, "HeaderTemplate", (RenderFragment<ColumnBase<Listenzeile>>)(_ => kopf =>
        {
            kopf.OpenComponent<Wahlkaestchen>(0);
            kopf.AddComponentParameter(1, "Bereich", Auswahlbereich.Projekt);
            kopf.CloseComponent();
        }));
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment<Listenzeile>)(zeile => zelle =>
        {
            zelle.OpenComponent<Wahlkaestchen>(0);
            zelle.AddComponentParameter(1, "Bereich", Auswahlbereich.Projekt);
            zelle.AddComponentParameter(2, "Schluessel", zeile.Schluessel);
            zelle.AddComponentParameter(3, "Kurztext", zeile.Name);
            zelle.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<TemplateColumn<Listenzeile>>(4);
        builder.AddComponentParameter(5, "Title", Texte.SpalteName);
        builder.AddComponentParameter(6, "Class", "epos-spalte-zeilenzelle");
        builder.AddComponentParameter(7, "ChildContent", (RenderFragment<Listenzeile>)(zeile => zelle =>
        {
            zelle.OpenElement(0, "span");
            zelle.AddAttribute(1, "class", "epos-zeilenzelle epos-projektzeile");
            zelle.AddAttribute(2, "title", zeile.Name);
            // aria-current is set to "true" only on the row whose key equals _gewaehlt. A null
            // value makes Blazor omit the attribute on all other rows.
            zelle.AddAttribute(3, "aria-current", zeile.Schluessel == _gewaehlt ? "true" : null);
            // Each row's lambda captures its own row, so a click reports that row's key to
            // ProjektZeileKlick.
            zelle.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ProjektZeileKlick(zeile.Schluessel)));
            zelle.AddContent(5, zeile.Name);
            zelle.CloseElement();
            zelle.AddMarkupContent(6, " ");
            zelle.OpenComponent<Katalogabweichungszeichen>(7);
            // Rows without Km, or without a GeraetId, are looked up with 0.
            zelle.AddComponentParameter(8, "Abweichung", Abw.Von(zeile.Km?.Arbeit.GeraetId ?? 0));
            zelle.CloseComponent();
        }));
        builder.CloseComponent();

        // Each text column takes four sequence numbers: base, Property, Title and the optional
        // Class. The bases therefore step by 4, from 8 to 36, and the pencil column starts at 40,
        // just past 36 to 39.
        Textspalte(builder, 8, z => z.Art, MyResource.Resource.KMA_SP_ART, "epos-kaeltemaschine-spalte-art");
        Textspalte(builder, 12, z => z.Leistung, Texte.SpalteLeistung);
        Textspalte(builder, 16, z => z.Eer, Texte.SpalteEer);
        Textspalte(builder, 20, z => z.Rueckkuehlart, Texte.SpalteRueckkuehlart);
        Textspalte(builder, 24, z => z.Anzahl, Texte.SpalteAnzahl);
        Textspalte(builder, 28, z => z.Traeger, Texte.SpalteTraeger);
        Textspalte(builder, 32, z => z.Zaehler, Texte.SpalteZaehler);
        Textspalte(builder, 36, z => z.Rang, MyResource.Resource.KMA_SP_RANG, "epos-kaeltemaschine-spalte-rang");

        // The pencil column: the header gets a Kopf marker, and each row gets its own hint and a
        // click handler bound to its key.
        builder.OpenComponent<TemplateColumn<Listenzeile>>(40);
        builder.AddComponentParameter(41, "Class", "epos-spalte-stift");
        builder.AddComponentParameter(42, "HeaderTemplate", (RenderFragment<ColumnBase<Listenzeile>>)(_ => kopf =>
        {
            kopf.OpenComponent<Zeilenstift>(0);
            kopf.AddComponentParameter(1, "Kopf", true);
            kopf.CloseComponent();
        }));
        builder.AddComponentParameter(43, "ChildContent", (RenderFragment<Listenzeile>)(zeile => zelle =>
        {
            zelle.OpenComponent<Zeilenstift>(0);
            zelle.AddComponentParameter(1, "Hinweis", StiftHinweis(zeile));
            zelle.AddComponentParameter(2, "Geklickt", EventCallback.Factory.Create(this, () => BeiProjektStift(zeile.Schluessel)));
            zelle.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// PropertyColumn takes an expression rather than a delegate, and QuickGrid reads it to get
    /// values and sorting. The helper uses sequenz to sequenz+3, so callers must space their bases
    /// at least 4 apart. When klasse is null, Class is left unset and the column's default applies.
    /// </summary>
    private static void Textspalte(RenderTreeBuilder builder, int sequenz, Expression<Func<Listenzeile, string>> wert,
                                   string titel, string? klasse = null)
    {
        builder.OpenComponent<PropertyColumn<Listenzeile, string>>(sequenz);
        builder.AddComponentParameter(sequenz + 1, "Property", wert);
        builder.AddComponentParameter(sequenz + 2, "Title", titel);
        if (klasse != null)
        {
            builder.AddComponentParameter(sequenz + 3, "Class", klasse);
        }
        builder.CloseComponent();
    }

    private void KataloglisteZeichnen(RenderTreeBuilder builder)
    {
        // The catalog list has two separate selections. Gewaehlt, through _katalogGewaehlt, is the
        // single current row, reported to KatalogZeileWaehlen. Gewaehlte, through
        // _katalogKaestchen, is the set of ticked boxes, reported to BeiKatalogKaestchen.
        builder.OpenComponent<Katalogliste>(0);
        builder.AddComponentParameter(1, "Profil", Profil);
        builder.AddComponentParameter(2, "Zeilen", _katalog);
        builder.AddComponentParameter(3, "Filterstand", _filterstand);
        builder.AddComponentParameter(4, "Werkzeug", KatalogWerkzeug);
        builder.AddComponentParameter(5, "Gewaehlt", _katalogGewaehlt);
        builder.AddComponentParameter(6, "GewaehltChanged", EventCallback.Factory.Create<string>(this, KatalogZeileWaehlen));
        builder.AddComponentParameter(7, "Vergleichsparameter", Vergleichsparameter);
        builder.AddComponentParameter(8, "ZeileIstWahl", true);
        builder.AddComponentParameter(9, "Kaestchen", true);
        builder.AddComponentParameter(10, "Gewaehlte", _katalogKaestchen);
        builder.AddComponentParameter(11, "GewaehlteChanged",
            EventCallback.Factory.Create<IReadOnlyList<string>>(this, BeiKatalogKaestchen));
        // The row pencil hands the whole filter row to BeiKatalogStift. The list instance is kept
        // in _katalogliste for direct calls.
        builder.AddComponentParameter(12, "Bearbeiten", EventCallback.Factory.Create<Katalogfilterzeile>(this, BeiKatalogStift));
        builder.AddComponentParameter(13, "BearbeitenHinweis", MyResource.Resource.AUSWAHL_BTN_BEARBEITEN_KATALOG_HINWEIS);
        builder.AddComponentReferenceCapture(14, wert => _katalogliste = (Katalogliste)wert);
        builder.CloseComponent();
    }

    private void KatalogFussZeichnen(RenderTreeBuilder builder)
    {
        // When the comparison mixes kinds, the compare button is drawn only in a seemingly
        // disabled state. A click explains that one kind must be chosen.
        if (VergleichGemischt)
        {
            GesperrterKnopf(builder, 0, "epos-knopf epos-knopf--vergleichen",
                MyResource.Resource.KMA_VERGLEICH_EINE_ART, MyResource.Resource.AUSWAHL_BTN_VERGLEICHEN);
        }

        builder.OpenComponent<Katalogschloss>(10);
        // The lock control switches to the heat-pump lock path when the selected catalog record is
        // a heat pump. Both a lock switch and a rejection report back through a string callback.
        builder.AddComponentParameter(11, "Weg", KatalogsatzIstWaermepumpe ? SchlossWaermepumpe : Schloss);
        builder.AddComponentParameter(12, "Zeile", _katalogZeile);
        builder.AddComponentParameter(13, "Sperrgrund", KatalogSperrgrund);
        builder.AddComponentParameter(14, "JaText", Texte.Ja);
        builder.AddComponentParameter(15, "NeinText", Texte.Nein);
        builder.AddComponentParameter(16, "Geschaltet", EventCallback.Factory.Create<string>(this, BeiSchlossGeschaltet));
        builder.AddComponentParameter(17, "Abgelehnt", EventCallback.Factory.Create<string>(this, BeiSchlossAbgelehnt));
        builder.AddComponentReferenceCapture(18, wert => _katalogschloss = (Katalogschloss)wert);
        builder.CloseComponent();

        // Löschen: ist der Katalogsatz gesperrt, nennt der Knopf nur den Grund.
        if (KatalogLoeschen != null || WpKatalogLoeschen != null)
        {
            // A lock reason replaces the real delete button with a seemingly disabled one that
            // shows the reason. Without a reason, delete is enabled only while catalog entries are
            // targeted, and a click goes to BeiLoeschenGefragt.
            if (KatalogSperrgrund is { } grund)
            {
                GesperrterKnopf(builder, 20, "epos-knopf epos-knopf--loeschen", grund, Texte.KnopfLoeschen);
            }
            else
            {
                Knopf(builder, 30, "epos-knopf epos-knopf--loeschen", null, KatalogZiele().Count == 0,
                    EventCallback.Factory.Create<MouseEventArgs>(this, BeiLoeschenGefragt), Texte.KnopfLoeschen);
            }
        }

        // The edit button for a heat-pump record is chosen in three steps. An editable project
        // heat pump gets a working button. With no project heat pump, the catalog record gets a
        // working button if it can be edited, otherwise a blocked one. A project heat pump that
        // cannot be edited gets a blocked button with its own reason.
        if (SatzIstWaermepumpe)
        {
            if (WpBearbeitbar)
            {
                Knopf(builder, 40, "epos-knopf epos-knopf--bearbeiten-wp",
                    MyResource.Resource.AUSWAHL_BTN_BEARBEITEN_PROJEKT_HINWEIS, false,
                    EventCallback.Factory.Create<MouseEventArgs>(this, BeiWpBearbeiten),
                    MyResource.Resource.AUSWAHL_BTN_BEARBEITEN);
            }
            else if (AktuellWp == null)
            {
                if (WpKatalogBearbeitbar)
                {
                    Knopf(builder, 50, "epos-knopf epos-knopf--bearbeiten-wp",
                        MyResource.Resource.AUSWAHL_BTN_BEARBEITEN_KATALOG_HINWEIS, false,
                        EventCallback.Factory.Create<MouseEventArgs>(this, BeiWpKatalogBearbeiten),
                        MyResource.Resource.AUSWAHL_BTN_BEARBEITEN);
                }
                else
                {
                    GesperrterKnopf(builder, 60, "epos-knopf epos-knopf--bearbeiten-wp",
                        MyResource.Resource.KMA_WP_KATALOG_NAHT_FEHLT, MyResource.Resource.AUSWAHL_BTN_BEARBEITEN);
                }
            }
            else
            {
                GesperrterKnopf(builder, 70, "epos-knopf epos-knopf--bearbeiten-wp",
                    MyResource.Resource.KMA_WP_BEARBEITEN_GESPERRT, MyResource.Resource.AUSWAHL_BTN_BEARBEITEN);
            }

            // For a project heat pump with energy-carrier data, the energy-cost button is always
            // shown blocked, with the reason as tooltip.
            if (AktuellWp != null && EnergietraegerGaben != null)
            {
                GesperrterKnopf(builder, 80, "epos-knopf epos-knopf--energiekosten-wp",
                    MyResource.Resource.KMA_ENERGIEKOSTEN_WP, Texte.KostenEnergie);
            }
        }
        else if (SatzArt == Satzmarke.Projektsatz)
        {
            // For a project record, editing is disabled until at least one project entry is
            // targeted.
            Knopf(builder, 90, "epos-knopf epos-knopf--bearbeiten-projekt",
                MyResource.Resource.AUSWAHL_BTN_BEARBEITEN_PROJEKT_HINWEIS, ProjektZiele().Count == 0,
                EventCallback.Factory.Create<MouseEventArgs>(this, BeiProjektBearbeiten),
                MyResource.Resource.AUSWAHL_BTN_BEARBEITEN);
        }
        else
        {
            // The Count check matters because All returns true on an empty list. Two targets that
            // are both protected give the "lift the lock first" hint. One unprotected target out
            // of two gives the normal hint, and none gives the normal hint with the button
            // disabled.
            string hinweis = KatalogZiele().Count > 0 && KatalogZiele().All(z => z.Geschuetzt)
                ? MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN
                : MyResource.Resource.AUSWAHL_BTN_BEARBEITEN_KATALOG_HINWEIS;
            Knopf(builder, 100, "epos-knopf epos-knopf--bearbeiten-katalog", hinweis, KatalogZiele().Count == 0,
                EventCallback.Factory.Create<MouseEventArgs>(this, BeiKatalogBearbeiten),
                MyResource.Resource.AUSWAHL_BTN_BEARBEITEN);
        }
    }

    private void KatalogFussRechtsZeichnen(RenderTreeBuilder builder)
    {
        // The New button exists only when catalog parameters are supplied.
        if (KatalogGaben != null)
        {
            Knopf(builder, 0, "epos-knopf epos-knopf--neu", MyResource.Resource.KMA_HINWEIS_NEU_ART, false,
                EventCallback.Factory.Create<MouseEventArgs>(this, BeiNeu), MyResource.Resource.AUSWAHL_BTN_NEU);
        }
    }

    /// <summary>
    /// A real button. A null titel makes Blazor omit the title attribute, and gesperrt sets the
    /// native disabled state, which suppresses clicks. The helper uses sequenz to sequenz+6, so
    /// callers space their bases by 10.
    /// </summary>
    private static void Knopf(RenderTreeBuilder builder, int sequenz, string klasse, string? titel, bool gesperrt,
                              EventCallback<MouseEventArgs> klick, string text)
    {
        builder.OpenElement(sequenz, "button");
        builder.AddAttribute(sequenz + 1, "type", "button");
        builder.AddAttribute(sequenz + 2, "class", klasse);
        builder.AddAttribute(sequenz + 3, "title", titel);
        builder.AddAttribute(sequenz + 4, "disabled", gesperrt);
        builder.AddAttribute(sequenz + 5, "onclick", klick);
        builder.AddContent(sequenz + 6, text);
        builder.CloseElement();
    }

    /// <summary>
    /// Ein Knopf, der nur scheinbar gesperrt ist: ein Klick nennt den Grund.
    /// </summary>
    private void GesperrterKnopf(RenderTreeBuilder builder, int sequenz, string klasse, string grund, string text)
    {
        builder.OpenElement(sequenz, "button");
        builder.AddAttribute(sequenz + 1, "type", "button");
        builder.AddAttribute(sequenz + 2, "class", klasse);
        // aria-disabled marks the button as disabled for assistive technology without the native
        // disabled attribute. A click therefore still fires and can report the reason.
        builder.AddAttribute(sequenz + 3, "aria-disabled", "true");
        builder.AddAttribute(sequenz + 4, "title", grund);
        // The lambda captures grund and passes it to BeiSchlossAbgelehnt, the same handler that
        // lock rejections use.
        builder.AddAttribute(sequenz + 5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiSchlossAbgelehnt(grund)));
        builder.AddContent(sequenz + 6, text);
        builder.CloseElement();
    }

    /// <summary>
    /// Two help buttons with fixed help keys and the assistant turned off. The second uses a
    /// literal short text instead of a resource. The same fragment also serves as SatzKopfKnoepfe
    /// for Zweispaltenauswahl.
    /// </summary>
    private void BerechnungshilfeZeichnen(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "epos-berechnungshilfe");
        builder.OpenComponent<InfoKnopf>(2);
        builder.AddComponentParameter(3, "Schluessel", "Form_Kaeltemaschine.Grundlagen");
        builder.AddComponentParameter(4, "StandardKurztext", MyResource.Resource.HILFE_GRUNDLAGEN_KNOPF);
        builder.AddComponentParameter(5, "MitAssistent", false);
        builder.CloseComponent();
        builder.AddMarkupContent(6, " ");
        builder.OpenComponent<InfoKnopf>(7);
        builder.AddComponentParameter(8, "Schluessel", "Form_Kaeltemaschine.Berechnung");
        builder.AddComponentParameter(9, "StandardKurztext", "Berechnung: Kühlung");
        builder.AddComponentParameter(10, "MitAssistent", false);
        builder.CloseComponent();
        builder.CloseElement();
    }

    private void SatzZeichnen(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-leiste");
        // The cost bar needs a current project row plus either a cost callback or energy-carrier
        // data. A catalog-only selection never shows it.
        if (Aktuell is { } kostenZeile && (KostenOeffnen != null || EnergietraegerGaben != null))
        {
            builder.OpenComponent<KostenKnoepfeLeiste>(2);
            // When KostenOeffnen is null the investment button gets no delegate. Otherwise the
            // bool the bar supplies is passed on with the captured row to BeiKosten.
            builder.AddComponentParameter(3, "KostenOeffnen",
                KostenOeffnen == null ? null : new Func<bool, Task>(b => BeiKosten(kostenZeile, b)));
            builder.AddComponentParameter(4, "EnergiekostenOeffnen", EnergiekostenWeg(kostenZeile));
            builder.AddComponentParameter(5, "EnergieSperrgrund", EnergiekostenSperrgrund(kostenZeile));
            builder.AddComponentParameter(6, "EnergieAbgelehnt", EventCallback.Factory.Create<string>(this, EnergiekostenAbgelehnt));
            builder.AddComponentParameter(7, "InvestText", Texte.KostenInvest);
            builder.AddComponentParameter(8, "BetriebText", Texte.KostenBetrieb);
            builder.AddComponentParameter(9, "EnergieText", Texte.KostenEnergie);
            builder.CloseComponent();
        }
        builder.AddMarkupContent(10, "<span class=\"epos-leiste-fueller\"></span>");
        // Nests the help-button fragment inside the toolbar div.
        builder.AddContent(11, (RenderFragment)BerechnungshilfeZeichnen);
        builder.CloseElement();

        // Without device data only the toolbar and an empty-record note are rendered. The early
        // return leaves every later sequence number out of this render.
        if (SatzGeraet is not { } geraet)
        {
            builder.OpenElement(12, "p");
            builder.AddAttribute(13, "class", "epos-zweispalten-satzleer");
            builder.AddContent(14, MyResource.Resource.AUSWAHL_SATZ_LEER);
            builder.CloseElement();
            return;
        }

        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "epos-kaeltemaschine-satz epos-kaeltemaschine-satz--steckbrief");
        builder.OpenElement(17, "aside");
        builder.AddAttribute(18, "class", "epos-kaeltemaschine-steckbriefspalte");
        builder.OpenComponent<Gruppenkopf>(19);
        builder.AddComponentParameter(20, "Titel", MyResource.Resource.KMA_GRUPPE_STECKBRIEF);
        builder.AddComponentParameter(21, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<Geraetesteckbrief>(0);
            inhalt.AddComponentParameter(1, "Titel", MyResource.Resource.KMA_GRUPPE_STECKBRIEF);
            inhalt.AddComponentParameter(2, "TitelAnzeigen", false);
            inhalt.AddComponentParameter(3, "Klasse", "epos-kaeltemaschine-steckbrief");
            // The profile lines combine the device data, the project row's working data (null for
            // a pure catalog record), _kosten and the texts.
            inhalt.AddComponentParameter(4, "Zeilen", KaeltemaschineSteckbrief.Zeilen(geraet, Aktuell?.Arbeit, _kosten, Texte));
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "epos-kaeltemaschine-satzfelder");
        // Configuration fields exist only for a project row. SetKey on the row key makes Blazor
        // build a new component when another row is chosen, instead of reusing the old one's
        // state.
        if (Aktuell is { } zeile)
        {
            builder.OpenComponent<KaeltemaschineKonfiguration>(24);
            builder.AddComponentParameter(25, "Daten", zeile.Arbeit);
            builder.AddComponentParameter(26, "Texte", Texte);
            builder.AddComponentParameter(27, "Stromtraeger", Stromtraeger);
            builder.AddComponentParameter(28, "ProjektStromtraeger", ProjektStromtraeger);
            builder.AddComponentParameter(29, "Geaendert", EventCallback.Factory.Create(this, Nachziehen));
            builder.AddComponentParameter(30, "Rueckkuehlung", _rueckkuehlung);
            builder.AddComponentParameter(31, "RueckkuehlwerkeOeffnen", EventCallback.Factory.Create(this, RueckkuehlwerkeWeg));
            builder.AddComponentParameter(32, "RueckkuehlwerkNeu", EventCallback.Factory.Create(this, RueckkuehlwerkNeuWeg));
            builder.AddComponentParameter(33, "Kopplung", _kopplung);
            builder.AddComponentParameter(34, "Sorption", _sorption);
            builder.SetKey(zeile.Schluessel);
            builder.CloseComponent();
        }
        else if (KatalogsatzGesperrt)
        {
            // A locked catalog record with no project row shows a note combining read-only mode
            // with the hint to lift the lock first.
            builder.OpenElement(35, "p");
            builder.AddAttribute(36, "class", "epos-satzbearbeitung-hinweis");
            builder.AddAttribute(37, "role", "note");
            builder.AddContent(38, MyResource.Resource.SATZBEARB_NUR_LESEN);
            builder.AddContent(39, " ");
            builder.AddContent(40, MyResource.Resource.ADM_SCHLOSS_ERST_AUFHEBEN);
            builder.CloseElement();
        }

        // The pattern `is > 0` is false for a null GeraetId. Only project rows taken from a
        // catalog device with a positive id get the deviation bar.
        if (Aktuell is { } abwZeile && abwZeile.Arbeit.GeraetId is > 0)
        {
            builder.OpenComponent<Katalogabweichungsleiste>(41);
            builder.AddComponentParameter(42, "Abweichung", Abw.Von(abwZeile.Arbeit.GeraetId.Value));
            builder.AddComponentParameter(43, "SatzName", abwZeile.Arbeit.Bezeichner);
            builder.AddComponentParameter(44, "Erneuern", EventCallback.Factory.Create(this, BeiKatalogErneuern));
            // The renew action is blocked whenever Abw.KannErneuern is false.
            builder.AddComponentParameter(45, "Gesperrt", !Abw.KannErneuern);
            builder.AddComponentParameter(46, "JaText", Texte.Ja);
            builder.AddComponentParameter(47, "NeinText", Texte.Nein);
            builder.CloseComponent();
        }

        builder.OpenComponent<Formulargruppe>(48);
        builder.AddComponentParameter(49, "Titel", Texte.GruppeGeraet);
        builder.AddComponentParameter(50, "KindInhalt", (RenderFragment)(gruppe =>
        {
            gruppe.OpenComponent<Formularraster>(0);
            gruppe.AddComponentParameter(1, "KindInhalt", (RenderFragment)(raster => GeraetefelderZeichnen(raster, geraet)));
            gruppe.CloseComponent();
            gruppe.OpenComponent<Herleitungszeile>(2);
            gruppe.AddComponentParameter(3, "Text", Texte.HinweisKatalog);
            gruppe.CloseComponent();
        }));
        builder.CloseComponent();

        // The characteristics group appears only when Kennlinienbilder or Teillastbild is
        // available. Its frame uses the key KENNLINIE_KAELTE so FeldAbweichend can flag it like a
        // single field.
        if (Kennlinienbilder != null || Teillastbild != null)
        {
            builder.OpenComponent<Formulargruppe>(51);
            builder.AddComponentParameter(52, "Titel", Texte.GruppeKenndaten);
            builder.AddComponentParameter(53, "KindInhalt", (RenderFragment)(gruppe =>
            {
                gruppe.OpenComponent<Abweichungsrahmen>(0);
                gruppe.AddComponentParameter(1, "Abweichend", FeldAbweichend);
                gruppe.AddComponentParameter(2, "Schluessel", "KENNLINIE_KAELTE");
                gruppe.AddComponentParameter(3, "ChildContent", (RenderFragment)(rahmen => rahmen.AddContent(0, KennlinienbildAufbauen)));
                gruppe.CloseComponent();
            }));
            builder.CloseComponent();
        }

        // Closes the satzfelder div, then the outer satz div opened at 561.
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Every device field here is read-only. The name is a plain Textfeld, and all other fields sit
    /// in deviation frames keyed by a field name. Numeric values go through Zahl with the second
    /// argument shown, and are marked kurz.
    /// </summary>
    private void GeraetefelderZeichnen(RenderTreeBuilder builder, KaeltemaschineGeraetwerte geraet)
    {
        builder.OpenComponent<Textfeld>(0);
        builder.AddComponentParameter(1, "Bezeichnung", Texte.LabelBezeichner);
        builder.AddComponentParameter(2, "Wert", geraet.Bezeichner);
        builder.AddComponentParameter(3, "NurLesen", true);
        builder.CloseComponent();

        AbweichungsfeldZeichnen(builder, 10, "Firma", Texte.LabelFirma, null, geraet.Firma, false);
        AbweichungsfeldZeichnen(builder, 20, "Typ", Texte.LabelTyp, null, geraet.Typ, false);
        AbweichungsfeldZeichnen(builder, 30, "Nennkaelteleistung_kW", Texte.LabelNennkaelteleistung, Texte.EinheitKw,
            Zahl(geraet.Nennkaelteleistung, 1), true);
        AbweichungsfeldZeichnen(builder, 40, "Nenn_EER", Texte.LabelNennEer, null, Zahl(geraet.NennEer, 2), true);
        AbweichungsfeldZeichnen(builder, 50, "Rueckkuehlart", Texte.LabelRueckkuehlart, null, geraet.Rueckkuehlart, false);
        AbweichungsfeldZeichnen(builder, 60, "Mindestteillast_Prozent", Texte.LabelMindestteillast, Texte.EinheitProzent,
            Zahl(geraet.Mindestteillast, 0), true);
        AbweichungsfeldZeichnen(builder, 70, "Kaltwasser_Vorlauf_Min", Texte.LabelKaltwasserMin, Texte.EinheitGradC,
            Zahl(geraet.KaltwasserMin, 1), true);

        // Partial-load, compressor-control, cycling-loss and map-edge fields are left out for
        // sorption devices.
        if (!geraet.Sorption)
        {
            AbweichungsfeldZeichnen(builder, 80, "Teillast_Weg", Texte.LabelTeillastWeg, null, geraet.TeillastWeg, false);
            AbweichungsfeldZeichnen(builder, 90, "Verdichterregelung", Texte.LabelVerdichterregelung, null,
                geraet.Verdichterregelung, false);
            AbweichungsfeldZeichnen(builder, 100, "Taktverlustfaktor_Cd", Texte.LabelTaktverlust, null,
                geraet.Taktverlustfaktor, true);
            AbweichungsfeldZeichnen(builder, 110, "Kennfeld_Randweg", Texte.LabelKennfeldrand, null, geraet.Kennfeldrand, false);
        }

        // The calculation-path field appears only for a non-empty Rechenweg. This relies on
        // Rechenweg never being null.
        if (geraet.Rechenweg.Length > 0)
        {
            builder.OpenComponent<Textfeld>(120);
            builder.AddComponentParameter(121, "Bezeichnung", Texte.R744.Rechenweg);
            builder.AddComponentParameter(122, "Wert", geraet.Rechenweg);
            builder.AddComponentParameter(123, "NurLesen", true);
            builder.CloseComponent();
        }

        // The free-cooling line appears only when Lesezeile returns text. It gets the project
        // row's KuehlVorlauf, or null for a catalog-only record.
        if (FreikuehlungVorschau.Lesezeile(geraet, Aktuell?.Arbeit.KuehlVorlauf, Texte.Freikuehlung) is { } freikuehlung)
        {
            builder.OpenComponent<Textfeld>(130);
            builder.AddComponentParameter(131, "Bezeichnung", Texte.Freikuehlung.Gruppe);
            builder.AddComponentParameter(132, "Wert", freikuehlung);
            builder.AddComponentParameter(133, "NurLesen", true);
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Wraps one read-only Textfeld in an Abweichungsrahmen keyed by schluessel, which
    /// FeldAbweichend uses to decide whether to highlight it. The outer helper uses sequenz to
    /// sequenz+3. The inner fragment runs on its own builder, so its fixed numbers 0 to 5 cannot
    /// collide with the caller's.
    /// </summary>
    private void AbweichungsfeldZeichnen(RenderTreeBuilder builder, int sequenz, string schluessel, string bezeichnung,
                                         string? einheit, string wert, bool kurz)
    {
        builder.OpenComponent<Abweichungsrahmen>(sequenz);
        builder.AddComponentParameter(sequenz + 1, "Abweichend", FeldAbweichend);
        builder.AddComponentParameter(sequenz + 2, "Schluessel", schluessel);
        builder.AddComponentParameter(sequenz + 3, "ChildContent", (RenderFragment)(rahmen =>
        {
            rahmen.OpenComponent<Textfeld>(0);
            rahmen.AddComponentParameter(1, "Bezeichnung", bezeichnung);
            if (einheit != null)
            {
                // Einheit and Kurz are only passed when set, so an omitted one keeps the
                // Textfeld's default instead of an explicit null or false.
                rahmen.AddComponentParameter(2, "Einheit", einheit);
            }
            rahmen.AddComponentParameter(3, "Wert", wert);
            rahmen.AddComponentParameter(4, "NurLesen", true);
            if (kurz)
            {
                rahmen.AddComponentParameter(5, "Kurz", true);
            }
            rahmen.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void WpBlattZeichnen(RenderTreeBuilder builder)
    {
        // The heat-pump sheet content needs both the base parameters and a sheet row. If either is
        // missing the sheet stays empty even when open.
        if (WaermepumpeStammGaben != null && _wpBlattZeile != null)
        {
            builder.OpenComponent<WaermepumpeKatalogsatzBlatt>(0);
            builder.AddComponentParameter(1, "Gaben", WaermepumpeStammGaben);
            builder.AddComponentParameter(2, "StammId", _wpBlattStammId);
            builder.AddComponentParameter(3, "Zeile", _wpBlattZeile);
            builder.AddComponentParameter(4, "Profil", Profil);
            builder.AddComponentParameter(5, "Schloss", SchlossWaermepumpe);
            builder.AddComponentParameter(6, "Uebersicht", VergleichsparameterWp);
            builder.AddComponentParameter(7, "Gespeichert", EventCallback.Factory.Create<string>(this, BeiWpBlattGespeichert));
            builder.AddComponentParameter(8, "SchlossGeschaltet", EventCallback.Factory.Create<string>(this, BeiWpBlattSchloss));
            builder.AddComponentReferenceCapture(9, wert => _wpBlatt = (WaermepumpeKatalogsatzBlatt)wert);
            builder.CloseComponent();
        }
    }

    private void RkwBlattZeichnen(RenderTreeBuilder builder)
    {
        if (_rkwGaben != null)
        {
            builder.OpenComponent<RueckkuehlwerkDialog>(0);
            // Spreads the _rkwGaben dictionary as parameters, then adds TitelText, NeuBeimStart
            // and the close callback. The bool result of the close is dropped, and every close
            // returns from the sheet.
            builder.AddMultipleAttributes(1, _rkwGaben);
            builder.AddComponentParameter(2, "TitelText", "");
            builder.AddComponentParameter(3, "NeuBeimStart", _rkwNeu);
            builder.AddComponentParameter(4, "Geschlossen", EventCallback.Factory.Create<bool>(this, _ => RkwBlattZurueck()));
            builder.CloseComponent();
        }
    }

    private void EditorZeichnen(RenderTreeBuilder builder)
    {
        if (_editorGaben != null)
        {
            builder.OpenComponent<KaeltemaschineKatalogDialog>(0);
            // The editor gets its parameter dictionary plus the preselection, the record-only flag
            // and the new-on-start flag. Its bool result goes straight to EditorFertig.
            builder.AddMultipleAttributes(1, _editorGaben);
            builder.AddComponentParameter(2, "TitelText", "");
            builder.AddComponentParameter(3, "Vorwahl", _editorVorwahl);
            builder.AddComponentParameter(4, "NurSatz", _editorNurSatz);
            builder.AddComponentParameter(5, "NeuBeimStart", _editorNeu);
            builder.AddComponentParameter(6, "Geschlossen", EventCallback.Factory.Create<bool>(this, EditorFertig));
            builder.CloseComponent();
        }
    }

    private void WpFelderZeichnen(RenderTreeBuilder builder)
    {
        if (_wpGaben != null)
        {
            // Any heat-pump error shows as a warning above the fields, inside the overlay rather
            // than in the main banners.
            if (!string.IsNullOrEmpty(_wpFehler))
            {
                builder.OpenComponent<Warnbanner>(0);
                builder.AddComponentParameter(1, "Stufe", WarnStufe.Warnung);
                builder.AddComponentParameter(2, "Text", _wpFehler);
                builder.CloseComponent();
            }
            builder.OpenComponent<WaermepumpeAnlageFelder>(3);
            builder.AddMultipleAttributes(4, _wpGaben.Gaben);
            builder.AddComponentParameter(5, "KostenleisteAnzeigen", false);
            // Keyed by IdAnlage, so editing another plant creates fresh field components. The
            // instance is kept in _wpFelder for the save handler.
            builder.SetKey(_wpGaben.IdAnlage);
            builder.AddComponentReferenceCapture(6, wert => _wpFelder = (WaermepumpeAnlageFelder)wert);
            builder.CloseComponent();
            // This save bar belongs to the overlay: its result goes to BeiWpUebernommen, not to
            // the main dialog's BeiErgebnis.
            builder.OpenComponent<SpeichernLeiste>(7);
            builder.AddComponentParameter(8, "OkText", Texte.Ok);
            builder.AddComponentParameter(9, "AbbrechenText", Texte.Abbrechen);
            builder.AddComponentParameter(10, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiWpUebernommen));
            builder.CloseComponent();
        }
    }

    private void TraegerZeichnen(RenderTreeBuilder builder)
    {
        // The energy-carrier dialog is drawn without its own title, since the overlay shows one.
        // Its bool result is dropped and closing always calls TraegerkarteZu.
        if (_traegerGaben != null)
        {
            builder.OpenComponent<EnergietraegerDialog>(0);
            builder.AddMultipleAttributes(1, _traegerGaben);
            builder.AddComponentParameter(2, "TitelAnzeigen", false);
            builder.AddComponentParameter(3, "Geschlossen", EventCallback.Factory.Create<bool>(this, _ => TraegerkarteZu()));
            builder.CloseComponent();
        }
    }
}
