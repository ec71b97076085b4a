/*
 * Builds a Word body by appending paragraphs, tables and pictures at its end, and renders a
 * Zeichenmodell to a PNG with SkiaSharp so it can be embedded. The constructor makes sure a main
 * part, a document and a body exist, so callers can append right away. Bild gets the PNG bytes
 * from Zeichne, stores them in a new image part, and points an inline drawing at that part's
 * relationship id. Zeichne stretches model coordinates to the bitmap. It draws the series clipped
 * to the data area, then the commands in list order. Colours come from Farbe, which uses the
 * current palette unless a tone has a fixed colour.
 */
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using SkiaSharp;
using WindowsFormsApplication1.Zeichnung;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Schreibzustand einer Word-Ausgabe: das Dokument (OpenXml), die Kultur der Texte und
    /// die Bausteine Text, Hinweis, Tabelle und Bild, die ans Ende des Dokumentkörpers kommen.
    /// </summary>
    internal sealed class WordKontext
    {
        /// <summary>Englische Maßeinheit (EMU) je Bildpunkt bei 96 dpi.</summary>
        private const long EMU_JE_PUNKT = 9525;

        /// <summary>
        /// Picture counter for this instance. It is incremented before use, so the first picture
        /// gets 1. The number feeds the DocProperties id and the picture names.
        /// </summary>
        private uint _bildnummer;

        public WordKontext(WordprocessingDocument dokument, System.Globalization.CultureInfo kultur)
        {
            Dokument = dokument;
            Kultur = kultur ?? System.Globalization.CultureInfo.CurrentUICulture;
            // An opened document keeps its existing parts. A fresh package gets them created, so
            // Koerper is never null afterwards.
            MainDocumentPart teil = dokument.MainDocumentPart ?? dokument.AddMainDocumentPart();
            teil.Document ??= new Document();
            Koerper = teil.Document.Body ?? teil.Document.AppendChild(new Body());
        }

        public WordprocessingDocument Dokument { get; }
        public System.Globalization.CultureInfo Kultur { get; }
        public Body Koerper { get; }

        /// <summary>Hängt ein fertiges Element (etwa eine Tabelle) an.</summary>
        public void Fuege(OpenXmlElement element) => Koerper.AppendChild(element);

        /// <summary>Ein Absatz mit dem Text, wie er ist, fett (Abschnittstitel).</summary>
        public void TextRoh(string text) => Absatz(text, new RunProperties(new Bold()));

        /// <summary>Ein Hinweis: der Text, wie er ist, kursiv.</summary>
        public void HinweisRoh(string text) => Absatz(text, new RunProperties(new Italic()));

        private void Absatz(string text, RunProperties merkmale)
            => Fuege(new Paragraph(new Run(merkmale,
                new Text(text ?? "") { Space = SpaceProcessingModeValues.Preserve })));

        /// <summary>
        /// Das Diagramm als PNG in der Größe <paramref name="breite"/> × <paramref name="hoehe"/>
        /// Bildpunkte, in einem eigenen Absatz.
        /// </summary>
        public void Bild(Zeichenmodell modell, int breite, int hoehe)
        {
            // The image part is created first so its data can be fed and its relationship id read
            // afterwards.
            ImagePart teil = Dokument.MainDocumentPart.AddImagePart(ImagePartType.Png);
            using (var strom = new MemoryStream(Zeichne(modell, breite, hoehe)))
            {
                teil.FeedData(strom);
            }
            // This relationship id is what the Blip's Embed attribute refers to. Without it, Word
            // cannot find the picture data.
            string rid = Dokument.MainDocumentPart.GetIdOfPart(teil);
            uint nr = ++_bildnummer;
            // Converts pixels to EMU, computed in long. For example, 600 × 400 pixels give
            // 5,715,000 × 3,810,000 EMU.
            long cx = breite * EMU_JE_PUNKT, cy = hoehe * EMU_JE_PUNKT;
            // The Extent and the Transform2D extents carry the same size, so the picture is shown
            // unscaled.
            var anker = new DW.Inline(
                new DW.Extent { Cx = cx, Cy = cy },
                new DW.DocProperties { Id = nr, Name = "Bild " + nr },
                new A.Graphic(new A.GraphicData(
                    new PIC.Picture(
                        new PIC.NonVisualPictureProperties(
                            new PIC.NonVisualDrawingProperties { Id = 0U, Name = "bild" + nr + ".png" },
                            new PIC.NonVisualPictureDrawingProperties()),
                        new PIC.BlipFill(new A.Blip { Embed = rid }, new A.Stretch(new A.FillRectangle())),
                        new PIC.ShapeProperties(
                            new A.Transform2D(new A.Offset { X = 0, Y = 0 }, new A.Extents { Cx = cx, Cy = cy }),
                            new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle })))
                { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }))
            { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U };
            Fuege(new Paragraph(new Run(new Drawing(anker))));
        }

        /// <summary>
        /// Zeichnet das Modell mit Skia: Hintergrund, die Reihen als Linien in der Datenfläche
        /// (Werte nach der Wertachse ihrer Seite, sonst nach ihrem eigenen Bereich; Lücken (NaN)
        /// unterbrechen die Linie), dann die Befehle. Das Modell wird auf die Bildgröße gestreckt.
        /// </summary>
        internal static byte[] Zeichne(Zeichenmodell modell, int breite, int hoehe)
        {
            var info = new SKImageInfo(breite, hoehe);
            using var flaeche = SKSurface.Create(info);
            SKCanvas c = flaeche.Canvas;
            c.Clear(Farbe(modell.Hintergrund));
            // Stretches model units to the bitmap on each axis separately. For example, an 800 ×
            // 600 model in a 400 × 300 image gets factor 0.5 on both axes. Max(1, …) keeps a zero
            // model size from dividing by zero.
            c.Scale(breite / (float)System.Math.Max(1, modell.Breite), hoehe / (float)System.Math.Max(1, modell.Hoehe));
            // Series are drawn only when a data area exists, because Reihe maps values into that
            // area.
            if (modell.Flaeche != null)
            {
                foreach (Datenreihe d in modell.Reihen)
                {
                    Reihe(c, modell, d);
                }
            }
            // Commands come after the series and in list order, so later ones paint over earlier
            // ones and over the lines.
            foreach (Zeichenbefehl b in modell.Befehle)
            {
                Befehl(c, b);
            }
            using SKImage bild = flaeche.Snapshot();
            using SKData daten = bild.Encode(SKEncodedImageFormat.Png, 100);
            return daten.ToArray();
        }

        private static void Reihe(SKCanvas c, Zeichenmodell m, Datenreihe d)
        {
            double[] w = d.Werte;
            if (w == null || w.Length == 0)
            {
                return;
            }
            Rahmen r = m.Flaeche.Bild;
            Datenfenster f = m.Flaeche.Daten;
            // Uses the last value axis on the series' side. Without one, the range is the minimum
            // and maximum of the finite values, or 0 to 1 if none is finite.
            Wertachse achse = m.Befehle.OfType<Wertachse>().LastOrDefault(a => a.Seite == d.Achsenseite);
            var endlich = w.Where(x => !double.IsNaN(x) && !double.IsInfinity(x)).ToList();
            double von = achse?.Von ?? (endlich.Count > 0 ? endlich.Min() : 0);
            double bis = achse?.Bis ?? (endlich.Count > 0 ? endlich.Max() : 1);
            // A span near zero is replaced by 1. A constant series without an axis then gets
            // anteil 0 and lies on the bottom edge.
            double spanneY = System.Math.Abs(bis - von) > 1e-12 ? bis - von : 1;
            double spanneX = System.Math.Abs(f.XBis - f.XVon) > 1e-12 ? f.XBis - f.XVon : 1;
            using var pfad = new SKPath();
            bool offen = false;
            // Each NaN or infinite value clears offen, so the next finite point starts a new
            // segment with MoveTo instead of joining across the gap.
            for (int i = 0; i < w.Length; i++)
            {
                if (double.IsNaN(w[i]) || double.IsInfinity(w[i]))
                {
                    offen = false;
                    continue;
                }
                // The x value comes from XWerte while that array has an entry for this index;
                // otherwise the index itself is used.
                double x = d.XWerte != null && i < d.XWerte.Length ? d.XWerte[i] : i;
                // For example, with von 0, bis 50 and value 20, anteil is 0.4. With r.Y 10 and
                // r.Hoehe 100, y becomes 70. On a reversed axis anteil is 0.6 and y becomes 50.
                double anteil = (w[i] - von) / spanneY;
                if (achse?.Umgekehrt == true)
                {
                    anteil = 1 - anteil;
                }
                // Y grows downward in Skia, so anteil is measured up from the bottom edge of the
                // data area.
                var p = new SKPoint((float)(r.X + (x - f.XVon) / spanneX * r.Breite),
                                    (float)(r.Y + r.Hoehe - anteil * r.Hoehe));
                if (offen)
                {
                    pfad.LineTo(p);
                }
                else
                {
                    pfad.MoveTo(p);
                    offen = true;
                }
            }
            c.Save();
            // The clip keeps points outside the axis range inside the data area. Save and Restore
            // undo the clip for the next series.
            c.ClipRect(SKRect.Create(r.X, r.Y, r.Breite, r.Hoehe));
            // A non-positive Staerke falls back to a width of 1.5.
            using var stift = new SKPaint { Color = Farbe(d.Ton), StrokeWidth = d.Staerke > 0 ? d.Staerke : 1.5f, IsStroke = true, IsAntialias = true };
            c.DrawPath(pfad, stift);
            c.Restore();
        }

        private static void Befehl(SKCanvas c, Zeichenbefehl b)
        {
            switch (b)
            {
                case Rechteck r:
                    Flaeche(c, SKRect.Create(r.X, r.Y, r.Breite, r.Hoehe), r.Fuellung, r.Rand);
                    break;
                // Balken is drawn exactly like Rechteck.
                case Balken r:
                    Flaeche(c, SKRect.Create(r.X, r.Y, r.Breite, r.Hoehe), r.Fuellung, r.Rand);
                    break;
                case Strecke s:
                    using (SKPaint p = Stift(s.Stift))
                    {
                        c.DrawLine(s.X1, s.Y1, s.X2, s.Y2, p);
                    }
                    break;
                // A polyline with fewer than two points matches no case and is skipped.
                case Linienzug l when l.Punkte.Count > 1:
                    using (SKPaint p = Stift(l.Stift))
                    using (var pfad = new SKPath())
                    {
                        pfad.AddPoly(l.Punkte.Select(q => new SKPoint(q.X, q.Y)).ToArray(), false);
                        c.DrawPath(pfad, p);
                    }
                    break;
                case Kreis k:
                    if (k.Fuellung != null)
                    {
                        using SKPaint p = Fueller(k.Fuellung);
                        c.DrawCircle(k.X, k.Y, k.Radius, p);
                    }
                    if (k.Rand != null)
                    {
                        using SKPaint p = Stift(k.Rand);
                        c.DrawCircle(k.X, k.Y, k.Radius, p);
                    }
                    break;
                case Schriftzug t:
                    // The null family name asks Skia for its default family, with only weight and
                    // slant chosen.
                    using (var schrift = new SKFont(SKTypeface.FromFamilyName(null,
                               t.Schrift.Fett ? SKFontStyleWeight.Bold : SKFontStyleWeight.Normal,
                               SKFontStyleWidth.Normal,
                               t.Schrift.Kursiv ? SKFontStyleSlant.Italic : SKFontStyleSlant.Upright), t.Schrift.Punkt))
                    using (var p = new SKPaint { Color = Farbe(t.Ton), IsAntialias = true })
                    {
                        var ausrichtung = t.Anker switch
                        {
                            Textanker.Mitte => SKTextAlign.Center,
                            Textanker.Ende => SKTextAlign.Right,
                            _ => SKTextAlign.Left,
                        };
                        c.Save();
                        // The rotation is around the text's own anchor point, so the anchor stays
                        // where it is.
                        c.RotateDegrees(t.Drehung, t.X, t.Y);
                        // Y ist die Zeilenmitte: die Grundlinie liegt eine halbe Versalhöhe tiefer.
                        c.DrawText(t.Inhalt ?? "", t.X, t.Y + schrift.Size * 0.35f, ausrichtung, schrift, p);
                        c.Restore();
                    }
                    break;
            }
        }

        private static void Flaeche(SKCanvas c, SKRect r, Fuellung fuellung, Stift rand)
        {
            if (fuellung != null)
            {
                using SKPaint p = Fueller(fuellung);
                c.DrawRect(r, p);
            }
            if (rand != null)
            {
                using SKPaint p = Stift(rand);
                c.DrawRect(r, p);
            }
        }

        private static SKPaint Fueller(Fuellung f)
            => new() { Color = Farbe(f.Ton), IsAntialias = f.Antialias, Style = SKPaintStyle.Fill };

        private static SKPaint Stift(Stift s)
            => new() { Color = Farbe(s.Ton), StrokeWidth = s.Breite, IsAntialias = s.Antialias, Style = SKPaintStyle.Stroke };

        /// <summary>Die Farbe eines Tons nach der aktuellen Palette; ohne Ton durchsichtig.</summary>
        private static SKColor Farbe(Farbton ton)
        {
            if (ton == null)
            {
                return SKColors.Transparent;
            }
            // A fixed colour wins over the palette entry for the tone's role.
            Farbe f = ton.Fest ?? Farbpalette.Aktuell[ton.Rolle];
            // Alpha is the tone's Deckung scaled by the colour's own alpha. For example, Deckung
            // 128 with A 200 gives 100.
            return new SKColor(f.R, f.G, f.B, (byte)(ton.Deckung * f.A / 255));
        }
    }
}
