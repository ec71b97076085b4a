using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Dialoge.Bedarf;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Die Leistungsgrenze der Woche: die sieben Tage einer Woche mit ihren
    /// Grenzfenstern im Stundenraster. Oben steht die Stundenskala in
    /// Schritten von drei Stunden, darunter je Tag eine Bahn mit den Balken
    /// der Fenster und am Ende die Legende (Grenze, Sperre).
    /// </summary>
    public class Grenzwoche : ComponentBase
    {
        /// <summary>
        /// Every position and width is a share of this day length, so 24 maps to 100%.
        /// </summary>
        private const int STUNDEN_JE_TAG = 24;

        [Parameter]
        public IReadOnlyList<GrenzfensterZeile> Fenster { get; set; } = Array.Empty<GrenzfensterZeile>();

        [Parameter]
        public IReadOnlyList<string> Tage { get; set; } = new[] { "Mo", "Di", "Mi", "Do", "Fr", "Sa", "So" };

        [Parameter]
        public string Bezeichnung { get; set; } = "Fenster der Leistungsgrenze der Woche im Stundenraster";

        [Parameter]
        public string LegendeGrenze { get; set; } = "Fenster mit Grenze in kW";

        [Parameter]
        public string LegendeSperre { get; set; } = "Sperre (0 kW)";

        /// <summary>Befunde je Zeile: <c>true</c> unzulässig, <c>false</c> Hinweis.</summary>
        [Parameter]
        public IReadOnlyDictionary<int, bool> Befunde { get; set; }

        /// <summary>Die gewählte Zeile (1..n), sonst leer.</summary>
        [Parameter]
        public int? Gewaehlt { get; set; }

        /// <summary>Ein Balken wurde angeklickt; gemeldet wird seine Zeile.</summary>
        [Parameter]
        public EventCallback<int> ZeileGewaehlt { get; set; }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "pellabex-grenzwoche");
            __builder.AddAttribute(2, "role", "group");
            __builder.AddAttribute(3, "aria-label", Bezeichnung);

            // Stundenskala
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "pellabex-ladewoche-spur pellabex-ladewoche-skala");
            __builder.AddAttribute(6, "aria-hidden", "true");
            __builder.AddMarkupContent(7, "<span class=\"pellabex-ladewoche-tag\"></span>\r\n        ");
            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", "pellabex-ladewoche-bahn pellabex-ladewoche-bahn--skala");
            // Steps of three hours with <= include the end mark, giving nine labels 0, 3, ..., 24;
            // 24 sits at left:100%.
            for (int stunde = 0; stunde <= STUNDEN_JE_TAG; stunde += 3)
            {
                __builder.OpenElement(10, "span");
                __builder.AddAttribute(11, "class", "pellabex-ladewoche-stunde");
                __builder.AddAttribute(12, "style", "left:" + Prozent(stunde));
                __builder.AddContent(13, stunde);
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.CloseElement();

            // eine Bahn je Tag
            for (int t = 0; t < 7; t++)
            {
                // Copy of the loop counter for use in the Where lambda of this iteration.
                int tag = t;
                __builder.OpenElement(14, "div");
                __builder.AddAttribute(15, "class", "pellabex-ladewoche-spur");
                // data-tag is one-based (1..7) while tag indexes Tage zero-based.
                __builder.AddAttribute(16, "data-tag", tag + 1);
                __builder.OpenElement(17, "span");
                __builder.AddAttribute(18, "class", "pellabex-ladewoche-tag");
                __builder.AddContent(19, Tagname(tag));
                __builder.CloseElement();
                __builder.AddMarkupContent(20, "\r\n            ");
                __builder.OpenElement(21, "div");
                __builder.AddAttribute(22, "class", "pellabex-ladewoche-bahn");
                // Abschnitte() is rebuilt for every day, so the window list is walked seven times
                // per render.
                foreach (Abschnitt ab in Abschnitte().Where(x => x.Tag == tag))
                {
                    __builder.OpenElement(23, "span");
                    __builder.AddAttribute(24, "class", Balkenklasse(ab));
                    // Example: StundeVon 6, StundeBis 18 gives left:25% and width:50%.
                    __builder.AddAttribute(25, "style", "left:" + Prozent(ab.Beginn) + ";width:" + Prozent(ab.Laenge));
                    __builder.AddAttribute(26, "data-zeile", ab.Zeile);
                    __builder.AddAttribute(27, "title", Titel(ab));
                    // The callback reports the one-based window row, not the day, so all day
                    // segments of one window select the same row.
                    __builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ZeileGewaehlt.InvokeAsync(ab.Zeile)));
                    __builder.OpenElement(29, "span");
                    __builder.AddAttribute(30, "class", "pellabex-grenzwoche-wert");
                    __builder.AddContent(31, Kw(ab.GrenzeKw));
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                __builder.CloseElement();
                __builder.CloseElement();
            }

            // Legende
            __builder.OpenElement(32, "div");
            __builder.AddAttribute(33, "class", "pellabex-ladewoche-legende");
            __builder.OpenElement(34, "span");
            __builder.AddAttribute(35, "class", "pellabex-ladewoche-legende-eintrag");
            __builder.AddMarkupContent(36, "<span class=\"pellabex-ladewoche-muster pellabex-ladewoche-muster--grenze\" aria-hidden=\"true\"></span>");
            __builder.AddContent(37, LegendeGrenze);
            __builder.CloseElement();
            __builder.AddMarkupContent(38, "\r\n        ");
            __builder.OpenElement(39, "span");
            __builder.AddAttribute(40, "class", "pellabex-ladewoche-legende-eintrag");
            __builder.AddMarkupContent(41, "<span class=\"pellabex-ladewoche-muster pellabex-ladewoche-muster--sperre\" aria-hidden=\"true\"></span>");
            __builder.AddContent(42, LegendeSperre);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }

        // ------------------------------------------------------------
        // Welche Tagzeilen in welcher Stunde liegen
        // ------------------------------------------------------------

        /// <summary>
        /// Die Abschnitte, die die Fenster im Raster belegen: je Fenster im
        /// Raster ein Abschnitt für jeden Tag von <c>TagVon</c> bis
        /// <c>TagBis</c>, mit dem Zeitraum der Stunden und der Grenze.
        /// </summary>
        public IReadOnlyList<Abschnitt> Abschnitte()
        {
            var sichtbar = new List<Abschnitt>();
            // Row numbers are the list index plus one and stay tied to positions in Fenster,
            // skipped entries included; Titel relies on this to find the window again.
            for (int i = 0; i < Fenster.Count; i++)
            {
                GrenzfensterZeile zeile = Fenster[i];
                // Null entries and windows outside the grid produce no segment but still use up
                // their row number.
                if (zeile == null || !zeile.ImRaster)
                {
                    continue;
                }
                // TagVon and TagBis are one-based and inclusive; a window from 1 to 3 yields three
                // segments on days 0, 1 and 2. If TagVon > TagBis, no segment.
                for (int tag = zeile.TagVon; tag <= zeile.TagBis; tag++)
                {
                    sichtbar.Add(new Abschnitt(
                        i + 1,
                        tag - 1,
                        zeile.StundeVon,
                        zeile.StundeBis - zeile.StundeVon,
                        zeile.GrenzeKw));
                }
            }
            return sichtbar;
        }

        // ------------------------------------------------------------
        // Der Balken als Klasse, Inschrift, Titel
        // ------------------------------------------------------------

        /// <summary>
        /// Die Balkenklasse des Tages: die Grenz-Fläche, die Sperre ohne
        /// positive Grenze, der Ton zum Befund und die gewählte Zeile.
        /// </summary>
        private string Balkenklasse(Abschnitt a)
        {
            string klasse = "pellabex-ladewoche-balken pellabex-grenzwoche-balken";
            // Written as !(x > 0) so zero, negative values and NaN all count as a block.
            if (!(a.GrenzeKw > 0.0))
            {
                klasse = klasse + " pellabex-grenzwoche-balken--sperre";
            }
            // Without an entry for the row, the bar gets no finding tone; true marks it
            // inadmissible, false a note.
            if (Befunde != null && Befunde.TryGetValue(a.Zeile, out bool unzulaessig))
            {
                klasse = klasse + (unzulaessig
                    ? " pellabex-ladewoche-balken--fehler"
                    : " pellabex-ladewoche-balken--hinweis");
            }
            if (Gewaehlt == a.Zeile)
            {
                klasse = klasse + " pellabex-ladewoche-balken--gewaehlt";
            }
            return klasse;
        }

        /// <summary>
        /// Der Titel eines Balkens: die Zeilennummer, der Zeitraum in
        /// Wochentagen und Uhrzeiten, die Grenze in Kilowatt. Die Uhrzeiten
        /// sind zweistellig, also <c>00:00</c> bis <c>24:00</c>.
        /// </summary>
        private string Titel(Abschnitt a)
        {
            // Zeile is one-based, so the window is found again at index Zeile - 1.
            GrenzfensterZeile zeile = Fenster[a.Zeile - 1];
            return a.Zeile.ToString(System.Globalization.CultureInfo.CurrentCulture) + ": " +
                Tagname(zeile.TagVon - 1) + "–" + Tagname(zeile.TagBis - 1) + " " +
                Uhr(zeile.StundeVon) + "–" + Uhr(zeile.StundeBis) + ", " +
                Kw(zeile.GrenzeKw);
        }

        // ------------------------------------------------------------
        // Mathematik und Schrift
        // ------------------------------------------------------------

        /// <summary>Der Tagname aus der Liste, leer außerhalb der Woche.</summary>
        private string Tagname(int tag)
        {
            // Out-of-range days give an empty name, so Titel still works with a shorter Tage list.
            if (tag < 0 || tag >= Tage.Count)
            {
                return "";
            }
            return Tage[tag];
        }

        /// <summary>Die Uhrzeit des Fensters als <c>HH:00</c> (zweistellig).</summary>
        private static string Uhr(int stunde)
        {
            return stunde.ToString("00", System.Globalization.CultureInfo.InvariantCulture) + ":00";
        }

        /// <summary>Die Grenze in Kilowatt, mit höchstens einer Nachkommastelle.</summary>
        private static string Kw(double kw)
        {
            // Format 0.# in the current culture: 11.0 shows as "11 kW", 7.25 as "7.3 kW" with a
            // culture decimal separator.
            return kw.ToString("0.#", System.Globalization.CultureInfo.CurrentCulture) + " kW";
        }

        /// <summary>Ein Maß als Prozent der 24 Tagesstunden.</summary>
        private static string Prozent(int stunden)
        {
            // Invariant culture keeps a point as separator inside the CSS; 1 hour gives 4.1667%.
            return (stunden * 100.0 / STUNDEN_JE_TAG)
                .ToString("0.####", System.Globalization.CultureInfo.InvariantCulture) + "%";
        }

        /// <summary>
        /// Ein Stundenabschnitt des Wochenrasters: die Zeile des Fensters, der
        /// Tag, Beginn und Länge in Stunden und die Grenze.
        /// </summary>
        public readonly record struct Abschnitt(
            int Zeile,
            int Tag,
            int Beginn,
            int Laenge,
            double GrenzeKw);
    }
}
