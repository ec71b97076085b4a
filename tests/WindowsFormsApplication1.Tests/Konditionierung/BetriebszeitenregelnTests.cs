/*
 * Tests the operating-time rules of a generator row. It covers the weekly time program of 168
 * factors from 0 to 1, its text form and summary line, the check of lock windows or of a simple
 * lock time with the heading and tag line that follow from it, and the count of locked running
 * hours in the week.
 */
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Waermepumpe;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class BetriebszeitenregelnTests
{
    /// <summary>Ein Wochenprogramm, das täglich von 6 bis vor 22 Uhr läuft.</summary>
    private static string Tagesbetrieb() =>
        string.Join(";", Enumerable.Range(0, 168).Select(i => i % 24 is >= 6 and < 22 ? "1" : "0"));

    [Fact]
    public void Zeitprogramm_braucht_168_Faktoren_von_0_bis_1()
    {
        // A blank program is no error; only a filled one is checked.
        Assert.Null(Betriebszeitenregeln.ZeitprogrammFehler(new ErzeugerZeile { Zeitprogramm = " " }));
        Assert.Equal(168, Betriebszeitenregeln.ZeitprogrammWerte(Tagesbetrieb())!.Length);
        // Fewer than 168 values give no array, and the same text counts as an error.
        Assert.Null(Betriebszeitenregeln.ZeitprogrammWerte("1;0.5"));
        Assert.NotNull(Betriebszeitenregeln.ZeitprogrammFehler(new ErzeugerZeile { Zeitprogramm = "1;0.5" }));
        // Replacing "0;" with "x;" makes entries non-numeric, and a leading 1.5 exceeds the upper
        // bound of 1.
        Assert.NotNull(Betriebszeitenregeln.ZeitprogrammFehler(new ErzeugerZeile { Zeitprogramm = Tagesbetrieb().Replace("0;", "x;") }));
        Assert.NotNull(Betriebszeitenregeln.ZeitprogrammFehler(new ErzeugerZeile { Zeitprogramm = "1.5" + Tagesbetrieb()[1..] }));

        // The line names running hours, and partial factors where there are any; a faulty program has none.
        var texte = new BetriebszeitenTexte { ZeileZeitprogrammGepflegt = "{0} h", ZeileZeitprogrammFaktoren = "{0} h, {1} teilweise" };
        var werte = Betriebszeitenregeln.ZeitprogrammWerte(Tagesbetrieb())!;
        // The program runs 16 hours a day (6 to 21) for 7 days, which gives 112.
        Assert.Equal("112 h", Betriebszeitenregeln.ZeitprogrammZeile(new ErzeugerZeile { Zeitprogramm = Tagesbetrieb() }, texte));
        // Hour 0 was off; a factor of 0.25 counts it both as a running hour and as partial, giving
        // 113 and 1.
        werte[0] = 0.25;
        string text = Betriebszeitenregeln.ZeitprogrammText(werte);
        Assert.StartsWith("0.25;0;", text);
        Assert.Equal("113 h, 1 teilweise", Betriebszeitenregeln.ZeitprogrammZeile(new ErzeugerZeile { Zeitprogramm = text }, texte));
        // A single value is a faulty program and gives no line at all, unlike a missing row.
        Assert.Null(Betriebszeitenregeln.ZeitprogrammZeile(new ErzeugerZeile { Zeitprogramm = "1" }, texte));
        Assert.Equal(texte.ZeileZeitprogrammLeer, Betriebszeitenregeln.ZeitprogrammZeile(null, texte));
    }

    [Fact]
    public void Fehler_pruefen_Fenster_oder_einfache_Sperrzeit_und_bestimmen_Kopf_und_Kennzeile()
    {
        var texte = BetriebszeitenTexte.FuerErzeuger();
        var satz = new ErzeugerZeile { Sperrfenster = Betriebszeitenregeln.SperrVorlage("DREI_MAL_ZWEI") };
        Assert.Equal(new double?[] { 6, 11, 17 }, satz.Sperrfenster.Select(f => f.VonH));
        Assert.Empty(Betriebszeitenregeln.SperrVorlage("KEINE"));
        Assert.Null(Betriebszeitenregeln.Fehler(satz, texte));
        // A valid window list makes both the heading and the tag line show the maintained text,
        // and the "immer" fallback is not used.
        Assert.Equal((texte.KopfGepflegt, texte.KopfGepflegt), (Betriebszeitenregeln.GruppenKopf(satz, texte),
            Betriebszeitenregeln.Kennzeilenteil(satz, texte, "immer")));

        satz.Sperrfenster.Add(new SperrfensterZeile { VonH = 3, DauerH = 0 });
        // The added window with zero duration is the fourth, and the error names it by that
        // 1-based position.
        Assert.Equal(string.Format(texte.FehlerSperrfenster, 4), Betriebszeitenregeln.Fehler(satz, texte));
        Assert.Equal(texte.KopfFehler, Betriebszeitenregeln.GruppenKopf(satz, texte));
        // Once the row has an error, the tag line part is null.
        Assert.Null(Betriebszeitenregeln.Kennzeilenteil(satz, texte, "immer"));

        // Without a window list the simple lock needs two different hours.
        var einfach = new ErzeugerZeile { Sperrung = true, SperrzeitVon = 24, SperrzeitBis = 0 };
        Assert.Equal(texte.FehlerSperrzeit, Betriebszeitenregeln.Fehler(einfach, texte));
        einfach.Sperrung = false;
        // Without a lock, the heading is the empty one and the tag line falls back to the text
        // passed in.
        Assert.Equal((texte.KopfLeer, "immer"), (Betriebszeitenregeln.GruppenKopf(einfach, texte),
            Betriebszeitenregeln.Kennzeilenteil(einfach, texte, "immer")));
    }

    [Fact]
    public void Ueberschneidung_zaehlt_gesperrte_Laufstunden_der_Woche_auch_ueber_Mitternacht()
    {
        var fenster = new ErzeugerZeile { Zeitprogramm = Tagesbetrieb(), Sperrfenster = Betriebszeitenregeln.SperrVorlage("ZWEI_MAL_ZWEI") };
        // The ZWEI_MAL_ZWEI template locks 4 running hours each day, 28 over the week.
        Assert.Equal(4 * 7, Betriebszeitenregeln.UeberschneidungSperrzeit(fenster));
        // Saturday only, 21:30 for 2 h: touches 21 (running), 22 and 23 (off).
        fenster.Sperrfenster = [new SperrfensterZeile { VonH = 21.5, DauerH = 2, Wochentage = 1 << 5 }];
        // Bit 5 of Wochentage selects Saturday; a window counts each hour it touches, and of these
        // only hour 21 runs.
        Assert.Equal(1, Betriebszeitenregeln.UeberschneidungSperrzeit(fenster));

        var einfach = new ErzeugerZeile { Zeitprogramm = Tagesbetrieb(), Sperrung = true, SperrzeitVon = 21, SperrzeitBis = 7 };
        // A lock from 21 to 7 wraps midnight; of the locked hours only 21 and 6 run, so 2 a day
        // and 14 a week.
        Assert.Equal(2 * 7, Betriebszeitenregeln.UeberschneidungSperrzeit(einfach));
        einfach.Zeitprogramm = null;
        // Without a time program nothing can overlap.
        Assert.Equal(0, Betriebszeitenregeln.UeberschneidungSperrzeit(einfach));
    }
}
