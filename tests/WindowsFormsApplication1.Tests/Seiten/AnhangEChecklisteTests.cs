/*
 * Checks how the state of each item on the Annex E checklist follows from a set of flags. Items 01
 * and 02 are fulfilled without a calculation. Item 3B depends on the non-monetary flags. The
 * calculated items stay open until a calculation is flagged.
 */
using EPOS.UI.Seiten.Berichte;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Der Stand der Punkte der Checkliste nach Anhang E aus der Lage der Wirtschaftlichkeit.</summary>
public class AnhangEChecklisteTests
{
    /// <summary>
    /// Single fails if the number is missing or appears twice.
    /// </summary>
    private static ChecklistenStand StandVon(IReadOnlyList<ChecklistenPunkt> punkte, string nummer) =>
        punkte.Single(p => p.Nummer == nummer).Stand;

    [Fact]
    public void Ohne_Rechnung_bleiben_die_gerechneten_Punkte_offen()
    {
        // The only flag is the non-monetary record, so all other calculated items stay open.
        var punkte = AnhangECheckliste.Punkte(new ChecklistenLage { NichtMonetaerErfasst = true });

        Assert.Equal(15, punkte.Count);
        Assert.Equal(ChecklistenStand.Erfuellt, StandVon(punkte, "01"));
        Assert.Equal(ChecklistenStand.Erfuellt, StandVon(punkte, "02"));
        // The non-monetary item does not depend on a calculation.
        Assert.Equal(ChecklistenStand.Teilweise, StandVon(punkte, "3B"));
        // Every item except 01, 02 and 3B stays open.
        Assert.All(punkte.Where(p => p.Nummer is not ("01" or "02" or "3B")),
            p => Assert.Equal(ChecklistenStand.Offen, p.Stand));
    }

    [Fact]
    public void Mit_Rechnung_folgt_der_Stand_der_Lage()
    {
        var teilweise = AnhangECheckliste.Punkte(new ChecklistenLage
        {
            Gerechnet = true,
            ZeitraumBegruendet = true,
            PositionenOhneNutzungsdauer = true,
            EinSzenarioGerechnet = true,
            VorschlagVorhanden = true,
        });
        // With one scenario and a justified period, items 4, 8 and 9 are partial, while 10 stays
        // open.
        Assert.Equal(ChecklistenStand.Teilweise, StandVon(teilweise, "4"));
        Assert.Equal(ChecklistenStand.Teilweise, StandVon(teilweise, "8"));
        Assert.Equal(ChecklistenStand.Teilweise, StandVon(teilweise, "9"));
        Assert.Equal(ChecklistenStand.Offen, StandVon(teilweise, "10"));
        // Without non-monetary flags, 3B is open.
        Assert.Equal(ChecklistenStand.Offen, StandVon(teilweise, "3B"));

        var voll = AnhangECheckliste.Punkte(new ChecklistenLage
        {
            Gerechnet = true,
            ZeitraumBegruendet = true,
            SensitivitaetGerechnet = true,
            SzenarienGerechnet = true,
            EinSzenarioGerechnet = true,
            NichtMonetaerErfasst = true,
            NichtMonetaerBeurteilt = true,
        });
        Assert.Equal(ChecklistenStand.Erfuellt, StandVon(voll, "4"));
        // Item 8 was partial when positions without service life were flagged. Without that flag
        // it is open, even in the full case.
        Assert.Equal(ChecklistenStand.Offen, StandVon(voll, "8"));
        Assert.Equal(ChecklistenStand.Erfuellt, StandVon(voll, "9"));
        Assert.Equal(ChecklistenStand.Erfuellt, StandVon(voll, "10"));
        // With both non-monetary flags set, 3B is fulfilled.
        Assert.Equal(ChecklistenStand.Erfuellt, StandVon(voll, "3B"));
    }
}
