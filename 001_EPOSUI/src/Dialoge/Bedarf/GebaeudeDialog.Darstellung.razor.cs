/*
 * Builds the building dialog's whole markup on every render, from fields and helpers that live in
 * the other parts of the class. While _bedarfGaben is null it shows a header, warning banners, the
 * two-column selection and a save bar. The two-column selection has the project rows (Zeilen) on
 * the left and the filtered catalog on the right. Once _bedarfGaben is set, that view is left out
 * and the demand sheet takes its place. Overlays and prompts always follow in a fixed order; each
 * opens when its field is non-null or true and closes through callbacks that reset that field.
 * Most button states come from ProjektZiele, KatalogZiele, Zeilen and Wizard.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Export;
using EPOS.UI.Dialoge.Import;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Der Gebäudedialog: Projektzeilen links, Gebäudekatalog rechts, darunter der gewählte Satz
/// und die Überlagerungen für Katalogeditor, Export, Import, Wohnfläche, Gebäudetyp, Modellprüfung,
/// Schnellzuordnung, Klimaregion, Simulation, Neulesen und Rückweg.</summary>
public partial class GebaeudeDialog : IDisposable
{
    /// <summary>
    /// Rebuilds the complete tree on each render. Blazor compares it with the previous tree by the
    /// sequence number passed to every builder call, so each call keeps its number across renders
    /// and each conditional branch has numbers of its own. Helpers such as ProjektZiele,
    /// KatalogZiele, ProjektSchluessel, KatalogSichtbar and Zusammenfassung are called while the
    /// tree is built, so their results are worked out again on every render. Nothing is cached
    /// between renders.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // Wraps everything, the overlays included, in a cascading value. Any descendant that
        // declares a cascading parameter of type Ganglinienexport receives CsvNaht without it
        // being handed down level by level. The wrapper sits outside the _bedarfGaben branch, so
        // the main view, the demand sheet and every overlay all see the same value.
        __builder.OpenComponent<Microsoft.AspNetCore.Components.CascadingValue<EPOS.UI.Bausteine.Ganglinienexport>>(0);
        __builder.AddComponentParameter(1, "Value", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Bausteine.Ganglinienexport>(CsvNaht));
        __builder.AddComponentParameter(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
          // Root element of the dialog. tabindex -1 lets it take focus from script or a click
          // while keeping it out of the Tab order; the element needs focus so that keydown events
          // reach BeiTaste. The element reference is written into _wurzel each time this element
          // renders. Until the first render completes, _wurzel holds only a default reference.
          __builder2.OpenElement(3, "div");
          __builder2.AddAttribute(4, "class", "epos-dialog");
          __builder2.AddAttribute(5, "tabindex", "-1");
          // Handlers created through EventCallback.Factory.Create with this as receiver make
          // Blazor render this component again once the handler has finished. That is how field
          // changes made in BeiTaste, or in any other callback below, reach the screen without an
          // explicit StateHasChanged.
          __builder2.AddAttribute(6, "onkeydown", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.KeyboardEventArgs>(this, BeiTaste));
          __builder2.AddElementReferenceCapture(7, (__value) => {
            _wurzel = __value;
          }
          );
          // The main view is skipped entirely while _bedarfGaben is set, so the Blattwechsel
          // further down replaces the dialog rather than covering it. Components inside this
          // branch, such as the Zweispaltenauswahl and the Katalogliste, are removed while it is
          // skipped and created anew when it returns. Their internal state therefore does not
          // survive a visit to the demand sheet.
          if (_bedarfGaben is null)
          {
            __builder2.OpenElement(8, "div");
            __builder2.AddAttribute(9, "class", "epos-dialog-kopf");
            __builder2.OpenElement(10, "h1");
            __builder2.AddAttribute(11, "class", "epos-dialog-titel");
            // Header row with the title, a help button keyed by HilfeSchluessel and a close cross.
            // The cross calls Abbrechen directly, not through the save bar's BeiErgebnis, so
            // closing from here never reports a result through that bar.
            __builder2.AddContent(12, TitelText);
            __builder2.CloseElement();
            __builder2.AddMarkupContent(13, "\r\n        ");
            __builder2.OpenComponent<Bausteine.InfoKnopf>(14);
            __builder2.AddComponentParameter(15, "Schluessel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(HilfeSchluessel));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(16, "\r\n        ");
            __builder2.OpenComponent<Bausteine.Schliesskreuz>(17);
            __builder2.AddComponentParameter(18, "Geschlossen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, Abbrechen)));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.OpenElement(19, "p");
            __builder2.AddAttribute(20, "class", "epos-kontextzeile");
            // KopfbandText fills a context line under the header. It is rendered even when empty,
            // so the layout below keeps its place.
            __builder2.AddContent(21, KopfbandText);
            __builder2.CloseElement();
            // The message in _meldung is shown in one of two places. When _meldungAmKatalog is
            // false it appears here, in the header; when it is true it appears under the catalog
            // list in the right column. The two conditions exclude each other, so a non-empty
            // message appears exactly once, and an empty one nowhere. _meldungStufe sets the
            // banner level for both placements.
            if (_meldung.Length > 0 && !_meldungAmKatalog)
            {
              __builder2.OpenComponent<Bausteine.Warnbanner>(22);
              __builder2.AddComponentParameter(23, "Stufe", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Bausteine.WarnStufe>(_meldungStufe));
              __builder2.AddComponentParameter(24, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_meldung));
              __builder2.CloseComponent();
            }
            // List and record errors each get their own banner, always at level Warnung. They are
            // independent of _meldung and of each other, so up to three banners can stack in the
            // header at once. Null and empty strings are both treated as no error.
            if (!string.IsNullOrEmpty(_listeFehler))
            {
              __builder2.OpenComponent<Bausteine.Warnbanner>(25);
              __builder2.AddComponentParameter(26, "Stufe", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Bausteine.WarnStufe>(EPOS.UI.Bausteine.WarnStufe.Warnung));
              __builder2.AddComponentParameter(27, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_listeFehler));
              __builder2.CloseComponent();
            }
            if (!string.IsNullOrEmpty(_satzFehler))
            {
              __builder2.OpenComponent<Bausteine.Warnbanner>(28);
              __builder2.AddComponentParameter(29, "Stufe", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Bausteine.WarnStufe>(EPOS.UI.Bausteine.WarnStufe.Warnung));
              __builder2.AddComponentParameter(30, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_satzFehler));
              __builder2.CloseComponent();
            }
            // The two-column selection carries the whole working area. The header checkboxes, the
            // row checkboxes and the catalog checkboxes feed the selections behind ProjektZiele
            // and KatalogZiele, and those decide the take-over, removal and footer button states.
            // "Gebaeude" is passed as the dialog name, and the Satz-related parameters describe
            // the record shown under both columns.
            __builder2.OpenComponent<Bausteine.Zweispaltenauswahl>(31);
            __builder2.AddComponentParameter(32, "Dialogname", "Gebaeude");
            __builder2.AddComponentParameter(33, "LinksTitel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(LabelProjektliste));
            __builder2.AddComponentParameter(34, "RechtsTitel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(LabelKatalog));
            __builder2.AddComponentParameter(35, "KatalogZeile", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(46));
            __builder2.AddComponentParameter(36, "UebernehmenText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(BtnHinzuText));
            __builder2.AddComponentParameter(37, "UebernehmenHinweis", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(BtnHinzuHinweis));
            // Take-over from the catalog is blocked exactly when KatalogZiele returns an empty
            // list, and removal exactly when ProjektZiele does. Both lists are read again on each
            // render, so the buttons follow every change of checkbox or row selection without
            // separate bookkeeping.
            __builder2.AddComponentParameter(38, "UebernehmenGesperrt", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(KatalogZiele().Count == 0));
            __builder2.AddComponentParameter(39, "Uebernehmen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, BeiHinzu)));
            __builder2.AddComponentParameter(40, "EntfernenText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(BtnEntfernenText));
            __builder2.AddComponentParameter(41, "EntfernenHinweis", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(BtnEntfernenHinweis));
            __builder2.AddComponentParameter(42, "EntfernenGesperrt", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(ProjektZiele().Count == 0));
            __builder2.AddComponentParameter(43, "Entfernen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, BeiEntfernen)));
            // _projektWahl and _katalogWahl hold the selection state of each column.
            // ProjektSchluessel and KatalogSichtbar supply the keys currently visible there, and
            // any change in either column comes back through BeiWahlGeaendert with the
            // Auswahlbereich it affects.
            __builder2.AddComponentParameter(44, "ProjektWahl", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Bausteine.Bereichswahl>(_projektWahl));
            __builder2.AddComponentParameter(45, "ProjektSichtbar", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyList<string>>(ProjektSchluessel()));
            __builder2.AddComponentParameter(46, "KatalogWahl", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Bausteine.Bereichswahl>(_katalogWahl));
            __builder2.AddComponentParameter(47, "KatalogSichtbar", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyList<string>>(KatalogSichtbar()));
            __builder2.AddComponentParameter(48, "WahlGeaendert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<EPOS.UI.Bausteine.Auswahlbereich>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<EPOS.UI.Bausteine.Auswahlbereich>(this, BeiWahlGeaendert)));
            // The footer name uses null propagation: with no catalog row in _katalogzeile, the
            // footer gets null rather than throwing.
            __builder2.AddComponentParameter(49, "KatalogFussName", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_katalogzeile?.Bezeichner));
            __builder2.AddComponentParameter(50, "SatzArt", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Bausteine.Satzmarke>(SatzArt));
            __builder2.AddComponentParameter(51, "SatzName", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(SatzName));
            __builder2.AddComponentParameter(52, "SatzKenndaten", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(SatzKenndaten));
            // SatzNurLesen follows the catalog lock in KatalogsatzGesperrt. SatzNurAnsicht, by
            // contrast, is true for every catalog record whether locked or not. Catalog records
            // are therefore view-only in the record area, and changes to them go through the
            // catalog buttons in the footer.
            __builder2.AddComponentParameter(53, "SatzNurLesen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(KatalogsatzGesperrt));
            __builder2.AddComponentParameter(54, "SatzNurAnsicht", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(SatzArt == EPOS.UI.Bausteine.Satzmarke.Katalogsatz));
            __builder2.AddComponentParameter(55, "SatzFehler", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_satzUeberlagerungFehler));
            __builder2.AddComponentParameter(56, "SatzVergroessert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, BeiSatzVergroessert)));
            __builder2.AddComponentParameter(57, "SatzBearbeiten", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, BeiDetailBearbeiten)));
            __builder2.AddComponentParameter(58, "SatzUebernommen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, BeiSatzUebernommen)));
            __builder2.AddComponentParameter(59, "SatzVerworfen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, BeiSatzVerworfen)));
            // Zusammenfassung is called here on every render to build the record summary list. The
            // record callbacks (enlarge, edit, accept, discard) all lead back into handlers of
            // this class.
            __builder2.AddComponentParameter(60, "SatzZusammenfassung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyList<EPOS.UI.Bausteine.Satzangabe>>(Zusammenfassung()));
            __builder2.AddComponentParameter(61, "KnopfleisteAmSatz", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
            // The selected project row travels as its key, not as the row object.
            // Projektschluessel(_gewaehlt) is sent out, or null when nothing is selected. A
            // keyboard choice comes back as a key string through BeiProjektTastenwahl, so the
            // binding works in both directions over keys only.
            __builder2.AddComponentParameter(62, "ProjektGewaehlt", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_gewaehlt is null ? null : Projektschluessel(_gewaehlt)));
            __builder2.AddComponentParameter(63, "ProjektGewaehltChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, BeiProjektTastenwahl)));
            // Extra buttons in the bar between the columns: the way back, the project simulation,
            // the model check and the quick assignment. Each one is added only when its host data
            // or callback is present. Simulation and model check are also hidden in wizard mode.
            __builder2.AddAttribute(64, "Leistenzusatz", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
              if (RueckwegDa)
              {
                // The way-back button takes one of three states, checked in this order. With more
                // than one project target it is locked with a several-rows hint. With the selected
                // row having no project copy and ListeSpeichern null, it is locked with
                // SperreInDb. Otherwise it is live. Because the count is checked first, two ticked
                // rows always show the several-rows hint, even when the selected row also lacks a
                // project copy.
                if (ProjektZiele().Count > 1)
                {
                  __builder3.OpenElement(65, "button");
                  __builder3.AddAttribute(66, "type", "button");
                  __builder3.AddAttribute(67, "class", "epos-knopf epos-zweispalten-knopf epos-gebaeude-in-db epos-knopf--rueckweg");
                  // Uses aria-disabled rather than disabled. Browsers fire no click on a disabled
                  // button, and this one must stay clickable so the handler can report its reason
                  // through Melden. Every locked button below that pairs a title with a Melden
                  // click follows the same pattern.
                  __builder3.AddAttribute(68, "aria-disabled", "true");
                  __builder3.AddAttribute(69, "title", Resource.GEB_SPERRE_RUECKWEG_MEHRERE);
                  __builder3.AddAttribute(70, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
                        {
                          Melden(Resource.GEB_SPERRE_RUECKWEG_MEHRERE, Bausteine.WarnStufe.Hinweis);
                        }
                ));
                  __builder3.OpenElement(71, "span");
                  __builder3.AddAttribute(72, "class", "epos-zweispalten-knopftext");
                  __builder3.AddContent(73, Resource.KATRUECK_BTN);
                  __builder3.CloseElement();
                  __builder3.CloseElement();
                }
                else
                if (_gewaehlt is not null && !_gewaehlt.HatProjektkopie && ListeSpeichern is null)
                {
                  __builder3.OpenElement(74, "button");
                  __builder3.AddAttribute(75, "type", "button");
                  __builder3.AddAttribute(76, "class", "epos-knopf epos-zweispalten-knopf epos-gebaeude-in-db epos-knopf--rueckweg");
                  __builder3.AddAttribute(77, "aria-disabled", "true");
                  __builder3.AddAttribute(78, "title", SperreInDb);
                  __builder3.AddAttribute(79, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
                        {
                          Melden(SperreInDb, Bausteine.WarnStufe.Hinweis);
                        }
                ));
                  __builder3.OpenElement(80, "span");
                  __builder3.AddAttribute(81, "class", "epos-zweispalten-knopftext");
                  __builder3.AddContent(82, Resource.KATRUECK_BTN);
                  __builder3.CloseElement();
                  __builder3.CloseElement();
                }
                else
                {
                  __builder3.OpenElement(83, "button");
                  __builder3.AddAttribute(84, "type", "button");
                  __builder3.AddAttribute(85, "class", "epos-knopf epos-zweispalten-knopf epos-gebaeude-in-db epos-knopf--rueckweg");
                  __builder3.AddAttribute(86, "title", Resource.KATRUECK_BTN_HINWEIS);
                  // The live way back uses a real disabled attribute. With zero project targets it
                  // simply cannot be clicked and gives no message. For example, nothing ticked and
                  // nothing selected lands in this branch with disabled set to true.
                  __builder3.AddAttribute(87, "disabled", ProjektZiele().Count == 0);
                  __builder3.AddAttribute(88, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiRueckweg));
                  __builder3.OpenElement(89, "span");
                  __builder3.AddAttribute(90, "class", "epos-zweispalten-knopftext");
                  __builder3.AddContent(91, Resource.KATRUECK_BTN);
                  __builder3.CloseElement();
                  __builder3.CloseElement();
                }
              }
              // The project simulation appears only outside wizard mode and only when BedarfGaben
              // is set. With no rows in Zeilen it stays visible but locked, and a click reports
              // GEBSIM_SPERRE_LEER. With at least one row it starts BeiSimulationProjekt.
              if (BedarfGaben is not null && !Wizard)
              {
                if (Zeilen.Count == 0)
                {
                  __builder3.OpenElement(92, "button");
                  __builder3.AddAttribute(93, "type", "button");
                  __builder3.AddAttribute(94, "class", "epos-knopf epos-zweispalten-knopf epos-gebaeude-simulation-projekt");
                  __builder3.AddAttribute(95, "aria-disabled", "true");
                  __builder3.AddAttribute(96, "title", Resource.GEBSIM_SPERRE_LEER);
                  __builder3.AddAttribute(97, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
                        {
                          Melden(Resource.GEBSIM_SPERRE_LEER, Bausteine.WarnStufe.Hinweis);
                        }
                ));
                  __builder3.OpenElement(98, "span");
                  __builder3.AddAttribute(99, "class", "epos-zweispalten-knopftext");
                  __builder3.AddContent(100, SimulationKopfText);
                  __builder3.CloseElement();
                  __builder3.CloseElement();
                }
                else
                {
                  __builder3.OpenElement(101, "button");
                  __builder3.AddAttribute(102, "type", "button");
                  __builder3.AddAttribute(103, "class", "epos-knopf epos-zweispalten-knopf epos-gebaeude-simulation-projekt");
                  __builder3.AddAttribute(104, "title", Resource.GEBSIM_BTN_HINWEIS);
                  __builder3.AddAttribute(105, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiSimulationProjekt));
                  __builder3.OpenElement(106, "span");
                  __builder3.AddAttribute(107, "class", "epos-zweispalten-knopftext");
                  __builder3.AddContent(108, SimulationKopfText);
                  __builder3.CloseElement();
                  __builder3.CloseElement();
                }
              }
              // The model check follows the same rule as the simulation: host data present and not
              // in wizard mode. The quick-assignment button is added only in the live branch. With
              // an empty Zeilen list the quick assignment is absent altogether rather than locked,
              // while the model check button stays visible but locked.
              if (ModellpruefungGaben is not null && !Wizard)
              {
                if (Zeilen.Count == 0)
                {
                  __builder3.OpenElement(109, "button");
                  __builder3.AddAttribute(110, "type", "button");
                  __builder3.AddAttribute(111, "class", "epos-knopf epos-zweispalten-knopf epos-gebaeude-modellpruefung");
                  __builder3.AddAttribute(112, "aria-disabled", "true");
                  __builder3.AddAttribute(113, "title", Resource.MPB_SPERRE_LEER);
                  __builder3.AddAttribute(114, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
                        {
                          Melden(Resource.MPB_SPERRE_LEER, Bausteine.WarnStufe.Hinweis);
                        }
                ));
                  __builder3.OpenElement(115, "span");
                  __builder3.AddAttribute(116, "class", "epos-zweispalten-knopftext");
                  __builder3.AddContent(117, Resource.MPB_BTN_KOPF);
                  __builder3.CloseElement();
                  __builder3.CloseElement();
                }
                else
                {
                  __builder3.OpenElement(118, "button");
                  __builder3.AddAttribute(119, "type", "button");
                  __builder3.AddAttribute(120, "class", "epos-knopf epos-zweispalten-knopf epos-gebaeude-modellpruefung");
                  __builder3.AddAttribute(121, "title", Resource.MPB_BTN_KOPF_HINWEIS);
                  __builder3.AddAttribute(122, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiModellpruefung));
                  __builder3.OpenElement(123, "span");
                  __builder3.AddAttribute(124, "class", "epos-zweispalten-knopftext");
                  __builder3.AddContent(125, Resource.MPB_BTN_KOPF);
                  __builder3.CloseElement();
                  __builder3.CloseElement();
                  __builder3.OpenElement(126, "button");
                  __builder3.AddAttribute(127, "type", "button");
                  __builder3.AddAttribute(128, "class", "epos-knopf epos-zweispalten-knopf epos-gebaeude-schnellzuordnung");
                  __builder3.AddAttribute(129, "title", Resource.SZA_BTN_GEBAEUDE_HINWEIS);
                  __builder3.AddAttribute(130, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiSchnellzuordnung));
                  __builder3.OpenElement(131, "span");
                  __builder3.AddAttribute(132, "class", "epos-zweispalten-knopftext");
                  __builder3.AddContent(133, Resource.MPB_BTN_SCHNELL);
                  __builder3.CloseElement();
                  __builder3.CloseElement();
                }
              }
            }
            ));
            // Left column: a focusable wrapper around the project table. tabindex 0 puts it into
            // the Tab order, and its keydown goes to BeiProjektTaste. No stopPropagation is set,
            // so the same key event also bubbles up to the root element's BeiTaste.
            __builder2.AddAttribute(134, "Links", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
              __builder3.OpenElement(135, "div");
              __builder3.AddAttribute(136, "class", "epos-raster-huelle");
              __builder3.AddAttribute(137, "tabindex", "0");
              __builder3.AddAttribute(138, "aria-label", LabelProjektliste);
              __builder3.AddAttribute(139, "onkeydown", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.KeyboardEventArgs>(this, BeiProjektTaste));
              __builder3.OpenElement(140, "table");
              __builder3.AddAttribute(141, "class", "epos-raster");
              __builder3.OpenElement(142, "thead");
              __builder3.OpenElement(143, "tr");
              __builder3.OpenElement(144, "th");
              __builder3.AddAttribute(145, "class", "epos-spalte-kaestchen");
              // The header checkbox gets only the Projekt area and no key. The checkbox in each
              // row adds the row's key and name.
              __builder3.OpenComponent<Bausteine.Wahlkaestchen>(146);
              __builder3.AddComponentParameter(147, "Bereich", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Bausteine.Auswahlbereich>(EPOS.UI.Bausteine.Auswahlbereich.Projekt));
              __builder3.CloseComponent();
              __builder3.CloseElement();
              __builder3.AddMarkupContent(148, "\r\n                            ");
              __builder3.OpenElement(149, "th");
              __builder3.AddAttribute(150, "class", "epos-spalte-zeilenzelle");
              __builder3.AddContent(151, SpalteName);
              __builder3.CloseElement();
              __builder3.AddMarkupContent(152, "\r\n                            ");
              __builder3.OpenElement(153, "th");
              __builder3.AddContent(154, SpalteRechenweg);
              __builder3.CloseElement();
              // The pen column shows only when ProjektGaben is set and not in wizard mode. The
              // header cell and each row cell use the same condition, so the column count always
              // matches between head and body.
              if (ProjektGaben is not null && !Wizard)
              {
                __builder3.OpenElement(155, "th");
                __builder3.AddAttribute(156, "class", "epos-spalte-stift");
                __builder3.OpenComponent<Bausteine.Zeilenstift>(157);
                __builder3.AddComponentParameter(158, "Kopf", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                __builder3.CloseComponent();
                __builder3.CloseElement();
              }
              __builder3.CloseElement();
              __builder3.CloseElement();
              __builder3.AddMarkupContent(159, "\r\n                    ");
              __builder3.OpenElement(160, "tbody");
              // One table row per entry of Zeilen, in list order. An empty list gives an empty
              // body, while the header row still renders.
              foreach (var z in Zeilen)
              {
                __builder3.OpenElement(161, "tr");
                // Passing null for class or aria-current leaves the attribute out altogether. Only
                // the row for which IstGewaehlt is true gets the highlight class and
                // aria-current="true".
                __builder3.AddAttribute(162, "class", IstGewaehlt(z) ? "epos-zeile--gewaehlt" : null);
                __builder3.OpenElement(163, "td");
                __builder3.AddAttribute(164, "class", "epos-spalte-kaestchen");
                __builder3.OpenComponent<Bausteine.Wahlkaestchen>(165);
                __builder3.AddComponentParameter(166, "Bereich", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Bausteine.Auswahlbereich>(EPOS.UI.Bausteine.Auswahlbereich.Projekt));
                __builder3.AddComponentParameter(167, "Schluessel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Projektschluessel(z)));
                // Projektschluessel(z) is the key that links this checkbox to _projektWahl and to
                // the ProjektGewaehlt value above. The name serves as visible text, tooltip and
                // checkbox short text.
                __builder3.AddComponentParameter(168, "Kurztext", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(z.Name));
                __builder3.CloseComponent();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(169, "\r\n                                ");
                __builder3.OpenElement(170, "td");
                __builder3.AddAttribute(171, "class", "epos-spalte-zeilenzelle");
                __builder3.OpenElement(172, "span");
                __builder3.AddAttribute(173, "class", "epos-zeilenzelle epos-projektzeile");
                __builder3.AddAttribute(174, "title", z.Name);
                __builder3.AddAttribute(175, "aria-current", IstGewaehlt(z) ? "true" : null);
                // The lambdas capture the loop variable z. In a C# foreach each iteration has its
                // own variable, so every row's click and pen handler passes its own row rather
                // than the last one.
                __builder3.AddAttribute(176, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => ProjektZeileKlick(z)));
                __builder3.AddContent(177, z.Name);
                __builder3.CloseElement();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(178, "\r\n                                ");
                __builder3.OpenElement(179, "td");
                __builder3.AddContent(180, z.Rechenweg);
                __builder3.CloseElement();
                if (ProjektGaben is not null && !Wizard)
                {
                  __builder3.OpenElement(181, "td");
                  __builder3.AddAttribute(182, "class", "epos-spalte-stift");
                  __builder3.OpenComponent<Bausteine.Zeilenstift>(183);
                  __builder3.AddComponentParameter(184, "Hinweis", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(BtnProjektHinweis));
                  __builder3.AddComponentParameter(185, "Geklickt", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => BeiProjektStift(z))));
                  __builder3.CloseComponent();
                  __builder3.CloseElement();
                }
                __builder3.CloseElement();
              }
              __builder3.CloseElement();
              __builder3.CloseElement();
              __builder3.CloseElement();
            }
            ));
            // Right column: the filtered catalog list, driven by Profil, _katalog, _filterstand
            // and Filtertexte. The list knows two kinds of selection. Gewaehlt is the single
            // focused row, which comes back through KatalogzeileWaehlen. Gewaehlte is the set of
            // ticked checkboxes, which comes back through BeiKatalogKaestchen.
            __builder2.AddAttribute(186, "Rechts", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
              __builder3.OpenComponent<Bausteine.Katalogliste>(187);
              __builder3.AddComponentParameter(188, "Profil", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<WindowsFormsApplication1.Katalogfilterprofil>(Profil));
              __builder3.AddComponentParameter(189, "Zeilen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyList<WindowsFormsApplication1.Katalogfilterzeile>>(_katalog));
              __builder3.AddComponentParameter(190, "Filterstand", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<WindowsFormsApplication1.Katalogfilterstand>(_filterstand));
              __builder3.AddComponentParameter(191, "Texte", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Bausteine.Katalogfiltertexte>(Filtertexte));
              __builder3.AddComponentParameter(192, "Gewaehlt", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_katalogGewaehlt));
              __builder3.AddComponentParameter(193, "GewaehltChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, KatalogzeileWaehlen)));
              // Comparison is switched off here. Clicking a row selects it, and checkboxes are
              // shown so several catalog records can be ticked for the take-over and delete
              // actions.
              __builder3.AddComponentParameter(194, "Vergleichbar", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
              __builder3.AddComponentParameter(195, "ZeileIstWahl", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
              __builder3.AddComponentParameter(196, "Kaestchen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
              __builder3.AddComponentParameter(197, "Gewaehlte", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyList<string>>(_katalogKaestchen));
              __builder3.AddComponentParameter(198, "GewaehlteChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Collections.Generic.IReadOnlyList<string>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Collections.Generic.IReadOnlyList<string>>(this, BeiKatalogKaestchen)));
              // The pen on a catalog row passes the whole Katalogfilterzeile to BeiKatalogStift.
              // Its tooltip is the shared catalog-edit hint.
              __builder3.AddComponentParameter(199, "Bearbeiten", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<WindowsFormsApplication1.Katalogfilterzeile>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<WindowsFormsApplication1.Katalogfilterzeile>(this, BeiKatalogStift)));
              __builder3.AddComponentParameter(200, "BearbeitenHinweis", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Resource.AUSWAHL_BTN_BEARBEITEN_KATALOG_HINWEIS));
              // Keeps a handle on the rendered list in _katalogliste so other parts of the class
              // can call into it. The field is set only once this branch has rendered.
              __builder3.AddComponentReferenceCapture(201, (__value) => {
                    _katalogliste = (EPOS.UI.Bausteine.Katalogliste)__value;
              }
              );
              __builder3.CloseComponent();
              // Second placement of _meldung, chosen when _meldungAmKatalog is true. It sits in
              // its own wrapper directly under the catalog list.
              if (_meldung.Length > 0 && _meldungAmKatalog)
              {
                __builder3.OpenElement(202, "div");
                __builder3.AddAttribute(203, "class", "epos-katalogmeldung");
                __builder3.OpenComponent<Bausteine.Warnbanner>(204);
                __builder3.AddComponentParameter(205, "Stufe", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Bausteine.WarnStufe>(_meldungStufe));
                __builder3.AddComponentParameter(206, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_meldung));
                __builder3.CloseComponent();
                __builder3.CloseElement();
              }
            }
            ));
            // Footer under the columns. Depending on the record type and on the targets it shows
            // the enlarge button, the catalog lock, the delete button and an edit button.
            __builder2.AddAttribute(207, "KatalogFuss", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                // Enlarging is offered only for project records and only when ProjektGaben is set
                // outside wizard mode. Catalog records have no enlarged view from here.
                if (SatzArt == EPOS.UI.Bausteine.Satzmarke.Projektsatz && ProjektGaben is not null && !Wizard)
                {
                  __builder3.OpenElement(208, "button");
                  __builder3.AddAttribute(209, "type", "button");
                  __builder3.AddAttribute(210, "class", "epos-knopf epos-zweispalten-knopf epos-zweispalten-vergroessern");
                  __builder3.AddAttribute(211, "title", Resource.AUSWAHL_SATZ_VERGROESSERN_HINWEIS);
                  __builder3.AddAttribute(212, "aria-label", Resource.AUSWAHL_SATZ_VERGROESSERN);
                  // _zweispalten is captured only after the selection component has rendered, so
                  // it is null during the first build. The null check with a false fallback keeps
                  // the button enabled then. Afterwards the button is disabled while the record
                  // overlay is open.
                  __builder3.AddAttribute(213, "disabled", _zweispalten?.SatzUeberlagerungOffen ?? false);
                  __builder3.AddAttribute(214, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiVergroessern));
                  __builder3.AddMarkupContent(215, "<span class=\"epos-zweispalten-pfeil\" aria-hidden=\"true\">⤢</span>\r\n                    ");
                  __builder3.OpenElement(216, "span");
                  __builder3.AddAttribute(217, "class", "epos-zweispalten-knopftext");
                  __builder3.AddContent(218, Resource.AUSWAHL_SATZ_VERGROESSERN);
                  __builder3.CloseElement();
                  __builder3.CloseElement();
                }
              // The catalog lock always renders in the footer, whatever the record type. It
              // receives the current catalog row and KatalogSperrgrund, and reports a switch or a
              // refusal back through BeiSchlossGeschaltet and BeiSchlossAbgelehnt.
              __builder3.OpenComponent<Bausteine.Katalogschloss>(219);
              __builder3.AddComponentParameter(220, "Weg", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Bausteine.Schlossweg>(Schloss));
              __builder3.AddComponentParameter(221, "Zeile", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<WindowsFormsApplication1.Katalogfilterzeile>(_katalogzeile));
              __builder3.AddComponentParameter(222, "Sperrgrund", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(KatalogSperrgrund));
              __builder3.AddComponentParameter(223, "JaText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(JaText));
              __builder3.AddComponentParameter(224, "NeinText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(NeinText));
              __builder3.AddComponentParameter(225, "Geschaltet", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, BeiSchlossGeschaltet)));
              __builder3.AddComponentParameter(226, "Abgelehnt", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, BeiSchlossAbgelehnt)));
              // Keeps the lock component in _katalogschloss for code elsewhere in the class. Like
              // the other captures, the field is filled only after this component has rendered.
              __builder3.AddComponentReferenceCapture(227, (__value) => {
                    _katalogschloss = (EPOS.UI.Bausteine.Katalogschloss)__value;
              }
              );
              __builder3.CloseComponent();
                // The delete button takes the first state that applies. A lock reason locks it
                // with that reason, and a click goes to BeiSchlossAbgelehnt(sperre). Exactly one
                // target plus a non-empty LoeschsperreAnzeige marks it aria-disabled with that
                // text. Otherwise it is disabled only when there are no targets. For example, two
                // ticked records with a non-empty LoeschsperreAnzeige reach the last branch and
                // stay enabled.
                if (KatalogSperrgrund is { } sperre)
                {
                  __builder3.OpenElement(228, "button");
                  __builder3.AddAttribute(229, "type", "button");
                  __builder3.AddAttribute(230, "class", "epos-knopf epos-knopf--loeschen epos-gebaeude-db-loeschen");
                  __builder3.AddAttribute(231, "aria-disabled", "true");
                  __builder3.AddAttribute(232, "title", sperre);
                  __builder3.AddAttribute(233, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => BeiSchlossAbgelehnt(sperre)));
                  __builder3.AddContent(234, BtnDbLoeschenText);
                  __builder3.CloseElement();
                }
                else
                if (KatalogZiele().Count == 1 && LoeschsperreAnzeige.Length > 0)
                {
                  __builder3.OpenElement(235, "button");
                  __builder3.AddAttribute(236, "type", "button");
                  __builder3.AddAttribute(237, "class", "epos-knopf epos-knopf--loeschen epos-gebaeude-db-loeschen");
                  __builder3.AddAttribute(238, "aria-disabled", "true");
                  __builder3.AddAttribute(239, "title", LoeschsperreAnzeige);
                  __builder3.AddAttribute(240, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiKatalogLoeschen));
                  __builder3.AddContent(241, BtnDbLoeschenText);
                  __builder3.CloseElement();
                }
                else
                {
                  __builder3.OpenElement(242, "button");
                  __builder3.AddAttribute(243, "type", "button");
                  __builder3.AddAttribute(244, "class", "epos-knopf epos-knopf--loeschen epos-gebaeude-db-loeschen");
                  // Live delete button. It gets a real disabled attribute when KatalogZiele is
                  // empty, so a click is impossible then and no message appears.
                  __builder3.AddAttribute(245, "disabled", KatalogZiele().Count == 0);
                  __builder3.AddAttribute(246, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiKatalogLoeschen));
                  __builder3.AddContent(247, BtnDbLoeschenText);
                  __builder3.CloseElement();
                }
                // The edit button depends on the record type. Project records take the project
                // path. Any other record type, catalog or none, takes the catalog path further
                // down.
                if (SatzArt == EPOS.UI.Bausteine.Satzmarke.Projektsatz)
                {
                  if (ProjektGaben is not null && !Wizard)
                  {
                    // With ProjektGaben set outside wizard mode, the project edit button takes one
                    // of four states. No target locks it with SperreWahlProjekt. A single target
                    // without a project copy, while ListeSpeichern is null, locks it with
                    // SperreNeueZeile. Several targets lock it with the one-at-a-time hint. Only a
                    // single eligible target reaches BeiProjekt.
                    if (ProjektZiele().Count == 0)
                    {
                      __builder3.OpenElement(248, "button");
                      __builder3.AddAttribute(249, "type", "button");
                      __builder3.AddAttribute(250, "class", "epos-knopf epos-knopf--bearbeiten-projekt epos-gebaeude-projekt");
                      __builder3.AddAttribute(251, "aria-disabled", "true");
                      __builder3.AddAttribute(252, "title", SperreWahlProjekt);
                      __builder3.AddAttribute(253, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
                            {
                              Melden(SperreWahlProjekt, Bausteine.WarnStufe.Hinweis);
                            }
                    ));
                      __builder3.OpenElement(254, "span");
                      __builder3.AddAttribute(255, "class", "epos-zweispalten-knopftext");
                      __builder3.AddContent(256, BtnProjektText);
                      __builder3.CloseElement();
                      __builder3.CloseElement();
                    }
                    else
                    if (ProjektZiele().Count == 1 && !ProjektZiele()[0].HatProjektkopie && ListeSpeichern is null)
                    {
                      __builder3.OpenElement(257, "button");
                      __builder3.AddAttribute(258, "type", "button");
                      __builder3.AddAttribute(259, "class", "epos-knopf epos-knopf--bearbeiten-projekt epos-gebaeude-projekt");
                      __builder3.AddAttribute(260, "aria-disabled", "true");
                      __builder3.AddAttribute(261, "title", SperreNeueZeile);
                      __builder3.AddAttribute(262, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
                            {
                              Melden(SperreNeueZeile, Bausteine.WarnStufe.Hinweis);
                            }
                    ));
                      __builder3.OpenElement(263, "span");
                      __builder3.AddAttribute(264, "class", "epos-zweispalten-knopftext");
                      __builder3.AddContent(265, BtnProjektText);
                      __builder3.CloseElement();
                      __builder3.CloseElement();
                    }
                    else
                    {
                      // Both remaining cases have a count of at least one. Two or more targets
                      // lock editing, and exactly one target reaches the live button.
                      if (ProjektZiele().Count > 1)
                      {
                        __builder3.OpenElement(266, "button");
                        __builder3.AddAttribute(267, "type", "button");
                        __builder3.AddAttribute(268, "class", "epos-knopf epos-knopf--bearbeiten-projekt epos-gebaeude-projekt");
                        __builder3.AddAttribute(269, "aria-disabled", "true");
                        __builder3.AddAttribute(270, "title", Resource.GEB_SPERRE_BEARBEITEN_EINER);
                        __builder3.AddAttribute(271, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
                              {
                                Melden(Resource.GEB_SPERRE_BEARBEITEN_EINER, Bausteine.WarnStufe.Hinweis);
                              }
                      ));
                        __builder3.OpenElement(272, "span");
                        __builder3.AddAttribute(273, "class", "epos-zweispalten-knopftext");
                        __builder3.AddContent(274, BtnProjektText);
                        __builder3.CloseElement();
                        __builder3.CloseElement();
                      }
                      else
                      {
                        __builder3.OpenElement(275, "button");
                        __builder3.AddAttribute(276, "type", "button");
                        __builder3.AddAttribute(277, "class", "epos-knopf epos-knopf--bearbeiten-projekt epos-gebaeude-projekt");
                        __builder3.AddAttribute(278, "title", BtnProjektHinweis);
                        __builder3.AddAttribute(279, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiProjekt));
                        __builder3.OpenElement(280, "span");
                        __builder3.AddAttribute(281, "class", "epos-zweispalten-knopftext");
                        __builder3.AddContent(282, BtnProjektText);
                        __builder3.CloseElement();
                        __builder3.CloseElement();
                      }
                    }
                  }
                  else
                  {
                    // Without ProjektGaben, or in wizard mode, none of the target checks apply.
                    // The button always calls BeiDetailBearbeiten, the same handler as the record
                    // area's edit callback, and it has no extra class.
                    __builder3.OpenElement(283, "button");
                    __builder3.AddAttribute(284, "type", "button");
                    __builder3.AddAttribute(285, "class", "epos-knopf epos-knopf--bearbeiten-projekt");
                    __builder3.AddAttribute(286, "title", Resource.AUSWAHL_SATZ_BEARBEITEN_HINWEIS);
                    __builder3.AddAttribute(287, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiDetailBearbeiten));
                    __builder3.OpenElement(288, "span");
                    __builder3.AddAttribute(289, "class", "epos-zweispalten-knopftext");
                    __builder3.AddContent(290, BtnProjektText);
                    __builder3.CloseElement();
                    __builder3.CloseElement();
                  }
                }
                else
                {
                  // Catalog path. Several ticked catalog records lock editing with the
                  // one-at-a-time hint, and this Melden call passes a third argument, true. It is
                  // the only Melden call in this method with three arguments; every other one
                  // passes just text and level.
                  if (KatalogZiele().Count > 1)
                  {
                    __builder3.OpenElement(291, "button");
                    __builder3.AddAttribute(292, "type", "button");
                    __builder3.AddAttribute(293, "class", "epos-knopf epos-knopf--bearbeiten-katalog epos-gebaeude-katalog-bearbeiten");
                    __builder3.AddAttribute(294, "aria-disabled", "true");
                    __builder3.AddAttribute(295, "title", Resource.GEB_SPERRE_BEARBEITEN_EINER);
                    __builder3.AddAttribute(296, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
                          {
                            Melden(Resource.GEB_SPERRE_BEARBEITEN_EINER, Bausteine.WarnStufe.Hinweis, true);
                          }
                  ));
                    __builder3.AddContent(297, Resource.AUSWAHL_BTN_BEARBEITEN);
                    __builder3.CloseElement();
                  }
                  else
                  {
                    __builder3.OpenElement(298, "button");
                    __builder3.AddAttribute(299, "type", "button");
                    __builder3.AddAttribute(300, "class", "epos-knopf epos-knopf--bearbeiten-katalog epos-gebaeude-katalog-bearbeiten");
                    // The live catalog edit button is disabled with no target. Its tooltip
                    // switches to the unlock-first hint while KatalogsatzGesperrt is true, and the
                    // click still reaches BeiKatalogAendern in that case.
                    __builder3.AddAttribute(301, "title", KatalogsatzGesperrt ? Resource.ADM_SCHLOSS_ERST_AUFHEBEN : Resource.AUSWAHL_BTN_BEARBEITEN_KATALOG_HINWEIS);
                    __builder3.AddAttribute(302, "disabled", KatalogZiele().Count == 0);
                    __builder3.AddAttribute(303, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiKatalogAendern));
                    __builder3.AddContent(304, Resource.AUSWAHL_BTN_BEARBEITEN);
                    __builder3.CloseElement();
                  }
                }
            }
            ));
            // Right-hand footer. The new-record button is always there. Import is offered only
            // when ImportGaben is set.
            __builder2.AddAttribute(305, "KatalogFussRechts", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
              __builder3.OpenElement(306, "button");
              __builder3.AddAttribute(307, "type", "button");
              __builder3.AddAttribute(308, "class", "epos-knopf epos-knopf--neu epos-gebaeude-katalog-neu");
              __builder3.AddAttribute(309, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiKatalogNeu));
              __builder3.AddContent(310, BtnDbNeuText);
              __builder3.CloseElement();
              if (ImportGaben is not null)
              {
                __builder3.OpenElement(311, "button");
                __builder3.AddAttribute(312, "type", "button");
                __builder3.AddAttribute(313, "class", "epos-knopf epos-importknopf");
                __builder3.AddAttribute(314, "title", BtnImportHinweis);
                __builder3.AddAttribute(315, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiImport));
                __builder3.AddContent(316, BtnImportText);
                __builder3.CloseElement();
              }
            }
            ));
            // Help button in the record header. It uses the same key and short text as the help
            // button inside the consumption group below, with the assistant switched off.
            __builder2.AddAttribute(317, "SatzKopfKnoepfe", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
              __builder3.OpenElement(318, "span");
              __builder3.AddAttribute(319, "class", "epos-berechnungshilfe");
              __builder3.OpenComponent<Bausteine.InfoKnopf>(320);
              __builder3.AddComponentParameter(321, "Schluessel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(HilfeSchluesselBerechnung));
              __builder3.AddComponentParameter(322, "StandardKurztext", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(HilfeKurztextBerechnung));
              __builder3.AddComponentParameter(323, "MitAssistent", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
              __builder3.CloseComponent();
              __builder3.CloseElement();
            }
            ));
            __builder2.AddAttribute(324, "Satz", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                // The record area stays empty while SatzArt is Nichts. Otherwise it shows the
                // consumption group with read-only fields taken from the _detail fields, then the
                // orientation group, then the record buttons.
                if (SatzArt != EPOS.UI.Bausteine.Satzmarke.Nichts)
                {
                  __builder3.OpenComponent<Bausteine.Gruppenkopf>(325);
                  __builder3.AddComponentParameter(326, "Titel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(GruppeVerbrauch));
                  __builder3.AddAttribute(327, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                    __builder4.OpenElement(328, "p");
                    __builder4.AddAttribute(329, "class", "epos-herleitung");
                    __builder4.OpenComponent<Bausteine.InfoKnopf>(330);
                    __builder4.AddComponentParameter(331, "Schluessel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(HilfeSchluesselBerechnung));
                    __builder4.AddComponentParameter(332, "StandardKurztext", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(HilfeKurztextBerechnung));
                    __builder4.AddComponentParameter(333, "MitAssistent", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
                    __builder4.CloseComponent();
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(334, "\r\n        ");
                    // All fields are read-only views of the _detail values, so nothing typed here
                    // could flow back. Changes go through the edit, area and type buttons.
                    __builder4.OpenComponent<Bausteine.Formularraster>(335);
                    __builder4.AddAttribute(336, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                      __builder5.OpenComponent<EPOS.UI.Standards.Textfeld>(337);
                      __builder5.AddComponentParameter(338, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(LabelGebaeudename));
                      __builder5.AddComponentParameter(339, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_detailName));
                      __builder5.AddComponentParameter(340, "NurLesen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                      __builder5.CloseComponent();
                      __builder5.AddMarkupContent(341, "\r\n            ");
                      __builder5.OpenComponent<EPOS.UI.Standards.Textfeld>(342);
                      __builder5.AddComponentParameter(343, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(LabelGebaeudeart));
                      __builder5.AddComponentParameter(344, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_detailArt));
                      __builder5.AddComponentParameter(345, "NurLesen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                      __builder5.CloseComponent();
                      __builder5.AddMarkupContent(346, "\r\n            ");
                      __builder5.OpenComponent<EPOS.UI.Standards.Textfeld>(347);
                      __builder5.AddComponentParameter(348, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(LabelBeschreibung));
                      __builder5.AddComponentParameter(349, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_detailBeschreibung));
                      __builder5.AddComponentParameter(350, "NurLesen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                      // The description is the only multi-line field, sized to three rows.
                      __builder5.AddComponentParameter(351, "Mehrzeilig", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                      __builder5.AddComponentParameter(352, "Zeilen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(3));
                      __builder5.CloseComponent();
                      __builder5.AddMarkupContent(353, "\r\n            ");
                      __builder5.OpenComponent<EPOS.UI.Standards.Textfeld>(354);
                      __builder5.AddComponentParameter(355, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(LabelWohnflaeche));
                      __builder5.AddComponentParameter(356, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_detailWohnflaeche));
                      __builder5.AddComponentParameter(357, "NurLesen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                      __builder5.CloseComponent();
                      __builder5.AddMarkupContent(358, "\r\n            ");
                      __builder5.OpenComponent<EPOS.UI.Standards.Textfeld>(359);
                      __builder5.AddComponentParameter(360, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(LabelEinheit));
                      // The unit is stored as _detailEinheit and converted to display text by
                      // Flaechenangabe.Anzeige on every render. The other fields show their
                      // strings unchanged.
                      __builder5.AddComponentParameter(361, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Flaechenangabe.Anzeige(_detailEinheit)));
                      __builder5.AddComponentParameter(362, "NurLesen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                      __builder5.CloseComponent();
                      __builder5.AddMarkupContent(363, "\r\n            ");
                      __builder5.OpenComponent<EPOS.UI.Standards.Textfeld>(364);
                      __builder5.AddComponentParameter(365, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(LabelHges));
                      __builder5.AddComponentParameter(366, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_detailHges));
                      __builder5.AddComponentParameter(367, "NurLesen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                      __builder5.CloseComponent();
                      __builder5.AddMarkupContent(368, "\r\n            ");
                      __builder5.OpenComponent<EPOS.UI.Standards.Textfeld>(369);
                      __builder5.AddComponentParameter(370, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(LabelRechenweg));
                      __builder5.AddComponentParameter(371, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_detailRechenweg));
                      __builder5.AddComponentParameter(372, "NurLesen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
                      __builder5.CloseComponent();
                    }
                    ));
                    __builder4.CloseComponent();
                  }
                  ));
                  __builder3.CloseComponent();
                  // The orientation group needs three things: the Ausrichtung host value, a
                  // selected row, and a non-null result from AusrichtungVon(_gewaehlt). The
                  // pattern both tests that result and binds it to ausrichtung, so the group
                  // disappears whenever any one of them is missing.
                  if (Ausrichtung is not null && _gewaehlt is not null
                    && AusrichtungVon(_gewaehlt) is { } ausrichtung)
                  {
                    __builder3.OpenComponent<Bausteine.Gruppenkopf>(373);
                    __builder3.AddComponentParameter(374, "Titel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ausrichtung.Titel));
                    __builder3.AddAttribute(375, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                      __builder4.OpenElement(376, "div");
                      __builder4.AddAttribute(377, "class", "epos-gebaeude-ausrichtung");
                      // data-aenderbar exposes the editable state as "ja" or "nein" on the
                      // wrapper. The same flag drives the direction picker's Aktiv parameter and
                      // the choice of change button below.
                      __builder4.AddAttribute(378, "data-aenderbar", ausrichtung.Aenderbar ? "ja" : "nein");
                      __builder4.OpenComponent<Bausteine.Nordrichtungswahl>(379);
                      // A value set locally in _ausrichtungWert takes precedence over the stored
                      // PlanoberseiteGrad. While _ausrichtungWert is null the picker shows the
                      // stored angle. Picks come back through BeiAusrichtungWert.
                      __builder4.AddComponentParameter(380, "Wert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<double>>(_ausrichtungWert ?? ausrichtung.PlanoberseiteGrad));
                      __builder4.AddComponentParameter(381, "OnWert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<double>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<double>(this, BeiAusrichtungWert)));
                      __builder4.AddComponentParameter(382, "Schnellwahl", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyList<EPOS.UI.Dialoge.Import.GebaeudeNordSchnellwahl>>(ausrichtung.Schnellwahl));
                      __builder4.AddComponentParameter(383, "Beschriftung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ausrichtung.Beschriftung));
                      __builder4.AddComponentParameter(384, "Herkunft", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ausrichtung.Herkunft));
                      __builder4.AddComponentParameter(385, "HerkunftText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ausrichtung.HerkunftText));
                      __builder4.AddComponentParameter(386, "Aktiv", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(ausrichtung.Aenderbar));
                      __builder4.AddComponentParameter(387, "Hinweis", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ausrichtung.Hinweis));
                      __builder4.CloseComponent();
                      // The change button appears only when AusrichtungAendern is set. An editable
                      // orientation calls BeiAusrichtungAendern. A fixed one keeps the button
                      // visible but locked, and a click reports ausrichtung.Hinweis.
                      if (AusrichtungAendern is not null)
                      {
                        __builder4.OpenElement(388, "div");
                        __builder4.AddAttribute(389, "class", "epos-leiste");
                          if (ausrichtung.Aenderbar)
                          {
                            __builder4.OpenElement(390, "button");
                            __builder4.AddAttribute(391, "type", "button");
                            __builder4.AddAttribute(392, "class", "epos-knopf epos-gebaeude-ausrichtung-aendern");
                            __builder4.AddAttribute(393, "title", BtnAusrichtungHinweis);
                            __builder4.AddAttribute(394, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiAusrichtungAendern));
                            __builder4.AddContent(395, BtnAusrichtungText);
                            __builder4.CloseElement();
                          }
                          else
                          {
                            __builder4.OpenElement(396, "button");
                            __builder4.AddAttribute(397, "type", "button");
                            __builder4.AddAttribute(398, "class", "epos-knopf epos-gebaeude-ausrichtung-aendern");
                            __builder4.AddAttribute(399, "aria-disabled", "true");
                            __builder4.AddAttribute(400, "title", ausrichtung.Hinweis);
                            __builder4.AddAttribute(401, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
                                  {
                                    Melden(ausrichtung.Hinweis, Bausteine.WarnStufe.Hinweis);
                                  }
                          ));
                            __builder4.AddContent(402, BtnAusrichtungText);
                            __builder4.CloseElement();
                          }
                        __builder4.CloseElement();
                      }
                      __builder4.CloseElement();
                    }
                    ));
                    __builder3.CloseComponent();
                  }
                  // Record buttons are hidden in wizard mode. Area change, export, reread and
                  // single simulation need a selected row. The building-type button needs only
                  // GebaeudetypGaben.
                  if (!Wizard)
                  {
                    __builder3.OpenElement(403, "div");
                    __builder3.AddAttribute(404, "class", "epos-leiste epos-gebaeude-satzknoepfe");
                    if (_gewaehlt is not null)
                    {
                      __builder3.OpenElement(405, "button");
                      __builder3.AddAttribute(406, "type", "button");
                      __builder3.AddAttribute(407, "class", "epos-knopf epos-gebaeude-flaeche");
                      __builder3.AddAttribute(408, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiAendern));
                      __builder3.AddContent(409, BtnAendernText);
                      __builder3.CloseElement();
                      if (ExportGaben is not null)
                      {
                        // Export is locked under the same condition as the second way-back branch:
                        // the selected row has no project copy and ListeSpeichern is null. The
                        // click then reports SperreExport instead of starting BeiExport.
                        if (!_gewaehlt.HatProjektkopie && ListeSpeichern is null)
                        {
                          __builder3.OpenElement(410, "button");
                          __builder3.AddAttribute(411, "type", "button");
                          __builder3.AddAttribute(412, "class", "epos-knopf epos-gebaeude-export");
                          __builder3.AddAttribute(413, "aria-disabled", "true");
                          __builder3.AddAttribute(414, "title", SperreExport);
                          __builder3.AddAttribute(415, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
                                {
                                  Melden(SperreExport, Bausteine.WarnStufe.Hinweis);
                                }
                        ));
                          __builder3.AddContent(416, BtnExportText);
                          __builder3.CloseElement();
                        }
                        else
                        {
                          __builder3.OpenElement(417, "button");
                          __builder3.AddAttribute(418, "type", "button");
                          __builder3.AddAttribute(419, "class", "epos-knopf epos-gebaeude-export");
                          __builder3.AddAttribute(420, "title", BtnExportHinweis);
                          __builder3.AddAttribute(421, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiExport));
                          __builder3.AddContent(422, BtnExportText);
                          __builder3.CloseElement();
                        }
                      }
                      // Rereading is offered only when DateiNeuLesen is set and QuelleVon finds a
                      // source for the selected row. A row with no recorded source shows no reread
                      // button at all.
                      if (DateiNeuLesen is not null && QuelleVon(_gewaehlt) is not null)
                      {
                        __builder3.OpenElement(423, "button");
                        __builder3.AddAttribute(424, "type", "button");
                        __builder3.AddAttribute(425, "class", "epos-knopf epos-gebaeude-neulesen");
                        __builder3.AddAttribute(426, "title", BtnNeuLesenHinweis);
                        __builder3.AddAttribute(427, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiNeuLesenAmSatz));
                        __builder3.AddContent(428, BtnNeuLesenText);
                        __builder3.CloseElement();
                      }
                      if (BedarfGaben is not null)
                      {
                        __builder3.OpenElement(429, "button");
                        __builder3.AddAttribute(430, "type", "button");
                        __builder3.AddAttribute(431, "class", "epos-knopf epos-gebaeude-simulation");
                        __builder3.AddAttribute(432, "title", BtnSimulationHinweis);
                        __builder3.AddAttribute(433, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiSimulation));
                        __builder3.AddContent(434, BtnSimulationText);
                        __builder3.CloseElement();
                      }
                    }
                    // This button only sets _gebaeudetypOffen. The overlay further down reads that
                    // flag on the re-render that follows the click.
                    if (GebaeudetypGaben is not null)
                    {
                      __builder3.OpenElement(435, "button");
                      __builder3.AddAttribute(436, "type", "button");
                      __builder3.AddAttribute(437, "class", "epos-knopf epos-gebaeude-typ");
                      __builder3.AddAttribute(438, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () =>
                            {
                              _gebaeudetypOffen = true;
                            }
                    ));
                      __builder3.AddContent(439, BtnGebTypText);
                      __builder3.CloseElement();
                    }
                    __builder3.CloseElement();
                  }
                }
            }
            ));
            // Stores the selection component in _zweispalten. The enlarge button above reads
            // SatzUeberlagerungOffen from it, which is why that read is null-safe on the first
            // render.
            __builder2.AddComponentReferenceCapture(440, (__value) => {
                      _zweispalten = (EPOS.UI.Bausteine.Zweispaltenauswahl)__value;
            }
            );
            __builder2.CloseComponent();
            // The save bar is hidden in wizard mode. OK and cancel both report through BeiErgebnis
            // as a bool.
            if (!Wizard)
            {
              __builder2.OpenComponent<Bausteine.SpeichernLeiste>(441);
              __builder2.AddComponentParameter(442, "OkText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(OkText));
              __builder2.AddComponentParameter(443, "AbbrechenText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(AbbrechenText));
              __builder2.AddComponentParameter(444, "Ergebnis", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<bool>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, BeiErgebnis)));
              __builder2.CloseComponent();
            }
          }
          // The overlays always render, whether or not the main view is shown. Each one opens from
          // its own field, and its child is guarded by the same test, so the child component
          // exists only while the overlay is open. The first overlay holds the catalog editor.
          __builder2.OpenComponent<Bausteine.Ueberlagerung>(445);
          __builder2.AddComponentParameter(446, "Offen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_katalogGaben is not null));
          // The editor's title is the new-record text when _importweg is set, and the change text
          // otherwise. The editor's own header is hidden in favour of this one.
          __builder2.AddComponentParameter(447, "Titel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_importweg != null ? BtnDbNeuText : BtnDbAendernText));
          __builder2.AddComponentParameter(448, "Zusatzklasse", "epos-ueberlagerung--breit");
          __builder2.AddComponentParameter(449, "KopfAusblenden", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
          // Closing from the overlay frame calls KatalogeditorFertig(false). The editor's own
          // close passes its bool result to the same handler.
          __builder2.AddComponentParameter(450, "Geschlossen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => KatalogeditorFertig(false))));
          __builder2.AddAttribute(451, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
            if (_katalogGaben is not null)
            {
              __builder3.OpenComponent<GebaeudeKatalogDialog>(452);
              // _katalogGaben is spread as a parameter dictionary. The parameters set explicitly
              // afterwards take precedence over entries of the same name in it, so the shared
              // material assignments and the close handler here always apply.
              __builder3.AddMultipleAttributes(453, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, object>>>(_katalogGaben));
              __builder3.AddComponentParameter(454, "BaustoffzuordnungenGaben", BaustoffzuordnungenWirt);
              // When the editor writes a catalog record, the name it reports is stored in
              // _gespeicherterSatz, for code elsewhere in the class to pick up. The import overlay
              // wires this callback the same way.
              __builder3.AddComponentParameter(455, "KatalogsatzGeschrieben", (Action<string>)(n => _gespeicherterSatz = n));
              __builder3.AddComponentParameter(456, "Geschlossen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<bool>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, KatalogeditorFertig)));
              __builder3.CloseComponent();
            }
          }
          ));
          __builder2.CloseComponent();
          // The project editor fragment appears at one of two places in the sibling order. With
          // _editorOben false it follows the catalog editor. With true it follows the
          // climate-region overlay, behind the simulation list. When overlays share a stacking
          // level, this order decides which one paints on top.
          if (!_editorOben)
          {
            __builder2.AddContent(457, Projekteditor);
          }
          // Export overlay. Closing the frame calls ExportFertig(null), while the export dialog
          // reports a GebaeudeExportErgebnis to the same handler. TitelAnzeigen is false because
          // the overlay already shows TitelExport.
          __builder2.OpenComponent<Bausteine.Ueberlagerung>(458);
          __builder2.AddComponentParameter(459, "Offen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_exportGaben is not null));
          __builder2.AddComponentParameter(460, "Titel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TitelExport));
          __builder2.AddComponentParameter(461, "Geschlossen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => ExportFertig(null))));
          __builder2.AddAttribute(462, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
            if (_exportGaben is not null)
            {
              __builder3.OpenComponent<EPOS.UI.Dialoge.Export.GebaeudeExportDialog>(463);
              __builder3.AddMultipleAttributes(464, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, object>>>(_exportGaben));
              __builder3.AddComponentParameter(465, "TitelAnzeigen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
              __builder3.AddComponentParameter(466, "Geschlossen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<EPOS.UI.Dialoge.Export.GebaeudeExportErgebnis>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<EPOS.UI.Dialoge.Export.GebaeudeExportErgebnis>(this, ExportFertig)));
              __builder3.CloseComponent();
            }
          }
          ));
          __builder2.CloseComponent();
          __builder2.AddMarkupContent(467, "\r\n\r\n    ");
          // Import overlay. The title is empty, the header is hidden and the frame offers no
          // close, so the only way out is the child's Geschlossen, which leads to
          // ImportGeruestFertig. It reuses the catalog editor component.
          __builder2.OpenComponent<Bausteine.Ueberlagerung>(468);
          __builder2.AddComponentParameter(469, "Offen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_importGaben is not null));
          __builder2.AddComponentParameter(470, "Titel", "");
          __builder2.AddComponentParameter(471, "Schliessbar", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
          __builder2.AddComponentParameter(472, "Zusatzklasse", "epos-ueberlagerung--breit");
          __builder2.AddComponentParameter(473, "KopfAusblenden", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
          __builder2.AddAttribute(474, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
            if (_importGaben is not null)
            {
              __builder3.OpenComponent<GebaeudeKatalogDialog>(475);
              // The open state depends on _importGaben, but the parameters come from
              // ImportGeruestGaben. The close handler and the captured reference are specific to
              // the import path.
              __builder3.AddMultipleAttributes(476, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, object>>>(ImportGeruestGaben));
              __builder3.AddComponentParameter(477, "BaustoffzuordnungenGaben", BaustoffzuordnungenWirt);
              __builder3.AddComponentParameter(478, "KatalogsatzGeschrieben", (Action<string>)(n => _gespeicherterSatz = n));
              __builder3.AddComponentParameter(479, "Geschlossen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<bool>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, ImportGeruestFertig)));
              // Keeps the import editor in _importGeruest while the overlay is open. Once the
              // overlay closes, no new instance is captured until it opens again.
              __builder3.AddComponentReferenceCapture(480, (__value) => {
                                  _importGeruest = (GebaeudeKatalogDialog)__value;
              }
              );
              __builder3.CloseComponent();
            }
          }
          ));
          __builder2.CloseComponent();
          __builder2.AddMarkupContent(481, "\r\n\r\n    ");
          // The area overlay's title is the change button's text with trailing ellipsis characters
          // trimmed, so "Ändern…" becomes "Ändern". The child gets an empty title so the text is
          // not shown twice. Closing the frame calls WohnflaecheFertig(null).
          __builder2.OpenComponent<Bausteine.Ueberlagerung>(482);
          __builder2.AddComponentParameter(483, "Offen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_wohnflaecheGaben is not null));
          __builder2.AddComponentParameter(484, "Titel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(BtnAendernText.TrimEnd('…')));
          __builder2.AddComponentParameter(485, "Geschlossen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => WohnflaecheFertig(null))));
          __builder2.AddAttribute(486, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
            if (_wohnflaecheGaben is not null)
            {
              __builder3.OpenComponent<GebaeudeWohnflaecheDialog>(487);
              __builder3.AddMultipleAttributes(488, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, object>>>(_wohnflaecheGaben));
              __builder3.AddComponentParameter(489, "TitelText", "");
              __builder3.AddComponentParameter(490, "Geschlossen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<GebaeudeWohnflaecheErgebnis>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<GebaeudeWohnflaecheErgebnis>(this, WohnflaecheFertig)));
              __builder3.CloseComponent();
            }
          }
          ));
          __builder2.CloseComponent();
          __builder2.AddMarkupContent(491, "\r\n\r\n    ");
          // The building-type overlay is driven only by _gebaeudetypOffen. Closing the frame and
          // the child's close both clear the flag, and the child's bool result is discarded.
          __builder2.OpenComponent<Bausteine.Ueberlagerung>(492);
          __builder2.AddComponentParameter(493, "Offen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_gebaeudetypOffen));
          __builder2.AddComponentParameter(494, "Titel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(BtnGebTypText));
          __builder2.AddComponentParameter(495, "Geschlossen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () =>
          {
            _gebaeudetypOffen = false;
          }
          )));
          __builder2.AddAttribute(496, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
            if (_gebaeudetypOffen && GebaeudetypGaben is not null)
            {
              __builder3.OpenComponent<GebaeudetypDialog>(497);
              // GebaeudetypGaben is invoked on each render, so the dialog always receives
              // parameters built at that moment rather than a stored set.
              __builder3.AddMultipleAttributes(498, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, object>>>(GebaeudetypGaben()));
              __builder3.AddComponentParameter(499, "TitelText", "");
              __builder3.AddComponentParameter(500, "Geschlossen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<bool>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, (bool _) =>
              {
                _gebaeudetypOffen = false;
              }
              )));
              __builder3.CloseComponent();
            }
          }
          ));
          __builder2.CloseComponent();
          __builder2.AddMarkupContent(501, "\r\n\r\n    ");
          // Model-check overlay. It opens while _modellpruefung is set, but the sheet renders only
          // when _modellpruefungZeile is set as well. Closing the frame calls
          // ModellpruefungFertig.
          __builder2.OpenComponent<Bausteine.Ueberlagerung>(502);
          __builder2.AddComponentParameter(503, "Offen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_modellpruefung is not null));
          __builder2.AddComponentParameter(504, "Titel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Resource.MPB_TITEL));
          __builder2.AddComponentParameter(505, "Geschlossen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, ModellpruefungFertig)));
          __builder2.AddAttribute(506, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
            if (_modellpruefung is not null && _modellpruefungZeile is not null)
            {
              __builder3.OpenComponent<Modellpruefungsblatt>(507);
              __builder3.AddComponentParameter(508, "Weg", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<ModellpruefungWeg>(_modellpruefung));
              // The sheet reports jumps, edits, changes and the climate-region request back
              // through handlers of this class. StartGruppe may be null, and AnsichtSperre is
              // worked out again on every render.
              __builder3.AddComponentParameter(509, "AnsichtSperre", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(ModellpruefungAnsichtSperre()));
              __builder3.AddComponentParameter(510, "Simulation", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, ModellpruefungSimulation)));
              __builder3.AddComponentParameter(511, "Ansicht", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<WindowsFormsApplication1.Pruefsprungziel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<WindowsFormsApplication1.Pruefsprungziel>(this, ModellpruefungAnsicht)));
              __builder3.AddComponentParameter(512, "AnsichtGruppe", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<WindowsFormsApplication1.Pruefgruppe>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<WindowsFormsApplication1.Pruefgruppe>(this, ModellpruefungAnsichtGruppe)));
              __builder3.AddComponentParameter(513, "FlaecheZeigen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<EPOS.UI.Dialoge.Bedarf.FehlbtAnsichtSprung>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<EPOS.UI.Dialoge.Bedarf.FehlbtAnsichtSprung>(this, ModellpruefungFlaecheZeigen)));
              __builder3.AddComponentParameter(514, "Bearbeiten", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<WindowsFormsApplication1.Pruefgruppe>>(EventCallback.Factory.Create<Pruefgruppe>(this, ModellpruefungBearbeitenWirt)));
              __builder3.AddComponentParameter(515, "Geaendert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, ModellpruefungGeaendert)));
              __builder3.AddComponentParameter(516, "Klimaregion", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, KlimaregionWirt)));
              __builder3.AddComponentParameter(517, "StartGruppe", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<WindowsFormsApplication1.Pruefgruppe>>(_modellpruefungStartGruppe));
              // Keeps the sheet in _modellpruefungsblatt while it is shown, for code elsewhere in
              // the class to call into.
              __builder3.AddComponentReferenceCapture(518, (__value) => {
                                                  _modellpruefungsblatt = (Modellpruefungsblatt)__value;
              }
              );
              __builder3.CloseComponent();
            }
          }
          ));
          __builder2.CloseComponent();
          __builder2.AddMarkupContent(519, "\r\n\r\n    ");
          // Quick-assignment overlay. Closing the frame and the child's close both set
          // _schnellzuordnung to null, which closes it. Changes are reported through
          // SchnellzuordnungGeaendert.
          __builder2.OpenComponent<Bausteine.Ueberlagerung>(520);
          __builder2.AddComponentParameter(521, "Offen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_schnellzuordnung is not null));
          __builder2.AddComponentParameter(522, "Titel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Resource.SZA_TITEL));
          __builder2.AddComponentParameter(523, "Geschlossen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => _schnellzuordnung = null)));
          __builder2.AddAttribute(524, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
            if (_schnellzuordnung is not null)
            {
              __builder3.OpenComponent<Bausteine.AufbauSchnellzuordnung>(525);
              __builder3.AddComponentParameter(526, "Weg", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<AufbauSchnellzuordnungWeg>(_schnellzuordnung));
              __builder3.AddComponentParameter(527, "Geschlossen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => _schnellzuordnung = null)));
              __builder3.AddComponentParameter(528, "Geaendert", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, SchnellzuordnungGeaendert)));
              __builder3.CloseComponent();
            }
          }
          ));
          __builder2.CloseComponent();
          __builder2.AddMarkupContent(529, "\r\n\r\n    ");
          // Climate-region overlay. It shows an explanation line, a searchable pick over
          // _klimaregion.Eintraege, and an optional origin line. It also shows an alert paragraph
          // when _klimaMeldung is not empty.
          __builder2.OpenComponent<Bausteine.Ueberlagerung>(530);
          __builder2.AddComponentParameter(531, "Offen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_klimaregion is not null));
          __builder2.AddComponentParameter(532, "Titel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Resource.MPB_KLIMA_TITEL));
          __builder2.AddComponentParameter(533, "Geschlossen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, KlimaregionFertig)));
          __builder2.AddAttribute(534, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
            if (_klimaregion is not null)
            {
              __builder3.OpenElement(535, "div");
              __builder3.AddAttribute(536, "class", "epos-klimawahl");
              __builder3.OpenComponent<Bausteine.Herleitungszeile>(537);
              __builder3.AddComponentParameter(538, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Resource.MPB_KLIMA_TEXT));
              __builder3.CloseComponent();
              __builder3.AddMarkupContent(539, "\r\n                    ");
              __builder3.OpenComponent<Standards.Suchauswahl>(540);
              __builder3.AddComponentParameter(541, "Bezeichnung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Resource.MPB_KLIMA_LABEL));
              __builder3.AddComponentParameter(542, "Kurzname", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Resource.MPB_KLIMA_LABEL));
              __builder3.AddComponentParameter(543, "Eintraege", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyList<System.ValueTuple<int, string>>>(_klimaregion.Eintraege));
              __builder3.AddComponentParameter(544, "Auswahl", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Nullable<int>>(_klimaWahl));
              // The pick is bound to _klimaWahl as a nullable int, and changes come back through
              // KlimaregionGewaehlt.
              __builder3.AddComponentParameter(545, "AuswahlChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Nullable<int>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<int>>(this, KlimaregionGewaehlt)));
              __builder3.CloseComponent();
              if (KlimaHerkunftZeile.Length > 0)
              {
                __builder3.OpenElement(546, "div");
                __builder3.AddAttribute(547, "class", "epos-klimawahl-herkunft");
                __builder3.OpenComponent<Bausteine.Herleitungszeile>(548);
                __builder3.AddComponentParameter(549, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(KlimaHerkunftZeile));
                __builder3.CloseComponent();
                __builder3.CloseElement();
              }
              if (_klimaMeldung.Length > 0)
              {
                __builder3.OpenElement(550, "p");
                __builder3.AddAttribute(551, "class", "epos-kond-feldmeldung epos-klimawahl-meldung");
                __builder3.AddAttribute(552, "role", "alert");
                __builder3.AddContent(553, _klimaMeldung);
                __builder3.CloseElement();
              }
              __builder3.OpenElement(554, "div");
              __builder3.AddAttribute(555, "class", "epos-leiste");
              __builder3.OpenElement(556, "button");
              __builder3.AddAttribute(557, "type", "button");
              __builder3.AddAttribute(558, "class", "epos-knopf epos-knopf--primaer epos-klimawahl-uebernehmen");
              // OK stays disabled until _klimaWahl holds a value. With nothing picked,
              // KlimaregionUebernehmen cannot be reached from here.
              __builder3.AddAttribute(559, "disabled", !_klimaWahl.HasValue);
              __builder3.AddAttribute(560, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, KlimaregionUebernehmen));
              __builder3.AddContent(561, Resource.ALLG_BTN_OK);
              __builder3.CloseElement();
              __builder3.AddMarkupContent(562, "\r\n                        ");
              __builder3.OpenElement(563, "button");
              __builder3.AddAttribute(564, "type", "button");
              __builder3.AddAttribute(565, "class", "epos-knopf epos-klimawahl-abbrechen");
              // Cancel and the overlay frame's close both call KlimaregionFertig, so the two ways
              // out behave the same.
              __builder3.AddAttribute(566, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, KlimaregionFertig));
              __builder3.AddContent(567, Resource.ALLG_BTN_ABBRECHEN);
              __builder3.CloseElement();
              __builder3.CloseElement();
              __builder3.CloseElement();
            }
          }
          ));
          __builder2.CloseComponent();
          if (_editorOben)
          {
            __builder2.AddContent(568, Projekteditor);
          }
          // Simulation list overlay, open while _simulationsliste is non-null. Picking an entry
          // calls SimulationslisteOeffnen, and closing calls SimulationslisteFertig.
          __builder2.OpenComponent<Bausteine.Ueberlagerung>(569);
          __builder2.AddComponentParameter(570, "Offen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_simulationsliste is not null));
          __builder2.AddComponentParameter(571, "Titel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Resource.GEBSIM_TITEL));
          __builder2.AddComponentParameter(572, "Geschlossen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, SimulationslisteFertig)));
          __builder2.AddAttribute(573, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
            if (_simulationsliste is not null)
            {
              __builder3.OpenComponent<GebaeudeSimulationsliste>(574);
              __builder3.AddComponentParameter(575, "Eintraege", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyList<GebaeudeSimulationseintrag>>(_simulationsliste));
              __builder3.AddComponentParameter(576, "Oeffnen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<GebaeudeSimulationseintrag>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<GebaeudeSimulationseintrag>(this, SimulationslisteOeffnen)));
              __builder3.CloseComponent();
            }
          }
          ));
          __builder2.CloseComponent();
          __builder2.AddMarkupContent(577, "\r\n\r\n    ");
          // The demand sheet opens while _bedarfGaben is set, which is exactly when the main view
          // above is left out. WirtTitel passes the dialog's own title for the sheet change. The
          // back action and the child's close both lead to BedarfFertig, and the child's bool is
          // ignored.
          __builder2.OpenComponent<Bausteine.Blattwechsel>(578);
          __builder2.AddComponentParameter(579, "Offen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_bedarfGaben is not null));
          __builder2.AddComponentParameter(580, "WirtTitel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TitelText));
          __builder2.AddComponentParameter(581, "Titel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(BedarfBlattTitel));
          __builder2.AddComponentParameter(582, "HilfeSchluessel", "Form_Gebaeude.btn_Help");
          __builder2.AddComponentParameter(583, "ZusatzKlasse", "epos-blatt--breit gebb-simblatt");
          __builder2.AddComponentParameter(584, "Zurueck", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, BedarfFertig)));
          __builder2.AddAttribute(585, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
            if (_bedarfGaben is not null)
            {
              __builder3.OpenComponent<GebaeudeBedarfDialog>(586);
              __builder3.AddMultipleAttributes(587, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, object>>>(_bedarfGaben));
              __builder3.AddComponentParameter(588, "TitelText", "");
              __builder3.AddComponentParameter(589, "Geschlossen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<bool>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, (bool _) => BedarfFertig())));
              // Keying the child on _bedarfFassung makes Blazor discard and recreate the demand
              // dialog whenever that value changes, instead of updating the existing instance. The
              // sheet therefore starts with fresh internal state for each new version.
              __builder3.SetKey(_bedarfFassung);
              __builder3.CloseComponent();
            }
          }
          ));
          __builder2.CloseComponent();
          __builder2.AddMarkupContent(590, "\r\n\r\n    ");
          // Reread overlay, open while _neulesenOpen is true; NeuLesenSchliessen handles closing.
          // Unlike the other overlays, its wrapper div renders even while the overlay is closed.
          __builder2.OpenComponent<Bausteine.Ueberlagerung>(591);
          __builder2.AddComponentParameter(592, "Offen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_neulesenOffen));
          __builder2.AddComponentParameter(593, "Titel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(TitelNeuLesen));
          __builder2.AddComponentParameter(594, "Zusatzklasse", "epos-ueberlagerung--breit");
          __builder2.AddComponentParameter(595, "Geschlossen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, NeuLesenSchliessen)));
          __builder2.AddAttribute(596, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
            __builder3.OpenElement(597, "div");
            __builder3.AddAttribute(598, "class", "epos-gebaeude-neulesen-ansicht");
            // The source line appears whenever _neulesenQuelle is set, both while the reread runs
            // and after it.
            if (_neulesenQuelle is not null)
            {
              __builder3.OpenElement(599, "p");
              __builder3.AddAttribute(600, "class", "epos-leisezeile epos-gebaeude-neulesen-quelle");
              __builder3.AddContent(601, _neulesenQuelle.Quellzeile);
              __builder3.CloseElement();
            }
            // While a reread runs, only a status line shows. The result view reads _neulesenStand
            // once the run is over. A null stand after the run shows nothing beyond the source
            // line.
            if (_neulesenLaeuft)
            {
              __builder3.OpenElement(602, "p");
              __builder3.AddAttribute(603, "class", "epos-leisezeile epos-gebaeude-neulesen-laeuft");
              __builder3.AddAttribute(604, "role", "status");
              __builder3.AddContent(605, TextNeuLesenLaeuft);
              __builder3.CloseElement();
            }
            else
            {
              if (_neulesenStand is { } stand)
              {
                __builder3.OpenElement(606, "p");
                // The hint level picks both the class and the role. Level Hinweis gives
                // "epos-leisezeile epos-gebaeude-neulesen-hinweis" with role status. Any other
                // level gives "epos-kond-feldmeldung epos-gebaeude-neulesen-hinweis" with role
                // alert, so screen readers announce it at once.
                __builder3.AddAttribute(607, "class", string.Concat(stand.Zustand == Bausteine.WarnStufe.Hinweis ? "epos-leisezeile" : "epos-kond-feldmeldung", " epos-gebaeude-neulesen-hinweis"));
                __builder3.AddAttribute(608, "role", stand.Zustand == Bausteine.WarnStufe.Hinweis ? "status" : "alert");
                __builder3.AddContent(609, stand.Hinweis);
                __builder3.CloseElement();
                // The floor-plan offer shows only while the stand has a GrundrissNachtragen entry
                // and no floor-plan hint exists yet. Once _neulesenGrundrissHinweis is set, the
                // offer gives way to that hint.
                if (stand.GrundrissNachtragen is not null && _neulesenGrundrissHinweis is null)
                {
                  __builder3.OpenElement(610, "p");
                  __builder3.AddAttribute(611, "class", "epos-leisezeile epos-gebaeude-neulesen-grundriss-angebot");
                  // GrundrissRaeume is inserted into TextGrundrissAngebot with the current
                  // culture, so number formatting follows the user's settings.
                  __builder3.AddContent(612, string.Format(
                        System.Globalization.CultureInfo.CurrentCulture, TextGrundrissAngebot, stand.GrundrissRaeume));
                  __builder3.CloseElement();
                  __builder3.AddMarkupContent(613, "\r\n                        ");
                  __builder3.OpenElement(614, "div");
                  __builder3.AddAttribute(615, "class", "epos-leiste");
                  __builder3.OpenElement(616, "button");
                  __builder3.AddAttribute(617, "type", "button");
                  __builder3.AddAttribute(618, "class", "epos-knopf epos-gebaeude-neulesen-grundriss");
                  // The add-floor-plan button is disabled while _neulesenGrundrissLaeuft is true,
                  // so BeiGrundrissNachtragen cannot start a second run in parallel.
                  __builder3.AddAttribute(619, "disabled", _neulesenGrundrissLaeuft);
                  __builder3.AddAttribute(620, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiGrundrissNachtragen));
                  __builder3.AddContent(621, BtnGrundrissText);
                  __builder3.CloseElement();
                  __builder3.CloseElement();
                }
                if (_neulesenGrundrissHinweis is not null)
                {
                  __builder3.OpenElement(622, "p");
                  __builder3.AddAttribute(623, "class", "epos-leisezeile epos-gebaeude-neulesen-grundriss-hinweis");
                  __builder3.AddAttribute(624, "role", "status");
                  __builder3.AddContent(625, _neulesenGrundrissHinweis);
                  __builder3.CloseElement();
                }
                // The building view appears only when the stand carries view data, preceded by the
                // zone hint when that hint is not empty. The view's checks, assignments, area
                // searches and jumps all report back through host handlers of this class.
                if (stand.Ansicht is not null)
                {
                  if (stand.Zonenhinweis.Length > 0)
                  {
                    __builder3.OpenElement(626, "p");
                    __builder3.AddAttribute(627, "class", "epos-leisezeile epos-gebaeude-neulesen-zonen");
                    __builder3.AddContent(628, stand.Zonenhinweis);
                    __builder3.CloseElement();
                  }
                  __builder3.OpenComponent<Bausteine.GebaeudeAnsicht>(629);
                  __builder3.AddComponentParameter(630, "Daten", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Dialoge.Bedarf.GebaeudeAnsichtDaten>(stand.Ansicht));
                  __builder3.AddComponentParameter(631, "Geschoss", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_neulesenGeschoss));
                  // The storey shown is bound both ways. The view reads _neulesenGeschoss, and its
                  // change callback writes the new storey back into that field.
                  __builder3.AddComponentParameter(632, "GeschossChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, (string g) => _neulesenGeschoss = g)));
                  __builder3.AddComponentParameter(633, "Texte", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Bausteine.GebaeudeAnsichtTexte>(_ansichtTexte));
                  __builder3.AddComponentParameter(634, "FarbmodusVorgabe", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_neulesenFarbmodus));
                  __builder3.AddComponentParameter(635, "Pruefung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<GebaeudeAnsichtPruefung>(_neulesenPruefung));
                  __builder3.AddComponentParameter(636, "FlaechenSprung", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Dialoge.Bedarf.FehlbtAnsichtSprung>(_neulesenFlaeche));
                  __builder3.AddComponentParameter(637, "PruefungUebernehmen", EventCallback.Factory.Create<ModellpruefungAuswahl>(this, AnsichtUebernehmenWirt));
                  __builder3.AddComponentParameter(638, "PruefungVerwerfen", EventCallback.Factory.Create<ModellpruefungAuswahl>(this, AnsichtVerwerfenWirt));
                  __builder3.AddComponentParameter(639, "AufbauZuordnen", EventCallback.Factory.Create<Aufbauzuordnungsauftrag>(this, AnsichtAufbauWirt));
                  __builder3.AddComponentParameter(640, "BauteileditorGeaendert", EventCallback.Factory.Create(this, AnsichtEditorWirt));
                  __builder3.AddComponentParameter(641, "FlaecheSuchen", AnsichtFlaecheSuchenWirt);
                  __builder3.AddComponentParameter(642, "FlaecheAusfuehren", EventCallback.Factory.Create<FlaechensteckbriefAuftrag>(this, AnsichtFlaecheWirt));
                  __builder3.AddComponentParameter(6421, "ZumBauteil", NeulesenZumBauteil);
                  __builder3.AddComponentParameter(6422, "ZurBaustoffzuordnung", NeulesenZurBaustoffzuordnung);
                  __builder3.CloseComponent();
                  // The method NeulesenBaustoffeZeichnen is rendered as a fragment directly after
                  // the building view, inside the same condition. It therefore appears only
                  // together with the view.
                  __builder3.AddContent(6423, (Microsoft.AspNetCore.Components.RenderFragment)NeulesenBaustoffeZeichnen);
                }
                // Offering another file calls BeiNeuLesen, not BeiNeuLesenAmSatz, which the record
                // area's reread button uses.
                if (stand.AndereDateiAnbieten)
                {
                  __builder3.OpenElement(643, "div");
                  __builder3.AddAttribute(644, "class", "epos-leiste");
                  __builder3.OpenElement(645, "button");
                  __builder3.AddAttribute(646, "type", "button");
                  __builder3.AddAttribute(647, "class", "epos-knopf epos-gebaeude-neulesen-andere");
                  __builder3.AddAttribute(648, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, BeiNeuLesen));
                  __builder3.AddContent(649, BtnAndereDateiText);
                  __builder3.CloseElement();
                  __builder3.CloseElement();
                }
              }
            }
            __builder3.CloseElement();
          }
          ));
          __builder2.CloseComponent();
          __builder2.AddMarkupContent(650, "\r\n\r\n    ");
          // Way-back overlay. The title comes from Rueckwegregel.Titel applied to the proposals,
          // or is empty while none exist. MarkeKatalogsatz is added to the header. Closing the
          // frame calls RueckwegFertig(null), while the question component reports a string to the
          // same handler.
          __builder2.OpenComponent<Bausteine.Ueberlagerung>(651);
          __builder2.AddComponentParameter(652, "Offen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_rueckweg is not null));
          __builder2.AddComponentParameter(653, "Titel", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_rueckweg is null ? "" : Rueckwegregel.Titel(_rueckweg)));
          __builder2.AddComponentParameter(654, "Kopfzusatz", MarkeKatalogsatz);
          __builder2.AddComponentParameter(655, "Geschlossen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => RueckwegFertig(null))));
          __builder2.AddAttribute(656, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
            // The question needs both the proposals and the possible ways. With only one of them
            // set, the overlay opens without content. The cost hint is switched off.
            if (_rueckweg is not null && _rueckwegWege is not null)
            {
              __builder3.OpenComponent<EPOS.UI.Dialoge.Erzeuger.Rueckwegfrage>(657);
              __builder3.AddComponentParameter(658, "Zeilen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyList<EPOS.UI.Dialoge.Erzeuger.Rueckwegvorschlag>>(_rueckweg));
              __builder3.AddComponentParameter(659, "Wege", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Dialoge.Erzeuger.Rueckwegwege>(_rueckwegWege));
              __builder3.AddComponentParameter(660, "BleibtText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Resource.GEB_RUECKWEG_BLEIBT));
              __builder3.AddComponentParameter(661, "KostenHinweis", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(false));
              __builder3.AddComponentParameter(662, "Geschlossen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, RueckwegFertig)));
              __builder3.AddAttribute(663, "Zusatz", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                // Extra notes under the question come from _rueckwegVorschau. The deviation note
                // needs an origin id and a non-empty origin name, and the child-row note needs at
                // least one child row. With neither condition met, the extra area stays empty.
                if (_rueckwegVorschau is { } vorschau)
                {
                  if (vorschau.IdUrsprung.HasValue && !string.IsNullOrEmpty(vorschau.NameUrsprung))
                  {
                    __builder4.OpenElement(664, "p");
                    __builder4.AddAttribute(665, "class", "epos-rueckweg-hinweis epos-gebaeude-rueckweg-abweichungen");
                    __builder4.AddAttribute(666, "role", "note");
                    __builder4.AddContent(667, AbweichungText(vorschau));
                    __builder4.CloseElement();
                  }
                  if (vorschau.Kindzeilen.Count > 0)
                  {
                    __builder4.OpenElement(668, "p");
                    __builder4.AddAttribute(669, "class", "epos-rueckweg-hinweis epos-gebaeude-rueckweg-kindzeilen");
                    __builder4.AddAttribute(670, "role", "note");
                    __builder4.AddContent(671, KindzeilenText(vorschau));
                    __builder4.CloseElement();
                  }
                }
              }
              ));
              __builder3.CloseComponent();
            }
          }
          ));
          __builder2.CloseComponent();
          __builder2.AddMarkupContent(672, "\r\n\r\n    ");
          // Confirmation for removing rows from the project. It opens from the _ausProjektFrage
          // flag, defaults to No, and delivers a nullable bool answer to AusProjektBeantwortet.
          __builder2.OpenComponent<Bausteine.Rueckfrage>(673);
          __builder2.AddComponentParameter(674, "Offen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_ausProjektFrage));
          __builder2.AddComponentParameter(675, "TitelText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(BtnEntfernenText));
          __builder2.AddComponentParameter(676, "Frage", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(AusProjektFrage));
          __builder2.AddComponentParameter(677, "VorgabeNein", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
          __builder2.AddComponentParameter(678, "Beantwortet", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<bool?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool?>(this, AusProjektBeantwortet)));
          __builder2.AddComponentParameter(679, "JaText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(JaText));
          __builder2.AddComponentParameter(680, "NeinText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(NeinText));
          __builder2.CloseComponent();
          __builder2.AddMarkupContent(681, "\r\n\r\n    ");
          // Confirmation for changing the orientation. It is open while _ausrichtungFrage holds a
          // question text, and the empty fallback only satisfies the string parameter while
          // closed. It defaults to No.
          __builder2.OpenComponent<Bausteine.Rueckfrage>(682);
          __builder2.AddComponentParameter(683, "Offen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_ausrichtungFrage is not null));
          __builder2.AddComponentParameter(684, "TitelText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(BtnAusrichtungText));
          __builder2.AddComponentParameter(685, "Frage", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_ausrichtungFrage ?? ""));
          __builder2.AddComponentParameter(686, "VorgabeNein", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(true));
          __builder2.AddComponentParameter(687, "Beantwortet", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<bool?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool?>(this, AusrichtungBeantwortet)));
          __builder2.AddComponentParameter(688, "JaText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(JaText));
          __builder2.AddComponentParameter(689, "NeinText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(NeinText));
          __builder2.CloseComponent();
          __builder2.AddMarkupContent(690, "\r\n\r\n    ");
          // Confirmation for deleting catalog records, opened by _loeschfrage. Unlike the two
          // prompts above it does not set VorgabeNein. The answer goes to LoeschenBeantwortet.
          __builder2.OpenComponent<Bausteine.Rueckfrage>(691);
          __builder2.AddComponentParameter(692, "Offen", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_loeschfrage));
          __builder2.AddComponentParameter(693, "TitelText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(BtnDbLoeschenText));
          __builder2.AddComponentParameter(694, "Frage", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Loeschfrage));
          __builder2.AddComponentParameter(695, "Beantwortet", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<bool?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool?>(this, LoeschenBeantwortet)));
          __builder2.AddComponentParameter(696, "JaText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(JaText));
          __builder2.AddComponentParameter(697, "NeinText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(NeinText));
          __builder2.CloseComponent();
          // Closes the root element. Every overlay and prompt above is a child of it, so they
          // receive the root's keydown handling and the cascading value as well.
          __builder2.CloseElement();
        }
        ));
        __builder.CloseComponent();
    }
}
