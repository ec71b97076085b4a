/*
 * Turns a Berichtstabelle into an OpenXml Table that the caller appends, for instance through
 * WordKontext.Fuege. All outer and inner borders are single lines. The grid comes either from
 * fixed column widths or from equal columns across the full width. An optional header row is
 * marked to repeat on each page, and the data rows follow it. Every row gets exactly the column
 * count of cells: missing ones are filled with empty text, and extra ones are dropped.
 */
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

namespace WindowsFormsApplication1
{
    /// <summary>Schreibt eine <see cref="Berichtstabelle"/> als Word-Tabelle (OpenXml).</summary>
    internal static class WordTabellenschreiber
    {
        /// <summary>Farbe der Kopfhinterlegung.</summary>
        private const string KOPFFARBE = "D9D9D9";

        /// <summary>
        /// Die Tabelle als Word-Element, fertig zum Einfügen; der Kopf wiederholt sich auf jeder Seite.
        /// Zeilen mit weniger Zellen als Spalten werden mit leeren Zellen aufgefüllt.
        /// </summary>
        internal static Table Direkt(WordKontext k, Berichtstabelle t)
        {
            // At least one column is used, even when Spalten is zero or negative.
            int spalten = System.Math.Max(1, t.Spalten);
            var rand = new TableBorders(
                new TopBorder { Val = BorderValues.Single, Size = 4 },
                new BottomBorder { Val = BorderValues.Single, Size = 4 },
                new LeftBorder { Val = BorderValues.Single, Size = 4 },
                new RightBorder { Val = BorderValues.Single, Size = 4 },
                new InsideHorizontalBorder { Val = BorderValues.Single, Size = 4 },
                new InsideVerticalBorder { Val = BorderValues.Single, Size = 4 });
            var eigenschaften = new TableProperties(rand);
            var gitter = new TableGrid();
            // With widths, the layout is fixed and the grid has one column per width entry. Cells
            // later read Breiten by column index, so it needs an entry for each of the spalten
            // columns.
            if (t.Breiten != null)
            {
                eigenschaften.Append(new TableLayout { Type = TableLayoutValues.Fixed });
                foreach (int b in t.Breiten)
                {
                    gitter.Append(new GridColumn { Width = b.ToString() });
                }
            }
            else
            {
                // In Pct units 5000 stands for 100 percent, so the table spans the full text
                // width.
                eigenschaften.Append(new TableWidth { Type = TableWidthUnitValues.Pct, Width = "5000" });
                for (int i = 0; i < spalten; i++)
                {
                    gitter.Append(new GridColumn());
                }
            }
            var tabelle = new Table(eigenschaften, gitter);
            if (t.Kopf != null)
            {
                tabelle.Append(Zeile(t.Kopf, t, spalten, true));
            }
            foreach (Tabellenzeile z in t.Zeilen)
            {
                tabelle.Append(Zeile(z, t, spalten, false));
            }
            return tabelle;
        }

        private static TableRow Zeile(Tabellenzeile z, Berichtstabelle t, int spalten, bool kopf)
        {
            var zeile = new TableRow();
            if (kopf)
            {
                // The TableHeader flag makes Word repeat this row at the top of each page the
                // table spans.
                zeile.Append(new TableRowProperties(new TableHeader()));
            }
            for (int i = 0; i < spalten; i++)
            {
                // Cells past the row's own count become empty text cells.
                Tabellenzelle c = i < z.Zellen.Count ? z.Zellen[i] : Zellen.Text("");
                var ez = new TableCellProperties();
                if (t.Breiten != null)
                {
                    ez.Append(new TableCellWidth { Type = TableWidthUnitValues.Dxa, Width = t.Breiten[i].ToString() });
                }
                // Shading follows the cell's own Hinterlegung, not whether the row is the header
                // row.
                if (c.Hinterlegung == Tabellenhinterlegung.Kopf)
                {
                    ez.Append(new Shading { Val = ShadingPatternValues.Clear, Fill = KOPFFARBE, Color = "auto" });
                }
                var lauf = new Run(new Text(c.Text ?? "") { Space = SpaceProcessingModeValues.Preserve });
                if (c.Fett)
                {
                    // Run properties must be the first child of a run, so they are prepended after
                    // the text is already in it.
                    lauf.PrependChild(new RunProperties(new Bold()));
                }
                var absatz = new Paragraph(new ParagraphProperties(new Justification
                {
                    Val = c.Ausrichtung switch
                    {
                        Tabellenausrichtung.Mitte => JustificationValues.Center,
                        Tabellenausrichtung.Rechts => JustificationValues.Right,
                        _ => JustificationValues.Left,
                    },
                }), lauf);
                zeile.Append(new TableCell(ez, absatz));
            }
            return zeile;
        }
    }
}
