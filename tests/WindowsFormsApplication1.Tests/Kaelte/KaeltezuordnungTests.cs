/*
 * Checks how Kaeltezuordnung.Bilden turns cold-sink rows into rights per generator. A Raumkuehlung
 * row grants room rights, while Prozesskaelte or a bound buffer grants process rights; both or
 * neither make a generator shared. When no usable row remains, the result is null.
 */
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class KaeltezuordnungTests
{
    /// <summary>
    /// Builds a cold-sink row; setting a coupling side turns it into a coupling row, which the
    /// assignment ignores.
    /// </summary>
    private static Z_AnlageSenkeModel Zeile(int anlage, string ziel, int puffer = 0, string kopplung = null) =>
        new() { ID_Anlage = anlage, Ziel = ziel, ID_Puffer = puffer, Kaeltesenke = true, Kopplungsseite = kopplung };

    private static List<Kaelteerzeuger> Erzeuger(params int[] ids) =>
        ids.Select(id => new Kaelteerzeuger { AnlagenID = id }).ToList();

    [Fact]
    public void Ohne_Kaeltezeile_der_Erzeuger_gibt_es_keine_Zuordnung()
    {
        Assert.Null(Kaeltezuordnung.Bilden(null, Erzeuger(1), null, null));
        // Kopplungszeilen, Wärmezeilen und Zeilen fremder Anlagen zählen nicht.
        var zeilen = new List<Z_AnlageSenkeModel>
        {
            Zeile(1, "Raumkuehlung", kopplung: "Kaelte"),
            new() { ID_Anlage = 1, Ziel = "Raumkuehlung", Kaeltesenke = false },
            Zeile(2, "Prozesskaelte"),
        };
        // Plant 1's only rows are a coupling row and a heat row, and plant 2 is not among the
        // generators, so nothing remains.
        Assert.Null(Kaeltezuordnung.Bilden(zeilen, Erzeuger(1), null, null));
    }

    [Fact]
    public void Rechte_folgen_den_Zielen_gebundene_Speicher_nur_fuer_Prozess()
    {
        var zeilen = new List<Z_AnlageSenkeModel>
        {
            Zeile(1, "Raumkuehlung"),
            Zeile(2, "Prozesskaelte"),
            Zeile(3, "PufferKaelte", puffer: 7),
            Zeile(4, "PufferKaelte", puffer: 8),
            Zeile(5, " Raumkuehlung "), Zeile(5, "Prozesskaelte"),
        };
        var speicher = new[] { new SimulationPufferspeicher { ID_Pufferspeicher = 7 }, new SimulationPufferspeicher { ID_Pufferspeicher = 8 } };

        // Only store 7 is in the bound set, and the flags in SpeicherGebunden follow the order of
        // the store array.
        var z = Kaeltezuordnung.Bilden(zeilen, Erzeuger(1, 2, 3, 4, 5, 6), speicher, new HashSet<int> { 7 });

        Assert.NotNull(z);
        Assert.Equal(new[] { true, false }, z.SpeicherGebunden);
        Assert.True(z.Erzeuger[0].ExklusivRaum);
        Assert.True(z.Erzeuger[1].ExklusivProzess);
        Assert.True(z.Erzeuger[2].ExklusivProzess);     // gebundener Speicher
        Assert.True(z.Erzeuger[3].Geteilt);             // ungebundener Speicher: gemeinsamer Topf
        // Plant 5 holds both rights, and its room row still counts despite the surrounding spaces.
        Assert.True(z.Erzeuger[4].Geteilt);
        Assert.True(z.Erzeuger[5].Geteilt);             // ohne eigene Zeile keine Schranke
    }

    /// <summary>
    /// Ein Erzeuger mit Raum- und Prozessrecht ist geteilt und liefert an beide Schranken; bisher galt er
    /// als ohne Schranke und fiel aus dem Angebot.
    /// </summary>
    [Fact]
    public void Geteilter_Erzeuger_ist_in_der_Schrankenzuordnung_geteilt()
    {
        var kaskade = new Kaeltekaskade
        {
            Erzeuger = Erzeuger(1),
            Zuordnung = new Kaeltezuordnung { Erzeuger = [new() { Raum = true, Prozess = true }] },
        };
        Assert.Equal(new[] { Kaelteschrankenart.Geteilt }, Kaelteschrankenzuordnung.Aus(kaskade).Art);
    }
}
