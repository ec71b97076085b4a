/*
 * Renders the name dialog with bUnit and drives it through its input field and OK button,
 * collecting every value the Geschlossen callback reports. Blank and rejected names must leave the
 * callback untouched. Only a passing name, trimmed, and a cancel by Escape reach it.
 */
using Bunit;
using EPOS.UI.Dialoge.Allgemein;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Namensabfrage: leerer und beanstandeter Name halten den Dialog offen, OK meldet den Namen.</summary>
public class NamensDialogTests
{

    [Fact]
    public void Ok_meldet_den_Namen_erst_wenn_er_geprueft_ist()
    {
        using var ctx = new BunitContext();
        // Loose mode lets JavaScript interop calls that are not set up return defaults, so they do
        // not break the render.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        var gemeldet = new List<string?>();
        var cut = ctx.Render<NamensDialog>(p => p
            .Add(d => d.FrageText, "Name:")
            .Add(d => d.Vorbelegung, "Kopie")
            .Add(d => d.MeldungLeer, "Name fehlt")
            .Add(d => d.Pruefung, n => n == "Belegt" ? "schon vergeben" : null)
            .Add(d => d.OkText, "OK")
            .Add(d => d.AbbrechenText, "Abbrechen")
            .Add(d => d.Geschlossen, (string? n) => gemeldet.Add(n)));
        // Finds the button by its trimmed text, so this helper depends on OkText being "OK".
        void Ok() => cut.FindAll("button").Single(b => b.TextContent.Trim() == "OK").Click();

        Assert.Equal("Kopie", cut.Find("input").GetAttribute("value"));
        cut.Find("input").Input("   ");
        Ok();
        Assert.Contains("Name fehlt", cut.Markup);
        cut.Find("input").Input("Belegt");
        Ok();
        Assert.Contains("schon vergeben", cut.Markup);
        // Neither failed attempt reported anything; the dialog stayed open and only showed its
        // message.
        Assert.Empty(gemeldet);

        cut.Find("input").Input("  Neu ");
        Ok();
        cut.Find("div.epos-namensdialog").KeyDown("Escape");

        // The padded input "  Neu " arrives trimmed, and Escape on the dialog root reports null as
        // the cancel result.
        Assert.Equal(new[] { "Neu", null }, gemeldet);
    }
}
