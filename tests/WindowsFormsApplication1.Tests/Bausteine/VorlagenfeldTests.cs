/*
 * Tests for the template field marks. Vorlagenfeldansicht counts registered marks and tracks the
 * display mode and highlight, raising events on changes. It comes from a service provider or a
 * shared fallback. Vorlagenfeldhalter is a static lookup of fields, reset at the end of its test.
 * Vorlagenfeldkopie builds the text to copy plus a hint chosen by field kind, and
 * Vorlagenfeldposition supplies positional variants.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Vorlagenfeldmarken: gemeinsame Ansicht, Feldhalter, Kopie und Positionsformen.</summary>
public class VorlagenfeldTests
{
    /// <summary>
    /// Builds a display field with only key, kind and block set.
    /// </summary>
    private static Vorlagenfeldanzeige Feld(string schluessel, string art = "Text", string block = "")
        => new() { Schluessel = schluessel, ArtKennung = art, Block = block };

    [Fact]
    public void Ansicht_zaehlt_Felder_und_fuehrt_die_Hervorhebung()
    {
        var ansicht = new Vorlagenfeldansicht();
        int geaendert = 0, marken = 0;
        ansicht.Geaendert += () => geaendert++;
        ansicht.MarkenGeaendert += () => marken++;
        object m1 = new(), m2 = new(), m3 = new();

        // m1 and m2 share stand.name, and m3 is registered twice for projekt.name. The count of 2
        // matches the distinct keys, and after removing m3 it is 1.
        ansicht.MarkeAnmelden(m1, "stand.name");
        ansicht.MarkeAnmelden(m2, "stand.name");
        ansicht.MarkeAnmelden(m3, "projekt.name");
        ansicht.MarkeAnmelden(m3, "projekt.name");
        Assert.Equal(2, ansicht.Markenzahl);
        ansicht.MarkeAbmelden(m3);
        ansicht.MarkeAbmelden(m3);
        // Across these six calls MarkenGeaendert fires four times, so not every call raises it.
        Assert.Equal((1, 4), (ansicht.Markenzahl, marken));

        // Highlighting switches an off view to marks; switching off ends the highlight.
        ansicht.Leuchten("stand.name");
        Assert.Equal(Vorlagenfeldstellung.Marken, ansicht.Stellung);
        // Ending the highlight for a different key leaves "stand.name" highlighted; switching to
        // Aus clears it.
        ansicht.LeuchtenBeenden("anderes");
        Assert.Equal("stand.name", ansicht.Leuchtschluessel);
        ansicht.Setzen(Vorlagenfeldstellung.Aus);
        Assert.Null(ansicht.Leuchtschluessel);
        ansicht.Setzen(Vorlagenfeldstellung.Aus);
        // Geaendert fired twice over the four mode/highlight calls, including the repeated
        // Setzen(Aus).
        Assert.Equal(2, geaendert);
    }

    [Fact]
    public void Ansicht_kommt_aus_dem_Dienstverzeichnis_sonst_der_Rueckfall()
    {
        // Without a provider, the shared fallback instance is returned; otherwise the registered
        // instance is returned.
        Assert.Same(Vorlagenfeldansicht.Rueckfall, Vorlagenfeldansicht.Aus(null));
        var eigene = new Vorlagenfeldansicht();
        Assert.Same(eigene, Vorlagenfeldansicht.Aus(new Verzeichnis(eigene)));
    }

    /// <summary>
    /// Minimal provider answering any type the given object is an instance of, and null otherwise.
    /// </summary>
    private sealed class Verzeichnis(object dienst) : IServiceProvider
    {
        public object? GetService(Type serviceType) => serviceType.IsInstanceOfType(dienst) ? dienst : null;
    }

    [Fact]
    public void Halter_findet_Felder_auch_in_Klammern_und_behaelt_das_erste()
    {
        var erstes = Feld("bericht.titel");
        // Of three entries only one is kept: the duplicate key loses to the first, and the blank
        // key is dropped.
        Vorlagenfeldhalter.Setzen(new[] { erstes, Feld("bericht.titel", "Zahl"), Feld(" ") });
        Assert.Single(Vorlagenfeldhalter.Alle);
        // Finde trims the key and strips braces, and returns the first instance itself.
        Assert.Same(erstes, Vorlagenfeldhalter.Finde(" {{bericht.titel}} "));
        Assert.Null(Vorlagenfeldhalter.Finde("bericht.untertitel"));
        Vorlagenfeldhalter.Setzen(Array.Empty<Vorlagenfeldanzeige>());
    }

    [Fact]
    public void Kopie_setzt_Klammern_und_waehlt_den_Hinweis_nach_der_Art()
    {
        // Fuer braces the key, picks the Bild hint and lower-cases the block "Stand" to "stand".
        Assert.Equal(new Vorlagenfeldkopie("{{stand.bild}}", Kopierhinweis.Bild, "stand"),
            Vorlagenfeldkopie.Fuer(Feld("stand.bild", "Bild", "Stand")));
        Assert.Equal(Kopierhinweis.EigenerAbsatz, Vorlagenfeldkopie.Fuer(Feld("t", "Tabelle")).Hinweis);
        Assert.Equal(Kopierhinweis.Schalter, Vorlagenfeldkopie.Fuer(Feld("hat.x", "Schalter")).Hinweis);
        Assert.Equal(Kopierhinweis.Einzeln, Vorlagenfeldkopie.Fuer(Feld("z", "Zahl")).Hinweis);
        // A null field gives empty text; FuerPosition braces the trimmed positional form instead
        // of the key.
        Assert.Equal("", Vorlagenfeldkopie.Fuer(null).Text);
        Assert.Equal("{{stand[2].name}}", Vorlagenfeldkopie.FuerPosition(Feld("stand.name"), " stand[2].name ").Text);
    }

    [Fact]
    public void Position_liefert_Formen_ohne_Leere_und_ohne_Fehler()
    {
        // Formen drops blank forms, returns nothing for a null field and swallows exceptions from
        // the delegate.
        var position = new Vorlagenfeldposition("Stand 2", f => new[] { f.Schluessel + "#2", " " });
        Assert.Equal(new[] { "a#2" }, position.Formen(Feld("a")));
        Assert.Empty(position.Formen(null));
        Assert.Empty(new Vorlagenfeldposition("x", _ => throw new InvalidOperationException()).Formen(Feld("a")));
    }
}
