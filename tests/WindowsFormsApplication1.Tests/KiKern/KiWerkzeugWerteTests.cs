/*
 * Checks KiWerkzeugWerte.Sammeln, which converts a tool call's text inputs into typed values by
 * each declared parameter's type. It trims input and reads comma decimals. Text that cannot be
 * converted is kept as it is, while blank inputs and keys no parameter declares are dropped. A
 * null action yields an empty result.
 */
using KiKern;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Eingaben der Werkzeugliste werden zu Werten der Angaben eines Werkzeugs.</summary>
public class KiWerkzeugWerteTests
{
    [Fact]
    public void Sammeln_wandelt_nach_Eingabeart_und_laesst_Leeres_weg()
    {
        var aktion = new KiAktion
        {
            Name = "flotte_bewerten",
            Parameter = new[]
            {
                new KiParameter { Name = "anzahl", Typ = KiParameterTyp.Ganzzahl },
                new KiParameter { Name = "leistung", Typ = KiParameterTyp.Kommazahl },
                new KiParameter { Name = "mit_pv", Typ = KiParameterTyp.Wahrheitswert },
                new KiParameter { Name = "ziel", Typ = KiParameterTyp.Aufzaehlung },
                new KiParameter { Name = "jahre", Typ = KiParameterTyp.Ganzzahl },
                new KiParameter { Name = "leer", Typ = KiParameterTyp.Text },
            },
        };
        // "fremd" matches no parameter, and "leer" is only blanks, so neither should reach the
        // result.
        var eingaben = new Dictionary<string, string>
        {
            ["anzahl"] = " 3 ", ["leistung"] = "12,5", ["mit_pv"] = "true", ["ziel"] = "Peakshaving",
            ["jahre"] = "zehn", ["leer"] = "  ", ["fremd"] = "1",
        };

        var werte = KiWerkzeugWerte.Sammeln(aktion, eingaben);

        // Integers come back as long and decimals as double, and "12,5" shows that the comma is
        // read as the decimal sign.
        Assert.Equal(3L, werte["anzahl"]);
        Assert.Equal(12.5, werte["leistung"]);
        Assert.Equal(true, werte["mit_pv"]);
        // An enumeration value passes through as its text.
        Assert.Equal("Peakshaving", werte["ziel"]);
        // Was sich nicht wandeln lässt, bleibt Text, damit die Ausführung es mit Grund abweist.
        Assert.Equal("zehn", werte["jahre"]);
        Assert.False(werte.ContainsKey("leer"));
        Assert.False(werte.ContainsKey("fremd"));
        Assert.Empty(KiWerkzeugWerte.Sammeln(null, eingaben));
    }
}
