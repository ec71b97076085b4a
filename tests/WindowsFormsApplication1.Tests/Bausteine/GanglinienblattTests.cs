/*
 * Tests the reason Ganglinienblatt gives for refusing to delete catalog entries. A protected entry
 * blocks with one message; an entry in use blocks with the list of its projects; otherwise the
 * reason is empty.
 */
using System.Collections.Generic;
using EPOS.UI.Bausteine;
using Xunit;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1.Tests;

/// <summary>Der Löschsperrgrund der Ganglinienkataloge: ausgeliefert, verwendet oder löschbar.</summary>
public class GanglinienblattTests
{
    /// <summary>
    /// Entry key to the projects that use it; A and D are in no project.
    /// </summary>
    private static readonly IReadOnlyDictionary<string, IReadOnlyList<string>> Verwendung =
        new Dictionary<string, IReadOnlyList<string>> { ["B"] = new[] { "P1", "P2" }, ["C"] = new[] { "P2" } };

    [Fact]
    public void Sperrgrund_nennt_Schutz_oder_Projekte_und_entfaellt_sobald_eines_loeschbar_ist()
    {
        var geschuetzt = new HashSet<string> { "A" };
        // Only the protected A is chosen, so the protection message appears.
        Assert.Equal(Resource.ADM_AW_LOESCHEN_GESPERRT, Ganglinienblatt.LoeschSperrgrund(new[] { "A" }, geschuetzt, Verwendung));
        Assert.Equal(string.Format(Resource.ADM_AW_LOESCHEN_VERWENDET, "P1, P2"),
            Ganglinienblatt.LoeschSperrgrund(new[] { "A", "B", "C" }, geschuetzt, Verwendung));
        // D is neither protected nor used, so the choice can be deleted.
        Assert.Equal("", Ganglinienblatt.LoeschSperrgrund(new[] { "B", "D" }, geschuetzt, Verwendung));
        // Projektliste drops duplicates and joins with a comma.
        Assert.Equal("P1, P2", Ganglinienblatt.Projektliste(new[] { "P1", "P2", "P2" }));
    }
}
