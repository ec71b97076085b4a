/*
 * Covers pure calculations of RisikoModul and WirtschaftlichkeitParameter.FuerSzenario, whether
 * KwkgAktivierung.IstAktiv finds a CHP plant in the test database, and the counters of
 * SammelImportBilanz and ExportBilanz. Only the KWKG test opens a database.
 */
using System.Globalization;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Das Risiko-Modul der Wirtschaftlichkeitsparameter und die KWKG-Aktivierung eines Projekts.</summary>
[Collection("Datenbank")]
public class RisikoUndKwkgTests
{
    /// <summary>
    /// The proof and derivation texts are built with German formatting.
    /// </summary>
    private static readonly CultureInfo De = CultureInfo.GetCultureInfo("de-DE");

    [Fact]
    public void Zinsrisiko_erhoeht_den_Zins_im_Szenario_einmal_Abzug_und_Aus_lassen_ihn()
    {
        // The padded, lower-case risk type " zins " still counts as interest risk.
        var zins = new WirtschaftlichkeitParameter { Zinssatz = 3.0, RisikoArt = " zins ", RisikoZinszuschlag = 1.5 };
        Assert.Equal(1.5, RisikoModul.Zinszuschlag(zins));
        // FuerSzenario returns new parameters with 3.0 + 1.5 = 4.5 %; the source keeps 3.0, and
        // applying it again does not add a second surcharge.
        WirtschaftlichkeitParameter erwartet = zins.FuerSzenario(WirtschaftlichkeitSzenario.ERWARTET);
        Assert.Equal(4.5, erwartet.Zinssatz, 6);
        Assert.Equal(4.5, erwartet.FuerSzenario(WirtschaftlichkeitSzenario.ERWARTET).Zinssatz, 6);
        Assert.Equal(3.0, zins.Zinssatz);

        var abzug = new WirtschaftlichkeitParameter { RisikoArt = "ABZUG", RisikoZinszuschlag = 2.0, RisikoVerlust = 10000, RisikoWahrscheinlichkeit = 5 };
        Assert.Equal(0.0, RisikoModul.Zinszuschlag(abzug));
        // The expected loss is 10 000 × 5 % = 500; the deduction type adds no interest surcharge.
        Assert.Equal(500.0, RisikoModul.ErwarteterVerlust(abzug), 6);
        // With no surcharge to apply, the same instance comes back unchanged.
        Assert.Same(abzug, abzug.FuerSzenario(WirtschaftlichkeitSzenario.ERWARTET));

        // An unknown risk type switches the module off: zero surcharge, zero loss and an empty
        // proof text.
        var aus = new WirtschaftlichkeitParameter { RisikoArt = "unbekannt", RisikoZinszuschlag = 2.0, RisikoVerlust = 100, RisikoWahrscheinlichkeit = 50 };
        Assert.Equal((0.0, 0.0), (RisikoModul.Zinszuschlag(aus), RisikoModul.ErwarteterVerlust(aus)));
        Assert.Equal("", RisikoModul.Nachweis(aus, De));
        Assert.NotEqual("", RisikoModul.Nachweis(zins, De));
        Assert.NotEqual(RisikoModul.Herleitung(aus, De), RisikoModul.Herleitung(zins, De));
    }

    [Fact]
    public void Kwkg_ist_nur_in_Projekten_mit_BHKW_aktiv()
    {
        using var db = new TestDatenbank();
        // Before the base schema exists the check returns false rather than failing.
        Assert.False(KwkgAktivierung.IstAktiv(1));
        SchemaMigration.BasisschemaAnlegen();
        DataRepository.ExecuteNonQuery("INSERT INTO \"Tab_BHKW\" (\"ID_Projekt\", \"Bezeichner\", \"Pel\") VALUES (1, 'BHKW 1', 50)");

        Assert.True(KwkgAktivierung.IstAktiv(1));
        Assert.False(KwkgAktivierung.IstAktiv(2));
        Assert.False(KwkgAktivierung.IstAktiv(0));
    }

    [Fact]
    public void Sammelbilanzen_zaehlen_je_Ausgang()
    {
        var import = new SammelImportBilanz();
        import.Zeilen.Add(new SammelImportZeile("a.zip", SammelImportAusgang.Uebersprungen, "vorhanden", []));
        import.Zeilen.Add(new SammelImportZeile("b.zip", SammelImportAusgang.Fehler, "unlesbar", []));
        Assert.False(import.EtwasGeschrieben);
        import.Zeilen.Add(new SammelImportZeile("c.zip", SammelImportAusgang.Umbenannt, "", []));
        // Pakete counts every line, and EtwasGeschrieben becomes true only with the renamed line;
        // skipped and failed lines do not set it.
        Assert.Equal((3, 0, 1, 1, 1, true), (import.Pakete, import.Importiert, import.Umbenannt, import.Uebersprungen, import.Fehler, import.EtwasGeschrieben));

        var export = new ExportBilanz();
        export.Zeilen.Add(new ExportBilanzZeile("Schule", "schule.zip", true, ""));
        export.Zeilen.Add(new ExportBilanzZeile("Halle", "", false, "gesperrt"));
        // Pakete counts both lines, Geschrieben only the one flagged true and Fehler the other.
        Assert.Equal((2, 1, 1), (export.Pakete, export.Geschrieben, export.Fehler));
    }
}
