/*
 * Immutable value types for drawing: points and rectangles, hour-based step kinds, dash patterns,
 * and pen, fill and font settings built on a colour tone.
 */
using System.IO.Compression;
namespace WindowsFormsApplication1.Zeichnung
{
    public readonly record struct Punkt(float X, float Y)
    {
    }
    public readonly record struct Rahmen(float X, float Y, float Breite, float Hoehe)
    {
        /// <summary>
        /// A negative width or height puts the right or bottom edge left of or above the origin.
        /// </summary>
        public float Rechts => X + Breite;
        public float Unten => Y + Hoehe;
    }
    public readonly record struct Stufe(int Von, int Bis, double Links, double Rechts)
    {
    }
    public readonly record struct Stufenart
    {
        private Stufenart(int stunden)
        {
            Stunden = stunden;
        }
        public int Stunden { get; }
        public static Stufenart Keine => default;
        public static Stufenart Spalte => new Stufenart(-1);
        public static Stufenart Stunde => new Stufenart(1);
        public static Stufenart Tag => new Stufenart(24);
        /// <summary>
        /// Any count below 1 gives Keine, so JeStunden(0) equals default.
        /// </summary>
        public static Stufenart JeStunden(int stunden) => stunden < 1 ? Keine : new Stufenart(stunden);
        /// <summary>
        /// True only for 2 to 23 hours, so Spalte (-1), Stunde (1) and Tag (24) are excluded.
        /// </summary>
        public bool MehrereStunden => Stunden > 1 && Stunden < 24;
    }
    public sealed record Strichmuster(float Strich, float Luecke, float Versatz = 0, float Strich2 = 0, float Luecke2 = 0)
    {
        public bool Vierteilig => Strich2 > 0;
        /// <summary>
        /// A positive Strich2 gives four entries, e.g. (4,2,0,1,2) yields [4,2,1,2]; otherwise
        /// there are two.
        /// </summary>
        public float[] Folge => Vierteilig ? [Strich, Luecke, Strich2, Luecke2] : [Strich, Luecke];
    }
    public sealed record Stift(Farbton Ton, float Breite, Strichmuster? Muster = null, Strichkappe Kappe = Strichkappe.Stumpf, Strichverbindung Verbindung = Strichverbindung.Gehrung, bool Antialias = true)
    {
    }
    public sealed record Fuellung(Farbton Ton, bool Antialias = true)
    {
    }
    public sealed record Schrift(float Punkt, bool Fett = false, bool Kursiv = false)
    {
    }
}
