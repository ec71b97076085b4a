/*
 * Tests the UI services. KiMaskenanmeldung registers masks under a name for the assistant;
 * registrations form a stack per name that Dispose unwinds. Hilfekontext builds a dialog name from
 * its parts. SeitenZustand holds the open project and raises two events.
 */
using EPOS.UI.Dienste;
using KiKern;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Dienste der Oberfläche: Maskenanmeldung beim Assistenten, Hilfekontext, Seitenzustand.</summary>
public class DiensteTests
{
    private sealed class Sicht { public string Wert = "a"; }

    [Fact]
    public void Anmeldung_gilt_bis_Dispose_und_die_juengste_gewinnt()
    {
        var erste = KiMaskenanmeldung.Fuer("Testmaske_A", () => new Sicht(), null);
        // Same name as the first registration apart from case and spaces, so it stacks on top of
        // it.
        var zweite = KiMaskenanmeldung.Fuer(" testmaske_a ", () => new Sicht { Wert = "b" }, KiMaskenhaken.Leer,
            ("feld", () => new[] { new KiWahleintrag("1", "eins") }),
            ("kaputt", () => throw new InvalidOperationException()));

        // Lookup ignores case and surrounding spaces and finds the latest registration.
        Assert.Same(zweite, KiMaskenanmeldung.Finde("TESTMASKE_A"));
        Assert.Equal("b", ((Sicht)zweite.Sicht()!).Wert);
        // List names also match regardless of case.
        Assert.Equal("eins", Assert.Single(zweite.Liste("Feld")).Text);
        // A list source that throws gives an empty list, as does an unknown name.
        Assert.Empty(zweite.Liste("kaputt"));
        Assert.Empty(zweite.Liste("unbekannt"));
        // A null hook is stored as KiMaskenhaken.Leer.
        Assert.Same(KiMaskenhaken.Leer, erste.Haken);

        zweite.Dispose();
        // Disposing the newer registration brings back the older one.
        Assert.Same(erste, KiMaskenanmeldung.Finde("Testmaske_A"));
        erste.Dispose();
        // A second Dispose does no harm; after it no registration is left.
        erste.Dispose();
        Assert.Null(KiMaskenanmeldung.Finde("Testmaske_A"));
        // A blank mask name is refused.
        Assert.Throws<ArgumentException>(() => KiMaskenanmeldung.Fuer(" ", () => 1, null));
    }

    [Fact]
    public void Sicht_die_scheitert_gibt_null()
    {
        using var a = KiMaskenanmeldung.Fuer<Sicht>("Testmaske_B", () => throw new InvalidOperationException(), null);
        // The throwing factory is caught and the view comes back null.
        Assert.Null(a.Sicht());
    }

    [Fact]
    public void Eintraege_nehmen_Schluessel_und_Text_sonst_den_Wert()
    {
        var mitText = KiMaskenanmeldung.Eintraege(new[] { (1.5, "anderthalb"), (2.0, "") }, z => z.Item1, z => z.Item2);
        // Keys are written as 1.5 and 2; with a text selector an empty text stays empty.
        Assert.Equal(new[] { new KiWahleintrag("1.5", "anderthalb"), new KiWahleintrag("2", "") }, mitText);

        var nurWert = KiMaskenanmeldung.Eintraege(new[] { "x", null, "" });
        // Without selectors null and empty values are dropped and the value serves as key and
        // text.
        Assert.Equal(new[] { new KiWahleintrag("x", "x") }, nurWert);

        var nurSchluessel = KiMaskenanmeldung.Eintraege(new[] { 2020 }, j => (object)j);
        // With only a key selector the text is the key text.
        Assert.Equal("2020", Assert.Single(nurSchluessel).Text);

        // A null source gives no entries.
        Assert.Empty(KiMaskenanmeldung.Eintraege<string>(null));
    }

    [Fact]
    public void Hilfekontext_nennt_den_Dialog_aus_den_vorhandenen_Teilen()
    {
        Assert.False(Hilfekontext.Keiner.Da);
        Assert.Equal("", Hilfekontext.Keiner.Dialogname);
        var k = new Hilfekontext("Form_X.btn_Help", "Simulation", " ", "Ergebnis");
        Assert.True(k.Da);
        // The blank third part is skipped and the rest is joined with ›.
        Assert.Equal("Simulation › Ergebnis", k.Dialogname);
        // Equal parts make equal contexts.
        Assert.Equal(k, new Hilfekontext("Form_X.btn_Help", "Simulation", " ", "Ergebnis"));
    }

    [Fact]
    public void Seitenzustand_meldet_und_haelt_das_offene_Projekt()
    {
        var zustand = new SeitenZustand();
        int geaendert = 0, kurz = 0;
        zustand.Geaendert += () => geaendert++;
        zustand.KurzstandGeaendert += () => kurz++;

        zustand.Melden(7);
        Assert.Equal(7, zustand.ProjektId);
        zustand.Melden();
        // Melden without an argument keeps the project.
        Assert.Equal(7, zustand.ProjektId);
        zustand.Melden(0);
        // Zero clears the project to null.
        Assert.Null(zustand.ProjektId);
        zustand.KurzstandMelden();
        // Each of the three Melden calls raised Geaendert; only KurzstandMelden raised
        // KurzstandGeaendert.
        Assert.Equal((3, 1), (geaendert, kurz));
    }
}
