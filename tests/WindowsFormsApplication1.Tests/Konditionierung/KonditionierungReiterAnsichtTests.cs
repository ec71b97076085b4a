/*
 * Renders the conditioning tab with bUnit for a building-level editor and checks which card it
 * shows before and after a jump to a calendar anchor. Loose JS interop lets the component's script
 * calls pass without any setup.
 */
using Bunit;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Ansicht des Konditionierungsreiters: zuerst die Bereichsansicht mit der Profilkarte, nach dem
/// Sprung auf einen Kalenderanker die Kalenderansicht mit der Tagtypkarte.
/// </summary>
public class KonditionierungReiterAnsichtTests
{
    [Fact]
    public async Task Bereichsansicht_zeigt_die_Profilkarte_der_Kalenderanker_die_Kalenderansicht()
    {
        using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        var kb = new KonditionierungBearbeitung(new GebaeudeArbeitsstand(), null,
            () => new KonditionierungWeg(), () => new KonditionierungTexte());
        var cut = ctx.Render<KonditionierungReiter>(p => p
            .Add(r => r.Bearbeitung, kb)
            .Add(r => r.Bereichstexte, new GebaeudebereichTexte()));

        Assert.NotNull(cut.Find("section[data-karte='profil']"));
        Assert.Empty(cut.FindAll(".epos-kond-kalenderansicht"));

        var h = KonditionierungGroesse.Heizen;
        // ZumFeld changes component state, so it runs through InvokeAsync on the renderer's
        // dispatcher.
        await cut.InvokeAsync(() => cut.Instance.ZumFeld(kb.Anker(KonditionierungBearbeitung.KalenderPruefanker(h))));

        Assert.True(cut.Instance.ZeigtKalender);
        // The calendar view marks its size with the enum's integer value.
        Assert.Equal(((int)h).ToString(), cut.Find(".epos-kond-kalenderansicht").GetAttribute("data-groesse"));
        Assert.NotNull(cut.Find("section[data-karte='tagtypwerte']"));
        // Once the calendar view is shown, the profile card is no longer rendered.
        Assert.Empty(cut.FindAll("section[data-karte='profil']"));
    }
}
