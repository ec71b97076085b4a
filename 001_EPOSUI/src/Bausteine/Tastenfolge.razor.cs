using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine
{
    /// <summary>Eine Reihe von Knöpfen nebeneinander; der gedrückte ist markiert, ein Klick meldet
    /// den Platz des Knopfs in der Folge.</summary>
    public class Tastenfolge : ComponentBase
    {
        /// <summary>Die Knöpfe in ihrer Reihenfolge: Aufschrift und ob er gedrückt ist</summary>
        [Parameter] public IReadOnlyList<(string Text, bool Gedrueckt)> Tasten { get; set; } =
            Array.Empty<(string, bool)>();

        /// <summary>Gemeldet wird der Platz des geklickten Knopfs</summary>
        [Parameter] public EventCallback<int> Gewaehlt { get; set; }

        /// <summary>Ohne Bedienbarkeit sind alle Knöpfe gesperrt</summary>
        [Parameter] public bool Bedienbar { get; set; } = true;

        /// <summary>Tooltip und Beschriftung der Gruppe</summary>
        [Parameter] public string Titel { get; set; } = "";

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-zeilenknoepfe");
            builder.AddAttribute(2, "role", "group");
            builder.AddAttribute(3, "aria-label", string.IsNullOrEmpty(Titel) ? null : Titel);
            builder.AddAttribute(4, "title", string.IsNullOrEmpty(Titel) ? null : Titel);
            for (int i = 0; i < Tasten.Count; i++)
            {
                int platz = i;
                builder.OpenElement(5, "button");
                builder.AddAttribute(6, "type", "button");
                builder.AddAttribute(7, "class", "epos-knopf");
                builder.AddAttribute(8, "disabled", !Bedienbar);
                builder.AddAttribute(9, "aria-pressed", Tasten[i].Gedrueckt ? "true" : "false");
                builder.AddAttribute(10, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => Gewaehlt.InvokeAsync(platz)));
                builder.AddContent(11, Tasten[i].Text);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }
}
