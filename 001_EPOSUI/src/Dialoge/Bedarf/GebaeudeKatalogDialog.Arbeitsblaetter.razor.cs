/*
 * Renders the building catalogue dialog's secondary sheets, its sub-dialogs and its footer, and
 * adapts the callbacks of child components to the dialog's shared handlers. Each XZeichnen method
 * writes into the RenderTreeBuilder it is given. It draws its part only while the matching state
 * is set: a non-null parameter set or way object, or a true flag. Every callback is bound to this
 * component, so the component re-renders after each one, and a method such as BlattASchliessen
 * that clears a flag removes its part on that render. The small forwarding methods bind a fixed
 * area key ("nutzung", "anlage", "pruefen", "simulation") or a fixed cancel value to the class's
 * shared handlers.
 */
using EPOS.UI;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using EPOS.UI.Dialoge.Import;
using KiKern;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf
{
    public partial class GebaeudeKatalogDialog : ComponentBase, IDisposable
    {
        /// <summary>
        /// Opens the material-assignment dialog only while _baustoffzuordnungenGaben holds a
        /// parameter set. The set is splatted first, so the explicit TitelAnzeigen=false and
        /// Geschlossen added after it override any entries of the same name in the set. On closing,
        /// the dialog reports an int? to BaustoffzuordnungenFertig.
        /// </summary>
        private void BaustoffzuordnungenZeichnen(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
        {
            if (_baustoffzuordnungenGaben != null)
            {
                // The integer given with each frame is its fixed sequence number. Blazor's diff
                // matches frames across renders by this number, so each call site keeps its own
                // constant value even when a branch is skipped.
                __builder3.OpenComponent<EPOS.UI.Dialoge.Bedarf.BaustoffzuordnungenDialog>(
729);
__builder3.AddMultipleAttributes(
730, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<System.String, System.Object>>>(_baustoffzuordnungenGaben));
__builder3.AddComponentParameter(
731, "TitelAnzeigen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
__builder3.AddComponentParameter(
732, "Geschlossen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<int?>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int?>(this, BaustoffzuordnungenFertig)));
                __builder3.CloseComponent();
            }
        }

        /// <summary>
        /// Same pattern as the material dialog, here for BedarfsProfileDialog driven by
        /// _brauchwasserGaben. TitelText is forced to an empty string after the splatted set, and
        /// the close callback delivers a bool to BrauchwasserGeschlossen.
        /// </summary>
        private void BrauchwasserZeichnen(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
        {
            if (_brauchwasserGaben != null)
            {
                __builder3.OpenComponent<EPOS.UI.Dialoge.Bedarf.BedarfsProfileDialog>(
738);
__builder3.AddMultipleAttributes(
739, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<System.String, System.Object>>>(_brauchwasserGaben));
__builder3.AddComponentParameter(
740, "TitelText", "");
__builder3.AddComponentParameter(
741, "Geschlossen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Boolean>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Boolean>(this, BrauchwasserGeschlossen)));
                __builder3.CloseComponent();
            }
        }

        /// <summary>
        /// Same pattern again, for SonneneintragsanteileDialog driven by _anteileGaben. The empty
        /// TitelText overrides the set, and closing reports a bool to AnteileGeschlossen.
        /// </summary>
        private void AnteileZeichnen(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
        {
            if (_anteileGaben != null)
            {
                __builder3.OpenComponent<EPOS.UI.Dialoge.Bedarf.SonneneintragsanteileDialog>(
747);
__builder3.AddMultipleAttributes(
748, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<System.String, System.Object>>>(_anteileGaben));
__builder3.AddComponentParameter(
749, "TitelText", "");
__builder3.AddComponentParameter(
750, "Geschlossen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Boolean>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Boolean>(this, AnteileGeschlossen)));
                __builder3.CloseComponent();
            }
        }

        /// <summary>
        /// Unlike the other dialogs, this one is gated by the flag _luftOffen rather than by a
        /// parameter set. It reads the zone choices and the current air flows straight from
        /// _arbeit. On closing, it returns an IReadOnlyList&lt;ZonenluftstromDaten&gt; to
        /// LuftaustauschFertig.
        /// </summary>
        private void LuftaustauschZeichnen(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
        {
            if (_luftOffen)
            {
                __builder3.OpenComponent<EPOS.UI.Dialoge.Bedarf.LuftaustauschDialog>(
756);
__builder3.AddComponentParameter(
757, "Zonen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyList<EPOS.UI.Dialoge.Bedarf.NachbarzoneWahl>>(_arbeit.Zonenwahl));
__builder3.AddComponentParameter(
758, "Luftstroeme", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyList<EPOS.UI.Dialoge.Bedarf.ZonenluftstromDaten>>(_arbeit.Luftstroeme));
__builder3.AddComponentParameter(
759, "Texte", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Dialoge.Bedarf.LuftaustauschTexte>(LuftaustauschTexte));
__builder3.AddComponentParameter(
760, "TitelAnzeigen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(false));
__builder3.AddComponentParameter(
761, "Geschlossen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Collections.Generic.IReadOnlyList<EPOS.UI.Dialoge.Bedarf.ZonenluftstromDaten>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Collections.Generic.IReadOnlyList<EPOS.UI.Dialoge.Bedarf.ZonenluftstromDaten>>(this, LuftaustauschFertig)));
                __builder3.CloseComponent();
            }
        }

        /// <summary>
        /// Sheet B shows AufbauSchnellzuordnung for the way object _blattB. Sheets B and C both
        /// route Geschlossen to BlattFertig and Geaendert to BlattGeaendert, so those two handlers
        /// serve either sheet and cannot tell from the call which sheet sent it.
        /// </summary>
        private void BlattBZeichnen(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
        {
            if (_blattB != null)
            {
                __builder3.OpenComponent<EPOS.UI.Bausteine.AufbauSchnellzuordnung>(
776);
__builder3.AddComponentParameter(
777, "Weg", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Dialoge.Bedarf.AufbauSchnellzuordnungWeg>(_blattB));
__builder3.AddComponentParameter(
778, "Geschlossen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, BlattFertig)));
__builder3.AddComponentParameter(
779, "Geaendert", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, BlattGeaendert)));
__builder3.AddComponentParameter(
780, "OhneTitel", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                __builder3.CloseComponent();
            }
        }

        /// <summary>
        /// Sheet C shows FehlendeBauteile for _blattC. It is wired exactly like sheet B and adds
        /// KopfImWirt=true.
        /// </summary>
        private void BlattCZeichnen(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
        {
            if (_blattC != null)
            {
                __builder3.OpenComponent<EPOS.UI.Bausteine.FehlendeBauteile>(
800);
__builder3.AddComponentParameter(
801, "Weg", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Dialoge.Bedarf.FehlendeBauteileWeg>(_blattC));
__builder3.AddComponentParameter(
802, "Geschlossen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, BlattFertig)));
__builder3.AddComponentParameter(
803, "Geaendert", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, BlattGeaendert)));
__builder3.AddComponentParameter(
804, "OhneTitel", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
__builder3.AddComponentParameter(
805, "KopfImWirt", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(true));
                __builder3.CloseComponent();
            }
        }

        /// <summary>
        /// Cancel path for sheet D. It reuses the editor's close handler with false, the same bool
        /// type that the editor's Geschlossen callback delivers.
        /// </summary>
        private void BlattDAbbrechen()
        {
            BlattDFertig(false);
        }

        /// <summary>
        /// Sheet D shows BauteilEditor with the parameter set _blattD splatted first. Besides
        /// closing with a bool, the editor reports written component data through Geschrieben to
        /// BlattDGeschrieben.
        /// </summary>
        private void BlattDZeichnen(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
        {
            if (_blattD != null)
            {
                __builder3.OpenComponent<EPOS.UI.Dialoge.Bedarf.BauteilEditor>(
821);
__builder3.AddMultipleAttributes(
822, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<System.String, System.Object>>>(_blattD));
__builder3.AddComponentParameter(
823, "Geschlossen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Boolean>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Boolean>(this, BlattDFertig)));
__builder3.AddComponentParameter(
824, "Geschrieben", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<EPOS.UI.Dialoge.Bedarf.BauteileditorDaten>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<EPOS.UI.Dialoge.Bedarf.BauteileditorDaten>(this, BlattDGeschrieben)));
                __builder3.CloseComponent();
            }
        }

        /// <summary>
        /// Hides sheet A, because BlattAZeichnen draws nothing while _blattA is false.
        /// </summary>
        private void BlattASchliessen()
        {
            _blattA = false;
        }

        /// <summary>
        /// Hides the defaults sheet. The sheet's own Abbrechen callback does the same with an
        /// inline lambda.
        /// </summary>
        private void VorgabenSchliessen()
        {
            _vorgabenOffen = false;
        }
        /// <summary>
        /// Draws the defaults sheet: a wrapper div that holds EinzonenvorgabenVorschau followed by
        /// a group header offering the suggested profile. The data-teil attribute marks the wrapper
        /// as "vorgabenblatt".
        /// </summary>
        private void VorgabenblattZeichnen(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
        {
            if (_vorgabenOffen)
            {
                __builder3.OpenElement(693, "div");
                __builder3.AddAttribute(694, "class", "epos-gebk-vorgabenblatt");
                __builder3.AddAttribute(695, "data-teil", "vorgabenblatt");
                __builder3.OpenComponent<EPOS.UI.Dialoge.Bedarf.EinzonenvorgabenVorschau>(
696);
// The preview receives the shared working state _arbeit itself, together with the hull texts, two
// labels and the construction-type list as (int, string) pairs.
__builder3.AddComponentParameter(
697, "Arbeit", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Dialoge.Bedarf.GebaeudeArbeitsstand>(_arbeit));
__builder3.AddComponentParameter(
698, "Huelletexte", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Dialoge.Bedarf.GebaeudeHuelleTexte>(Texte));
__builder3.AddComponentParameter(
699, "LabelBauart", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(LabelBauart));
__builder3.AddComponentParameter(
700, "LabelFensterdurchlassgrad", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(LabelFensterdurchlassgrad));
__builder3.AddComponentParameter(
701, "Bauarten", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IReadOnlyList<System.ValueTuple<System.Int32, System.String>>>(Bauarteintraege));
// Uebernehmen goes to VorgabenUebernehmen. Abbrechen only clears _vorgabenOffen; because the
// callback targets this component, the component re-renders and the sheet disappears.
__builder3.AddComponentParameter(
702, "Uebernehmen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, VorgabenUebernehmen)));
__builder3.AddComponentParameter(
703, "Abbrechen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => _vorgabenOffen = false)));
__builder3.CloseComponent();
__builder3.AddMarkupContent(704, "\r\n\r\n                    ");
__builder3.OpenComponent<EPOS.UI.Bausteine.Gruppenkopf>(705);
__builder3.AddComponentParameter(706, "Titel", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(WindowsFormsApplication1.MyResource.Resource.GEBV_GRUPPE_PROFIL));
// The group's child content is a RenderFragment lambda. It runs whenever Gruppenkopf renders that
// content, and it reads _vorgabenProfil at that moment.
__builder3.AddAttribute(707, "KindInhalt", (Microsoft.AspNetCore.Components.RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
                    // Read once into a local so that the null check and the text below use the
                    // same value.
                    var profil = _vorgabenProfil;
                    if (profil != null)
                    { __builder4.OpenElement(708, "p");
                    __builder4.AddAttribute(709, "class", "epos-herleitung");
                    __builder4.OpenElement(710, "span");
                    __builder4.AddAttribute(711, "class", "epos-herleitung-text epos-gebk-vorgaben-profil");
                    // Fills the resource format with the building type as the first argument and
                    // the profile's display text as the second, formatted in the current culture.
                    __builder4.AddContent(712, string.Format(System.Globalization.CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.GEBV_TXT_PROFIL, _stand.Gebaeudeart, profil.Anzeige));
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(713, "\r\n                                ");
                    __builder4.OpenElement(714, "button");
                    __builder4.AddAttribute(715, "type", "button");
                    __builder4.AddAttribute(716, "class", "epos-knopf epos-gebk-vorgaben-profilknopf");
                    // Clicking this button takes the suggested profile through
                    // VorgabenProfilUebernehmen.
                    __builder4.AddAttribute(717, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, VorgabenProfilUebernehmen));
                    __builder4.AddContent(718, WindowsFormsApplication1.MyResource.Resource.GEBV_BTN_PROFIL);
                    __builder4.CloseElement(); }
                    else
                    { __builder4.OpenElement(719, "p");
                    __builder4.AddAttribute(720, "class", "epos-herleitung");
                    __builder4.OpenElement(721, "span");
                    __builder4.AddAttribute(722, "class", "epos-herleitung-text epos-gebk-vorgaben-profilgrund");
                    __builder4.AddContent(723, VorgabenProfilGrund);
                    __builder4.CloseElement();
                    __builder4.CloseElement(); }
                    }
                ));
                __builder3.CloseComponent();
                __builder3.CloseElement();
            }
        }

        /// <summary>
        /// Stores the value as BereichHuelle. A value of any other type throws
        /// InvalidCastException, and null is stored as null.
        /// </summary>
        private void HuelleBereichSetzen(object __value)
        {
            _huelleBereich = (EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.BereichHuelle)__value;
        }

        /// <summary>
        /// These forwarders fix the area key for the shared handlers: "nutzung" for the usage
        /// area's messages and marks, "anlage", "pruefen" and "simulation" likewise. One
        /// implementation of MeldungenSetzen, MarkeSetzen and BereichWaehlen therefore serves every
        /// area.
        /// </summary>
        private void NutzungMeldungenSetzen(System.Collections.Generic.IReadOnlyList<EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudeMeldung> l)
        {
            MeldungenSetzen("nutzung", l);
        }

        /// <summary>
        /// Selects the installation area by its key.
        /// </summary>
        private void AnlageWaehlen()
        {
            BereichWaehlen("anlage");
        }
        /// <summary>
        /// Forwards a mark from the usage area under the key "nutzung".
        /// </summary>
        private void NutzungMarkeSetzen(EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudebereichMarke m)
        {
            MarkeSetzen("nutzung", m);
        }
        private void AnlageMarkeSetzen(EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudebereichMarke m)
        {
            MarkeSetzen("anlage", m);
        }
        /// <summary>
        /// Messages from the installation area are stored under "anlage", separate from those of
        /// "nutzung".
        /// </summary>
        private void AnlageMeldungenSetzen(System.Collections.Generic.IReadOnlyList<EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudeMeldung> l)
        {
            MeldungenSetzen("anlage", l);
        }

        /// <summary>
        /// Selects the check area by its key.
        /// </summary>
        private void PruefenWaehlen()
        {
            BereichWaehlen("pruefen");
        }

        /// <summary>
        /// Reports text at the Hinweis level; sheet A's Abgelehnt callback reports at Warnung
        /// instead.
        /// </summary>
        private void HinweisMelden(string g)
        {
            Melden(g, WarnStufe.Hinweis);
        }

        /// <summary>
        /// Stores the value as BereichAnlage, with the same cast rule as HuelleBereichSetzen: any
        /// other type throws, and null passes through.
        /// </summary>
        private void AnlageBereichSetzen(object __value)
        {
            _anlageBereich = (EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.BereichAnlage)__value;
        }

        private void PruefenMarkeSetzen(EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudebereichMarke m)
        {
            MarkeSetzen("pruefen", m);
        }

        /// <summary>
        /// The check area's confirmation forwarders pass messages, keys or lists through unchanged.
        /// Unlike the mark and message setters, they add no area key.
        /// </summary>
        private void PruefenMeldungBestaetigen(EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudeMeldung m)
        {
            MeldungBestaetigen(m);
        }

        private void PruefenBestaetigungAufheben(string k)
        {
            BestaetigungAufheben(k);
        }

        private void PruefenMeldungenBestaetigen(System.Collections.Generic.IReadOnlyList<EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudeMeldung> l)
        {
            MeldungenBestaetigen(l);
        }

        private void PruefenBestaetigungenAufheben(System.Collections.Generic.IReadOnlyList<string> l)
        {
            BestaetigungenAufheben(l);
        }

        /// <summary>
        /// Selects the simulation area by its key.
        /// </summary>
        private void SimulationWaehlen()
        {
            BereichWaehlen("simulation");
        }

        private void SimulationMarkeSetzen(EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudebereichMarke m)
        {
            MarkeSetzen("simulation", m);
        }
        /// <summary>
        /// Cancel forwarders call the same handler that the matching dialog's Geschlossen callback
        /// reaches, passing an empty value: here default int?, which is null.
        /// </summary>
        private void BaustoffzuordnungenAbbrechen()
        {
            BaustoffzuordnungenFertig(default(System.Nullable<int>));
        }

        /// <summary>
        /// Passes false to the same handler the dialog's bool close callback uses.
        /// </summary>
        private void BrauchwasserAbbrechen()
        {
            BrauchwasserGeschlossen(false);
        }

        private void AnteileAbbrechen()
        {
            AnteileGeschlossen(false);
        }

        /// <summary>
        /// Passes null where the dialog would deliver a list of air flows.
        /// </summary>
        private void LuftaustauschAbbrechen()
        {
            LuftaustauschFertig(null);
        }

        /// <summary>
        /// Draws sheet D's subline. The title attribute repeats the text, so the full text is also
        /// available as a tooltip.
        /// </summary>
        private void BlattDUnterzeileZeichnen(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
        {
            __builder3.OpenElement(815, "span");
            __builder3.AddAttribute(816, "class", "epos-gebg-blatt-unterzeile");
            __builder3.AddAttribute(817, "data-teil", "blatt-unterzeile");
            __builder3.AddAttribute(818, "title", BlattDUnterzeile);
            __builder3.AddContent(819, BlattDUnterzeile);
            __builder3.CloseElement();
        }

        /// <summary>
        /// Sheet A, ZonenProfileBlatt, works on the same _arbeit state as the other parts. Zone
        /// picks go to BlattAZone, changes go to BereichGeaendert, and rejections are shown as
        /// Warnung messages.
        /// </summary>
        private void BlattAZeichnen(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
        {
            if (_blattA)
                {
                    __builder3.OpenComponent<EPOS.UI.Dialoge.Bedarf.ZonenProfileBlatt>(831);
                    __builder3.AddComponentParameter(832, "Stand", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Dialoge.Bedarf.GebaeudeArbeitsstand>(_arbeit));
                    __builder3.AddComponentParameter(833, "Weg", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Dialoge.Import.GebaeudeZonenProfilWeg>(ZonenProfilWeg));
                    __builder3.AddComponentParameter(834, "ZoneWaehlen", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Int32>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Int32>(this, BlattAZone)));
                    // When Raumnutzung is null, a default EventCallback without a delegate is
                    // passed, so the sheet gets no profile-catalogue handler. Otherwise the
                    // callback calls BlattAProfilkatalog.
                    __builder3.AddComponentParameter(835, "Profilkatalog", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, Raumnutzung == null ? default(Microsoft.AspNetCore.Components.EventCallback) : Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, BlattAProfilkatalog))));
                    __builder3.AddComponentParameter(836, "Abgelehnt", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, (string g) => Melden(g, EPOS.UI.Bausteine.WarnStufe.Warnung))));
                    __builder3.AddComponentParameter(837, "Geaendert", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, BereichGeaendert)));
                    __builder3.CloseComponent();
                }
        }

        /// <summary>
        /// Hides the zone picker drawn by ZonenwahlZeichnen.
        /// </summary>
        private void ZonenwahlSchliessen()
        {
            _zonenwahlOffen = false;
        }

        /// <summary>
        /// Zone picker: a labelled group with an explanation and one button for each zone in
        /// _arbeit.Zonen. With no zones, only the text is shown.
        /// </summary>
        private void ZonenwahlZeichnen(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
        {
            if (_zonenwahlOffen)
            {
                __builder3.OpenElement(857, "div");
                __builder3.AddAttribute(858, "class", "epos-gebg-zonenwahl");
                __builder3.AddAttribute(859, "role", "group");
                __builder3.AddAttribute(860, "aria-label", WindowsFormsApplication1.MyResource.Resource.GEBG_HUE_ZONENWAHL_TITEL);
                __builder3.OpenElement(861, "p");
                __builder3.AddAttribute(862, "class", "epos-gebg-zonenwahl-text");
                __builder3.AddContent(863, WindowsFormsApplication1.MyResource.Resource.GEBG_HUE_ZONENWAHL_TEXT);
                __builder3.CloseElement();
                foreach (var zone in _arbeit.Zonen)
                {
                    // Copied into a local so that each button's lambda reopens the hull with its
                    // own zone's id.
                    int id = zone.Id;
                    __builder3.OpenElement(864, "button");
                    __builder3.AddAttribute(865, "type", "button");
                    __builder3.AddAttribute(866, "class", "epos-knopf epos-gebg-zonenwahl-zone");
                    __builder3.AddAttribute(867, "data-zone", id);
                    __builder3.AddAttribute(868, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => HuelleNeuOeffnen(id)));
                    // Keys each button by zone id, so Blazor matches buttons to zones rather than
                    // to positions when the list changes. Two zones with the same id would make
                    // Blazor throw on duplicate sibling keys.
                    __builder3.SetKey(id);
                    __builder3.AddContent(869, zone.Bezeichner);
                    __builder3.CloseElement();
                }
                __builder3.CloseElement();
            }
        }

        /// <summary>
        /// Footer: an optional "more" menu, then either the status messages or, when there is
        /// nothing to report, the closing hint.
        /// </summary>
        private void FusszeileZeichnen(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3)
        {
            // The menu button appears only if at least one entry would be in the menu.
            if (SpeichernUnterMoeglich || NeuLesenDa)
            {
                __builder3.OpenElement(936, "span");
                __builder3.AddAttribute(937, "class", "epos-gebg-mehr");
                __builder3.OpenElement(938, "button");
                __builder3.AddAttribute(939, "type", "button");
                __builder3.AddAttribute(940, "class", "epos-knopf epos-gebg-mehr-knopf");
                __builder3.AddAttribute(941, "aria-haspopup", "menu");
                __builder3.AddAttribute(942, "aria-expanded", _mehrOffen ? "true" : "false");
                // Toggles the menu. aria-expanded and the hidden attribute below both follow
                // _mehrOffen on the re-render that this callback triggers.
                __builder3.AddAttribute(943, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => _mehrOffen = !_mehrOffen));
                __builder3.AddContent(944, WindowsFormsApplication1.MyResource.Resource.GEBG_BTN_MEHR);
                __builder3.CloseElement();
                __builder3.AddMarkupContent(945, "\r\n                    ");
                __builder3.OpenElement(946, "span");
                __builder3.AddAttribute(947, "class", "epos-gebg-mehr-menue");
                __builder3.AddAttribute(948, "role", "menu");
                __builder3.AddAttribute(949, "aria-label", WindowsFormsApplication1.MyResource.Resource.GEBG_MENUE_MEHR);
                // A bool attribute: true renders hidden and false omits it, so the menu stays in
                // the markup and is only hidden.
                __builder3.AddAttribute(950, "hidden", !_mehrOffen);
                if (SpeichernUnterMoeglich)
                {
                    __builder3.OpenElement(951, "button");
                    __builder3.AddAttribute(952, "type", "button");
                    __builder3.AddAttribute(953, "class", "epos-knopf");
                    __builder3.AddAttribute(954, "role", "menuitem");
                    // The save-as hint serves both as the button's tooltip and as the visible text
                    // right after the button.
                    __builder3.AddAttribute(955, "title", Texte.HinweisSpeichernUnter);
                    __builder3.AddAttribute(956, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, MehrSpeichernUnter));
                    __builder3.AddContent(957, BtnSpeichernUnterText);
                    __builder3.CloseElement();
                    __builder3.AddMarkupContent(958, "\r\n                            ");
                    __builder3.OpenElement(959, "span");
                    __builder3.AddAttribute(960, "class", "epos-herleitung epos-gebg-mehr-hinweis");
                    __builder3.AddContent(961, Texte.HinweisSpeichernUnter);
                    __builder3.CloseElement();
                    // The extra hint is drawn only when SpeichernUnterZusatz has text.
                    if (SpeichernUnterZusatz.Length > 0)
                    {
                        __builder3.OpenElement(962, "span");
                        __builder3.AddAttribute(963, "class", "epos-herleitung epos-gebg-mehr-hinweis");
                        __builder3.AddContent(964, SpeichernUnterZusatz);
                        __builder3.CloseElement();
                    }
                }
                if (NeuLesenDa)
                {
                    __builder3.OpenElement(965, "button");
                    __builder3.AddAttribute(966, "type", "button");
                    __builder3.AddAttribute(967, "class", "epos-knopf");
                    __builder3.AddAttribute(968, "role", "menuitem");
                    // While ImportGesperrt holds a reason, that reason replaces the default hint
                    // as the tooltip and aria-disabled is set to "true". A null value omits the
                    // attribute, and onclick is attached to MehrDateiErneutLesen in both cases.
                    __builder3.AddAttribute(969, "title", ImportGesperrt ?? WindowsFormsApplication1.MyResource.Resource.GEB_BTN_NEU_LESEN_HINWEIS);
                    __builder3.AddAttribute(970, "aria-disabled", ImportGesperrt == null ? null : "true");
                    __builder3.AddAttribute(971, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, MehrDateiErneutLesen));
                    __builder3.AddContent(972, WindowsFormsApplication1.MyResource.Resource.GEB_BTN_NEU_LESEN);
                    __builder3.CloseElement();
                }
                __builder3.CloseElement();
                __builder3.CloseElement();
            }
            // The status block shows when there is a message, a list error or a lock. For example,
            // a lock with an empty _meldung shows only the lock line, while a lock plus a message
            // shows only the message banner.
            if (_meldung.Length > 0 || !string.IsNullOrEmpty(_listeFehler) || IstGesperrt)
            {
                __builder3.OpenElement(973, "span");
                __builder3.AddAttribute(974, "class", "epos-gebg-schlussmeldung");
                // The message banner uses the stored level _meldungStufe, whereas list errors
                // below always use Warnung.
                if (_meldung.Length > 0)
                {
                    __builder3.OpenComponent<EPOS.UI.Bausteine.Warnbanner>(975);
                    __builder3.AddComponentParameter(976, "Stufe", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Bausteine.WarnStufe>(_meldungStufe));
                    __builder3.AddComponentParameter(977, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(_meldung));
                    __builder3.CloseComponent();
                }
                if (!string.IsNullOrEmpty(_listeFehler))
                {
                    __builder3.OpenComponent<EPOS.UI.Bausteine.Warnbanner>(978);
                    __builder3.AddComponentParameter(979, "Stufe", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EPOS.UI.Bausteine.WarnStufe>(EPOS.UI.Bausteine.WarnStufe.Warnung));
                    __builder3.AddComponentParameter(980, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(_listeFehler));
                    __builder3.CloseComponent();
                }
                // The lock reason is drawn only when no message is showing, so a message takes its
                // place.
                if (IstGesperrt && _meldung.Length == 0)
                {
                    __builder3.OpenElement(981, "span");
                    __builder3.AddAttribute(982, "class", "epos-herleitung epos-gebk-sperrzeile");
                    __builder3.OpenComponent<EPOS.UI.Bausteine.Kennzeichen>(983);
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(984, "\r\n                            ");
                    __builder3.OpenElement(985, "span");
                    __builder3.AddAttribute(986, "class", "epos-herleitung-text");
                    __builder3.AddContent(987, SperrGrund);
                    __builder3.CloseElement();
                    __builder3.CloseElement();
                }
                __builder3.CloseElement();
            }
            else
            {
                // When there is nothing to report, the same outer class holds Schlusshinweis
                // instead, so the footer keeps its layout slot.
                __builder3.OpenElement(988, "span");
                __builder3.AddAttribute(989, "class", "epos-gebg-schlussmeldung");
                __builder3.OpenElement(990, "span");
                __builder3.AddAttribute(991, "class", "epos-gebg-schlusshinweis");
                __builder3.AddContent(992, Schlusshinweis);
                __builder3.CloseElement();
                __builder3.CloseElement();
            }
        }
    }
}
