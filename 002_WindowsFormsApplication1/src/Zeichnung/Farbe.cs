namespace WindowsFormsApplication1.Zeichnung;

/// <summary>Eine Farbe mit Rot, Grün, Blau und Deckung (Alpha), je 0 bis 255.</summary>
public readonly record struct Farbe(byte R, byte G, byte B, byte A = 255);
