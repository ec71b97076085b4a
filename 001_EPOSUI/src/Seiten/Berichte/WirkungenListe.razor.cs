/*
 * Renders an editable table of ProjektWirkung rows with one select or text field per property, a
 * computed assessment and a delete button, followed by a button that appends a row. Every edit
 * writes straight into the row object, and adding or removing changes the Zeilen list passed in by
 * the parent, so the caller's own list is modified. After each change Geaendert is raised so the
 * parent can react. NurLesen disables the fields and buttons, and Hinzufuegen and Entfernen check
 * it again before touching the list. The category field maps between the category string stored on
 * a row and its position in NichtMonetaereWirkungen.KATEGORIEN through KategorieIndex and
 * KategorieSetzen.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Seiten.Berichte
{
    public class WirkungenListe : ComponentBase
    {
        /// <summary>
        /// Expected to be non-null: rendering reads Count and indexes into it, and rows are added
        /// or removed in place.
        /// </summary>
        [Parameter]
        [EditorRequired]
        public List<ProjektWirkung> Zeilen { get; set; } = new();

        [Parameter]
        public bool NurLesen { get; set; }

        /// <summary>
        /// Passed unchanged to the description field of every row.
        /// </summary>
        [Parameter]
        public string Platzhalter { get; set; } = "";

        /// <summary>
        /// Raised after every edit, addition and removal, including a category pick that was
        /// ignored as out of range.
        /// </summary>
        [Parameter]
        public EventCallback Geaendert { get; set; }

        /// <summary>
        /// Placeholder for the duration field and the three effect fields, which can be cleared to
        /// null; the category field gets no placeholder.
        /// </summary>
        private static string Leerwahl => "—";

        /// <summary>
        /// Expression-bodied, so each access rebuilds a fresh list of (key, text) pairs from
        /// Kategorien(); the same holds for DAUERWAHL and WIRKUNGSWAHL below.
        /// </summary>
        private static IReadOnlyList<(int, string)> KATEGORIEWAHL
            => NichtMonetaereWirkungen.Kategorien()
                .Select(k => (k.Key, k.Value))
                .ToList();

        private static IReadOnlyList<(int, string)> DAUERWAHL
            => NichtMonetaereWirkungen.Dauerstufen()
                .Select(k => (k.Key, k.Value))
                .ToList();

        private static IReadOnlyList<(int, string)> WIRKUNGSWAHL
            => NichtMonetaereWirkungen.Wirkungsgrade()
                .Select(k => (k.Key, k.Value))
                .ToList();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-wirt-wirkungen");

            // With no rows only the empty-state text appears instead of the table; the add button
            // after it is still rendered.
            if (Zeilen.Count == 0)
            {
                builder.OpenElement(2, "p");
                builder.AddAttribute(3, "class", "epos-herleitung epos-wirt-wirkungen-leer");
                builder.AddContent(4, WindowsFormsApplication1.MyResource.Resource.WIRT_NM_LEER);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(5, "div");
                builder.AddAttribute(6, "class", "epos-raster-huelle");
                builder.OpenElement(7, "table");
                builder.AddAttribute(8, "class", "epos-raster epos-wirt-wirkungen-tabelle");

                builder.OpenElement(9, "thead");
                builder.OpenElement(10, "tr");
                // Each Kopfzelle call uses two sequence numbers, so header cells step by three
                // with the whitespace markup in between. Example: the first cell uses 11 and 12,
                // the markup uses 13, and the next cell starts at 14.
                Kopfzelle(builder, 11, WindowsFormsApplication1.MyResource.Resource.WIRT_NM_SP_KATEGORIE);
                builder.AddMarkupContent(13, "\r\n                        ");
                Kopfzelle(builder, 14, WindowsFormsApplication1.MyResource.Resource.WIRT_NM_SP_BESCHREIBUNG);
                builder.AddMarkupContent(16, "\r\n                        ");
                Kopfzelle(builder, 17, WindowsFormsApplication1.MyResource.Resource.WIRT_NM_SP_DAUER);
                builder.AddMarkupContent(19, "\r\n                        ");
                Kopfzelle(builder, 20, WindowsFormsApplication1.MyResource.Resource.WIRT_NM_SP_ORGANISATION);
                builder.AddMarkupContent(22, "\r\n                        ");
                Kopfzelle(builder, 23, WindowsFormsApplication1.MyResource.Resource.WIRT_NM_SP_MITARBEITER);
                builder.AddMarkupContent(25, "\r\n                        ");
                Kopfzelle(builder, 26, WindowsFormsApplication1.MyResource.Resource.WIRT_NM_SP_UMWELT);
                builder.AddMarkupContent(28, "\r\n                        ");
                Kopfzelle(builder, 29, WindowsFormsApplication1.MyResource.Resource.WIRT_NM_SP_BEURTEILUNG);
                builder.AddMarkupContent(31, "\r\n                        ");
                Kopfzelle(builder, 32, WindowsFormsApplication1.MyResource.Resource.WIRT_NM_SP_ENTFERNEN);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(34, "\r\n                ");

                builder.OpenElement(35, "tbody");
                for (int i = 0; i < Zeilen.Count; i++)
                {
                    // One-based row number used in each field label, so the row at index 0 is
                    // labelled with 1.
                    int nr = i + 1;
                    ProjektWirkung z = Zeilen[i];

                    builder.OpenElement(36, "tr");
                    // Keys each row by its ProjektWirkung object, so after a removal or insertion
                    // Blazor pairs existing rows with their cells by object rather than by
                    // position. If the same object appeared twice in Zeilen, Blazor would reject
                    // the duplicate key.
                    builder.SetKey(z);

                    builder.OpenElement(37, "td");
                    builder.OpenComponent<Auswahlfeld>(38);
                    builder.AddComponentParameter(39, "Kurzname", Name(WindowsFormsApplication1.MyResource.Resource.WIRT_NM_SP_KATEGORIE, nr));
                    builder.AddComponentParameter(40, "Aktiv", !NurLesen);
                    builder.AddComponentParameter(41, "Eintraege", KATEGORIEWAHL);
                    // The selection is the row's position in KATEGORIEN, not a category string; a
                    // category not found there yields null and nothing is selected.
                    builder.AddComponentParameter(42, "Auswahl", KategorieIndex(z));
                    builder.AddComponentParameter(43, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, v => KategorieSetzen(z, v)));
                    builder.CloseComponent();
                    builder.CloseElement();
                    builder.AddMarkupContent(44, "\r\n                            ");

                    builder.OpenElement(45, "td");
                    builder.OpenComponent<Textfeld>(46);
                    builder.AddComponentParameter(47, "Titel", Name(WindowsFormsApplication1.MyResource.Resource.WIRT_NM_SP_BESCHREIBUNG, nr));
                    builder.AddComponentParameter(48, "NurLesen", NurLesen);
                    builder.AddComponentParameter(49, "Platzhalter", Platzhalter);
                    builder.AddComponentParameter(50, "Wert", z.Beschreibung);
                    // A null from the text field is stored as an empty string, so Beschreibung is
                    // not set to null here.
                    builder.AddComponentParameter(51, "WertChanged", EventCallback.Factory.Create<string>(this, v => Setzen(() => z.Beschreibung = v ?? string.Empty)));
                    builder.CloseComponent();
                    builder.CloseElement();
                    builder.AddMarkupContent(52, "\r\n                            ");

                    builder.OpenElement(53, "td");
                    builder.OpenComponent<Auswahlfeld>(54);
                    builder.AddComponentParameter(55, "Kurzname", Name(WindowsFormsApplication1.MyResource.Resource.WIRT_NM_SP_DAUER, nr));
                    builder.AddComponentParameter(56, "Aktiv", !NurLesen);
                    builder.AddComponentParameter(57, "Platzhalter", Leerwahl);
                    builder.AddComponentParameter(58, "Eintraege", DAUERWAHL);
                    builder.AddComponentParameter(59, "Auswahl", z.Dauer);
                    // Null clears the duration, as the placeholder allows; the value is stored as
                    // given, with no range check.
                    builder.AddComponentParameter(60, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, v => Setzen(() => z.Dauer = v)));
                    builder.CloseComponent();
                    builder.CloseElement();
                    builder.AddMarkupContent(61, "\r\n                            ");

                    builder.OpenElement(62, "td");
                    builder.OpenComponent<Auswahlfeld>(63);
                    builder.AddComponentParameter(64, "Kurzname", Name(WindowsFormsApplication1.MyResource.Resource.WIRT_NM_SP_ORGANISATION, nr));
                    builder.AddComponentParameter(65, "Aktiv", !NurLesen);
                    builder.AddComponentParameter(66, "Platzhalter", Leerwahl);
                    builder.AddComponentParameter(67, "Eintraege", WIRKUNGSWAHL);
                    builder.AddComponentParameter(68, "Auswahl", z.WirkungOrganisation);
                    builder.AddComponentParameter(69, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, v => Setzen(() => z.WirkungOrganisation = v)));
                    builder.CloseComponent();
                    builder.CloseElement();
                    builder.AddMarkupContent(70, "\r\n                            ");

                    builder.OpenElement(71, "td");
                    builder.OpenComponent<Auswahlfeld>(72);
                    builder.AddComponentParameter(73, "Kurzname", Name(WindowsFormsApplication1.MyResource.Resource.WIRT_NM_SP_MITARBEITER, nr));
                    builder.AddComponentParameter(74, "Aktiv", !NurLesen);
                    builder.AddComponentParameter(75, "Platzhalter", Leerwahl);
                    builder.AddComponentParameter(76, "Eintraege", WIRKUNGSWAHL);
                    builder.AddComponentParameter(77, "Auswahl", z.WirkungMitarbeiter);
                    builder.AddComponentParameter(78, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, v => Setzen(() => z.WirkungMitarbeiter = v)));
                    builder.CloseComponent();
                    builder.CloseElement();
                    builder.AddMarkupContent(79, "\r\n                            ");

                    builder.OpenElement(80, "td");
                    builder.OpenComponent<Auswahlfeld>(81);
                    builder.AddComponentParameter(82, "Kurzname", Name(WindowsFormsApplication1.MyResource.Resource.WIRT_NM_SP_UMWELT, nr));
                    builder.AddComponentParameter(83, "Aktiv", !NurLesen);
                    builder.AddComponentParameter(84, "Platzhalter", Leerwahl);
                    builder.AddComponentParameter(85, "Eintraege", WIRKUNGSWAHL);
                    builder.AddComponentParameter(86, "Auswahl", z.WirkungUmwelt);
                    builder.AddComponentParameter(87, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, v => Setzen(() => z.WirkungUmwelt = v)));
                    builder.CloseComponent();
                    builder.CloseElement();
                    builder.AddMarkupContent(88, "\r\n                            ");

                    builder.OpenElement(89, "td");
                    builder.AddAttribute(90, "class", "epos-wirt-wirkungen-beurteilung");
                    // This read-only cell is recomputed on every render. Because the edit
                    // callbacks use this component as receiver, the component re-renders after
                    // each edit and this text follows the new values.
                    builder.AddContent(91, NichtMonetaereWirkungen.BeurteilungText(z, null));
                    builder.CloseElement();
                    builder.AddMarkupContent(92, "\r\n                            ");

                    string loeschen = Name(WindowsFormsApplication1.MyResource.Resource.WIRT_NM_ZEILE_LOESCHEN, nr);
                    builder.OpenElement(93, "td");
                    builder.OpenElement(94, "button");
                    builder.AddAttribute(95, "type", "button");
                    builder.AddAttribute(96, "class", "epos-knopf epos-wirt-wirkungen-loeschen");
                    // A false value makes Blazor omit the disabled attribute, so the button is
                    // disabled only in read-only mode.
                    builder.AddAttribute(97, "disabled", NurLesen);
                    builder.AddAttribute(98, "title", loeschen);
                    builder.AddAttribute(99, "aria-label", loeschen);
                    builder.AddAttribute(100, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Entfernen(z)));
                    builder.AddMarkupContent(101, "✕");
                    builder.CloseElement();
                    builder.CloseElement();

                    builder.CloseElement();
                }
                builder.CloseElement();

                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(102, "button");
            builder.AddAttribute(103, "type", "button");
            builder.AddAttribute(104, "class", "epos-knopf epos-wirt-wirkungen-neu");
            builder.AddAttribute(105, "disabled", NurLesen);
            builder.AddAttribute(106, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Hinzufuegen));
            builder.AddContent(107, WindowsFormsApplication1.MyResource.Resource.WIRT_NM_ZEILE_NEU);
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Writes a header cell using the sequence number and the one after it, and callers must
        /// leave both free.
        /// </summary>
        private static void Kopfzelle(RenderTreeBuilder builder, int sequenz, string text)
        {
            builder.OpenElement(sequenz, "th");
            builder.AddContent(sequenz + 1, text);
            builder.CloseElement();
        }

        /// <summary>
        /// Fills the WIRT_NM_FELD format with the column caption and the row number under the
        /// current culture, giving each field its label and accessible name.
        /// </summary>
        private static string Name(string spalte, int nr)
        {
            return string.Format(CultureInfo.CurrentCulture,
                WindowsFormsApplication1.MyResource.Resource.WIRT_NM_FELD, spalte, nr);
        }

        /// <summary>
        /// Index einer Wirkungskategorie im Verzeichnis; null, wenn die
        /// Kategorie dort nicht vorkommt.
        /// </summary>
        internal static int? KategorieIndex(ProjektWirkung z)
        {
            // Uses ordinal comparison, so a category that differs only in case or in
            // culture-specific form is not found.
            for (int i = 0; i < NichtMonetaereWirkungen.KATEGORIEN.Count; i++)
            {
                if (string.Equals(NichtMonetaereWirkungen.KATEGORIEN[i], z.Kategorie, System.StringComparison.Ordinal))
                {
                    return i;
                }
            }
            return null;
        }

        /// <summary>
        /// Reverses KategorieIndex: an index within KATEGORIEN sets the row's category string to
        /// that entry, so 2 stores KATEGORIEN[2]. A null, negative or too large value leaves the
        /// category unchanged, yet Geaendert is still raised.
        /// </summary>
        private Task KategorieSetzen(ProjektWirkung z, int? index)
        {
            if (index is int i && i >= 0 && i < NichtMonetaereWirkungen.KATEGORIEN.Count)
            {
                z.Kategorie = NichtMonetaereWirkungen.KATEGORIEN[i];
            }
            return Geaendert.InvokeAsync();
        }

        /// <summary>
        /// Runs the given assignment on the row first and only then notifies the parent, so the
        /// parent already sees the new value.
        /// </summary>
        private Task Setzen(Action setzer)
        {
            setzer();
            return Geaendert.InvokeAsync();
        }

        private Task Hinzufuegen()
        {
            // Checked again here because the disabled attribute only governs the rendered button.
            if (NurLesen)
            {
                return Task.CompletedTask;
            }
            // The new row starts with the category string "SONSTIG"; it shows as selected only if
            // that string appears in KATEGORIEN.
            Zeilen.Add(new ProjektWirkung { Kategorie = "SONSTIG" });
            return Geaendert.InvokeAsync();
        }

        private Task Entfernen(ProjektWirkung z)
        {
            if (NurLesen)
            {
                return Task.CompletedTask;
            }
            // List.Remove takes out the first element equal to z, and the keyed rows let Blazor
            // drop the matching table row.
            Zeilen.Remove(z);
            return Geaendert.InvokeAsync();
        }
    }
}
