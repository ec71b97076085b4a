/*
 * Checks that a page derived from Ergebnisblattwirt registers its switches with the cascading
 * Ergebnisanzeige when rendered and withdraws them on Dispose. It also checks that a Bildreihe
 * carries a range only when asked, under a key of its own.
 */
using Bunit;
using EPOS.UI.Seiten.Simulation;
using Microsoft.AspNetCore.Components;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Ergebnisblätter melden sich mit ihren Schaltern an und beim Abbau ab; die Bildreihen.</summary>
public class ErgebnisblattwirtTests
{
    /// <summary>
    /// Smallest possible page: its single switch "Jahr" makes its registration recognisable by
    /// name.
    /// </summary>
    private sealed class Blatt : Ergebnisblattwirt
    {
        protected override IReadOnlyList<Anzeigeschalter> Blattschalter()
            => new[] { new Anzeigeschalter("Jahr", () => true, _ => { }) };
    }

    [Fact]
    public void Blatt_meldet_seine_Schalter_und_meldet_sich_beim_Abbau_ab()
    {
        using var ctx = new BunitContext();
        var anzeige = new Ergebnisanzeige();
        var wirt = ctx.Render<CascadingValue<Ergebnisanzeige>>(p => p
            .Add(c => c.Value, anzeige)
            .AddChildContent<Blatt>());
        Assert.Equal("Jahr", Assert.Single(anzeige.Schalter).Name);

        // Disposing the rendered instance must remove its registration from the display.
        wirt.FindComponent<Blatt>().Instance.Dispose();
        Assert.Empty(anzeige.Schalter);
    }

    [Fact]
    public void Spanne_nur_ausdruecklich_und_unter_eigenem_Schluessel()
    {
        var ohne = new Bildreihe("SUMME", "Summe");
        Assert.True(ohne.Vorgabe);
        Assert.False(ohne.MitSpanne);
        // The last constructor argument switches the range on. Its key must differ from the series
        // key yet begin with it.
        var mit = new Bildreihe("HEIZ", "Heizwärme", false, false, "", EPOS.UI.Bausteine.Vorlagenfeldstufe.Aehnlich, "", true);
        Assert.True(mit.MitSpanne);
        Assert.NotEqual(mit.Schluessel, mit.Spannenschluessel);
        Assert.StartsWith(mit.Schluessel, mit.Spannenschluessel);
    }
}
