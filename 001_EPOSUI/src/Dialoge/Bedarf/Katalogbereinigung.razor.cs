/*
 * Shows a catalogue clean-up preview obtained from Weg, one table row per item with its count of
 * removable records, and lets the user pick items, expand their record lists and confirm the
 * clean-up. OnParametersSet loads the preview through VorschauLaden whenever a different Weg
 * instance arrives; VorschauLaden replaces the data and resets the selection to the items flagged
 * as preselected. The apply button opens a confirmation through Fragen, and BeiFrage then passes
 * the selected codes to Weg.Anwenden, stores the returned message, reloads the preview and raises
 * Angewendet only on success. The sets of expanded and selected item codes live in this component
 * and are keyed by item code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Die Bereinigung eines Katalogs: je Posten die Zahl der ausräumbaren Sätze, anwählbar,
    /// mit der bestätigten Frage.
    /// </summary>
    public class Katalogbereinigung : ComponentBase
    {
        /// <summary>
        /// An expanded item lists at most this many records; for 250 records, 200 are listed and
        /// the remaining 50 are reported through the "more" line.
        /// </summary>
        private const int AnzahlSaetzeAngezeigt = 200;

        /// <summary>
        /// Starts as an empty preview, so rendering works before the first load.
        /// </summary>
        private KatalogbereinigungDaten _daten = new KatalogbereinigungDaten(Array.Empty<KatalogbereinigungspostenDaten>());

        /// <summary>
        /// Codes of items whose record list is expanded; unlike the selection, this set is not
        /// cleared when the preview reloads, so items stay open if their codes are still present.
        /// </summary>
        private readonly HashSet<string> _offen = new HashSet<string>(StringComparer.Ordinal);
        /// <summary>
        /// Codes of the selected items; it is rebuilt by every VorschauLaden call and handed to
        /// Weg.Anwenden when the user confirms.
        /// </summary>
        private readonly HashSet<string> _gewaehlt = new HashSet<string>(StringComparer.Ordinal);
        /// <summary>
        /// Drives the Offen parameter of the confirmation dialog; Fragen sets it and BeiFrage
        /// clears it.
        /// </summary>
        private bool _frage;
        private string _frageText = "";
        /// <summary>
        /// An empty message means no banner is rendered; _meldungFehler picks between the error and
        /// hint levels.
        /// </summary>
        private string _meldung = "";
        private bool _meldungFehler;

        /// <summary>Der Weg, über den Vorschau und Bereinigung laufen.</summary>
        [Parameter, EditorRequired] public Katalogbereinigungsweg Weg { get; set; }

        /// <summary>Nach einer erfolgreichen Bereinigung, mit der Meldung.</summary>
        [Parameter] public EventCallback<string> Angewendet { get; set; }

        /// <summary>Die Codes der gewählten Posten.</summary>
        public IReadOnlyCollection<string> Gewaehlt => _gewaehlt;

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "epos-katalogbereinigung");
            __builder.AddAttribute(2, "data-wert", "katalogbereinigung");

            __builder.OpenElement(3, "p");
            __builder.AddAttribute(4, "class", "epos-leisezeile");
            __builder.AddContent(5, Resource.BKB_EINLEITUNG);
            __builder.CloseElement();

            // All is also true when there are no items, so the empty notice shows both for an
            // empty preview and when every count is zero; the table header is still rendered.
            if (_daten.Posten.All(p => p.Zahl == 0))
            {
                __builder.OpenElement(6, "p");
                __builder.AddAttribute(7, "class", "epos-katalogbereinigung-leer");
                __builder.AddAttribute(8, "data-wert", "leer");
                __builder.AddContent(9, Resource.BKB_LEER);
                __builder.CloseElement();
            }

            __builder.OpenElement(10, "table");
            __builder.AddAttribute(11, "class", "epos-tabelle epos-katalogpruefung-tabelle epos-katalogbereinigung-tabelle");

            __builder.OpenElement(12, "thead");
            __builder.OpenElement(13, "tr");
            __builder.AddMarkupContent(14, "<th></th>");
            __builder.OpenElement(15, "th");
            __builder.AddContent(16, Resource.BKB_SP_GRUPPE);
            __builder.CloseElement();
            foreach (string kopf in new[] { Resource.BKB_SP_ZAHL, Resource.BKB_SP_GRUNDMENGE, Resource.BKB_SP_GRUPPEN })
            {
                __builder.OpenElement(17, "th");
                __builder.AddAttribute(18, "class", "epos-zahl");
                __builder.AddContent(19, kopf);
                __builder.CloseElement();
            }
            __builder.AddMarkupContent(20, "<th></th>");
            __builder.CloseElement();
            __builder.CloseElement();

            __builder.OpenElement(21, "tbody");
            foreach (KatalogbereinigungspostenDaten p in _daten.Posten)
            {
                bool offen = _offen.Contains(p.Code);
                // Only a countable item with at least one record can be ticked; all others get a
                // disabled checkbox.
                bool waehlbar = p.Zaehlbar && p.Zahl > 0;

                __builder.OpenElement(22, "tr");
                __builder.AddAttribute(23, "class", "epos-katalogbereinigung-posten" + (p.Loescht ? " epos-katalogbereinigung-posten--loescht" : ""));
                __builder.AddAttribute(24, "data-code", p.Code);

                __builder.OpenElement(25, "td");
                __builder.OpenElement(26, "input");
                __builder.AddAttribute(27, "type", "checkbox");
                __builder.AddAttribute(28, "class", "epos-katalogbereinigung-wahl");
                __builder.AddAttribute(29, "aria-label", p.Titel);
                __builder.AddAttribute(30, "disabled", !waehlbar);
                __builder.AddAttribute(31, "checked", _gewaehlt.Contains(p.Code));
                // A change event whose value is not the boolean true is treated as unticking.
                __builder.AddAttribute(32, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                    e => Waehlen(p.Code, e.Value is bool an && an)));
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.OpenElement(33, "td");
                __builder.AddContent(34, p.Titel);
                __builder.CloseElement();

                __builder.OpenElement(35, "td");
                __builder.AddAttribute(36, "class", "epos-zahl");
                __builder.AddAttribute(37, "data-wert", "zahl");
                // Items that cannot be counted show a dash instead of a number.
                __builder.AddContent(38, p.Zaehlbar ? p.Zahl.ToString(System.Globalization.CultureInfo.CurrentCulture) : "—");
                __builder.CloseElement();

                __builder.OpenElement(39, "td");
                __builder.AddAttribute(40, "class", "epos-zahl");
                __builder.AddAttribute(41, "data-wert", "grundmenge");
                __builder.AddContent(42, p.Grundmenge);
                __builder.CloseElement();

                __builder.OpenElement(43, "td");
                __builder.AddAttribute(44, "class", "epos-zahl");
                __builder.AddAttribute(45, "data-wert", "gruppen");
                // A group count of zero leaves the cell blank.
                __builder.AddContent(46, p.Gruppen > 0 ? p.Gruppen.ToString(System.Globalization.CultureInfo.CurrentCulture) : "");
                __builder.CloseElement();

                __builder.OpenElement(47, "td");
                // The show/hide button appears only for items that have records to list.
                if (p.Saetze.Count > 0)
                {
                    __builder.OpenElement(48, "button");
                    __builder.AddAttribute(49, "type", "button");
                    __builder.AddAttribute(50, "class", "epos-knopf epos-katalogbereinigung-zeigen");
                    __builder.AddAttribute(51, "aria-expanded", offen ? "true" : "false");
                    __builder.AddAttribute(52, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Umschalten(p.Code)));
                    __builder.AddContent(53, offen ? Resource.BKP_BTN_VERBERGEN : Resource.BKP_BTN_ZEIGEN);
                    __builder.CloseElement();
                }
                __builder.CloseElement();
                __builder.CloseElement();

                // Items that delete get an extra warning row; the empty first cell plus colspan 5
                // spans the six header columns.
                if (p.Loescht)
                {
                    __builder.OpenElement(54, "tr");
                    __builder.AddAttribute(55, "class", "epos-katalogbereinigung-hinweiszeile");
                    __builder.AddMarkupContent(56, "<td></td>");
                    __builder.OpenElement(57, "td");
                    __builder.AddAttribute(58, "colspan", "5");
                    __builder.OpenComponent<Warnbanner>(59);
                    __builder.AddComponentParameter(60, "Stufe", WarnStufe.Warnung);
                    __builder.AddComponentParameter(61, "Text", Resource.BKB_HINWEIS_LOESCHEN);
                    __builder.CloseComponent();
                    __builder.CloseElement();
                    __builder.CloseElement();
                }

                if (!p.Zaehlbar)
                {
                    __builder.OpenElement(62, "tr");
                    __builder.AddAttribute(63, "class", "epos-katalogbereinigung-hinweiszeile");
                    __builder.AddMarkupContent(64, "<td></td>");
                    __builder.OpenElement(65, "td");
                    __builder.AddAttribute(66, "colspan", "5");
                    __builder.AddAttribute(67, "class", "epos-leisezeile");
                    __builder.AddContent(68, Resource.BKB_NICHT_ZAEHLBAR);
                    __builder.CloseElement();
                    __builder.CloseElement();
                }

                if (offen)
                {
                    __builder.OpenElement(69, "tr");
                    __builder.AddAttribute(70, "class", "epos-katalogbereinigung-saetze");
                    __builder.AddMarkupContent(71, "<td></td>");
                    __builder.OpenElement(72, "td");
                    __builder.AddAttribute(73, "colspan", "5");
                    __builder.OpenElement(74, "ul");
                    __builder.AddAttribute(75, "class", "epos-katalogpruefung-satzliste");
                    // Take caps the list at AnzahlSaetzeAngezeigt, and the paragraph below reports
                    // how many are left out.
                    foreach (KatalogbereinigungssatzDaten satz in p.Saetze.Take(AnzahlSaetzeAngezeigt))
                    {
                        __builder.OpenElement(76, "li");
                        __builder.AddAttribute(77, "class", "epos-katalogbereinigung-satz");
                        __builder.AddAttribute(78, "data-art", satz.Art);
                        __builder.AddAttribute(79, "data-id", satz.Id);
                        __builder.OpenElement(80, "span");
                        __builder.AddAttribute(81, "class", "epos-katalogpruefung-name");
                        __builder.AddContent(82, satz.Name);
                        __builder.CloseElement();
                        // The target after the dash is shown only when the record has one.
                        if (satz.Ziel.Length > 0)
                        {
                            __builder.OpenElement(83, "span");
                            __builder.AddAttribute(84, "class", "epos-katalogbereinigung-ziel");
                            __builder.AddMarkupContent(85, " — ");
                            __builder.AddContent(86, satz.Ziel);
                            __builder.CloseElement();
                        }
                        __builder.CloseElement();
                    }
                    __builder.CloseElement();
                    if (p.Saetze.Count > AnzahlSaetzeAngezeigt)
                    {
                        __builder.OpenElement(87, "p");
                        __builder.AddAttribute(88, "class", "epos-katalogbereinigung-weitere");
                        __builder.AddAttribute(89, "data-wert", "weitere");
                        __builder.AddContent(90, string.Format(System.Globalization.CultureInfo.CurrentCulture,
                            Resource.BKB_WEITERE, p.Saetze.Count - AnzahlSaetzeAngezeigt));
                        __builder.CloseElement();
                    }
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
            }
            __builder.CloseElement();
            __builder.CloseElement();

            if (_meldung.Length > 0)
            {
                __builder.OpenComponent<Warnbanner>(91);
                __builder.AddComponentParameter(92, "Stufe", _meldungFehler ? WarnStufe.Fehler : WarnStufe.Hinweis);
                __builder.AddComponentParameter(93, "Text", _meldung);
                __builder.CloseComponent();
            }

            __builder.OpenElement(94, "p");
            __builder.AddAttribute(95, "class", "epos-leisezeile");
            __builder.AddContent(96, Resource.BKB_ANMERKUNG);
            __builder.CloseElement();

            __builder.OpenElement(97, "div");
            __builder.AddAttribute(98, "class", "epos-katalogpruefung-zugang");
            __builder.OpenElement(99, "button");
            __builder.AddAttribute(100, "type", "button");
            __builder.AddAttribute(101, "class", "epos-knopf epos-knopf--primaer epos-katalogbereinigung-anwenden");
            // The apply button stays disabled while the selected items add up to zero records.
            __builder.AddAttribute(102, "disabled", Auswahlzahl == 0);
            __builder.AddAttribute(103, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Fragen));
            __builder.AddContent(104, Resource.BKB_BTN_ANWENDEN);
            __builder.CloseElement();
            __builder.AddMarkupContent(105, "\n        ");
            __builder.OpenElement(106, "button");
            __builder.AddAttribute(107, "type", "button");
            __builder.AddAttribute(108, "class", "epos-knopf epos-katalogbereinigung-erneut");
            // The reload button calls VorschauLaden directly, which also drops any manual
            // selection in favour of the preselection.
            __builder.AddAttribute(109, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VorschauLaden));
            __builder.AddContent(110, Resource.BKB_BTN_ERNEUT);
            __builder.CloseElement();
            __builder.CloseElement();

            __builder.OpenComponent<Rueckfrage>(111);
            __builder.AddComponentParameter(112, "Offen", _frage);
            __builder.AddComponentParameter(113, "TitelText", Resource.BKB_TITEL);
            __builder.AddComponentParameter(114, "Frage", _frageText);
            // The dialog defaults to No, so a clean-up runs only after an explicit Yes.
            __builder.AddComponentParameter(115, "VorgabeNein", true);
            __builder.AddComponentParameter(116, "JaText", Resource.BKB_JA);
            __builder.AddComponentParameter(117, "NeinText", Resource.BKB_NEIN);
            __builder.AddComponentParameter(118, "Beantwortet", EventCallback.Factory.Create<bool?>(this, BeiFrage));
            __builder.CloseComponent();

            __builder.CloseElement();
        }

        /// <summary>
        /// Lädt die Vorschau neu, sobald ein anderer Weg übergeben wird.
        /// </summary>
        protected override void OnParametersSet()
        {
            // The comparison is by reference, so passing the same Weg instance again does not
            // reload; the first call always loads because _geladenFuer starts unset.
            if (!ReferenceEquals(_geladenFuer, Weg))
            {
                _geladenFuer = Weg;
                VorschauLaden();
            }
        }

        private Katalogbereinigungsweg _geladenFuer;

        private void VorschauLaden()
        {
            // The selection is cleared and rebuilt from the new data; items that delete are never
            // preselected, nor are items that cannot be counted or have no records.
            _daten = Weg.Vorschau();
            _gewaehlt.Clear();
            foreach (KatalogbereinigungspostenDaten posten in _daten.Posten)
            {
                if (posten.Vorbelegt && !posten.Loescht && posten.Zaehlbar && posten.Zahl > 0) _gewaehlt.Add(posten.Code);
            }
        }

        /// <summary>
        /// Sums the record counts of the selected items; with two selected items of 12 and 3
        /// records the result is 15. Codes that are not in the current data add nothing.
        /// </summary>
        private int Auswahlzahl
            => _daten.Posten.Where(p => _gewaehlt.Contains(p.Code)).Sum(p => p.Zahl);

        private void Waehlen(string code, bool an)
        {
            // Adding or removing a code that is already present or absent has no effect, so
            // repeated events are harmless.
            if (an) _gewaehlt.Add(code);
            else _gewaehlt.Remove(code);
        }

        private void Umschalten(string code)
        {
            // Remove returns false when the code was not expanded, in which case it is added, so
            // each call toggles the item.
            if (!_offen.Remove(code)) _offen.Add(code);
        }

        // ---------------------------------------------------------------------------- Anwenden

        private void Fragen()
        {
            // This guard matches the button's disabled state, so an empty selection never opens
            // the dialog.
            if (Auswahlzahl == 0) return;
            // BKB_FRAGE receives the record total and the number of selected items, for example 15
            // and 2.
            _frageText = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                Resource.BKB_FRAGE, Auswahlzahl, _gewaehlt.Count);
            // If any selected item deletes, the deletion warning is appended to the question.
            if (_daten.Posten.Any(p => p.Loescht && _gewaehlt.Contains(p.Code)))
            {
                _frageText = _frageText + " " + Resource.BKB_HINWEIS_LOESCHEN;
            }
            _frage = true;
        }

        private async Task BeiFrage(bool? ja)
        {
            // The dialog is closed before anything else, and only an explicit true goes on; false
            // and null both leave the data untouched.
            _frage = false;
            if (ja != true) return;

            // The selected codes are passed as a separate list, and the call runs synchronously.
            KatalogbereinigungsergebnisDaten ergebnis = Weg.Anwenden(_gewaehlt.ToList());
            _meldung = ergebnis.Meldung;
            _meldungFehler = !ergebnis.Ok;
            // The preview is reloaded after failures as well as successes, so counts match the
            // catalogue and the selection returns to the preselected items.
            VorschauLaden();
            // The parent is told only about a successful clean-up, and only after the reload has
            // finished.
            if (ergebnis.Ok) await Angewendet.InvokeAsync(ergebnis.Meldung);
        }
    }
}
