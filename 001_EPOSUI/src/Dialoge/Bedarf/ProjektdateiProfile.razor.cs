/*
 * Shows a button that loads a preview of the profiles read from a project file and, once the
 * preview is open, renders it with buttons that write those profiles into the project. Clicking
 * the button awaits Weg.Laden and stores the result in _vorschau. The render then shows a header
 * and either the rejection text or a table of lists, the read messages and the action buttons. A
 * write calls Weg.Uebernehmen and keeps its result in _ergebnis, and Schliessen clears the preview
 * again. _beschaeftigt and _sperrhinweis are shared by the render and both handlers, so a click
 * that is currently locked only shows its reason and changes nothing else.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Profile einer Projektdatei aufnehmen oder ersetzen.
    ///
    /// Der Dialog zeigt, welche Listen gelernt sind, mit Zonen und Stand zum Projekt,
    /// nennt die Meldungen der Lesung und schreibt auf Wunsch die Profile ins Projekt:
    /// uebernehmen, ergaenzen oder ersetzen.
    /// </summary>
    public class ProjektdateiProfile : ComponentBase
    {
        /// <summary>
        /// The open preview; null means the dialog part is not rendered. Only Oeffnen sets it, and
        /// only to a non-null load result. Schliessen clears it.
        /// </summary>
        private ProjektdateiProfileVorschau _vorschau;
        /// <summary>
        /// Result of the last write. While it is non-null the action buttons are hidden, so each
        /// loaded preview allows one write until Oeffnen loads again and resets it.
        /// </summary>
        private ProjektdateiProfileErgebnis _ergebnis;
        /// <summary>
        /// True while Laden is awaited or Uebernehmen runs. It switches button titles and
        /// aria-disabled, and the handlers read it to refuse a second action.
        /// </summary>
        private bool _beschaeftigt;

        // Der Grund, aus dem die letzte Eingabe gesperrt war; null, solange keine Sperre greift.
        private string _sperrhinweis;

        /// <summary>
        /// Supplies Laden, Uebernehmen and the texts. Unless both Laden and Uebernehmen are set,
        /// the component renders nothing at all.
        /// </summary>
        [Parameter]
        public ProjektdateiProfileWeg Weg { get; set; }

        /// <summary>
        /// When null, the open button falls back to T.KnopfBlatt.
        /// </summary>
        [Parameter]
        public string Knopftext { get; set; }

        /// <summary>
        /// Raised only after Uebernehmen returns an Ok result, and only if the parent bound a
        /// handler.
        /// </summary>
        [Parameter]
        public EventCallback Uebernommen { get; set; }

        /// <summary>
        /// Render tree written by hand. The sequence numbers are fixed per call site and let
        /// Blazor's diff match elements between renders, so they must stay constant and unique for
        /// each site when the markup changes.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            var weg = Weg;
            // Both delegates are required here, so the handlers' own null checks only matter if
            // Weg changes after rendering.
            if (weg != null && weg.Laden != null && weg.Uebernehmen != null)
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "epos-projektdateiprofile");

                __builder.OpenElement(2, "button");
                __builder.AddAttribute(3, "type", "button");
                __builder.AddAttribute(4, "class", "epos-knopf epos-projektdateiprofile-oeffnen");
                __builder.AddAttribute(5, "data-aktion", "projektdateiprofile");
                // A null value omits the attribute. The button stays clickable even when marked
                // disabled, which is why Oeffnen checks _beschaeftigt itself.
                __builder.AddAttribute(6, "aria-disabled", _beschaeftigt ? "true" : null);
                __builder.AddAttribute(7, "title", _beschaeftigt ? T.GrundBeschaeftigt : T.Tooltip);
                __builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Oeffnen));
                __builder.AddContent(9, Knopftext ?? T.KnopfBlatt);
                __builder.CloseElement();

                // A local copy keeps the whole render working on one preview instance.
                var v = _vorschau;
                if (v is not null)
                {
                    __builder.OpenElement(10, "section");
                    __builder.AddAttribute(11, "class", "epos-projektdateiprofile-vorschau");
                    // The polite live region lets screen readers announce the preview content when
                    // it appears or changes.
                    __builder.AddAttribute(12, "aria-live", "polite");

                    __builder.OpenElement(13, "p");
                    __builder.AddAttribute(14, "class", "epos-projektdateiprofile-kopf");
                    // T.Ueberschrift is a format string that receives Dateiname and Kategorie as
                    // arguments 0 and 1.
                    __builder.AddContent(15, string.Format(CultureInfo.CurrentCulture, T.Ueberschrift,
                        v.Dateiname, v.Kategorie));
                    __builder.CloseElement();

                    // A rejected preview shows only its rejection text in place of table, messages
                    // and write buttons. The lock hint, any result and the close button below
                    // still render.
                    if (v.Abgelehnt)
                    {
                        __builder.OpenElement(16, "p");
                        __builder.AddAttribute(17, "class", "epos-projektdateiprofile-ablehnung");
                        __builder.AddAttribute(18, "role", "alert");
                        __builder.AddContent(19, v.Ablehnung);
                        __builder.CloseElement();
                    }
                    else
                    {
                        __builder.OpenElement(20, "p");
                        __builder.AddAttribute(21, "class", "epos-leisezeile epos-projektdateiprofile-herkunft");
                        __builder.AddContent(22, T.HinweisHerkunft);
                        __builder.CloseElement();

                        // The table appears only when lists were learned. With zero rows the write
                        // buttons stay visible but are locked with GrundKeine.
                        if (v.Zeilen.Count > 0)
                        {
                            __builder.OpenElement(23, "div");
                            __builder.AddAttribute(24, "class", "epos-raster-huelle epos-projektdateiprofile-rahmen");
                            __builder.OpenElement(25, "table");
                            __builder.AddAttribute(26, "class", "epos-raster epos-projektdateiprofile-tabelle");

                            __builder.OpenElement(27, "thead");
                            __builder.OpenElement(28, "tr");
                            __builder.OpenElement(29, "th");
                            __builder.AddAttribute(30, "scope", "col");
                            __builder.AddContent(31, T.SpalteNummer);
                            __builder.CloseElement();
                            __builder.OpenElement(32, "th");
                            __builder.AddAttribute(33, "scope", "col");
                            __builder.AddContent(34, T.SpalteName);
                            __builder.CloseElement();
                            __builder.OpenElement(35, "th");
                            __builder.AddAttribute(36, "scope", "col");
                            __builder.AddContent(37, T.SpalteWerte);
                            __builder.CloseElement();
                            __builder.OpenElement(38, "th");
                            __builder.AddAttribute(39, "scope", "col");
                            __builder.AddContent(40, T.SpalteZonen);
                            __builder.CloseElement();
                            __builder.OpenElement(41, "th");
                            __builder.AddAttribute(42, "scope", "col");
                            __builder.AddContent(43, T.SpalteStand);
                            __builder.CloseElement();
                            __builder.CloseElement();
                            __builder.CloseElement();

                            __builder.OpenElement(44, "tbody");
                            foreach (var z in v.Zeilen)
                            {
                                __builder.OpenElement(45, "tr");
                                __builder.AddAttribute(46, "class", "epos-projektdateiprofile-zeile");
                                // data-nummer and data-vorhanden mark each row, with vorhanden
                                // written as "1" or "0".
                                __builder.AddAttribute(47, "data-nummer", z.Nummer);
                                __builder.AddAttribute(48, "data-vorhanden", z.Vorhanden ? "1" : "0");
                                __builder.OpenElement(49, "td");
                                __builder.AddContent(50, z.Nummer);
                                __builder.CloseElement();
                                __builder.OpenElement(51, "td");
                                __builder.AddContent(52, z.Bezeichner);
                                __builder.CloseElement();
                                __builder.OpenElement(53, "td");
                                __builder.AddAttribute(54, "class", "epos-projektdateiprofile-werte");
                                __builder.AddContent(55, z.Werte);
                                __builder.CloseElement();
                                __builder.OpenElement(56, "td");
                                // Zonen is formatted as a number in the current culture, matching
                                // the culture used for the header.
                                __builder.AddContent(57, z.Zonen.ToString(CultureInfo.CurrentCulture));
                                __builder.CloseElement();
                                __builder.OpenElement(58, "td");
                                // Vorhanden decides the per-row status text: an existing list
                                // shows StandVorhanden, otherwise StandNeu.
                                __builder.AddContent(59, z.Vorhanden ? T.StandVorhanden : T.StandNeu);
                                __builder.CloseElement();
                                __builder.CloseElement();
                            }
                            __builder.CloseElement();

                            __builder.CloseElement();
                            __builder.CloseElement();
                        }

                        if (v.Meldungen.Count > 0)
                        {
                            __builder.OpenElement(60, "p");
                            __builder.AddAttribute(61, "class", "epos-projektdateiprofile-meldungstitel");
                            __builder.AddContent(62, T.Meldungen);
                            __builder.CloseElement();
                            __builder.OpenElement(63, "ul");
                            __builder.AddAttribute(64, "class", "epos-projektdateiprofile-meldungen");
                            foreach (var m in v.Meldungen)
                            {
                                __builder.OpenElement(65, "li");
                                __builder.AddContent(66, m);
                                __builder.CloseElement();
                            }
                            __builder.CloseElement();
                        }

                        // Once any result exists, whether Ok or not, the question and action
                        // buttons disappear and only the result and the close button remain.
                        if (_ergebnis is null)
                        {
                            if (v.KategorieVorhanden)
                            {
                                __builder.OpenElement(67, "p");
                                __builder.AddAttribute(68, "class", "epos-projektdateiprofile-frage");
                                __builder.AddAttribute(69, "role", "status");
                                __builder.AddContent(70, string.Format(CultureInfo.CurrentCulture, T.KategorieVorhanden,
                                    v.Kategorie));
                                __builder.CloseElement();
                            }

                            __builder.OpenElement(71, "div");
                            __builder.AddAttribute(72, "class", "epos-projektdateiprofile-knoepfe");
                            // A new category offers one button, Uebernehmen. An existing category
                            // offers Ergaenzen and Ersetzen. Uebernehmen and Ergaenzen both call
                            // Schreiben(false), and Schreiben tells them apart by
                            // KategorieVorhanden.
                            if (!v.KategorieVorhanden)
                            {
                                __builder.OpenElement(73, "button");
                                __builder.AddAttribute(74, "type", "button");
                                __builder.AddAttribute(75, "class", "epos-knopf epos-projektdateiprofile-uebernehmen");
                                // A null reason omits both aria-disabled and title. A non-null
                                // reason marks the button and explains why it is locked.
                                __builder.AddAttribute(76, "aria-disabled", UebernehmenSperre(v) == null ? null : "true");
                                __builder.AddAttribute(77, "title", UebernehmenSperre(v));
                                __builder.AddAttribute(78, "onclick",
                                    EventCallback.Factory.Create<MouseEventArgs>(this, () => Schreiben(false)));
                                __builder.AddContent(79, T.KnopfUebernehmen);
                                __builder.CloseElement();
                            }
                            else
                            {
                                __builder.OpenElement(80, "button");
                                __builder.AddAttribute(81, "type", "button");
                                __builder.AddAttribute(82, "class", "epos-knopf epos-projektdateiprofile-ergaenzen");
                                // Ergaenzen is additionally locked when no new lists exist, via
                                // ErgaenzenSperre.
                                __builder.AddAttribute(83, "aria-disabled", ErgaenzenSperre(v) == null ? null : "true");
                                __builder.AddAttribute(84, "title", ErgaenzenSperre(v));
                                __builder.AddAttribute(85, "onclick",
                                    EventCallback.Factory.Create<MouseEventArgs>(this, () => Schreiben(false)));
                                __builder.AddContent(86, T.KnopfErgaenzen);
                                __builder.CloseElement();

                                __builder.OpenElement(87, "button");
                                __builder.AddAttribute(88, "type", "button");
                                __builder.AddAttribute(89, "class", "epos-knopf epos-projektdateiprofile-ersetzen");
                                // Ersetzen uses only the Uebernehmen lock. Replacing therefore
                                // stays possible when every list is already present and Ergaenzen
                                // is locked.
                                __builder.AddAttribute(90, "aria-disabled", UebernehmenSperre(v) == null ? null : "true");
                                __builder.AddAttribute(91, "title", UebernehmenSperre(v));
                                __builder.AddAttribute(92, "onclick",
                                    EventCallback.Factory.Create<MouseEventArgs>(this, () => Schreiben(true)));
                                __builder.AddContent(93, T.KnopfErsetzen);
                                __builder.CloseElement();
                            }
                            __builder.CloseElement();
                        }
                    }

                    // Shown whenever the last click was refused, including on a rejected preview.
                    if (_sperrhinweis is not null)
                    {
                        __builder.OpenElement(94, "p");
                        __builder.AddAttribute(95, "class", "epos-projektdateiprofile-sperrhinweis");
                        __builder.AddAttribute(96, "role", "status");
                        __builder.AddContent(97, _sperrhinweis);
                        __builder.CloseElement();
                    }

                    var e = _ergebnis;
                    if (e is not null)
                    {
                        __builder.OpenElement(98, "p");
                        __builder.AddAttribute(99, "class", "epos-projektdateiprofile-ergebnis");
                        // A failed result is announced as an alert and a successful one as a
                        // status. data-ok exposes the same outcome as "1" or "0".
                        __builder.AddAttribute(100, "role", e.Ok ? "status" : "alert");
                        __builder.AddAttribute(101, "data-ok", e.Ok ? "1" : "0");
                        __builder.AddContent(102, e.Meldung);
                        __builder.CloseElement();

                        if (e.Ok)
                        {
                            __builder.OpenElement(103, "p");
                            __builder.AddAttribute(104, "class", "epos-projektdateiprofile-zuordnung");
                            __builder.AddContent(105, T.HinweisZuordnung);
                            __builder.CloseElement();
                        }

                        // Extra messages from the write are listed after the main result text.
                        foreach (var m in e.Meldungen)
                        {
                            __builder.OpenElement(106, "p");
                            __builder.AddAttribute(107, "class", "epos-leisezeile");
                            __builder.AddContent(108, m);
                            __builder.CloseElement();
                        }
                    }

                    // The close button carries no lock and works even while busy.
                    __builder.OpenElement(109, "div");
                    __builder.AddAttribute(110, "class", "epos-projektdateiprofile-knoepfe");
                    __builder.OpenElement(111, "button");
                    __builder.AddAttribute(112, "type", "button");
                    __builder.AddAttribute(113, "class", "epos-knopf epos-projektdateiprofile-schliessen");
                    __builder.AddAttribute(114, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Schliessen));
                    __builder.AddContent(115, T.KnopfSchliessen);
                    __builder.CloseElement();
                    __builder.CloseElement();

                    __builder.CloseElement();
                }

                __builder.CloseElement();
            }
        }

        /// <summary>
        /// Der Wortlaut des Dialogs; ohne eigene Texte der Weg-Hand die Vorgaben.
        /// </summary>
        private ProjektdateiProfileTexte T => Weg?.Texte ?? new ProjektdateiProfileTexte();

        /// <summary>True waehrend eine Vorschau offen steht.</summary>
        public bool VorschauOffen => _vorschau is not null;

        /// <summary>
        /// Warum die Uebernahme gesperrt ist, als Grund zu nennen — null, wenn sie es nicht ist.
        /// Gesperrt ist sie waehrend eines laufenden Vorgangs und wenn keine Liste gelernt ist.
        /// </summary>
        private string UebernehmenSperre(ProjektdateiProfileVorschau v)
        {
            // Busy is checked first, so while busy its reason wins over the empty-table reason.
            if (_beschaeftigt)
            {
                return T.GrundBeschaeftigt;
            }

            // A preview without rows has nothing to write.
            if (v.Zeilen.Count == 0)
            {
                return T.GrundKeine;
            }

            return null;
        }

        /// <summary>
        /// Warum die Ergaenzung gesperrt ist. Ohne neue Listen ergaenzt sie nichts;
        /// dann nennt der Grund, dass alle schon vorhanden sind.
        /// </summary>
        private string ErgaenzenSperre(ProjektdateiProfileVorschau v)
        {
            // Every Uebernehmen reason also locks Ergaenzen. For example, a busy component with
            // Neue equal to 0 reports GrundBeschaeftigt rather than GrundAlleDa.
            var grund = UebernehmenSperre(v);
            if (grund is not null)
            {
                return grund;
            }

            // For example, three rows that are all vorhanden give Neue 0, so adding would write
            // nothing and the reason is GrundAlleDa.
            return v.Neue == 0 ? T.GrundAlleDa : null;
        }

        /// <summary>Die Vorschau ueber die Weg-Hand holen und oeffnen.</summary>
        private async Task Oeffnen()
        {
            // Without a loader there is nothing to open.
            if (Weg?.Laden is null)
            {
                return;
            }

            // A click during a running load only shows the busy reason and starts no second load.
            if (_beschaeftigt)
            {
                _sperrhinweis = T.GrundBeschaeftigt;
                return;
            }

            // Clears a hint from an earlier refused click before the new load.
            _sperrhinweis = null;
            _beschaeftigt = true;
            try
            {
                // Because the handler awaits here, Blazor renders once before the load completes,
                // which shows the busy title. It renders again after the load finishes.
                var vorschau = await Weg.Laden();
                // A null load leaves any previous preview and result as they were. The finally
                // block still clears the busy flag.
                if (vorschau is null)
                {
                    return;
                }

                // A fresh preview drops the old result, so the action buttons appear again.
                _vorschau = vorschau;
                _ergebnis = null;
            }
            finally
            {
                // Runs even if Laden throws, so a failed load does not leave the component locked.
                // The exception itself still propagates.
                _beschaeftigt = false;
            }
        }

        /// <summary>
        /// Die Profile schreiben lassen und das Ergebnis zeigen. Gelingt es, erfaehrt
        /// das aufrufende Fenster davon ueber Uebernommen.
        ///
        /// Die Sperre wird auch beim Klick geprueft: ein als gesperrt markierter Schalter
        /// loest nichts aus, sondern nennt seinen Grund.
        /// </summary>
        private async Task Schreiben(bool ersetzen)
        {
            // Snapshot of the preview, so the lock check and the write refer to the same instance.
            var vorschau = _vorschau;
            if (vorschau is null || Weg?.Uebernehmen is null)
            {
                return;
            }

            // Ersetzen, and Uebernehmen for a new category, use UebernehmenSperre. Only Ergaenzen
            // on an existing category uses the stricter ErgaenzenSperre. For example, with
            // KategorieVorhanden true, ersetzen false and Neue 0, the hint becomes GrundAlleDa and
            // nothing is written. An allowed click resets the hint to null.
            _sperrhinweis = ersetzen || !vorschau.KategorieVorhanden
                ? UebernehmenSperre(vorschau)
                : ErgaenzenSperre(vorschau);
            if (_sperrhinweis is not null)
            {
                return;
            }

            // Uebernehmen runs synchronously, so the flag is true only for the duration of that
            // call. The finally block clears it even if the call throws.
            _beschaeftigt = true;
            try
            {
                _ergebnis = Weg.Uebernehmen(ersetzen);
            }
            finally
            {
                _beschaeftigt = false;
            }

            // The parent is notified only after a successful write. After the awaited callback,
            // the component renders again.
            if (_ergebnis.Ok && Uebernommen.HasDelegate)
            {
                await Uebernommen.InvokeAsync();
            }
        }

        /// <summary>Die Vorschau schliessen.</summary>
        private void Schliessen()
        {
            // Clears the preview, the result and the hint, so the next open starts without old
            // output. A load still pending is not cancelled; if it returns a preview, the dialog
            // opens again.
            _vorschau = null;
            _ergebnis = null;
            _sperrhinweis = null;
        }
    }
}
