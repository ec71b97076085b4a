/*
 * Checks how Assistent.Nachbar finds the next active step from a start index in one direction.
 */
using EPOS.UI.Bausteine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Der Assistentenrahmen: Zurück und Weiter springen über inaktive Schritte.</summary>
public class AssistentTests
{
    [Fact]
    public void Nachbar_ueberspringt_inaktive_Schritte_und_endet_am_Rand()
    {
        var seiten = new[] { true, false, true, false }.Select(a => new AssistentSchritt { Aktiv = a }).ToList();

        // Expected 2 (0 forward skips 1) and 0 (2 back skips 1); 2 forward reaches only the
        // inactive 3 and 0 back runs off the start, so both give -1.
        Assert.Equal((2, 0, -1, -1), (Assistent.Nachbar(seiten, 0, +1), Assistent.Nachbar(seiten, 2, -1),
            Assistent.Nachbar(seiten, 2, +1), Assistent.Nachbar(seiten, 0, -1)));
    }
}
