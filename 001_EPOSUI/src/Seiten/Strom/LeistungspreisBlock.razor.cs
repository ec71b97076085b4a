/*
 * Renders the power-price section of the fleet optimisation as a number field in €/(kW·a), an
 * optional dropdown of sources beside it, and an explanation line below. The typed number and the
 * chosen source both go out through the same Gewaehlt callback, so the parent cannot tell them
 * apart. The chosen source index is held locally in _quelle, and a typed value clears it. The
 * dropdown is drawn only when Quellen has entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using WindowsFormsApplication1;
using static WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Seiten.Strom
{
    /// <summary>
    /// Der Block „Leistungspreis" der Flottenoptimierung — Kasten, Zahlenfeld
    /// und das Herleitungswort darunter. Gibt es Quellen, steht neben dem
    /// Zahlenfeld ein Auswahlfeld für sie.
    ///
    /// Der gewählte Quellenwert wird genauso gemeldet wie eine Handeingabe.
    /// Ohne Quellen zeichnet der Block nur das Zahlenfeld.
    /// </summary>
    public class LeistungspreisBlock : ComponentBase
    {
        [Parameter] public double Wert { get; set; }
        [Parameter] public EventCallback<double> Gewaehlt { get; set; }
        [Parameter] public bool Aktiv { get; set; } = true;
        [Parameter] public bool Schreibbar { get; set; } = true;
        [Parameter] public IReadOnlyList<SpeicherOptimierungLeistungspreisQuelle> Quellen { get; set; }
            = Array.Empty<SpeicherOptimierungLeistungspreisQuelle>();

        /// <summary>
        /// Pairs each source's position with its label, so two sources give (0, first label) and
        /// (1, second label). QuelleGewaehlt later uses that position to look the value up in
        /// Quellen. The list is rebuilt on every read.
        /// </summary>
        private IReadOnlyList<(int, string)> Quellenliste =>
            Quellen.Select((q, i) => (i, q.Bezeichnung)).ToList();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "section");
            builder.AddAttribute(1, "class", "epos-speicheropt-blatt");
            builder.AddAttribute(2, "aria-label", OPT_LBL_LEISTUNGSPREIS);

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "epos-speicheropt-suchraum");
            builder.OpenComponent<Formularraster>(5);
            builder.AddAttribute(6, "KindInhalt", (RenderFragment)(raster =>
            {
                raster.OpenComponent<Formulargruppe>(7);
                raster.AddComponentParameter(8, "Titel", OPT_LBL_LEISTUNGSPREIS);
                raster.AddAttribute(9, "KindInhalt", (RenderFragment)(gruppe =>
                {
                    gruppe.OpenComponent<Zahlenfeld>(10);
                    gruppe.AddComponentParameter(11, "Bezeichnung", OPT_LBL_LEISTUNGSPREIS);
                    gruppe.AddComponentParameter(12, "Einheit", "€/(kW·a)");
                    gruppe.AddComponentParameter(13, "Min", (double?)0d);
                    gruppe.AddComponentParameter(14, "Wert", (double?)Wert);
                    // If either Aktiv or Schreibbar is false, the field is read-only. The dropdown
                    // uses the same rule.
                    gruppe.AddComponentParameter(15, "Aktiv", Aktiv && Schreibbar);
                    gruppe.AddComponentParameter(16, "WertChanged",
                        EventCallback.Factory.Create<double?>(this, FeldGesetzt));
                    gruppe.CloseComponent();

                    if (Quellen.Count > 0)
                    {
                        gruppe.OpenComponent<Auswahlfeld>(17);
                        gruppe.AddComponentParameter(18, "Bezeichnung", OPT_LBL_LP_QUELLE);
                        gruppe.AddComponentParameter(19, "Eintraege", Quellenliste);
                        // Passing _quelle on every render keeps the dropdown showing the last
                        // valid choice. It shows nothing once a typed entry has set the field back
                        // to null.
                        gruppe.AddComponentParameter(20, "Auswahl", _quelle);
                        gruppe.AddComponentParameter(21, "Platzhalter", OPT_LBL_LP_QUELLE);
                        gruppe.AddComponentParameter(22, "Aktiv", Aktiv && Schreibbar);
                        gruppe.AddComponentParameter(23, "AuswahlChanged",
                            EventCallback.Factory.Create<int?>(this, QuelleGewaehlt));
                        gruppe.CloseComponent();
                    }
                }));
                raster.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();

            // The outer builder picks up its sequence numbers again at 24. The numbers in between
            // belong to the nested fragments.
            builder.AddMarkupContent(24, " ");
            builder.OpenComponent<Herleitungszeile>(25);
            builder.AddComponentParameter(26, "Text", FLOTTE_SEITE_LEISTUNGSPREIS_HINWEIS);
            builder.CloseComponent();

            builder.CloseElement();
        }

        /// <summary>
        /// Ein Handeintrag hebt die Quellenwahl auf: das Auswahlfeld zeigt
        /// danach keine Quelle mehr als gewählt.
        /// </summary>
        private System.Threading.Tasks.Task FeldGesetzt(double? wert)
        {
            // A null from the number field is ignored, for example when the field is emptied. The
            // source choice stays as it was and no value is sent to the parent.
            if (!wert.HasValue)
                return System.Threading.Tasks.Task.CompletedTask;
            _quelle = null;
            return Gewaehlt.InvokeAsync(wert.Value);
        }

        /// <summary>
        /// Position in Quellen of the chosen source, or null when none is chosen. It starts null.
        /// </summary>
        private int? _quelle;

        private System.Threading.Tasks.Task QuelleGewaehlt(int? index)
        {
            // The index is stored before it is checked, but only an index inside the list sends a
            // value. With three sources, index 3 is stored, yet Gewaehlt is not invoked.
            _quelle = index;
            if (!index.HasValue || index.Value < 0 || index.Value >= Quellen.Count)
                return System.Threading.Tasks.Task.CompletedTask;
            // Sends the source's WertEurProKwA to the parent. Wert itself changes here only when
            // the parent passes the new value back in.
            return Gewaehlt.InvokeAsync(Quellen[index.Value].WertEurProKwA);
        }
    }
}
