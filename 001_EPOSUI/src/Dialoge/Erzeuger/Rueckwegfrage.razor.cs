/*
 * Renders a dialog with one table row per proposed copy, where the user picks either "create new
 * under its own name" or "overwrite the original", and types a name for each new copy. When there
 * is more than one row, a group at the top can set that choice for all rows at once. The per-row
 * choices and names live in two arrays that run parallel to Zeilen; they are rebuilt only when a
 * different list instance arrives. Each render re-checks the names through
 * Rueckwegregel.Namenshinweis and Wege.NameBelegt, and "Übernehmen" stays disabled while any row
 * has a hint. On accept, the choices go to Wege.Uebernehmen; the dialog then closes through
 * Geschlossen on success, or shows the returned message on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger
{
    /// <summary>
    /// Die Rückweg-Nachfrage: eine Zeile je angefragter Kopie – neu anlegen unter eigenem Namen
    /// oder das Original überschreiben, einzeln oder mit einem Schritt alle.
    /// </summary>
    public class Rueckwegfrage : ComponentBase
    {
        #region Parameter

        /// <summary>Die zu prüfenden Kopien – eine Nachfragezeile je Eintrag.</summary>
        [Parameter, EditorRequired]
        public IReadOnlyList<Rueckwegvorschlag> Zeilen { get; set; } = Array.Empty<Rueckwegvorschlag>();

        /// <summary>Die Namensprüfung und der Speicherweg für die getroffenen Wahlen.</summary>
        [Parameter, EditorRequired]
        public Rueckwegwege Wege { get; set; } = null!;

        /// <summary>Zusätzlicher Inhalt unter der Tabelle.</summary>
        [Parameter]
        public RenderFragment? Zusatz { get; set; }

        /// <summary>Bleibt-Zeile – leer ist die Zeile weg.</summary>
        [Parameter]
        public string BleibtText { get; set; } = "";

        /// <summary>Zeigt die Kosten-Zeile.</summary>
        [Parameter]
        public bool KostenHinweis { get; set; } = true;

        /// <summary>
        /// Wird mit der Meldung gerufen, sobald „Übernehmen“ die Wahlen gespeichert hat,
        /// bei „Abbrechen“ mit <c>null</c>.
        /// </summary>
        [Parameter]
        public EventCallback<string> Geschlossen { get; set; }

        #endregion

        /// <summary>Die Überschreiben-Wahl je Kopie.</summary>
        public IReadOnlyList<bool> Ueberschreiben { get => _ueberschreiben; }
        /// <summary>Die eingegebenen Namen je Kopie.</summary>
        public IReadOnlyList<string> Namen { get => _namen; }

        /// <summary>Die Überschreiben-Wahl je Kopie.</summary>
        private bool[] _ueberschreiben = Array.Empty<bool>();
        /// <summary>Die eingegebenen Namen je Kopie.</summary>
        private string[] _namen = Array.Empty<string>();
        /// <summary>
        /// State of the "all" radio group; it drives Rueckfall and is reset to false whenever a new
        /// row list is loaded, but single-row changes never update it.
        /// </summary>
        private bool _alleUeberschreiben;
        /// <summary>
        /// The list instance whose state is currently held in the arrays; it is compared by
        /// reference in OnParametersSet.
        /// </summary>
        private IReadOnlyList<Rueckwegvorschlag>? _geladen;
        /// <summary>
        /// Message from the last failed Uebernehmen, shown as an alert; only loading a new row list
        /// clears it.
        /// </summary>
        private string _meldung = "";

        /// <summary>
        /// Sequence numbers are fixed per source position; inside the row loop every row reuses the
        /// same numbers 51–98, so Blazor diffs rows by their position.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-rueckweg");

            // With a single row the row's own radios already cover the choice, so the group
            // appears only from two rows up.
            if (Zeilen.Count > 1)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "epos-rueckweg-alle");
                builder.AddAttribute(4, "role", "radiogroup");
                builder.AddAttribute(5, "aria-label", Resource.KATRUECK_WAHL_ALLE);

                builder.OpenElement(6, "span");
                builder.AddAttribute(7, "class", "epos-rueckweg-alle-text");
                builder.AddContent(8, Resource.KATRUECK_WAHL_ALLE);
                builder.CloseElement();
                builder.AddMarkupContent(9, " ");

                builder.OpenElement(10, "label");
                builder.OpenElement(11, "input");
                builder.AddAttribute(12, "type", "radio");
                builder.AddAttribute(13, "name", "rueckweg-alle");
                builder.AddAttribute(14, "class", "epos-rueckweg-alle-neu");
                // Reflects the last group choice, not the actual row states: after a single row is
                // changed via Setzen the group may no longer match the rows.
                builder.AddAttribute(15, "checked", !_alleUeberschreiben);
                builder.AddAttribute(16, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => AlleSetzen(false)));
                builder.CloseElement();
                builder.AddContent(17, " ");
                builder.AddContent(18, Resource.KATRUECK_WAHL_NEU);
                builder.CloseElement();
                builder.AddMarkupContent(19, " ");

                builder.OpenElement(20, "label");
                builder.OpenElement(21, "input");
                builder.AddAttribute(22, "type", "radio");
                builder.AddAttribute(23, "name", "rueckweg-alle");
                builder.AddAttribute(24, "class", "epos-rueckweg-alle-ueber");
                builder.AddAttribute(25, "checked", _alleUeberschreiben);
                // Disabled only when every row is locked. Example: three rows with one locked
                // keeps it enabled; choosing it sets the two free rows to overwrite and leaves the
                // locked one on "new", which the fallback note then lists.
                builder.AddAttribute(26, "disabled", Zeilen.All(z => z.Sperre != Rueckwegsperre.Keine));
                builder.AddAttribute(27, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => AlleSetzen(true)));
                builder.CloseElement();
                builder.AddContent(28, " ");
                builder.AddContent(29, Resource.KATRUECK_WAHL_UEBERSCHREIBEN);
                builder.CloseElement();

                builder.CloseElement();
            }

            // The note appears only after "overwrite all" was chosen and at least one row is
            // locked; the list reads like „A“ (reason), „B“ (reason).
            if (Rueckfall().Count > 0)
            {
                var liste = string.Join(", ", Rueckfall()
                    .Select(z => "„" + z.NameKopie + "“ (" + Rueckwegregel.Grund(z.Sperre) + ")"));
                builder.OpenElement(30, "p");
                builder.AddAttribute(31, "class", "epos-rueckweg-hinweis epos-rueckweg-rueckfall");
                builder.AddAttribute(32, "role", "note");
                builder.AddContent(33, string.Format(Resource.Culture, Resource.KATRUECK_HINWEIS_RUECKFALL, liste));
                builder.CloseElement();
            }

            builder.OpenElement(34, "table");
            builder.AddAttribute(35, "class", "epos-rueckweg-tabelle");

            builder.OpenElement(36, "thead");
            builder.OpenElement(37, "tr");
            builder.OpenElement(38, "th");
            builder.AddAttribute(39, "scope", "col");
            builder.AddContent(40, Resource.KATRUECK_SPALTE_PROJEKTSATZ);
            builder.CloseElement();
            builder.OpenElement(42, "th");
            builder.AddAttribute(43, "scope", "col");
            builder.AddContent(44, Resource.KATRUECK_SPALTE_WAHL);
            builder.CloseElement();
            builder.OpenElement(46, "th");
            builder.AddAttribute(47, "scope", "col");
            builder.AddContent(48, Resource.KATRUECK_SPALTE_NAME);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(50, "tbody");
            // The loop counter is copied into index so each row's handlers capture their own row;
            // capturing i would leave every handler seeing Zeilen.Count once the loop ends.
            for (int i = 0; i < Zeilen.Count; i++)
            {
                int index = i;
                var zeile = Zeilen[index];
                // Relies on _ueberschreiben and _namen having Zeilen.Count entries, which
                // OnParametersSet guarantees for the loaded list.
                bool ueber = _ueberschreiben[index];
                // Computed once per row per render; an empty string means the row's name is
                // acceptable.
                string hinweis = Hinweis(index);

                builder.OpenElement(51, "tr");
                builder.AddAttribute(52, "class", "epos-rueckweg-zeile");
                builder.AddAttribute(53, "data-id", zeile.Id);

                builder.OpenElement(54, "td");
                builder.AddAttribute(55, "class", "epos-rueckweg-kopie");
                builder.AddContent(56, zeile.NameKopie);
                builder.CloseElement();

                builder.OpenElement(58, "td");
                builder.AddAttribute(59, "class", "epos-rueckweg-wahl");

                builder.OpenElement(60, "label");
                builder.OpenElement(61, "input");
                builder.AddAttribute(62, "type", "radio");
                // The per-index name keeps each row's two radios in their own group, separate from
                // other rows and from "rueckweg-alle".
                builder.AddAttribute(63, "name", "rueckweg-" + index.ToString());
                builder.AddAttribute(64, "class", "epos-rueckweg-neu");
                builder.AddAttribute(65, "checked", !ueber);
                builder.AddAttribute(66, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => Setzen(index, false)));
                builder.CloseElement();
                builder.AddContent(67, " ");
                builder.AddContent(68, Resource.KATRUECK_WAHL_NEU);
                builder.CloseElement();
                builder.AddMarkupContent(69, " ");

                builder.OpenElement(70, "label");
                // The lock reason from Rueckwegregel.Grund is shown as a tooltip on the overwrite
                // label.
                builder.AddAttribute(71, "title", Rueckwegregel.Grund(zeile.Sperre));
                builder.OpenElement(72, "input");
                builder.AddAttribute(73, "type", "radio");
                builder.AddAttribute(74, "name", "rueckweg-" + index.ToString());
                builder.AddAttribute(75, "class", "epos-rueckweg-ueber");
                builder.AddAttribute(76, "checked", ueber);
                // Disabling only guards the UI; Setzen and AlleSetzen also check the lock, so
                // overwrite is never stored for a locked row.
                builder.AddAttribute(77, "disabled", zeile.Sperre != Rueckwegsperre.Keine);
                builder.AddAttribute(78, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => Setzen(index, true)));
                builder.CloseElement();
                builder.AddMarkupContent(79, " ");
                builder.AddContent(80, Resource.KATRUECK_WAHL_UEBERSCHREIBEN);
                if (zeile.Sperre != Rueckwegsperre.Keine)
                {
                    builder.OpenElement(81, "span");
                    builder.AddAttribute(82, "class", "epos-rueckweg-grund");
                    builder.AddMarkupContent(83, " — ");
                    builder.AddContent(84, Rueckwegregel.Grund(zeile.Sperre));
                    builder.CloseElement();
                }
                builder.CloseElement();

                builder.CloseElement();

                builder.OpenElement(86, "td");
                builder.AddAttribute(87, "class", "epos-rueckweg-name");
                builder.OpenElement(88, "input");
                builder.AddAttribute(89, "type", "text");
                builder.AddAttribute(90, "class", "epos-rueckweg-namensfeld");
                // While overwriting, the field shows the original name read-only, and the typed
                // name stays in _namen, so switching back to "new" restores it.
                builder.AddAttribute(91, "value", ueber ? zeile.NameUrsprung : _namen[index]);
                builder.AddAttribute(92, "disabled", ueber);
                builder.AddAttribute(93, "aria-invalid", hinweis.Length > 0 ? "true" : "false");
                // Updating on every keystroke lets the hint and the accept button re-evaluate on
                // the render that follows each input.
                builder.AddAttribute(94, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this,
                    (ChangeEventArgs e) => NameGeaendert(index, e.Value?.ToString())));
                builder.CloseElement();
                if (hinweis.Length > 0)
                {
                    builder.OpenElement(95, "span");
                    builder.AddAttribute(96, "class", "epos-rueckweg-namenshinweis epos-feldfehler");
                    builder.AddAttribute(97, "role", "alert");
                    builder.AddContent(98, hinweis);
                    builder.CloseElement();
                }
                builder.CloseElement();

                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();

            // Optional caller content goes between the table and the notes.
            builder.AddContent(100, Zusatz);

            if (KostenHinweis)
            {
                builder.OpenElement(101, "p");
                builder.AddAttribute(102, "class", "epos-rueckweg-hinweis");
                builder.AddAttribute(103, "role", "note");
                builder.AddContent(104, Resource.KATRUECK_HINWEIS_KOSTEN);
                builder.CloseElement();
            }

            // An empty or null BleibtText leaves the paragraph out entirely.
            if (!string.IsNullOrEmpty(BleibtText))
            {
                builder.OpenElement(105, "p");
                builder.AddAttribute(106, "class", "epos-rueckweg-hinweis epos-rueckweg-bleibt");
                builder.AddAttribute(107, "role", "note");
                builder.AddContent(108, BleibtText);
                builder.CloseElement();
            }

            if (!string.IsNullOrEmpty(_meldung))
            {
                builder.OpenElement(109, "p");
                builder.AddAttribute(110, "class", "epos-rueckweg-meldung epos-feldfehler");
                builder.AddAttribute(111, "role", "alert");
                builder.AddContent(112, _meldung);
                builder.CloseElement();
            }

            builder.OpenElement(113, "div");
            builder.AddAttribute(114, "class", "epos-leiste epos-rueckweg-fuss");
            builder.AddMarkupContent(115, "<span class=\"epos-leiste-fueller\"></span> ");

            builder.OpenElement(116, "button");
            builder.AddAttribute(117, "type", "button");
            builder.AddAttribute(118, "class", "epos-knopf");
            // Cancel passes null, cast so the string overload is used; callers tell cancel from
            // success by the null.
            builder.AddAttribute(119, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                () => Geschlossen.InvokeAsync((string?)null)));
            builder.AddContent(120, Resource.KATRUECK_BTN_ABBRECHEN);
            builder.CloseElement();
            builder.AddMarkupContent(121, " ");

            builder.OpenElement(122, "button");
            builder.AddAttribute(123, "type", "button");
            builder.AddAttribute(124, "class", "epos-knopf epos-knopf--primaer epos-rueckweg-uebernehmen");
            // Disabled from the same check that Uebernehmen repeats before saving.
            builder.AddAttribute(125, "disabled", !Uebernehmbar());
            builder.AddAttribute(126, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Uebernehmen));
            builder.AddContent(127, Resource.KATRUECK_BTN_UEBERNEHMEN);
            builder.CloseElement();

            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Runs on every parameter update; the reference check keeps the user's edits when the
        /// parent re-renders with the same list, while a new instance, even one with equal content,
        /// resets all choices, names and the message.
        /// </summary>
        protected override void OnParametersSet()
        {
            if (ReferenceEquals(_geladen, Zeilen)) return;
            _geladen = Zeilen;
            _ueberschreiben = new bool[Zeilen.Count];
            // A missing name proposal starts as an empty field, which Namenshinweis then judges
            // like any other name.
            _namen = Zeilen.Select(z => z.Namensvorschlag ?? "").ToArray();
            _alleUeberschreiben = false;
            _meldung = "";
        }

        /// <summary>
        /// Locked rows are forced to "new" even when ueber is true; those rows are what Rueckfall
        /// reports.
        /// </summary>
        private void AlleSetzen(bool ueber)
        {
            _alleUeberschreiben = ueber;
            for (int i = 0; i < Zeilen.Count; i++)
                _ueberschreiben[i] = ueber && Zeilen[i].Sperre == Rueckwegsperre.Keine;
        }

        /// <summary>
        /// Only the one row changes; _alleUeberschreiben is left as it was.
        /// </summary>
        private void Setzen(int i, bool ueber)
        {
            _ueberschreiben[i] = ueber && Zeilen[i].Sperre == Rueckwegsperre.Keine;
        }

        /// <summary>
        /// A null input value is stored as an empty string so _namen never holds null.
        /// </summary>
        private void NameGeaendert(int i, string? wert) => _namen[i] = wert ?? "";

        /// <summary>Die gesperrten Kopien, die trotz „alle überschreiben“ neu angelegt werden.</summary>
        private List<Rueckwegvorschlag> Rueckfall() => _alleUeberschreiben
            ? Zeilen.Where(z => z.Sperre != Rueckwegsperre.Keine).ToList() : new();

        /// <summary>
        /// Overwriting rows never get a hint and are left out of the duplicate comparison, since
        /// they keep the original name. Example: rows A and B both "new" with "X", and C
        /// overwriting: for A the others are just B's "X"; C is ignored.
        /// </summary>
        private string Hinweis(int i)
        {
            if (_ueberschreiben[i]) return "";
            var anderen = Enumerable.Range(0, Zeilen.Count).Where(j => j != i && !_ueberschreiben[j])
                .Select(j => _namen[j]);
            return Rueckwegregel.Namenshinweis(_namen[i], anderen, Wege.NameBelegt);
        }

        /// <summary>
        /// With zero rows nothing can be accepted; otherwise every row must have an empty hint.
        /// </summary>
        private bool Uebernehmbar() => Zeilen.Count > 0
            && Enumerable.Range(0, Zeilen.Count).All(i => Hinweis(i).Length == 0);

        /// <summary>
        /// Repeats the check because the handler can fire with state that changed since the last
        /// render.
        /// </summary>
        private async Task Uebernehmen()
        {
            if (!Uebernehmbar()) return;
            // New copies send their trimmed name, while overwrite rows send an empty name because
            // the original name is kept.
            var wahl = Zeilen.Select((z, i) => new Rueckwegwahl(
                    z.Id, _ueberschreiben[i], _ueberschreiben[i] ? "" : _namen[i].Trim()))
                .ToList();
            var erg = Wege.Uebernehmen(wahl);
            // On failure the dialog stays open and shows the message after the handler's
            // re-render; Geschlossen is not called.
            if (!erg.Ok) { _meldung = erg.Meldung; return; }
            // On success the caller receives the result message, which tells it apart from the
            // null sent by cancel.
            await Geschlossen.InvokeAsync(erg.Meldung);
        }
    }
}
