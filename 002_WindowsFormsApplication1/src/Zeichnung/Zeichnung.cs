using SkiaSharp;

namespace WindowsFormsApplication1.Zeichnung {
    // Die Strichkappen-Arten für "Linie".
    public enum Strichkappe
    {
        // Die Linie endet genau am Ankerpunkt (kantig).
        Stumpf,

        // Die Linie wird abgerundet.
        Rund,

        // Die Linie wird quadratisch abgebrochen (ca. halbe Strichbreite überstehend).
        Quadratisch
    }

    // Die Verbindungsart der Striche an Eckpunkten.
    public enum Strichverbindung
    {
        // Scharfe Gehrung.
        Gehrung,

        // Rund.
        Rund,

        // Angefast (gebrochen).
        Fase
    }
}
