namespace WindowsFormsApplication1.Zeichnung;

/// <summary>
/// Der Farbton einer Reihe oder eines Befehls: eine Rolle, deren Farbe die Palette liefert, oder eine
/// feste Farbe, jeweils mit einer Deckung (0 durchsichtig, 255 deckend).
/// </summary>
public sealed record Farbton(Farbrolle? Rolle, Farbe? Fest, byte Deckung)
{
    /// <summary>Die Deckung der Spanne (Band um eine Linie), als Anteil der Deckung des Tons.</summary>
    public const byte DECKUNG_SPANNE = 64;

    /// <summary>Der deckende Ton einer Rolle.</summary>
    public static Farbton Aus(Farbrolle rolle) => new(rolle, null, 255);

    /// <summary>Derselbe Ton mit anderer Deckung.</summary>
    public Farbton MitDeckung(byte deckung) => this with { Deckung = deckung };

    /// <summary>Der Ton des Spannenbands: dieselbe Farbe, durchscheinend.</summary>
    public Farbton Spanne() => this with { Deckung = (byte)(Deckung * DECKUNG_SPANNE / 255) };
}
