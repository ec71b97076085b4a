/*
 * Shows one surface row as a side panel and turns its buttons into requests to the parent. The
 * parent passes the row data, the lock text and the running flag as parameters. Each enabled
 * action raises Ausgefuehrt with a FlaechensteckbriefAuftrag that names the step, the row and, for
 * attaching, the chosen target. The only state kept between renders is the picked target and the
 * key of the row it belongs to, so a new row starts without a stale choice. The action controls
 * appear only when the parent listens to Ausgefuehrt, and the close button only when it listens to
 * Geschlossen.
 */
using EPOS.UI.Dialoge.Bedarf;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine
{
    public class Flaechensteckbrief : ComponentBase
    {
        /// <summary>
        /// Building id of the target chosen in the dropdown; 0 means none is chosen, which is also
        /// what the empty placeholder option and any unparsable value produce.
        /// </summary>
        private int _ziel;
        /// <summary>
        /// Key of the row the current choice belongs to, compared in OnParametersSet to detect a
        /// row change.
        /// </summary>
        private string? _schluessel;

        /// <summary>
        /// The default instance keeps Daten non-null before the parent sets it, so the render code
        /// can read its members without a null check.
        /// </summary>
        [Parameter] [EditorRequired] public FlaechensteckbriefDaten Daten { get; set; } = new(null, "", null, false);
        [Parameter] public EventCallback<FlaechensteckbriefAuftrag> Ausgefuehrt { get; set; }
        [Parameter] public EventCallback Geschlossen { get; set; }
        /// <summary>
        /// Set by the parent while an action is in progress; it disables the action buttons and
        /// makes Anlegen and Anhaengen return without raising anything.
        /// </summary>
        [Parameter] public bool Laeuft { get; set; }

        /// <summary>
        /// Creating or attaching is allowed only when no lock text is set and the row exists with a
        /// Vorbelegung; a missing row makes the condition false rather than throwing.
        /// </summary>
        private bool Frei => Daten.Sperre is null && Daten.Zeile?.Vorbelegung is not null;

        /// <summary>
        /// Sequence numbers are fixed per source position so the renderer can match elements
        /// between renders; keep them constant and unique when editing, and never compute them. The
        /// options of the target loop reuse 84 to 87 for every item.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "aside");
            builder.AddAttribute(1, "class", "epos-steckbrief epos-flaechensteckbrief"
                + (Daten.Angelegt ? " epos-flaechensteckbrief--angelegt" : ""));
            builder.AddAttribute(2, "aria-label", Resource.FBT_SB_TITEL);
            builder.AddAttribute(3, "data-test", "flaechensteckbrief");
            builder.AddAttribute(4, "data-gesperrt", Daten.Sperre is null ? "nein" : "ja");
            builder.AddAttribute(5, "data-angelegt", Daten.Angelegt ? "ja" : "nein");
            builder.AddAttribute(6, "data-zeile", Daten.Zeile?.Schluessel);

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "epos-steckbrief-kopf");
            builder.OpenElement(9, "h3");
            builder.AddAttribute(10, "class", "epos-steckbrief-name");
            builder.AddContent(11, Resource.FBT_SB_TITEL);
            builder.CloseElement();
            if (Daten.Angelegt)
            {
                builder.OpenElement(12, "span");
                builder.AddAttribute(13, "class", "epos-fehlbt-angelegt-hinweis");
                builder.AddAttribute(14, "data-test", "flaechensteckbrief-angelegt");
                builder.AddContent(15, Resource.FBT_ANGELEGT);
                builder.CloseElement();
            }
            // Without a listener the close button is left out entirely, not just disabled.
            if (Geschlossen.HasDelegate)
            {
                builder.OpenElement(16, "button");
                builder.AddAttribute(17, "type", "button");
                builder.AddAttribute(18, "class", "epos-knopf epos-steckbrief-schliessen");
                builder.AddAttribute(19, "aria-label", Resource.FBT_BTN_SCHLIESSEN);
                builder.AddAttribute(20, "title", Resource.FBT_BTN_SCHLIESSEN);
                builder.AddAttribute(21, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => Geschlossen.InvokeAsync()));
                builder.AddMarkupContent(22, "<span aria-hidden=\"true\">✕</span>");
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(23, "\r\n    ");

            builder.OpenElement(24, "dl");
            builder.AddAttribute(25, "class", "epos-steckbrief-werte");
            builder.OpenElement(26, "dt");
            builder.AddContent(27, Resource.FBT_SP_RAUM);
            builder.CloseElement();
            builder.OpenElement(28, "dd");
            builder.AddAttribute(29, "class", "epos-flaechensteckbrief-raum");
            builder.AddContent(30, Daten.Raum);
            builder.CloseElement();
            // Without a row only the room is listed; the surface values, the group line and the
            // zone are all skipped.
            var zeile = Daten.Zeile;
            if (zeile is not null)
            {
                builder.OpenElement(31, "dt");
                builder.AddContent(32, Resource.FBT_SP_FLAECHE);
                builder.CloseElement();
                builder.OpenElement(33, "dd");
                builder.AddAttribute(34, "class", "epos-flaechensteckbrief-flaeche");
                builder.AddContent(35, zeile.Flaeche);
                builder.CloseElement();
                builder.AddMarkupContent(36, "\r\n            ");
                builder.OpenElement(37, "dt");
                builder.AddContent(38, Resource.FBT_SP_NEIGUNG);
                builder.CloseElement();
                builder.OpenElement(39, "dd");
                builder.AddContent(40, zeile.Neigung);
                builder.CloseElement();
                builder.AddMarkupContent(41, "\r\n            ");
                builder.OpenElement(42, "dt");
                builder.AddContent(43, Resource.FBT_SP_AZIMUT);
                builder.CloseElement();
                builder.OpenElement(44, "dd");
                builder.AddContent(45, zeile.Azimut);
                builder.CloseElement();
                builder.AddMarkupContent(46, "\r\n            ");
                builder.OpenElement(47, "dt");
                builder.AddContent(48, Resource.FBT_SP_GRUPPE);
                builder.CloseElement();
                builder.OpenElement(49, "dd");
                builder.AddAttribute(50, "class", "epos-flaechensteckbrief-rand");
                builder.AddContent(51, zeile.Gruppe);
                builder.AddMarkupContent(52, " · ");
                builder.AddContent(53, zeile.Art);
                builder.AddMarkupContent(54, " · ");
                builder.AddContent(55, zeile.Randbedingung);
                builder.CloseElement();
                builder.AddMarkupContent(56, "\r\n            ");
                builder.OpenElement(57, "dt");
                builder.AddContent(58, Resource.FBT_SP_ZONE);
                builder.CloseElement();
                builder.OpenElement(59, "dd");
                builder.AddAttribute(60, "class", "epos-flaechensteckbrief-zone");
                // An empty zone shows the resource text for no zone instead of an empty cell; a
                // null Zone would throw here.
                builder.AddContent(61, zeile.Zone.Length > 0 ? zeile.Zone : Resource.FBT_OHNE_ZONE);
                builder.CloseElement();
            }
            builder.CloseElement();

            // The lock text is shown as an alert whenever it is set; the same value also makes
            // Frei false, which disables create and attach.
            var sperre = Daten.Sperre;
            if (sperre is not null)
            {
                builder.OpenElement(62, "p");
                builder.AddAttribute(63, "class", "epos-kond-feldmeldung epos-flaechensteckbrief-sperre");
                builder.AddAttribute(64, "role", "alert");
                builder.AddAttribute(65, "data-test", "flaechensteckbrief-sperre");
                builder.AddContent(66, sperre);
                builder.CloseElement();
            }

            if (Ausgefuehrt.HasDelegate)
            {
                builder.OpenElement(67, "div");
                builder.AddAttribute(68, "class", "epos-steckbrief-spruenge");
                builder.OpenElement(69, "button");
                builder.AddAttribute(70, "type", "button");
                builder.AddAttribute(71, "class", "epos-knopf epos-flaechensteckbrief-anlegen");
                builder.AddAttribute(72, "data-test", "flaechensteckbrief-anlegen");
                // Blazor leaves the disabled attribute out when the value is false, so the button
                // is active only while the row is free and nothing runs.
                builder.AddAttribute(73, "disabled", !Frei || Laeuft);
                builder.AddAttribute(74, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Anlegen));
                builder.AddContent(75, Resource.FBT_SB_BTN_ANLEGEN);
                builder.CloseElement();
                var zielZeile = Daten.Zeile;
                if (zielZeile is not null)
                {
                    var ziele = zielZeile.Ziele;
                    // The target dropdown and the attach button appear only if the row lists at
                    // least one target; a null or empty list hides both.
                    if (ziele is not null && ziele.Count > 0)
                    {
                        builder.OpenElement(76, "select");
                        builder.AddAttribute(77, "data-test", "flaechensteckbrief-ziel");
                        builder.AddAttribute(78, "aria-label", Resource.FBT_BTN_ANHAENGEN);
                        builder.AddAttribute(79, "disabled", !Frei || Laeuft);
                        builder.AddAttribute(80, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                            (ChangeEventArgs e) => { _ziel = int.TryParse(e.Value as string, out var wert) ? wert : 0; }));
                        builder.OpenElement(81, "option");
                        builder.AddAttribute(82, "value");
                        builder.AddContent(83, Resource.FBT_ANHAENGEN_WAHL);
                        builder.CloseElement();
                        foreach (var ziel in zielZeile.Ziele)
                        {
                            builder.OpenElement(84, "option");
                            builder.AddAttribute(85, "value", ziel.IdBauteil);
                            // Marking the option that matches _ziel keeps the shown choice in line
                            // with the stored one across renders; after a reset to 0 no option
                            // matches, and the placeholder is shown as the first option.
                            builder.AddAttribute(86, "selected", _ziel == ziel.IdBauteil);
                            builder.AddContent(87, ziel.Text);
                            builder.CloseElement();
                        }
                        builder.CloseElement();
                        builder.AddMarkupContent(88, "\r\n                ");
                        builder.OpenElement(89, "button");
                        builder.AddAttribute(90, "type", "button");
                        builder.AddAttribute(91, "class", "epos-knopf epos-flaechensteckbrief-anhaengen");
                        builder.AddAttribute(92, "data-test", "flaechensteckbrief-anhaengen");
                        builder.AddAttribute(93, "disabled", !Frei || Laeuft);
                        builder.AddAttribute(94, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Anhaengen));
                        builder.AddContent(95, Resource.FBT_BTN_ANHAENGEN);
                        builder.CloseElement();
                    }
                }
                // Undo is offered regardless of the lock and of Vorbelegung; its button is
                // disabled only while an action runs.
                if (Daten.KannZuruecknehmen)
                {
                    builder.OpenElement(96, "button");
                    builder.AddAttribute(97, "type", "button");
                    builder.AddAttribute(98, "class", "epos-knopf epos-flaechensteckbrief-zurueck");
                    builder.AddAttribute(99, "data-test", "flaechensteckbrief-zurueck");
                    builder.AddAttribute(100, "disabled", Laeuft);
                    builder.AddAttribute(101, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Zuruecknehmen));
                    builder.AddContent(102, Resource.FBT_BTN_ZURUECK);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Repeats the button's enable condition, so a click that arrives while the row is not free
        /// or an action runs completes without raising Ausgefuehrt. Daten.Zeile is non-null
        /// whenever Frei holds.
        /// </summary>
        private Task Anlegen() => Frei && !Laeuft
            ? Ausgefuehrt.InvokeAsync(new FlaechensteckbriefAuftrag(FlaechensteckbriefSchritt.Anlegen, Daten.Zeile!))
            : Task.CompletedTask;

        /// <summary>
        /// Sends the stored target id with the request exactly as stored, including 0 when no
        /// target has been picked.
        /// </summary>
        private Task Anhaengen() => Frei && !Laeuft
            ? Ausgefuehrt.InvokeAsync(new FlaechensteckbriefAuftrag(
                FlaechensteckbriefSchritt.Anhaengen, Daten.Zeile!, _ziel))
            : Task.CompletedTask;

        /// <summary>
        /// Unlike the other two actions, this raises Ausgefuehrt without checking Frei or Laeuft
        /// and passes the row as it is, which may be null.
        /// </summary>
        private Task Zuruecknehmen() => Ausgefuehrt.InvokeAsync(new FlaechensteckbriefAuftrag(
            FlaechensteckbriefSchritt.Zuruecknehmen, Daten.Zeile));

        /// <summary>
        /// The comparison must run before the key is overwritten. Moving from row key "A" to "B"
        /// resets the choice to 0, while a re-render with "A" keeps it; going from null to null
        /// also keeps it.
        /// </summary>
        protected override void OnParametersSet()
        {
            if (_schluessel != Daten.Zeile?.Schluessel)
                _ziel = 0;
            _schluessel = Daten.Zeile?.Schluessel;
        }
    }
}
