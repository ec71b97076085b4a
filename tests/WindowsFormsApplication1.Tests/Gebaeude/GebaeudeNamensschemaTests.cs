/*
 * Checks rule keys of the form identifier, colon, separator: how they are recognised, split and
 * rebuilt. A key without a colon, or with "x" after it, gives the underscore separator.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class GebaeudeNamensschemaTests
{
    [Fact]
    public void Regelschluessel_tragen_Kennung_und_Trennzeichen_und_fallen_ohne_Zeichen_auf_das_erste_zurueck()
    {
        Assert.True(GebaeudeNamensschema.Ist("namensschema:-"));
        Assert.False(GebaeudeNamensschema.Ist("din"));
        Assert.Equal("namensschema", GebaeudeNamensschema.Kennung("namensschema: "));
        Assert.Equal(' ', GebaeudeNamensschema.Zeichen("namensschema: "));
        Assert.Equal('_', GebaeudeNamensschema.Zeichen("namensschema"));
        Assert.Equal('_', GebaeudeNamensschema.Zeichen("namensschema:x"));
        // Regel joins the identifier and the separator back into the key form.
        Assert.Equal("namensschema:.", GebaeudeNamensschema.Regel(GebaeudeNamensschema.Kennung("namensschema:-"), '.'));
    }
}
