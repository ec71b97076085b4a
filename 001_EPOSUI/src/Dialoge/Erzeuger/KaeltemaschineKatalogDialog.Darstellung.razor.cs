/*
 * Builds the complete markup of the chiller catalog dialog by hand, as one render tree. It has a
 * header, up to three warning banners, either the catalog frame (filtered list, selection bar and
 * master sheet) or the sheet alone, a button bar, and a row of overlays and yes/no prompts. The
 * overlays always sit in the tree but show content only while their state fields say so. Clicks,
 * key presses and field edits all go through EventCallback.Factory.Create to handlers and fields
 * of the same partial class, and the component renders again after each callback. So other code
 * shows or hides a part by changing TitelText, NurSatz, Speichern, TypkennfelderLaden,
 * _auslieferung, _geaendert or one of the open flags, never by touching this method.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Allgemein;
using EPOS.UI.Dialoge.Import;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Erzeuger
{
    /// <summary>
    /// Der Kältemaschinenkatalog: Liste mit Filter, Auswahlleiste und Stammblatt, dazu die
    /// Überlagerungen für Neuanlage, Typkennfeldwahl, Teillastauskunft, Duplizieren, Löschen,
    /// Import und Sperrabfrage.
    /// </summary>
    public partial class KaeltemaschineKatalogDialog : ComponentBase, IDisposable
    {
        /// <summary>Baut die Maske auf.</summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Root container of the dialog. tabindex -1 lets script focus the div without putting
            // it in the tab order, and keydown events from the div or any child that bubble up
            // reach BeiTaste. The captured ElementReference is stored in _wurzel for the rest of
            // the class to use.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-dialog epos-katalog-dialog epos-kaeltemaschine-admin");
            builder.AddAttribute(2, "tabindex", "-1");
            builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
            builder.AddElementReferenceCapture(4, wert => { _wurzel = wert; });

            // Kopf mit Titel, Hilfe und Schließkreuz
            builder.OpenElement(5, "div");
            // An empty TitelText adds the modifier class to the header and drops both the h1 and
            // the close cross. The Beenden button at the bottom is then the only visible way to
            // close.
            builder.AddAttribute(6, "class", "epos-dialog-kopf " + (string.IsNullOrEmpty(TitelText) ? "epos-dialog-kopf--ohnetitel" : ""));
            if (!string.IsNullOrEmpty(TitelText))
            {
                builder.OpenElement(7, "h1");
                builder.AddAttribute(8, "class", "epos-dialog-titel");
                builder.AddContent(9, TitelText);
                builder.CloseElement();
            }
            // The help button appears in every case. Its name comes from the fixed Texte.Titel,
            // not TitelText, so it still has a dialog name when the header shows no title.
            builder.OpenComponent<InfoKnopf>(10);
            builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
            builder.AddComponentParameter(12, "Dialogname", Texte.Titel);
            builder.CloseComponent();
            if (!string.IsNullOrEmpty(TitelText))
            {
                builder.OpenComponent<Schliesskreuz>(13);
                builder.AddComponentParameter(14, "Geschlossen", EventCallback.Factory.Create(this, Schliessen));
                builder.CloseComponent();
            }
            builder.CloseElement();

            // Meldungen
            if (!string.IsNullOrEmpty(_meldung))
            {
                builder.OpenComponent<Warnbanner>(15);
                builder.AddComponentParameter(16, "Stufe", WarnStufe.Warnung);
                builder.AddComponentParameter(17, "Text", _meldung);
                builder.CloseComponent();
            }
            if (!string.IsNullOrEmpty(_listeFehler))
            {
                builder.OpenComponent<Warnbanner>(18);
                builder.AddComponentParameter(19, "Stufe", WarnStufe.Warnung);
                builder.AddComponentParameter(20, "Text", _listeFehler);
                builder.CloseComponent();
            }
            if (!string.IsNullOrEmpty(_satzFehler))
            {
                builder.OpenComponent<Warnbanner>(21);
                builder.AddComponentParameter(22, "Stufe", WarnStufe.Warnung);
                builder.AddComponentParameter(23, "Text", _satzFehler);
                builder.CloseComponent();
            }
            // The empty-catalog line depends only on _katalog.Count, so _katalog must not be null.
            // It shows in both modes, including NurSatz, where no list is drawn.
            if (_katalog.Count == 0)
            {
                builder.OpenElement(24, "p");
                builder.AddAttribute(25, "class", "epos-leisezeile epos-kaeltemaschine-leer");
                builder.AddContent(26, Texte.LeerKatalog);
                builder.CloseElement();
            }

            // Katalog oder nur das Blatt
            if (NurSatz)
            {
                builder.OpenElement(27, "div");
                builder.AddAttribute(28, "class", "epos-kaeltemaschine-nursatz");
                builder.AddContent(29, Blattinhalt);
                builder.CloseElement();
            }
            else
            {
                // Catalog mode passes three render fragments (Liste, Auswahl, Blatt) to
                // Katalograhmen as attributes; the frame decides where to place them. BlattOffen
                // from _auswahl is passed along for the sheet, and the dialog name is a fixed
                // string rather than a text resource.
                builder.OpenComponent<Katalograhmen>(30);
                builder.AddComponentParameter(31, "Dialogname", "KaeltemaschineKatalogDialog");
                builder.AddComponentParameter(32, "BlattOffen", _auswahl.BlattOffen);
                builder.AddAttribute(33, "Liste", (RenderFragment)(liste =>
                {
                    // The list gets two separate selections. _gewaehlt is a single string reported
                    // back through BeiZeile. _auswahl.Gewaehlte is a set of strings, enabled
                    // together with Kaestchen and reported through BeiKaestchen as an
                    // IReadOnlyList<string>. Uebersicht goes in as the comparison parameter.
                    liste.OpenComponent<Katalogliste>(34);
                    liste.AddComponentParameter(35, "Profil", Profil);
                    liste.AddComponentParameter(36, "Zeilen", _katalog);
                    liste.AddComponentParameter(37, "Filterstand", _filterstand);
                    liste.AddComponentParameter(38, "Texte", Filtertexte);
                    liste.AddComponentParameter(39, "Gewaehlt", _gewaehlt);
                    liste.AddComponentParameter(40, "GewaehltChanged", EventCallback.Factory.Create<string>(this, BeiZeile));
                    liste.AddComponentParameter(41, "ZeileIstWahl", true);
                    liste.AddComponentParameter(42, "Vergleichsparameter", Uebersicht);
                    liste.AddComponentParameter(43, "Kaestchen", true);
                    liste.AddComponentParameter(44, "Gewaehlte", _auswahl.Gewaehlte);
                    liste.AddComponentParameter(45, "GewaehlteChanged", EventCallback.Factory.Create<IReadOnlyList<string>>(this, BeiKaestchen));
                    // The Werkzeug fragment puts a switch into the list's toolbar slot. It shows
                    // OhneTypkennfelder and sends each new bool to OhneTypkennfelderGesetzt
                    // instead of writing a field directly.
                    liste.AddAttribute(46, "Werkzeug", (RenderFragment)(werkzeug =>
                    {
                        werkzeug.OpenComponent<Schalter>(47);
                        werkzeug.AddComponentParameter(48, "Bezeichnung", Texte.SchalterOhneTypkennfelder);
                        werkzeug.AddComponentParameter(49, "Wert", OhneTypkennfelder);
                        werkzeug.AddComponentParameter(50, "WertChanged", EventCallback.Factory.Create<bool>(this, OhneTypkennfelderGesetzt));
                        werkzeug.CloseComponent();
                    }));
                    liste.CloseComponent();
                }));
                builder.AddAttribute(51, "Auswahl", (RenderFragment)(auswahl =>
                {
                    // Handlungen() is called on every render, so the actions offered are rebuilt
                    // from the current state each time. Anzahl comes from _auswahl, Gesperrt hands
                    // a string to Warnen, and Stammblatt goes to BlattOeffnenWeg.
                    auswahl.OpenComponent<Auswahlleiste>(52);
                    auswahl.AddComponentParameter(53, "Fokus", Fokusname);
                    auswahl.AddComponentParameter(54, "Anzahl", _auswahl.Anzahl);
                    auswahl.AddComponentParameter(55, "Handlungen", Handlungen());
                    auswahl.AddComponentParameter(56, "Aufheben", EventCallback.Factory.Create(this, BeiAufheben));
                    auswahl.AddComponentParameter(57, "Gesperrt", EventCallback.Factory.Create<string>(this, Warnen));
                    auswahl.AddComponentParameter(58, "Stammblatt", EventCallback.Factory.Create(this, BlattOeffnenWeg));
                    auswahl.CloseComponent();
                }));
                builder.AddAttribute(59, "Blatt", (RenderFragment)(blatt =>
                {
                    blatt.AddContent(60, Blattinhalt);
                }));
                builder.CloseComponent();
            }

            // Knopfleiste
            builder.OpenElement(61, "div");
            builder.AddAttribute(62, "class", "epos-leiste");
            // Save, Discard, Import, Typkennfelder and Neu all need a Speichern delegate. Without
            // one the bar holds only the status text and Beenden.
            if (Speichern != null)
            {
                // In the _auslieferung state the save button is marked only with aria-disabled and
                // a tooltip from Texte.SpeichernGesperrt, not with the disabled attribute. The
                // browser still delivers clicks to BeiSpeichern, and that handler decides what
                // happens.
                if (_auslieferung)
                {
                    builder.OpenElement(63, "button");
                    builder.AddAttribute(64, "type", "button");
                    builder.AddAttribute(65, "class", "epos-knopf");
                    builder.AddAttribute(66, "aria-disabled", "true");
                    builder.AddAttribute(67, "title", Texte.SpeichernGesperrt);
                    builder.AddAttribute(68, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSpeichern));
                    builder.AddContent(69, Texte.KnopfSpeichern);
                    builder.CloseElement();
                }
                else
                {
                    // In the normal state the button really is disabled while _geaendert is false,
                    // so this button can reach BeiSpeichern only when changes are pending. With a
                    // false bool, Blazor leaves the disabled attribute out entirely.
                    builder.OpenElement(70, "button");
                    builder.AddAttribute(71, "type", "button");
                    builder.AddAttribute(72, "class", "epos-knopf");
                    builder.AddAttribute(73, "disabled", !_geaendert);
                    builder.AddAttribute(74, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSpeichern));
                    builder.AddContent(75, Texte.KnopfSpeichern);
                    builder.CloseElement();
                }
                // Discard follows _geaendert in both states, so it stays usable in the
                // _auslieferung state whenever there are changes.
                builder.OpenElement(76, "button");
                builder.AddAttribute(77, "type", "button");
                builder.AddAttribute(78, "class", "epos-knopf");
                builder.AddAttribute(79, "disabled", !_geaendert);
                builder.AddAttribute(80, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiVerwerfen));
                builder.AddContent(81, Texte.KnopfVerwerfen);
                builder.CloseElement();
            }
            // The status line sits between the button groups and takes up the filler space.
            // role="status" makes it a polite live region, so assistive tools announce changes to
            // _status. _statusFehler adds the error modifier class.
            builder.OpenElement(82, "span");
            builder.AddAttribute(83, "class", "epos-leiste-fueller epos-status" + (_statusFehler ? " epos-status--fehler" : ""));
            builder.AddAttribute(84, "role", "status");
            builder.AddContent(85, _status);
            builder.CloseElement();
            if (Speichern != null)
            {
                builder.OpenElement(86, "button");
                builder.AddAttribute(87, "type", "button");
                builder.AddAttribute(88, "class", "epos-knopf epos-importknopf");
                builder.AddAttribute(89, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ImportOeffnen));
                builder.AddContent(90, Texte.KnopfImport);
                builder.CloseElement();
                // The Typkennfelder button also needs TypkennfelderLaden to be set, and its click
                // goes to TypkennfelderFragen.
                if (TypkennfelderLaden != null)
                {
                    builder.OpenElement(91, "button");
                    builder.AddAttribute(92, "type", "button");
                    builder.AddAttribute(93, "class", "epos-knopf epos-kaeltemaschine-typkennfelder");
                    builder.AddAttribute(94, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TypkennfelderFragen));
                    builder.AddContent(95, Texte.KnopfTypkennfelder);
                    builder.CloseElement();
                }
                if (!NurSatz)
                {
                    builder.OpenElement(96, "button");
                    builder.AddAttribute(97, "type", "button");
                    builder.AddAttribute(98, "class", "epos-knopf");
                    builder.AddAttribute(99, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiNeu));
                    builder.AddContent(100, Texte.KnopfNeu);
                    builder.CloseElement();
                }
            }
            // Beenden is always rendered as the primary button. It calls Schliessen, the same
            // handler as the header's close cross.
            builder.OpenElement(101, "button");
            builder.AddAttribute(102, "type", "button");
            builder.AddAttribute(103, "class", "epos-knopf epos-knopf--primaer");
            builder.AddAttribute(104, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Schliessen));
            builder.AddContent(105, Texte.KnopfBeenden);
            builder.CloseElement();
            // Closes the button bar. All overlays below are siblings inside the root div, so they
            // exist in the tree even while closed.
            builder.CloseElement();

            // Neuanlage
            builder.OpenComponent<Ueberlagerung>(107);
            builder.AddComponentParameter(108, "Offen", _neuOffen);
            builder.AddComponentParameter(109, "Titel", Texte.TitelNeu);
            builder.AddComponentParameter(110, "Geschlossen", EventCallback.Factory.Create(this, NeuSchliessen));
            builder.AddAttribute(111, "KindInhalt", (RenderFragment)(neu =>
            {
                // The fragment returns early while _neuOffen is false, so Kenndatenfelder(_neu)
                // and the buttons are built only while the new-entry overlay is open, even if the
                // overlay calls the fragment anyway.
                if (!_neuOffen)
                {
                    return;
                }
                neu.OpenElement(112, "div");
                neu.AddAttribute(113, "class", "epos-kaeltemaschine-neu");
                // Length is read directly, so _neuMeldung must hold string.Empty rather than null
                // when there is no message. The same holds for _typwahlMeldung and
                // _auskunftMeldung below.
                if (_neuMeldung.Length > 0)
                {
                    neu.OpenComponent<Warnbanner>(114);
                    neu.AddComponentParameter(115, "Stufe", WarnStufe.Warnung);
                    neu.AddComponentParameter(116, "Text", _neuMeldung);
                    neu.CloseComponent();
                }
                neu.AddContent(117, Kenndatenfelder(_neu));
                // The OK/Cancel bar sends a single bool to NeuErgebnis. Closing through the
                // overlay itself goes to NeuSchliessen instead.
                neu.OpenComponent<SpeichernLeiste>(119);
                neu.AddComponentParameter(120, "OkText", Texte.Ok);
                neu.AddComponentParameter(121, "AbbrechenText", Texte.Abbrechen);
                neu.AddComponentParameter(122, "Ergebnis", EventCallback.Factory.Create<bool>(this, NeuErgebnis));
                neu.CloseComponent();
                neu.CloseElement();
            }));
            builder.CloseComponent();

            // Typkennfeld wählen oder skalieren
            builder.OpenComponent<Ueberlagerung>(124);
            // The type-map overlay is open whenever _typwahl differs from its enum default.
            // Setting _typwahl back to default closes it, and the fragment checks the same
            // condition again before building anything.
            builder.AddComponentParameter(125, "Offen", _typwahl != default);
            builder.AddComponentParameter(126, "Titel", TypwahlTitel);
            builder.AddComponentParameter(127, "Geschlossen", EventCallback.Factory.Create(this, TypwahlSchliessen));
            builder.AddAttribute(128, "KindInhalt", (RenderFragment)(typwahl =>
            {
                if (_typwahl == default)
                {
                    return;
                }
                typwahl.OpenElement(129, "div");
                typwahl.AddAttribute(130, "class", "epos-kaeltemaschine-typwahl");
                if (_typwahlMeldung.Length > 0)
                {
                    typwahl.OpenComponent<Warnbanner>(131);
                    typwahl.AddComponentParameter(132, "Stufe", WarnStufe.Warnung);
                    typwahl.AddComponentParameter(133, "Text", _typwahlMeldung);
                    typwahl.CloseComponent();
                }
                typwahl.OpenComponent<Formularraster>(134);
                typwahl.AddAttribute(135, "KindInhalt", (RenderFragment)(felder =>
                {
                    felder.OpenComponent<Auswahlfeld>(136);
                    felder.AddComponentParameter(137, "Bezeichnung", Texte.LabelTypkennfeld);
                    felder.AddComponentParameter(138, "Eintraege", Typkennfeldeintraege);
                    felder.AddComponentParameter(139, "Platzhalter", Texte.TypkennfeldWaehlen);
                    felder.AddComponentParameter(140, "Auswahl", _typwahlPlatz);
                    // Picking an entry stores the nullable int in _typwahlPlatz and clears
                    // _typwahlMeldung, so an old warning vanishes as soon as the choice changes.
                    // Null is the placeholder state.
                    felder.AddComponentParameter(141, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, (int? w) =>
                    {
                        _typwahlPlatz = w;
                        _typwahlMeldung = string.Empty;
                    }));
                    felder.CloseComponent();
                    // Only the Skalieren mode adds the two number fields, which write nullable
                    // doubles into _skalierLeistung and _skalierEer. Feldname joins the scaling
                    // button text, an en dash and the field label, so the two fields get distinct
                    // names.
                    if (_typwahl == Typwahl.Skalieren)
                    {
                        felder.OpenComponent<Zahlenfeld>(142);
                        felder.AddComponentParameter(143, "Bezeichnung", Texte.LabelNennkaelteleistung);
                        felder.AddComponentParameter(144, "Einheit", Texte.EinheitKw);
                        felder.AddComponentParameter(145, "Feldname", Texte.KnopfSkalieren + " – " + Texte.LabelNennkaelteleistung);
                        felder.AddComponentParameter(146, "Wert", _skalierLeistung);
                        felder.AddComponentParameter(147, "WertChanged", EventCallback.Factory.Create<double?>(this, (double? w) => { _skalierLeistung = w; }));
                        felder.CloseComponent();
                        felder.OpenComponent<Zahlenfeld>(149);
                        felder.AddComponentParameter(150, "Bezeichnung", Texte.LabelNennEer);
                        felder.AddComponentParameter(151, "Feldname", Texte.KnopfSkalieren + " – " + Texte.LabelNennEer);
                        felder.AddComponentParameter(152, "Wert", _skalierEer);
                        felder.AddComponentParameter(153, "WertChanged", EventCallback.Factory.Create<double?>(this, (double? w) => { _skalierEer = w; }));
                        felder.CloseComponent();
                    }
                }));
                typwahl.CloseComponent();
                if (_typwahl == Typwahl.Skalieren)
                {
                    typwahl.OpenElement(154, "p");
                    typwahl.AddAttribute(155, "class", "epos-leisezeile");
                    typwahl.AddContent(156, Texte.SkalierenHinweis);
                    typwahl.CloseElement();
                }
                // TypwahlAnsicht is read once into a local, so the null check and the
                // Typkennfeldblock call use the same object even if the property builds a new one
                // on each access. With null, the preview section is left out.
                KaeltemaschineTypkennfeldAnsicht ansicht = TypwahlAnsicht;
                if (ansicht is not null)
                {
                    typwahl.OpenElement(157, "section");
                    typwahl.AddAttribute(158, "class", "epos-kaeltemaschine-typvorschau");
                    typwahl.AddAttribute(159, "aria-label", Texte.TypkennfeldVorschau);
                    typwahl.OpenElement(160, "h3");
                    typwahl.AddAttribute(161, "class", "epos-stammblattgruppe-kopf");
                    typwahl.OpenElement(162, "span");
                    typwahl.AddAttribute(163, "class", "epos-stammblattgruppe-titel");
                    typwahl.AddContent(164, Texte.TypkennfeldVorschau);
                    typwahl.CloseElement();
                    typwahl.CloseElement();
                    typwahl.AddContent(166, Typkennfeldblock(ansicht, "km-typvorschau"));
                    typwahl.CloseElement();
                }
                // OK/Cancel sends its bool to TypwahlErgebnis, while the overlay's own close goes
                // to TypwahlSchliessen.
                typwahl.OpenComponent<SpeichernLeiste>(167);
                typwahl.AddComponentParameter(168, "OkText", Texte.Ok);
                typwahl.AddComponentParameter(169, "AbbrechenText", Texte.Abbrechen);
                typwahl.AddComponentParameter(170, "Ergebnis", EventCallback.Factory.Create<bool>(this, TypwahlErgebnis));
                typwahl.CloseComponent();
                typwahl.CloseElement();
            }));
            builder.CloseComponent();

            // Teillastauskunft
            builder.OpenComponent<Ueberlagerung>(172);
            builder.AddComponentParameter(173, "Offen", _auskunftOffen);
            builder.AddComponentParameter(174, "Titel", Texte.KnopfTeillastpunkte);
            builder.AddComponentParameter(175, "Geschlossen", EventCallback.Factory.Create(this, AuskunftSchliessen));
            builder.AddAttribute(176, "KindInhalt", (RenderFragment)(auskunft =>
            {
                if (!_auskunftOffen)
                {
                    return;
                }
                auskunft.OpenElement(177, "div");
                auskunft.AddAttribute(178, "class", "epos-kaeltemaschine-auskunft");
                auskunft.OpenElement(179, "p");
                auskunft.AddAttribute(180, "class", "epos-leisezeile");
                auskunft.AddContent(181, Texte.AuskunftHinweis);
                auskunft.CloseElement();
                if (_auskunftMeldung.Length > 0)
                {
                    auskunft.OpenComponent<Warnbanner>(182);
                    auskunft.AddComponentParameter(183, "Stufe", WarnStufe.Warnung);
                    auskunft.AddComponentParameter(184, "Text", _auskunftMeldung);
                    auskunft.CloseComponent();
                }
                auskunft.OpenComponent<Formularraster>(185);
                auskunft.AddAttribute(186, "KindInhalt", (RenderFragment)(felder =>
                {
                    // Renders one pair of fields (outside temperature in °C, load in %) for each
                    // entry of _auskunftEingaben. Each label comes from formatting
                    // Texte.AuskunftPunkt with AuskunftName(index). An empty array gives no
                    // fields, but the calculate button still appears.
                    for (int e = 0; e < _auskunftEingaben.Length; e++)
                    {
                        // The loop variable is copied into index because the lambdas below capture
                        // variables, not values. A for loop has one shared e, so capturing it
                        // would leave every callback with its final value,
                        // _auskunftEingaben.Length, and the write would throw
                        // IndexOutOfRangeException.
                        int index = e;
                        string punkt = string.Format(CultureInfo.CurrentCulture, Texte.AuskunftPunkt, AuskunftName(index));
                        felder.OpenComponent<Zahlenfeld>(187);
                        felder.AddComponentParameter(188, "Bezeichnung", punkt + " – " + Texte.AuskunftAussen);
                        felder.AddComponentParameter(189, "Einheit", Texte.EinheitGradC);
                        felder.AddComponentParameter(190, "Feldname", punkt + " – " + Texte.AuskunftAussen);
                        felder.AddComponentParameter(191, "Wert", _auskunftEingaben[index].Aussen);
                        // Edits are written straight into the array element. Nothing here updates
                        // the results table; _auskunftZeilen changes only through whatever
                        // AuskunftRechnen does.
                        felder.AddComponentParameter(192, "WertChanged", EventCallback.Factory.Create<double?>(this, (double? w) => { _auskunftEingaben[index].Aussen = w; }));
                        felder.CloseComponent();
                        felder.OpenComponent<Zahlenfeld>(194);
                        felder.AddComponentParameter(195, "Bezeichnung", punkt + " – " + Texte.AuskunftLastgrad);
                        felder.AddComponentParameter(196, "Einheit", Texte.EinheitProzent);
                        felder.AddComponentParameter(197, "Feldname", punkt + " – " + Texte.AuskunftLastgrad);
                        felder.AddComponentParameter(198, "Wert", _auskunftEingaben[index].Lastgrad);
                        felder.AddComponentParameter(199, "WertChanged", EventCallback.Factory.Create<double?>(this, (double? w) => { _auskunftEingaben[index].Lastgrad = w; }));
                        felder.CloseComponent();
                    }
                }));
                auskunft.CloseComponent();
                auskunft.OpenElement(201, "button");
                auskunft.AddAttribute(202, "type", "button");
                auskunft.AddAttribute(203, "class", "epos-knopf epos-kaeltemaschine-rechnen");
                auskunft.AddAttribute(204, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AuskunftRechnen));
                auskunft.AddContent(205, Texte.AuskunftRechnen);
                auskunft.CloseElement();
                // _auskunftZeilen is read once into a local. Both null and an empty list hide the
                // table, while the close button below always shows.
                IReadOnlyList<KaeltemaschineAuskunftZeile> zeilen = _auskunftZeilen;
                if (zeilen != null && zeilen.Count > 0)
                {
                    auskunft.OpenElement(206, "table");
                    auskunft.AddAttribute(207, "class", "epos-raster epos-kaeltemaschine-auskunfttafel");
                    auskunft.OpenElement(208, "thead");
                    auskunft.OpenElement(209, "tr");
                    // The header has eight columns, matching the eight cells of each row. An empty
                    // one sits over the row name, then six captions (five with their unit in
                    // square brackets, the EER without a unit), then an empty one over the remark
                    // from AuskunftVermerk.
                    auskunft.AddMarkupContent(210, "<th></th>");
                    auskunft.OpenElement(211, "th");
                    auskunft.AddContent(212, Texte.AuskunftAussen);
                    auskunft.AddContent(213, " [");
                    auskunft.AddContent(214, Texte.EinheitGradC);
                    auskunft.AddContent(215, "]");
                    auskunft.CloseElement();
                    auskunft.OpenElement(217, "th");
                    auskunft.AddContent(218, Texte.AuskunftRueckkuehl);
                    auskunft.AddContent(219, " [");
                    auskunft.AddContent(220, Texte.EinheitGradC);
                    auskunft.AddContent(221, "]");
                    auskunft.CloseElement();
                    auskunft.OpenElement(223, "th");
                    auskunft.AddContent(224, Texte.AuskunftKaelte);
                    auskunft.AddContent(225, " [");
                    auskunft.AddContent(226, Texte.EinheitKw);
                    auskunft.AddContent(227, "]");
                    auskunft.CloseElement();
                    auskunft.OpenElement(229, "th");
                    auskunft.AddContent(230, Texte.AuskunftLastgradMaschine);
                    auskunft.AddContent(231, " [");
                    auskunft.AddContent(232, Texte.EinheitProzent);
                    auskunft.AddContent(233, "]");
                    auskunft.CloseElement();
                    auskunft.OpenElement(235, "th");
                    auskunft.AddContent(236, Texte.AuskunftLeistungsaufnahme);
                    auskunft.AddContent(237, " [");
                    auskunft.AddContent(238, Texte.EinheitKw);
                    auskunft.AddContent(239, "]");
                    auskunft.CloseElement();
                    auskunft.OpenElement(241, "th");
                    auskunft.AddContent(242, Texte.SpalteEer);
                    auskunft.CloseElement();
                    auskunft.AddMarkupContent(243, "<th></th>");
                    auskunft.CloseElement();
                    auskunft.CloseElement();
                    auskunft.OpenElement(245, "tbody");
                    foreach (KaeltemaschineAuskunftZeile zeile in zeilen)
                    {
                        auskunft.OpenElement(246, "tr");
                        // SetKey pairs each row by zeile.Name across renders instead of by
                        // position. Names in _auskunftZeilen must therefore be unique, because
                        // Blazor throws when siblings share a key.
                        auskunft.SetKey(zeile.Name);
                        auskunft.OpenElement(247, "td");
                        auskunft.AddContent(248, zeile.Name);
                        auskunft.CloseElement();
                        auskunft.OpenElement(250, "td");
                        // Temperatures use "0.#" in the current culture: at most one decimal and
                        // none when it is zero. So 24.0 shows as "24", and 24.46 as "24.5" (with a
                        // decimal comma under a German culture).
                        auskunft.AddContent(251, zeile.AussenC.ToString("0.#", CultureInfo.CurrentCulture));
                        auskunft.CloseElement();
                        auskunft.OpenElement(253, "td");
                        auskunft.AddContent(254, zeile.RueckkuehlC.ToString("0.#", CultureInfo.CurrentCulture));
                        auskunft.CloseElement();
                        auskunft.OpenElement(256, "td");
                        // Cooling capacity always shows one decimal, so 12 kW becomes "12.0".
                        auskunft.AddContent(257, zeile.KaelteKw.ToString("0.0", CultureInfo.CurrentCulture));
                        auskunft.CloseElement();
                        auskunft.OpenElement(259, "td");
                        // LastgradMaschine is stored as a fraction and is shown as a whole
                        // percent. For example, 0.754 × 100 = 75.4, formatted with "0" as "75".
                        auskunft.AddContent(260, (zeile.LastgradMaschine * 100d).ToString("0", CultureInfo.CurrentCulture));
                        auskunft.CloseElement();
                        auskunft.OpenElement(262, "td");
                        // Power input and EER always get two decimals, so 3.456 shows as "3.46".
                        auskunft.AddContent(263, zeile.LeistungsaufnahmeKw.ToString("0.00", CultureInfo.CurrentCulture));
                        auskunft.CloseElement();
                        auskunft.OpenElement(265, "td");
                        auskunft.AddContent(266, zeile.Eer.ToString("0.00", CultureInfo.CurrentCulture));
                        auskunft.CloseElement();
                        auskunft.OpenElement(268, "td");
                        auskunft.AddContent(269, AuskunftVermerk(zeile));
                        auskunft.CloseElement();
                        auskunft.CloseElement();
                    }
                    auskunft.CloseElement();
                    auskunft.CloseElement();
                }
                auskunft.OpenElement(270, "div");
                auskunft.AddAttribute(271, "class", "epos-leiste");
                // This OK button only calls AuskunftSchliessen, the same handler as the overlay's
                // own close, so it does not confirm or keep anything extra.
                auskunft.OpenElement(272, "button");
                auskunft.AddAttribute(273, "type", "button");
                auskunft.AddAttribute(274, "class", "epos-knopf");
                auskunft.AddAttribute(275, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AuskunftSchliessen));
                auskunft.AddContent(276, Texte.Ok);
                auskunft.CloseElement();
                auskunft.CloseElement();
                auskunft.CloseElement();
            }));
            builder.CloseComponent();

            // Duplizieren
            builder.OpenComponent<Ueberlagerung>(278);
            builder.AddComponentParameter(279, "Offen", _duplizierfrage);
            builder.AddComponentParameter(280, "Titel", Texte.KnopfDuplizieren);
            // Closing the duplicate overlay only clears _duplizierfrage inline. The name chosen in
            // the NamensDialog goes separately to BeiDuplizierName.
            builder.AddComponentParameter(281, "Geschlossen", EventCallback.Factory.Create(this, () => { _duplizierfrage = false; }));
            builder.AddAttribute(282, "KindInhalt", (RenderFragment)(kopie =>
            {
                if (!_duplizierfrage)
                {
                    return;
                }
                kopie.OpenComponent<NamensDialog>(283);
                kopie.AddComponentParameter(284, "TitelText", "");
                kopie.AddComponentParameter(285, "FrageText", Texte.LabelBezeichner);
                kopie.AddComponentParameter(286, "Vorbelegung", _kopievorschlag);
                kopie.AddComponentParameter(287, "MeldungLeer", Texte.NameLeer);
                // NameBelegt is cast to Func<string, string> because a method group has no type of
                // its own and cannot be passed where the parameter is typed object. The dialog
                // starts with _kopievorschlag filled in and shows Texte.NameLeer for an empty
                // entry.
                kopie.AddComponentParameter(288, "Pruefung", (Func<string, string>)NameBelegt);
                kopie.AddComponentParameter(289, "OkText", Texte.Ok);
                kopie.AddComponentParameter(290, "AbbrechenText", Texte.Abbrechen);
                kopie.AddComponentParameter(291, "Geschlossen", EventCallback.Factory.Create<string>(this, BeiDuplizierName));
                kopie.CloseComponent();
            }));
            builder.CloseComponent();

            // Löschen
            builder.OpenComponent<Rueckfrage>(293);
            // The delete prompt shows _loeschfrageText and passes its nullable bool answer
            // unchanged to BeiLoeschfrage. Unlike the overlays above, it has no inner guard; Offen
            // alone controls it.
            builder.AddComponentParameter(294, "Offen", _loeschfrage);
            builder.AddComponentParameter(295, "TitelText", Texte.KnopfLoeschen);
            builder.AddComponentParameter(296, "Frage", _loeschfrageText);
            builder.AddComponentParameter(297, "JaText", Texte.Ja);
            builder.AddComponentParameter(298, "NeinText", Texte.Nein);
            builder.AddComponentParameter(299, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiLoeschfrage));
            builder.CloseComponent();

            // Typkennfelder laden
            builder.OpenComponent<Rueckfrage>(301);
            // The type-map prompt uses the computed TypfrageText and reports to BeiTypfrage.
            // _typfrage is its only open flag.
            builder.AddComponentParameter(302, "Offen", _typfrage);
            builder.AddComponentParameter(303, "TitelText", Texte.KnopfTypkennfelder);
            builder.AddComponentParameter(304, "Frage", TypfrageText);
            builder.AddComponentParameter(305, "JaText", Texte.Ja);
            builder.AddComponentParameter(306, "NeinText", Texte.Nein);
            builder.AddComponentParameter(307, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiTypfrage));
            builder.CloseComponent();

            // Import
            builder.OpenComponent<ImportUeberlagerung>(309);
            // The import overlay takes no open flag from here. _importGaben is its only input, and
            // when it closes it reports a bool to ImportFertig.
            builder.AddComponentParameter(310, "KatalogGaben", _importGaben);
            builder.AddComponentParameter(311, "Geschlossen", EventCallback.Factory.Create<bool>(this, ImportFertig));
            builder.CloseComponent();

            // Sperrabfrage
            builder.OpenComponent<Rueckfrage>(313);
            // The lock prompt takes its open state, title and question entirely from _schloss and
            // answers through BeiSchlossAntwort. VorgabeNein is passed as true.
            builder.AddComponentParameter(314, "Offen", _schloss.FrageOffen);
            builder.AddComponentParameter(315, "TitelText", _schloss.Titel);
            builder.AddComponentParameter(316, "Frage", _schloss.Frage);
            builder.AddComponentParameter(317, "VorgabeNein", true);
            builder.AddComponentParameter(318, "JaText", Texte.Ja);
            builder.AddComponentParameter(319, "NeinText", Texte.Nein);
            builder.AddComponentParameter(320, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiSchlossAntwort));
            builder.CloseComponent();

            // Closes the root div opened at the start of the method. Every Open call in this
            // method needs a matching Close on the same builder, or the render tree comes out
            // malformed.
            builder.CloseElement();
        }
    }
}
