/*
 * Checks the cached column probe. A missing U_Herkunft column is looked up again on each call,
 * while a found one stays cached, even after the column is dropped, until ProbeVerwerfen.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

[Collection("Datenbank")]
public class GebaeudeZonenanschlussTests
{
    [Fact]
    public void Fehlende_Spalte_wird_erneut_geprueft_bestandene_Probe_gilt_bis_zum_Verwerfen()
    {
        using var db = new TestDatenbank();
        // Clears any cached result first so an earlier test's probe cannot decide this one.
        GebaeudeZonenanschluss.ProbeVerwerfen();
        Assert.False(GebaeudeZonenanschluss.UHerkunftVorhanden());

        DataRepository.ExecuteNonQuery("CREATE TABLE \"Tab_Bauteil\" (\"ID\" INTEGER PRIMARY KEY, \"U_Herkunft\" TEXT)");
        Assert.True(GebaeudeZonenanschluss.UHerkunftVorhanden());
        // The second probe is separate and still fails on this table.
        Assert.False(GebaeudeZonenanschluss.PsiLHerleitungVorhanden());

        DataRepository.ExecuteNonQuery("ALTER TABLE \"Tab_Bauteil\" DROP COLUMN \"U_Herkunft\"");
        Assert.True(GebaeudeZonenanschluss.UHerkunftVorhanden());
        GebaeudeZonenanschluss.ProbeVerwerfen();
        Assert.False(GebaeudeZonenanschluss.UHerkunftVorhanden());
    }
}
