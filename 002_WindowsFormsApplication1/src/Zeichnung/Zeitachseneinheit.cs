using SkiaSharp;

namespace WindowsFormsApplication1.Zeichnung {
    // Die mögliche Einheit einer Zeitachse.
    public enum Zeitachseneinheit
    {
        // Ein durchgehendes Datum.
        Datum,

        // Die Stundenanzahl eines Tages, in dem man sich im Jahr befindet.
        StundeImJahr
    }
}
