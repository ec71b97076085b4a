/*
 * Tests pure helpers of the device import. Zeile turns a record into a row, and Buendeln groups
 * rule violations by rule. The remaining checks cover device values and the reason the all-data
 * panel is locked.
 */
using EPOS.UI.Dialoge.Photovoltaik;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Geräteimport: die Zeile aus einem gelesenen Satz und das Bündeln der Plausibilitätsverstöße.</summary>
public class ModulImportTests
{
    [Fact]
    public void Zeile_liest_Name_und_Zahlenspalten_und_verwirft_Saetze_ohne_Namen()
    {
        var profil = ModulImportProfil.Finde(ModulImportArt.Photovoltaikmodul);
        // PMP is a number and EFFIZIENZ a string; both become the row's numbers, and the name is
        // trimmed.
        var satz = new Dictionary<string, object?> { ["MODULNAME"] = " M 400 ", ["PMP"] = 400.5, ["EFFIZIENZ"] = "21.3", ["HERSTELLER"] = "X" };

        var zeile = profil.Zeile(4, satz)!;
        Assert.Equal(("M 400", 4, 400.5, 21.3), (zeile.Name, zeile.Nummer, zeile.Zahl1, zeile.Zahl2));
        Assert.Equal("X", zeile.Spalte("HERSTELLER"));
        // A column missing from the record reads as an empty string.
        Assert.Equal("", zeile.Feld("VOC"));

        // A blank name, or a value that is not a dictionary, gives null.
        Assert.Null(profil.Zeile(0, new Dictionary<string, object?> { ["MODULNAME"] = "  " }));
        Assert.Null(profil.Zeile(0, "kein Satz"));
    }

    [Fact]
    public void Buendeln_gruppiert_je_Regel_in_Reihenfolge_des_Auftretens()
    {
        var a = new PlausiRegel("VOC", "Leerlaufspannung");
        var b = new PlausiRegel("ETA", "Wirkungsgrad");
        var gruppen = PlausiBuendel.Buendeln(new (string, IReadOnlyList<PlausiRegel>)[]
        {
            ("M1", [b]), ("M2", [a, b]), ("M2", [b]),
        });

        // Groups follow the first appearance of each rule, b before a. The names in a group keep
        // their order, and M2 appears only once.
        Assert.Equal(new[] { "Wirkungsgrad", "Leerlaufspannung" }, gruppen.Select(g => g.Titel));
        Assert.Equal(new[] { "M1", "M2" }, gruppen[0].Namen);
        Assert.Equal(new[] { "M2" }, gruppen[1].Namen);
    }

    [Fact]
    public void Geraetewerte_und_Sperrgrund_der_Alle_Daten_Tafel()
    {
        Assert.Null(BhkwWirkungsgrad.Gesamt(null, null));
        Assert.Equal(55.0, BhkwWirkungsgrad.Gesamt(null, 55));
        // The shares are added, 35.5 + 55 = 90.5; one missing share counts as 0, both missing
        // gives null.
        Assert.Equal(90.5, BhkwWirkungsgrad.Gesamt(35.5, 55));
        Assert.Equal("%", KesselBereitschaft.Einheit(" Prozent "));
        Assert.Equal("kW", KesselBereitschaft.Einheit(null));
        Assert.False(KesselBereitschaft.HatBereitschaftsverlust(KesselBereitschaft.BRENNSTOFF_STROM));
        // The value is lower-cased, and an empty value falls back to apertur.
        Assert.Equal("brutto", Solarkreis.Bezugsflaeche("Brutto"));
        Assert.Equal("apertur", Solarkreis.Bezugsflaeche(""));

        var felder = new List<EPOS.UI.Dialoge.Erzeuger.BrowserFeldwert>();
        // Null fields, and each flag pair tested other than true/false, map to a resource text;
        // true/false with fields gives null.
        Assert.Equal(MyResource.Resource.KI_DLG_ALLE_DATEN_ZU, EPOS.UI.Dialoge.Erzeuger.AlleDatenTafel.Grund(null, true, false));
        Assert.Equal(MyResource.Resource.KI_DLG_ALLE_DATEN_UNGEAENDERT, EPOS.UI.Dialoge.Erzeuger.AlleDatenTafel.Grund(felder, true, true));
        Assert.Equal(MyResource.Resource.KI_DLG_ALLE_DATEN_NUR_ANZEIGE, EPOS.UI.Dialoge.Erzeuger.AlleDatenTafel.Grund(felder, false, false));
        Assert.Null(EPOS.UI.Dialoge.Erzeuger.AlleDatenTafel.Grund(felder, true, false));
    }
}
