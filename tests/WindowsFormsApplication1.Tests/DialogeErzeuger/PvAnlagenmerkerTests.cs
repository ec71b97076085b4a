/*
 * Tests PvAnlagenmerker, which snapshots a PV generator row with its strings and writes the
 * remembered values back, and ErzeugerSperre.Grund, which gives the reason a field in the
 * generator masks is locked or null when it is open.
 */
using EPOS.UI.Dialoge.Erzeuger;
using WindowsFormsApplication1.MyResource;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Das Zurückschreiben der gemerkten PV-Anlagenwerte und die Feldsperre der Erzeugermasken.</summary>
public class PvAnlagenmerkerTests
{
    [Fact]
    public void Zurueckschreiben_stellt_Werte_und_Straenge_her_und_traegt_den_Traeger_ueber_seinen_Weg()
    {
        var zeile = new ErzeugerZeile { CarrierId = 3, Neigung = 30, Straenge = { new StrangZeile { Rang = 1, ModuleReihe = 10 } } };
        var merker = PvAnlagenmerker.Von(zeile);
        zeile.Neigung = 45;
        zeile.Straenge[0].ModuleReihe = 12;
        int uebernahmen = 0;
        // Write-back restores Neigung 30 and ModuleReihe 10, returns true and calls the takeover
        // callback once; a second call finds nothing changed.
        Assert.True(merker.Zurueckschreiben(zeile, null, _ => uebernahmen++));
        Assert.Equal((30, 10, 1), (zeile.Neigung, zeile.Straenge[0].ModuleReihe, uebernahmen));
        Assert.False(merker.Zurueckschreiben(zeile, null, _ => uebernahmen++));

        zeile.CarrierId = 7;
        int? traeger = null;
        // A changed carrier is passed to the carrier callback as the remembered value 3 and counts
        // one more takeover.
        Assert.True(merker.Zurueckschreiben(zeile, (_, t) => traeger = t, _ => uebernahmen++));
        Assert.Equal((3, 1), (traeger, uebernahmen));
    }

    [Fact]
    public void Sperre_verlangt_eine_Zeile_ausser_bei_Einzelwahl_und_Alle_Daten_folgen_ihrer_Tafel()
    {
        // With the row count delegate giving 1 the field is open; with 2 the no-record text comes
        // back.
        Assert.Null(ErzeugerSperre.Grund("TKalt", false, () => 1, true, null));
        Assert.Equal(Resource.KI_FELD_KEIN_SATZ, ErzeugerSperre.Grund("TKalt", false, () => 2, true, null));
        // A catalog-prefixed field without an AlleDatenTafel gets the generic closed text; with a
        // table, the table's own Sperrgrund text is returned.
        Assert.Equal(Resource.KI_DLG_ALLE_DATEN_ZU, ErzeugerSperre.Grund(KiDialoge.KATALOGFELD_VORSILBE + "ETA", true, () => 1, false, null));
        Assert.Equal("zu", ErzeugerSperre.Grund(KiDialoge.KATALOGFELD_VORSILBE + "ETA", true, () => 1, false, new AlleDatenTafel { Sperrgrund = () => "zu" }));
    }
}
