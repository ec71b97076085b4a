/*
 * Renders one card that lists, for each size class supplied by the enclosing tab, its day, night,
 * night-window, Saturday, Sunday and ferien values, its count of Eigenband calendar periods and
 * its season span. Every cell value comes from reiter and its Bearbeitung object, and reiter's
 * helpers such as Tagtypwert, Nachtfenster and Periodentext do the formatting. The header row and
 * every body row add an action column only when the shared mitUebertragung flag is set. Each
 * action button calls back into the tab to open a transfer for its own row's size class.
 */
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

namespace EPOS.UI.Dialoge.Bedarf
{
    public partial class KonditionierungReiter : ComponentBase
    {
        private sealed partial class Tagtypkarte
        {
            /// <summary>
            /// Builds the calendar day-type card, with one table row per size class in
            /// reiter.Kartengroessen. The sequence numbers are fixed constants that Blazor uses to
            /// match the tree between renders, so they must stay unique and unchanged for each call
            /// site.
            /// </summary>
            internal void Zeichnen(RenderTreeBuilder __builder) {
                // The title is the t.KalTagtyp format filled with reiter.Ort in the current
                // culture. It serves as both the section's aria-label and the visible heading, so
                // the two always match.
                string titel = string.Format(CultureInfo.CurrentCulture, t.KalTagtyp, reiter.Ort);
                // The action column appears only when transfer is enabled here, the tab is not in
                // read mode, and Altweg is off. Computing the flag once keeps the header and body
                // rows in step, so they carry the same number of cells.
                bool mitUebertragung = reiter.MitUebertragungHier && !reiter.Lesemodus && !reiter.Altweg;
                __builder.OpenElement(846, "section");
                __builder.AddAttribute(847, "class", "epos-gebg-karte epos-kond-bkarte epos-kond-kal-tagtyp");
                __builder.AddAttribute(848, "data-karte", "tagtypwerte");
                __builder.AddAttribute(849, "aria-label", titel);
                __builder.OpenElement(850, "div");
                __builder.AddAttribute(851, "class", "epos-kond-bkarte-kopf");
                __builder.OpenElement(852, "h3");
                __builder.AddAttribute(853, "class", "epos-gebg-untertitel epos-kond-bkarte-titel");
                __builder.AddContent(854, titel);
                __builder.CloseElement();
                // The whitespace between the heading and the hint is emitted as fixed markup with
                // its own sequence number, like every other frame.
                __builder.AddMarkupContent(855, "\r\n                ");
                __builder.OpenElement(856, "span");
                __builder.AddAttribute(857, "class", "epos-kond-bkarte-hinweis");
                __builder.AddContent(858, t.KalTagtypHinweis);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(859, "\r\n            ");
                __builder.OpenElement(860, "div");
                __builder.AddAttribute(861, "class", "epos-raster-huelle epos-kond-kal-tagtyp-huelle");
                __builder.OpenElement(862, "table");
                __builder.AddAttribute(863, "class", "epos-raster epos-kond-kal-tagtyp-tabelle");
                __builder.OpenElement(864, "thead");
                __builder.OpenElement(865, "tr");
                __builder.OpenElement(866, "th");
                __builder.AddAttribute(867, "scope", "col");
                __builder.AddContent(868, t.KalTtGroesse);
                __builder.CloseElement();
                __builder.OpenElement(869, "th");
                __builder.AddAttribute(870, "scope", "col");
                __builder.AddContent(871, t.KalTtTag);
                __builder.CloseElement();
                __builder.OpenElement(872, "th");
                __builder.AddAttribute(873, "scope", "col");
                __builder.AddContent(874, t.KalTtNacht);
                __builder.CloseElement();
                __builder.AddMarkupContent(875, "\r\n                            ");
                __builder.OpenElement(876, "th");
                __builder.AddAttribute(877, "scope", "col");
                __builder.AddContent(878, t.KalTtFenster);
                __builder.CloseElement();
                __builder.OpenElement(879, "th");
                __builder.AddAttribute(880, "scope", "col");
                __builder.AddContent(881, t.KalTtSa);
                __builder.CloseElement();
                __builder.OpenElement(882, "th");
                __builder.AddAttribute(883, "scope", "col");
                __builder.AddContent(884, t.KalTtSo);
                __builder.CloseElement();
                __builder.AddMarkupContent(885, "\r\n                            ");
                __builder.OpenElement(886, "th");
                __builder.AddAttribute(887, "scope", "col");
                __builder.AddContent(888, t.KalTtFerien);
                __builder.CloseElement();
                __builder.OpenElement(889, "th");
                __builder.AddAttribute(890, "scope", "col");
                __builder.AddContent(891, t.KalTtAusnahmen);
                __builder.CloseElement();
                __builder.OpenElement(892, "th");
                __builder.AddAttribute(893, "scope", "col");
                __builder.AddContent(894, t.KalTtSaison);
                __builder.CloseElement();
                // This header cell is guarded by the same flag as the action cells in the rows. If
                // the two conditions differed, body rows would have one cell more or fewer than
                // the header.
                if (mitUebertragung)
                {
                    __builder.OpenElement(895, "th");
                    __builder.AddAttribute(896, "scope", "col");
                    __builder.AddContent(897, t.KalTtAktion);
                    __builder.CloseElement();
                }
                // Closes the header row first, then the thead.
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(898, "\r\n                    ");
                __builder.OpenElement(899, "tbody");
                // Rows follow the order of reiter.Kartengroessen. An empty sequence leaves tbody
                // empty, while the header row is still drawn.
                foreach (var groesse in reiter.Kartengroessen)
                {
                    // WochenendeJeTag yields a nullable pair. When it has a value, Item1 is the
                    // Saturday value and Item2 the Sunday value, and both are formatted as weekend
                    // rows.
                    var wochenende = reiter.Bearbeitung.WochenendeJeTag(groesse);
                    // Without a per-day pair, Saturday falls back to the general weekend value
                    // that Wert returns for this size class.
                    var sa = reiter.Tagtypwert(groesse, wochenende?.Item1 ?? reiter.Bearbeitung.Wert(groesse, KonditionierungZeile.Wochenende), KonditionierungZeile.Wochenende);
                    // Without a per-day pair, Sunday shows the t.KalTtWieSa value instead of a
                    // formatted weekend value.
                    var so = wochenende.HasValue ? reiter.Tagtypwert(groesse, wochenende.Value.Item2, KonditionierungZeile.Wochenende) : t.KalTtWieSa;
                    var kalender = reiter.Bearbeitung.Kalender(groesse);
                    // Counts the periods flagged Eigenband, and a missing calendar gives 0. For
                    // example, four periods with two flagged show "2", while none flagged shows an
                    // em dash.
                    var eigenbaender = kalender?.Perioden.Count(per => per.Eigenband) ?? 0;
                    var periode = reiter.Bearbeitung.Periode(groesse);
                    __builder.OpenElement(900, "tr");
                    // The size class is written as its int value, so the row can be selected by
                    // that number in the DOM.
                    __builder.AddAttribute(901, "data-groesse", (int)groesse);
                    // Only the row whose size class equals reiter.A.Groesse gets the active class.
                    // Every other row gets an empty class attribute.
                    __builder.AddAttribute(902, "class", groesse == reiter.A.Groesse ? "epos-kond--aktiv" : "");
                    // Keying by size class lets Blazor match rows by identity rather than
                    // position, so a reordered or shortened list moves whole rows. Keys must be
                    // unique among siblings: a size class listed twice in Kartengroessen makes
                    // Blazor throw.
                    __builder.SetKey(groesse);
                    __builder.OpenElement(903, "th");
                    __builder.AddAttribute(904, "scope", "row");
                    __builder.AddContent(905, reiter.Bearbeitung.Groessenname(groesse));
                    __builder.CloseElement();
                    __builder.AddMarkupContent(906, "\r\n                                ");
                    __builder.OpenElement(907, "td");
                    __builder.AddAttribute(908, "data-spalte", "tag");
                    // Each data-kopf repeats its column's heading, so the heading text is present
                    // on the cell itself as well as in thead.
                    __builder.AddAttribute(909, "data-kopf", t.KalTtTag);
                    __builder.AddContent(910, reiter.Tagtypwert(groesse, reiter.Bearbeitung.Wert(groesse, KonditionierungZeile.Tag), KonditionierungZeile.Tag));
                    __builder.CloseElement();
                    __builder.AddMarkupContent(911, "\r\n                                ");
                    __builder.OpenElement(912, "td");
                    __builder.AddAttribute(913, "data-spalte", "nacht");
                    __builder.AddAttribute(914, "data-kopf", t.KalTtNacht);
                    __builder.AddContent(915, reiter.Tagtypwert(groesse, reiter.Bearbeitung.Wert(groesse, KonditionierungZeile.Nacht), KonditionierungZeile.Nacht));
                    __builder.CloseElement();
                    __builder.AddMarkupContent(916, "\r\n                                ");
                    __builder.OpenElement(917, "td");
                    __builder.AddAttribute(918, "data-spalte", "fenster");
                    __builder.AddAttribute(919, "data-kopf", t.KalTtFenster);
                    // Unlike the other value cells, the night window comes straight from
                    // reiter.Nachtfenster and does not pass through Tagtypwert.
                    __builder.AddContent(920, reiter.Nachtfenster(groesse));
                    __builder.CloseElement();
                    __builder.AddMarkupContent(921, "\r\n                                ");
                    __builder.OpenElement(922, "td");
                    __builder.AddAttribute(923, "data-spalte", "sa");
                    __builder.AddAttribute(924, "data-kopf", t.KalTtSa);
                    __builder.AddContent(925, sa);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(926, "\r\n                                ");
                    __builder.OpenElement(927, "td");
                    __builder.AddAttribute(928, "data-spalte", "so");
                    __builder.AddAttribute(929, "data-kopf", t.KalTtSo);
                    // A null attribute value makes Blazor omit the title, so under Altweg the
                    // Sunday cell has no tooltip. Otherwise the tooltip shows FeiertagText for
                    // this size class.
                    __builder.AddAttribute(930, "title", reiter.Altweg ? null : reiter.Bearbeitung.FeiertagText(groesse));
                    __builder.AddContent(931, so);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(932, "\r\n                                ");
                    __builder.OpenElement(933, "td");
                    __builder.AddAttribute(934, "data-spalte", "ferien");
                    __builder.AddAttribute(935, "data-kopf", t.KalTtFerien);
                    __builder.AddContent(936, reiter.Tagtypwert(groesse, reiter.Bearbeitung.Wert(groesse, KonditionierungZeile.Ferien), KonditionierungZeile.Ferien));
                    __builder.CloseElement();
                    __builder.AddMarkupContent(937, "\r\n                                ");
                    __builder.OpenElement(938, "td");
                    __builder.AddAttribute(939, "data-spalte", "ausnahmen");
                    __builder.AddAttribute(940, "data-kopf", t.KalTtAusnahmen);
                    // A count of zero is shown as an em dash, and any other count is formatted in
                    // the current culture.
                    __builder.AddContent(941, eigenbaender == 0 ? "—" : eigenbaender.ToString(CultureInfo.CurrentCulture));
                    __builder.CloseElement();
                    __builder.AddMarkupContent(942, "\r\n                                ");
                    __builder.OpenElement(943, "td");
                    __builder.AddAttribute(944, "data-spalte", "saison");
                    __builder.AddAttribute(945, "data-kopf", t.KalTtSaison);
                    // The season cell is built by passing the Von and Bis bounds from Periode to
                    // Periodentext.
                    __builder.AddContent(946, reiter.Periodentext(periode.Von, periode.Bis));
                    __builder.CloseElement();
                    // This uses the same flag as the header's action cell, which keeps the column
                    // aligned with its heading.
                    if (mitUebertragung)
                    {
                        __builder.OpenElement(947, "td");
                        __builder.AddAttribute(948, "data-spalte", "aktion");
                        __builder.AddAttribute(949, "data-kopf", t.KalTtAktion);
                        __builder.OpenElement(950, "button");
                        __builder.AddAttribute(951, "type", "button");
                        __builder.AddAttribute(952, "class", "epos-knopf epos-kond-kal-tagtyp-uebertragen");
                        __builder.AddAttribute(953, "data-groesse", (int)groesse);
                        // The tooltip names this row's size class by filling the
                        // t.KalTtUebertragenHinweis format with Groessenname.
                        __builder.AddAttribute(954, "title", string.Format(CultureInfo.CurrentCulture, t.KalTtUebertragenHinweis, reiter.Bearbeitung.Groessenname(groesse)));
                        // The lambda captures the loop's groesse. A foreach variable is new on each
                        // iteration, so every button opens the transfer for its own size class.
                        // Passing reiter as the receiver lets that component re-render after the
                        // click.
                        __builder.AddAttribute(955, "onclick", EventCallback.Factory.Create<MouseEventArgs>(reiter, () => reiter.UebertragenOeffnen(groesse)));
                        __builder.AddContent(956, t.KalTtUebertragen);
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }
                    // Closes the row opened for this size class, so every iteration emits one
                    // balanced tr.
                    __builder.CloseElement();
                }
                // Closes tbody, table, the wrapper div and the section, in that order, mirroring
                // the opens above. A missing close would leave the render tree unbalanced.
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
        }
    }
}
