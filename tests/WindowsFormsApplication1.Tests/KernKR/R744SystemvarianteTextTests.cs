/*
 * Checks reading R744 system variants from text, and what each variant does with or without
 * pressure values.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class R744SystemvarianteTextTests
{
    [Fact]
    public void Text_leer_ist_einstufig_unbekannt_ist_null()
    {
        // Blank text means single stage, lower case with an underscore is read, and an unknown
        // name gives null.
        Assert.Equal(R744Systemvariante.Einstufig, R744SystemvarianteText.AusText("  "));
        Assert.Equal(R744Systemvariante.ParallelEjektor, R744SystemvarianteText.AusText("parallel_ejektor"));
        Assert.Null(R744SystemvarianteText.AusText("ZWEISTUFIG"));
    }

    [Fact]
    public void Wirkung_faellt_ohne_Druckangabe_auf_Bypass()
    {
        Assert.Equal(R744Variantenwirkung.Keine, R744SystemvarianteText.Wirkung(R744Systemvariante.Einstufig, 40, 5));
        // Parallel without pressure values falls back to bypass, and parallel ejector with
        // pressures combines both effects.
        Assert.Equal(R744Variantenwirkung.Bypass, R744SystemvarianteText.Wirkung(R744Systemvariante.Parallel, null, null));
        Assert.Equal(R744Variantenwirkung.Parallelverdichter | R744Variantenwirkung.Ejektor,
            R744SystemvarianteText.Wirkung(R744Systemvariante.ParallelEjektor, 40, 5));
    }
}
