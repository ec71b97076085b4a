using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Bunit;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Tastaturführung der Überlagerung.</summary>
public class UeberlagerungTests
{
    [Fact]
    public void Tab_vom_Fenster_erreicht_das_erste_Feld()
    {
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        var ueberlagerung = ctx.Render<Ueberlagerung>(p => p
            .Add(x => x.Offen, true)
            .Add(x => x.Schliessbar, false)
            .Add(x => x.KindInhalt, (RenderFragment)(b => b.AddMarkupContent(0, "<input id=\"feld\" type=\"text\">"))));

        // Der Browser geht mit Tab in Dokumentreihenfolge zum nächsten Element mit tabindex 0 oder
        // zum nächsten Eingabefeld; das Fenster selbst (tabindex -1) ist kein Halt.
        var elemente = ueberlagerung.FindAll("*").ToList();
        var naechster = elemente.SkipWhile(e => e.GetAttribute("role") != "dialog").Skip(1)
            .First(e => e.GetAttribute("tabindex") == "0" || e.LocalName == "input");
        Assert.Equal("feld", naechster.Id);
    }
}
