/*
 * Renders Parameteruebersicht with bUnit for a single parameter whose only usage is Material. It
 * checks that the usage cell carries neither the "none" modifier class nor the component's
 * TextKeine label.
 */
using Bunit;
using EPOS.UI.Bausteine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Verwendungsspalte der Parameterübersicht.</summary>
public class ParameteruebersichtTests
{
    [Fact]
    public void Eine_Materialverwendung_wird_nicht_als_unbenutzt_gezeigt()
    {
        using var ctx = new BunitContext();
        // The only usage listed is Verwendung.Material; the value "0,04" is irrelevant to the
        // check.
        var zeile = new Parameterwert(new ParameterEintrag("LAMBDA", "Wärmeleitfähigkeit", "W/(m·K)",
            new[] { Verwendung.Material }, ""), "0,04");
        // VonVornOffen makes the overview render open, so the usage cell exists in the markup.
        var uebersicht = ctx.Render<Parameteruebersicht>(p => p
            .Add(x => x.Zeilen, new[] { zeile })
            .Add(x => x.VonVornOffen, true));

        var verwendung = uebersicht.Find(".epos-verwendung");
        Assert.DoesNotContain("epos-verwendung--keine", verwendung.ClassName);
        Assert.NotEqual(uebersicht.Instance.TextKeine, verwendung.QuerySelector(".epos-verwendung-text")!.TextContent);
    }
}
