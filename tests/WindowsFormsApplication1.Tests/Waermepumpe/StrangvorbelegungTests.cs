using EPOS.UI.Dialoge.Erzeuger;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class StrangvorbelegungTests
{
    [Fact]
    public void Neuer_Strang_nimmt_die_restlichen_Module_am_naechsten_Tracker()
    {
        // 30 Module, 18 schon verschaltet, Tracker 1 und 2 belegt: 12 Module an Tracker 3.
        Assert.Equal(new Strangvorbelegung.Vorschlag(12, 1, 3, 1), Strangvorbelegung.FuerNeuenStrang(30, 2, 18, 2, 4));
        // Alle Tracker belegt: erstes Tracker des nächsten Geräts.
        Assert.Equal(new Strangvorbelegung.Vorschlag(12, 1, 1, 2), Strangvorbelegung.FuerNeuenStrang(30, 2, 18, 2, 2));
        // Keine Module mehr frei: die Reihe bleibt leer.
        Assert.Null(Strangvorbelegung.FuerNeuenStrang(20, 2, 20, 1, null).ModuleReihe);
    }

    [Fact]
    public void Modulzahl_ist_Reihe_mal_parallele_Reihen()
    {
        Assert.Equal(24, new StrangZeile { ModuleReihe = 12, StraengeParallel = 2 }.Modulzahl);
        Assert.Equal(0, new StrangZeile { ModuleReihe = 12 }.Modulzahl);
    }
}
