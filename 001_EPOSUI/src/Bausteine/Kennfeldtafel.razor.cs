/*
 * Turns flat rows of strings into a two-axis table. OnParametersSet reads each row of at least
 * four entries as row key, column key and two cell values, stores them in a dictionary keyed by
 * the key pair, and derives the distinct row and column keys, sorted numerically. BuildRenderTree
 * then walks those two sorted lists. It writes a header row, then one body row per row key, and a
 * dash cell wherever a key pair has no entry. The Spalten headings never become columns
 * themselves. Only the first four feed the corner cell and the caption through resource format
 * strings.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Bausteine
{
    public class Kennfeldtafel : ComponentBase
    {
        /// <summary>
        /// Only the first four entries are read, through Kopf; a shorter list leaves the missing
        /// headings empty instead of throwing.
        /// </summary>
        [Parameter, EditorRequired]
        public IReadOnlyList<string> Spalten { get; set; } = [];

        /// <summary>
        /// Each inner list is row key, column key, first value, second value; entries past the
        /// fourth are ignored.
        /// </summary>
        [Parameter, EditorRequired]
        public IReadOnlyList<IReadOnlyList<string>> Zeilen { get; set; } = [];

        /// <summary>
        /// Used as the aria-label of both the focusable wrapper and the table.
        /// </summary>
        [Parameter]
        public string Bezeichnung { get; set; } = WindowsFormsApplication1.MyResource.Resource.KM_KF_TAFEL;

        [Parameter]
        public string Klasse { get; set; } = "";

        /// <summary>
        /// Anzahl der Scharen und damit der Reihen der Tafel.
        /// </summary>
        public int Scharen => _scharen.Count;

        /// <summary>
        /// Both key lists are rebuilt in OnParametersSet and hold each key once, in display order.
        /// </summary>
        private List<string> _scharen = new();
        private List<string> _abszissen = new();
        // Der Datensatz je Zelle: Ordinate links, Abszisse oben.
        private Dictionary<(string, string), (string, string)> _zellen = new();

        /// <summary>
        /// Die Kopfspalten tragen schon am Tafelrand die jeweilige Größe.
        /// </summary>
        private string Kopf(int i)
            => i < Spalten.Count ? Spalten[i] : "";

        /// <summary>
        /// Headings 0 and 1 name the two axes in the corner cell, for example "A" and "B" formatted
        /// into the resource pattern.
        /// </summary>
        private string Ecke
            => string.Format(System.Globalization.CultureInfo.CurrentCulture,
                              WindowsFormsApplication1.MyResource.Resource.KM_KF_ACHSEN,
                              Kopf(0), Kopf(1));

        /// <summary>
        /// Headings 2 and 3 name the two values shown in every cell.
        /// </summary>
        private string Unterschrift
            => string.Format(System.Globalization.CultureInfo.CurrentCulture,
                              WindowsFormsApplication1.MyResource.Resource.KM_KF_ZELLE,
                              Kopf(2), Kopf(3));

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            // tabindex 0 together with role region lets keyboard users focus the table container
            // as a named landmark.
            builder.AddAttribute(1, "class", "epos-kennfeldtafel-rolle");
            builder.AddAttribute(2, "role", "region");
            builder.AddAttribute(3, "tabindex", "0");
            builder.AddAttribute(4, "aria-label", Bezeichnung);

            builder.OpenElement(5, "table");
            // Klasse is appended after a space, so an empty Klasse leaves a trailing space in the
            // class list.
            builder.AddAttribute(6, "class", "epos-raster epos-kennfeldtafel " + Klasse);
            builder.AddAttribute(7, "aria-label", Bezeichnung);

            builder.OpenElement(8, "caption");
            builder.AddContent(9, Unterschrift);
            builder.CloseElement();
            builder.AddMarkupContent(10, "\n");

            builder.OpenElement(11, "thead");
            builder.OpenElement(12, "tr");
            builder.OpenElement(13, "th");
            builder.AddAttribute(14, "scope", "col");
            builder.AddAttribute(15, "class", "epos-kennfeldtafel-ecke");
            builder.AddContent(16, Ecke);
            builder.CloseElement();
            // One column header per distinct column key, in the order Geordnet produced.
            foreach (var abszisse in _abszissen)
            {
                builder.OpenElement(17, "th");
                builder.AddAttribute(18, "scope", "col");
                builder.AddContent(19, abszisse);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(20, "\n");

            builder.OpenElement(21, "tbody");
            foreach (var schar in _scharen)
            {
                builder.OpenElement(22, "tr");
                builder.OpenElement(23, "th");
                builder.AddAttribute(24, "scope", "row");
                builder.AddContent(25, schar);
                builder.CloseElement();
                foreach (var abszisse in _abszissen)
                {
                    // A key pair that never occurred in Zeilen has no entry and gets the gap cell
                    // below.
                    if (_zellen.TryGetValue((schar, abszisse), out var zelle))
                    {
                        builder.OpenElement(26, "td");
                        builder.OpenElement(27, "span");
                        builder.AddAttribute(28, "class", "epos-kennfeldtafel-wert1");
                        builder.AddContent(29, zelle.Item1);
                        builder.CloseElement();
                        builder.OpenElement(30, "span");
                        builder.AddAttribute(31, "class", "epos-kennfeldtafel-wert2");
                        builder.AddContent(32, zelle.Item2);
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                    else
                    {
                        // Written as raw markup because it has no dynamic content; it shows an en
                        // dash.
                        builder.AddMarkupContent(33, "<td class=\"epos-kennfeldtafel-luecke\">–</td>");
                    }
                }
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Beide Achsen nach ihrem <i>Zahlenwert</i> geordnet: Text-Reihenfolge legte "1.2"
        /// vor "1.05" und "2" vor "12".
        /// </summary>
        protected override void OnParametersSet()
        {
            // Rebuilt from scratch on every parameter set, so rows dropped by the parent vanish
            // rather than lingering.
            _zellen = [];
            foreach (var z in Zeilen)
                if (z.Count >= 4) _zellen[(z[0], z[1])] = (z[2], z[3]);

            // Keys come only from stored cells, so a row or column key that appears in no valid
            // row never gets a row or column.
            _scharen = Geordnet(_zellen.Keys.Select(k => k.Item1));
            _abszissen = Geordnet(_zellen.Keys.Select(k => k.Item2));
        }

        /// <summary>
        /// Sorts by numeric value first and puts unparsable text last, using double.MaxValue, with
        /// ordinal order as tie-break. With a point as decimal separator, "12", "2", "1.05", "x"
        /// become 1.05, 2, 12, x, and "2" precedes "2.0" although both parse to 2.
        /// </summary>
        private static List<string> Geordnet(IEnumerable<string> werte)
            => werte.Distinct()
                    .OrderBy(w => double.TryParse(w,
                                System.Globalization.NumberStyles.Float,
                                System.Globalization.CultureInfo.CurrentCulture, out var z)
                                  ? z : double.MaxValue)
                    .ThenBy(w => w, StringComparer.Ordinal)
                    .ToList();
    }
}
