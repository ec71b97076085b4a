/*
 * Builds the whole building-import dialog as a Blazor render tree. A root element holds an
 * optional header, a body and the save bar; overlays and confirmation dialogs follow. The body
 * shows either the re-import preview or the import form: class, source and file choice, progress,
 * and, once a read state exists, the source header, north direction, project-file block, rooms,
 * value rows, zone plan, components, floor plan and messages. Everything comes from component
 * fields such as _stand, _lesestand, _zeilen, the selection sets and the dialog flags.
 * Beschaeftigt disables most inputs while work runs, and each callback goes to a handler of this
 * partial class that changes state and leads to a new render.
 */
using System;
using System.Collections.Generic;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Import;

public partial class GebaeudeImportzustand : ComponentBase, IDisposable
{
    /// <summary>
    /// Every Open call here is paired with a Close call in the same branch, and each sequence
    /// number is a literal tied to its source position. The renderer diffs frames by these numbers,
    /// so added markup needs new unique constants rather than computed or reused ones. Otherwise
    /// frames from different branches get matched and updated wrongly.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The root div opened here is closed near the end, after the confirmation dialogs. The
        // overlays for material mapping, component editing, usage profiles and profile assignment
        // are rendered after it as siblings, outside the root element.
        __builder.OpenElement(0, "div");
        // The base classes are always present. The frame modifier is appended only when the dialog
        // runs inside the surrounding frame (ImGeruest), so styles can tell the embedded case from
        // the standalone one.
        __builder.AddAttribute(1, "class", "epos-dialog epos-gebimport" + (ImGeruest ? " epos-gebimport--geruest" : ""));
        // A tabindex of -1 lets the div take focus from script without entering the normal tab
        // order, so the keydown handler on this element can receive keys.
        __builder.AddAttribute(2, "tabindex", "-1");
        // Key presses from inner inputs bubble up to this element, so BeiTaste sees the keyboard
        // for the whole dialog body, the header and the save bar.
        __builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // The element reference is stored in _wurzel only once the element has been rendered. Code
        // that uses _wurzel before the first render finishes has no valid reference yet.
        __builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        // The header row is left out entirely inside the frame, and also when KopfAusblenden is
        // set. In both cases the info button and close cross disappear with it.
        if (!ImGeruest && !KopfAusblenden)
        {
            __builder.OpenElement(5, "div");
            // Without a title the modifier class is added. With a title the class string ends in a
            // single trailing space, which the browser ignores.
            __builder.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
            if (TitelAnzeigen)
            {
                __builder.OpenElement(7, "h1");
                __builder.AddAttribute(8, "class", "epos-dialog-titel");
                __builder.AddContent(9, Texte.Titel);
                __builder.CloseElement();
            }
            // The info button is shown whenever the header is, whether or not the title is shown.
            // It gets the effective help key and the dialog title as its name.
            __builder.OpenComponent<InfoKnopf>(10);
            __builder.AddComponentParameter(11, "Schluessel", WirksamerHilfeSchluessel);
            __builder.AddComponentParameter(12, "Dialogname", Texte.Titel);
            __builder.CloseComponent();
            // The close cross needs both the title and an idle state. While Beschaeftigt is true
            // it is not rendered, so BeiAbbrechen cannot be reached through it during a running
            // operation.
            if (TitelAnzeigen && !Beschaeftigt)
            {
                __builder.OpenComponent<Schliesskreuz>(13);
                __builder.AddComponentParameter(14, "Geschlossen", EventCallback.Factory.Create(this, BeiAbbrechen));
                __builder.CloseComponent();
            }
            __builder.CloseElement();
        }

        __builder.OpenElement(15, "div");
        __builder.AddAttribute(16, "class", "epos-gebimport-rumpf");

        // A status banner appears only for a non-empty _meldung. Its severity comes from
        // _meldungStufe, so clearing the text is enough to hide it.
        if (_meldung.Length > 0)
        {
            // When rows are marked red, the banner also offers an action that removes the marking,
            // and its label carries the count. With three marked rows the label is
            // Format(Texte.MarkierungEntfernen, 3).
            if (_rotZeilen.Count > 0)
            {
                __builder.OpenComponent<Warnbanner>(17);
                __builder.AddComponentParameter(18, "Stufe", _meldungStufe);
                __builder.AddComponentParameter(19, "Text", _meldung);
                __builder.AddComponentParameter(20, "Aktion", EventCallback.Factory.Create(this, MarkierungEntfernen));
                __builder.AddComponentParameter(21, "AktionText", Format(Texte.MarkierungEntfernen, _rotZeilen.Count));
                __builder.CloseComponent();
            }
            else
            {
                // The plain banner has its own sequence numbers (22–24), distinct from the action
                // variant. The diff therefore treats a switch between the two as a different frame
                // rather than patching parameters across them.
                __builder.OpenComponent<Warnbanner>(22);
                __builder.AddComponentParameter(23, "Stufe", _meldungStufe);
                __builder.AddComponentParameter(24, "Text", _meldung);
                __builder.CloseComponent();
            }
        }

        // In the re-read view the whole form is replaced by the preview of _wiederimport. Class,
        // source and file choice, progress, the result sections and the unassigned-room OK hint
        // below are then not rendered.
        if (Wiederleseansicht)
        {
            __builder.OpenComponent<WiederimportVorschau>(25);
            __builder.AddComponentParameter(26, "Daten", _wiederimport);
            __builder.AddComponentParameter(27, "Datei", WiederleseDatei);
            __builder.CloseComponent();
        }
        else
        {
            // The first single-column grid holds the inputs that decide what is read: age class,
            // optional source filter and file.
            __builder.OpenComponent<Formularraster>(28);
            __builder.AddComponentParameter(29, "Einspaltig", true);
            // The child content is a lambda the grid runs while building its own tree, so it uses
            // the separate __builder2. It reads the component's fields at that moment, not when
            // this method started.
            __builder.AddAttribute(30, "KindInhalt", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<Auswahlfeld>(31);
                __builder2.AddComponentParameter(32, "Bezeichnung", Texte.Baualtersklasse);
                __builder2.AddComponentParameter(33, "Eintraege", Klassenliste);
                // The displayed selection comes from KlasseAngezeigt rather than a raw field.
                // Choosing an entry reports the new index, or null for the placeholder, to
                // BeiKlasse.
                __builder2.AddComponentParameter(34, "Auswahl", KlasseAngezeigt);
                __builder2.AddComponentParameter(35, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiKlasse));
                __builder2.AddComponentParameter(36, "Platzhalter", Texte.KlasseKeine);
                __builder2.AddComponentParameter(37, "Aktiv", !Beschaeftigt);
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(38, "\r\n            ");
                __builder2.OpenComponent<Herleitungszeile>(39);
                // The class hint from the read state wins only if it is non-empty. A missing
                // _stand, a null hint or an empty hint all fall back to the fixed
                // Texte.KlasseHinweis, because the property pattern fails on null.
                __builder2.AddComponentParameter(40, "Text",
                    _stand?.KlassenHinweis is { Length: > 0 } klassenHinweis ? klassenHinweis : Texte.KlasseHinweis);
                __builder2.CloseComponent();

                // The source selector exists only when Quellenliste has entries. With an empty
                // list nothing is rendered and _quelle is not offered for change.
                if (Quellenliste.Count > 0)
                {
                    __builder2.OpenElement(41, "div");
                    __builder2.AddAttribute(42, "class", "epos-gebimport-quellwahl");
                    // With no source chosen the data attribute is the empty string rather than
                    // missing, so the marker is present on every render of this block.
                    __builder2.AddAttribute(43, "data-quelle", _quelle ?? "");
                    __builder2.OpenComponent<Auswahlfeld>(44);
                    __builder2.AddComponentParameter(45, "Bezeichnung", Texte.Quellwahl);
                    __builder2.AddComponentParameter(46, "Eintraege", Quelleneintraege);
                    // The selector works on integer positions, so QuellenId turns the stored
                    // _quelle into the matching entry index. BeiQuelle receives the reverse
                    // direction, and null stands for the "all sources" placeholder.
                    __builder2.AddComponentParameter(47, "Auswahl", QuellenId(_quelle));
                    __builder2.AddComponentParameter(48, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiQuelle));
                    __builder2.AddComponentParameter(49, "Platzhalter", Texte.QuellwahlAlle);
                    __builder2.AddComponentParameter(50, "Aktiv", !Beschaeftigt);
                    __builder2.CloseComponent();
                    __builder2.CloseElement();
                }

