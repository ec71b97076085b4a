/*
 * Renders one part of a Blazor dialog. First comes a headed form grid of building fields: name,
 * description, type, age class, year of construction, usage and energy standard. A paragraph with
 * a marker and a hint follows. Then a row with a defaults button, an optional undo button and a
 * reason text. Last is a second headed group holding a takeover block and an optional button bar.
 * Field values are read from `_stand` and `_arbeit`, and edits flow back through EventCallbacks
 * that either assign into `_stand` directly or call methods on `_arbeit` and the component.
 */
using System;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using Ressourcen = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class GebaeudeKatalogDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Writes its blocks into `b` in a fixed order using hard-coded sequence numbers 230 to 329.
    /// Blazor's diffing matches frames by these numbers, so each number must stay unique and tied
    /// to its position. Renumbering or reusing one makes the renderer treat elements as new or
    /// mismatched.
    /// </summary>
    private void EinordnungGruppe(RenderTreeBuilder b)
    {
        b.OpenComponent<Gruppenkopf>(230);
        b.AddComponentParameter(231, "Titel", RuntimeHelpers.TypeCheck((string?)GruppeEinordnung));
        // The child content is a lambda run when the `Gruppenkopf` renders its body. It therefore
        // reads `_stand` and `_arbeit` at that time rather than when this method runs.
        b.AddAttribute(232, "KindInhalt", (RenderFragment)(din =>
        {
            din.OpenComponent<Formularraster>(233);
            din.AddAttribute(234, "KindInhalt", (RenderFragment)(zeile =>
            {
                zeile.OpenComponent<Textfeld>(235);
                zeile.AddComponentParameter(236, "Bezeichnung", RuntimeHelpers.TypeCheck((string?)LabelName));
                zeile.AddComponentParameter(237, "Wert", RuntimeHelpers.TypeCheck((string?)_stand.Name));
                zeile.AddComponentParameter(238, "Pruefanker", "geometrie.gebaeude.name");
                // The name is written straight into `_stand.Name` without any check. Because the
                // callback is created with `this` as receiver, Blazor re-renders this component
                // after each change.
                zeile.AddComponentParameter(239, "WertChanged",
                    EventCallback.Factory.Create<string>(this, w => { _stand.Name = w; }));
                zeile.CloseComponent();
                // The derivation line under the name appears only in `Projekt` mode. In other
                // modes sequence numbers 240 and 241 are simply absent from the tree.
                if (Modus == GebaeudeKatalogModus.Projekt)
                {
                    zeile.OpenComponent<Herleitungszeile>(240);
                    zeile.AddComponentParameter(241, "Text", RuntimeHelpers.TypeCheck((string?)NameProjektzeile));
                    zeile.CloseComponent();
                }
                zeile.OpenComponent<Textfeld>(242);
                zeile.AddComponentParameter(243, "Bezeichnung", RuntimeHelpers.TypeCheck((string?)LabelBeschreibung));
                zeile.AddComponentParameter(244, "Wert", RuntimeHelpers.TypeCheck((string?)_stand.Beschreibung));
                zeile.AddComponentParameter(245, "WertChanged",
                    EventCallback.Factory.Create<string>(this, w => { _stand.Beschreibung = w; }));
                zeile.AddComponentParameter(246, "Mehrzeilig", RuntimeHelpers.TypeCheck(true));
                zeile.AddComponentParameter(247, "Zeilen", RuntimeHelpers.TypeCheck(3));
                zeile.CloseComponent();
                // Whitespace-only markup between the fields. It keeps the rendered spacing and
                // needs its own sequence number like any other frame.
                zeile.AddMarkupContent(248, "\r\n                            ");
                zeile.OpenComponent<Auswahlfeld>(249);
                zeile.AddComponentParameter(250, "Bezeichnung", RuntimeHelpers.TypeCheck((string?)LabelGebaeudeart));
                zeile.AddComponentParameter(251, "Eintraege", RuntimeHelpers.TypeCheck(Arteintraege));
                zeile.AddComponentParameter(252, "Auswahl", RuntimeHelpers.TypeCheck<int?>(Artindex));
                zeile.AddComponentParameter(253, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, ArtWaehlen));
                zeile.CloseComponent();
                zeile.AddMarkupContent(254, "\r\n                            ");
                zeile.OpenComponent<Auswahlfeld>(255);
                zeile.AddComponentParameter(256, "Bezeichnung", RuntimeHelpers.TypeCheck((string?)LabelBaualtersklasse));
                zeile.AddComponentParameter(257, "Eintraege", RuntimeHelpers.TypeCheck(Klasseneintraege));
                // The displayed age class is `_arbeit.KlasseWirksam`, and a choice goes to
                // `_arbeit.KlasseWaehlen` instead of into `_stand`. The `Herleitungszeile` right
                // after shows `_arbeit.KlassenHerleitung` beneath the selection.
                zeile.AddComponentParameter(258, "Auswahl", RuntimeHelpers.TypeCheck<int?>(_arbeit.KlasseWirksam));
                zeile.AddComponentParameter(259, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, _arbeit.KlasseWaehlen));
                zeile.CloseComponent();
                zeile.AddMarkupContent(260, "\r\n                            ");
                zeile.OpenComponent<Herleitungszeile>(261);
                zeile.AddComponentParameter(262, "Text", RuntimeHelpers.TypeCheck((string?)_arbeit.KlassenHerleitung));
                zeile.CloseComponent();
                zeile.AddMarkupContent(263, "\r\n                            ");
                zeile.OpenComponent<Ganzzahlfeld>(264);
                zeile.AddComponentParameter(265, "Bezeichnung", RuntimeHelpers.TypeCheck((string?)LabelBaujahr));
                // The year field receives bounds 1500 to 2100. For example, 1499 or 2101 fall
                // outside the range handed to the `Ganzzahlfeld`.
                zeile.AddComponentParameter(266, "Min", RuntimeHelpers.TypeCheck<int?>(1500));
                zeile.AddComponentParameter(267, "Max", RuntimeHelpers.TypeCheck<int?>(2100));
                // `Feldname` is `Feld(LabelBaujahr)`, and `FehlerMelden` receives a tuple of that
                // field name and a pending flag. The error state is therefore keyed by this
                // derived name.
                zeile.AddComponentParameter(268, "Feldname", RuntimeHelpers.TypeCheck((string?)Feld(LabelBaujahr)));
                zeile.AddComponentParameter(269, "FehlerZustand",
                    EventCallback.Factory.Create<(string Feld, bool Anstehend)>(this, FehlerMelden));
                zeile.AddComponentParameter(270, "Pruefanker", "geometrie.gebaeude.baujahr");
                // The year is shown from `_stand.Baujahr` but set through `_arbeit.BaujahrSetzen`,
                // not by assigning to `_stand` as name and description are.
                zeile.AddComponentParameter(271, "Wert", RuntimeHelpers.TypeCheck<int?>(_stand.Baujahr));
                zeile.AddComponentParameter(272, "WertChanged", EventCallback.Factory.Create<int?>(this, _arbeit.BaujahrSetzen));
                zeile.CloseComponent();
                zeile.AddMarkupContent(273, "\r\n                            ");
                zeile.OpenComponent<Auswahlfeld>(274);
                zeile.AddComponentParameter(275, "Bezeichnung", RuntimeHelpers.TypeCheck((string?)LabelVerwendung));
                zeile.AddComponentParameter(276, "Eintraege", RuntimeHelpers.TypeCheck(Verwendungseintraege));
                zeile.AddComponentParameter(277, "Pruefanker", "geometrie.gebaeude.verwendung");
                zeile.AddComponentParameter(278, "Auswahl", RuntimeHelpers.TypeCheck<int?>(Verwendungsindex));
                zeile.AddComponentParameter(279, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, VerwendungWaehlen));
                zeile.CloseComponent();
                zeile.AddMarkupContent(280, "\r\n                            ");
                zeile.OpenComponent<Auswahlfeld>(281);
                zeile.AddComponentParameter(282, "Bezeichnung", RuntimeHelpers.TypeCheck((string?)LabelEnergiestandard));
                // `Energiestandardeintraege()` is called on every render, so the entry list is
                // rebuilt each time this fragment runs. The placeholder text comes from
                // `Energiestandard.KeinerText()`.
                zeile.AddComponentParameter(283, "Eintraege", RuntimeHelpers.TypeCheck(_arbeit.Energiestandardeintraege()));
                zeile.AddComponentParameter(284, "Auswahl", RuntimeHelpers.TypeCheck<int?>(_arbeit.EnergiestandardIndex));
                zeile.AddComponentParameter(285, "Platzhalter", RuntimeHelpers.TypeCheck((string?)Energiestandard.KeinerText()));
                // Only name, year, usage and energy standard carry a `Pruefanker` key.
                // Description, building type and age class have none.
                zeile.AddComponentParameter(286, "Pruefanker", "geometrie.gebaeude.energiestandard");
                zeile.AddComponentParameter(287, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, _arbeit.EnergiestandardWaehlen));
                zeile.CloseComponent();
            }));
            din.CloseComponent();
            din.AddMarkupContent(288, "\r\n                            ");
            // A paragraph placed below the form grid but still inside the first group. It pairs a
            // marker span showing `Texte.MarkeWirkungslos` with the hint text
            // `Texte.HinweisEinordnung`.
            din.OpenElement(289, "p");
            din.AddAttribute(290, "class", "epos-herleitung epos-gebk-einordnung");
            din.OpenElement(291, "span");
            din.AddAttribute(292, "class", "epos-gebk-marke epos-gebk-marke--wirkungslos");
            din.AddContent(293, Texte.MarkeWirkungslos);
            din.CloseElement();
            din.AddMarkupContent(294, "\r\n                                ");
            din.OpenElement(295, "span");
            din.AddAttribute(296, "class", "epos-herleitung-text");
            din.AddContent(297, Texte.HinweisEinordnung);
            din.CloseElement();
            din.CloseElement();
        }));
        b.CloseComponent();
        b.AddMarkupContent(298, "\r\n\r\n                    ");
        b.OpenElement(299, "div");
        b.AddAttribute(300, "class", "epos-gebk-vorgaben");
        b.AddAttribute(301, "data-teil", "vorgaben");
        b.OpenElement(302, "button");
        b.AddAttribute(303, "type", "button");
        b.AddAttribute(304, "class", "epos-knopf epos-gebk-vorgaben-knopf");
        // The defaults button is disabled when either a reason is present or `IstGesperrt` is
        // true. For example, with `VorgabenGrund` null and `IstGesperrt` false it is enabled and
        // its title is the empty string. With a reason set, the reason becomes the tooltip and the
        // button is disabled whatever `IstGesperrt` says.
        b.AddAttribute(305, "disabled", VorgabenGrund != null || IstGesperrt);
        b.AddAttribute(306, "title", VorgabenGrund ?? "");
        b.AddAttribute(307, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VorgabenOeffnen));
        b.AddContent(308, Ressourcen.GEBV_BTN_OEFFNEN);
        b.CloseElement();
        // The undo button is rendered only while `_arbeit.KannEinzonenvorgabenZuruecknehmen` is
        // true. Otherwise sequence numbers 309 to 313 are skipped.
        if (_arbeit.KannEinzonenvorgabenZuruecknehmen)
        {
            b.OpenElement(309, "button");
            b.AddAttribute(310, "type", "button");
            b.AddAttribute(311, "class", "epos-knopf epos-gebk-vorgaben-zurueck");
            b.AddAttribute(312, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VorgabenZuruecknehmen));
            b.AddContent(313, Ressourcen.GEBV_BTN_ZURUECKNEHMEN);
            b.CloseElement();
        }
        // `VorgabenGrund` is read once into a local so the null check and the displayed text use
        // the same value within this block.
        var grund = VorgabenGrund;
        if (grund != null)
        {
            // The reason is also shown as visible text next to the buttons, not only as the title
            // of the disabled button.
            b.OpenElement(314, "span");
            b.AddAttribute(315, "class", "epos-herleitung-text epos-gebk-vorgaben-grund");
            b.AddContent(316, grund);
            b.CloseElement();
        }
        b.CloseElement();
        b.AddMarkupContent(317, "\r\n\r\n                    ");
        b.OpenComponent<Gruppenkopf>(318);
        b.AddComponentParameter(319, "Titel", RuntimeHelpers.TypeCheck((string?)ZonenverwaltungTitel));
        b.AddAttribute(320, "KindInhalt", (RenderFragment)(din =>
        {
            // `Uebernahmeblock` is added first inside the second group, ahead of the optional
            // button bar.
            din.AddContent(321, Uebernahmeblock);
            // The button bar exists only when `BaustoffzuordnungenGaben` is non-null. A click
            // invokes `BeiBaustoffzuordnungen` with this component as receiver, so it re-renders
            // afterwards.
            if (BaustoffzuordnungenGaben != null)
            {
                din.OpenElement(322, "div");
                din.AddAttribute(323, "class", "epos-leiste epos-gebaeude-baustoffzuordnungen-leiste");
                din.OpenElement(324, "button");
                din.AddAttribute(325, "type", "button");
                din.AddAttribute(326, "class", "epos-knopf epos-gebaeude-baustoffzuordnungen");
                din.AddAttribute(327, "title", Ressourcen.GEB_BTN_BAUSTOFFZUORDNUNGEN_HINWEIS);
                din.AddAttribute(328, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiBaustoffzuordnungen));
                din.AddContent(329, Ressourcen.GEB_BTN_BAUSTOFFZUORDNUNGEN);
                din.CloseElement();
                din.CloseElement();
            }
        }));
        b.CloseComponent();
    }
}
