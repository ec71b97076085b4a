/*
 * Renders the re-import preview by hand into a Blazor render tree. It draws an info line, then a
 * card with a header band and either an empty-status line or a table comparing stored values
 * against file values. Below the card come the result line and, when entries would drop out, a
 * checkbox to remove them. Every render reads the table, the result and the flags from the mutable
 * GebaeudeWiederimportDaten parameter. Toggling the checkbox writes the new value back into that
 * same object and passes it to its optional EntfernenSetzen callback. Markentext and Standtext are
 * public static mappings from enum values to resource texts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using static WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Import
{
    /// <summary>
    /// Die Vorschau des Wiederimports: die Tabelle gespeichert gegen Datei mit
    /// Herkunftsmarke und Wirkung, darunter das Ergebnis und, wenn Einträge
    /// entfallen, der Schalter zum Entfernen, sonst ein Hinweis.
    /// </summary>
    public class WiederimportVorschau : ComponentBase
    {
        /// <summary>
        /// Read on every render and written by BeiEntfernen. The default new() keeps it non-null
        /// until the parent supplies one.
        /// </summary>
        [Parameter, EditorRequired] public GebaeudeWiederimportDaten Daten { get; set; } = new();
        /// <summary>
        /// Der Quellname im Kopfband der Karte.
        /// </summary>
        [Parameter] public string Datei { get; set; } = "";

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed per code position and keep increasing, because Blazor's
            // diff matches frames by them. The branches below therefore use separate number
            // ranges, and each loop body reuses the same numbers on every pass.
            builder.OpenElement(0, "section");
            builder.AddAttribute(1, "class", "epos-wiederimport");
            builder.AddAttribute(2, "aria-label", GEBWI_TITEL);

            builder.OpenElement(3, "p");
            builder.AddAttribute(4, "class", "epos-leisezeile epos-wiederimport-hinweis");
            // The "i" icon is static markup hidden from assistive technology, so screen readers
            // announce only the hint text.
            builder.AddMarkupContent(5, "<span class=\"epos-wiederimport-i\" aria-hidden=\"true\">i</span>");
            builder.OpenElement(6, "span");
            builder.AddContent(7, GEBWI_HINWEIS);
            builder.CloseElement();
            builder.CloseElement();

            // Fetched once per render so that the empty check and the table both work on the same
            // list.
            IReadOnlyList<WiederimportTabellenzeile> zeilen = Daten.Tabelle();

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "epos-wiederimport-karte");
            KopfbandZeichnen(builder);
            // With no rows, the whole table is left out, including its head, and only a status
            // line appears.
            if (zeilen.Count == 0)
            {
                builder.OpenElement(23, "p");
                builder.AddAttribute(24, "class", "epos-leisezeile epos-wiederimport-leer");
                builder.AddAttribute(25, "role", "status");
                builder.AddContent(26, GEBWI_LEER);
                builder.CloseElement();
            }
            else
            {
                TabelleZeichnen(builder, zeilen);
            }
            builder.CloseElement();

            // The result line is written whether or not the table is empty. Its role of status
            // makes screen readers announce changes to it.
            builder.OpenElement(78, "p");
            builder.AddAttribute(79, "class", "epos-wiederimport-ergebnis");
            builder.AddAttribute(80, "role", "status");
            builder.AddContent(81, Daten.Ergebnis());
            builder.CloseElement();

            if (Daten.MitEntfallenden)
            {
                builder.OpenElement(82, "label");
                builder.AddAttribute(83, "class", "epos-wiederimport-entfernen");
                builder.OpenElement(84, "input");
                builder.AddAttribute(85, "type", "checkbox");
                // The checked state follows Daten.Entfernen on each render, so the box shows the
                // stored choice rather than only what the browser holds.
                builder.AddAttribute(86, "checked", Daten.Entfernen);
                // An EventCallback created with this component as receiver makes it re-render
                // after BeiEntfernen runs, through ComponentBase's event handling.
                builder.AddAttribute(87, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, BeiEntfernen));
                builder.CloseElement();
                builder.AddContent(88, " ");
                builder.AddContent(89, GEBWI_ENTFERNEN);
                builder.CloseElement();

                builder.OpenElement(91, "p");
                builder.AddAttribute(92, "class", "epos-leisezeile");
                builder.AddContent(93, GEBWI_ENTFERNEN_HINWEIS);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(94, "p");
                builder.AddAttribute(95, "class", "epos-leisezeile epos-wiederimport-ohne");
                builder.AddContent(96, GEBWI_OHNE_ENTFALLENDE);
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Das Kopfband der Karte: der Titel, dahinter der Quellname und bei
        /// geänderter Fassung der Prüfsummenhinweis.
        /// </summary>
        private void KopfbandZeichnen(RenderTreeBuilder builder)
        {
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "epos-wiederimport-kopfband");
            builder.OpenElement(12, "h3");
            builder.AddAttribute(13, "class", "epos-wiederimport-titel");
            builder.AddContent(14, GEBWI_TITEL);
            builder.CloseElement();
            // The extra span appears when there is a file name, a changed version, or both. For
            // example, an empty Datei with a changed version gives a span holding only the
            // checksum note.
            if (Datei.Length > 0 || Daten.GeaenderteFassung)
            {
                builder.OpenElement(15, "span");
                builder.AddAttribute(16, "class", "epos-wiederimport-kopfzusatz");
                builder.AddContent(17, Datei);
                if (Daten.GeaenderteFassung)
                {
                    builder.OpenElement(18, "span");
                    builder.AddAttribute(19, "class", "epos-wiederimport-fassung");
                    builder.AddAttribute(20, "role", "status");
                    builder.AddAttribute(21, "title", GEBWI_FASSUNG);
                    // The separator goes in front only when a file name precedes it. This gives
                    // "haus.xml · " followed by the checksum text, or the checksum text alone.
                    string trenner = Datei.Length > 0 ? " · " : "";
                    builder.AddContent(22, trenner + GEBWI_PRUEFSUMME);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Writes a head row and one body row per entry. The stored-value cell also carries the
        /// origin badge when the entry has an origin.
        /// </summary>
        private void TabelleZeichnen(RenderTreeBuilder builder, IReadOnlyList<WiederimportTabellenzeile> zeilen)
        {
            builder.OpenElement(27, "table");
            builder.AddAttribute(28, "class", "epos-tabelle epos-wiederimport-tabelle");

            builder.OpenElement(29, "thead");
            builder.OpenElement(30, "tr");
            // Five headings in the same order as the five cells written per row below. Changing
            // one order without the other misaligns the columns.
            string[] koepfe = { GEBWI_SP_WO, GEBWI_SP_FELD, GEBWI_SP_GESPEICHERT, GEBWI_SP_DATEI, GEBWI_SP_WIRKUNG };
            foreach (string kopf in koepfe)
            {
                builder.OpenElement(31, "th");
                builder.AddAttribute(32, "scope", "col");
                builder.AddContent(33, kopf);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(51, "tbody");
            foreach (WiederimportTabellenzeile zeile in zeilen)
            {
                builder.OpenElement(52, "tr");
                builder.AddAttribute(53, "class", "epos-wiederimport-zeile");
                builder.AddAttribute(54, "data-wirkung", zeile.Art);

                builder.OpenElement(55, "td");
                builder.AddContent(56, zeile.Wo);
                builder.CloseElement();

                builder.OpenElement(58, "td");
                builder.AddContent(59, zeile.Feld);
                builder.CloseElement();

                builder.OpenElement(61, "td");
                builder.AddAttribute(62, "class", "epos-wiederimport-gespeichert");
                builder.OpenElement(63, "span");
                builder.AddAttribute(64, "class", "epos-wiederimport-wert");
                builder.AddContent(65, zeile.Gespeichert);
                builder.CloseElement();
                // The enum's zero value counts as no origin and gets no badge. Any other value
                // gets a badge whose data-herkunft is the lowercased member name, so Umgehaengt
                // becomes "umgehaengt".
                if (zeile.Herkunft != default(WiederimportHerkunft))
                {
                    builder.OpenElement(66, "span");
                    builder.AddAttribute(67, "class", "epos-wiederimport-marke");
                    builder.AddAttribute(68, "data-herkunft", zeile.Herkunft.ToString().ToLowerInvariant());
                    builder.AddContent(69, Markentext(zeile.Herkunft));
                    builder.CloseElement();
                }
                builder.CloseElement();

                builder.OpenElement(71, "td");
                builder.AddContent(72, zeile.Datei);
                builder.CloseElement();

                builder.OpenElement(74, "td");
                builder.AddAttribute(75, "class", "epos-wiederimport-wirkung");
                builder.AddContent(76, zeile.Wirkung);
                builder.CloseElement();

                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Handles the checkbox change. The choice is kept in Daten, not in a field of this
        /// component.
        /// </summary>
        private void BeiEntfernen(ChangeEventArgs e)
        {
            // A checkbox change normally delivers a bool. Any other value is turned into an
            // invariant-culture string and counts as true only if it reads "true" in any casing.
            // So "True" gives true, while "on" gives false, and so does null, which converts to an
            // empty string.
            Daten.Entfernen = e.Value is bool b
                ? b
                : string.Equals(Convert.ToString(e.Value, CultureInfo.InvariantCulture), "true", StringComparison.OrdinalIgnoreCase);
            // The value is stored before it is reported, so a callback that reads Daten already
            // sees it. Without a callback, only the stored value changes.
            Daten.EntfernenSetzen?.Invoke(Daten.Entfernen);
        }

        /// <summary>
        /// Die Herkunftsmarke hinter dem gespeicherten Wert; ohne Herkunft leer.
        /// </summary>
        public static string Markentext(WiederimportHerkunft h) =>
            h switch
            {
                WiederimportHerkunft.Datei => GEBWI_MARKE_DATEI,
                WiederimportHerkunft.Hand => GEBWI_MARKE_HAND,
                WiederimportHerkunft.Umgehaengt => GEBWI_MARKE_UMGEHAENGT,
                WiederimportHerkunft.Angelegt => GEBWI_MARKE_ANGELEGT,
                _ => "",
            };

        /// <summary>
        /// Der Stand in Worten: neu, geändert, unverändert, entfällt, sonst bleibt.
        /// </summary>
        public static string Standtext(Wiederimportstand s) =>
            s switch
            {
                Wiederimportstand.Neu => GEBWI_STAND_NEU,
                Wiederimportstand.Geaendert => GEBWI_STAND_GEAENDERT,
                Wiederimportstand.Unveraendert => GEBWI_STAND_UNVERAENDERT,
                Wiederimportstand.Entfaellt => GEBWI_STAND_ENTFAELLT,
                _ => GEBWI_STAND_BLEIBT,
            };
    }
}