                // The file picker gets the effective filter and the caller-supplied Waehler. A
                // chosen path comes back through BeiDatei, and the displayed path is _dateianzeige
                // rather than the raw path.
                __builder2.OpenComponent<Dateiwahl>(51);
                __builder2.AddComponentParameter(52, "Bezeichnung", Texte.Datei);
                __builder2.AddComponentParameter(53, "KnopfText", Texte.DateiKnopf);
                __builder2.AddComponentParameter(54, "Filter", WirksamerFilter);
                __builder2.AddComponentParameter(55, "Pfad", _dateianzeige);
                __builder2.AddComponentParameter(56, "Waehlen", Waehler);
                __builder2.AddComponentParameter(57, "PfadChanged", EventCallback.Factory.Create<string>(this, BeiDatei));
                __builder2.AddComponentParameter(58, "Aktiv", !Beschaeftigt);
                __builder2.CloseComponent();
                // The limit hint is added only when GrenzeText is non-empty. An empty string means
                // no row at all, not an empty row.
                if (GrenzeText.Length > 0)
                {
                    __builder2.OpenComponent<Herleitungszeile>(59);
                    __builder2.AddComponentParameter(60, "Text", GrenzeText);
                    __builder2.CloseComponent();
                }
                // The export hint is wrapped in its own div so it can be styled apart from the
                // other derivation lines. Like the limit hint it appears only for non-empty text.
                if (Exporthinweis.Length > 0)
                {
                    __builder2.OpenElement(61, "div");
                    __builder2.AddAttribute(62, "class", "epos-gebimport-exporthinweis");
                    __builder2.OpenComponent<Herleitungszeile>(63);
                    __builder2.AddComponentParameter(64, "Text", Exporthinweis);
                    __builder2.CloseComponent();
                    __builder2.CloseElement();
                }
            }));
            __builder.CloseComponent();

            // The progress component is rendered on every pass of the form branch. It is hidden
            // through Sichtbar when _laeuft is false, not removed, so it keeps its place in the
            // tree.
            __builder.OpenComponent<Fortschritt>(65);
            __builder.AddComponentParameter(66, "Sichtbar", _laeuft);
            __builder.AddComponentParameter(67, "Anteil", _anteil);
            __builder.AddComponentParameter(68, "Text", _fortschrittText);
            // A cancel callback is passed only while _abbruch exists. Otherwise the parameter is
            // an explicit null EventCallback?, so the component receives no way to cancel.
            __builder.AddComponentParameter(69, "Abbrechen", _abbruch is not null ? AbbrechenCallback : (EventCallback?)null);
            __builder.AddComponentParameter(70, "AbbrechenText", Texte.LaufAbbrechen);
            __builder.CloseComponent();

            // The result sections need both the evaluated state (_stand) and the read state
            // (_lesestand). If either is missing, the empty note further down is shown instead,
            // unless a run is in progress.
            if (_stand is { } stand && _lesestand is not null)
            {
                __builder.OpenComponent<Gruppenkopf>(71);
                __builder.AddComponentParameter(72, "Titel", Texte.GruppeQuelle);
                __builder.CloseComponent();

                // The file header is optional in the read state. Without it, the source line and
                // the header list are skipped, while the north direction and later sections still
                // render.
                var kopf = _lesestand.Kopf;
                if (kopf is not null)
                {
                    __builder.OpenElement(73, "div");
                    __builder.AddAttribute(74, "class", "epos-gebimport-quellzeile");
                    // The marker carries GelesenerWeg so the rendered source line can be tied to
                    // the path actually read.
                    __builder.AddAttribute(75, "data-quelle", GelesenerWeg);
                    __builder.OpenComponent<Herleitungszeile>(76);
                    // The source line combines header and evaluated state through Quellentext and
                    // is then formatted into the localized template.
                    __builder.AddComponentParameter(77, "Text", Format(Texte.Quellzeile, Quellentext(kopf, stand)));
                    __builder.CloseComponent();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(78, "\r\n            ");
                    __builder.OpenElement(79, "dl");
                    __builder.AddAttribute(80, "class", "epos-gebimport-kopf");
                    __builder.OpenElement(81, "dt");
                    __builder.AddContent(82, Texte.KopfDatei);
                    __builder.CloseElement();
                    __builder.OpenElement(83, "dd");
                    __builder.AddContent(84, kopf.Dateiname);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(85, "\r\n                ");
                    __builder.OpenElement(86, "dt");
                    __builder.AddContent(87, Texte.KopfFormat);
                    __builder.CloseElement();
                    __builder.OpenElement(88, "dd");
                    __builder.AddContent(89, kopf.Format);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(90, "\r\n                ");
                    __builder.OpenElement(91, "dt");
                    __builder.AddContent(92, Texte.KopfSchema);
                    __builder.CloseElement();
                    __builder.OpenElement(93, "dd");
                    __builder.AddContent(94, kopf.Schema);
                    __builder.CloseElement();
                    // The checksum row is added only for a non-empty checksum. The full value goes
                    // into the title for hovering, and the cell shows the shortened form from
                    // Kurzsumme.
                    if (!string.IsNullOrEmpty(kopf.Pruefsumme))
                    {
                        __builder.OpenElement(95, "dt");
                        __builder.AddContent(96, WindowsFormsApplication1.MyResource.Resource.GIMPZ_KOPF_PRUEFSUMME);
                        __builder.CloseElement();
                        __builder.OpenElement(97, "dd");
                        __builder.AddAttribute(98, "class", "epos-gebimport-pruefsumme");
                        __builder.AddAttribute(99, "title", kopf.Pruefsumme);
                        // The visible cell holds only the short form, so anyone comparing full
                        // values has to read the title attribute.
                        __builder.AddContent(100, Kurzsumme(kopf.Pruefsumme));
                        __builder.CloseElement();
                    }
                    // The model-view row appears only when the header carries one. The pattern
                    // binds the non-null value to mvd for display.
                    if (kopf.Modellansicht is { } mvd)
                    {
                        __builder.OpenElement(101, "dt");
                        __builder.AddContent(102, Texte.KopfModellansicht);
                        __builder.CloseElement();
                        __builder.OpenElement(103, "dd");
                        __builder.AddAttribute(104, "class", "epos-gebimport-mvd");
                        __builder.AddContent(105, mvd);
                        __builder.CloseElement();
                    }
                    __builder.OpenElement(106, "dt");
                    __builder.AddContent(107, Texte.KopfGroesse);
                    __builder.CloseElement();
                    __builder.OpenElement(108, "dd");
                    __builder.AddContent(109, kopf.Groesse);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(110, "\r\n                ");
                    __builder.OpenElement(111, "dt");
                    __builder.AddContent(112, Texte.KopfZonenregel);
                    __builder.CloseElement();
                    __builder.OpenElement(113, "dd");
                    // A current zoning rule from the evaluated state takes precedence. The file
                    // header's own rule text is used only when there is no zoning at all.
                    __builder.AddContent(114, stand.Zonierung?.RegelText ?? kopf.Zonenregel);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }

                // The north direction section appears only when _nord has been set. Its values
                // decide both what the selector shows and whether it is marked as unconfirmed.
                if (_nord is { } nord)
                {
                    // The origin is compared ordinally and case-sensitively with the literal
                    // "ANNAHME". Any other spelling or value counts as not assumed.
                    var nachAnnahme = string.Equals(nord.Herkunft, "ANNAHME", StringComparison.Ordinal);
                    // A proposal exists only when the origin is the assumption and the file also
                    // supplies an angle for the plan top.
                    var vorschlag = nachAnnahme && nord.DateiPlanoberseiteGrad is not null;
                    __builder.OpenElement(115, "div");
                    __builder.AddAttribute(116, "class", "epos-gebimport-nordrichtung");
                    __builder.AddAttribute(117, "data-herkunft", nord.Herkunft);
                    __builder.OpenComponent<Gruppenkopf>(118);
                    __builder.AddComponentParameter(119, "Titel", Texte.GruppeNordrichtung);
                    __builder.CloseComponent();
                    __builder.AddMarkupContent(120, "\r\n                ");
                    __builder.OpenComponent<Nordrichtungswahl>(121);
                    // With a proposal the selector shows the file's angle, otherwise the current
                    // one. For example, origin "ANNAHME" with a file angle of 30 shows 30 marked
                    // as proposal. The same origin without a file angle shows PlanoberseiteGrad
                    // and no proposal.
                    __builder.AddComponentParameter(122, "Wert", vorschlag ? nord.DateiPlanoberseiteGrad : nord.PlanoberseiteGrad);
                    __builder.AddComponentParameter(123, "OnWert", EventCallback.Factory.Create<double>(this, BeiNordrichtung));
                    __builder.AddComponentParameter(124, "Schnellwahl", nord.Schnellwahl);
                    __builder.AddComponentParameter(125, "Beschriftung", nord.Beschriftung);
                    __builder.AddComponentParameter(126, "DateiText", nord.DateiText);
                    __builder.AddComponentParameter(127, "Herkunft", nord.Herkunft);
                    __builder.AddComponentParameter(128, "HerkunftText", nord.HerkunftText);
                    __builder.AddComponentParameter(129, "Vorschlag", vorschlag);
                    // Unconfirmed and highlighted both follow nachAnnahme alone, so an assumed
                    // direction is flagged even when no file angle exists to propose.
                    __builder.AddComponentParameter(130, "Unbestaetigt", nachAnnahme);
                    __builder.AddComponentParameter(131, "Hervorgehoben", nachAnnahme);
                    // The selector is active only when the host supplied NordrichtungSetzen and no
                    // work is running. Without that callback the value can be seen but not
                    // changed.
                    __builder.AddComponentParameter(132, "Aktiv", NordrichtungSetzen is not null && !Beschaeftigt);
                    __builder.CloseComponent();
                    __builder.CloseElement();
                }

                // The project-file block is shown when a reader for project files is supplied or
                // the dialog runs in project-file-only mode. Each control inside adds its own
                // conditions.
                if (ProjektdateiLesen is not null || NurProjektdatei)
                {
                    __builder.OpenElement(133, "div");
                    __builder.AddAttribute(134, "class", "epos-gebimport-projektdatei");
                    // The load button is hidden in project-file-only mode and when project files
                    // are not enabled. When loading is not possible it stays visible but disabled,
                    // with the reason as its tooltip.
                    if (!NurProjektdatei && ProjektdateiFreigegeben)
                    {
                        __builder.OpenElement(135, "button");
                        __builder.AddAttribute(136, "type", "button");
                        __builder.AddAttribute(137, "class", "epos-knopf epos-gebimport-sq-laden");
                        __builder.AddAttribute(138, "data-aktion", "projektdatei");
                        // The level and area markers are repeated on every project-file control,
                        // so each control carries the same classification on its own.
                        __builder.AddAttribute(139, "data-stufe", "entwickler");
                        __builder.AddAttribute(140, "data-bereich", "PROJEKTDATEI_IMPORT");
                        // Blazor writes a boolean attribute only when the value is true. The
                        // button is therefore disabled while busy or while the evaluated state
                        // says a project file cannot be used.
                        __builder.AddAttribute(141, "disabled", Beschaeftigt || !stand.ProjektdateiMoeglich);
                        // A null title makes the renderer omit the attribute, so the reason
                        // tooltip appears only while the button is blocked.
                        __builder.AddAttribute(142, "title", stand.ProjektdateiMoeglich ? null : Texte.SqKnopfGrund);
                        __builder.AddAttribute(143, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiProjektdatei));
                        __builder.AddContent(144, Texte.SqKnopf);
                        __builder.CloseElement();
                    }
                    // Removing is offered only once a project file is attached, and under the same
                    // mode and enable conditions as the load button.
                    if (stand.Projektdatei is not null && !NurProjektdatei && ProjektdateiFreigegeben)
                    {
                        __builder.OpenElement(145, "button");
                        __builder.AddAttribute(146, "type", "button");
                        __builder.AddAttribute(147, "class", "epos-knopf epos-gebimport-sq-entfernen");
                        __builder.AddAttribute(148, "data-aktion", "projektdatei-entfernen");
                        __builder.AddAttribute(149, "data-stufe", "entwickler");
                        __builder.AddAttribute(150, "data-bereich", "PROJEKTDATEI_IMPORT");
                        __builder.AddAttribute(151, "disabled", Beschaeftigt);
                        __builder.AddAttribute(152, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiProjektdateiEntfernen));
                        __builder.AddContent(153, Texte.SqEntfernen);
                        __builder.CloseElement();
                    }
                    // The zoning choice needs a project file that has been read and allows
                    // choosing the zoning. The pattern binds it to sq for the options below.
                    if (stand.Projektdatei is { Gelesen: true, Zonierungswahl: true } sq && ProjektdateiFreigegeben)
                    {
                        // A local choice in _sqZonierung overrides the zoning stored with the
                        // project file. Until the user picks something, the file's value is shown.
                        var zonierung = _sqZonierung ?? sq.Zonierung;
                        __builder.OpenElement(154, "select");
                        __builder.AddAttribute(155, "class", "epos-eingabe epos-gebimport-sq-zonierung");
                        __builder.AddAttribute(156, "data-zonierung", zonierung);
                        __builder.AddAttribute(157, "data-stufe", "entwickler");
                        __builder.AddAttribute(158, "data-bereich", "PROJEKTDATEI_IMPORT");
                        __builder.AddAttribute(159, "aria-label", Texte.SqZonierung);
                        __builder.AddAttribute(160, "title", Texte.SqZonierung);
                        __builder.AddAttribute(161, "disabled", Beschaeftigt);
                        // The select's value and each option's selected flag are both derived from
                        // the same local variable, so the shown choice stays consistent whichever
                        // one the browser honours.
                        __builder.AddAttribute(162, "value", zonierung);
                        __builder.AddAttribute(163, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiZonierung));
                        __builder.OpenElement(164, "option");
                        __builder.AddAttribute(165, "value", "din");
                        __builder.AddAttribute(166, "selected", zonierung == "din");
                        // Each option is disabled when the project file lacks that kind of zone.
                        // An option can therefore be shown as selected while being disabled, if
                        // the stored zoning names it.
                        __builder.AddAttribute(167, "disabled", !sq.HatDinZonen);
                        __builder.AddContent(168, Texte.SqZonierungDin);
                        __builder.CloseElement();
                        __builder.AddMarkupContent(169, "\r\n                        ");
                        __builder.OpenElement(170, "option");
                        __builder.AddAttribute(171, "value", "sim");
                        __builder.AddAttribute(172, "selected", zonierung == "sim");
                        __builder.AddAttribute(173, "disabled", !sq.HatSimulationszonen);
                        __builder.AddContent(174, Texte.SqZonierungSim);
                        __builder.CloseElement();
                        __builder.AddMarkupContent(175, "\r\n                        ");
                        __builder.OpenElement(176, "option");
                        __builder.AddAttribute(177, "value", "einheit");
                        __builder.AddAttribute(178, "selected", zonierung == "einheit");
                        __builder.AddAttribute(179, "disabled", !sq.HatEinheiten);
                        // For the unit option the block reason appears as title and as data
                        // attribute only when units are missing. A null value removes both
                        // attributes when units exist.
                        __builder.AddAttribute(180, "title", sq.HatEinheiten ? null : sq.EinheitenSperrgrund);
                        __builder.AddAttribute(181, "data-sperrgrund", sq.HatEinheiten ? null : sq.EinheitenSperrgrund);
                        // When units are missing, the reason is appended after a dash. For
                        // example, with label L and reason R the option reads "L – R", and with
                        // units present it reads just L.
                        __builder.AddContent(182, sq.HatEinheiten ? Texte.SqZonierungEinheit : $"{Texte.SqZonierungEinheit} – {sq.EinheitenSperrgrund}");
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }
                    // This closes the project-file div. The profile import block and the
                    // project-file findings below are siblings of it, not children.
                    __builder.CloseElement();

                    // Profile import is offered only when a profile route is supplied, the project
                    // file has been read and project files are enabled. Being present and unread
                    // is not enough.
                    if (ProjektdateiProfile is not null && stand.Projektdatei is { Gelesen: true } && ProjektdateiFreigegeben)
                    {
                        __builder.OpenElement(183, "div");
                        __builder.AddAttribute(184, "class", "epos-gebimport-sq-profile");
                        __builder.AddAttribute(185, "data-stufe", "entwickler");
                        __builder.AddAttribute(186, "data-bereich", "PROJEKTDATEI_IMPORT");
                        // The component type is written with its full namespace because the
                        // property ProjektdateiProfile has the same name. The bare name would
                        // resolve to the property in this class.
                        __builder.OpenComponent<EPOS.UI.Dialoge.Bedarf.ProjektdateiProfile>(187);
                        __builder.AddComponentParameter(188, "Weg", ProjektdateiProfile);
                        __builder.AddComponentParameter(189, "Knopftext", ProjektdateiProfile.Texte.KnopfImport);
                        // After profiles have been taken over, NeuZuordnen runs so the assignment
                        // can be redone with the new profiles.
                        __builder.AddComponentParameter(190, "Uebernommen", EventCallback.Factory.Create(this, NeuZuordnen));
                        __builder.CloseComponent();
                        __builder.CloseElement();
                    }

                    if (stand.Projektdatei is { } sqs)
                    {
                        // The most severe project-file finding gets a banner, except while the
                        // build-source question is open and the finding's text equals the state
                        // check's message. The selection component below already carries that
                        // check, so the same text would otherwise appear twice.
                        if (sqs.Schwerste is { } schwere && !(AufbauquelleFrageOffen && schwere.Text == sqs.Standpruefung?.Meldung))
                        {
                            __builder.OpenElement(191, "div");
                            __builder.AddAttribute(192, "class", "epos-gebimport-sqbanner");
                            __builder.AddAttribute(193, "data-kennung", schwere.Kennung);
                            __builder.OpenComponent<Warnbanner>(194);
                            __builder.AddComponentParameter(195, "Stufe", schwere.Stufe);
                            __builder.AddComponentParameter(196, "Text", schwere.Text);
                            __builder.CloseComponent();
                            __builder.AddMarkupContent(197, "\r\n                        ");
                            // Sprungknopf yields a fragment, added as content, that lets the user
                            // jump from the finding to its place.
                            __builder.AddContent(198, Sprungknopf(schwere));
                            __builder.CloseElement();
                        }
                        // The check findings are plain text lines in a list, rendered only when
                        // there is at least one.
                        if (sqs.Pruefbefund.Count > 0)
                        {
                            __builder.OpenElement(199, "ul");
                            __builder.AddAttribute(200, "class", "epos-gebimport-sqbefund");
                            __builder.AddAttribute(201, "data-bereich", "projektdatei-pruefung");
                            foreach (var zeile in sqs.Pruefbefund)
                            {
                                __builder.OpenElement(202, "li");
                                __builder.AddContent(203, zeile);
                                __builder.CloseElement();
                            }
                            __builder.CloseElement();
                        }
                        // The build-source selection is rendered for every attached project file,
                        // read or not. It is active only when idle and when the host supplied
                        // AufbauquelleWaehlen.
                        __builder.OpenComponent<Aufbauquellenwahl>(204);
                        __builder.AddComponentParameter(205, "Pruefung", sqs.Standpruefung);
                        __builder.AddComponentParameter(206, "Wahl", sqs.Aufbauquelle);
                        __builder.AddComponentParameter(207, "Texte", Texte);
                        // Without AufbauquelleWaehlen the component still shows the check and the
                        // current choice but stays inactive.
                        __builder.AddComponentParameter(208, "Aktiv", !Beschaeftigt && AufbauquelleWaehlen is not null);
                        __builder.AddComponentParameter(209, "Gewaehlt", EventCallback.Factory.Create<string>(this, BeiAufbauquelle));
                        __builder.AddComponentParameter(210, "NeuExportierenGewaehlt", EventCallback.Factory.Create(this, BeiNeuExport));
                        __builder.CloseComponent();

                        // The balance list and everything below it in this block need a read
                        // project file. An attached but unread file shows only the banner,
                        // findings and build-source selection.
                        if (sqs.Gelesen)
                        {
                            // Uebersprungen is computed once, before the list is built. Its count
                            // decides whether the skipped section appears, and the same list feeds
                            // its rows.
                            var ausgelassen = Uebersprungen(sqs);
                            __builder.OpenElement(211, "dl");
                            __builder.AddAttribute(212, "class", "epos-gebimport-kopf epos-gebimport-sqbilanz");
                            __builder.OpenElement(213, "dt");
                            __builder.AddContent(214, Texte.SqGruppe);
                            __builder.CloseElement();
                            __builder.OpenElement(215, "dd");
                            __builder.AddAttribute(216, "data-wert", "datei");
                            __builder.AddContent(217, sqs.Dateiname);
                            __builder.CloseElement();
                            __builder.AddMarkupContent(218, "\r\n                        ");
                            __builder.OpenElement(219, "dt");
                            __builder.AddContent(220, Texte.SqFassung);
                            __builder.CloseElement();
                            __builder.OpenElement(221, "dd");
                            __builder.AddAttribute(222, "data-wert", "fassung");
                            __builder.AddContent(223, sqs.Fassung);
                            __builder.CloseElement();
                            __builder.AddMarkupContent(224, "\r\n                        ");
                            __builder.OpenElement(225, "dt");
                            __builder.AddContent(226, Texte.SqRaeume);
                            __builder.CloseElement();
                            __builder.OpenElement(227, "dd");
                            __builder.AddAttribute(228, "data-wert", "raeume");
                            // The room balance places three counts into one template: matched, not
                            // matched and without counterpart. For example 12, 3 and 1 give
                            // Format(Texte.SqRaeumeWert, 12, 3, 1).
                            __builder.AddContent(229, Format(Texte.SqRaeumeWert, sqs.Abgeglichen, sqs.NichtAbgeglichen, sqs.OhneGegenstueck));
                            __builder.CloseElement();
                            __builder.AddMarkupContent(230, "\r\n                        ");
                            __builder.OpenElement(231, "dt");
                            __builder.AddContent(232, Texte.SqZonierung);
                            __builder.CloseElement();
                            __builder.OpenElement(233, "dd");
                            __builder.AddAttribute(234, "data-wert", "zonierung");
                            __builder.AddContent(235, sqs.ZonierungText);
                            __builder.CloseElement();
                            __builder.AddMarkupContent(236, "\r\n                        ");
                            __builder.OpenElement(237, "dt");
                            __builder.AddContent(238, Texte.SqZonen);
                            __builder.CloseElement();
                            __builder.OpenElement(239, "dd");
                            __builder.AddAttribute(240, "data-wert", "zonen");
                            // Once zones have been taken over, the row shows that count against
                            // the file's total. Before that, Uebernommen is null and the open
                            // template shows the total alone.
                            __builder.AddContent(241, sqs.Uebernommen is int uebernommen
                                ? Format(Texte.SqZonenWert, uebernommen, sqs.Zonen)
                                : Format(Texte.SqZonenOffen, sqs.Zonen));
                            __builder.CloseElement();
                            __builder.AddMarkupContent(242, "\r\n                        ");
                            __builder.OpenElement(243, "dt");
                            __builder.AddContent(244, Texte.SqProfile);
                            __builder.CloseElement();
                            __builder.OpenElement(245, "dd");
                            __builder.AddAttribute(246, "data-wert", "profile");
                            __builder.AddContent(247, Format(Texte.SqProfileWert, sqs.Zeitprofile, sqs.Abschnitte));
                            __builder.CloseElement();
                            // The per-size list adds a term and a nested list only when sizes
                            // exist. Each item carries its key as a data attribute.
                            if (sqs.Groessen.Count > 0)
                            {
                                __builder.OpenElement(248, "dt");
                                __builder.AddContent(249, Texte.SqJeGroesse);
                                __builder.CloseElement();
                                __builder.AddMarkupContent(250, "\r\n                            ");
                                __builder.OpenElement(251, "dd");
                                __builder.OpenElement(252, "ul");
                                __builder.AddAttribute(253, "class", "epos-gebimport-sqliste");
                                foreach (var groesse in sqs.Groessen)
                                {
                                    __builder.OpenElement(254, "li");
                                    __builder.AddAttribute(255, "data-groesse", groesse.Schluessel);
                                    __builder.AddContent(256, groesse.Text);
                                    __builder.CloseElement();
                                }
                                __builder.CloseElement();
                                __builder.CloseElement();
                            }
                            // Skipped entries are listed by text, each with its identifier as data
                            // attribute. The section appears only when Uebersprungen returned at
                            // least one entry.
                            if (ausgelassen.Count > 0)
                            {
                                __builder.OpenElement(257, "dt");
                                __builder.AddContent(258, Texte.SqUebersprungen);
                                __builder.CloseElement();
                                __builder.AddMarkupContent(259, "\r\n                            ");
                                __builder.OpenElement(260, "dd");
                                __builder.OpenElement(261, "ul");
                                __builder.AddAttribute(262, "class", "epos-gebimport-sqliste epos-gebimport-squebersprungen");
                                foreach (var zeile in ausgelassen)
                                {
                                    __builder.OpenElement(263, "li");
                                    __builder.AddAttribute(264, "data-kennung", zeile.Kennung);
                                    __builder.AddContent(265, zeile.Text);
                                    __builder.CloseElement();
                                }
                                __builder.CloseElement();
                                __builder.CloseElement();
                            }
                            // This closes the balance list. The proposal, unheated hint, plan
                            // action and general hint follow outside it.
                            __builder.CloseElement();

                            var sqzone = stand.Zonierung;
                            // The single-zone proposal is shown when its text is non-empty and the
                            // evaluated state has no zoning, has single-zone zoning, or components
                            // are not in effect as zones. Multi-zone zoning with components in
                            // effect hides it.
                            if (sqs.Einzonenvorschlag.Length > 0 && (sqzone is null || sqzone.Einzonig || !AlsZoneWirksam))
                            {
                                __builder.OpenElement(266, "div");
                                __builder.AddAttribute(267, "class", "epos-gebimport-sqvorschlag");
                                // The checkbox for setting the single-zone profile appears only
                                // when the host supplied EinzonenprofilWaehlen. Otherwise just the
                                // proposal text is shown.
                                if (EinzonenprofilWaehlen is not null)
                                {
                                    __builder.OpenElement(268, "label");
                                    __builder.AddAttribute(269, "class", "epos-gebimport-sqvorgabe");
                                    __builder.OpenElement(270, "input");
                                    __builder.AddAttribute(271, "type", "checkbox");
                                    // The box is checked unless the user has explicitly deselected
                                    // it, so the default is on.
                                    __builder.AddAttribute(272, "checked", !_einzonenprofilAbgewaehlt);
                                    // A checkbox change delivers a boxed bool in
                                    // ChangeEventArgs.Value. The pattern `is true` maps anything
                                    // other than a boxed true, including null, to false.
                                    __builder.AddAttribute(273, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                                        e => EinzonenprofilUmschalten(e.Value is true)));
                                    __builder.CloseElement();
                                    __builder.AddMarkupContent(274, "\r\n                                    ");
                                    __builder.AddContent(275, Texte.SqEinzonenprofilSetzen);
                                    __builder.CloseElement();
                                }
                                __builder.OpenComponent<Herleitungszeile>(276);
                                __builder.AddComponentParameter(277, "Text", sqs.Einzonenvorschlag);
                                __builder.CloseComponent();
                                __builder.CloseElement();
                            }
                            if (UnbeheizteOffen)
                            {
                                __builder.OpenElement(278, "div");
                                __builder.AddAttribute(279, "class", "epos-gebimport-squnbeheizt");
                                __builder.OpenComponent<Herleitungszeile>(280);
                                __builder.AddComponentParameter(281, "Text", Texte.SqNurUnbeheizt);
                                __builder.CloseComponent();
                                __builder.CloseElement();
                            }
                            // Without a zone plan only the no-plan hint is shown. With a plan the
                            // take-over button appears until the file's zones have been taken
                            // over, after which neither is shown.
                            if (stand.Zonierung?.Plan is null)
                            {
                                __builder.OpenComponent<Herleitungszeile>(282);
                                __builder.AddComponentParameter(283, "Text", Texte.SqKeinPlan);
                                __builder.CloseComponent();
                            }
                            else if (sqs.Uebernommen is null)
                            {
                                // The take-over button reuses the project-file class for layout.
                                // It calls ZonenDerProjektdatei and is blocked only while busy.
                                __builder.OpenElement(284, "div");
                                __builder.AddAttribute(285, "class", "epos-gebimport-projektdatei");
                                __builder.OpenElement(286, "button");
                                __builder.AddAttribute(287, "type", "button");
                                __builder.AddAttribute(288, "class", "epos-knopf");
                                __builder.AddAttribute(289, "data-aktion", "projektdatei-uebernehmen");
                                __builder.AddAttribute(290, "disabled", Beschaeftigt);
                                __builder.AddAttribute(291, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ZonenDerProjektdatei));
                                __builder.AddContent(292, Texte.SqUebernehmen);
                                __builder.CloseElement();
                                __builder.CloseElement();
                            }
                            // The general project-file hint closes the read-file section,
                            // whichever plan case applied above.
                            __builder.OpenComponent<Herleitungszeile>(293);
                            __builder.AddComponentParameter(294, "Text", Texte.SqHinweis);
                            __builder.CloseComponent();
                        }
                    }
                }

                // The note about an earlier import is rendered only for a non-empty text from the
                // read state, and it sits outside the project-file block.
                if (!string.IsNullOrEmpty(_lesestand.SchonImportiert))
                {
                    __builder.OpenElement(295, "p");
                    __builder.AddAttribute(296, "class", "epos-leisezeile epos-gebimport-schonimportiert");
                    __builder.AddContent(297, _lesestand.SchonImportiert);
                    __builder.CloseElement();
                }

                __builder.OpenComponent<Formularraster>(298);
                __builder.AddComponentParameter(299, "Einspaltig", true);
                __builder.AddAttribute(300, "KindInhalt", (RenderFragment)(__builder2 =>
                {
                    // The building selector appears only when the file holds more than one
                    // building. With one building there is nothing to choose and the index is left
                    // as is.
                    if (_lesestand.Gebaeude.Count > 1)
                    {
                        __builder2.OpenComponent<Auswahlfeld>(301);
                        __builder2.AddComponentParameter(302, "Bezeichnung", Texte.Gebaeude);
                        __builder2.AddComponentParameter(303, "Eintraege", Gebaeudeliste);
                        // The stored index is an int, and the selector's parameter is int?, so it
                        // is cast before being passed.
                        __builder2.AddComponentParameter(304, "Auswahl", (int?)_gebaeudeIndex);
                        __builder2.AddComponentParameter(305, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiGebaeude));
                        __builder2.AddComponentParameter(306, "Aktiv", !Beschaeftigt);
                        __builder2.CloseComponent();
                    }
                    __builder2.OpenComponent<Textfeld>(307);
                    __builder2.AddComponentParameter(308, "Bezeichnung", Texte.Name);
                    __builder2.AddComponentParameter(309, "Wert", _name);
                    __builder2.AddComponentParameter(310, "WertChanged", EventCallback.Factory.Create<string>(this, BeiName));
                    __builder2.CloseComponent();
                }));
                __builder.CloseComponent();

                // A name suggestion is offered when the file supplies a non-empty name that
                // differs from the trimmed current name. The comparison is ordinal and
                // case-sensitive: " Haus A " against "Haus A" matches, while "haus a" against
                // "Haus A" does not.
                if (stand.NameDerDatei is { Length: > 0 } dateiname
                    && !string.Equals(_name.Trim(), dateiname, StringComparison.Ordinal))
                {
                    __builder.OpenElement(311, "div");
                    __builder.AddAttribute(312, "class", "epos-gebimport-namevorschlag");
                    __builder.AddAttribute(313, "data-feld", "name-der-datei");
                    __builder.OpenComponent<Herleitungszeile>(314);
                    __builder.AddComponentParameter(315, "Text", Format(Texte.NameDatei, dateiname));
                    __builder.CloseComponent();
                    __builder.AddMarkupContent(316, "\r\n                ");
                    __builder.OpenElement(317, "button");
                    __builder.AddAttribute(318, "type", "button");
                    __builder.AddAttribute(319, "class", "epos-knopf");
                    __builder.AddAttribute(320, "data-aktion", "name-uebernehmen");
                    __builder.AddAttribute(321, "disabled", Beschaeftigt);
                    // The button hands the file's name to the same handler as manual typing, so
                    // taking over the suggestion and typing the name go the same way.
                    __builder.AddAttribute(322, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiName(dateiname)));
                    __builder.AddContent(323, Texte.NameUebernehmen);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }

                __builder.OpenComponent<Herleitungszeile>(324);
                // The header text of the evaluated state is shown right after the name inputs,
                // whether or not a suggestion was offered.
                __builder.AddComponentParameter(325, "Text", stand.Kopftext);
                __builder.CloseComponent();

                // The building-use question appears only when the evaluated state carries one. How
                // it is presented depends on the frame and on whether it has been answered.
                if (stand.Verwendungsfrage is { } vf)
                {
                    // Inside the frame, an unanswered question that has not been dismissed opens
                    // as an overlay. Otherwise the same block is rendered inline, with the second
                    // argument telling Verwendungsblock which form to build.
                    if (ImGeruest && vf.Gewaehlt is null && !_gebaeudeartZu)
                    {
                        __builder.OpenComponent<Ueberlagerung>(326);
                        __builder.AddComponentParameter(327, "Offen", true);
                        __builder.AddComponentParameter(328, "Titel", Texte.VwTitel);
                        __builder.AddComponentParameter(329, "Zusatzklasse", "epos-gebimport-gebaeudeart");
                        // Closing the overlay only sets _gebaeudeartZu. On the next render the
                        // condition fails and the question moves inline rather than disappearing.
                        __builder.AddComponentParameter(330, "Geschlossen", EventCallback.Factory.Create(this, () => { _gebaeudeartZu = true; }));
                        __builder.AddAttribute(331, "KindInhalt", (RenderFragment)(__builder2 =>
                        {
                            __builder2.AddContent(332, Verwendungsblock(vf, true));
                        }));
                        __builder.CloseComponent();
                    }
                    else
                    {
                        // The inline form is used outside the frame, after an answer, or after the
                        // overlay was dismissed.
                        __builder.AddContent(333, Verwendungsblock(vf, false));
                    }
                }

                // The switch for using room temperatures as set points appears only when the
                // evaluated state allows it. Its hint line follows it and is outside the switch's
                // div.
                if (stand.CadSollwertMoeglich)
                {
                    __builder.OpenElement(334, "div");
                    __builder.AddAttribute(335, "class", "epos-gebimport-cadsollwert");
                    __builder.AddAttribute(336, "data-schluessel", "RaumtemperaturAlsSollwert");
                    __builder.OpenComponent<Schalter>(337);
                    __builder.AddComponentParameter(338, "Bezeichnung", Texte.CadSollwert);
                    __builder.AddComponentParameter(339, "Wert", _cadSollwert);
                    __builder.AddComponentParameter(340, "WertChanged", EventCallback.Factory.Create<bool>(this, BeiCadSollwert));
                    __builder.AddComponentParameter(341, "Aktiv", !Beschaeftigt);
                    __builder.CloseComponent();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(342, "\r\n            ");
                    __builder.OpenComponent<Herleitungszeile>(343);
                    __builder.AddComponentParameter(344, "Text", Texte.CadSollwertHinweis);
                    __builder.CloseComponent();
                }

                // Rule selection and the zone balance are shown outside the frame whenever zoning
                // exists, whether or not a zone plan is present.
                if (!ImGeruest && stand.Zonierung is { } zon)
                {
                    __builder.OpenComponent<Formularraster>(345);
                    __builder.AddComponentParameter(346, "Einspaltig", true);
                    __builder.AddAttribute(347, "KindInhalt", (RenderFragment)(__builder2 =>
                    {
                        __builder2.OpenComponent<Auswahlfeld>(348);
                        __builder2.AddComponentParameter(349, "Bezeichnung", Texte.KopfZonenregel);
                        __builder2.AddComponentParameter(350, "Eintraege", Regelliste(zon));
                        __builder2.AddComponentParameter(351, "Auswahl", Regelstelle(zon));
                        __builder2.AddComponentParameter(352, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiRegel));
                        __builder2.AddComponentParameter(353, "Aktiv", !Beschaeftigt);
                        // Rule entries can be listed but locked. The locked positions and their
                        // reasons are computed from the zoning, so a rule can be seen without
                        // being choosable.
                        __builder2.AddComponentParameter(354, "GesperrteEintraege", GesperrteRegelstellen(zon));
                        __builder2.AddComponentParameter(355, "GesperrtHinweise", Sperrgruende(zon));
                        // The key is set on the selector. Changing _regelwahlFassung makes the
                        // renderer discard the old selector and build a new one instead of
                        // updating it, which drops any state it held internally.
                        __builder2.SetKey(_regelwahlFassung);
                        __builder2.CloseComponent();
                    }));
                    __builder.CloseComponent();

                    // The zone balance shows five values from zon.Bilanz: zones, heated area,
                    // volume, external area and separating area.
                    __builder.OpenElement(356, "dl");
                    __builder.AddAttribute(357, "class", "epos-gebimport-kopf epos-gebimport-bilanz");
                    __builder.OpenElement(358, "dt");
                    __builder.AddContent(359, Texte.BilanzZonen);
                    __builder.CloseElement();
                    __builder.OpenElement(360, "dd");
                    __builder.AddContent(361, zon.Bilanz.Zonen);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(362, "\r\n                ");
                    __builder.OpenElement(363, "dt");
                    __builder.AddContent(364, Texte.BilanzFlaeche);
                    __builder.CloseElement();
                    __builder.OpenElement(365, "dd");
                    __builder.AddContent(366, zon.Bilanz.BeheizteFlaeche);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(367, "\r\n                ");
                    __builder.OpenElement(368, "dt");
                    __builder.AddContent(369, Texte.BilanzVolumen);
                    __builder.CloseElement();
                    __builder.OpenElement(370, "dd");
                    __builder.AddContent(371, zon.Bilanz.Volumen);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(372, "\r\n                ");
                    __builder.OpenElement(373, "dt");
                    __builder.AddContent(374, Texte.BilanzAussen);
                    __builder.CloseElement();
                    __builder.OpenElement(375, "dd");
                    __builder.AddContent(376, zon.Bilanz.Aussenflaeche);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(377, "\r\n                ");
                    __builder.OpenElement(378, "dt");
                    __builder.AddContent(379, Texte.BilanzTrenn);
                    __builder.CloseElement();
                    __builder.OpenElement(380, "dd");
                    __builder.AddContent(381, zon.Bilanz.Trennflaeche);
                    __builder.CloseElement();
                    __builder.CloseElement();

                    // The most severe zoning finding gets a banner with its identifier as data
                    // attribute and a jump button after it.
                    if (zon.Schwerste is { } zeitmarke)
                    {
                        __builder.OpenElement(382, "div");
                        __builder.AddAttribute(383, "class", "epos-gebimport-zonenbanner");
                        __builder.AddAttribute(384, "data-kennung", zeitmarke.Kennung);
                        __builder.OpenComponent<Warnbanner>(385);
                        __builder.AddComponentParameter(386, "Stufe", zeitmarke.Stufe);
                        __builder.AddComponentParameter(387, "Text", zeitmarke.Text);
                        __builder.CloseComponent();
                        __builder.AddMarkupContent(388, "\r\n                    ");
                        __builder.AddContent(389, Sprungknopf(zeitmarke));
                        __builder.CloseElement();
                    }
                    // The coarser-rule button appears only when the zoning reports too many zones
                    // and has a suggested rule. Its label names the suggestion through
                    // VorschlagsregelText.
                    if (zon.ZuViele && zon.Vorschlagsregel is not null)
                    {
                        __builder.OpenElement(390, "div");
                        __builder.AddAttribute(391, "class", "epos-gebimport-groeber");
                        __builder.OpenElement(392, "button");
                        __builder.AddAttribute(393, "type", "button");
                        __builder.AddAttribute(394, "class", "epos-knopf epos-gebimport-groeber-knopf");
                        __builder.AddAttribute(395, "disabled", Beschaeftigt);
                        __builder.AddAttribute(396, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiGroeber));
                        __builder.AddContent(397, Format(Texte.GroebereRegel, zon.VorschlagsregelText));
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }
                }

                // The room table is rendered for every evaluated state, inside or outside the
                // frame, and lists every room of stand.Raeume in order.
                __builder.OpenComponent<Gruppenkopf>(398);
                __builder.AddComponentParameter(399, "Titel", Texte.GruppeRaeume);
                __builder.CloseComponent();
                __builder.AddMarkupContent(400, "\r\n        ");
                __builder.OpenElement(401, "div");
                __builder.AddAttribute(402, "class", "epos-raster-huelle");
                __builder.OpenElement(403, "table");
                __builder.AddAttribute(404, "class", "epos-raster epos-raster--bearbeitbar epos-gebimport-raeume");
                __builder.OpenElement(405, "thead");
                __builder.OpenElement(406, "tr");
                __builder.OpenElement(407, "th");
                __builder.AddContent(408, Texte.SpalteRaum);
                __builder.CloseElement();
                __builder.AddMarkupContent(409, "\r\n                        ");
                __builder.OpenElement(410, "th");
                __builder.AddAttribute(411, "class", "epos-gebimport-zahl");
                __builder.AddContent(412, Texte.SpalteFlaeche);
                __builder.CloseElement();
                __builder.AddMarkupContent(413, "\r\n                        ");
                __builder.OpenElement(414, "th");
                __builder.AddContent(415, Texte.SpalteBeheizt);
                __builder.CloseElement();
                __builder.AddMarkupContent(416, "\r\n                        ");
                __builder.OpenElement(417, "th");
                __builder.AddContent(418, Texte.SpalteGrund);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(419, "\r\n                ");
                __builder.OpenElement(420, "tbody");
                // An index loop with a local copy per pass means each row's switch closure
                // captures its own room. BeiBeheizt therefore gets the room of the row that was
                // clicked.
                for (var i = 0; i < stand.Raeume.Count; i++)
                {
                    var raum = stand.Raeume[i];
                    __builder.OpenElement(421, "tr");
                    // Rooms whose heating state was changed get the marker class. For the others a
                    // null class leaves the attribute out.
                    __builder.AddAttribute(422, "class", raum.Uebersteuert ? "epos-gebimport-raum--umgestellt" : null);
                    // Rows are keyed by position, not by room identity. If the room list is
                    // reordered, the renderer matches rows by index and the switch state follows
                    // the position.
                    __builder.SetKey(i);
                    __builder.OpenElement(423, "td");
                    __builder.AddAttribute(424, "title", raum.Kennung);
                    __builder.AddContent(425, raum.Name);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(426, "\r\n                            ");
                    __builder.OpenElement(427, "td");
                    __builder.AddAttribute(428, "class", "epos-gebimport-zahl");
                    __builder.AddContent(429, raum.Flaeche);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(430, "\r\n                            ");
                    __builder.OpenElement(431, "td");
                    __builder.OpenComponent<Schalter>(432);
                    __builder.AddComponentParameter(433, "Bezeichnung", Format(Texte.BeheiztTitel, raum.Name));
                    __builder.AddComponentParameter(434, "Wert", raum.Beheizt);
                    // The new value goes to BeiBeheizt together with the room object, not an
                    // index.
                    __builder.AddComponentParameter(435, "WertChanged", EventCallback.Factory.Create<bool>(this, b => BeiBeheizt(raum, b)));
                    __builder.AddComponentParameter(436, "Aktiv", !Beschaeftigt);
                    __builder.CloseComponent();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(437, "\r\n                            ");
                    __builder.OpenElement(438, "td");
                    __builder.AddAttribute(439, "class", "epos-gebimport-grund");
                    __builder.AddContent(440, raum.Grund);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(441, "\r\n        ");
                __builder.OpenComponent<Herleitungszeile>(442);
                __builder.AddComponentParameter(443, "Text", Texte.RaeumeHinweis);
                __builder.CloseComponent();

                // The value table lists the rows of _zeilen with group, field, value, unit,
                // evidence, default, origin and a take-over switch.
                __builder.OpenComponent<Gruppenkopf>(444);
                __builder.AddComponentParameter(445, "Titel", Texte.GruppeZeilen);
                __builder.CloseComponent();
                __builder.AddMarkupContent(446, "\r\n        ");
                __builder.OpenElement(447, "div");
                __builder.AddAttribute(448, "class", "epos-raster-huelle");
                __builder.OpenElement(449, "table");
                __builder.AddAttribute(450, "class", "epos-raster epos-raster--bearbeitbar epos-gebimport-zeilen");
                __builder.OpenElement(451, "thead");
                __builder.OpenElement(452, "tr");
                __builder.OpenElement(453, "th");
                __builder.AddContent(454, Texte.SpalteGruppe);
                __builder.CloseElement();
                __builder.AddMarkupContent(455, "\r\n                        ");
                __builder.OpenElement(456, "th");
                __builder.AddContent(457, Texte.SpalteFeld);
                __builder.CloseElement();
                __builder.AddMarkupContent(458, "\r\n                        ");
                __builder.OpenElement(459, "th");
                __builder.AddContent(460, Texte.SpalteWert);
                __builder.CloseElement();
                __builder.AddMarkupContent(461, "\r\n                        ");
                __builder.OpenElement(462, "th");
                __builder.AddContent(463, Texte.SpalteEinheit);
                __builder.CloseElement();
                __builder.AddMarkupContent(464, "\r\n                        ");
                __builder.OpenElement(465, "th");
                __builder.AddContent(466, Texte.SpalteBeleg);
                __builder.CloseElement();
                __builder.AddMarkupContent(467, "\r\n                        ");
                __builder.OpenElement(468, "th");
                __builder.AddAttribute(469, "class", "epos-gebimport-zahl");
                __builder.AddContent(470, Texte.SpalteVorgabe);
                __builder.CloseElement();
                __builder.AddMarkupContent(471, "\r\n                        ");
                __builder.OpenElement(472, "th");
                __builder.AddContent(473, Texte.SpalteHerkunft);
                __builder.CloseElement();
                __builder.AddMarkupContent(474, "\r\n                        ");
                __builder.OpenElement(475, "th");
                __builder.AddContent(476, Texte.SpalteUebernehmen);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(477, "\r\n                ");
                __builder.OpenElement(478, "tbody");
                // je holds the previous row's group. A group name is printed only on the first row
                // of each run of equal groups: groups A, A, B show "A", empty, "B".
                var je = "";
                foreach (var z in _zeilen)
                {
                    // Equality is ordinal, so groups that differ only in case count as a new run.
                    // The name is printed again even when it follows a run with the same spelling
                    // in another case.
                    var gruppeAngabe = !string.Equals(z.Gruppe, je, StringComparison.Ordinal);
                    je = z.Gruppe;
                    __builder.OpenElement(479, "tr");
                    __builder.AddAttribute(480, "class", Zeilenklasse(z));
                    __builder.AddAttribute(481, "data-zielfeld", z.Zielfeld);
                    // Rows are keyed by target field. Blazor rejects duplicate keys among
                    // siblings, so Zielfeld must be unique across _zeilen.
                    __builder.SetKey(z.Zielfeld);
                    __builder.OpenElement(482, "td");
                    __builder.AddAttribute(483, "class", "epos-gebimport-gruppe");
                    __builder.AddContent(484, gruppeAngabe ? z.Gruppe : "");
                    __builder.CloseElement();
                    __builder.AddMarkupContent(485, "\r\n                            ");
                    __builder.OpenElement(486, "td");
                    __builder.AddContent(487, z.Feld);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(488, "\r\n                            ");
                    __builder.OpenElement(489, "td");
                    __builder.AddAttribute(490, "class", "epos-gebimport-wert");
                    // Editable rows get a numeric input whose changes go to BeiWert with the row's
                    // target field. Other rows show the prepared text only.
                    if (z.Eingebbar)
                    {
                        __builder.OpenComponent<Zahlenfeld>(491);
                        __builder.AddComponentParameter(492, "Bezeichnung", z.Feld);
                        __builder.AddComponentParameter(493, "Wert", z.Wert);
                        // The lambda captures the foreach variable. C# gives each pass its own
                        // variable, so every input reports its own row's target field.
                        __builder.AddComponentParameter(494, "WertChanged", EventCallback.Factory.Create<double?>(this, w => BeiWert(z.Zielfeld, w)));
                        __builder.AddComponentParameter(495, "Aktiv", !Beschaeftigt);
                        __builder.CloseComponent();
                    }
                    else
                    {
                        __builder.OpenElement(496, "span");
                        __builder.AddAttribute(497, "class", "epos-gebimport-werttext");
                        __builder.AddContent(498, z.WertText);
                        __builder.CloseElement();
                    }
                    __builder.CloseElement();
                    __builder.AddMarkupContent(499, "\r\n                            ");
                    __builder.OpenElement(500, "td");
                    __builder.AddContent(501, z.Einheit);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(502, "\r\n                            ");
                    __builder.OpenElement(503, "td");
                    __builder.AddAttribute(504, "class", "epos-gebimport-beleg");
                    __builder.AddContent(505, z.Beleg);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(506, "\r\n                            ");
                    __builder.OpenElement(507, "td");
                    __builder.AddAttribute(508, "class", "epos-gebimport-zahl");
                    // The default's evidence appears as a tooltip only when non-empty. An empty
                    // string leads to null and the attribute is omitted.
                    __builder.AddAttribute(509, "title", z.VorgabeBeleg.Length > 0 ? z.VorgabeBeleg : null);
                    __builder.AddContent(510, z.Vorgabe);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(511, "\r\n                            ");
                    __builder.OpenElement(512, "td");
                    __builder.AddAttribute(513, "class", Herkunftsklasse(z));
                    __builder.AddContent(514, z.HerkunftText);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(515, "\r\n                            ");
                    __builder.OpenElement(516, "td");
                    __builder.OpenComponent<Schalter>(517);
                    __builder.AddComponentParameter(518, "Bezeichnung", Format(Texte.HakenTitel, z.Feld));
                    __builder.AddComponentParameter(519, "Wert", z.Haken);
                    __builder.AddComponentParameter(520, "WertChanged", EventCallback.Factory.Create<bool>(this, b => BeiHaken(z.Zielfeld, b)));
                    // The take-over switch is active only when the row allows it and no work runs.
                    // BeiHaken receives the target field and the new state.
                    __builder.AddComponentParameter(521, "Aktiv", z.HakenSetzbar && !Beschaeftigt);
                    __builder.CloseComponent();
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(522, "\r\n        ");
                __builder.OpenComponent<Herleitungszeile>(523);
                __builder.AddComponentParameter(524, "Text", Texte.ZeilenHinweis);
                __builder.CloseComponent();

                // The zone plan section needs an evaluated state outside the frame with zoning and
                // a plan. zplan and plan bind both for the markup below.
                if (!ImGeruest && stand.Zonierung is { } zplan && zplan.Plan is { } plan)
                {
                    __builder.OpenComponent<Gruppenkopf>(525);
                    __builder.AddComponentParameter(526, "Titel", Texte.GruppeZonen);
                    __builder.CloseComponent();
                    // The plan template block appears only for a non-empty template text. The data
                    // attribute reads "ja" when a deviation text exists and "nein" otherwise.
                    if (zplan.Planvorlage.Length > 0)
                    {
                        __builder.OpenElement(527, "div");
                        __builder.AddAttribute(528, "class", "epos-gebimport-planvorlage");
                        // A deviation is shown as a warning banner above the template text, never
                        // as an error.
                        __builder.AddAttribute(529, "data-abweichend", zplan.PlanvorlageAbweichung.Length > 0 ? "ja" : "nein");
                        if (zplan.PlanvorlageAbweichung.Length > 0)
                        {
                            __builder.OpenComponent<Warnbanner>(530);
                            __builder.AddComponentParameter(531, "Stufe", WarnStufe.Warnung);
                            __builder.AddComponentParameter(532, "Text", zplan.PlanvorlageAbweichung);
                            __builder.CloseComponent();
                        }
                        __builder.OpenComponent<Herleitungszeile>(533);
                        __builder.AddComponentParameter(534, "Text", zplan.Planvorlage);
                        __builder.CloseComponent();
                        __builder.CloseElement();
                    }

                    // The button row appears when the usage catalog route is supplied or the plan
                    // carries a profile assignment. Each button inside checks its own condition
                    // again.
                    if (Raumnutzung is not null || (!ImGeruest && plan.Profilzuordnung is not null))
                    {
                        __builder.OpenElement(535, "div");
                        __builder.AddAttribute(536, "class", "epos-zeilenknoepfe epos-gebimport-nutzungsprofile");
                        // The profile assignment button opens the overlay further down. It carries
                        // the count of open rooms as a data attribute.
                        if (!ImGeruest && plan.Profilzuordnung is { } ampel)
                        {
                            __builder.OpenElement(537, "button");
                            __builder.AddAttribute(538, "type", "button");
                            __builder.AddAttribute(539, "class", "epos-knopf epos-gebimport-profilzuordnung-oeffnen");
                            __builder.AddAttribute(540, "data-offen", ampel.OffeneRaeume);
                            __builder.AddAttribute(541, "disabled", Beschaeftigt);
                            __builder.AddAttribute(542, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ProfilzuordnungOeffnen));
                            // With open rooms the label includes their count, for example
                            // Format(KnopfOpen, 4) for four. With none it uses the plain label.
                            __builder.AddContent(543, ampel.OffeneRaeume > 0
                                ? Format(ProfilzuordnungTexte.KnopfOffen, ampel.OffeneRaeume)
                                : ProfilzuordnungTexte.Knopf);
                            __builder.CloseElement();
                            // The button for taking over remembered assignments appears only when
                            // at least one is remembered. It calls the same handler as the
                            // overlay's action.
                            if (ampel.Gemerkt > 0)
                            {
                                __builder.OpenElement(544, "button");
                                __builder.AddAttribute(545, "type", "button");
                                __builder.AddAttribute(546, "class", "epos-knopf epos-gebimport-gemerkte");
                                __builder.AddAttribute(547, "data-gemerkt", ampel.Gemerkt);
                                __builder.AddAttribute(548, "disabled", Beschaeftigt);
                                __builder.AddAttribute(549, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiGemerkteUebernehmen));
                                __builder.AddContent(550, Texte.PzGemerkte);
                                __builder.CloseElement();
                            }
                        }
                        if (Raumnutzung is not null)
                        {
                            __builder.OpenElement(551, "button");
                            __builder.AddAttribute(552, "type", "button");
                            __builder.AddAttribute(553, "class", "epos-knopf epos-gebimport-nutzungsprofile-oeffnen");
                            // This only sets _nutzungsblatt. The usage profile overlay below opens
                            // because its Offen parameter reads that flag.
                            __builder.AddAttribute(554, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _nutzungsblatt = true; }));
                            __builder.AddContent(555, RaumnutzungTexte.KnopfProfileImport);
                            __builder.CloseElement();
                        }
                        __builder.CloseElement();
                    }

                    // A traffic-light banner appears unless the value is exactly "GRUEN". "ROT"
                    // gives error severity and any other value, including an empty one, gives a
                    // warning.
                    if (plan.Profilzuordnung is { } profilampel && profilampel.Ampel != "GRUEN")
                    {
                        __builder.OpenElement(556, "div");
                        __builder.AddAttribute(557, "class", "epos-gebimport-profilampel");
                        __builder.AddAttribute(558, "data-ampel", profilampel.Ampel);
                        __builder.OpenComponent<Warnbanner>(559);
                        // Only the exact string "ROT" maps to the error level, so a value in other
                        // case counts as a warning.
                        __builder.AddComponentParameter(560, "Stufe", profilampel.Ampel == "ROT" ? WarnStufe.Fehler : WarnStufe.Warnung);
                        __builder.AddComponentParameter(561, "Text", profilampel.Ampeltext);
                        __builder.CloseComponent();
                        __builder.CloseElement();
                    }

                    // A pending conflict takes precedence. Its banner replaces the plan hint,
                    // which is shown only when there is no conflict.
                    if (_konflikt is { } konflikt)
                    {
                        __builder.AddContent(562, Konfliktbanner(konflikt));
                    }
                    else if (_planhinweis is { } planhinweis)
                    {
                        // The plan hint banner has the same shape as the other finding banners:
                        // identifier as data attribute, severity, text and jump button.
                        __builder.OpenElement(563, "div");
                        __builder.AddAttribute(564, "class", "epos-gebimport-planbanner");
                        __builder.AddAttribute(565, "data-kennung", planhinweis.Kennung);
                        __builder.OpenComponent<Warnbanner>(566);
                        __builder.AddComponentParameter(567, "Stufe", planhinweis.Stufe);
                        __builder.AddComponentParameter(568, "Text", planhinweis.Text);
                        __builder.CloseComponent();
                        __builder.AddMarkupContent(569, "\r\n                    ");
                        __builder.AddContent(570, Sprungknopf(planhinweis));
                        __builder.CloseElement();
                    }

                    // The zone block has two columns: the zone tree with its toolbars on one side,
                    // unassigned rooms and lists of gaps on the other.
                    __builder.OpenElement(571, "div");
                    __builder.AddAttribute(572, "class", "epos-gebimport-zonenblock");
                    __builder.OpenElement(573, "div");
                    __builder.AddAttribute(574, "class", "epos-gebimport-zonenspalte");
                    __builder.OpenElement(575, "div");
                    __builder.AddAttribute(576, "class", "epos-raster-huelle");
                    __builder.OpenElement(577, "table");
                    __builder.AddAttribute(578, "class", "epos-raster epos-raster--bearbeitbar epos-gebimport-zonenbaum");
                    // The table is keyed by _planfassung. Changing that value rebuilds the whole
                    // table, including the checkbox and name inputs, instead of patching it row by
                    // row.
                    __builder.SetKey(_planfassung);
                    __builder.OpenElement(579, "thead");
                    __builder.OpenElement(580, "tr");
                    // The two empty header cells line up with the selection checkbox and the
                    // expand button in each zone row.
                    __builder.AddMarkupContent(581, "<th></th>\r\n                                    <th></th>\r\n                                    ");
                    __builder.OpenElement(582, "th");
                    __builder.AddContent(583, Texte.SpalteZone);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(584, "\r\n                                    ");
                    __builder.OpenElement(585, "th");
                    __builder.AddContent(586, Texte.SpalteNutzung);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(587, "\r\n                                    ");
                    __builder.OpenElement(588, "th");
                    __builder.AddContent(589, Texte.SpalteBeheizt);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(590, "\r\n                                    ");
                    __builder.OpenElement(591, "th");
                    __builder.AddAttribute(592, "class", "epos-gebimport-zahl");
                    __builder.AddContent(593, Texte.SpalteFlaeche);
                    __builder.AddMarkupContent(594, " [m²]");
                    __builder.CloseElement();
                    __builder.AddMarkupContent(595, "\r\n                                    ");
                    __builder.OpenElement(596, "th");
                    __builder.AddAttribute(597, "class", "epos-gebimport-zahl");
                    __builder.AddContent(598, Texte.SpalteRaeume);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(599, "\r\n                                    ");
                    __builder.OpenElement(600, "th");
                    __builder.AddAttribute(601, "class", "epos-gebimport-zahl");
                    __builder.AddContent(602, Texte.SpalteSollwert);
                    __builder.AddMarkupContent(603, " [°C]");
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(604, "\r\n                            ");
                    __builder.OpenElement(605, "tbody");
                    __builder.OpenElement(606, "tr");
                    __builder.AddAttribute(607, "class", "epos-gebimport-baumwurzel");
                    // Two empty cells, then one cell spanning six columns, give the root row eight
                    // columns, matching the eight header cells.
                    __builder.AddMarkupContent(608, "<td></td>\r\n                                    <td></td>\r\n                                    ");
                    __builder.OpenElement(609, "td");
                    __builder.AddAttribute(610, "colspan", "6");
                    // The root label uses the trimmed name when it has text and otherwise the
                    // suggested name. A name of only spaces falls back to Vorschlagsname.
                    __builder.AddContent(611, Format(Texte.PlanWurzel, _name.Trim().Length > 0 ? _name.Trim() : stand.Vorschlagsname));
                    __builder.CloseElement();
                    __builder.CloseElement();

                    foreach (var zone in plan.Zonen)
                    {
                        // Whether a zone is expanded depends only on _offeneZonen. The expand
                        // button toggles membership through BeiAufklappen.
                        var offen = _offeneZonen.Contains(zone.Schluessel);
                        var aktion = Format(offen ? Texte.ZoneZuklappen : Texte.ZoneAufklappen, zone.Name);
                        __builder.OpenElement(612, "tr");
                        __builder.AddAttribute(613, "class", "epos-gebimport-planzone");
                        __builder.AddAttribute(614, "data-zone", zone.Schluessel);
                        // An empty origin gives null and the data attribute is omitted. Zones with
                        // a known origin carry it.
                        __builder.AddAttribute(615, "data-herkunft", zone.Herkunft.Length > 0 ? zone.Herkunft : null);
                        // Zone rows, derivation rows (zone key plus "|herleitung") and room rows
                        // (room identifier) are sibling rows in one tbody. Blazor rejects
                        // duplicate sibling keys, so these values must stay distinct across the
                        // whole table.
                        __builder.SetKey(zone.Schluessel);
                        __builder.OpenElement(616, "td");
                        __builder.OpenElement(617, "input");
                        __builder.AddAttribute(618, "type", "checkbox");
                        __builder.AddAttribute(619, "class", "epos-gebimport-wahl");
                        // Zone selection lives in _zonenwahl, separate from room selection, and
                        // feeds GewaehlteZonen for the delete button.
                        __builder.AddAttribute(620, "checked", _zonenwahl.Contains(zone.Schluessel));
                        __builder.AddAttribute(621, "aria-label", Format(Texte.ZoneWaehlen, zone.Name));
                        __builder.AddAttribute(622, "disabled", Beschaeftigt);
                        __builder.AddAttribute(623, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => BeiZonenwahl(zone, e)));
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(624, "\r\n                                        ");
                        __builder.OpenElement(625, "td");
                        __builder.OpenElement(626, "button");
                        __builder.AddAttribute(627, "type", "button");
                        __builder.AddAttribute(628, "class", "epos-knopf epos-gebimport-aufklappen");
                        __builder.AddAttribute(629, "aria-expanded", offen ? "true" : "false");
                        __builder.AddAttribute(630, "title", aktion);
                        __builder.AddAttribute(631, "aria-label", aktion);
                        // The lambda captures the zone's key. Toggling changes _offeneZonen, and
                        // the next render adds or removes the zone's room rows.
                        __builder.AddAttribute(632, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiAufklappen(zone.Schluessel)));
                        __builder.AddContent(633, offen ? "▾" : "▸");
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(634, "\r\n                                        ");
                        __builder.OpenElement(635, "td");
                        __builder.OpenElement(636, "input");
                        __builder.AddAttribute(637, "type", "text");
                        __builder.AddAttribute(638, "class", "epos-eingabe epos-gebimport-zonenname");
                        // The name input is filled from zone.Name and commits only on change, not
                        // on every key, through BeiUmbenennen with the zone and the raw event.
                        __builder.AddAttribute(639, "value", zone.Name);
                        __builder.AddAttribute(640, "aria-label", Format(Texte.ZoneName, zone.Name));
                        __builder.AddAttribute(641, "disabled", Beschaeftigt);
                        __builder.AddAttribute(642, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => BeiUmbenennen(zone, e)));
                        __builder.CloseElement();
                        // Zones from the project file get an origin label: the zone's own origin
                        // text if any, otherwise the generic text. The profile text becomes its
                        // tooltip.
                        if (zone.AusProjektdatei)
                        {
                            __builder.OpenElement(643, "span");
                            __builder.AddAttribute(644, "class", "epos-leisezeile epos-gebimport-sqherkunft");
                            __builder.AddAttribute(645, "title", zone.Profiltext.Length > 0 ? zone.Profiltext : null);
                            __builder.AddContent(646, zone.HerkunftText.Length > 0 ? zone.HerkunftText : Texte.SqHerkunft);
                            __builder.CloseElement();
                        }
                        __builder.CloseElement();
                        __builder.AddMarkupContent(647, "\r\n                                        ");
                        __builder.OpenElement(648, "td");
                        __builder.OpenComponent<EPOS.UI.Bausteine.Profilwahl>(649);
                        __builder.AddComponentParameter(650, "Klappbar", true);
                        __builder.AddComponentParameter(651, "Katalog", plan.Nutzungskatalog);
                        __builder.AddComponentParameter(652, "Wert", zone.Nutzung);
                        // The profile picker works on catalog nodes. WertVon tells it to read each
                        // node's Nutzung string, which is compared with the zone's value.
                        __builder.AddComponentParameter(653, "WertVon", new Func<GebaeudeProfilknotenDaten, string>(k => k.Nutzung));
                        __builder.AddComponentParameter(654, "WertChanged", EventCallback.Factory.Create<string>(this, n => BeiNutzung(zone, n)));
                        __builder.AddComponentParameter(655, "Anzeige", Zonennutzungstext(plan, zone));
                        __builder.AddComponentParameter(656, "KeineText", Texte.NutzungKeine);
                        __builder.AddComponentParameter(657, "Titel", zone.Profiltext.Length > 0 ? zone.Profiltext : null);
                        __builder.AddComponentParameter(658, "Bezeichnung", Format(Texte.ZoneNutzung, zone.Name));
                        __builder.AddComponentParameter(659, "SuchText", WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_SUCHE);
                        __builder.AddComponentParameter(660, "LeerText", WindowsFormsApplication1.MyResource.Resource.GIMP_PZ_KATALOG_LEER);
                        __builder.AddComponentParameter(661, "Gesperrt", Beschaeftigt);
                        __builder.AddComponentParameter(662, "Klasse", "epos-gebimport-nutzungswahl");
                        __builder.AddComponentParameter(663, "KnopfKlasse", "epos-gebimport-nutzung");
                        __builder.CloseComponent();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(664, "\r\n                                        ");
                        __builder.OpenElement(665, "td");
                        // The heating switch appears only when the zone's heating state is known.
                        // A null value shows the empty-zone text instead.
                        if (zone.Beheizt is { } ja)
                        {
                            __builder.OpenComponent<Schalter>(666);
                            __builder.AddComponentParameter(667, "Bezeichnung", Format(Texte.ZoneBeheizt, zone.Name));
                            __builder.AddComponentParameter(668, "Wert", ja);
                            __builder.AddComponentParameter(669, "WertChanged", EventCallback.Factory.Create<bool>(this, b => BeiZoneBeheizt(zone, b)));
                            __builder.AddComponentParameter(670, "Aktiv", !Beschaeftigt);
                            __builder.CloseComponent();
                        }
                        else
                        {
                            __builder.OpenElement(671, "span");
                            __builder.AddAttribute(672, "class", "epos-leisezeile");
                            __builder.AddContent(673, Texte.ZoneLeer);
                            __builder.CloseElement();
                        }
                        __builder.CloseElement();
                        __builder.AddMarkupContent(674, "\r\n                                        ");
                        __builder.OpenElement(675, "td");
                        __builder.AddAttribute(676, "class", "epos-gebimport-zahl");
                        __builder.AddContent(677, zone.Flaeche);
                        __builder.CloseElement();
                        __builder.AddMarkupContent(678, "\r\n                                        ");
                        __builder.OpenElement(679, "td");
                        __builder.AddAttribute(680, "class", "epos-gebimport-zahl");
                        __builder.AddContent(681, zone.Raeume);
                        __builder.CloseElement();
                        __builder.AddMarkupContent(682, "\r\n                                        ");
                        __builder.OpenElement(683, "td");
                        __builder.AddAttribute(684, "class", "epos-gebimport-zahl");
                        __builder.OpenElement(685, "span");
                        __builder.AddAttribute(686, "class", "epos-gebimport-zonensollwert");
                        __builder.AddContent(687, zone.Sollwert);
                        __builder.CloseElement();
                        // The file set point switch appears only when the zone allows it. It is
                        // addressed by the view key rather than the zone key, and it is inactive
                        // when the file value applies to all zones.
                        if (zone.DateisollwertWaehlbar)
                        {
                            __builder.OpenElement(688, "span");
                            __builder.AddAttribute(689, "class", "epos-gebimport-dateisollwert");
                            __builder.AddAttribute(690, "data-zone", zone.Ansichtsschluessel);
                            __builder.OpenComponent<Schalter>(691);
                            __builder.AddComponentParameter(692, "Bezeichnung", Format(Texte.ZoneSollwertDatei, zone.Name));
                            __builder.AddComponentParameter(693, "Wert", zone.DateisollwertGewaehlt);
                            __builder.AddComponentParameter(694, "WertChanged", EventCallback.Factory.Create<bool>(this, b => BeiZoneDateisollwert(zone.Ansichtsschluessel, b)));
                            // When DateisollwertAlle is set the switch still shows the zone's
                            // state but cannot be changed per zone.
                            __builder.AddComponentParameter(695, "Aktiv", !Beschaeftigt && !zone.DateisollwertAlle);
                            __builder.CloseComponent();
                            __builder.CloseElement();
                        }
                        __builder.CloseElement();
                        __builder.CloseElement();

                        // A derivation row follows its zone when the zone has a derivation. Its
                        // data attribute carries the source kind only when non-empty.
                        if (zone.Herleitung is { } herleitung)
                        {
                            __builder.OpenElement(696, "tr");
                            __builder.AddAttribute(697, "class", "epos-gebimport-planherleitung");
                            __builder.AddAttribute(698, "data-zone", zone.Schluessel);
                            __builder.AddAttribute(699, "data-quelle", herleitung.Quellart.Length > 0 ? herleitung.Quellart : null);
                            // The suffix keeps this row's key apart from the zone row's key, which
                            // uses the bare zone key.
                            __builder.SetKey(zone.Schluessel + "|herleitung");
                            __builder.AddMarkupContent(700, "<td></td>\r\n                                            <td></td>\r\n                                            ");
                            __builder.OpenElement(701, "td");
                            __builder.AddAttribute(702, "colspan", "6");
                            __builder.OpenComponent<Herleitungszeile>(703);
                            __builder.AddComponentParameter(704, "Text", herleitung.Text);
                            __builder.CloseComponent();
                            __builder.CloseElement();
                            __builder.CloseElement();
                        }

                        // Room rows are rendered only for expanded zones. Collapsed zones keep
                        // their rooms out of the tree, which also drops their checkboxes from the
                        // DOM.
                        if (offen)
                        {
                            foreach (var raum in zone.Raumliste)
                            {
                                __builder.OpenElement(705, "tr");
                                __builder.AddAttribute(706, "class", "epos-gebimport-planraum");
                                __builder.AddAttribute(707, "data-raum", raum.Kennung);
                                // The placement reason goes out as a data attribute even when it
                                // is null. The renderer then omits the attribute.
                                __builder.AddAttribute(708, "data-platziert", raum.Platzierungsgrund);
                                __builder.SetKey(raum.Kennung);
                                __builder.AddMarkupContent(709, "<td></td>\r\n                                                ");
                                __builder.OpenElement(710, "td");
                                __builder.OpenElement(711, "input");
                                __builder.AddAttribute(712, "type", "checkbox");
                                __builder.AddAttribute(713, "class", "epos-gebimport-wahl");
                                // Room selection uses one set for both the rooms under zones and
                                // the unassigned rooms. A room checked in one place shows as
                                // checked wherever it appears.
                                __builder.AddAttribute(714, "checked", _raumwahlen.Contains(raum.Kennung));
                                __builder.AddAttribute(715, "aria-label", Format(Texte.RaumWaehlen, raum.Name));
                                __builder.AddAttribute(716, "disabled", Beschaeftigt);
                                __builder.AddAttribute(717, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => BeiRaumwahlHaken(raum.Kennung, e)));
                                __builder.CloseElement();
                                __builder.CloseElement();
                                __builder.AddMarkupContent(718, "\r\n                                                ");
                                __builder.OpenElement(719, "td");
                                __builder.AddAttribute(720, "class", "epos-gebimport-planraumname");
                                __builder.AddAttribute(721, "title", raum.Kennung);
                                __builder.AddContent(722, raum.Name);
                                // Placed rooms get a marker after the name, with the placement
                                // text as tooltip.
                                if (raum.Platzierung is { } platziert)
                                {
                                    __builder.OpenElement(723, "span");
                                    __builder.AddAttribute(724, "class", "epos-gebimport-platziert");
                                    __builder.AddAttribute(725, "title", platziert);
                                    __builder.AddContent(726, Texte.PlanPlatziertMarke);
                                    __builder.CloseElement();
                                }
                                __builder.CloseElement();
                                __builder.AddMarkupContent(727, "\r\n                                                ");
                                __builder.OpenElement(728, "td");
                                __builder.AddContent(729, raum.Geschoss);
                                __builder.CloseElement();
                                __builder.AddMarkupContent(730, "\r\n                                                ");
                                __builder.OpenElement(731, "td");
                                __builder.AddContent(732, raum.Beheizt ? Texte.Ja : Texte.Nein);
                                __builder.CloseElement();
                                __builder.AddMarkupContent(733, "\r\n                                                ");
                                __builder.OpenElement(734, "td");
                                __builder.AddAttribute(735, "class", "epos-gebimport-zahl");
                                __builder.AddContent(736, raum.Flaeche);
                                __builder.CloseElement();
                                // The markup inserts an empty cell where the room count sits in
                                // zone rows, so the undo button lands in the set-point column.
                                // That gives eight cells.
                                __builder.AddMarkupContent(737, "\r\n                                                <td></td>\r\n                                                ");
                                __builder.OpenElement(738, "td");
                                // The undo button appears only for rooms that carry a placement.
                                // It passes the room's identifier to BeiRuecknahme.
                                if (raum.Platzierung is not null)
                                {
                                    __builder.OpenElement(739, "button");
                                    __builder.AddAttribute(740, "type", "button");
                                    __builder.AddAttribute(741, "class", "epos-knopf epos-gebimport-ruecknahme");
                                    __builder.AddAttribute(742, "data-aktion", "ruecknahme");
                                    __builder.AddAttribute(743, "aria-label", Format(Texte.PlanZuruecknehmenRaum, raum.Name));
                                    __builder.AddAttribute(744, "title", Format(Texte.PlanZuruecknehmenRaum, raum.Name));
                                    __builder.AddAttribute(745, "disabled", Beschaeftigt);
                                    __builder.AddAttribute(746, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiRuecknahme(raum.Kennung)));
                                    __builder.AddContent(747, Texte.PlanZuruecknehmen);
                                    __builder.CloseElement();
                                }
                                __builder.CloseElement();
                                __builder.CloseElement();
                            }
                        }
                    }
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();

                    // The form for a new zone is rendered while _neueZone is set. While it is
                    // open, the add button below stays disabled.
                    if (_neueZone)
                    {
                        __builder.OpenElement(748, "div");
                        __builder.AddAttribute(749, "class", "epos-gebimport-neuezone");
                        __builder.OpenComponent<Textfeld>(750);
                        __builder.AddComponentParameter(751, "Bezeichnung", Texte.PlanName);
                        __builder.AddComponentParameter(752, "Wert", _neuName);
                        // A null name from the text field is stored as the empty string, so
                        // _neuName is never null after editing.
                        __builder.AddComponentParameter(753, "WertChanged", EventCallback.Factory.Create<string>(this, w => { _neuName = w ?? string.Empty; }));
                        __builder.CloseComponent();
                        __builder.AddMarkupContent(754, "\r\n                            ");
                        __builder.OpenComponent<Auswahlfeld>(755);
                        __builder.AddComponentParameter(756, "Bezeichnung", Texte.PlanNutzung);
                        __builder.AddComponentParameter(757, "Eintraege", Nutzungsliste(plan));
                        __builder.AddComponentParameter(758, "Auswahl", NeuNutzungStelle(plan));
                        // Usage is chosen by position in the plan's usage list. NeuNutzungWaehlen
                        // gets the plan to map the index back.
                        __builder.AddComponentParameter(759, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, i => NeuNutzungWaehlen(plan, i)));
                        __builder.AddComponentParameter(760, "Platzhalter", Texte.NutzungKeine);
                        __builder.AddComponentParameter(761, "Aktiv", !Beschaeftigt);
                        __builder.CloseComponent();
                        __builder.AddMarkupContent(762, "\r\n                            ");
                        __builder.OpenElement(763, "button");
                        __builder.AddAttribute(764, "type", "button");
                        __builder.AddAttribute(765, "class", "epos-knopf epos-gebimport-anlegen-ok");
                        __builder.AddAttribute(766, "disabled", Beschaeftigt);
                        __builder.AddAttribute(767, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiAnlegen(plan)));
                        __builder.AddContent(768, Texte.PlanAnlegenOk);
                        __builder.CloseElement();
                        __builder.AddMarkupContent(769, "\r\n                            ");
                        __builder.OpenElement(770, "button");
                        __builder.AddAttribute(771, "type", "button");
                        __builder.AddAttribute(772, "class", "epos-knopf epos-gebimport-anlegen-verwerfen");
                        // Discarding only clears the flag. _neuName and the chosen usage are left
                        // as they are.
                        __builder.AddAttribute(773, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _neueZone = false; }));
                        __builder.AddContent(774, Texte.PlanAnlegenVerwerfen);
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }

                    // The first toolbar holds add, delete, dissolve and assign. Each button
                    // computes its own enable condition from the plan and the current selections.
                    __builder.OpenElement(775, "div");
                    __builder.AddAttribute(776, "class", "epos-gebimport-planleiste");
                    __builder.AddAttribute(777, "role", "group");
                    __builder.AddAttribute(778, "aria-label", Texte.GruppeZonen);
                    __builder.OpenElement(779, "button");
                    __builder.AddAttribute(780, "type", "button");
                    __builder.AddAttribute(781, "class", "epos-knopf");
                    __builder.AddAttribute(782, "data-aktion", "anlegen");
                    // Adding is blocked while busy and while the new-zone form is already open, so
                    // only one form can exist at a time.
                    __builder.AddAttribute(783, "disabled", Beschaeftigt || _neueZone);
                    __builder.AddAttribute(784, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiZoneHinzufuegen(plan)));
                    __builder.AddContent(785, Texte.PlanAnlegen);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(786, "\r\n                        ");
                    __builder.OpenElement(787, "button");
                    __builder.AddAttribute(788, "type", "button");
                    __builder.AddAttribute(789, "class", "epos-knopf");
                    __builder.AddAttribute(790, "data-aktion", "loeschen");
                    // Deleting needs at least one selected zone. GewaehlteZonen is evaluated on
                    // every render.
                    __builder.AddAttribute(791, "disabled", Beschaeftigt || GewaehlteZonen(plan).Count == 0);
                    __builder.AddAttribute(792, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiLoeschen(plan)));
                    __builder.AddContent(793, Texte.PlanLoeschen);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(794, "\r\n                        ");
                    __builder.OpenElement(795, "button");
                    __builder.AddAttribute(796, "type", "button");
                    __builder.AddAttribute(797, "class", "epos-knopf");
                    __builder.AddAttribute(798, "data-aktion", "aufheben");
                    __builder.AddAttribute(799, "disabled", Beschaeftigt);
                    // Dissolving does not act directly. It opens the confirmation dialog, and the
                    // work follows only after AufhebenBeantwortet receives the answer.
                    __builder.AddAttribute(800, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _aufhebenFrage = true; }));
                    __builder.AddContent(801, Texte.PlanAufheben);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(802, "\r\n                        ");
                    __builder.OpenElement(803, "button");
                    __builder.AddAttribute(804, "type", "button");
                    __builder.AddAttribute(805, "class", "epos-knopf");
                    __builder.AddAttribute(806, "data-aktion", "zuordnen");
                    // Assigning rooms needs a target zone from Zielzone and at least one selected
                    // room in the plan.
                    __builder.AddAttribute(807, "disabled", Beschaeftigt || Zielzone(plan) is null || GewaehlteRaeume(plan).Count == 0);
                    __builder.AddAttribute(808, "title", Texte.PlanZuordnenGrund);
                    __builder.AddAttribute(809, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiRaeumeZuordnen(plan)));
                    __builder.AddContent(810, Texte.PlanZuordnen);
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(811, "\r\n                    ");
                    __builder.OpenElement(812, "div");
                    __builder.AddAttribute(813, "class", "epos-gebimport-planleiste");
                    __builder.OpenComponent<Auswahlfeld>(814);
                    __builder.AddComponentParameter(815, "Bezeichnung", Texte.PlanGeschoss);
                    __builder.AddComponentParameter(816, "Eintraege", Geschossliste(plan));
                    __builder.AddComponentParameter(817, "Auswahl", Geschossstelle(plan));
                    // The chosen floor index is stored directly in _plangeschoss without any
                    // further handler.
                    __builder.AddComponentParameter(818, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, i => { _plangeschoss = i; }));
                    __builder.AddComponentParameter(819, "Aktiv", !Beschaeftigt);
                    __builder.CloseComponent();
                    __builder.AddMarkupContent(820, "\r\n                        ");
                    __builder.OpenElement(821, "button");
                    __builder.AddAttribute(822, "type", "button");
                    __builder.AddAttribute(823, "class", "epos-knopf");
                    __builder.AddAttribute(824, "data-aktion", "geschoss");
                    // Assigning a floor needs a target zone and at least one floor in the plan.
                    // The floor choice itself is not checked here.
                    __builder.AddAttribute(825, "disabled", Beschaeftigt || Zielzone(plan) is null || plan.Geschosse.Count == 0);
                    __builder.AddAttribute(826, "title", Texte.PlanZuordnenGrund);
                    __builder.AddAttribute(827, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiGeschossZuordnen(plan)));
                    __builder.AddContent(828, Texte.PlanGeschossKnopf);
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(829, "\r\n                    ");
                    __builder.OpenElement(830, "div");
                    __builder.AddAttribute(831, "class", "epos-gebimport-planleiste");
                    __builder.OpenComponent<Auswahlfeld>(832);
                    __builder.AddComponentParameter(833, "Bezeichnung", Texte.PlanRestRegel);
                    // The remainder rule list comes from the same Regelliste as the main rule
                    // selector. The choice is kept in _restregel, apart from the current rule.
                    __builder.AddComponentParameter(834, "Eintraege", Regelliste(zplan));
                    __builder.AddComponentParameter(835, "Auswahl", Reststelle(zplan));
                    __builder.AddComponentParameter(836, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, i => { _restregel = i; }));
                    __builder.AddComponentParameter(837, "Aktiv", !Beschaeftigt);
                    __builder.CloseComponent();
                    __builder.AddMarkupContent(838, "\r\n                        ");
                    __builder.OpenElement(839, "button");
                    __builder.AddAttribute(840, "type", "button");
                    __builder.AddAttribute(841, "class", "epos-knopf");
                    __builder.AddAttribute(842, "data-aktion", "rest");
                    // RestGesperrt and RestTitel decide blocking and tooltip. The OK hint below
                    // uses the same pair, so both remainder buttons agree.
                    __builder.AddAttribute(843, "disabled", RestGesperrt(plan));
                    __builder.AddAttribute(844, "title", RestTitel(plan));
                    __builder.AddAttribute(845, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiRest(zplan)));
                    __builder.AddContent(846, Texte.PlanRest);
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(847, "\r\n                    ");
                    __builder.OpenComponent<Herleitungszeile>(848);
                    // The hint below the toolbars depends on whether the plan is single-zone.
                    __builder.AddComponentParameter(849, "Text", plan.Einzonig ? Texte.PlanEinzonig : Texte.PlanHinweis);
                    __builder.CloseComponent();
                    // A placement message gets a status region, which announces changes to
                    // assistive technology.
                    if (plan.Platzierungsmeldung.Length > 0)
                    {
                        __builder.OpenElement(850, "div");
                        __builder.AddAttribute(851, "class", "epos-gebimport-platzierung");
                        __builder.AddAttribute(852, "role", "status");
                        __builder.OpenComponent<Herleitungszeile>(853);
                        __builder.AddComponentParameter(854, "Text", plan.Platzierungsmeldung);
                        __builder.CloseComponent();
                        __builder.CloseElement();
                    }
                    __builder.CloseElement();
                    __builder.AddMarkupContent(855, "\r\n                ");

                    // The second column starts with a heading that counts unassigned rooms,
                    // including zero.
                    __builder.OpenElement(856, "div");
                    __builder.AddAttribute(857, "class", "epos-gebimport-offenspalte");
                    __builder.OpenElement(858, "h3");
                    __builder.AddAttribute(859, "class", "epos-gebimport-offentitel");
                    __builder.AddContent(860, Format(Texte.PlanOffenTitel, plan.NichtZugeordnet.Count));
                    __builder.CloseElement();
                    // With no unassigned rooms only a quiet note is shown. Otherwise a table lists
                    // them with the same selection checkboxes as the zone tree.
                    if (plan.NichtZugeordnet.Count == 0)
                    {
                        __builder.OpenElement(861, "p");
                        __builder.AddAttribute(862, "class", "epos-leisezeile epos-gebimport-offen-leer");
                        __builder.AddContent(863, Texte.PlanOffenLeer);
                        __builder.CloseElement();
                    }
                    else
                    {
                        __builder.OpenElement(864, "div");
                        __builder.AddAttribute(865, "class", "epos-raster-huelle");
                        __builder.OpenElement(866, "table");
                        __builder.AddAttribute(867, "class", "epos-raster epos-gebimport-offen");
                        __builder.OpenElement(868, "thead");
                        __builder.OpenElement(869, "tr");
                        __builder.AddMarkupContent(870, "<th></th>\r\n                                        ");
                        __builder.OpenElement(871, "th");
                        __builder.AddContent(872, Texte.SpalteRaum);
                        __builder.CloseElement();
                        __builder.AddMarkupContent(873, "\r\n                                        ");
                        __builder.OpenElement(874, "th");
                        __builder.AddContent(875, Texte.SpalteGeschoss);
                        __builder.CloseElement();
                        __builder.AddMarkupContent(876, "\r\n                                        ");
                        __builder.OpenElement(877, "th");
                        __builder.AddAttribute(878, "class", "epos-gebimport-zahl");
                        __builder.AddContent(879, Texte.SpalteFlaeche);
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(880, "\r\n                                ");
                        __builder.OpenElement(881, "tbody");
                        // Unassigned rows are keyed by room identifier within their own table, so
                        // these keys only need to be unique among unassigned rooms.
                        foreach (var raum in plan.NichtZugeordnet)
                        {
                            __builder.OpenElement(882, "tr");
                            __builder.AddAttribute(883, "data-raum", raum.Kennung);
                            __builder.SetKey(raum.Kennung);
                            __builder.OpenElement(884, "td");
                            __builder.OpenElement(885, "input");
                            __builder.AddAttribute(886, "type", "checkbox");
                            __builder.AddAttribute(887, "class", "epos-gebimport-wahl");
                            __builder.AddAttribute(888, "checked", _raumwahlen.Contains(raum.Kennung));
                            __builder.AddAttribute(889, "aria-label", Format(Texte.RaumWaehlen, raum.Name));
                            __builder.AddAttribute(890, "disabled", Beschaeftigt);
                            __builder.AddAttribute(891, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => BeiRaumwahlHaken(raum.Kennung, e)));
                            __builder.CloseElement();
                            __builder.CloseElement();
                            __builder.AddMarkupContent(892, "\r\n                                            ");
                            __builder.OpenElement(893, "td");
                            __builder.AddAttribute(894, "title", raum.Kennung);
                            __builder.AddContent(895, raum.Name);
                            __builder.CloseElement();
                            __builder.AddMarkupContent(896, "\r\n                                            ");
                            __builder.OpenElement(897, "td");
                            __builder.AddContent(898, raum.Geschoss);
                            __builder.CloseElement();
                            __builder.AddMarkupContent(899, "\r\n                                            ");
                            __builder.OpenElement(900, "td");
                            __builder.AddAttribute(901, "class", "epos-gebimport-zahl");
                            __builder.AddContent(902, raum.Flaeche);
                            __builder.CloseElement();
                            __builder.CloseElement();
                        }
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }
                    // Rooms outside the plan are only counted, and the hint appears only for a
                    // count above zero.
                    if (plan.Ausserhalb > 0)
                    {
                        __builder.OpenComponent<Herleitungszeile>(903);
                        __builder.AddComponentParameter(904, "Text", Format(Texte.PlanAusserhalb, plan.Ausserhalb));
                        __builder.CloseComponent();
                    }
                    // The property pattern matches only a non-null assignment with at least one
                    // open room row. Profiloffenliste then builds the list fragment.
                    if (plan.Profilzuordnung is { OffeneRaumzeilen.Count: > 0 } offeneZuordnung)
                    {
                        __builder.AddContent(905, Profiloffenliste(offeneZuordnung));
                    }
                    if (plan.Profilzuordnung is { ZonenOhneProfil.Count: > 0 } zuordnungOhneProfil)
                    {
                        __builder.AddContent(906, Zonenohneprofilliste(zuordnungOhneProfil));
                    }
                    // Rooms without a match in the project file are listed by name. This needs a
                    // read project file with at least one such room.
                    if (stand.Projektdatei is { Gelesen: true, RaeumeOhneTreffer.Count: > 0 } luecken)
                    {
                        __builder.OpenElement(907, "h3");
                        __builder.AddAttribute(908, "class", "epos-gebimport-offentitel");
                        __builder.AddContent(909, Format(Texte.SqOhneTreffer, luecken.RaeumeOhneTreffer.Count));
                        __builder.CloseElement();
                        __builder.AddMarkupContent(910, "\r\n                        ");
                        __builder.OpenElement(911, "ul");
                        __builder.AddAttribute(912, "class", "epos-gebimport-sqliste epos-gebimport-sqohnetreffer");
                        foreach (var raumname in luecken.RaeumeOhneTreffer)
                        {
                            __builder.OpenElement(913, "li");
                            __builder.AddContent(914, raumname);
                            __builder.CloseElement();
                        }
                        __builder.CloseElement();
                    }
                    __builder.CloseElement();
                    __builder.CloseElement();
                }

                // The components section needs an evaluated state outside the frame with component
                // data. It is independent of whether a zone plan exists.
                if (!ImGeruest && stand.Bauteile is { } bauteile)
                {
                    // bauteilzon holds the zoning only when it is multi-zone. With no zoning or
                    // single-zone zoning it is null, and that choice drives labels, hints and
                    // which list is shown below.
                    var bauteilzon = stand.Zonierung is { Einzonig: false } mehrzonig ? mehrzonig : null;
                    __builder.OpenComponent<Gruppenkopf>(915);
                    __builder.AddComponentParameter(916, "Titel", Texte.GruppeBauteile);
                    __builder.CloseComponent();
                    __builder.AddMarkupContent(917, "\r\n            ");
                    __builder.OpenElement(918, "div");
                    __builder.AddAttribute(919, "class", "epos-gebimport-bauteile");
                    __builder.OpenComponent<Schalter>(920);
                    // The switch label is singular or plural depending on whether multi-zone
                    // zoning exists.
                    __builder.AddComponentParameter(921, "Bezeichnung", bauteilzon is null ? Texte.AlsZone : Texte.AlsZonen);
                    __builder.AddComponentParameter(922, "Wert", AlsZoneWirksam);
                    __builder.AddComponentParameter(923, "WertChanged", EventCallback.Factory.Create<bool>(this, BeiAlsZone));
                    // The switch is active only when components can be used. If not, the refusal
                    // reason is shown beside it.
                    __builder.AddComponentParameter(924, "Aktiv", bauteile.Moeglich && !Beschaeftigt);
                    __builder.CloseComponent();
                    if (!bauteile.Moeglich)
                    {
                        __builder.OpenElement(925, "span");
                        __builder.AddAttribute(926, "class", "epos-gebimport-bauteile-ablehnung");
                        __builder.AddContent(927, Format(Texte.AlsZoneNicht, bauteile.Ablehnung));
                        __builder.CloseElement();
                    }
                    __builder.CloseElement();
                    // The plan's placement message is repeated under the switch whenever it is
                    // non-empty, with an extra modifier class.
                    if (stand.Zonierung?.Plan is { Platzierungsmeldung.Length: > 0 } ersatzhinweis)
                    {
                        __builder.OpenElement(928, "div");
                        __builder.AddAttribute(929, "class", "epos-gebimport-platzierung epos-gebimport-platzierung--schalter");
                        __builder.OpenComponent<Herleitungszeile>(930);
                        __builder.AddComponentParameter(931, "Text", ersatzhinweis.Platzierungsmeldung);
                        __builder.CloseComponent();
                        __builder.CloseElement();
                    }
                    __builder.OpenComponent<Herleitungszeile>(932);
                    // Three hints are possible: multi-zone zoning gives the plural hint, a
                    // single-zone plan gives the plan hint, and otherwise the general hint is
                    // used.
                    __builder.AddComponentParameter(933, "Text", bauteilzon is null
                        ? (stand.Zonierung?.Plan is { Einzonig: true } ? Texte.AlsZonePlanHinweis : Texte.AlsZoneHinweis)
                        : Texte.AlsZonenHinweis);
                    __builder.CloseComponent();
                    if (bauteile.Kopftext.Length > 0)
                    {
                        __builder.OpenElement(934, "p");
                        __builder.AddAttribute(935, "class", "epos-leisezeile epos-gebimport-bauteile-kopf");
                        __builder.AddContent(936, bauteile.Kopftext);
                        __builder.CloseElement();
                    }
                    if (bauteilzon is not null)
                    {
                        __builder.OpenComponent<Gruppenkopf>(937);
                        __builder.AddComponentParameter(938, "Titel", Texte.GruppeFlaechen);
                        __builder.CloseComponent();
                        // With multi-zone zoning the surfaces list needs a surface profile and at
                        // least one surface. If either is missing, the no-components note is
                        // shown.
                        if (bauteilzon.Flaechenprofil is null || bauteilzon.Flaechen.Count == 0)
                        {
                            __builder.OpenElement(939, "p");
                            __builder.AddAttribute(940, "class", "epos-leisezeile epos-gebimport-flaechen-leer");
                            __builder.AddContent(941, Texte.KeineBauteile);
                            __builder.CloseElement();
                        }
                        else
                        {
                            // The surface block has an explanation, four filter switches, the list
                            // itself and two hint lines.
                            __builder.OpenElement(942, "p");
                            __builder.AddAttribute(943, "class", "epos-leisezeile epos-gebimport-flaechenfilter-hinweis");
                            __builder.AddContent(944, Texte.FilterErlaeuterung);
                            __builder.CloseElement();
                            __builder.AddMarkupContent(945, "\r\n                    ");
                            __builder.OpenElement(946, "div");
                            __builder.AddAttribute(947, "class", "epos-gebimport-flaechenfilter");
                            __builder.OpenElement(948, "span");
                            __builder.AddAttribute(949, "title", Texte.FilterFehlerHinweis);
                            __builder.OpenComponent<Schalter>(950);
                            __builder.AddComponentParameter(951, "Bezeichnung", Texte.FilterFehler);
                            __builder.AddComponentParameter(952, "Wert", _nurFehler);
                            // Each filter switch passes its own field by reference. One BeiFilter
                            // method sets whichever flag belongs to the clicked switch.
                            __builder.AddComponentParameter(953, "WertChanged", EventCallback.Factory.Create<bool>(this, b => BeiFilter(ref _nurFehler, b)));
                            __builder.CloseComponent();
                            __builder.CloseElement();
                            __builder.AddMarkupContent(954, "\r\n                        ");
                            __builder.OpenElement(955, "span");
                            __builder.AddAttribute(956, "title", Texte.FilterOhneGegenstueckHinweis);
                            __builder.OpenComponent<Schalter>(957);
                            __builder.AddComponentParameter(958, "Bezeichnung", Texte.FilterOhneGegenstueck);
                            __builder.AddComponentParameter(959, "Wert", _nurOhneGegenstueck);
                            __builder.AddComponentParameter(960, "WertChanged", EventCallback.Factory.Create<bool>(this, b => BeiFilter(ref _nurOhneGegenstueck, b)));
                            __builder.CloseComponent();
                            __builder.CloseElement();
                            __builder.AddMarkupContent(961, "\r\n                        ");
                            __builder.OpenElement(962, "span");
                            __builder.AddAttribute(963, "title", Texte.FilterOhneUWertHinweis);
                            __builder.OpenComponent<Schalter>(964);
                            __builder.AddComponentParameter(965, "Bezeichnung", Texte.FilterOhneUWert);
                            __builder.AddComponentParameter(966, "Wert", _nurOhneUWert);
                            __builder.AddComponentParameter(967, "WertChanged", EventCallback.Factory.Create<bool>(this, b => BeiFilter(ref _nurOhneUWert, b)));
                            __builder.CloseComponent();
                            __builder.CloseElement();
                            __builder.AddMarkupContent(968, "\r\n                        ");
                            __builder.OpenElement(969, "span");
                            __builder.AddAttribute(970, "class", "epos-gebimport-filter-bauteilbefund");
                            __builder.AddAttribute(971, "title", Texte.FilterBauteilbefundHinweis);
                            __builder.OpenComponent<Schalter>(972);
                            __builder.AddComponentParameter(973, "Bezeichnung", Texte.FilterBauteilbefund);
                            __builder.AddComponentParameter(974, "Wert", _nurBauteilbefund);
                            __builder.AddComponentParameter(975, "WertChanged", EventCallback.Factory.Create<bool>(this, b => BeiFilter(ref _nurBauteilbefund, b)));
                            __builder.CloseComponent();
                            __builder.CloseElement();
                            __builder.CloseElement();
                            __builder.AddMarkupContent(976, "\r\n                    ");
                            __builder.OpenElement(977, "div");
                            __builder.AddAttribute(978, "class", "epos-gebimport-flaechen");
                            // The surface list shows _flaechenzeilen under _flaechenfilter. A row
                            // click selects it and reports its key to BeiFlaeche.
                            __builder.OpenComponent<Katalogliste>(979);
                            __builder.AddComponentParameter(980, "Profil", bauteilzon.Flaechenprofil);
                            __builder.AddComponentParameter(981, "Zeilen", _flaechenzeilen);
                            __builder.AddComponentParameter(982, "Filterstand", _flaechenfilter);
                            __builder.AddComponentParameter(983, "ZeileIstWahl", true);
                            __builder.AddComponentParameter(984, "Gewaehlt", _flaecheGewaehlt);
                            __builder.AddComponentParameter(985, "GewaehltChanged", EventCallback.Factory.Create<string>(this, BeiFlaeche));
                            __builder.AddComponentParameter(986, "Vergleichbar", false);
                            // Both lists use VIRTUALISIEREN_AB as the row count from which they
                            // virtualise.
                            __builder.AddComponentParameter(987, "VirtualisierenAb", VIRTUALISIEREN_AB);
                            __builder.CloseComponent();
                            __builder.CloseElement();
                            __builder.AddMarkupContent(988, "\r\n                    ");
                            __builder.OpenComponent<Herleitungszeile>(989);
                            __builder.AddComponentParameter(990, "Text", Texte.FlaechenHinweis);
                            __builder.CloseComponent();
                            __builder.AddMarkupContent(991, "\r\n                    ");
                            __builder.OpenElement(992, "p");
                            __builder.AddAttribute(993, "class", "epos-leisezeile epos-gebimport-flaechenherkunft-hinweis");
                            __builder.AddContent(994, Texte.FlaechenherkunftHinweis);
                            __builder.CloseElement();
                        }
                    }
                    else if (bauteile.Profil is null || bauteile.Liste.Count == 0)
                    {
                        // Without multi-zone zoning the component list needs a profile and at
                        // least one entry. Otherwise the no-components note is shown.
                        __builder.OpenElement(995, "p");
                        __builder.AddAttribute(996, "class", "epos-leisezeile epos-gebimport-bauteile-leer");
                        __builder.AddContent(997, Texte.KeineBauteile);
                        __builder.CloseElement();
                    }
                    else
                    {
                        // The single-zone list uses its own filter and selection fields, separate
                        // from the surface list, and reports picks to BeiBauteil.
                        __builder.OpenElement(998, "div");
                        __builder.AddAttribute(999, "class", "epos-gebimport-bauteilliste");
                        __builder.OpenComponent<Katalogliste>(1000);
                        __builder.AddComponentParameter(1001, "Profil", bauteile.Profil);
                        __builder.AddComponentParameter(1002, "Zeilen", bauteile.Liste);
                        __builder.AddComponentParameter(1003, "Filterstand", _bauteilfilter);
                        __builder.AddComponentParameter(1004, "ZeileIstWahl", true);
                        __builder.AddComponentParameter(1005, "Gewaehlt", _bauteilGewaehlt);
                        __builder.AddComponentParameter(1006, "GewaehltChanged", EventCallback.Factory.Create<string>(this, BeiBauteil));
                        __builder.AddComponentParameter(1007, "Vergleichbar", false);
                        __builder.AddComponentParameter(1008, "VirtualisierenAb", VIRTUALISIEREN_AB);
                        __builder.CloseComponent();
                        __builder.CloseElement();
                    }
                    // The interior-path and thermal-bridge notes each appear only for non-empty
                    // text.
                    if (bauteile.Innenweg.Length > 0)
                    {
                        __builder.OpenElement(1009, "p");
                        __builder.AddAttribute(1010, "class", "epos-leisezeile epos-gebimport-innenweg");
                        __builder.AddContent(1011, bauteile.Innenweg);
                        __builder.CloseElement();
                    }
                    if (bauteile.Waermebruecke.Length > 0)
                    {
                        __builder.OpenElement(1012, "p");
                        __builder.AddAttribute(1013, "class", "epos-leisezeile epos-gebimport-waermebruecke");
                        __builder.AddContent(1014, bauteile.Waermebruecke);
                        __builder.CloseElement();
                    }
                    // Component messages go through Meldungsuebersicht with their own heading and
                    // class. The last argument is 4 here and 3 for the general messages.
                    if (bauteile.Meldungen.Count > 0)
                    {
                        __builder.AddContent(1015, Meldungsuebersicht(bauteile.Meldungen, Texte.GruppeBauteilmeldungen,
                            "epos-gebimport-bauteilmeldungen", 4));
                    }
                }

                // The work surface needs components and a work surface. The floor plan is the
                // fallback and needs a view with at least one floor, so at most one of the two
                // appears.
                if (!ImGeruest && stand.Bauteile is not null && stand.Arbeitsflaeche is not null)
                {
                    __builder.AddContent(1016, Arbeitsflaeche(stand));
                }
                else if (!ImGeruest && stand.Ansicht is { Geschosse.Count: > 0 } ansicht)
                {
                    // The floor plan view is used only outside the frame. Grundriss builds its
                    // content from the state and the matched view.
                    __builder.OpenComponent<Gruppenkopf>(1017);
                    __builder.AddComponentParameter(1018, "Titel", Texte.GruppeGrundriss);
                    __builder.CloseComponent();
                    __builder.AddMarkupContent(1019, "\r\n            ");
                    __builder.OpenElement(1020, "div");
                    __builder.AddAttribute(1021, "class", "epos-gebimport-grundriss");
                    __builder.AddContent(1022, Grundriss(stand, ansicht));
                    __builder.CloseElement();
                }

                // With no messages only the heading and a quiet note are shown. Otherwise the
                // overview fragment builds both heading and list.
                if (stand.Meldungen.Count == 0)
                {
                    __builder.OpenComponent<Gruppenkopf>(1023);
                    __builder.AddComponentParameter(1024, "Titel", Texte.GruppeMeldungen);
                    __builder.CloseComponent();
                    __builder.AddMarkupContent(1025, "\r\n            ");
                    __builder.OpenElement(1026, "p");
                    __builder.AddAttribute(1027, "class", "epos-leisezeile");
                    __builder.AddContent(1028, Texte.KeineMeldungen);
                    __builder.CloseElement();
                }
                else
                {
                    __builder.AddContent(1029, Meldungsuebersicht(stand.Meldungen, Texte.GruppeMeldungen,
                        "epos-gebimport-meldungen", 3));
                }
            }
            else if (!_laeuft)
            {
                // The empty note appears only when there is no result and nothing is running, so
                // during a read only the progress display is visible.
                __builder.OpenElement(1030, "p");
                __builder.AddAttribute(1031, "class", "epos-leisezeile epos-gebimport-leer");
                __builder.AddContent(1032, Texte.Leer);
                __builder.CloseElement();
            }

            // This OK hint sits outside the result block and reads _stand with a null check. It
            // appears outside the frame whenever a zone plan exists.
            if (!ImGeruest && _stand?.Zonierung is { Plan: { } planrest } restzon)
            {
                // The hint appears when rooms are still unassigned or a profile block reason
                // exists.
                if (planrest.NichtZugeordnet.Count > 0 || ProfilSperrgrund is not null)
                {
                    __builder.OpenElement(1033, "div");
                    __builder.AddAttribute(1034, "class", "epos-gebimport-okhinweis");
                    __builder.AddAttribute(1035, "role", "status");
                    __builder.OpenElement(1036, "span");
                    // Unassigned rooms take precedence. With two unassigned rooms the text is
                    // Format(PlanOkGesperrt, 2) even if a profile reason is also set.
                    __builder.AddContent(1037, planrest.NichtZugeordnet.Count > 0
                        ? Format(Texte.PlanOkGesperrt, planrest.NichtZugeordnet.Count)
                        : ProfilSperrgrund);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(1038, "\r\n            ");
                    __builder.OpenElement(1039, "button");
                    __builder.AddAttribute(1040, "type", "button");
                    __builder.AddAttribute(1041, "class", "epos-knopf");
                    __builder.AddAttribute(1042, "data-aktion", "rest-ok");
                    __builder.AddAttribute(1043, "disabled", RestGesperrt(planrest));
                    __builder.AddAttribute(1044, "title", RestTitel(planrest));
                    __builder.AddAttribute(1045, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiRest(restzon)));
                    __builder.AddContent(1046, Texte.PlanRest);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
            }
            // In the normal form a pending re-import preview is also shown below the other
            // content, with the same data and file as the re-read view.
            if (_wiederimport is not null)
            {
                __builder.OpenComponent<WiederimportVorschau>(1047);
                __builder.AddComponentParameter(1048, "Daten", _wiederimport);
                __builder.AddComponentParameter(1049, "Datei", WiederleseDatei);
                __builder.CloseComponent();
            }
        }
        __builder.CloseElement();

        // Inside the frame with its own bar, the footer offers take-over and discard, blocked by
        // UebernehmenSperrgrund. Inside the frame without its own bar, no footer is rendered.
        if (ImGeruest && EigeneSchlussleiste)
        {
            __builder.OpenComponent<SpeichernLeiste>(1050);
            __builder.AddComponentParameter(1051, "OkText", WindowsFormsApplication1.MyResource.Resource.GIMPZ_BTN_UEBERNEHMEN);
            __builder.AddComponentParameter(1052, "AbbrechenText", WindowsFormsApplication1.MyResource.Resource.GIMPZ_BTN_VERWERFEN);
            __builder.AddComponentParameter(1053, "OkErlaubt", !Beschaeftigt);
            __builder.AddComponentParameter(1054, "OkSperrgrund", UebernehmenSperrgrund);
            // OK is placed before cancel in this bar.
            __builder.AddComponentParameter(1055, "OkVorAbbrechen", true);
            __builder.AddComponentParameter(1056, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiLeiste));
            __builder.AddAttribute(1057, "Aktionen", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenElement(1058, "span");
                __builder2.AddAttribute(1059, "class", "epos-gebg-schlussmeldung");
                __builder2.OpenElement(1060, "span");
                __builder2.AddAttribute(1061, "class", "epos-gebg-schlusshinweis epos-gebimport-sperrhinweis");
                // The hint carries the count of open gaps and a "ja" or "nein" flag for whether
                // take-over is blocked.
                __builder2.AddAttribute(1062, "data-luecken", OffeneLuecken);
                __builder2.AddAttribute(1063, "data-gesperrt", UebernehmenSperrgrund is null ? "nein" : "ja");
                __builder2.AddContent(1064, Uebernehmenhinweis);
                __builder2.CloseElement();
                __builder2.CloseElement();
            }));
            __builder.CloseComponent();
        }
        else if (!ImGeruest)
        {
            // Outside the frame the bar offers OK and cancel, blocked by OkSperrgrund. The re-read
            // view changes the OK text, the button order and adds a closing hint.
            __builder.OpenComponent<SpeichernLeiste>(1065);
            // In the re-read view the OK button uses the take-over text, otherwise the plain OK
            // text.
            __builder.AddComponentParameter(1066, "OkText", Wiederleseansicht
                ? WindowsFormsApplication1.MyResource.Resource.GIMPZ_BTN_UEBERNEHMEN
                : Texte.Ok);
            __builder.AddComponentParameter(1067, "AbbrechenText", Texte.Abbrechen);
            __builder.AddComponentParameter(1068, "OkErlaubt", !Beschaeftigt);
            __builder.AddComponentParameter(1069, "OkSperrgrund", OkSperrgrund);
            __builder.AddComponentParameter(1070, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiLeiste));
            __builder.AddComponentParameter(1071, "OkVorAbbrechen", Wiederleseansicht);
            __builder.AddComponentParameter(1072, "Hinweis", Wiederleseansicht ? WindowsFormsApplication1.MyResource.Resource.GEBWI_SCHLUSSHINWEIS : null);
            __builder.CloseComponent();
        }

        // The confirmation dialogs are always in the tree and open by their flags. The rule
        // question opens while _regelFrage is set and states how many plan steps are affected.
        __builder.OpenComponent<Rueckfrage>(1073);
        __builder.AddComponentParameter(1074, "Offen", _regelFrage is not null);
        __builder.AddComponentParameter(1075, "TitelText", Texte.RegelFrageTitel);
        __builder.AddComponentParameter(1076, "Frage", Format(Texte.RegelFrage, _planschritte.Count));
        // Every confirmation here defaults to no, so an accidental confirm does not run the
        // change.
        __builder.AddComponentParameter(1077, "VorgabeNein", true);
        __builder.AddComponentParameter(1078, "Beantwortet", EventCallback.Factory.Create<bool?>(this, RegelBeantwortet));
        __builder.AddComponentParameter(1079, "JaText", Texte.Ja);
        __builder.AddComponentParameter(1080, "NeinText", Texte.Nein);
        __builder.CloseComponent();
        __builder.AddMarkupContent(1081, "\r\n\r\n    ");
        __builder.OpenComponent<Rueckfrage>(1082);
        __builder.AddComponentParameter(1083, "Offen", _aufhebenFrage);
        __builder.AddComponentParameter(1084, "TitelText", Texte.PlanAufhebenTitel);
        __builder.AddComponentParameter(1085, "Frage", Texte.PlanAufhebenFrage);
        __builder.AddComponentParameter(1086, "VorgabeNein", true);
        __builder.AddComponentParameter(1087, "Beantwortet", EventCallback.Factory.Create<bool?>(this, AufhebenBeantwortet));
        __builder.AddComponentParameter(1088, "JaText", Texte.Ja);
        __builder.AddComponentParameter(1089, "NeinText", Texte.Nein);
        __builder.CloseComponent();
        __builder.AddMarkupContent(1090, "\r\n\r\n    ");
        // The project-file question also counts _planschritte. Its handler SqBeantwortet is
        // separate from the rule question's handler.
        __builder.OpenComponent<Rueckfrage>(1091);
        __builder.AddComponentParameter(1092, "Offen", _sqFrage);
        __builder.AddComponentParameter(1093, "TitelText", Texte.SqFrageTitel);
        __builder.AddComponentParameter(1094, "Frage", Format(Texte.SqFrage, _planschritte.Count));
        __builder.AddComponentParameter(1095, "VorgabeNein", true);
        __builder.AddComponentParameter(1096, "Beantwortet", EventCallback.Factory.Create<bool?>(this, SqBeantwortet));
        __builder.AddComponentParameter(1097, "JaText", Texte.Ja);
        __builder.AddComponentParameter(1098, "NeinText", Texte.Nein);
        __builder.CloseComponent();
        __builder.AddMarkupContent(1099, "\r\n    ");
        __builder.OpenComponent<Rueckfrage>(1100);
        __builder.AddComponentParameter(1101, "Offen", _neuExportFrage);
        __builder.AddComponentParameter(1102, "TitelText", Texte.AqNeuExportTitel);
        __builder.AddComponentParameter(1103, "Frage", Texte.AqNeuExportFrage);
        __builder.AddComponentParameter(1104, "VorgabeNein", true);
        __builder.AddComponentParameter(1105, "Beantwortet", EventCallback.Factory.Create<bool?>(this, NeuExportBeantwortet));
        __builder.AddComponentParameter(1106, "JaText", Texte.AqNeuExportJa);
        __builder.AddComponentParameter(1107, "NeinText", Texte.AqNeuExportNein);
        __builder.CloseComponent();
        __builder.AddMarkupContent(1108, "\r\n    ");
        // The zoning question shares the project-file title but counts Handschritte instead of
        // plan steps.
        __builder.OpenComponent<Rueckfrage>(1109);
        __builder.AddComponentParameter(1110, "Offen", _sqZonierungFrage);
        __builder.AddComponentParameter(1111, "TitelText", Texte.SqFrageTitel);
        __builder.AddComponentParameter(1112, "Frage", Format(Texte.SqZonierungFrage, Handschritte));
        __builder.AddComponentParameter(1113, "VorgabeNein", true);
        __builder.AddComponentParameter(1114, "Beantwortet", EventCallback.Factory.Create<bool?>(this, SqZonierungBeantwortet));
        __builder.AddComponentParameter(1115, "JaText", Texte.Ja);
        __builder.AddComponentParameter(1116, "NeinText", Texte.Nein);
        __builder.CloseComponent();
        // This closes the root div. The overlays below are built outside it in the render tree.
        __builder.CloseElement();
        __builder.AddMarkupContent(1117, "\r\n\r\n\r\n");

        // The material mapping overlay is open while _baustoffzuordnungenGaben is non-null. Both
        // the overlay's close and the dialog's own close end in BaustoffzuordnungenFertig, the
        // former with null.
        __builder.OpenComponent<Ueberlagerung>(1118);
        __builder.AddComponentParameter(1119, "Offen", _baustoffzuordnungenGaben is not null);
        __builder.AddComponentParameter(1120, "Titel", WindowsFormsApplication1.MyResource.Resource.BSZU_TITEL);
        __builder.AddComponentParameter(1121, "Geschlossen", EventCallback.Factory.Create(this, () => BaustoffzuordnungenFertig(null)));
        __builder.AddAttribute(1122, "KindInhalt", (RenderFragment)(__builder2 =>
        {
            // The overlay gets its child content even when closed, so the null check keeps the
            // dialog from being built without its parameters.
            if (_baustoffzuordnungenGaben is not null)
            {
                __builder2.OpenComponent<BaustoffzuordnungenDialog>(1123);
                // The stored dictionary is spread as the dialog's parameters. The title is then
                // switched off because the overlay shows its own.
                __builder2.AddMultipleAttributes(1124, _baustoffzuordnungenGaben);
                __builder2.AddComponentParameter(1125, "TitelAnzeigen", false);
                __builder2.AddComponentParameter(1126, "Geschlossen", EventCallback.Factory.Create<int?>(this, BaustoffzuordnungenFertig));
                __builder2.CloseComponent();
            }
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(1127, "\r\n\r\n");

        // The component editor overlay follows the same pattern: open while _blattDGaben is
        // non-null, closed through BearbeitungFertig(null).
        __builder.OpenComponent<Ueberlagerung>(1128);
        __builder.AddComponentParameter(1129, "Offen", _blattDGaben is not null);
        __builder.AddComponentParameter(1130, "Titel", WindowsFormsApplication1.MyResource.Resource.BTE_TITEL);
        __builder.AddComponentParameter(1131, "Zusatzklasse", "epos-bauteilaufbau-ueberlagerung epos-gebg-blatt--d");
        __builder.AddComponentParameter(1132, "Geschlossen", EventCallback.Factory.Create(this, () => { BearbeitungFertig(null); }));
        __builder.AddAttribute(1133, "KindInhalt", (RenderFragment)(__builder2 =>
        {
            if (_blattDGaben is not null)
            {
                __builder2.OpenComponent<BauteilEditor>(1134);
                __builder2.AddMultipleAttributes(1135, _blattDGaben);
                // The editor's bool result is ignored. Every close, successful or not, is handled
                // like a cancel.
                __builder2.AddComponentParameter(1136, "Geschlossen", EventCallback.Factory.Create<bool>(this, _ => { BearbeitungFertig(null); }));
                __builder2.CloseComponent();
            }
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(1137, "\r\n\r\n");

        // The usage profile sheet opens by _nutzungsblatt and needs a catalog route, because the
        // child content checks both.
        __builder.OpenComponent<Ueberlagerung>(1138);
        __builder.AddComponentParameter(1139, "Offen", _nutzungsblatt);
        __builder.AddComponentParameter(1140, "Titel", RaumnutzungTexte.Blatt);
        __builder.AddComponentParameter(1141, "Zusatzklasse", "epos-gebimport-nutzungsblatt");
        __builder.AddComponentParameter(1142, "Geschlossen", EventCallback.Factory.Create(this, NutzungsprofileGeschlossen));
        __builder.AddAttribute(1143, "KindInhalt", (RenderFragment)(__builder2 =>
        {
            // Closing goes through NutzungsprofileGeschlossen, while opening is the plain flag set
            // in the zone toolbar.
            if (_nutzungsblatt && Raumnutzung is not null)
            {
                __builder2.OpenComponent<RaumnutzungBlatt>(1144);
                __builder2.AddComponentParameter(1145, "Katalogweg", Raumnutzung);
                __builder2.AddComponentParameter(1146, "Texte", RaumnutzungTexte);
                __builder2.AddComponentParameter(1147, "GroessenTexte", RaumnutzungGroessen);
                __builder2.AddComponentParameter(1148, "KiZugang", RaumnutzungKi);
                __builder2.CloseComponent();
            }
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(1149, "\r\n");

        __builder.OpenComponent<Ueberlagerung>(1150);
        // The profile assignment overlay is open only outside the frame, with its flag set and a
        // plan that carries a profile assignment. The same test is repeated in the child content
        // to bind the value.
        __builder.AddComponentParameter(1151, "Offen", !ImGeruest && _profilzuordnung && Plan?.Profilzuordnung is not null);
        __builder.AddComponentParameter(1152, "Titel", ProfilzuordnungTexte.Titel);
        __builder.AddComponentParameter(1153, "Zusatzklasse", "epos-gebimport-profilzuordnung");
        __builder.AddComponentParameter(1154, "Geschlossen", EventCallback.Factory.Create(this, ProfilzuordnungSchliessen));
        __builder.AddAttribute(1155, "KindInhalt", (RenderFragment)(__builder2 =>
        {
            // The pattern repeats the Offen test and binds the assignment, so the component always
            // receives non-null data.
            if (!ImGeruest && _profilzuordnung && Plan?.Profilzuordnung is { } profilzuordnung)
            {
                __builder2.OpenComponent<GebaeudeProfilzuordnung>(1156);
                __builder2.AddComponentParameter(1157, "Daten", profilzuordnung);
                __builder2.AddComponentParameter(1158, "Texte", ProfilzuordnungTexte);
                __builder2.AddComponentParameter(1159, "Gesperrt", Beschaeftigt);
                __builder2.AddComponentParameter(1160, "VorwahlRaum", _profilvorwahl);
                __builder2.AddComponentParameter(1161, "Zuordnen", EventCallback.Factory.Create<GebaeudeProfilwahl>(this, BeiProfilZuordnen));
                __builder2.AddComponentParameter(1162, "Zuruecknehmen", EventCallback.Factory.Create<IReadOnlyList<string>>(this, BeiProfilZuruecknehmen));
                __builder2.AddComponentParameter(1163, "AlleUebernehmen", EventCallback.Factory.Create(this, BeiVorschlaegeUebernehmen));
                __builder2.AddComponentParameter(1164, "AlleZuruecknehmen", EventCallback.Factory.Create(this, BeiVorschlaegeZuruecknehmen));
                __builder2.AddComponentParameter(1165, "GemerkteUebernehmen", EventCallback.Factory.Create(this, BeiGemerkteUebernehmen));
                __builder2.AddComponentParameter(1166, "InZoneZuordnen", EventCallback.Factory.Create<GebaeudeProfilwahl>(this, BeiInZoneZuordnen));
                __builder2.CloseComponent();
            }
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(1167, "\r\n");

        // The profile question opens while _profilFrage is set and defaults to no.
        __builder.OpenComponent<Rueckfrage>(1168);
        __builder.AddComponentParameter(1169, "Offen", _profilFrage is not null);
        __builder.AddComponentParameter(1170, "TitelText", ProfilzuordnungTexte.FrageTitel);
        // The count in the question comes from GebaeudePlanschrittArt.Gefaehrdet applied to the
        // current plan steps, not from their total.
        __builder.AddComponentParameter(1171, "Frage", Format(ProfilzuordnungTexte.Frage, GebaeudePlanschrittArt.Gefaehrdet(_planschritte)));
        __builder.AddComponentParameter(1172, "VorgabeNein", true);
        __builder.AddComponentParameter(1173, "Beantwortet", EventCallback.Factory.Create<bool?>(this, ProfilBeantwortet));
        __builder.AddComponentParameter(1174, "JaText", Texte.Ja);
        __builder.AddComponentParameter(1175, "NeinText", Texte.Nein);
        __builder.CloseComponent();
    }
}
