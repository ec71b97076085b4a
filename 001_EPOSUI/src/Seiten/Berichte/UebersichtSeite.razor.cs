/*
 * Blazor page component for the reports overview. The user picks a master project and a variant,
 * manages variants, runs a simulation and compares either components or key figures against the
 * master project. The page loads no data itself. Laden supplies an UebersichtStand snapshot, and
 * each user action first reports to its delegate parameter and then calls Auffrischen, which
 * reloads that snapshot and resets the status line. BuildRenderTree reads only the snapshot and
 * the page's private flags, so dialogs open and close by setting those flags. Deleting runs as a
 * chain: selection dialog, then confirmation, then an optional question about same-named variants.
 * OnInitialized registers a view of the page through KiMaskenanmeldung, and Dispose removes that
 * registration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Berichte;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Seiten.Berichte
{
    /// <summary>
    /// Die Übersichtsseite der Berichte: die Projektwahl aus Stammprojekt und Variante, die Verwaltung
    /// der Varianten (Anlegen, Umbenennen, Löschen mit Rückfragen), der Simulationslauf mit
    /// Fortschrittsmeldung sowie der Komponenten- bzw. Kennzahlenvergleich zum Stammprojekt.
    /// Die Knöpfe werden nicht abgeschaltet; ein Sperrgrund steht im Titel und in der Statuszeile.
    /// </summary>
    public class UebersichtSeite : ComponentBase, IDisposable
    {
        /// <summary>Das Hinweiszeichen einer auffälligen Simulation.</summary>
        private const string WarnZeichen = "⚠";

        /// <summary>Ob der Erstfokus noch aussteht.</summary>
        private bool _ersterAufbau = true;

        /// <summary>Bezug auf die Seitenwurzel; sie erhält nach dem ersten Rendern den Fokus.</summary>
        private ElementReference _wurzel;

        /// <summary>Ob das Dialogfenster das Anlegen zeigt.</summary>
        private bool _anlegenOffen;

        /// <summary>Ob das Dialogfenster das Umbenennen zeigt.</summary>
        private bool _umbenennenOffen;

        /// <summary>Ob das Dialogfenster das Löschen zeigt.</summary>
        private bool _loeschenOffen;

        /// <summary>Die Projekt-Id der zu löschenden Variante; die Rückfragen und das Löschen lesen sie.</summary>
        private int _loeschId;

        /// <summary>Ob ein Simulationslauf läuft.</summary>
        private bool _laeuft;

        /// <summary>Ob das Ja/Nein-Fenster die allgemeine Löschfrage zeigt.</summary>
        private bool _loeschfrageOffen;

        /// <summary>Ob das Ja/Nein-Fenster nachfragt, ob alle Varianten gleichen Namens gelöscht werden sollen.</summary>
        private bool _mehrdeutigOffen;

        /// <summary>Wie viele Varianten gleichen Namens die mehrdeutige Rückfrage nennt.</summary>
        private int _anzahlGleicher;

        /// <summary>Die Parameter des offenen Übernahme-Dialogs; <c>null</c> bei geschlossenem Dialog.</summary>
        private IReadOnlyDictionary<string, object>? _gaben;

        /// <summary>Die Vergleichszeile des offenen Übernahme-Dialogs.</summary>
        private VergleichZeile? _uebernahmezeile;

        /// <summary>Ob der Kennzahlenvergleich eine Aktionsspalte zeigt (mindestens eine Zeile mit Aktion).</summary>
        private bool _mitAktionsspalte;

        /// <summary>Der eigene Zustand „nur Unterschiede“: nur Gewerke mit Unterschieden zum Stammprojekt.</summary>
        private bool _nurUnterschiede;

        /// <summary>Die KI-Maskenanmeldung.</summary>
        private EPOS.UI.Dienste.KiMaskenanmeldung? _kiMaske;

        /// <summary>Die KI-Sicht.</summary>
        private UebersichtSeiteKiSicht? _kiSicht;

        /// <summary>Der geladene Stand der Übersicht.</summary>
        private UebersichtStand _stand = new UebersichtStand();

        /// <summary>Die Statuszeile.</summary>
        private string _status = "";

        /// <summary>Die Meldung des offenen Dialogfensters.</summary>
        private string _dialogMeldung = "";

        /// <summary>Die Kopfmeldung des letzten Laufs als Warnbanner.</summary>
        private string _meldung = "";

        /// <summary>Die Hinweise des letzten Laufs zum Warnbanner.</summary>
        private IReadOnlyList<string> _hinweise = Array.Empty<string>();

        /// <summary>Der Text der allgemeinen Löschfrage.</summary>
        private string _loeschfrage = "";

        /// <summary>Baut die Seite auf.</summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Root element of the page. Its tabindex of -1 lets script focus the div without
            // adding it to the tab order, which OnAfterRenderAsync needs for the first focus. The
            // sequence numbers passed to the builder are fixed per source position so the renderer
            // can diff frames, so keep them constant and unique when editing.
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "epos-seite");
            __builder.AddAttribute(2, "tabindex", "-1");
            // The captured reference is only usable after the element exists in the browser, which
            // is why focusing happens in OnAfterRenderAsync and not here.
            __builder.AddElementReferenceCapture(3, __value => _wurzel = __value);

            // The banner appears only while _meldung has text. Simulieren empties it at the start
            // of each run and fills it from the run result.
            if (!string.IsNullOrEmpty(_meldung))
            {
                __builder.OpenComponent<EPOS.UI.Bausteine.Warnbanner>(4);
                // The banner level is fixed at Hinweis, whatever the run result contained.
                __builder.AddComponentParameter(5, "Stufe", (object)(EPOS.UI.Bausteine.WarnStufe.Hinweis));
                __builder.AddComponentParameter(6, "Text", (object)(_meldung));
                __builder.AddComponentParameter(7, "Hinweise", (object)(_hinweise));
                __builder.CloseComponent();
            }

            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", "epos-uebersicht-kopf");
            __builder.OpenElement(10, "div");
            __builder.AddAttribute(11, "class", "epos-uebersicht-projektwahl");
            __builder.AddAttribute(12, "role", "group");
            __builder.AddAttribute(13, "aria-label", LabelProjektwahl);
            __builder.OpenElement(14, "div");
            __builder.AddAttribute(15, "class", "epos-seite-zeile epos-stammzeile");
            // Master project selection. The selected value is _stand.StammId, and changes go
            // through BeiStamm, which ignores a null choice.
            __builder.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(16);
            __builder.AddComponentParameter(17, "Bezeichnung", (object)(LabelStamm));
            __builder.AddComponentParameter(18, "Eintraege", (object)(_stand.Staemme));
            __builder.AddComponentParameter(19, "Auswahl", (object?)(_stand.StammId));
            __builder.AddComponentParameter(20, "AuswahlChanged", (object)(EventCallback.Factory.Create<int?>(this, BeiStamm)));
            __builder.CloseComponent();
            __builder.AddMarkupContent(21, "\n                ");
            // The "only master projects" switch reports through BeiFilter, which notifies the
            // owner and reloads the snapshot.
            __builder.OpenComponent<EPOS.UI.Standards.Schalter>(22);
            __builder.AddComponentParameter(23, "Bezeichnung", (object)(LabelNurStaemme));
            __builder.AddComponentParameter(24, "Wert", (object)(_stand.NurStaemme));
            __builder.AddComponentParameter(25, "WertChanged", (object)(EventCallback.Factory.Create<bool>(this, BeiFilter)));
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(26, "\n            ");
            __builder.OpenElement(27, "div");
            __builder.AddAttribute(28, "class", "epos-seite-zeile epos-variantenzeile");
            // With variants present the title is null and Blazor omits the attribute. Without
            // variants the tooltip explains why the field is inactive.
            __builder.AddAttribute(29, "title", HatVarianten ? null : KeineVarianteGrund);
            __builder.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(30);
            __builder.AddComponentParameter(31, "Bezeichnung", (object)(LabelVariante));
            __builder.AddComponentParameter(32, "Kurzname", (object)(WahlKurztext));
            // The entries come from Versionen: the master entry labelled VorgabeText comes first,
            // followed by each variant.
            __builder.AddComponentParameter(33, "Eintraege", (object)(Versionen));
            // With no marked project the master entry is preselected. For example, MarkierteId 0
            // with a master row of id 10 gives Markierung null, so the selection is 10.
            __builder.AddComponentParameter(34, "Auswahl", (object?)(Markierung ?? VorgabeId));
            // This selection field is actually deactivated when the group has no variant, unlike
            // the management buttons further down.
            __builder.AddComponentParameter(35, "Aktiv", (object)(HatVarianten));
            __builder.AddComponentParameter(36, "AuswahlChanged", (object)(EventCallback.Factory.Create<int?>(this, BeiVersion)));
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(37, "\n\n        ");

            __builder.OpenElement(38, "fieldset");
            __builder.AddAttribute(39, "class", "epos-uebersicht-verwaltung");
            __builder.OpenElement(40, "legend");
            __builder.AddContent(41, LabelVerwaltung);
            __builder.CloseElement();
            __builder.AddMarkupContent(42, "\n            ");
            __builder.OpenElement(43, "div");
            __builder.AddAttribute(44, "class", "epos-uebersicht-knoepfe");
            // Each management button is rendered only when its callback parameter is set. A
            // missing callback removes the button entirely rather than locking it.
            if (VarianteAnlegen != null)
            {
                __builder.OpenElement(45, "button");
                __builder.AddAttribute(46, "type", "button");
                __builder.AddAttribute(47, "class", "epos-knopf");
                // The button is never disabled. A lock reason goes into the title and
                // aria-disabled, and the click still reaches AnlegenOeffnen, which checks again
                // through Gesperrt and writes the reason into the status line.
                __builder.AddAttribute(48, "title", AnlegenSperrgrund);
                __builder.AddAttribute(49, "aria-disabled", AnlegenSperrgrund == null ? null : "true");
                // Creating a variant is locked by AnlegenSperrgrund, while renaming and deleting
                // share VariantenSperrgrund, so creating stays possible in a group that has no
                // variant yet.
                __builder.AddAttribute(50, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AnlegenOeffnen));
                __builder.AddContent(51, AnlegenText);
                __builder.CloseElement();
            }
            // The rename button uses the same lock handling as the create button but depends on
            // whether variants exist.
            if (VarianteUmbenennen != null)
            {
                __builder.OpenElement(52, "button");
                __builder.AddAttribute(53, "type", "button");
                __builder.AddAttribute(54, "class", "epos-knopf");
                __builder.AddAttribute(55, "title", VariantenSperrgrund);
                __builder.AddAttribute(56, "aria-disabled", VariantenSperrgrund == null ? null : "true");
                __builder.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, UmbenennenOeffnen));
                __builder.AddContent(58, UmbenennenText);
                __builder.CloseElement();
            }
            // The delete button only starts the delete chain. Nothing is removed until both
            // questions have been answered in LoeschenBeantwortet and, if it opens,
            // MehrdeutigBeantwortet.
            if (VarianteLoeschen != null)
            {
                __builder.OpenElement(59, "button");
                __builder.AddAttribute(60, "type", "button");
                __builder.AddAttribute(61, "class", "epos-knopf");
                __builder.AddAttribute(62, "title", VariantenSperrgrund);
                __builder.AddAttribute(63, "aria-disabled", VariantenSperrgrund == null ? null : "true");
                __builder.AddAttribute(64, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, LoeschenOeffnen));
                __builder.AddContent(65, LoeschenText);
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(66, "\n\n        ");

            __builder.OpenElement(67, "div");
            __builder.AddAttribute(68, "class", "epos-uebersicht-lauf");
            // Unlike the management buttons, the simulate button is truly disabled.
            __builder.OpenElement(69, "button");
            __builder.AddAttribute(70, "type", "button");
            __builder.AddAttribute(71, "class", "epos-knopf epos-knopf--primaer");
            // The button is disabled when the snapshot says simulation is impossible or a run is
            // in progress. Blazor omits the boolean attribute when the value is false.
            __builder.AddAttribute(72, "disabled", !_stand.SimulierenMoeglich || _laeuft);
            __builder.AddAttribute(73, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Simulieren));
            __builder.AddContent(74, SimulierenText);
            __builder.CloseElement();
            __builder.AddMarkupContent(75, "\n            ");
            __builder.OpenElement(76, "p");
            __builder.AddAttribute(77, "class", "epos-simstand");
            // aria-live polite lets screen readers announce changes of the simulation state line.
            __builder.AddAttribute(78, "aria-live", "polite");
            // The simulation and storage lines appear only when the snapshot marks a project id
            // above zero.
            if (_stand.MarkierteId > 0)
            {
                __builder.OpenElement(79, "span");
                __builder.AddContent(80, Simulationszeile);
                __builder.CloseElement();
                // The property pattern also handles a missing marked row. The warning sign appears
                // only for rows flagged Auffaellig, and its title comes from Simulationsgrund.
                if (Markierte is { Auffaellig: true })
                {
                    __builder.OpenElement(81, "span");
                    __builder.AddAttribute(82, "class", "epos-veraltet");
                    __builder.AddAttribute(83, "title", Simulationsgrund);
                    __builder.AddContent(84, WarnZeichen);
                    __builder.CloseElement();
                }
                // The storage line is skipped when the marked row has no storage information,
                // because Speicherzeile then returns an empty string.
                if (!string.IsNullOrEmpty(Speicherzeile))
                {
                    __builder.OpenElement(85, "span");
                    __builder.AddAttribute(86, "class", "epos-simstand-speicher");
                    __builder.AddContent(87, Speicherzeile);
                    __builder.CloseElement();
                }
            }
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();

            // The row appears when VergleichGewaehlt is set and there are more than one rows, or
            // when there is at least one trade row, because && binds tighter than ||. The two
            // inner checks then decide which of the two controls appear.
            if (VergleichGewaehlt != null && _stand.Zeilen.Count > 1 || _stand.Gewerke.Count > 0)
            {
                __builder.OpenElement(88, "div");
                __builder.AddAttribute(89, "class", "epos-uebersicht-vergleichszeile");
                // The comparison picker needs both a subscriber and at least two rows. With only
                // the master project there is nothing to compare.
                if (VergleichGewaehlt != null && _stand.Zeilen.Count > 1)
                {
                    __builder.OpenComponent<EPOS.UI.Bausteine.Vergleichswahl>(90);
                    __builder.AddComponentParameter(91, "Bezeichnung", (object)(LabelVergleich));
                    __builder.AddComponentParameter(92, "Eintraege", (object)(Vergleichseintraege));
                    __builder.AddComponentParameter(93, "Gewaehlt", (object)(_stand.GewaehlteVarianten));
                    __builder.AddComponentParameter(94, "FestTipp", (object)(StammFestTipp));
                    __builder.AddComponentParameter(95, "GewaehltChanged", (object)(EventCallback.Factory.Create<IReadOnlyList<int>>(this, BeiVergleich)));
                    __builder.CloseComponent();
                }
                // The "only differences" switch appears only when there is a trade comparison to
                // filter. Its value comes from NurUnterschiede, which prefers the external reader.
                if (_stand.Gewerke.Count > 0)
                {
                    __builder.OpenElement(96, "span");
                    __builder.AddAttribute(97, "class", "epos-uebersicht-unterschiede");
                    __builder.OpenComponent<EPOS.UI.Standards.Schalter>(98);
                    __builder.AddComponentParameter(99, "Bezeichnung", (object)(LabelNurUnterschiede));
                    __builder.AddComponentParameter(100, "Wert", (object)(NurUnterschiede));
                    __builder.AddComponentParameter(101, "WertChanged", (object)(EventCallback.Factory.Create<bool>(this, BeiNurUnterschiede)));
                    __builder.CloseComponent();
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }

            __builder.OpenElement(102, "h2");
            __builder.AddAttribute(103, "class", "epos-uebersicht-abschnitt");
            __builder.AddContent(104, LabelAbschnittKomponenten);
            __builder.CloseElement();
            // The hint on how to get back appears only when the marked row is a variant, because
            // choosing the master entry returns to the component comparison.
            if (VarianteGewaehlt)
            {
                __builder.OpenElement(105, "p");
                __builder.AddAttribute(106, "class", "epos-leisezeile epos-uebersicht-rueckweg");
                __builder.AddContent(107, ZurueckHinweis);
                __builder.CloseElement();
            }
            // When either table has data, the title is shown together with a Vorlagenfeldknopf.
            // Otherwise a plain title paragraph is rendered.
            if (_stand.Vergleich.Count > 0 || _stand.Gewerke.Count > 0)
            {
                __builder.OpenElement(108, "div");
                __builder.AddAttribute(109, "class", "epos-vorlagenfeld-zeile epos-uebersicht-titelzeile");
                __builder.OpenElement(110, "p");
                // The extra table-title class is added only when no variant is selected.
                __builder.AddAttribute(111, "class", VarianteGewaehlt ? "epos-untergruppe" : "epos-untergruppe epos-uebersicht-tabellentitel");
                __builder.AddContent(112, _stand.KomponentenTitel);
                __builder.CloseElement();
                __builder.AddMarkupContent(113, "\n            ");
                // The template field key and the extra key are passed as literal text. The
                // "<gewerk>" part is a literal string, not something substituted here.
                __builder.OpenComponent<EPOS.UI.Bausteine.Vorlagenfeldknopf>(114);
                __builder.AddComponentParameter(115, "Vorlagenfeld", (object)("tabelle.komponenten.matrix"));
                __builder.AddComponentParameter(116, "Stufe", (object)(EPOS.UI.Bausteine.Vorlagenfeldstufe.Aehnlich));
                __builder.AddComponentParameter(117, "StufenHinweis", (object)(WindowsFormsApplication1.MyResource.Resource.VF_ORT_KOMPONENTEN));
                __builder.AddComponentParameter(118, "Zusatz", (object)("tabelle.komponenten.kenndaten.<gewerk>"));
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            else
            {
                __builder.OpenElement(119, "p");
                __builder.AddAttribute(120, "class", "epos-untergruppe");
                __builder.AddContent(121, _stand.KomponentenTitel);
                __builder.CloseElement();
            }

            // The trade table takes precedence. The key-figure table further down is built only
            // when there are no trade rows at all.
            if (_stand.Gewerke.Count > 0)
            {
                __builder.OpenElement(122, "div");
                __builder.AddAttribute(123, "class", "epos-komponenten-werkzeug");
                __builder.OpenElement(124, "span");
                __builder.AddAttribute(125, "class", "epos-komponenten-legende");
                __builder.AddMarkupContent(126, "<span class=\"epos-komponenten-legende-marke\" aria-hidden=\"true\"></span>");
                __builder.AddContent(127, LegendeAbweichung);
                __builder.CloseElement();
                __builder.CloseElement();
                // With the filter off, SichtbareGewerke returns all trade rows, which the outer
                // check has already found non-empty. This message therefore only appears when
                // "only differences" hides every row.
                if (SichtbareGewerke.Count == 0)
                {
                    __builder.OpenElement(128, "p");
                    __builder.AddAttribute(129, "class", "epos-komponenten-leer");
                    __builder.AddContent(130, KeineUnterschiedeText);
                    __builder.CloseElement();
                }
                else
                {
                    __builder.OpenElement(131, "div");
                    __builder.AddAttribute(132, "class", "epos-raster-huelle epos-raster-huelle--vergleich epos-komponenten-huelle");
                    __builder.OpenElement(133, "table");
                    __builder.AddAttribute(134, "class", "epos-raster epos-uebersicht-tabelle epos-komponentenvergleich");
                    __builder.OpenElement(135, "thead");
                    __builder.OpenElement(136, "tr");
                    __builder.OpenElement(137, "th");
                    __builder.AddAttribute(138, "scope", "col");
                    __builder.AddAttribute(139, "class", "epos-komponenten-gewerk");
                    __builder.AddContent(140, SpalteGewerk);
                    __builder.CloseElement();
                    // Header columns come from Versionsspalten, while the body cells come from
                    // each row's Zellen, matched by position. The markup does not check that the
                    // two counts agree.
                    foreach (VersionsSpalte spalte in _stand.Versionsspalten)
                    {
                        __builder.OpenElement(141, "th");
                        __builder.AddAttribute(142, "scope", "col");
                        __builder.AddAttribute(143, "class", "epos-komponenten-versionkopf");
                        __builder.OpenElement(144, "span");
                        __builder.AddAttribute(145, "class", "epos-komponenten-version");
                        __builder.AddContent(146, spalte.Name);
                        __builder.CloseElement();
                        // The second header line with the version's state is added only when Stand
                        // has text.
                        if (!string.IsNullOrEmpty(spalte.Stand))
                        {
                            __builder.OpenElement(147, "span");
                            __builder.AddAttribute(148, "class", "epos-komponenten-stand");
                            __builder.AddContent(149, spalte.Stand);
                            __builder.CloseElement();
                        }
                        __builder.CloseElement();
                    }
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.AddMarkupContent(150, "\n                    ");
                    __builder.OpenElement(151, "tbody");
                    // SichtbareGewerke is evaluated again here. With the filter on, it builds a
                    // new filtered list on each access.
                    foreach (GewerkVergleichZeile gewerkzeile in SichtbareGewerke)
                    {
                        __builder.OpenElement(152, "tr");
                        __builder.AddAttribute(153, "class", gewerkzeile.WeichtAb ? "epos-komponenten--abweichend" : null);
                        // Rows are keyed by trade name so the renderer keeps row identity when the
                        // filter hides or shows rows. Blazor requires distinct keys among
                        // siblings, so trade names must be unique within the list.
                        __builder.SetKey(gewerkzeile.Gewerk);
                        __builder.OpenElement(154, "th");
                        __builder.AddAttribute(155, "scope", "row");
                        __builder.AddAttribute(156, "class", "epos-komponenten-gewerk");
                        __builder.AddContent(157, gewerkzeile.Gewerk);
                        // The dot is aria-hidden for assistive technology. The following span
                        // repeats WeichtAbText as text, so the mark is also available without the
                        // visual symbol.
                        if (gewerkzeile.WeichtAb)
                        {
                            __builder.OpenElement(158, "span");
                            __builder.AddAttribute(159, "class", "epos-komponenten-gewerkmarke");
                            __builder.AddAttribute(160, "title", WeichtAbText);
                            __builder.AddAttribute(161, "aria-hidden", "true");
                            __builder.AddMarkupContent(162, "●");
                            __builder.CloseElement();
                            __builder.AddMarkupContent(163, "\n                                        ");
                            __builder.OpenElement(164, "span");
                            __builder.AddAttribute(165, "class", "epos-komponenten-sprachausgabe");
                            __builder.AddContent(166, WeichtAbText);
                            __builder.CloseElement();
                        }
                        __builder.CloseElement();
                        foreach (GewerkVergleichZelle zelle in gewerkzeile.Zellen)
                        {
                            __builder.OpenElement(167, "td");
                            __builder.AddAttribute(168, "class", ZellKlasse(zelle));
                            // An empty cell shows a dash with role img and an aria-label, so it is
                            // announced as NichtVorhandenText. The entry loop below then adds
                            // nothing.
                            if (zelle.Eintraege.Count == 0)
                            {
                                __builder.OpenElement(169, "span");
                                __builder.AddAttribute(170, "class", "epos-komponenten-fehlt");
                                __builder.AddAttribute(171, "role", "img");
                                __builder.AddAttribute(172, "title", NichtVorhandenText);
                                __builder.AddAttribute(173, "aria-label", NichtVorhandenText);
                                __builder.AddMarkupContent(174, "—");
                                __builder.CloseElement();
                            }
                            foreach (GewerkVergleichEintrag eintrag in zelle.Eintraege)
                            {
                                __builder.OpenElement(175, "span");
                                __builder.AddAttribute(176, "class", "epos-komponenten-eintrag");
                                __builder.AddAttribute(177, "title", eintrag.Kurztext);
                                __builder.OpenElement(178, "span");
                                __builder.AddAttribute(179, "class", "epos-komponenten-name");
                                // Each entry reads as count, "×" and identifier. For example,
                                // Anzahl 2 and Bezeichner "Kessel" give "2 × Kessel", followed by
                                // the key values in their own span if there are any.
                                __builder.AddContent(180, eintrag.Anzahl);
                                __builder.AddMarkupContent(181, " × ");
                                __builder.AddContent(182, eintrag.Bezeichner);
                                __builder.CloseElement();
                                if (!string.IsNullOrEmpty(eintrag.Kennwerte))
                                {
                                    __builder.OpenElement(183, "span");
                                    __builder.AddAttribute(184, "class", "epos-komponenten-kennwerte");
                                    __builder.AddContent(185, eintrag.Kennwerte);
                                    __builder.CloseElement();
                                }
                                __builder.CloseElement();
                            }
                            // A differing cell also gets WeichtAbText as text, next to the extra
                            // class set by ZellKlasse.
                            if (zelle.WeichtAb)
                            {
                                __builder.OpenElement(186, "span");
                                __builder.AddAttribute(187, "class", "epos-komponenten-sprachausgabe");
                                __builder.AddContent(188, WeichtAbText);
                                __builder.CloseElement();
                            }
                            __builder.CloseElement();
                        }
                        __builder.CloseElement();
                    }
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
            }
            else if (_stand.Vergleich.Count > 0)
            {
                // Key-figure comparison table, used only when there are no trade rows.
                __builder.OpenElement(189, "div");
                __builder.AddAttribute(190, "class", "epos-raster-huelle epos-raster-huelle--vergleich");
                __builder.OpenElement(191, "table");
                __builder.AddAttribute(192, "class", "epos-raster epos-uebersicht-tabelle");
                __builder.OpenElement(193, "thead");
                __builder.OpenElement(194, "tr");
                // Headers come from Spalten. Each body row emits a trade header, a feature cell
                // and one cell per entry in Zellen, and these counts are not checked against each
                // other.
                foreach (string spalte in _stand.Spalten)
                {
                    __builder.OpenElement(195, "th");
                    __builder.AddAttribute(196, "scope", "col");
                    __builder.AddContent(197, spalte);
                    __builder.CloseElement();
                }
                // The action column is added only when Auffrischen found at least one row with an
                // action.
                if (_mitAktionsspalte)
                {
                    __builder.OpenElement(198, "th");
                    __builder.AddAttribute(199, "scope", "col");
                    __builder.AddContent(200, SpalteAktion);
                    __builder.CloseElement();
                }
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(201, "\n                ");
                __builder.OpenElement(202, "tbody");
                foreach (VergleichZeile zeile in _stand.Vergleich)
                {
                    __builder.OpenElement(203, "tr");
                    __builder.OpenElement(204, "th");
                    __builder.AddAttribute(205, "scope", "row");
                    __builder.AddAttribute(206, "class", "epos-vergleich-gewerk");
                    __builder.AddContent(207, zeile.Gewerk);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(208, "\n                            ");
                    __builder.OpenElement(209, "td");
                    __builder.AddContent(210, zeile.Merkmal);
                    __builder.CloseElement();
                    for (int z = 0; z < zeile.Zellen.Count; z++)
                    {
                        // The loop index is copied once and used for both the tooltip lookup and
                        // the cell content.
                        int spaltenIndex = z;
                        __builder.OpenElement(211, "td");
                        __builder.AddAttribute(212, "class", "epos-zahl");
                        // Kurztext returns an empty title when the row has fewer short texts than
                        // cells.
                        __builder.AddAttribute(213, "title", Kurztext(zeile, spaltenIndex));
                        __builder.AddContent(214, zeile.Zellen[spaltenIndex]);
                        __builder.CloseElement();
                    }
                    // Once the action column exists, every row gets an action cell so the columns
                    // stay aligned. Rows without an action get an empty cell.
                    if (_mitAktionsspalte)
                    {
                        __builder.OpenElement(215, "td");
                        __builder.AddAttribute(216, "class", "epos-zellenaktionen");
                        // There are three outcomes. An active button needs an action, an empty
                        // lock reason and a UebernahmeGaben delegate. Any other row with an action
                        // shows a dash. A row without an action leaves the cell empty.
                        if (zeile.MitAktion && string.IsNullOrEmpty(zeile.Sperrgrund) && UebernahmeGaben != null)
                        {
                            __builder.OpenElement(217, "button");
                            __builder.AddAttribute(218, "type", "button");
                            __builder.AddAttribute(219, "class", "epos-knopf");
                            __builder.AddAttribute(220, "title", zeile.AktionKurztext);
                            // The foreach variable is fresh in each iteration, so each button's
                            // lambda opens the dialog for its own row.
                            __builder.AddAttribute(221, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => UebernahmeOeffnen(zeile)));
                            __builder.AddContent(222, UebernehmenText);
                            __builder.CloseElement();
                        }
                        else if (zeile.MitAktion)
                        {
                            // A locked action shows a dash whose title is the lock reason. When
                            // the reason is empty and only UebernahmeGaben is missing, the dash
                            // has no explanatory text.
                            __builder.OpenElement(223, "span");
                            __builder.AddAttribute(224, "class", "epos-gesperrt");
                            __builder.AddAttribute(225, "title", zeile.Sperrgrund);
                            __builder.AddMarkupContent(226, "—");
                            __builder.CloseElement();
                        }
                        __builder.CloseElement();
                    }
                    __builder.CloseElement();
                }
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }

            // The status paragraph is hidden while _status is empty. Auffrischen, Gesperrt, Melden
            // and the action handlers all write _status.
            if (!string.IsNullOrEmpty(_status))
            {
                __builder.OpenElement(227, "p");
                __builder.AddAttribute(228, "class", "epos-status");
                __builder.AddContent(229, _status);
                __builder.CloseElement();
            }

            // The takeover overlay is always in the tree, and it opens while _gaben is non-null.
            // Closing the overlay itself calls UebernahmeFertig with null, which counts as
            // cancelling.
            __builder.OpenComponent<EPOS.UI.Bausteine.Ueberlagerung>(230);
            __builder.AddComponentParameter(231, "Offen", (object)(_gaben != null));
            __builder.AddComponentParameter(232, "Titel", (object)(UebernehmenText));
            __builder.AddComponentParameter(233, "Geschlossen", (object)(EventCallback.Factory.Create(this, () => UebernahmeFertig(null))));
            __builder.AddAttribute(234, "KindInhalt", (RenderFragment)((__builder2) =>
            {
                // This inner check keeps the dialog out of the tree while the overlay is closed,
                // so each opening creates a fresh dialog and _gaben is never null when its entries
                // are added.
                if (_gaben != null)
                {
                    __builder2.OpenComponent<EPOS.UI.Dialoge.Berichte.BkUebernahmeDialog>(235);
                    // Each entry of the dictionary supplied by UebernahmeGaben is passed to the
                    // dialog as a parameter, so the keys must match the dialog's parameter names.
                    __builder2.AddMultipleAttributes(236, (IEnumerable<KeyValuePair<string, object>>)(_gaben));
                    __builder2.AddComponentParameter(237, "TitelText", (object)(""));
                    // The dialog's result goes to UebernahmeFertig. A non-null result triggers the
                    // takeover, and null only closes the dialog.
                    __builder2.AddComponentParameter(238, "Geschlossen", (object)(EventCallback.Factory.Create<EPOS.UI.Dialoge.Berichte.BkUebernahmeErgebnis?>(this, UebernahmeFertig)));
                    __builder2.CloseComponent();
                }
            }));
            __builder.CloseComponent();
            __builder.AddMarkupContent(239, "\n\n    ");

            __builder.OpenComponent<EPOS.UI.Bausteine.Ueberlagerung>(240);
            __builder.AddComponentParameter(241, "Offen", (object)(_anlegenOffen));
            __builder.AddComponentParameter(242, "Titel", (object)(AnlegenTitel));
            __builder.AddComponentParameter(243, "Geschlossen", (object)(EventCallback.Factory.Create(this, () => AnlegenFertig(null))));
            __builder.AddAttribute(244, "KindInhalt", (RenderFragment)((__builder2) =>
            {
                // The create dialog exists only while _anlegenOffen is true, so each opening
                // starts with fresh dialog state.
                if (_anlegenOffen)
                {
                    __builder2.OpenComponent<EPOS.UI.Dialoge.Berichte.VarianteAnlegenDialog>(245);
                    __builder2.AddComponentParameter(246, "TitelText", (object)(""));
                    __builder2.AddComponentParameter(247, "Quellen", (object)(Quellen));
                    // The master project id from VorgabeId is preselected as the source.
                    __builder2.AddComponentParameter(248, "VorgabeQuelle", (object?)(VorgabeId));
                    // The dialog asks for the target name through ZielnameNeu, which passes id 0
                    // to Zielname to mean a new project.
                    __builder2.AddComponentParameter(249, "Zielname", (object)(new Func<string, string>(ZielnameNeu)));
                    __builder2.AddComponentParameter(250, "HinweisText", (object)(AnlegenHinweis));
                    __builder2.AddComponentParameter(251, "LabelQuelle", (object)(LabelQuelle));
                    __builder2.AddComponentParameter(252, "LabelBezeichner", (object)(LabelBezeichner));
                    __builder2.AddComponentParameter(253, "ZielnameFormat", (object)(ZielnameFormat));
                    __builder2.AddComponentParameter(254, "OkText", (object)(AnlegenOkText));
                    __builder2.AddComponentParameter(255, "AbbrechenText", (object)(AbbrechenText));
                    // _dialogMeldung is set by AnlegenFertig when creation fails. It is emptied
                    // whenever the create or rename dialog opens, and again on success or cancel.
                    __builder2.AddComponentParameter(256, "Meldung", (object)(_dialogMeldung));
                    __builder2.AddComponentParameter(257, "HilfeSchluessel", (object)(HilfeSchluessel));
                    // A null result, from the dialog itself or from the overlay's close handler,
                    // closes the dialog without creating anything.
                    __builder2.AddComponentParameter(258, "Geschlossen", (object)(EventCallback.Factory.Create<VarianteAnlegenWahl?>(this, AnlegenFertig)));
                    __builder2.CloseComponent();
                }
            }));
            __builder.CloseComponent();
            __builder.AddMarkupContent(259, "\n\n    ");

            __builder.OpenComponent<EPOS.UI.Bausteine.Ueberlagerung>(260);
            __builder.AddComponentParameter(261, "Offen", (object)(_umbenennenOffen));
            __builder.AddComponentParameter(262, "Titel", (object)(UmbenennenTitel));
            __builder.AddComponentParameter(263, "Geschlossen", (object)(EventCallback.Factory.Create(this, () => UmbenennenFertig(null))));
            __builder.AddAttribute(264, "KindInhalt", (RenderFragment)((__builder2) =>
            {
                // Same pattern for the rename dialog: it exists only while _umbenennenOffen is
                // true.
                if (_umbenennenOffen)
                {
                    __builder2.OpenComponent<EPOS.UI.Dialoge.Berichte.VarianteUmbenennenDialog>(265);
                    __builder2.AddComponentParameter(266, "TitelText", (object)(""));
                    // Only real variants are offered, taken from Variantenliste, with the marked
                    // variant or the first one preselected.
                    __builder2.AddComponentParameter(267, "Varianten", (object)(Variantenliste));
                    __builder2.AddComponentParameter(268, "VorgabeVariante", (object?)(VorgabeVariante));
                    // ZielnameUmbenannt passes the chosen variant's id, so the preview can depend
                    // on which variant is being renamed.
                    __builder2.AddComponentParameter(269, "Zielname", (object)(new Func<int, string, string>(ZielnameUmbenannt)));
                    __builder2.AddComponentParameter(270, "HinweisFormat", (object)(UmbenennenHinweisFormat));
                    __builder2.AddComponentParameter(271, "LabelVariante", (object)(LabelVarianteWahl));
                    __builder2.AddComponentParameter(272, "LabelBezeichner", (object)(LabelBezeichner));
                    __builder2.AddComponentParameter(273, "ZielnameFormat", (object)(ZielnameFormat));
                    __builder2.AddComponentParameter(274, "OkText", (object)(UmbenennenOkText));
                    __builder2.AddComponentParameter(275, "AbbrechenText", (object)(AbbrechenText));
                    __builder2.AddComponentParameter(276, "Meldung", (object)(_dialogMeldung));
                    __builder2.AddComponentParameter(277, "HilfeSchluessel", (object)(HilfeSchluessel));
                    // A failed rename keeps the dialog open and shows the returned message through
                    // the Meldung parameter.
                    __builder2.AddComponentParameter(278, "Geschlossen", (object)(EventCallback.Factory.Create<VarianteUmbenennenWahl?>(this, UmbenennenFertig)));
                    __builder2.CloseComponent();
                }
            }));
            __builder.CloseComponent();
            __builder.AddMarkupContent(279, "\n\n    ");

            __builder.OpenComponent<EPOS.UI.Bausteine.Ueberlagerung>(280);
            __builder.AddComponentParameter(281, "Offen", (object)(_loeschenOffen));
            __builder.AddComponentParameter(282, "Titel", (object)(LoeschenTitel));
            __builder.AddComponentParameter(283, "Geschlossen", (object)(EventCallback.Factory.Create(this, () => LoeschenFertig(null))));
            __builder.AddAttribute(284, "KindInhalt", (RenderFragment)((__builder2) =>
            {
                // The delete selection dialog exists only while _loeschenOffen is true.
                if (_loeschenOffen)
                {
                    __builder2.OpenComponent<EPOS.UI.Dialoge.Berichte.VarianteLoeschenDialog>(285);
                    __builder2.AddComponentParameter(286, "TitelText", (object)(""));
                    __builder2.AddComponentParameter(287, "Varianten", (object)(Variantenliste));
                    __builder2.AddComponentParameter(288, "VorgabeVariante", (object?)(VorgabeVariante));
                    __builder2.AddComponentParameter(289, "HinweisText", (object)(LoeschenHinweis));
                    __builder2.AddComponentParameter(290, "LabelVariante", (object)(LabelVarianteWahl));
                    __builder2.AddComponentParameter(291, "OkText", (object)(LoeschenOkText));
                    __builder2.AddComponentParameter(292, "AbbrechenText", (object)(AbbrechenText));
                    __builder2.AddComponentParameter(293, "HilfeSchluessel", (object)(HilfeSchluessel));
                    // The dialog returns the chosen variant id, or null. LoeschenFertig always
                    // closes it and may open the confirmation question next.
                    __builder2.AddComponentParameter(294, "Geschlossen", (object)(EventCallback.Factory.Create<int?>(this, LoeschenFertig)));
                    __builder2.CloseComponent();
                }
            }));
            __builder.CloseComponent();
            __builder.AddMarkupContent(295, "\n\n    ");

            // The general confirmation shows the text returned by LoeschFrage, stored in
            // _loeschfrage. Its answer goes to LoeschenBeantwortet.
            __builder.OpenComponent<EPOS.UI.Bausteine.Rueckfrage>(296);
            __builder.AddComponentParameter(297, "Offen", (object)(_loeschfrageOffen));
            __builder.AddComponentParameter(298, "Frage", (object)(_loeschfrage));
            __builder.AddComponentParameter(299, "TitelText", (object)(LoeschenTitel));
            __builder.AddComponentParameter(300, "Beantwortet", (object)(EventCallback.Factory.Create<bool?>(this, LoeschenBeantwortet)));
            __builder.AddComponentParameter(301, "JaText", (object)(JaText));
            __builder.AddComponentParameter(302, "NeinText", (object)(NeinText));
            __builder.CloseComponent();
            __builder.AddMarkupContent(303, "\n\n    ");

            // The second question appears only when more than one project carries the name of the
            // variant being deleted.
            __builder.OpenComponent<EPOS.UI.Bausteine.Rueckfrage>(304);
            __builder.AddComponentParameter(305, "Offen", (object)(_mehrdeutigOffen));
            // MehrdeutigFrage is formatted on every render, even while the question is closed.
            // With an empty format it yields an empty string.
            __builder.AddComponentParameter(306, "Frage", (object)(MehrdeutigFrage));
            __builder.AddComponentParameter(307, "TitelText", (object)(MehrdeutigTitel));
            __builder.AddComponentParameter(308, "Beantwortet", (object)(EventCallback.Factory.Create<bool?>(this, MehrdeutigBeantwortet)));
            // Because "yes" here deletes every variant with the same name, the question defaults
            // to "no".
            __builder.AddComponentParameter(309, "VorgabeNein", (object)(true));
            __builder.AddComponentParameter(310, "JaText", (object)(JaText));
            __builder.AddComponentParameter(311, "NeinText", (object)(NeinText));
            __builder.CloseComponent();
            __builder.CloseElement();
        }

        /// <summary>Liefert den Stand der Übersicht.</summary>
        [Parameter]
        public Func<UebersichtStand>? Laden { get; set; }

        /// <summary>Meldet die Wahl eines Stammprojekts.</summary>
        [Parameter]
        public Action<int>? StammGewechselt { get; set; }

        /// <summary>Meldet den Filter „nur Stammprojekte“.</summary>
        [Parameter]
        public Action<bool>? FilterGewechselt { get; set; }

        /// <summary>Meldet die Wahl einer Variante für die Detail-Unterschiede.</summary>
        [Parameter]
        public Action<int>? ZeileMarkiert { get; set; }

        /// <summary>Meldet die Vergleichsauswahl; ohne ihn wird keine Vergleichswahl gezeigt.</summary>
        [Parameter]
        public Action<IReadOnlyList<int>>? VergleichGewaehlt { get; set; }

        /// <summary>Legt eine Variante aus Quelle und Bezeichner an; ohne ihn fehlt der Anlegen-Knopf.</summary>
        [Parameter]
        public Func<int, string, VariantenAktionErgebnis>? VarianteAnlegen { get; set; }

        /// <summary>Liefert den künftigen Projektnamen zu Projekt-Id (0 beim Anlegen) und Bezeichner.</summary>
        [Parameter]
        public Func<int, string, string>? Zielname { get; set; }

        /// <summary>Benennt eine Variante um; ohne ihn fehlt der Umbenennen-Knopf.</summary>
        [Parameter]
        public Func<int, string, VariantenAktionErgebnis>? VarianteUmbenennen { get; set; }

        /// <summary>Liefert die Löschfrage zu einer Variante; ein leerer Text bricht ab.</summary>
        [Parameter]
        public Func<int, string>? LoeschFrage { get; set; }

        /// <summary>Löscht eine Variante, auf Wunsch alle gleichen Namens; liefert eine Meldung. Ohne ihn fehlt der Löschen-Knopf.</summary>
        [Parameter]
        public Func<int, bool, string>? VarianteLoeschen { get; set; }

        /// <summary>Die Zählung gleichnamiger Varianten für die Mehrdeutigkeits-Rückfrage.</summary>
        [Parameter]
        public Func<string, int>? NamensAnzahl { get; set; }

        /// <summary>Die Überschrift der Löschfrage.</summary>
        [Parameter]
        public string LoeschenTitel { get; set; } = "Variante löschen";

        /// <summary>Der Text der Ja-Schaltfläche.</summary>
        [Parameter]
        public string JaText { get; set; } = "Ja";

        /// <summary>Der Text der Nein-Schaltfläche.</summary>
        [Parameter]
        public string NeinText { get; set; } = "Nein";

        /// <summary>Die Überschrift der Mehrdeutigkeits-Rückfrage.</summary>
        [Parameter]
        public string MehrdeutigTitel { get; set; } = "";

        /// <summary>Das Format der Mehrdeutigkeits-Rückfrage; <c>{0}</c> = Projektname, <c>{1}</c> = Anzahl. Leer unterbleibt die Rückfrage.</summary>
        [Parameter]
        public string MehrdeutigFormat { get; set; } = "";

        /// <summary>Startet den Simulationslauf und meldet dessen Schritte.</summary>
        [Parameter]
        public Func<Action<Laufschritt>, Task<LaufErgebnis>>? Simulation { get; set; }

        /// <summary>Liefert die Parameter des Übernahme-Dialogs zu einer Vergleichszeile; <c>null</c> öffnet keinen.</summary>
        [Parameter]
        public Func<VergleichZeile, IReadOnlyDictionary<string, object>?>? UebernahmeGaben { get; set; }

        /// <summary>Führt die Übernahme zu einer Vergleichszeile aus; liefert eine Meldung.</summary>
        [Parameter]
        public Func<VergleichZeile, int, string>? Uebernehmen { get; set; }

        /// <summary>Liest den Zustand „nur Unterschiede“ von außen; ohne ihn gilt der eigene.</summary>
        [Parameter]
        public Func<bool>? NurUnterschiedeLesen { get; set; }

        /// <summary>Meldet den gewechselten Zustand „nur Unterschiede“.</summary>
        [Parameter]
        public Action<bool>? NurUnterschiedeGewechselt { get; set; }

        /// <summary>Der Knopftext des Umbenennens.</summary>
        [Parameter]
        public string UmbenennenText { get; set; } = "Umbenennen…";

        /// <summary>Der Hilfeschlüssel der Dialoge.</summary>
        [Parameter]
        public string HilfeSchluessel { get; set; } = "UcBkUebersicht.btn_Help";

        /// <summary>Die Überschrift der Seite.</summary>
        [Parameter]
        public string TitelText { get; set; } = "Übersicht";

        /// <summary>Die Bezeichnung der Stammprojektwahl.</summary>
        [Parameter]
        public string LabelStamm { get; set; } = "Stammprojekt:";

        /// <summary>Die Bezeichnung des Filters „nur Stammprojekte“.</summary>
        [Parameter]
        public string LabelNurStaemme { get; set; } = "nur Stammprojekte";

        /// <summary>Die Bezeichnung der Variantenwahl.</summary>
        [Parameter]
        public string LabelVariante { get; set; } = "Detail-Unterschiede für Variante:";

        /// <summary>Der Knopftext des Löschens.</summary>
        [Parameter]
        public string LoeschenText { get; set; } = "Löschen…";

        /// <summary>Der Knopftext des Übernehmens und der Titel des Übernahme-Dialogs.</summary>
        [Parameter]
        public string UebernehmenText { get; set; } = "Übernehmen";

        /// <summary>Die Bezeichnung der Gruppe der Projektwahl.</summary>
        [Parameter]
        public string LabelProjektwahl { get; set; } = "Projektwahl";

        /// <summary>Der Kurzname der Variantenwahl.</summary>
        [Parameter]
        public string WahlKurztext { get; set; } = "Variante für die Detail-Unterschiede wählen";

        /// <summary>Der Knopftext des Simulierens.</summary>
        [Parameter]
        public string SimulierenText { get; set; } = "Simulation starten";

        /// <summary>Der Hinweis, solange es kein Simulationsergebnis zur Version gibt.</summary>
        [Parameter]
        public string SimNieText { get; set; } = "noch nicht simuliert";

        /// <summary>Der Grund beim Hinweiszeichen, wenn kein Simulationsergebnis vorliegt.</summary>
        [Parameter]
        public string SimGrundFehlt { get; set; } = "Für diese Version liegt kein Simulationsergebnis vor.";

        /// <summary>Der Grund beim Hinweiszeichen, wenn das Simulationsergebnis veraltet ist.</summary>
        [Parameter]
        public string SimGrundVeraltet { get; set; } = "Das Simulationsergebnis ist älter als die letzte Änderung am Projekt.";

        /// <summary>Die markierte Projekt-Id des Stands.</summary>
        public int MarkierteId => _stand.MarkierteId;

        /// <summary>Ob der Übernahme-Dialog offen ist.</summary>
        public bool UebernahmeOffen => _gaben != null;

        /// <summary>Ob die Mehrdeutigkeits-Rückfrage offen ist.</summary>
        public bool MehrdeutigOffen => _mehrdeutigOffen;

        /// <summary>Ob der Kennzahlenvergleich eine Aktionsspalte zeigt.</summary>
        public bool MitAktionsspalte => _mitAktionsspalte;

        /// <summary>Die Statuszeile nach einem abgebrochenen Lauf.</summary>
        [Parameter]
        public string StatusAbgebrochen { get; set; } = "Vorgang abgebrochen.";

        /// <summary>Die Legende der Variantenverwaltung.</summary>
        [Parameter]
        public string LabelVerwaltung { get; set; } = "Variante verwalten";

        /// <summary>Die Spaltenüberschrift der Gewerke.</summary>
        [Parameter]
        public string SpalteGewerk { get; set; } = "Gewerk";

        /// <summary>Die Bezeichnung des Schalters „nur Unterschiede“.</summary>
        [Parameter]
        public string LabelNurUnterschiede { get; set; } = "nur Unterschiede";

        /// <summary>Die Legende der Abweichungsmarke.</summary>
        [Parameter]
        public string LegendeAbweichung { get; set; } = "markiert: weicht vom Stammprojekt ab";

        /// <summary>Der Text für abweichende Gewerke und Zellen (Titel und Sprachausgabe).</summary>
        [Parameter]
        public string WeichtAbText { get; set; } = "weicht vom Stammprojekt ab";

        /// <summary>Der Text einer Gewerke-Zelle ohne Einträge.</summary>
        [Parameter]
        public string NichtVorhandenText { get; set; } = "nicht vorhanden";

        /// <summary>Der Leertext, wenn kein Gewerk abweicht.</summary>
        [Parameter]
        public string KeineUnterschiedeText { get; set; } = "Alle Versionen im Vergleich führen dieselben Komponenten.";

        /// <summary>Die Überschrift des Vergleichsabschnitts.</summary>
        [Parameter]
        public string LabelAbschnittKomponenten { get; set; } = "Übersicht Komponenten / Vergleich";

        /// <summary>Der Vorgabeeintrag der Variantenwahl (Stammprojekt, Komponentenvergleich).</summary>
        [Parameter]
        public string VorgabeText { get; set; } = "— keine (Komponentenvergleich) —";

        /// <summary>Der Hinweis der Variantenwahl, solange die Gruppe keine Variante hat.</summary>
        [Parameter]
        public string KeineVarianteGrund { get; set; } = "Die Gruppe hat noch keine Variante; gezeigt wird der Komponentenvergleich.";

        /// <summary>Der Hinweis auf den Rückweg zum Komponentenvergleich bei gewählter Variante.</summary>
        [Parameter]
        public string ZurueckHinweis { get; set; } = "„— keine —“ führt zum Komponentenvergleich zurück.";

        /// <summary>Die Bezeichnung der Vergleichsauswahl.</summary>
        [Parameter]
        public string LabelVergleich { get; set; } = "Im Vergleich:";

        /// <summary>Die Tipphilfe des festen Stammprojekt-Hakens.</summary>
        [Parameter]
        public string StammFestTipp { get; set; } = "Das Stammprojekt ist die Referenz und immer enthalten.";

        /// <summary>Die Bezeichnung des Bezeichnerfelds der Dialoge.</summary>
        [Parameter]
        public string LabelBezeichner { get; set; } = "Bezeichner:";

        /// <summary>Der Titel des Anlegen-Dialogs.</summary>
        [Parameter]
        public string AnlegenTitel { get; set; } = "Variante anlegen";

        /// <summary>Der Ja-Knopftext des Anlegen-Dialogs.</summary>
        [Parameter]
        public string AnlegenOkText { get; set; } = "Variante anlegen";

        /// <summary>Der Hinweis des Anlegen-Dialogs; <c>{0}</c> = Stammname.</summary>
        [Parameter]
        public string AnlegenHinweisFormat { get; set; } = "Die neue Variante gehört zur Gruppe des Stammprojekts „{0}“ und erhält die Daten der gewählten Quelle.";

        /// <summary>Die Bezeichnung der Quellenwahl.</summary>
        [Parameter]
        public string LabelQuelle { get; set; } = "Quelle:";

        /// <summary>Der Eintragstext des Stammprojekts in der Quellenwahl; <c>{0}</c> = Projektname.</summary>
        [Parameter]
        public string QuelleStammFormat { get; set; } = "Stammprojekt: {0}";

        /// <summary>Der Eintragstext einer Variante in der Quellenwahl; <c>{0}</c> = Bezeichner.</summary>
        [Parameter]
        public string QuelleVarianteFormat { get; set; } = "Variante: {0}";

        /// <summary>Der Titel des Umbenennen-Dialogs.</summary>
        [Parameter]
        public string UmbenennenTitel { get; set; } = "Variante umbenennen";

        /// <summary>Der Ja-Knopftext des Umbenennen-Dialogs.</summary>
        [Parameter]
        public string UmbenennenOkText { get; set; } = "Umbenennen";

        /// <summary>Der Hinweis des Umbenennen-Dialogs; <c>{0}</c> = Projektname.</summary>
        [Parameter]
        public string UmbenennenHinweisFormat { get; set; } = "Neuer Bezeichner für die Variante „{0}“. Der Projektname wird zu „Stammprojekt - Bezeichner“.";

        /// <summary>Die Bezeichnung der Variantenwahl in den Dialogen.</summary>
        [Parameter]
        public string LabelVarianteWahl { get; set; } = "Variante:";

        /// <summary>Das Zielname-Format der Dialoge.</summary>
        [Parameter]
        public string ZielnameFormat { get; set; } = "Neuer Projektname: {0}";

        /// <summary>Der Ja-Knopftext des Löschen-Dialogs.</summary>
        [Parameter]
        public string LoeschenOkText { get; set; } = "Variante löschen";

        /// <summary>Der Hinweis des Löschen-Dialogs.</summary>
        [Parameter]
        public string LoeschenHinweis { get; set; } = "Die gewählte Variante wird nach einer Rückfrage mit allen Projektdaten unwiderruflich gelöscht.";

        /// <summary>Die Abbrechen-Schaltfläche der Dialoge.</summary>
        [Parameter]
        public string AbbrechenText { get; set; } = "Abbrechen";

        /// <summary>Der Sperrgrund des Anlegen-Knopfes ohne Stammprojektwahl.</summary>
        [Parameter]
        public string SperrgrundKeinStamm { get; set; } = "Zum Anlegen einer Variante zuerst ein Stammprojekt wählen.";

        /// <summary>Der Sperrgrund der Verwaltungsknöpfe während eines Laufs.</summary>
        [Parameter]
        public string SperrgrundLaeuft { get; set; } = "Während eines Laufs sind die Aktionen der Variantenverwaltung gesperrt.";

        /// <summary>Der Sperrgrund der Varianten-Knöpfe, solange die Gruppe keine Variante hat.</summary>
        [Parameter]
        public string SperrgrundKeineVariante { get; set; } = "Die Gruppe hat noch keine Variante.";

        /// <summary>Der Vorsatz der Simulationszeile.</summary>
        [Parameter]
        public string SpalteSimulation { get; set; } = "Simulation";

        /// <summary>Der Vorsatz der Stromspeicherzeile.</summary>
        [Parameter]
        public string SpalteSpeicher { get; set; } = "Stromspeicher";

        /// <summary>Die Spaltenüberschrift der Aktionsspalte.</summary>
        [Parameter]
        public string SpalteAktion { get; set; } = "Aktion";

        /// <summary>Der Knopftext des Anlegens.</summary>
        [Parameter]
        public string AnlegenText { get; set; } = "Variante anlegen…";

        /// <summary>Die Statuszeile der Oberfläche.</summary>
        public string Status => _status;

        /// <summary>Ein Lauf läuft.</summary>
        public bool Laeuft => _laeuft;

        /// <summary>Ob der Anlegen-Dialog offen ist.</summary>
        public bool AnlegenOffen => _anlegenOffen;

        /// <summary>Ob der Umbenennen-Dialog offen ist.</summary>
        public bool UmbenennenOffen => _umbenennenOffen;

        /// <summary>Ob der Löschen-Dialog offen ist.</summary>
        public bool LoeschenOffen => _loeschenOffen;

        /// <summary>Die Meldung eines offenen Dialogfensters.</summary>
        public string DialogMeldung => _dialogMeldung;

        /// <summary>Ob nur Gewerke mit Unterschieden gezeigt werden; liest bevorzugt <see cref="NurUnterschiedeLesen"/>.</summary>
        public bool NurUnterschiede => NurUnterschiedeLesen?.Invoke() ?? _nurUnterschiede;

        /// <summary>Die sichtbaren Gewerkszeilen: alle, oder nur die abweichenden.</summary>
        private IReadOnlyList<GewerkVergleichZeile> SichtbareGewerke
        {
            // The display follows NurUnterschiede, so an external reader, when set, decides
            // whether filtering applies.
            get
            {
                // With the filter off, the snapshot's own list is returned as it is, with no copy.
                if (!NurUnterschiede)
                {
                    return _stand.Gewerke;
                }

                // With the filter on, a new list of rows marked WeichtAb is built on every access.
                // If no row differs, the result is empty and the table shows
                // KeineUnterschiedeText.
                var nurDiffs = new List<GewerkVergleichZeile>();
                foreach (GewerkVergleichZeile zeile in _stand.Gewerke)
                {
                    if (zeile.WeichtAb)
                    {
                        nurDiffs.Add(zeile);
                    }
                }
                return nurDiffs;
            }
        }

        /// <summary>Wechselt den Zustand „nur Unterschiede“ und meldet ihn.</summary>
        private void BeiNurUnterschiede(bool an)
        {
            // The page's own field is always updated. When NurUnterschiedeLesen is set, however,
            // the shown state comes from that reader, so the owner must keep the value it receives
            // through NurUnterschiedeGewechselt for the switch to have a visible effect.
            _nurUnterschiede = an;
            NurUnterschiedeGewechselt?.Invoke(an);
        }

        /// <summary>Die Zellklasse der Gewerksvergleichstabelle; abweichende Zellen sind gekennzeichnet.</summary>
        private static string ZellKlasse(GewerkVergleichZelle zelle)
            => zelle.WeichtAb ? "epos-komponenten-zelle epos-komponenten-zelle--abweichend" : "epos-komponenten-zelle";

        /// <summary>Lädt den Stand und meldet die Seite als KI-Maske an.</summary>
        protected override void OnInitialized()
        {
            // The snapshot is loaded before registration, so both the first render and the
            // registered view read loaded data instead of the empty default snapshot.
            Auffrischen();
            // The page registers under the key "Berichtsuebersicht" with a factory for its view
            // and a hook. The returned handle is kept so Dispose can remove the registration.
            _kiMaske = EPOS.UI.Dienste.KiMaskenanmeldung.Fuer<UebersichtSeiteKiSicht>(
                "Berichtsuebersicht",
                () => KiSicht(),
                KiHaken());
        }

        /// <summary>
        /// The view object is created on first request and reused afterwards. Its readers read live
        /// page state on each call, and its setters go through InvokeAsync so they run on the
        /// renderer's context even when called from elsewhere.
        /// </summary>
        private UebersichtSeiteKiSicht KiSicht() => _kiSicht ??= new UebersichtSeiteKiSicht
        {
            StammLesen = () => _stand.StammId,
            StammSetzen = id => InvokeAsync(() => BeiStamm(id)),
            StammEintraege = () => EPOS.UI.Dienste.KiMaskenanmeldung.Eintraege(
                _stand.Staemme, z => z.Item1, z => z.Item2),
            FilterLesen = () => _stand.NurStaemme,
            FilterSetzen = an => InvokeAsync(() => BeiFilter(an)),
            VarianteLesen = () => Markierung,
            VarianteSetzen = id => InvokeAsync(() => BeiVersion(id)),
            VarianteEintraege = () => EPOS.UI.Dienste.KiMaskenanmeldung.Eintraege(
                Versionen, z => z.Id, z => z.Name),
            SimulationLesen = () => Simulationszeile,
            StatusLesen = () => _status,
            NurUnterschiedeLesen = () => NurUnterschiede,
            NurUnterschiedeSetzen = an => InvokeAsync(() =>
            {
                // Called outside an EventCallback, this change gets no automatic re-render, so
                // StateHasChanged follows explicitly. The other setters reach Auffrischen, which
                // re-renders by itself.
                BeiNurUnterschiede(an);
                StateHasChanged();
            }),
            KomponentenLesen = () => KomponentenText(),
        };

        /// <summary>
        /// Der Komponentenvergleich als Text für die KI: je sichtbarem Gewerk die Versionsspalten mit
        /// ihren Einträgen; abweichende Zellen sind mit dem Hinweis gekennzeichnet.
        /// </summary>
        private string KomponentenText()
        {
            // One text line is built per visible trade. For example, "Heizung: Stamm = 1 × Kessel
            // (20 kW); Variante A = nicht vorhanden — weicht vom Stammprojekt ab".
            var zeilen = new List<string>();
            foreach (GewerkVergleichZeile gewerk in SichtbareGewerke)
            {
                var spalten = new List<string>();
                for (int i = 0; i < gewerk.Zellen.Count; i++)
                {
                    GewerkVergleichZelle zelle = gewerk.Zellen[i];
                    // If a row has more cells than there are version columns, the extra cells get
                    // an empty column name instead of an index error.
                    string spalte = i < _stand.Versionsspalten.Count ? _stand.Versionsspalten[i].Name : "";
                    // Entries are joined with commas, and key values appear in parentheses only
                    // when present. An empty cell reads as NichtVorhandenText.
                    string inhalt = zelle.Eintraege.Count == 0
                        ? NichtVorhandenText
                        : string.Join(", ", zelle.Eintraege.Select(e =>
                            e.Anzahl + " × " + e.Bezeichner
                            + (string.IsNullOrEmpty(e.Kennwerte) ? "" : " (" + e.Kennwerte + ")")));
                    spalten.Add(spalte + " = " + inhalt + (zelle.WeichtAb ? " — " + WeichtAbText : ""));
                }
                // The trade name comes first, and the version parts are separated by semicolons.
                zeilen.Add(gewerk.Gewerk + ": " + string.Join("; ", spalten));
            }
            // Lines are joined with newlines. Without visible trades the result is an empty
            // string.
            return string.Join("\n", zeilen);
        }

        /// <summary>
        /// The hook only re-renders with the current snapshot and does not reload it. Fresh data
        /// requires a path that calls Auffrischen.
        /// </summary>
        private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
        {
            Auffrischen = () => InvokeAsync(StateHasChanged),
        };

        /// <summary>Die KI-Maske meldet ab.</summary>
        public void Dispose() => _kiMaske?.Dispose();

        /// <summary>Setzt nach dem ersten Rendern den Fokus auf die Seitenwurzel, ohne zu scrollen.</summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Two guards apply: firstRender limits focusing to the first render, and _ersterAufbau
            // ensures it happens at most once per instance.
            if (!firstRender || !_ersterAufbau)
            {
                return;
            }
            _ersterAufbau = false;
            // preventScroll keeps the page at its current scroll position while focus moves to the
            // root div.
            await _wurzel.FocusAsync(preventScroll: true);
        }

        /// <summary>Holt den Stand neu, setzt Statuszeile und Aktionsspalte und zeichnet neu.</summary>
        public void Auffrischen()
        {
            // A missing Laden delegate, or one that returns null, leaves an empty snapshot, so
            // every table and list on the page renders empty.
            _stand = Laden?.Invoke() ?? new UebersichtStand();
            // The status line is reset from the snapshot on every reload. Callers that want to
            // show their own message therefore set _status after calling Auffrischen.
            _status = _stand.Statuszeile ?? "";
            // The flag is recomputed from scratch, stopping at the first row that has an action,
            // so it turns off again once no row has one.
            _mitAktionsspalte = false;
            foreach (VergleichZeile zeile in _stand.Vergleich)
            {
                if (zeile.MitAktion)
                {
                    _mitAktionsspalte = true;
                    break;
                }
            }
            // StateHasChanged is needed here because Auffrischen is public and is also called
            // outside event handlers, for example from OnInitialized.
            StateHasChanged();
        }

        /// <summary>
        /// This tooltip lookup for the key-figure cells tolerates a Kurztexte list shorter than
        /// Zellen by returning an empty string.
        /// </summary>
        private static string Kurztext(VergleichZeile zeile, int spalte)
            => spalte < zeile.Kurztexte.Count ? zeile.Kurztexte[spalte] : "";

        /// <summary>Die Einträge der Variantenwahl: die Vorgabe (Stammprojekt) und die Varianten.</summary>
        private IReadOnlyList<(int Id, string Name)> Versionen
        {
            get
            {
                // The capacity allows one extra slot for the master entry in front of the rows.
                var liste = new List<(int, string)>(_stand.Zeilen.Count + 1);
                int? vorgabe = VorgabeId;
                if (vorgabe != null)
                {
                    // The master entry is labelled VorgabeText rather than with its project name,
                    // because choosing it means "no variant, show component comparison". For
                    // example, rows master 10, variant 11 "A" and variant 12 give (10,
                    // VorgabeText), (11, "A"), (12, …).
                    liste.Add((vorgabe.Value, VorgabeText));
                }
                foreach (VarianteZeile zeile in _stand.Zeilen)
                {
                    // Master rows are skipped here, since the master project already appears as
                    // the preset entry.
                    if (!zeile.IstStamm)
                    {
                        liste.Add((zeile.IdProjekt, Eintragstext(zeile)));
                    }
                }
                return liste;
            }
        }

        /// <summary>Die Id des Stammprojekts aus den Zeilen, sonst die gewählte Stamm-Id; <c>null</c> ohne Stamm.</summary>
        private int? VorgabeId
        {
            get
            {
                // The first master row in the snapshot wins.
                foreach (VarianteZeile zeile in _stand.Zeilen)
                {
                    if (zeile.IstStamm)
                    {
                        return zeile.IdProjekt;
                    }
                }
                // Without a master row, the selected master id is used when it is above zero. An
                // id of 0 or null gives null, and then the variant list has no preset entry.
                return _stand.StammId is > 0 ? _stand.StammId : null;
            }
        }

        /// <summary>Ob die Gruppe mindestens eine Variante hat.</summary>
        private bool HatVarianten
        {
            get
            {
                // A single non-master row is enough. With only master rows, or no rows at all, the
                // result is false and the variant buttons are locked.
                foreach (VarianteZeile zeile in _stand.Zeilen)
                {
                    if (!zeile.IstStamm)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>Ob die markierte Zeile eine Variante und kein Stammprojekt ist.</summary>
        private bool VarianteGewaehlt { get { VarianteZeile? m = Markierte; return m != null && !m.IstStamm; } }

        /// <summary>Der Eintragstext der Variantenwahl: Projektname, sonst Bezeichner.</summary>
        private static string Eintragstext(VarianteZeile zeile)
        {
            // The project name is preferred here, and the identifier is used only when the name is
            // null or empty. Variantenbezeichner uses the opposite order.
            string name = zeile.Projektname ?? "";
            return name.Length > 0 ? name : zeile.Bezeichner ?? "";
        }

        /// <summary>Die markierte Projekt-Id; <c>null</c> ohne Markierung.</summary>
        private int? Markierung => _stand.MarkierteId > 0 ? _stand.MarkierteId : null;

        /// <summary>Die Zeile der markierten Version.</summary>
        private VarianteZeile? Markierte
        {
            get
            {
                // The marked row is found by id. MarkierteId 0 normally matches no row, which
                // gives null.
                foreach (VarianteZeile zeile in _stand.Zeilen)
                {
                    if (zeile.IdProjekt == _stand.MarkierteId)
                    {
                        return zeile;
                    }
                }
                return null;
            }
        }

        /// <summary>Die Simulationszeile: Zeitpunkt der markierten Version oder der Hinweis, dass noch nicht simuliert wurde.</summary>
        private string Simulationszeile
        {
            get
            {
                VarianteZeile? m = Markierte;
                // The pattern is false for a missing row and for a null or empty timestamp. For
                // example, timestamp "12:00" gives SpalteSimulation + ": 12:00", while no
                // timestamp gives SimNieText.
                return m is { SimZeitpunkt.Length: > 0 }
                    ? SpalteSimulation + ": " + m.SimZeitpunkt
                    : SimNieText;
            }
        }

        /// <summary>Der Grund des Hinweiszeichens: veraltetes oder fehlendes Simulationsergebnis.</summary>
        private string Simulationsgrund
        {
            get
            {
                VarianteZeile? m = Markierte;
                // The warning sign is only rendered for conspicuous rows. An existing timestamp
                // then means the result is outdated, and a missing one means no result exists.
                return m is { SimZeitpunkt.Length: > 0 } ? SimGrundVeraltet : SimGrundFehlt;
            }
        }

        /// <summary>Die Stromspeicherzeile der markierten Version; leer ohne Angabe.</summary>
        private string Speicherzeile
        {
            get
            {
                VarianteZeile? m = Markierte;
                // Without storage information the result is empty, and BuildRenderTree then skips
                // the storage span.
                return m is { Speicher.Length: > 0 } ? SpalteSpeicher + ": " + m.Speicher : "";
            }
        }

        /// <summary>Die Stammprojektwahl: melden und neu laden.</summary>
        private void BeiStamm(int? id)
        {
            // A null choice from the field is ignored, so nothing is reported and nothing is
            // reloaded.
            if (id is not { } neu)
            {
                return;
            }
            // The owner is told about the change before reloading, so the following Laden call
            // already sees the new master project.
            StammGewechselt?.Invoke(neu);
            Auffrischen();
        }

        /// <summary>Der Filter „nur Stammprojekte“: melden und neu laden.</summary>
        private void BeiFilter(bool an)
        {
            // The order is the same as in BeiStamm: report first, then reload, so the snapshot
            // reflects the new filter.
            FilterGewechselt?.Invoke(an);
            Auffrischen();
        }

        /// <summary>Die Variantenwahl: melden und neu laden; eine leere Wahl bleibt ohne Wirkung.</summary>
        private void BeiVersion(int? id)
        {
            // A cleared selection is ignored. The master entry has a real id, so choosing it is
            // reported like any variant.
            if (id is not { } neu)
            {
                return;
            }
            // The chosen id is reported before reloading, so the marked project in the next
            // snapshot follows the choice.
            ZeileMarkiert?.Invoke(neu);
            Auffrischen();
        }

        /// <summary>Die Einträge der Vergleichswahl: Stammprojekte mit ihrer Art, Varianten mit Bezeichner oder Projektname.</summary>
        private IReadOnlyList<EPOS.UI.Bausteine.Vergleichswahl.Eintrag> Vergleichseintraege
        {
            get
            {
                var eintraege = new List<EPOS.UI.Bausteine.Vergleichswahl.Eintrag>();
                foreach (VarianteZeile zeile in _stand.Zeilen)
                {
                    // A master row is labelled with its Art, and a variant with its identifier or,
                    // if that is empty, its project name. IstStamm is passed as the third value.
                    eintraege.Add(new(zeile.IdProjekt,
                        zeile.IstStamm ? zeile.Art :
                        string.IsNullOrEmpty(zeile.Bezeichner) ? zeile.Projektname : zeile.Bezeichner,
                        zeile.IstStamm));
                }
                return eintraege;
            }
        }

        /// <summary>Die Vergleichsauswahl: melden und neu laden.</summary>
        private void BeiVergleich(IReadOnlyList<int> ids)
        {
            // The chosen ids are reported first, and the reload then returns the comparison built
            // for them.
            VergleichGewaehlt?.Invoke(ids);
            Auffrischen();
        }

        /// <summary>Der Grund des Anlegen-Knopfes: kein Stammprojekt, sonst Lauf; <c>null</c> ist nicht gesperrt.</summary>
        private string? AnlegenSperrgrund => _stand.AnlegenMoeglich
            ? (_laeuft ? SperrgrundLaeuft : null)
            : SperrgrundKeinStamm;

        /// <summary>Der Grund der zwei Varianten-Knöpfe: keine Variante, sonst Lauf; <c>null</c> ist nicht gesperrt.</summary>
        private string? VariantenSperrgrund => HatVarianten
            ? (_laeuft ? SperrgrundLaeuft : null)
            : SperrgrundKeineVariante;

        /// <summary>Der Bezeichner einer Zeile: echter Bezeichner, sonst Projektname.</summary>
        private static string Variantenbezeichner(VarianteZeile zeile)
            => string.IsNullOrEmpty(zeile.Bezeichner) ? zeile.Projektname ?? "" : zeile.Bezeichner;

        /// <summary>Die Zeile einer Projekt-Id.</summary>
        private VarianteZeile? Zeile(int id)
        {
            // Linear search for the first row with the given id. An id not in the current snapshot
            // gives null.
            foreach (VarianteZeile zeile in _stand.Zeilen)
            {
                if (zeile.IdProjekt == id)
                {
                    return zeile;
                }
            }
            return null;
        }

        /// <summary>Der Projektname des Stammprojekts.</summary>
        private string Stammname
        {
            get
            {
                // The master row's project name comes first.
                foreach (VarianteZeile zeile in _stand.Zeilen)
                {
                    if (zeile.IstStamm)
                    {
                        return zeile.Projektname ?? "";
                    }
                }
                // Without a master row, the name is looked up among the master projects by the
                // selected id. A null StammId matches no entry.
                foreach ((int Id, string Name) master in _stand.Staemme)
                {
                    if (master.Id == _stand.StammId)
                    {
                        return master.Name ?? "";
                    }
                }
                // If neither lookup succeeds, the result is an empty string, which then fills
                // AnlegenHinweis and the source label.
                return "";
            }
        }

        /// <summary>Die Quellen des Anlegen-Dialogs: zuerst das Stammprojekt, danach die Varianten.</summary>
        private IReadOnlyList<(int Id, string Name)> Quellen
        {
            get
            {
                // Every master row in the snapshot is listed first, followed by the variants.
                var liste = new List<(int, string)>(_stand.Zeilen.Count + 1);
                bool stamm = false;
                foreach (VarianteZeile zeile in _stand.Zeilen)
                {
                    if (zeile.IstStamm)
                    {
                        // The master label is built from QuelleStammFormat with {0} set to the
                        // project name. For example, "Stammprojekt: Haus" for a project named
                        // "Haus".
                        liste.Add((zeile.IdProjekt, string.Format(QuelleStammFormat, zeile.Projektname)));
                        stamm = true;
                    }
                }
                // Only when no master row exists but a master id above zero is selected, that id
                // is added as a source with the name from Stammname.
                if (!stamm && _stand.StammId is > 0)
                {
                    liste.Add((_stand.StammId.Value, string.Format(QuelleStammFormat, Stammname)));
                }
                foreach (VarianteZeile zeile in _stand.Zeilen)
                {
                    if (!zeile.IstStamm)
                    {
                        // Variants are labelled through Variantenbezeichner, so the identifier
                        // takes precedence over the project name.
                        liste.Add((zeile.IdProjekt, string.Format(QuelleVarianteFormat, Variantenbezeichner(zeile))));
                    }
                }
                return liste;
            }
        }

        /// <summary>Die Varianten der Umbenennen- und Löschwahl: nur echte Varianten.</summary>
        private IReadOnlyList<(int Id, string Name)> Variantenliste
        {
            get
            {
                // Master rows are left out, so neither renaming nor deleting can target a master
                // project.
                var liste = new List<(int, string)>(_stand.Zeilen.Count);
                foreach (VarianteZeile zeile in _stand.Zeilen)
                {
                    if (!zeile.IstStamm)
                    {
                        liste.Add((zeile.IdProjekt, Variantenbezeichner(zeile)));
                    }
                }
                return liste;
            }
        }

        /// <summary>Die Variantenvorgabe der Dialoge: markierte Variante, sonst die erste.</summary>
        private int? VorgabeVariante
        {
            get
            {
                // A marked variant is preselected. A marked master project does not count.
                VarianteZeile? ausgewaehlt = Markierte;
                if (ausgewaehlt is { IstStamm: false })
                {
                    return ausgewaehlt.IdProjekt;
                }
                // Otherwise the first variant is preselected, and with no variants the result is
                // null.
                IReadOnlyList<(int Id, string Name)> liste = Variantenliste;
                return liste.Count > 0 ? liste[0].Id : null;
            }
        }

        /// <summary>Der Hinweis des Anlegen-Dialogs mit dem Stammnamen.</summary>
        private string AnlegenHinweis => string.Format(AnlegenHinweisFormat ?? "", Stammname);

        /// <summary>Die Zielname-Vorgabe des Anlegen-Dialogs.</summary>
        private string ZielnameNeu(string bezeichner) => Zielname?.Invoke(0, bezeichner) ?? "";

        /// <summary>Die Zielname-Vorgabe des Umbenennen-Dialogs.</summary>
        private string ZielnameUmbenannt(int id, string bezeichner) => Zielname?.Invoke(id, bezeichner) ?? "";

        /// <summary>
        /// Prüft einen Sperrgrund und legt ihn in die Statuszeile; <c>true</c> sperrt.
        /// </summary>
        /// <param name="grund">Der Sperrgrund; <c>null</c> ist nicht gesperrt.</param>
        private bool Gesperrt(string? grund)
        {
            // A null reason means not locked and leaves the status unchanged.
            if (grund == null)
            {
                return false;
            }
            // The reason is written into the status line as a side effect, which is how a click on
            // an aria-disabled button becomes visible feedback.
            _status = grund;
            return true;
        }

        /// <summary>
        /// Öffnet den Anlegen-Dialog, sofern das Anlegen verdrahtet und nicht gesperrt ist.
        /// </summary>
        private void AnlegenOeffnen()
        {
            // The delegate check and the lock check both run on click, because the button stays
            // clickable even while locked.
            if (VarianteAnlegen == null || Gesperrt(AnlegenSperrgrund))
            {
                return;
            }
            // Any message from an earlier attempt is cleared before the dialog opens.
            _dialogMeldung = "";
            _anlegenOffen = true;
        }

        /// <summary>Das Ergebnis des Anlegen-Dialogs: anlegen; bei Misserfolg bleibt der Dialog mit der Meldung offen.</summary>
        private void AnlegenFertig(VarianteAnlegenWahl? wahl)
        {
            // A null result means cancel, whether from the dialog or from the overlay's close
            // handler. The delegate is checked again because parameters can change while the
            // dialog is open.
            if (wahl is not { } w || VarianteAnlegen == null)
            {
                _anlegenOffen = false;
                _dialogMeldung = "";
                return;
            }

            // The delegate receives the chosen source id and the identifier, and its result
            // decides whether the dialog closes.
            VariantenAktionErgebnis ergebnis = VarianteAnlegen(w.QuelleId, w.Bezeichner);
            if (!ergebnis.Gelungen)
            {
                // On failure only the message changes. The dialog stays open, and it shows the
                // message through its Meldung parameter.
                _dialogMeldung = ergebnis.Meldung;
                return;
            }

            _anlegenOffen = false;
            _dialogMeldung = "";
            // The snapshot is reloaded first, because Auffrischen resets _status. The success
            // message is then written afterwards so it stays visible.
            Auffrischen();
            if (!string.IsNullOrEmpty(ergebnis.Meldung))
            {
                _status = ergebnis.Meldung;
            }
        }

        /// <summary>
        /// Öffnet den Umbenennen-Dialog, sofern das Umbenennen verdrahtet und nicht gesperrt ist.
        /// </summary>
        private void UmbenennenOeffnen()
        {
            // Renaming is locked by the variant-wide reason, that is no variants or a run in
            // progress.
            if (VarianteUmbenennen == null || Gesperrt(VariantenSperrgrund))
            {
                return;
            }
            _dialogMeldung = "";
            _umbenennenOffen = true;
        }

        /// <summary>Das Ergebnis des Umbenennen-Dialogs: umbenennen; bei Misserfolg bleibt der Dialog mit der Meldung offen.</summary>
        private void UmbenennenFertig(VarianteUmbenennenWahl? wahl)
        {
            // Cancelling works as in AnlegenFertig: the flag and the message are reset and nothing
            // is called.
            if (wahl is not { } w || VarianteUmbenennen == null)
            {
                _umbenennenOffen = false;
                _dialogMeldung = "";
                return;
            }

            // The chosen variant id and the new identifier are passed on. On failure the dialog
            // stays open with the returned message.
            VariantenAktionErgebnis ergebnis = VarianteUmbenennen(w.VarianteId, w.Bezeichner);
            if (!ergebnis.Gelungen)
            {
                _dialogMeldung = ergebnis.Meldung;
                return;
            }

            _umbenennenOffen = false;
            _dialogMeldung = "";
            // The reload comes before the message again, so the rename result is not overwritten
            // by the snapshot's status line.
            Auffrischen();
            if (!string.IsNullOrEmpty(ergebnis.Meldung))
            {
                _status = ergebnis.Meldung;
            }
        }

        /// <summary>
        /// Opens the variant selection for deleting, with the same delegate and lock checks as
        /// renaming.
        /// </summary>
        private void LoeschenOeffnen()
        {
            if (VarianteLoeschen == null || Gesperrt(VariantenSperrgrund))
            {
                return;
            }
            _loeschenOffen = true;
        }

        /// <summary>
        /// Receives the selection and starts the confirmation step.
        /// </summary>
        private void LoeschenFertig(int? id)
        {
            // The selection dialog always closes, whatever was chosen.
            _loeschenOffen = false;
            // Cancelling, an id of 0 or less, or a missing LoeschFrage delegate all end the chain
            // here.
            if (id == null || id.Value <= 0 || LoeschFrage == null)
            {
                return;
            }
            // An empty question from the owner aborts silently, which lets the owner refuse
            // deletion of a given id.
            string frage = LoeschFrage(id.Value);
            if (string.IsNullOrEmpty(frage))
            {
                return;
            }
            // The id is kept in _loeschId, because the confirmation, the same-name count and the
            // delete itself all run in later handlers.
            _loeschId = id.Value;
            _loeschfrage = frage;
            _loeschfrageOffen = true;
        }

        /// <summary>
        /// Handles the answer to the general confirmation.
        /// </summary>
        private void LoeschenBeantwortet(bool? antwort)
        {
            _loeschfrageOffen = false;
            // Anything other than an explicit yes ends the chain. _loeschId keeps its value but is
            // overwritten the next time LoeschenFertig runs.
            if (antwort != true || VarianteLoeschen == null)
            {
                return;
            }
            // The same-name question only happens when both a counting delegate and a question
            // format are set. Otherwise a single delete follows right away.
            if (NamensAnzahl != null && !string.IsNullOrEmpty(MehrdeutigFormat))
            {
                // The count uses the project name of the stored id from the current snapshot. For
                // example, three projects named "Haus - A" give 3, so the second question opens
                // and reports that number.
                _anzahlGleicher = NamensAnzahl(LoeschProjektname);
                if (_anzahlGleicher > 1)
                {
                    _mehrdeutigOffen = true;
                    return;
                }
            }
            // With one or no same-named project, only the chosen variant is deleted.
            Loeschen(false);
        }

        /// <summary>
        /// Handles the answer to the same-name question.
        /// </summary>
        private void MehrdeutigBeantwortet(bool? antwort)
        {
            _mehrdeutigOffen = false;
            // A no or a cancel ends the chain without deleting anything, not even the single
            // chosen variant.
            if (antwort != true)
            {
                return;
            }
            // Yes passes true, so the delete delegate removes every variant with the same name.
            Loeschen(true);
        }

        /// <summary>Löscht die vorgemerkte Variante und frischt auf.</summary>
        /// <param name="alleGleichenNamens">Alle Varianten gleichen Namens löschen.</param>
        private void Loeschen(bool alleGleichenNamens)
        {
            // The delegate and a stored id are both required. After a finished delete the id is 0,
            // so a repeated call does nothing.
            if (VarianteLoeschen == null || _loeschId <= 0)
            {
                return;
            }
            string meldung = VarianteLoeschen(_loeschId, alleGleichenNamens);
            // The stored id is cleared right after the delete call and before reloading, so it
            // cannot point at a project that no longer exists.
            _loeschId = 0;
            // The reload comes before the message, because Auffrischen resets the status line.
            Auffrischen();
            if (!string.IsNullOrEmpty(meldung))
            {
                _status = meldung;
            }
        }

        /// <summary>Der Projektname der zu löschenden Variante.</summary>
        private string LoeschProjektname => Zeile(_loeschId)?.Projektname ?? "";

        /// <summary>Die Mehrdeutigkeits-Rückfrage mit Namen und Anzahl.</summary>
        private string MehrdeutigFrage => string.Format(MehrdeutigFormat ?? "", LoeschProjektname, _anzahlGleicher);

        /// <summary>
        /// Der Simulationslauf: meldet die Schritte in die Statuszeile, lädt danach neu und zeigt
        /// Kopfmeldung und Hinweise als Warnbanner über der Übersicht.
        /// </summary>
        private async Task Simulieren()
        {
            // The flag prevents a second run from starting while one is in progress, even though
            // the button is also disabled during a run.
            if (_laeuft || Simulation == null)
            {
                return;
            }
            _laeuft = true;
            _meldung = "";
            _hinweise = [];
            // An immediate render shows the disabled button, the cleared banner and the lock
            // reasons before the first await.
            StateHasChanged();
            try
            {
                // Each step reported by the run is passed to Melden, which may be called from
                // another thread.
                LaufErgebnis ergebnis = await Simulation(s => Melden(s));
                // On cancel the snapshot is not reloaded and only the cancel text is shown. The
                // return still runs the finally block, so _laeuft is reset.
                if (ergebnis.Abgebrochen)
                {
                    _status = StatusAbgebrochen;
                    return;
                }
                // The reload happens before the banner is set. Auffrischen leaves the banner alone
                // but resets the status line, which the run's Statuszeile may replace below.
                Auffrischen();
                // A header with hints takes precedence. Otherwise the plain message is shown
                // without hints, and an empty message hides the banner.
                if (!string.IsNullOrEmpty(ergebnis.Meldungskopf))
                {
                    _meldung = ergebnis.Meldungskopf;
                    _hinweise = ergebnis.Laufhinweise ?? [];
                }
                else
                {
                    _meldung = ergebnis.Meldung ?? "";
                    _hinweise = [];
                }

                // The run's status line replaces the snapshot's status only when it has text.
                if (!string.IsNullOrEmpty(ergebnis.Statuszeile))
                {
                    _status = ergebnis.Statuszeile;
                }
            }
            finally
            {
                // The finally block unlocks the page even when the simulation throws, so the
                // button and the management actions are usable again.
                _laeuft = false;
                StateHasChanged();
            }
        }

        /// <summary>Legt einen Laufschritt in die Statuszeile; der Lauf kann aus einem Hintergrundfaden melden.</summary>
        private void Melden(Laufschritt schritt)
            => InvokeAsync(() =>
            {
                // With a known total the step count comes first. For example, Aktuell 3, Gesamt 10
                // and text "Lastgang" give "(3/10) Lastgang". With Gesamt 0, only the text is
                // shown.
                _status = schritt.Gesamt > 0
                    ? $"({schritt.Aktuell}/{schritt.Gesamt}) {schritt.Text}"
                    : schritt.Text;
                // InvokeAsync moves the update onto the renderer's context, and StateHasChanged is
                // needed because the call does not come from a UI event.
                StateHasChanged();
            });

        /// <summary>Öffnet den Übernahme-Dialog mit den Parametern der Vergleichszeile.</summary>
        private void UebernahmeOeffnen(VergleichZeile zeile)
        {
            // Without UebernahmeGaben no dialog can be built. The render method normally shows no
            // button in that case anyway.
            if (UebernahmeGaben == null)
            {
                return;
            }
            // The owner may refuse a row by returning null, and then nothing opens.
            IReadOnlyDictionary<string, object>? gaben = UebernahmeGaben(zeile);
            if (gaben == null)
            {
                return;
            }
            // The row is stored before _gaben, which is what opens the overlay, so
            // UebernahmeFertig can find the row when the dialog closes.
            _uebernahmezeile = zeile;
            _gaben = gaben;
        }

        /// <summary>Schließt den Übernahme-Dialog und führt bei einem Ergebnis die Übernahme aus.</summary>
        private void UebernahmeFertig(BkUebernahmeErgebnis? ergebnis)
        {
            // The row is taken into a local variable and both fields are cleared first, so the
            // dialog closes on every path, including cancel.
            VergleichZeile? zeile = _uebernahmezeile;
            _uebernahmezeile = null;
            _gaben = null;
            // A null result, a missing row or a missing Uebernehmen delegate ends here without any
            // change.
            if (ergebnis == null || zeile == null || Uebernehmen == null)
            {
                return;
            }
            // The takeover receives the stored row and the source id chosen in the dialog.
            string meldung = Uebernehmen(zeile, ergebnis.QuelleId);
            // The reload comes before the message, because Auffrischen resets the status line.
            Auffrischen();
            if (!string.IsNullOrEmpty(meldung))
            {
                _status = meldung;
            }
        }
    }
}
