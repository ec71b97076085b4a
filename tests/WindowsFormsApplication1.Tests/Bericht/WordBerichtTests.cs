/*
 * Writes a document into a memory stream with WordKontext and WordTabellenschreiber, then reopens
 * it read-only with the Open XML SDK to inspect the body. The writing using block must end before
 * reading so the package is flushed into the stream. The stream position is reset to 0 before the
 * document is opened again.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using WindowsFormsApplication1.Zeichnung;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Die Word-Ausgabe der Berichtstabellen: Titel, Tabelle und Bild landen im Dokument.</summary>
public class WordBerichtTests
{
    [Fact]
    public void Bericht_mit_Tabelle_und_Bild_laesst_sich_wieder_oeffnen()
    {
        var strom = new MemoryStream();
        using (var dok = WordprocessingDocument.Create(strom, WordprocessingDocumentType.Document))
        {
            var k = new WordKontext(dok, CultureInfo.GetCultureInfo("de-DE"));
            // Two fixed column widths, 3000 and 1500.
            var t = new Berichtstabelle().Feste(new[] { 3000, 1500 });
            t.MitKopf(Zellen.Kopf("Posten"), Zellen.Kopf("kWh", Tabellenausrichtung.Mitte));
            // The number cell keeps its display text "1.234" next to the raw value 1234.
            t.Zeile(new[] { Zellen.Text("Heizung"), Zellen.Zahl("1.234", 1234, "N0", Tabellenrolle.Keine, true) });
            // A row with only one cell, which the writer pads to the column count.
            t.Zeile(new[] { Zellen.Text("kurz") });
            k.TextRoh("Jahresbilanz");
            k.Fuege(WordTabellenschreiber.Direkt(k, t));
            var bild = new Zeichenmodell(40, 20, Farbpalette.Ton(new Farbe(255, 255, 255)));
            bild.Fuege(new Rechteck(5, 5, 10, 10, new Fuellung(Farbpalette.Ton(new Farbe(200, 0, 0))), null));
            // A 40×20 drawing is placed as an 80×40 picture.
            k.Bild(bild, 80, 40);
        }

        strom.Position = 0;
        using var wieder = WordprocessingDocument.Open(strom, false);
        Body body = wieder.MainDocumentPart!.Document.Body!;
        Table tabelle = body.Elements<Table>().Single();
        var zeilen = tabelle.Elements<TableRow>().Select(z => z.Elements<TableCell>().Select(c => c.InnerText).ToArray()).ToList();
        Assert.Equal(new[] { "Posten", "kWh" }, zeilen[0]);
        Assert.Equal(new[] { "Heizung", "1.234" }, zeilen[1]);
        Assert.Equal(new[] { "kurz", "" }, zeilen[2]); // kurze Zeile aufgefüllt
        // The head row is marked to repeat, head cells are shaded D9D9D9, and the number cell is
        // right-aligned.
        Assert.NotNull(tabelle.Elements<TableRow>().First().TableRowProperties?.GetFirstChild<TableHeader>());
        Assert.Equal("D9D9D9", tabelle.Descendants<Shading>().First().Fill!.Value);
        Assert.Equal(JustificationValues.Right, tabelle.Elements<TableRow>().ElementAt(1)
            .Elements<TableCell>().Last().Descendants<Justification>().Single().Val!.Value);
        Assert.Equal("Jahresbilanz", body.Elements<Paragraph>().First().InnerText);
        ImagePart png = wieder.MainDocumentPart.ImageParts.Single();
        using Stream s = png.GetStream();
        // The first four bytes must match the PNG signature.
        var kopf = new byte[4];
        s.ReadExactly(kopf);
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, kopf);
    }

    [Fact]
    public void Leere_Tafel_nennt_den_Grund()
    {
        // Leer returns a one-column table whose single cell shows the given text.
        Berichtstabelle t = Berichtstabellen.Leer("GIBT_ES_NICHT", CultureInfo.InvariantCulture);
        Assert.Equal("GIBT_ES_NICHT", t.Zeilen.Single().Zellen.Single().Text);
        Assert.Equal(1, t.Spalten);
    }
}
