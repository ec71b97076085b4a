/*
 * Builds the Blazor render tree for the zone level of the envelope dialog. The header holds the
 * title, the level switch, optional counters and the action buttons. Below it comes either the
 * GebaeudeAnsicht geometry view with the gap bar embedded, or the gap bar alone. Last is a grid
 * with the HuelleZonen list, a column handle and an inspector aside holding ZonenInspektorHuelle.
 * Fields such as _zwahl, _zziel, _darstellung and _ansichtGeschoss are passed down, and callbacks
 * created with this as receiver route changes back into this component, which then re-renders.
 * Reference captures store the child instances in _huelleZonen and _zonenInspektor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Import;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche
{
    public partial class BereichHuelle : ComponentBase
    {
        /// <summary>
        /// Sequence numbers are fixed literals, one per source position, and the loop over counter
        /// parts reuses the same numbers on each pass. The diff matches frames across renders by
        /// these numbers, so new elements need numbers of their own rather than renumbered
        /// neighbours.
        /// </summary>
        private void Zonenebenenblatt(RenderTreeBuilder __builder)
        {
            // Computed once per render and used in two places: for the open count of the next-gap
            // button and for the gap bar, whichever branch renders it.
            IReadOnlyList<Luecke> luecken = Zonenleisteneintraege();
            // Sums Anzahl over every entry whose Art is not "vollstaendig". Entries (fehlend, 3),
            // (vollstaendig, 5) and (teilweise, 2) give 5; an empty list gives 0.
            int offen = luecken.Where(e => e.Art != "vollstaendig").Sum(e => e.Anzahl);

            // The section stays open until the last line of the method, so every later block,
            // including the geometry view and the grid, nests inside it.
            __builder.OpenElement(237, "section");
            __builder.AddAttribute(238, "class", "epos-arbeitsflaeche epos-gbb-zonenebene");
            __builder.AddAttribute(239, "data-ebene", EBENE_ZONEN);
            __builder.OpenElement(240, "div");
            __builder.AddAttribute(241, "class", "epos-arbeitsflaeche-kopf");
            __builder.OpenElement(242, "h2");
            __builder.AddAttribute(243, "class", "epos-arbeitsflaeche-titel");
            __builder.AddContent(244, _texte.Titel);
            __builder.CloseElement();
            __builder.AddMarkupContent(245, "\r\n                ");
            __builder.AddContent(246, Ebenenwahlblock);
            // Counters appear only once a Stand exists; without one the header shows just the
            // title, the level switch and the actions.
            if (Stand != null)
            {
                // The counter text is split on the " · " separator so that each part gets its own
                // span. All parts but the last keep a trailing " ·" and are followed by a space.
                // "3 Zonen · 12 Räume" becomes the spans "3 Zonen ·" and "12 Räume" with " "
                // between them. Text without the separator yields a single span with no dot.
                var parts = Zonenzaehler().Split(" · ", StringSplitOptions.None);
                __builder.OpenElement(247, "span");
                __builder.AddAttribute(248, "class", "epos-leisezeile epos-arbeitsflaeche-zahlen epos-gbb-zne-kopfzahlen");
                for (int i = 0; i < parts.Length; i++)
                {
                    bool nichtLetzter = i < parts.Length - 1;
                    __builder.OpenElement(249, "span");
                    __builder.AddAttribute(250, "class", "epos-arbeitsflaeche-zahlen-teil");
                    __builder.AddContent(251, nichtLetzter ? parts[i] + " ·" : parts[i]);
                    __builder.CloseElement();
                    __builder.AddContent(252, nichtLetzter ? " " : "");
                }
                __builder.CloseElement();
            }
            __builder.OpenElement(253, "div");
            __builder.AddAttribute(254, "class", "epos-arbeitsflaeche-kopfaktionen");
            __builder.OpenElement(255, "button");
            __builder.AddAttribute(256, "type", "button");
            __builder.AddAttribute(257, "class", "epos-knopf epos-knopf--primaer epos-gebg-huelle-naechste-luecke");
            // A null value makes Blazor omit the attribute, so aria-disabled appears only when
            // nothing is open. The button itself stays clickable, which is why the click handler
            // checks the count again.
            __builder.AddAttribute(258, "aria-disabled", offen == 0 ? "true" : null);
            __builder.AddAttribute(259, "title", offen == 0 ? Resource.GEBG_HUE_NAECHSTE_LUECKE_KEINE : Resource.GEBG_HUE_NAECHSTE_LUECKE_HINWEIS);
            __builder.AddAttribute(260, "aria-keyshortcuts", "Alt+N");
            // The handler captures offen as computed in this render, so a click acts on the count
            // the user currently sees until the next render replaces the closure.
            __builder.AddAttribute<MouseEventArgs>(261, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(() =>
            {
                if (offen > 0)
                    ZonenNaechsteLuecke();
            })));
            __builder.AddContent(262, Resource.LUECKE_NAECHSTE);
            __builder.CloseElement();
            __builder.AddMarkupContent(263, "\r\n                    ");
            __builder.AddContent(264, Aufbautenknopf);
            // The profile button is offered only without a geometry view and only when a parent
            // has bound ZonenProfile. Otherwise the click would have no receiver.
            if (Ansicht is null && ZonenProfile.HasDelegate)
            {
                __builder.OpenElement(265, "button");
                __builder.AddAttribute(266, "type", "button");
                __builder.AddAttribute(267, "class", "epos-knopf epos-gbb-zne-kopf-blatt-a");
                __builder.AddAttribute<MouseEventArgs>(268, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZonenProfile.InvokeAsync()));
                __builder.AddContent(269, _zneTexte.KnZonenProfile);
                __builder.CloseElement();
            }
            // Closes the action group; the next line closes the header div.
            __builder.CloseElement();
            __builder.CloseElement();

            // The geometry view needs both the zone level being active and a non-null Ansicht. The
            // pattern binds that Ansicht to geo for the parameters below.
            if (_ebene == EBENE_ZONEN && Ansicht is { } geo)
            {
                // Records whether a target is pending at all, separately from whether ZoneAus can
                // turn it into a zone id. The viewer line gets both facts.
                bool zonenzielWunsch = _zziel != null;
                int? zielId = GebaeudeAnsichtweg.ZoneAus(_zziel);
                // The target name stays null when the target yields no id, when Stand is null or
                // when no zone has that id.
                string zielname = zielId.HasValue ? Stand?.ZoneMitId(zielId.Value)?.Bezeichner : null;
                int? wahlZone = _zwahl?.ZonenId;
                // The zone to highlight comes from the selected zone id when there is one.
                // Otherwise it comes from the zone of the selected room, looked up in the
                // geometry. With neither, it is null.
                string zielzone = wahlZone.HasValue
                    ? GebaeudeAnsichtweg.Zonenschluessel(wahlZone.Value)
                    : (_zwahl?.Raumkennung is { } kz ? geo.Raum(kz)?.Zone : null);

                __builder.OpenElement(270, "div");
                __builder.AddAttribute(271, "class", "epos-arbeitsflaeche-ansicht");
                __builder.OpenElement(272, "div");
                __builder.AddAttribute(273, "class", "epos-gbb-geo-ansicht");
                __builder.AddAttribute(274, "data-pruefanker", "huelle.zonen.ansicht");
                __builder.AddAttribute(275, "data-ziel", _zziel);
                __builder.OpenComponent<GebaeudeAnsicht>(276);
                __builder.AddComponentParameter(277, "Daten", geo);
                __builder.AddComponentParameter(278, "Texte", _standTexte);
                __builder.AddComponentParameter(279, "FarbmodusVorgabe", EBENE_ZONEN);
                __builder.AddComponentParameter(280, "KoerperSperrgrund", KoerperSperrgrund);
                // A pending assignment target takes priority over the zone derived from the
                // current selection.
                __builder.AddComponentParameter(281, "GewaehlteZone", _zziel ?? zielzone);
                __builder.AddComponentParameter(282, "Zuordnungsziele", Zonenziele(geo));
                __builder.AddComponentParameter(283, "GewaehltesZiel", _zziel);
                // The child writes the chosen target straight into _zziel. Because the callback is
                // bound to this component, the change triggers a re-render that feeds the new
                // target back into GewaehlteZone and GewaehltesZiel.
                __builder.AddComponentParameter(284, "ZielChanged", EventCallback.Factory.Create<string>(this, new Action<string>(z => _zziel = z)));
                __builder.AddComponentParameter(285, "RaumUmgehaengt", EventCallback.Factory.Create<GebaeudeRaumumhaengung>(this, ZonenUmgehaengt));
                __builder.AddComponentParameter(286, "RaumGewaehlt", EventCallback.Factory.Create<string>(this, ZonenAnsichtRaum));
                __builder.AddComponentParameter(287, "ZoneGewaehlt", EventCallback.Factory.Create<string>(this, ZonenAnsichtZone));
                // These flags move the gaps and legend into the view header and switch off its own
                // gap bar and profile card. The gap bar is supplied through Bildkarte instead, so
                // it appears exactly once in this branch.
                __builder.AddComponentParameter(288, "LueckenImKopf", true);
                __builder.AddComponentParameter(289, "OhneLueckenleiste", true);
                __builder.AddComponentParameter(290, "LegendeImKopf", true);
                __builder.AddComponentParameter(291, "OhneSteckbrief", true);
                __builder.AddComponentParameter(292, "Darstellung", _darstellung);
                __builder.AddComponentParameter(293, "DarstellungChanged", EventCallback.Factory.Create<string>(this, BeiDarstellung));
                __builder.AddComponentParameter(294, "Geschoss", _ansichtGeschoss);
                __builder.AddComponentParameter(295, "GeschossChanged", EventCallback.Factory.Create<string>(this, BeiAnsichtGeschoss));
                __builder.AddComponentParameter(296, "Geschossfilter", _geschossfilter);
                __builder.AddComponentParameter(297, "GeschossfilterChanged", EventCallback.Factory.Create<string>(this, BeiGeschossfilter));
                // The rule header is injected only when a zone rule exists. Together with the
                // Zonenregel parameter of HuelleZonen, the rule shows in the view header when a
                // geometry view exists and in the list otherwise.
                __builder.AddComponentParameter(298, "Kopfeinschub", Zonenregel == null ? null : Regelkopf);
                __builder.AddComponentParameter(299, "Quellzeile", Zonenviewerzeile(zielname, zonenzielWunsch));
                __builder.AddComponentParameter(300, "Bildkarte", Zonenleiste(luecken));
                __builder.AddComponentParameter(301, "Kopfknopf", Grossknopf);
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.CloseElement();
            }
            else
            {
                // Without a geometry view the same gap bar renders inline, so the gaps stay
                // visible in both layouts.
                __builder.AddContent(302, Zonenleiste(luecken));
            }

            __builder.OpenElement(303, "div");
            __builder.AddAttribute(304, "class", "epos-arbeitsflaeche-raster");
            __builder.OpenElement(305, "div");
            __builder.AddAttribute(306, "class", "epos-gbb-zne-links");
            // The zone list receives the same selection, level and lock state as the inspector
            // below. Its changes come back through WahlChanged, RaumZuordnen, LueckenGeaendert and
            // the zone callbacks.
            __builder.OpenComponent<HuelleZonen>(307);
            __builder.AddComponentParameter(308, "Stand", Stand);
            __builder.AddComponentParameter(309, "Ansicht", Ansicht);
            __builder.AddComponentParameter(310, "Raumsummen", Raumsummen);
            __builder.AddComponentParameter(311, "Vorgabeprofil", Vorgabeprofil);
            __builder.AddComponentParameter(312, "Ebene", ZE);
            __builder.AddComponentParameter(313, "Wahl", _zwahl);
            __builder.AddComponentParameter(314, "WahlChanged", EventCallback.Factory.Create<Zonenebenenwahl>(this, ZonenWahlGeaendert));
            __builder.AddComponentParameter(315, "NurFehlende", _zNurFehlende);
            __builder.AddComponentParameter(316, "RaumZuordnen", EventCallback.Factory.Create<(string, int)>(this, RaumZuordnen));
            __builder.AddComponentParameter(317, "ZoneNeu", EventCallback.Factory.Create(this, ZoneNeu));
            __builder.AddComponentParameter(318, "NeueZoneSperre", NeueZoneSperre);
            __builder.AddComponentParameter(319, "LueckenGeaendert", EventCallback.Factory.Create<IReadOnlyList<Luecke>>(this, ZonenLueckenGemeldet));
            __builder.AddComponentParameter(320, "Geaendert", EventCallback.Factory.Create(this, Geaendert));
            __builder.AddComponentParameter(321, "HuelleTexte", HuelleTexte);
            __builder.AddComponentParameter(322, "Beschriftungen", Beschriftungen);
            __builder.AddComponentParameter(323, "GebaeudeOffen", true);
            __builder.AddComponentParameter(324, "OhneZaehler", true);
            __builder.AddComponentParameter(325, "MitWeiterenFeldern", true);
            __builder.AddComponentParameter(326, "ZoneDuplizieren", EventCallback.Factory.Create<int>(this, ZoneDuplizieren));
            __builder.AddComponentParameter(327, "ZoneEntfernen", EventCallback.Factory.Create<int>(this, ZoneEntfernen));
            __builder.AddComponentParameter(328, "ZoneVerschieben", EventCallback.Factory.Create<(int, int)>(this, ZoneVerschieben));
            __builder.AddComponentParameter(329, "ZonenUebernehmen", EventCallback.Factory.Create(this, ZonenUebernehmen));
            __builder.AddComponentParameter(330, "UebernahmeSperre", UebernahmeSperre);
            __builder.AddComponentParameter(331, "ZonenSperre", Sperre);
            __builder.AddComponentParameter(332, "LuftstromSperre", LuftstromSperre);
            __builder.AddComponentParameter(333, "StrukturSperre", StrukturSperre);
            __builder.AddComponentParameter(334, "Springen", EventCallback.Factory.Create<GebaeudeBereichssprung>(this, Springen));
            __builder.AddComponentParameter(335, "Gesperrt", EventCallback.Factory.Create<string>(this, Gesperrt));
            __builder.AddComponentParameter(336, "MeldungenGeaendert", EventCallback.Factory.Create<IReadOnlyList<GebaeudeMeldung>>(this, ZonenMeldungenGeaendert));
            // The jump root is the CSS selector of the surrounding envelope container and limits
            // where jump targets are searched.
            __builder.AddComponentParameter(337, "Sprungwurzel", ".epos-gebg-huelle");
            __builder.AddComponentParameter(338, "Prueftexte", Prueftexte);
            __builder.AddComponentParameter(339, "ZonenTexte", ZonenTexte);
            // Passed only when there is no Ansicht. With a geometry view the rule is shown through
            // Kopfeinschub instead.
            __builder.AddComponentParameter(340, "Zonenregel", Ansicht is null ? Zonenregel : null);
            __builder.AddComponentParameter(341, "Zonenregeln", Zonenregeln);
            __builder.AddComponentParameter(342, "ZonenregelGewaehlt", EventCallback.Factory.Create<int>(this, ZonenregelGewaehlt));
            __builder.AddComponentParameter(343, "RestNachRegel", EventCallback.Factory.Create(this, RestNachRegel));
            __builder.AddComponentParameter(344, "Konditionierung", Konditionierung);
            __builder.AddComponentParameter(345, "SammelblattOeffnen", EventCallback.Factory.Create<string>(this, SammelblattOeffnen));
            // Keeps the rendered HuelleZonen instance in _huelleZonen so that other methods of
            // this component can call into it after rendering.
            __builder.AddComponentReferenceCapture(346, wert => _huelleZonen = (HuelleZonen)wert);
            __builder.CloseComponent();
            __builder.AddMarkupContent(347, "\r\n                    ");
            __builder.AddContent(348, Zonenzusatz);
            __builder.CloseElement();
            __builder.AddMarkupContent(349, "\r\n                ");
            // The column handle between list and inspector is built with the zone-level default
            // key INSP_VORGABE_ZONEN.
            __builder.AddContent(350, Spaltengriffblock(INSP_VORGABE_ZONEN));
            __builder.AddMarkupContent(351, "\r\n                ");
            __builder.OpenElement(352, "aside");
            __builder.AddAttribute(353, "class", "epos-arbeitsflaeche-inspektor epos-gbb-zne-inspektor");
            __builder.AddAttribute(354, "aria-label", Resource.GEBG_EBENE_ZONEN);
            __builder.AddAttribute(355, "tabindex", "-1");
            // The title comes from the inspector instance captured in an earlier render. On the
            // first render _zonenInspektor is still null, so the title block is skipped until a
            // later render.
            string inspektorTitel = _zonenInspektor?.Titel();
            // A null or empty title suppresses the whole title block, including the subline.
            if (inspektorTitel != null && inspektorTitel.Length > 0)
            {
                __builder.OpenElement(356, "div");
                __builder.AddAttribute(357, "class", "epos-gbb-zne-ik");
                __builder.OpenElement(358, "span");
                __builder.AddAttribute(359, "class", "epos-gbb-zne-ik-titel");
                __builder.AddContent(360, inspektorTitel);
                __builder.CloseElement();
                __builder.AddMarkupContent(361, "\r\n                            ");
                __builder.OpenElement(362, "span");
                __builder.AddAttribute(363, "class", "epos-gbb-zne-ik-unter");
                // A missing inspector or a null subline renders as empty text, so the span is
                // still emitted.
                __builder.AddContent(364, _zonenInspektor?.Unterzeile() ?? "");
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.OpenElement(365, "div");
            __builder.AddAttribute(366, "class", "epos-gbb-zne-ii");
            // The inspector shares Stand, Ansicht, selection and lock state with the list above.
            // Its edits come back through the same RaumZuordnen, Geaendert and Springen handlers,
            // so both children stay on one state.
            __builder.OpenComponent<ZonenInspektorHuelle>(367);
            __builder.AddComponentParameter(368, "Stand", Stand);
            __builder.AddComponentParameter(369, "Ansicht", Ansicht);
            __builder.AddComponentParameter(370, "Raumsummen", Raumsummen);
            __builder.AddComponentParameter(371, "Vorgabeprofil", Vorgabeprofil);
            __builder.AddComponentParameter(372, "Ebene", ZE);
            __builder.AddComponentParameter(373, "Wahl", _zwahl);
            // No rule suggestion is given to the inspector in this sheet; the parameter is set
            // explicitly to null.
            __builder.AddComponentParameter(374, "Regelvorschlag", null);
            __builder.AddComponentParameter(375, "RaumZuordnen", EventCallback.Factory.Create<(string, int)>(this, RaumZuordnen));
            __builder.AddComponentParameter(376, "Geaendert", EventCallback.Factory.Create(this, Geaendert));
            __builder.AddComponentParameter(377, "Springen", EventCallback.Factory.Create<GebaeudeBereichssprung>(this, Springen));
            __builder.AddComponentParameter(378, "ZonenProfile", EventCallback.Factory.Create(this, ZonenProfile));
            __builder.AddComponentParameter(379, "BauteilAnlegen", EventCallback.Factory.Create<int>(this, BauteilAnlegen));
            __builder.AddComponentParameter(380, "ZoneNeu", EventCallback.Factory.Create(this, ZoneNeu));
            __builder.AddComponentParameter(381, "HuelleTexte", HuelleTexte);
            __builder.AddComponentParameter(382, "Konditionierung", Konditionierung);
            __builder.AddComponentParameter(383, "KonditionierungTexte", KonditionierungTexte);
            __builder.AddComponentParameter(384, "MitWeiterenWerten", true);
            __builder.AddComponentParameter(385, "ZonenSperre", Sperre);
            __builder.AddComponentParameter(386, "Gesperrt", EventCallback.Factory.Create<string>(this, Gesperrt));
            __builder.AddComponentParameter(387, "AnteilePflegen", EventCallback.Factory.Create(this, AnteilePflegen));
            __builder.AddComponentParameter(388, "ZonenTexte", ZonenTexte);
            __builder.AddComponentParameter(389, "ProfilGewaehlt", EventCallback.Factory.Create<(int, long)>(this, ProfilGewaehlt));
            __builder.AddComponentParameter(390, "KonditionierungGeaendert", EventCallback.Factory.Create<int>(this, KonditionierungGeaendert));
            // Stores the inspector instance so the next render can read its title and subline for
            // the header above.
            __builder.AddComponentReferenceCapture(391, wert => _zonenInspektor = (ZonenInspektorHuelle)wert);
            __builder.CloseComponent();
            // Closes the inspector div; the next three lines close the aside, the grid and the
            // section opened at the start.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
