/*
 * Checks the location choice of the time-series map, which keeps one to four distinct location
 * indices.
 */
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Ortswahl der Zeitreihenkarte: ein bis vier Orte, jeder einmal.</summary>
public class GebaeudeZeitreihenKarteTests
{
    [Fact]
    public void Ortswahl_haelt_hoechstens_vier_verschiedene_Orte_und_ueberhoert_eine_leere_Wahl()
    {
        var karte = new GebaeudeZeitreihenKarte();
        // A new map starts with the single entry -1, and an empty choice leaves that unchanged.
        Assert.Equal([-1], karte.Orte);

        karte.OrteGewaehlt([]);
        Assert.Equal([-1], karte.Orte);

        // Duplicates are dropped and the first occurrence is kept. After four distinct values (2,
        // 0, -1, 3) the trailing 1 is cut off.
        karte.OrteGewaehlt([2, 0, 2, -1, 3, 1]);
        Assert.Equal([2, 0, -1, 3], karte.Orte);
    }
}
