/*
 * Checks that `KiMeldungskennung.Fuer` turns a fleet hint value into its catalogue key: "FLOTTE_"
 * followed by the words of the value name in capitals, joined by underscores.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class KiMeldungskennungTests
{
    [Fact]
    public void Flottenhinweis_wird_zur_Katalogkennung_in_Grossbuchstaben_mit_Unterstrichen()
    {
        Assert.Equal("FLOTTE_PROGNOSE_FEHLT", KiMeldungskennung.Fuer(FlottenHinweisKennung.PrognoseFehlt));
        Assert.Equal("FLOTTE_PROGNOSE_RICHTUNG_UNBELEGT", KiMeldungskennung.Fuer(FlottenHinweisKennung.PrognoseRichtungUnbelegt));
    }
}
