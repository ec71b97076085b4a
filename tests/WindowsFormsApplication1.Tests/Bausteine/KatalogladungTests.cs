/*
 * Tests for the guarded catalogue accessors of Katalogladung. Each call runs a supplied delegate
 * and never lets its exception escape. On failure it hands back a fallback instead: an empty list,
 * null, a given default, or a result built from the error text. The error text names the label
 * passed in and carries the exception message. A missing supplier, or a supplier that returns
 * null, counts as "no data" and produces no error text.
 */
using EPOS.UI.Bausteine;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die abgeschirmten Katalogzugriffe: Ersatzwert und Fehlertext statt einer Ausnahme.</summary>
public class KatalogladungTests
{
    /// <summary>
    /// Throws with a fixed message so the tests can check that the message reaches the error text;
    /// as a method group it fits any delegate return type.
    /// </summary>
    private static T Wirft<T>() => throw new InvalidOperationException("Datenbank weg");

    [Fact]
    public void Lesen_gibt_ohne_Lieferant_und_bei_Fehler_eine_leere_Liste()
    {
        // With no supplier at all the result is an empty list and the error text is empty, not
        // null.
        Assert.Empty(Katalogladung.Lesen<string>(null, "Liste", out var f0));
        Assert.Equal("", f0);
        Assert.Equal(new[] { "a" }, Katalogladung.Lesen(() => new[] { "a" }, "Liste", out _));
        // A supplier that returns null is treated like an empty result, still without an error.
        Assert.Empty(Katalogladung.Lesen<string>(() => null!, "Liste", out var f1));
        Assert.Equal("", f1);
        // The error text carries both the label ("Kessel") and the exception message, so a
        // maintainer reading it sees which catalogue failed and why.
        Assert.Empty(Katalogladung.Lesen(Wirft<IReadOnlyList<string>>, "Kessel", out var f2));
        Assert.Contains("Kessel", f2);
        Assert.Contains("Datenbank weg", f2);
    }

    [Fact]
    public async Task Asynchrone_Ladungen_geben_Wert_und_Fehler_zurueck()
    {
        // The async variant returns a tuple of rows and error text; on success the text is empty.
        var (zeilen, fehler) = await Katalogladung.LesenAsync(() => Task.FromResult<IReadOnlyList<int>>(new[] { 1, 2 }), "L");
        Assert.Equal((2, ""), (zeilen.Count, fehler));
        // A faulted task is handled the same way as a synchronous throw: empty rows, message in
        // the text.
        var (leer, grund) = await Katalogladung.LesenAsync<int>(() => Task.FromException<IReadOnlyList<int>>(new Exception("x")), "L");
        Assert.Empty(leer);
        Assert.Contains("x", grund);

        var (wert, f) = await Katalogladung.SatzAsync<string>(() => throw new Exception("kaputt"), "Satz A");
        Assert.Null(wert);
        Assert.Contains("Satz A", f);
        // A null supplier gives (null, "") rather than an error.
        var (liste, f2) = await Katalogladung.ZurListeAsync<string>(null, "L");
        Assert.Equal((null, ""), (liste, f2));
    }

    [Fact]
    public void SatzDazu_haengt_Fehler_an_und_laesst_sie_ohne_neuen_Fehler_stehen()
    {
        var fehler = "";
        // SatzDazu returns the value and only appends to the ref error text; a successful call
        // leaves earlier errors untouched.
        Assert.Equal("x", Katalogladung.SatzDazu(() => "x", "A", ref fehler));
        Katalogladung.SatzDazu(Wirft<string>, "A", ref fehler);
        Katalogladung.SatzDazu(() => "y", "B", ref fehler);
        Katalogladung.SatzDazu(Wirft<string>, "C", ref fehler);
        // Trace: A fails, so "„A“…" is first; B succeeds and adds nothing; C's entry is appended
        // after a space.
        Assert.StartsWith("„A“", fehler);
        Assert.Contains(" „C“", fehler);
        Assert.DoesNotContain("„B“", fehler);
        // Wert returns the given fallback (7) when the supplier throws and still reports the
        // error.
        Assert.Equal(7, Katalogladung.Wert(Wirft<int>, "S", 7, out var wf));
        Assert.NotEmpty(wf);
    }

    [Fact]
    public async Task Schreiben_und_Loeschen_bilden_das_Ergebnis_aus_dem_Fehler()
    {
        // Schreiben returns the supplier's result, or on failure the builder's result from the
        // error text; with identity as builder the text begins with the quoted label.
        Assert.Equal("ok", Katalogladung.Schreiben(() => "ok", "S", g => g));
        Assert.StartsWith("„S“", Katalogladung.Schreiben(Wirft<string>, "S", g => g));
        // The label may be null; the builder's false is what comes back.
        Assert.False(await Katalogladung.SchreibenAsync(() => Task.FromException<bool>(new Exception()), null, _ => false));
        Assert.Equal(-1, Katalogladung.Loeschen(Wirft<int>, "S", _ => -1));
        Assert.Equal(-1, await Katalogladung.LoeschenAsync(() => Task.FromException<int>(new Exception()), "S", _ => -1));

        // The out-variant of Loeschen: true leaves the text empty, false yields a text naming the
        // label, and a throw yields a text holding the message.
        Assert.True(Katalogladung.Loeschen(() => true, "S", out var g0));
        Assert.Equal("", g0);
        Assert.False(Katalogladung.Loeschen(() => false, "S", out var g1));
        Assert.Contains("„S“", g1);
        Assert.False(Katalogladung.Loeschen(() => throw new Exception("gesperrt"), "S", out var g2));
        Assert.Contains("gesperrt", g2);
    }
}
