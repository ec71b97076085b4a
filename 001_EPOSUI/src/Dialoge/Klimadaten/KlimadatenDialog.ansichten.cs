/*
 * Renders the climate-data dialog by building the Blazor render tree by hand instead of using
 * Razor markup. BuildRenderTree wraps everything in a cascading value, and ZeichneDialog lays out
 * the header, catalog frame, button bar and every overlay. Sub-views come from private methods
 * that return or fill RenderFragments: ZeichneListe, ZeichneAuswahl and ZeichneBlatt for the
 * catalog, ZeichneImport with its field and preview helpers for the import overlay. All state
 * lives in the fields of the partial class. Event handlers defined elsewhere in the class change
 * those fields, and the next render shows the result. Each overlay or question is rendered on
 * every pass, and its Offen parameter is driven by a field such as _importOffen, _grossOffen or
 * _exportRegion.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Export;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Klimadaten;

/// <summary>Ansicht des Klimadatendialogs: Regionskatalog mit Auswahlleiste und
/// Stammblatt (Jahresverlauf, Herkunft, Sommerklima), darunter die Leiste mit
/// Import und Beenden sowie die Überlagerungen für Import, Großansicht, Export,
/// Sommerklimakarte, Rückfragen und Nachladebericht.</summary>
public partial class KlimadatenDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Wraps the whole dialog in a CascadingValue of type Ganglinienexport that carries CsvNaht.
    /// Any descendant declaring a cascading parameter of that type receives this object without it
    /// being passed through each component. ZeichneDialog is handed over as ChildContent, so it
    /// runs inside the CascadingValue's own render pass with its own sequence-number space.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CascadingValue<Ganglinienexport>>(0);
        builder.AddComponentParameter(1, "Value", CsvNaht);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)ZeichneDialog);
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds the dialog body in a fixed order: header, optional banner, catalog frame, status bar,
    /// then the overlays and questions. The overlays come last so they are rendered after the main
    /// content. Sequence numbers are literal constants that must stay the same for the same source
    /// position across renders. Gaps between them are harmless, but reusing one for a different
    /// element in the same scope would confuse the diff.
    /// </summary>
    private void ZeichneDialog(RenderTreeBuilder builder)
    {
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "epos-dialog epos-katalog-dialog epos-klimadaten");
        // A tabindex of -1 lets the div take focus from script without joining the tab order, so
        // BeiTaste can receive key presses while focus sits on the dialog itself.
        builder.AddAttribute(5, "tabindex", "-1");
        builder.AddAttribute(6, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // The element reference is reassigned on every render, so _wurzel always points at the
        // live root div once the first render has completed.
        builder.AddElementReferenceCapture(7, wert => { _wurzel = wert; });

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "epos-dialog-kopf");
        builder.OpenElement(10, "h1");
        builder.AddAttribute(11, "class", "epos-dialog-titel");
        builder.AddContent(12, TitelText);
        builder.CloseElement();
        builder.OpenComponent<InfoKnopf>(14);
        builder.AddComponentParameter(15, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();
        builder.OpenComponent<Schliesskreuz>(17);
        builder.AddComponentParameter(18, "Geschlossen", EventCallback.Factory.Create(this, BeiSchliessen));
        builder.CloseComponent();
        builder.CloseElement();

        // Only a non-empty message shows the banner; _meldung must never be null because its
        // Length is read directly.
        if (_meldung.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(19);
            builder.AddComponentParameter(20, "Stufe", _meldungStufe);
            builder.AddComponentParameter(21, "Text", _meldung);
            builder.CloseComponent();
        }

        // The catalog frame gets three separate fragments for the list, the selection bar and the
        // master sheet. BlattOffen from the selection state is passed along with them.
        builder.OpenComponent<Katalograhmen>(22);
        builder.AddComponentParameter(23, "Dialogname", nameof(KlimadatenDialog));
        builder.AddComponentParameter(24, "BlattOffen", _auswahl.BlattOffen);
        builder.AddComponentParameter(25, "Liste", (RenderFragment)ZeichneListe);
        builder.AddComponentParameter(38, "Auswahl", (RenderFragment)ZeichneAuswahl);
        builder.AddComponentParameter(46, "Blatt", (RenderFragment)ZeichneBlatt);
        builder.CloseComponent();

        builder.OpenElement(138, "div");
        builder.AddAttribute(139, "class", "epos-leiste");
        builder.OpenElement(140, "span");
        builder.AddAttribute(141, "class", "epos-leiste-fueller epos-status");
        builder.AddAttribute(142, "role", "status");
        builder.AddContent(143, _status);
        builder.CloseElement();
        // The import button exists only when an Importieren delegate is set; without it the dialog
        // has no way to start the import overlay.
        if (Importieren != null)
        {
            builder.OpenElement(144, "button");
            builder.AddAttribute(145, "type", "button");
            builder.AddAttribute(146, "class", "epos-knopf epos-importknopf");
            builder.AddAttribute(147, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ImportOeffnen));
            builder.AddContent(148, ImportOeffnenText);
            builder.CloseElement();
        }
        builder.OpenElement(149, "button");
        builder.AddAttribute(150, "type", "button");
        builder.AddAttribute(151, "class", "epos-knopf epos-knopf--primaer");
        builder.AddAttribute(152, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSchliessen));
        builder.AddContent(153, BeendenText);
        builder.CloseElement();
        builder.CloseElement();

        // Import overlay. Closing it, by its own close control or by the import's cancel button,
        // goes through ImportSchliessen. ZeichneImport returns early while _importOffen is false,
        // so no import fields are built for a closed overlay.
        builder.OpenComponent<Ueberlagerung>(155);
        builder.AddComponentParameter(156, "Offen", _importOffen);
        builder.AddComponentParameter(157, "Titel", ImportTitelText);
        builder.AddComponentParameter(158, "Geschlossen", EventCallback.Factory.Create(this, ImportSchliessen));
        builder.AddComponentParameter(159, "KindInhalt", (RenderFragment)ZeichneImport);
        builder.CloseComponent();

        // Enlarged diagram overlay. Closing it only clears _grossOffen; the selected tab in
        // _reiter stays as it is, so reopening shows the same diagram.
        builder.OpenComponent<Ueberlagerung>(493);
        builder.AddComponentParameter(494, "Offen", _grossOffen);
        builder.AddComponentParameter(495, "Titel", GrossTitel);
        builder.AddComponentParameter(496, "Zusatzklasse", "epos-ueberlagerung--breit");
        builder.AddComponentParameter(497, "Geschlossen", EventCallback.Factory.Create(this, () => { _grossOffen = false; }));
        builder.AddComponentParameter(498, "KindInhalt", (RenderFragment)ZeichneGrossansicht);
        builder.CloseComponent();

        // The export overlay is open exactly while _exportRegion is non-null. Closing it through
        // the overlay calls ExportFertig(null), the same handler the export dialog calls with its
        // string result. SetKey on the region makes Blazor build a new KlimaExportDialog when the
        // region changes instead of reusing one with the previous region's state.
        builder.OpenComponent<Ueberlagerung>(524);
        builder.AddComponentParameter(525, "Offen", _exportRegion != null);
        builder.AddComponentParameter(526, "Titel", Resource.KEXP_TITEL);
        builder.AddComponentParameter(527, "Geschlossen", EventCallback.Factory.Create(this, () => { ExportFertig(null); }));
        builder.AddComponentParameter(528, "KindInhalt", (RenderFragment)(inhalt =>
        {
            if (_exportRegion == null)
            {
                return;
            }
            inhalt.OpenComponent<KlimaExportDialog>(529);
            // ExportLesenFuer is evaluated on each render for the current region, so the export
            // dialog always receives a reader for _exportRegion as it stands now.
            inhalt.AddComponentParameter(530, "Lesen", ExportLesenFuer(_exportRegion));
            inhalt.AddComponentParameter(531, "Speichern", ExportSpeichern);
            inhalt.AddComponentParameter(532, "TitelAnzeigen", false);
            inhalt.AddComponentParameter(533, "Geschlossen", EventCallback.Factory.Create<string>(this, ExportFertig));
            inhalt.SetKey(_exportRegion);
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();

        // Summer-climate map overlay. When it is closed the inner fragment renders nothing, so the
        // map dialog is discarded and rebuilt on the next opening. Keying it by _gewaehlt also
        // forces a new instance when the focused region changes while it is open.
        builder.OpenComponent<Ueberlagerung>(535);
        builder.AddComponentParameter(536, "Offen", _sommerklimaOffen);
        builder.AddComponentParameter(537, "Titel", Resource.SKR_TITEL);
        builder.AddComponentParameter(538, "Zusatzklasse", "epos-ueberlagerung--breit");
        builder.AddComponentParameter(539, "Geschlossen", EventCallback.Factory.Create(this, () => SommerklimaFertig(null)));
        builder.AddComponentParameter(540, "KindInhalt", (RenderFragment)(inhalt =>
        {
            if (!_sommerklimaOffen)
            {
                return;
            }
            inhalt.OpenComponent<SommerklimakarteDialog>(541);
            inhalt.AddComponentParameter(542, "Regionsname", _gewaehlt);
            inhalt.AddComponentParameter(543, "AktuelleRegion", _sommerklima);
            inhalt.AddComponentParameter(544, "Breite", _breite);
            inhalt.AddComponentParameter(545, "Laenge", _laenge);
            inhalt.AddComponentParameter(546, "HerkunftText", SommerklimaHerkunftZeile);
            inhalt.AddComponentParameter(547, "Gesperrt", SommerklimaGesperrt);
            inhalt.AddComponentParameter(548, "TitelAnzeigen", false);
            inhalt.AddComponentParameter(549, "Geschlossen", EventCallback.Factory.Create<string>(this, SommerklimaFertig));
            inhalt.SetKey(_gewaehlt);
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();

        // Three confirmation questions follow: deletion, the lock question held in _schloss, and
        // the reload question. Each has VorgabeNein set, so No is the preset answer. Each reports
        // its answer as bool? to its own handler.
        builder.OpenComponent<Rueckfrage>(551);
        builder.AddComponentParameter(552, "Offen", _loeschfrageOffen);
        builder.AddComponentParameter(553, "Frage", _loeschfrage);
        builder.AddComponentParameter(554, "TitelText", TitelLoeschenText);
        builder.AddComponentParameter(555, "VorgabeNein", true);
        builder.AddComponentParameter(556, "JaText", JaText);
        builder.AddComponentParameter(557, "NeinText", NeinText);
        builder.AddComponentParameter(558, "Beantwortet", EventCallback.Factory.Create<bool?>(this, LoeschfrageBeantwortet));
        builder.CloseComponent();

        builder.OpenComponent<Rueckfrage>(560);
        builder.AddComponentParameter(561, "Offen", _schloss.FrageOffen);
        builder.AddComponentParameter(562, "TitelText", _schloss.Titel);
        builder.AddComponentParameter(563, "Frage", _schloss.Frage);
        builder.AddComponentParameter(564, "VorgabeNein", true);
        builder.AddComponentParameter(565, "JaText", JaText);
        builder.AddComponentParameter(566, "NeinText", NeinText);
        builder.AddComponentParameter(567, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiSchlossAntwort));
        builder.CloseComponent();

        builder.OpenComponent<Rueckfrage>(569);
        builder.AddComponentParameter(570, "Offen", _nachladefrageOffen);
        builder.AddComponentParameter(571, "Frage", _nachladefrage);
        builder.AddComponentParameter(572, "TitelText", Resource.KLIMA_NACHLADEN_TITEL);
        builder.AddComponentParameter(573, "VorgabeNein", true);
        builder.AddComponentParameter(574, "JaText", JaText);
        builder.AddComponentParameter(575, "NeinText", NeinText);
        builder.AddComponentParameter(576, "Beantwortet", EventCallback.Factory.Create<bool?>(this, NachladefrageBeantwortet));
        builder.CloseComponent();

        // The reload report opens whenever _nachladebericht is non-null and lists one item per
        // line. NachladeberichtSchliessen is the only way shown to close it.
        builder.OpenComponent<Ueberlagerung>(578);
        builder.AddComponentParameter(579, "Offen", _nachladebericht != null);
        builder.AddComponentParameter(580, "Titel", Resource.KLIMA_NACHLADEN_TITEL);
        builder.AddComponentParameter(581, "Geschlossen", EventCallback.Factory.Create(this, NachladeberichtSchliessen));
        builder.AddComponentParameter(582, "KindInhalt", (RenderFragment)(inhalt =>
        {
            if (_nachladebericht == null)
            {
                return;
            }
            inhalt.OpenElement(583, "ul");
            // Adds the data-klima-nachladebericht attribute with no value; Blazor renders a bool
            // true attribute as present.
            inhalt.AddAttribute(584, "data-klima-nachladebericht");
            // Every line reuses sequence numbers 585/586 without a key, so the diff matches items
            // by position. A changed report updates the existing items in place and adds or
            // removes items at the end.
            foreach (string zeile in _nachladebericht)
            {
                inhalt.OpenElement(585, "li");
                inhalt.AddContent(586, zeile);
                inhalt.CloseElement();
            }
            inhalt.CloseElement();
        }));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// Binds the catalog list in two ways. A click on a row changes the single focused region
    /// (_gewaehlt via BeiZeile). The checkboxes change the multi-selection in _auswahl via
    /// BeiKaestchen. Both flags ZeileIstWahl and Kaestchen are switched on, so both kinds of
    /// selection are active at once.
    /// </summary>
    private void ZeichneListe(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Katalogliste>(26);
        builder.AddComponentParameter(27, "Profil", Filterprofil);
        builder.AddComponentParameter(28, "Zeilen", _regionen);
        builder.AddComponentParameter(29, "Filterstand", Filterstand);
        builder.AddComponentParameter(30, "Texte", Texte);
        builder.AddComponentParameter(31, "Gewaehlt", _gewaehlt);
        builder.AddComponentParameter(32, "GewaehltChanged", EventCallback.Factory.Create<string>(this, BeiZeile));
        builder.AddComponentParameter(33, "ZeileIstWahl", true);
        builder.AddComponentParameter(34, "Kaestchen", true);
        builder.AddComponentParameter(35, "Gewaehlte", _auswahl.Gewaehlte);
        builder.AddComponentParameter(36, "GewaehlteChanged", EventCallback.Factory.Create<IReadOnlyList<string>>(this, BeiKaestchen));
        builder.AddComponentParameter(37, "Zeigeanlass", _auswahl.Uebernahmen);
        builder.CloseComponent();
    }

    /// <summary>
    /// The selection bar shows the focused region and the count of checked rows. Handlungen() is
    /// called on every render, so the offered actions always match the current selection. Blocked
    /// actions report their text to Warnen, and Stammblatt opens the sheet through BlattOeffnenWeg.
    /// </summary>
    private void ZeichneAuswahl(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Auswahlleiste>(39);
        builder.AddComponentParameter(40, "Fokus", _gewaehlt);
        builder.AddComponentParameter(41, "Anzahl", _auswahl.Anzahl);
        builder.AddComponentParameter(42, "Handlungen", Handlungen());
        builder.AddComponentParameter(43, "Aufheben", EventCallback.Factory.Create(this, BeiAufheben));
        builder.AddComponentParameter(44, "Gesperrt", EventCallback.Factory.Create<string>(this, Warnen));
        builder.AddComponentParameter(45, "Stammblatt", EventCallback.Factory.Create(this, BlattOeffnenWeg));
        builder.CloseComponent();
    }

    /// <summary>
    /// Fills the master sheet for the focused region. Comparison headers and rows are passed only
    /// while _auswahl.Vergleich is set; otherwise null is sent, so the sheet never shows comparison
    /// data left over from an earlier state. Entsperrt is worked out from the lock state for the
    /// current focus row.
    /// </summary>
    private void ZeichneBlatt(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Stammblatt>(47);
        builder.AddComponentParameter(48, "Name", _gewaehlt);
        builder.AddComponentParameter(49, "Unterzeile", Unterzeile);
        builder.AddComponentParameter(50, "Auslieferung", _auslieferung);
        builder.AddComponentParameter(51, "SchlossText", Texte.Schloss);
        builder.AddComponentParameter(52, "Entsperrt", _schloss.Entsperrt(_fokuszeile));
        builder.AddComponentParameter(53, "Kennzahlen", Kennzahlen);
        builder.AddComponentParameter(54, "Texte", _blatttexte);
        // ZurListe calls the delegate held in _blattSchliessen, so whatever that field holds at
        // render time decides how the sheet returns to the list.
        builder.AddComponentParameter(55, "ZurListe", EventCallback.Factory.Create(this, _blattSchliessen));
        builder.AddComponentParameter(56, "Vergleichskoepfe", _auswahl.Vergleich ? _vergleichskoepfe : null);
        builder.AddComponentParameter(57, "Vergleichszeilen", _auswahl.Vergleich ? _vergleichszeilen : null);
        builder.AddComponentParameter(58, "VergleichZurueck", EventCallback.Factory.Create(this, BeiVergleichZurueck));
        builder.AddComponentParameter(59, "Gruppen", (RenderFragment)ZeichneGruppen);
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds the sheet's groups. The annual-profile group carries the tabs and, only when HatBild
    /// is true, a button to enlarge the diagram. The origin group is read-only. The summer-climate
    /// group is added only when a focus row exists, and its map button appears only when
    /// SommerklimaSetzen is set.
    /// </summary>
    private void ZeichneGruppen(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Stammblattgruppe>(60);
        builder.AddComponentParameter(61, "Titel", GruppeJahresverlaufText);
        builder.AddComponentParameter(62, "Kopf", (RenderFragment)(kopf =>
        {
            if (!HatBild)
            {
                return;
            }
            kopf.OpenElement(63, "button");
            kopf.AddAttribute(64, "type", "button");
            kopf.AddAttribute(65, "class", "epos-textknopf");
            // Opening the enlarged view only sets _grossOffen. ZeichneGrossansicht then picks the
            // diagram from the tab currently held in _reiter.
            kopf.AddAttribute(66, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _grossOffen = true; }));
            kopf.AddContent(67, GrossText);
            kopf.CloseElement();
        }));
        builder.AddComponentParameter(68, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<Reiter>(69);
            inhalt.AddComponentParameter(70, "Bezeichnung", GruppeJahresverlaufText);
            inhalt.AddComponentParameter(71, "Aktiv", _reiter);
            // The tab keys written into _reiter are the literal strings given in
            // ZeichneReiterblaetter. ZeichneGrossansicht compares against the same literals, so
            // renaming a key in one place requires renaming it in the other.
            inhalt.AddComponentParameter(72, "AktivChanged", EventCallback.Factory.Create<string>(this, s => { _reiter = s; }));
            inhalt.AddComponentParameter(73, "KindInhalt", (RenderFragment)ZeichneReiterblaetter);
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<Stammblattgruppe>(123);
        builder.AddComponentParameter(124, "Titel", GruppeHerkunftText);
        builder.AddComponentParameter(125, "Lesemodus", true);
        builder.AddComponentParameter(126, "Werte", Herkunftswerte);
        builder.CloseComponent();

        // The summer-climate group depends on _fokuszeile; with no focused row neither its values
        // nor its map button are rendered.
        if (_fokuszeile is not null)
        {
            builder.OpenComponent<Stammblattgruppe>(127);
            builder.AddComponentParameter(128, "Titel", GruppeSommerklimaText);
            builder.AddComponentParameter(129, "Lesemodus", true);
            builder.AddComponentParameter(130, "Werte", Sommerklimawerte);
            builder.AddComponentParameter(131, "Kopf", (RenderFragment)(kopf =>
            {
                if (SommerklimaSetzen == null)
                {
                    return;
                }
                kopf.OpenElement(132, "button");
                kopf.AddAttribute(133, "type", "button");
                kopf.AddAttribute(134, "class", "epos-textknopf epos-sommerklima-oeffnen");
                kopf.AddAttribute(135, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SommerklimaOeffnen));
                kopf.AddContent(136, SommerklimaKarteText);
                kopf.CloseElement();
            }));
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Three tabs: temperature and sun angle are single-axis colour diagrams (no right-hand unit),
    /// and the third shows the series picture with a year selector. The Schluessel values are the
    /// keys stored in _reiter.
    /// </summary>
    private void ZeichneReiterblaetter(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Reiterblatt>(74);
        builder.AddComponentParameter(75, "Schluessel", "TEMPERATUR");
        builder.AddComponentParameter(76, "Titel", ReiterTemperaturText);
        builder.AddComponentParameter(77, "KindInhalt",
            Farbdiagramm(_modellTemperatur, "klima-temperatur", DiagrammTemperaturText, EinheitTemperaturText, null));
        builder.CloseComponent();

        builder.OpenComponent<Reiterblatt>(89);
        builder.AddComponentParameter(90, "Schluessel", "SONNENWINKEL");
        builder.AddComponentParameter(91, "Titel", ReiterSonnenwinkelText);
        builder.AddComponentParameter(92, "KindInhalt",
            Farbdiagramm(_modellSonnenwinkel, "klima-sonnenwinkel", DiagrammSonnenwinkelText, EinheitWinkelText, null));
        builder.CloseComponent();

        builder.OpenComponent<Reiterblatt>(104);
        builder.AddComponentParameter(105, "Schluessel", "WEITERE");
        builder.AddComponentParameter(106, "Titel", ReiterWeitereText);
        builder.AddComponentParameter(107, "KindInhalt", Reihenbild("klima-jahr", "klima-reihen", DiagrammReihenText));
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders the enlarged view of the active tab, and nothing at all while the overlay is closed.
    /// WEITERE gets the series picture with its own ids. Every other key gets a colour diagram from
    /// GrossModell, with the angle unit for SONNENWINKEL and the temperature unit otherwise.
    /// </summary>
    private void ZeichneGrossansicht(RenderTreeBuilder builder)
    {
        if (!_grossOffen)
        {
            return;
        }
        // The two branches use different sequence numbers (499 and 513), so switching tabs
        // replaces the content instead of diffing one diagram type into the other.
        if (_reiter == "WEITERE")
        {
            builder.AddContent(499, Reihenbild("klima-jahr-gross", "klima-gross-weitere", GrossTitel));
        }
        else
        {
            string einheit = _reiter == "SONNENWINKEL" ? EinheitWinkelText : EinheitTemperaturText;
            // The element id is built from the key. For example, "TEMPERATUR" becomes
            // "klima-gross-temperatur" and "SONNENWINKEL" becomes "klima-gross-sonnenwinkel". This
            // keeps the ids apart from the tab diagrams' ids "klima-temperatur" and
            // "klima-sonnenwinkel".
            builder.AddContent(513,
                Farbdiagramm(GrossModell, "klima-gross-" + _reiter.ToLowerInvariant(), GrossTitel, einheit, null));
        }
    }

    /// <summary>
    /// The series picture is a wrapper div holding an optional year selector and a two-axis colour
    /// diagram over _modellReihen. The selector is shown only when _reihenbestand has at least one
    /// entry. The tab and the enlarged view pass different ids, so both can exist at once without
    /// clashing.
    /// </summary>
    private RenderFragment Reihenbild(string jahrKennung, string kennung, string bezeichnung) => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-reihenbild");
        if (_reihenbestand.Count > 0)
        {
            builder.AddContent(2, JahrWahl(jahrKennung));
        }
        // This diagram is the only one given a right-hand unit (JahrEinheitRechts), so it can
        // carry a second scale.
        builder.AddContent(3, Farbdiagramm(_modellReihen, kennung, bezeichnung, JahrEinheit, JahrEinheitRechts));
        builder.CloseElement();
    };

    /// <summary>
    /// Shared factory for every colour diagram in this dialog. It returns a fragment whose sequence
    /// numbers start at 0, which is valid because content added through AddContent gets its own
    /// region. The current palette and the colour-choice callbacks are wired the same way for every
    /// diagram.
    /// </summary>
    private RenderFragment Farbdiagramm(Zeichenmodell modell, string kennung, string bezeichnung,
        string einheit, string? einheitRechts) => builder =>
    {
        builder.OpenComponent<DiagrammSvg>(0);
        builder.AddComponentParameter(1, "Modell", modell);
        builder.AddComponentParameter(2, "Kennung", kennung);
        builder.AddComponentParameter(3, "Bezeichnung", bezeichnung);
        builder.AddComponentParameter(4, "PlatzhalterText", KeineDatenText);
        builder.AddComponentParameter(5, "Einheit", einheit);
        // EinheitRechts is added only when given. Single-axis diagrams never set that parameter,
        // so the component keeps its own default.
        if (einheitRechts != null)
        {
            builder.AddComponentParameter(6, "EinheitRechts", einheitRechts);
        }
        builder.AddComponentParameter(7, "Palette", Farbpalette.Aktuell);
        builder.AddComponentParameter(8, "FarbwahlErlaubt", FarbwahlMoeglich);
        // A chosen colour arrives as a (role, colour) pair for FarbeUebernehmen, and a reset sends
        // only the role to FarbeVerwerfen. Because the callbacks are created on this component, it
        // re-renders after either one.
        builder.AddComponentParameter(9, "FarbeGewaehlt", EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, FarbeUebernehmen));
        builder.AddComponentParameter(10, "FarbeZurueckgesetzt", EventCallback.Factory.Create<Farbrolle>(this, FarbeVerwerfen));
        builder.CloseComponent();
    };

    /// <summary>
    /// Renders the import overlay's content, or nothing while it is closed. From top to bottom:
    /// banner, header line, source choice with its fields, an optional hint when PVGIS has no
    /// coverage, location fields, the search row, the preview, the progress bar, and a bottom bar
    /// with cancel and import buttons.
    /// </summary>
    private void ZeichneImport(RenderTreeBuilder builder)
    {
        if (!_importOffen)
        {
            return;
        }
        builder.OpenElement(160, "div");
        builder.AddAttribute(161, "class", "epos-einlesen");

        // This import banner receives extra identifiers and the help key that the top-level banner
        // in ZeichneDialog does not get.
        if (_importMeldung.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(162);
            builder.AddComponentParameter(163, "Stufe", _importMeldungStufe);
            builder.AddComponentParameter(164, "Text", _importMeldung);
            builder.AddComponentParameter(165, "Kennung", Importkennung);
            builder.AddComponentParameter(166, "Hilfeschluessel", HilfeSchluessel);
            builder.AddComponentParameter(167, "Dialogname", nameof(KlimadatenDialog));
            builder.CloseComponent();
        }

        builder.OpenComponent<Herleitungszeile>(168);
        builder.AddComponentParameter(169, "Text", KopfText);
        builder.CloseComponent();

        builder.OpenComponent<Gruppenkopf>(171);
        builder.AddComponentParameter(172, "Titel", GruppeQuelleText);
        builder.CloseComponent();
        builder.OpenComponent<Formularraster>(174);
        builder.AddComponentParameter(175, "Einspaltig", true);
        builder.AddComponentParameter(176, "KindInhalt", (RenderFragment)ZeichneQuellfelder);
        builder.CloseComponent();

        // When PVGIS reports no coverage, a hint is shown with a button that moves to the EPW
        // source via ZurEpwQuelle. The button is disabled while a run is in progress.
        if (PvgisOhneAbdeckung)
        {
            builder.OpenElement(229, "div");
            builder.AddAttribute(230, "class", "epos-klima-epwhinweis");
            builder.OpenComponent<Herleitungszeile>(231);
            builder.AddComponentParameter(232, "Text", PvgisKeineAbdeckungText);
            builder.CloseComponent();
            builder.OpenElement(234, "button");
            builder.AddAttribute(235, "type", "button");
            builder.AddAttribute(236, "class", "epos-textknopf epos-klima-epwladen");
            builder.AddAttribute(237, "disabled", _laeuft);
            builder.AddAttribute(238, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ZurEpwQuelle));
            builder.AddContent(239, EpwLadenText);
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenComponent<Gruppenkopf>(240);
        builder.AddComponentParameter(241, "Titel", GruppeStandortText);
        builder.CloseComponent();
        builder.OpenComponent<Formularraster>(243);
        builder.AddComponentParameter(244, "Einspaltig", true);
        builder.AddComponentParameter(245, "KindInhalt", (RenderFragment)ZeichneStandortfelder);
        builder.CloseComponent();

        builder.OpenElement(310, "div");
        builder.AddAttribute(311, "class", "epos-klimavorschau-suche");
        builder.OpenElement(312, "button");
        builder.AddAttribute(313, "type", "button");
        builder.AddAttribute(314, "class", "epos-knopf");
        // Search is allowed only when SuchenErlaubt is true. The status text beside it switches
        // between the running text and the hint text based on _sucht.
        builder.AddAttribute(315, "disabled", !SuchenErlaubt);
        builder.AddAttribute(316, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSuchen));
        builder.AddContent(317, RegionErmittelnText);
        builder.CloseElement();
        builder.OpenElement(319, "span");
        builder.AddAttribute(320, "class", "epos-klimavorschau-leise");
        builder.AddAttribute(321, "role", "status");
        builder.AddContent(322, _sucht ? RegionLaeuftText : SuchhinweisText);
        builder.CloseElement();
        builder.CloseElement();

        // The preview is built into the same builder as the rest of the import view, so its
        // hard-coded sequence numbers (323–462) must not collide with those used here.
        ZeichneVorschau(builder);

        builder.OpenComponent<Fortschritt>(463);
        builder.AddComponentParameter(464, "Sichtbar", _laeuft);
        builder.AddComponentParameter(465, "Anteil", _anteil);
        builder.AddComponentParameter(466, "Text", _fortschrittText);
        // A cancel action is offered only when an Abbrechen delegate exists. Otherwise a null
        // EventCallback? tells the progress bar there is nothing to cancel.
        builder.AddComponentParameter(467, "Abbrechen",
            Abbrechen != null ? EventCallback.Factory.Create(this, BeiAbbrechen) : (EventCallback?)null);
        builder.AddComponentParameter(468, "AbbrechenText", AbbrechenText);
        builder.CloseComponent();

        builder.OpenElement(470, "div");
        builder.AddAttribute(471, "class", "epos-leiste");
        builder.OpenElement(472, "span");
        builder.AddAttribute(473, "class", "epos-leiste-fueller");
        builder.AddAttribute(474, "role", "status");
        builder.AddContent(475, _importSperrzeile);
        builder.CloseElement();
        builder.OpenElement(477, "button");
        builder.AddAttribute(478, "type", "button");
        builder.AddAttribute(479, "class", "epos-knopf");
        builder.AddAttribute(480, "disabled", _laeuft);
        // The bottom cancel button is disabled while _laeuft is true, so this button cannot close
        // the overlay during a run.
        builder.AddAttribute(481, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ImportSchliessen));
        builder.AddContent(482, AbbrechenText);
        builder.CloseElement();
        builder.OpenElement(484, "button");
        builder.AddAttribute(485, "type", "button");
        builder.AddAttribute(486, "class", "epos-knopf epos-knopf--primaer");
        // The import button has two kinds of block. If ImportErlaubt is false, the button is truly
        // disabled. If ImportWeichGesperrt is true, it gets aria-disabled and a tooltip with
        // ImportSperrgrund but stays clickable, so BeiImport must handle that case itself. A null
        // attribute value makes Blazor leave the attribute out, so neither attribute is written
        // when the soft block is off.
        builder.AddAttribute(487, "disabled", !ImportErlaubt);
        builder.AddAttribute(488, "aria-disabled", ImportWeichGesperrt ? "true" : null);
        builder.AddAttribute(489, "title", ImportWeichGesperrt ? ImportSperrgrund : null);
        builder.AddAttribute(490, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiImport));
        builder.AddContent(491, ImportText);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// The source option group stores the enum _quelle as an int, so the casts go through int in
    /// both directions. The switch then adds the fields for that source. Any value not listed there
    /// shows only the option group.
    /// </summary>
    private void ZeichneQuellfelder(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Optionsgruppe>(177);
        builder.AddComponentParameter(178, "Bezeichnung", GruppeQuelleText);
        builder.AddComponentParameter(179, "Eintraege", Quelleneintraege);
        builder.AddComponentParameter(180, "Auswahl", (int?)(int)_quelle);
        builder.AddComponentParameter(181, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiQuelle));
        builder.AddComponentParameter(182, "Aktiv", !_laeuft);
        builder.CloseComponent();

        switch (_quelle)
        {
            // The three file sources differ only in label, file filter, stored path and handler.
            // Each case has its own sequence number, so switching the source replaces the field
            // instead of reusing it.
            case KlimaQuelle.TryDatei:
                builder.AddContent(183, Dateifeld(LabelTryDateiText, TryDateiFilter, _tryPfad, BeiTryPfad));
                break;
            case KlimaQuelle.ExportDatei:
                builder.AddContent(191, Dateifeld(LabelExportDateiText, ExportDateiFilter, _exportPfad, BeiExportPfad));
                break;
            case KlimaQuelle.EpwDatei:
                builder.AddContent(199, Dateifeld(LabelEpwDateiText, EpwDateiFilter, _epwPfad, BeiEpwPfad));
                break;
            // The regional TRY source needs three inputs: a year, a scenario (an enum passed as
            // int like _quelle) and a package file. All of them are locked while a run is in
            // progress.
            case KlimaQuelle.TryRegional:
                builder.OpenComponent<Auswahlfeld>(207);
                builder.AddComponentParameter(208, "Bezeichnung", LabelTryJahrText);
                builder.AddComponentParameter(209, "Eintraege", Jahreseintraege);
                builder.AddComponentParameter(210, "Auswahl", _tryJahr);
                builder.AddComponentParameter(211, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiTryJahr));
                builder.AddComponentParameter(212, "Aktiv", !_laeuft);
                builder.CloseComponent();
                builder.OpenComponent<Auswahlfeld>(214);
                builder.AddComponentParameter(215, "Bezeichnung", LabelTrySzenarioText);
                builder.AddComponentParameter(216, "Eintraege", Szenarioeintraege);
                builder.AddComponentParameter(217, "Auswahl", (int?)(int)_szenario);
                builder.AddComponentParameter(218, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiSzenario));
                builder.AddComponentParameter(219, "Aktiv", !_laeuft);
                builder.CloseComponent();
                builder.AddContent(221, Dateifeld(LabelTryPaketText, TryPaketFilter, _tryPaketPfad, BeiTryPaket));
                break;
        }
    }

    /// <summary>
    /// Builds one file-picker field. All pickers share the same DateiWaehlen delegate and button
    /// text, and differ in label, filter, path and change handler. The plain Action&lt;string&gt;
    /// is wrapped by EventCallback.Factory with this component as receiver, so the dialog
    /// re-renders after the path changes.
    /// </summary>
    private RenderFragment Dateifeld(string bezeichnung, string filter, string pfad, Action<string> pfadGeaendert) => builder =>
    {
        builder.OpenComponent<Dateiwahl>(0);
        builder.AddComponentParameter(1, "Bezeichnung", bezeichnung);
        builder.AddComponentParameter(2, "Filter", filter);
        builder.AddComponentParameter(3, "KnopfText", WaehlenText);
        builder.AddComponentParameter(4, "Pfad", pfad);
        builder.AddComponentParameter(5, "Waehlen", DateiWaehlen);
        builder.AddComponentParameter(6, "PfadChanged", EventCallback.Factory.Create<string>(this, pfadGeaendert));
        builder.AddComponentParameter(7, "Aktiv", !_laeuft);
        builder.CloseComponent();
    };

    /// <summary>
    /// Location fields. A place-name input with suggestions, the coordinate group, the height
    /// field, and then at most a few hint lines.
    /// </summary>
    private void ZeichneStandortfelder(RenderTreeBuilder builder)
    {
        builder.OpenElement(246, "label");
        builder.AddAttribute(247, "class", "epos-feld");
        builder.OpenElement(248, "span");
        builder.AddAttribute(249, "class", "epos-feld-text");
        builder.AddContent(250, LabelOrtText);
        builder.CloseElement();
        builder.OpenElement(252, "span");
        builder.AddAttribute(253, "class", "epos-feld-zeile");
        builder.OpenElement(254, "input");
        builder.AddAttribute(255, "type", "text");
        builder.AddAttribute(256, "class", "epos-eingabe");
        // The input's list attribute must equal the datalist id below, or the browser shows no
        // suggestions.
        builder.AddAttribute(257, "list", "epos-klimaregion-orte");
        builder.AddAttribute(258, "value", _ortsname);
        // oninput fires on every keystroke, so BeiOrtsname sees each partial name, not only the
        // finished one.
        builder.AddAttribute(259, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiOrtsname));
        builder.AddAttribute(260, "disabled", _laeuft);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(262, "datalist");
        builder.AddAttribute(263, "id", "epos-klimaregion-orte");
        // One option is written per suggestion from Ortsvorschlaege, read afresh on each render.
        foreach (string ort in Ortsvorschlaege)
        {
            builder.OpenElement(264, "option");
            builder.AddAttribute(265, "value", ort);
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenComponent<Formulargruppe>(267);
        builder.AddComponentParameter(268, "Titel", OderText);
        builder.AddComponentParameter(269, "KindInhalt", (RenderFragment)ZeichneKoordinaten);
        builder.CloseComponent();

        builder.OpenComponent<Zahlenfeld>(291);
        builder.AddComponentParameter(292, "Bezeichnung", LabelHoeheText);
        builder.AddComponentParameter(293, "Wert", _hoehe);
        // Every change to the height clears _importMeldung, so a message about earlier input
        // disappears as soon as the user edits.
        builder.AddComponentParameter(294, "WertChanged", EventCallback.Factory.Create<double?>(this, w =>
        {
            _hoehe = w;
            _importMeldung = "";
        }));
        builder.AddComponentParameter(295, "Feldname", FeldHoeheText);
        builder.AddComponentParameter(296, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, BeiFehler));
        // The height is limited to −500 to 9000 and shown with 0 decimals. Out-of-range input is
        // reported through FehlerZustand to BeiFehler, like the coordinate fields.
        builder.AddComponentParameter(297, "Min", (double?)-500d);
        builder.AddComponentParameter(298, "Max", (double?)9000d);
        builder.AddComponentParameter(299, "Nachkommastellen", (int?)0);
        builder.AddComponentParameter(300, "Aktiv", !_laeuft);
        builder.CloseComponent();

        if (_tryStandort.Length > 0)
        {
            builder.OpenComponent<Herleitungszeile>(301);
            builder.AddComponentParameter(302, "Text", _tryStandort);
            builder.CloseComponent();
        }
        if (_felderAusSuche)
        {
            builder.OpenComponent<Herleitungszeile>(303);
            builder.AddComponentParameter(304, "Text", FeldherkunftText);
            builder.CloseComponent();
        }

        // The distance hint and the manual-coordinate hint exclude each other. If
        // OrtsabstandHinweis is non-empty it is shown and the method returns, so
        // HandkoordinatenHinweis is not even read. Each property is read once into a local so its
        // getter runs only once per render.
        string abstand = OrtsabstandHinweis;
        if (!string.IsNullOrEmpty(abstand))
        {
            builder.OpenComponent<Herleitungszeile>(305);
            builder.AddComponentParameter(306, "Text", abstand);
            builder.CloseComponent();
            return;
        }
        string handeingabe = HandkoordinatenHinweis;
        if (!string.IsNullOrEmpty(handeingabe))
        {
            builder.OpenComponent<Herleitungszeile>(307);
            builder.AddComponentParameter(308, "Text", handeingabe);
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Coordinate and name fields. An edit to either coordinate clears the import message and the
    /// derived TRY location text, then calls KoordinateVonHand. That keeps the location hints from
    /// describing values the user has just changed.
    /// </summary>
    private void ZeichneKoordinaten(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Zahlenfeld>(270);
        builder.AddComponentParameter(271, "Bezeichnung", LabelLongitudeText);
        builder.AddComponentParameter(272, "Wert", _longitude);
        builder.AddComponentParameter(273, "WertChanged", EventCallback.Factory.Create<double?>(this, w =>
        {
            _longitude = w;
            _importMeldung = "";
            _tryStandort = "";
            KoordinateVonHand();
        }));
        builder.AddComponentParameter(274, "Feldname", FeldLongitudeText);
        builder.AddComponentParameter(275, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, BeiFehler));
        builder.AddComponentParameter(276, "Aktiv", !_laeuft);
        builder.CloseComponent();

        builder.OpenComponent<Zahlenfeld>(278);
        builder.AddComponentParameter(279, "Bezeichnung", LabelLatitudeText);
        builder.AddComponentParameter(280, "Wert", _latitude);
        builder.AddComponentParameter(281, "WertChanged", EventCallback.Factory.Create<double?>(this, w =>
        {
            _latitude = w;
            _importMeldung = "";
            _tryStandort = "";
            KoordinateVonHand();
        }));
        builder.AddComponentParameter(282, "Feldname", FeldLatitudeText);
        builder.AddComponentParameter(283, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, BeiFehler));
        builder.AddComponentParameter(284, "Aktiv", !_laeuft);
        builder.CloseComponent();

        builder.OpenComponent<Textfeld>(286);
        builder.AddComponentParameter(287, "Bezeichnung", LabelBezeichnungText);
        builder.AddComponentParameter(288, "Wert", _bezeichnung);
        // Typing a name clears _bezeichnungAusSuche, which marks the name as entered by hand
        // rather than taken from the search.
        builder.AddComponentParameter(289, "WertChanged", EventCallback.Factory.Create<string>(this, t =>
        {
            _bezeichnung = t;
            _bezeichnungAusSuche = false;
            _importMeldung = "";
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders the search preview in steps, each able to end early. With no preview nothing is
    /// drawn. An expired preview shows only the expired note. A failed preview whose error is not
    /// shown in the banner shows only the error line. Only after that comes the full section with
    /// match line, location, reference point, hints, key figures and parameter inventory.
    /// </summary>
    private void ZeichneVorschau(RenderTreeBuilder builder)
    {
        if (_vorschau is null)
        {
            return;
        }
        if (VorschauVerfallen)
        {
            builder.OpenElement(323, "p");
            builder.AddAttribute(324, "class", "epos-klimavorschau-leise epos-klimavorschau-verfallen");
            builder.AddContent(325, VerfallenText);
            builder.CloseElement();
            return;
        }
        if (!_vorschau.Erfolgreich && !VorschauFehlerImBanner)
        {
            builder.OpenComponent<Herleitungszeile>(326);
            builder.AddComponentParameter(327, "Text", VorschauFehlertext);
            builder.CloseComponent();
            return;
        }

        builder.OpenElement(328, "section");
        builder.AddAttribute(329, "class", "epos-klimavorschau");
        builder.AddAttribute(330, "aria-label", VorschauTitelText);
        builder.OpenElement(331, "h5");
        builder.AddAttribute(332, "class", "epos-klimavorschau-titel");
        builder.AddContent(333, VorschauTitelText);
        builder.CloseElement();

        if (_vorschau.AusfuehrungGefunden)
        {
            builder.OpenElement(334, "div");
            builder.AddAttribute(335, "class", "epos-klimavorschau-treffer epos-klimavorschau-treffer--ja");
            // The check mark is fixed markup marked aria-hidden, so screen readers read only the
            // text that follows.
            builder.AddMarkupContent(336, "<span class=\"epos-klimavorschau-zeichen\" aria-hidden=\"true\">✓</span> ");
            builder.OpenElement(337, "span");
            // GefundenText is a format string whose {0} is filled with Ausfuehrungstext using the
            // current culture.
            builder.AddContent(338, string.Format(CultureInfo.CurrentCulture, GefundenText, Ausfuehrungstext));
            builder.CloseElement();
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(339, "div");
            builder.AddAttribute(340, "class", "epos-klimavorschau-treffer epos-klimavorschau-treffer--nein");
            builder.AddMarkupContent(341, "<span class=\"epos-klimavorschau-zeichen\" aria-hidden=\"true\">✕</span> ");
            builder.OpenElement(342, "span");
            builder.AddContent(343, string.Format(CultureInfo.CurrentCulture, NichtImPaketText, Ausfuehrungstext));
            builder.CloseElement();
            if (_vorschau.Ausfuehrungen.Count > 0)
            {
                builder.OpenElement(344, "span");
                builder.AddContent(345, VorhandenText);
                builder.CloseElement();
                // Each available run gets a button. A foreach variable is a new variable on every
                // iteration, so each lambda picks its own run rather than the last one. The
                // buttons follow the same SuchenErlaubt rule as the search button.
                foreach (TryAusfuehrung ausfuehrung in _vorschau.Ausfuehrungen)
                {
                    builder.OpenElement(346, "button");
                    builder.AddAttribute(347, "type", "button");
                    builder.AddAttribute(348, "class", "epos-knopf epos-klimavorschau-wahl");
                    builder.AddAttribute(349, "disabled", !SuchenErlaubt);
                    builder.AddAttribute(350, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AusfuehrungWaehlen(ausfuehrung)));
                    builder.AddContent(351, TryText(ausfuehrung.Jahr, ausfuehrung.Szenario));
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            // A reason line is added below the "not found" block only when the preview provides a
            // non-empty Grund.
            if (_vorschau.Grund.Length > 0)
            {
                builder.OpenComponent<Herleitungszeile>(352);
                builder.AddComponentParameter(353, "Text", _vorschau.Grund);
                builder.CloseComponent();
            }
        }

        builder.OpenElement(354, "div");
        builder.AddAttribute(355, "class", "epos-klimavorschau-raster");
        builder.OpenElement(356, "div");
        builder.AddAttribute(357, "class", "epos-klimavorschau-block");
        builder.OpenElement(358, "b");
        builder.AddContent(359, StandortText);
        builder.CloseElement();
        builder.OpenElement(361, "dl");
        // The location may be null. Then the list shows only the height row, because the height
        // comes from StandortHoehe and not from the location object.
        KlimaStandort standort = _vorschau.Standort;
        if (standort is not null)
        {
            if (standort.Anzeigename.Length > 0)
            {
                builder.OpenElement(362, "dt");
                builder.AddContent(363, OrtText);
                builder.CloseElement();
                builder.OpenElement(364, "dd");
                builder.AddContent(365, standort.Anzeigename);
                builder.CloseElement();
            }
            builder.OpenElement(366, "dt");
            builder.AddContent(367, KoordinateText);
            builder.CloseElement();
            builder.OpenElement(368, "dd");
            // Koordinate takes latitude first and longitude second, the reverse of the order of
            // the input fields.
            builder.AddContent(369, Koordinate(standort.Latitude, standort.Longitude));
            builder.CloseElement();
        }
        builder.OpenElement(370, "dt");
        builder.AddContent(371, HoeheText);
        builder.CloseElement();
        builder.OpenElement(372, "dd");
        builder.AddContent(373, Meter(StandortHoehe));
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // The reference-point block appears only when the preview has one. Its title depends on
        // the kind of point. Coordinates are shown only when both values exist, distance only when
        // known, height always, and the height difference only when Hoehenunterschied has a value.
        KlimaBezugspunkt bezugspunkt = _vorschau.Bezugspunkt;
        if (bezugspunkt is not null)
        {
            builder.OpenElement(374, "div");
            builder.AddAttribute(375, "class", "epos-klimavorschau-block");
            builder.OpenElement(376, "b");
            builder.AddContent(377, BezugspunktTitel(bezugspunkt.Art));
            builder.CloseElement();
            builder.OpenElement(379, "dl");
            if (bezugspunkt.Name.Length > 0)
            {
                builder.OpenElement(380, "dt");
                builder.AddContent(381, NameText);
                builder.CloseElement();
                builder.OpenElement(382, "dd");
                builder.AddContent(383, bezugspunkt.Name);
                builder.CloseElement();
            }
            if (bezugspunkt.Latitude.HasValue && bezugspunkt.Longitude.HasValue)
            {
                builder.OpenElement(384, "dt");
                builder.AddContent(385, KoordinateText);
                builder.CloseElement();
                builder.OpenElement(386, "dd");
                builder.AddContent(387, Koordinate(bezugspunkt.Latitude.Value, bezugspunkt.Longitude.Value));
                builder.CloseElement();
            }
            if (bezugspunkt.EntfernungKm.HasValue)
            {
                builder.OpenElement(388, "dt");
                builder.AddContent(389, EntfernungText);
                builder.CloseElement();
                builder.OpenElement(390, "dd");
                builder.AddContent(391, Kilometer(bezugspunkt.EntfernungKm.Value));
                builder.CloseElement();
            }
            builder.OpenElement(392, "dt");
            builder.AddContent(393, HoeheText);
            builder.CloseElement();
            builder.OpenElement(394, "dd");
            builder.AddContent(395, Meter(bezugspunkt.HoeheM));
            builder.CloseElement();
            if (Hoehenunterschied.HasValue)
            {
                builder.OpenElement(396, "dt");
                builder.AddContent(397, HoehenunterschiedText);
                builder.CloseElement();
                builder.OpenElement(398, "dd");
                builder.AddContent(399, MeterMitVorzeichen(Hoehenunterschied.Value));
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();

        // Every hint line from Hinweiszeilen becomes its own derivation line, between the location
        // blocks and the key figures.
        foreach (string hinweis in Hinweiszeilen)
        {
            builder.OpenComponent<Herleitungszeile>(400);
            builder.AddComponentParameter(401, "Text", hinweis);
            builder.CloseComponent();
        }

        KlimaKennzahlen kennzahlen = _vorschau.Kennzahlen;
        // Key figures, the preview diagram and the series chooser appear only when figures exist
        // and cover at least one hour. A result with Stunden = 0 shows none of them.
        if (kennzahlen is not null && kennzahlen.Stunden > 0)
        {
            builder.OpenElement(402, "div");
            builder.AddAttribute(403, "class", "epos-klimavorschau-kennzahlen");
            builder.AddContent(404, Kennzahlfeld(Grad(kennzahlen.TemperaturMittel), KzMittelText));
            // The minimum is written as a bare number with 1 decimal and the maximum through Grad,
            // so the two values appear as "min / max" joined by " / ".
            builder.AddContent(410, Kennzahlfeld(Zahl(kennzahlen.TemperaturMin, 1) + " / " + Grad(kennzahlen.TemperaturMax), KzMinMaxText));
            builder.AddContent(416, Kennzahlfeld(Zahl(kennzahlen.GlobalstrahlungKwhM2, 0) + " kWh/m²a", KzGlobalText));
            builder.AddContent(422, Kennzahlfeld(Zahl(kennzahlen.GradtagzahlKdA, 0) + " Kd/a", KzGradtagText));
            builder.AddContent(428, Kennzahlfeld(kennzahlen.Heiztage.ToString(CultureInfo.CurrentCulture), KzHeiztageText));
            builder.CloseElement();

            builder.OpenComponent<DiagrammSvg>(434);
            builder.AddComponentParameter(435, "Modell", _vorschaubild);
            builder.AddComponentParameter(436, "Kennung", "klima-vorschau");
            builder.AddComponentParameter(437, "Bezeichnung", BildBezeichnungText);
            builder.AddComponentParameter(438, "PlatzhalterText", KeineDatenText);
            builder.CloseComponent();

            builder.OpenComponent<Reihenwahl>(439);
            builder.AddComponentParameter(440, "Kennung", "klima-vorschau");
            builder.AddComponentParameter(441, "Bezeichnung", WahlVorschauText);
            builder.AddComponentParameter(442, "Kopf", KopfVorschauText);
            builder.AddComponentParameter(443, "Kopfhinweis", HinweisVorschauText);
            builder.AddComponentParameter(444, "RohwertText", RohwertMarkeText);
            // The chips for the series chooser are built from the same key figures. A chip toggle
            // goes to VorschauUmschalten with its key, and a reset goes to VorschauVorgabe.
            builder.AddComponentParameter(445, "Chips", VorschauChips(kennzahlen));
            builder.AddComponentParameter(446, "Umschalten", EventCallback.Factory.Create<string>(this, VorschauUmschalten));
            builder.AddComponentParameter(447, "Vorgabe", EventCallback.Factory.Create(this, VorschauVorgabe));
            builder.CloseComponent();
        }

        // The inventory lists each parameter as "name (status storage)". The CSS class suffix is
        // the lower-cased name of the Stand enum value, so renaming an enum member changes the
        // class name as well.
        if (_vorschau.Parameterbestand.Count > 0)
        {
            builder.OpenElement(448, "div");
            builder.AddAttribute(449, "class", "epos-klimavorschau-bestand");
            builder.OpenElement(450, "b");
            builder.AddContent(451, BestandText);
            builder.CloseElement();
            builder.OpenElement(453, "ul");
            foreach (KlimaParameterEintrag eintrag in _vorschau.Parameterbestand)
            {
                builder.OpenElement(454, "li");
                builder.AddAttribute(455, "class", "epos-klimavorschau-stand--" + eintrag.Stand.ToString().ToLowerInvariant());
                builder.AddContent(456, Parametername(eintrag.Parameter));
                builder.AddContent(457, " ");
                builder.OpenElement(458, "span");
                builder.AddContent(459, "(");
                builder.AddContent(460, Standtext(eintrag.Stand));
                builder.AddContent(461, Speichertext(eintrag));
                builder.AddContent(462, ")");
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Static helper for one key figure: the value in bold followed by its label. It reads no
    /// instance state, so the text passed in is all it shows.
    /// </summary>
    private static RenderFragment Kennzahlfeld(string wert, string text) => builder =>
    {
        builder.OpenElement(0, "div");
        builder.OpenElement(1, "b");
        builder.AddContent(2, wert);
        builder.CloseElement();
        builder.OpenElement(3, "span");
        builder.AddContent(4, text);
        builder.CloseElement();
        builder.CloseElement();
    };
}
