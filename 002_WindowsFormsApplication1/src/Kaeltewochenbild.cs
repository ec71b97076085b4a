using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    /// <summary>Eine Woche, wie sie im Bild steht.</summary>
    public sealed record Kaeltewochenbild(
        int Kalenderwoche,
        int ErsterTag,
        byte[] Tagesarten,
        Zeichenmodell Modell)
    {
        /// <summary>Die Flächenlage des Bildes im Bildbereich (x, y, Breite, Höhe als Bruchteil);
        /// ohne Fläche oder Ausmaße die ganze Fläche.</summary>
        public (double x, double y, double breite, double hoehe) Flaechenlage
        {
            get
            {
                // An empty or zero-sized model falls back to the full area, which also avoids
                // dividing by zero.
                if (Modell?.Flaeche == null || Modell.Breite <= 0 || Modell.Hoehe <= 0)
                    return (0, 0, 1, 1);
                var b = Modell.Flaeche.Bild;
                // Pixel rectangle as fractions of the model size, e.g. X 50 of width 500 gives x
                // 0.1.
                return ((double)b.X / Modell.Breite, (double)b.Y / Modell.Hoehe,
                    (double)b.Breite / Modell.Breite, (double)b.Hoehe / Modell.Hoehe);
            }
        }
    }
}
