/*
 * Hand-builds the lower part of the editor with a RenderTreeBuilder. It draws a fieldset holding
 * the component fields, some conditional hint lines and an optional collapsible group of further
 * values, followed by a button bar. Nothing is drawn until _daten is set. A non-empty
 * BauteilNurAnzeige turns the whole fieldset read-only. Number edits in the collapsible group go
 * directly into the current Entwurfsfelder object, and the buttons hand off to ZumAufbau,
 * Schreiben with Zuweisen, AlsProjekt and BauteilSpeichern. The sequence numbers are fixed
 * literals, so each element keeps its position when renders are diffed.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class BauteilEditor : ComponentBase, IDisposable
{
    /// <summary>
    /// Emits the fieldset first and then the button bar. Each block after the field grid is an
    /// independent condition, so any combination of hint lines can appear.
    /// </summary>
    private void RenderBauteilBereich(RenderTreeBuilder builder)
    {
        // This return also skips the button bar. It is the only guard before _daten.Bauteil is
        // read in the assign-button condition.
        if (_daten is null)
            return;

        // BauteilNurAnzeige does two jobs: its text is shown as the reason, and being non-empty is
        // the read-only switch. An empty string means the fields are editable.
        if (BauteilNurAnzeige.Length > 0)
        {
            builder.OpenElement(31, "p");
            builder.AddAttribute(32, "class", "epos-leisezeile epos-bauteileditor-nuranzeige-grund");
            builder.AddAttribute(33, "data-wert", "nuranzeige");
            builder.AddContent(34, BauteilNurAnzeige);
            builder.CloseElement();
        }

        builder.OpenElement(35, "fieldset");
        builder.AddAttribute(36, "class", "epos-bauteileditor-felder");
        // Blazor writes a boolean attribute only when it is true. A disabled fieldset disables
        // every form control inside it, which includes the collapsible group because that group
        // closes before the fieldset does.
        builder.AddAttribute(37, "disabled", BauteilNurAnzeige.Length > 0);
        builder.OpenComponent<Formularraster>(38);
        // The field grid's content comes from BauteilfelderZeichnen, passed in as a render
        // fragment.
        builder.AddAttribute(39, "KindInhalt", new RenderFragment(BauteilfelderZeichnen));
        builder.CloseComponent();

        if (Transparent)
        {
            builder.OpenComponent<Herleitungszeile>(339);
            builder.AddComponentParameter(340, "Text", SonnenschutzZeile);
            builder.CloseComponent();
        }

        // The null-conditional read hides this line both when Entwurfsfelder is missing and when
        // the lock text is empty.
        string? sperre = Entwurfsfelder?.KopplungSperre;
        if (!string.IsNullOrEmpty(sperre))
        {
            builder.OpenElement(341, "p");
            builder.AddAttribute(342, "class", "epos-leisezeile");
            builder.AddAttribute(343, "data-wert", "kopplung-sperre");
            builder.AddContent(344, sperre);
            builder.CloseElement();
        }

        if (Erdreich)
        {
            builder.OpenElement(345, "p");
            builder.AddAttribute(346, "class", "epos-leisezeile");
            builder.AddAttribute(347, "data-wert", "erdreich");
            builder.AddContent(348, WindowsFormsApplication1.MyResource.Resource.BTE_ERDREICH_ZEILE);
            builder.CloseElement();
        }

        // Reading the property once into a local keeps the label and the deviation check working
        // on the same object.
        BauteilFlaechenmarken? marken = Flaechenmarken;
        if (marken is not null)
        {
            builder.OpenElement(349, "p");
            builder.AddAttribute(350, "class", "epos-leisezeile");
            builder.AddAttribute(351, "data-wert", "flaechenmarke");
            builder.AddContent(352, WindowsFormsApplication1.MyResource.Resource.BTE_MARKE_AUS_FLAECHE_ZEILE);
            builder.CloseElement();

            // The warning appears only when Weicht returns true for the current _flaeche. The area
            // uses format "0.##" in the current culture, so 12.345 prints as 12.35 (12,35 under a
            // German culture) and 12 prints as 12.
            if (marken.Weicht(_flaeche))
            {
                builder.OpenElement(353, "p");
                builder.AddAttribute(354, "class", "epos-leisezeile epos-bauteileditor-meldung");
                builder.AddAttribute(355, "data-wert", "flaeche-weicht");
                builder.AddContent(356, string.Format(CultureInfo.CurrentCulture,
                    WindowsFormsApplication1.MyResource.Resource.BTE_HINWEIS_FLAECHE_WEICHT,
                    marken.Flaeche.ToString("0.##", CultureInfo.CurrentCulture)));
                builder.CloseElement();
            }
        }

        // The group exists only while Entwurfsfelder is set. The fragment lambda captures this
        // local, so edits go to the object that was current when the render happened.
        BauteilEntwurfsfelder? felder = Entwurfsfelder;
        if (felder is not null)
        {
            builder.OpenElement(357, "details");
            builder.AddAttribute(358, "class", "epos-gebg-klapp epos-bauteileditor-weitere");
            builder.AddAttribute(359, "data-wert", "weitere-kennwerte");
            builder.OpenElement(360, "summary");
            builder.AddContent(361, WindowsFormsApplication1.MyResource.Resource.BTE_GRP_WEITERE);
            builder.CloseElement();
            // Literal whitespace between the summary and the grid, matching the markup layout.
            builder.AddMarkupContent(362, "\r\n                        ");
            builder.OpenComponent<Formularraster>(363);
            // Every WertChanged callback is created with this component as receiver, so Blazor
            // re-renders the editor after each assignment.
            builder.AddAttribute(364, "KindInhalt", new RenderFragment(inhalt =>
            {
                inhalt.OpenComponent<Zahlenfeld>(365);
                inhalt.AddComponentParameter(366, "Bezeichnung", BauteilTexte.LabelAbsorption);
                // Absorption, emission and shading share the range 0 to 1 with two decimal places.
                // PsiL has no range set and only shows the unit W/K.
                inhalt.AddComponentParameter(367, "Min", (double?)0d);
                inhalt.AddComponentParameter(368, "Max", (double?)1d);
                inhalt.AddComponentParameter(369, "Nachkommastellen", (int?)2);
                inhalt.AddComponentParameter(370, "Wert", felder.AbsorptionsgradSolar);
                inhalt.AddComponentParameter(371, "WertChanged",
                    EventCallback.Factory.Create<double?>(this, w => { felder.AbsorptionsgradSolar = w; }));
                inhalt.CloseComponent();
                inhalt.AddMarkupContent(372, "\r\n                                ");

                inhalt.OpenComponent<Zahlenfeld>(373);
                inhalt.AddComponentParameter(374, "Bezeichnung", BauteilTexte.LabelEmission);
                inhalt.AddComponentParameter(375, "Min", (double?)0d);
                inhalt.AddComponentParameter(376, "Max", (double?)1d);
                inhalt.AddComponentParameter(377, "Nachkommastellen", (int?)2);
                inhalt.AddComponentParameter(378, "Wert", felder.Emissionsgrad);
                inhalt.AddComponentParameter(379, "WertChanged",
                    EventCallback.Factory.Create<double?>(this, w => { felder.Emissionsgrad = w; }));
                inhalt.CloseComponent();
                inhalt.AddMarkupContent(380, "\r\n                                ");

                inhalt.OpenComponent<Zahlenfeld>(381);
                inhalt.AddComponentParameter(382, "Bezeichnung", BauteilTexte.LabelPsiL);
                inhalt.AddComponentParameter(383, "Einheit", "W/K");
                inhalt.AddComponentParameter(384, "Wert", felder.PsiL);
                inhalt.AddComponentParameter(385, "WertChanged",
                    EventCallback.Factory.Create<double?>(this, w => { felder.PsiL = w; }));
                inhalt.CloseComponent();
                inhalt.AddMarkupContent(386, "\r\n                                ");

                inhalt.OpenComponent<Zahlenfeld>(387);
                inhalt.AddComponentParameter(388, "Bezeichnung", BauteilTexte.LabelVerschattung);
                inhalt.AddComponentParameter(389, "Min", (double?)0d);
                inhalt.AddComponentParameter(390, "Max", (double?)1d);
                inhalt.AddComponentParameter(391, "Nachkommastellen", (int?)2);
                inhalt.AddComponentParameter(392, "Wert", felder.Verschattung);
                inhalt.AddComponentParameter(393, "WertChanged",
                    EventCallback.Factory.Create<double?>(this, w => { felder.Verschattung = w; }));
                inhalt.CloseComponent();
                inhalt.AddMarkupContent(394, "\r\n                                ");

                // Capacity is display-only: it has no WertChanged, and its text comes from
                // KapazitaetText on each render.
                inhalt.OpenComponent<Textfeld>(395);
                inhalt.AddComponentParameter(396, "Bezeichnung", WindowsFormsApplication1.MyResource.Resource.BTE_LBL_KAPAZITAET);
                inhalt.AddComponentParameter(397, "NurLesen", true);
                inhalt.AddComponentParameter(398, "Kurz", true);
                inhalt.AddComponentParameter(399, "Wert", KapazitaetText);
                inhalt.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }

        // Closes the fieldset, so the read-only state covers the hint lines' siblings and the
        // collapsible group, but not the buttons.
        builder.CloseElement();
        builder.AddMarkupContent(400, "\r\n                ");

        builder.OpenElement(401, "div");
        builder.AddAttribute(402, "class", "epos-leiste epos-bauteileditor-leiste");

        builder.OpenElement(403, "button");
        builder.AddAttribute(404, "type", "button");
        builder.AddAttribute(405, "class", "epos-knopf epos-bauteileditor-zumaufbau");
        // The button to the layer build-up stays disabled while _aufbau is null.
        builder.AddAttribute(406, "disabled", _aufbau is null);
        builder.AddAttribute(407, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ZumAufbau));
        builder.AddContent(408, WindowsFormsApplication1.MyResource.Resource.BTE_BTN_ZUM_AUFBAU);
        builder.CloseElement();

        // The assign button needs four things: a selection, one that is a project entry rather
        // than a catalog entry, an Id different from the component's current IdAufbau, and a
        // Zuweisen delegate. For example, if the selected Id equals IdAufbau, the button is hidden
        // because nothing would change.
        AufbauWahl? projektWahl = GewaehlteWahl;
        if (projektWahl is not null && !projektWahl.Katalog
            && projektWahl.Id != _daten.Bauteil.IdAufbau && Zuweisen is not null)
        {
            builder.OpenElement(409, "button");
            builder.AddAttribute(410, "type", "button");
            builder.AddAttribute(411, "class", "epos-knopf epos-bauteileditor-zuweisen");
            builder.AddAttribute(412, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => Schreiben(Zuweisen(projektWahl.Id))));
            builder.AddContent(413, WindowsFormsApplication1.MyResource.Resource.BTE_BTN_ZUWEISEN);
            builder.CloseElement();
        }

        // This condition requires Katalog to be true, while the assign button requires it to be
        // false. A single selection therefore shows at most one of the two buttons.
        AufbauWahl? katalogWahl = GewaehlteWahl;
        if (katalogWahl is not null && katalogWahl.Katalog && AlsProjektaufbau is not null)
        {
            builder.OpenElement(414, "button");
            builder.AddAttribute(415, "type", "button");
            builder.AddAttribute(416, "class", "epos-knopf epos-bauteileditor-alsprojekt");
            builder.AddAttribute(417, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => AlsProjekt(katalogWahl.Id)));
            builder.AddContent(418, WindowsFormsApplication1.MyResource.Resource.BTE_BTN_ALS_PROJEKT);
            builder.CloseElement();
        }

        // The save button is omitted entirely in Entwurfsmodus, not just disabled.
        if (!Entwurfsmodus)
        {
            builder.OpenElement(419, "button");
            builder.AddAttribute(420, "type", "button");
            builder.AddAttribute(421, "class", "epos-knopf epos-knopf--primaer epos-bauteileditor-bauteilspeichern");
            // Saving stays blocked until Bauteilfelder exists and _flaeche holds a value. An empty
            // area disables the button.
            builder.AddAttribute(422, "disabled", Bauteilfelder is null || !_flaeche.HasValue);
            builder.AddAttribute(423, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BauteilSpeichern));
            builder.AddContent(424, WindowsFormsApplication1.MyResource.Resource.BTE_BTN_BAUTEIL_SPEICHERN);
            builder.CloseElement();
        }

        // Closes the button bar div opened after the fieldset.
        builder.CloseElement();
    }
}
