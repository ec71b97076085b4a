/*
 * Fixes the row list that the external heat demand profile builds from its inputs: set name, a
 * project-line flag, optional channel and cooling-type pairs, an annual-work pair, key figures, a
 * full-load pair, a coverage text and caption texts. Rows come out in a fixed sequence, and an
 * input that is absent drops its row.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Der Steckbrief der externen Wärmebedarfe: leer ohne Wahl, sonst Name, Kanal, Kälteart,
/// Kennzahlen und Deckung in dieser Abfolge, jeweils nur, wo sie gegeben sind.
/// </summary>
public class WaermebedarfExternSteckbriefTests
{
    /// <summary>
    /// Only the load-profile group caption is set. The other captions come from the pairs passed in
    /// or from the resource file.
    /// </summary>
    private static readonly WaermebedarfExternSteckbriefTexte Texte = new() { GruppeLastgang = "Lastgang" };

    [Fact]
    public void Ohne_Satz_und_ohne_Projektzeile_bleibt_der_Steckbrief_leer()
    {
        // An empty name with the flag off suppresses every row, even though key figures are given.
        var zeilen = WaermebedarfExternSteckbrief.Zeilen("", false, null, null, ("Jahresarbeit", "5 MWh"),
            new GanglinienKennzahlen(5, 2, 2500), ("Vollbenutzung", "h"), null, Texte);
        Assert.Empty(zeilen);
    }

    [Fact]
    public void Kuehlzeile_zeigt_Kanal_Kaelteart_Kennzahlen_und_Deckung_in_Folge()
    {
        var zeilen = WaermebedarfExternSteckbrief.Zeilen("LG 1", true, ("Kanal:", "Kühlung"), ("Kälteart: ", "Raum"),
            ("Jahresarbeit", "5 MWh"), new GanglinienKennzahlen(5, 2, 2500), ("Vollbenutzung", "h"), "zentral", Texte);

        // Captions lose their trailing colon and space ("Kanal:" becomes "Kanal", "Kälteart: "
        // becomes "Kälteart"), and the coverage row takes its caption from the resource file.
        Assert.Equal(new[] { "Lastgang", "Kanal", "Kälteart", "Jahresarbeit", "Vollbenutzung",
                WindowsFormsApplication1.MyResource.Resource.DECK_GRUPPE },
            zeilen.Select(z => z.Beschriftung));
        // The full-load row carries the unit from its pair, and the coverage text is the value of
        // the sixth row.
        Assert.Equal("h", zeilen[4].Einheit);
        Assert.Equal("zentral", zeilen[5].Wert);
    }

    [Fact]
    public void Ohne_Kennzahlen_und_Vollbenutzung_entfallen_ihre_Zeilen()
    {
        // A null annual-work value together with missing key figures removes both rows, including
        // full-load hours.
        var ohne = WaermebedarfExternSteckbrief.Zeilen("LG 1", false, null, null, ("Jahresarbeit", null),
            null, ("Vollbenutzung", "h"), null, Texte);
        Assert.Equal(new[] { "Lastgang" }, ohne.Select(z => z.Beschriftung));

        // With key figures present but the third one null, only the full-load row disappears.
        var ohneStunden = WaermebedarfExternSteckbrief.Zeilen("LG 1", false, null, null, ("Jahresarbeit", "5 MWh"),
            new GanglinienKennzahlen(5, 2, null), ("Vollbenutzung", "h"), null, Texte);
        Assert.Equal(new[] { "Lastgang", "Jahresarbeit" }, ohneStunden.Select(z => z.Beschriftung));
    }
}
