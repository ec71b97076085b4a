/*
 * Checks the two static validation helpers of the cost catalog dialogs. Each returns an empty
 * string when the input passes and otherwise one of the message texts the caller passes in. The
 * tests pass short marker texts, so the returned string shows which rule fired.
 */
using EPOS.UI.Dialoge.Kosten;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Eingabeprüfungen der Leistungspreisreihe und des Emissionskatalogs.</summary>
public class KatalogdialogPruefungTests
{
    [Fact]
    public void Leistungspreisreihe_verlangt_zwoelf_Saetze_im_Bereich()
    {
        // Twelve rates of 10 are the passing baseline. Later steps change index 4 of this same
        // array, so each step builds on the one before.
        double?[] saetze = Enumerable.Repeat<double?>(10, 12).ToArray();
        Assert.Equal("", LeistungspreisReiheDialog.Pruefen(saetze, "fehlt", "bereich {0}"));
        saetze[4] = null;
        Assert.Equal("fehlt", LeistungspreisReiheDialog.Pruefen(saetze, "fehlt", "bereich {0}"));
        // An array of eleven nulls gets the same missing-value message as a single gap in a full
        // series.
        Assert.Equal("fehlt", LeistungspreisReiheDialog.Pruefen(new double?[11], "fehlt", "bereich {0}"));
        // Both one above HOECHSTSATZ and -1 produce the range message, which is built from the
        // format text, so only its prefix is compared.
        saetze[4] = LeistungspreisReiheDialog.HOECHSTSATZ + 1;
        Assert.StartsWith("bereich", LeistungspreisReiheDialog.Pruefen(saetze, "fehlt", "bereich {0}"));
        saetze[4] = -1;
        Assert.StartsWith("bereich", LeistungspreisReiheDialog.Pruefen(saetze, "fehlt", "bereich {0}"));
    }

    [Fact]
    public void Emissionskatalog_prueft_Kuerzel_GWP_und_Wert()
    {
        var arten = new[] { new EmissionsartModel { ID = 1, Kuerzel = "CO2" }, new EmissionsartModel { ID = 2, Kuerzel = "NOx" } };
        string Art(EmissionskatalogDialog.Eingabe e) => EmissionskatalogDialog.ArtPruefen(e, arten, "leer", "vergeben", "gwp");

        Assert.Equal("leer", Art(new() { Kuerzel = "  " }));
        // The clash check ignores case, so lowercase "nox" collides with the existing "NOx".
        Assert.Equal("vergeben", Art(new() { Kuerzel = "nox" }));
        // Keeping its own short code passes when ArtId matches the existing entry, and a GWP of
        // zero is accepted.
        Assert.Equal("", Art(new() { ArtId = 2, Kuerzel = "NOx", Gwp = 0 }));
        Assert.Equal("gwp", Art(new() { Kuerzel = "CH4", Gwp = -1 }));

        // WertPruefen checks the kind first: without ArtId the kind message wins even though a
        // value is given. A value of zero passes.
        Assert.Equal("art", EmissionskatalogDialog.WertPruefen(new() { Wert = 5 }, "art", "zahl"));
        Assert.Equal("zahl", EmissionskatalogDialog.WertPruefen(new() { ArtId = 1 }, "art", "zahl"));
        Assert.Equal("", EmissionskatalogDialog.WertPruefen(new() { ArtId = 1, Wert = 0 }, "art", "zahl"));
    }
}
