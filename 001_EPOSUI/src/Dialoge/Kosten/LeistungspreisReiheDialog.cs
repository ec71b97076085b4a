/*
 * Edits one year's twelve seasonal rates in a form and hands them back to the host. OnInitialized
 * copies Jahr and Monatssaetze into _jahr and a twelve-slot _saetze array. The month fields write
 * straight into that array, and changing the year replaces it from Laden. BeiUebernehmen validates
 * with the static Pruefen, calls Speichern with plain doubles and closes with true. BeiLoeschen
 * calls Loeschen for the current year and also closes with true, while Abbrechen, the cross and
 * Escape close with false. The KI interface sees the same year and rates through a
 * LeistungspreisReiheKiSicht.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Kosten
{
    /// <summary>
    /// Saisonale Leistungspreise eines Energieträgers: je Jahr zwölf Monatssätze. Übernehmen
    /// prüft die Sätze (0 bis <see cref="HOECHSTSATZ"/>) und schreibt die Reihe über
    /// <see cref="Speichern"/>; Löschen entfernt die Reihe des Jahres über <see cref="Loeschen"/>.
    /// Das Lesen einer Reihe für ein anderes Jahr trägt der Host (<see cref="Laden"/>).
    /// </summary>
    public class LeistungspreisReiheDialog : ComponentBase, IDisposable
    {
        /// <summary>Höchster zulässiger Monatssatz in €/(kW·Monat).</summary>
        public const double HOECHSTSATZ = 100000;

        /// <summary>
        /// Root div, focused after the first render so Escape reaches the keydown handler.
        /// </summary>
        private ElementReference _wurzel;
        private bool _ersterAufbau = true;
        /// <summary>
        /// Year currently edited; it starts from Jahr and afterwards changes only through
        /// JahrWechseln.
        /// </summary>
        private int _jahr;
        /// <summary>
        /// Twelve slots with January at index 0; Uebernehmen always builds a twelve-slot array.
        /// Null means the month has no rate yet.
        /// </summary>
        private double?[] _saetze = new double?[12];
        private string _status = "";
        private bool _statusFehler;
        /// <summary>
        /// Set only around the Speichern call in BeiUebernehmen; while it is true, inputs and
        /// buttons render disabled and both actions return early.
        /// </summary>
        private bool _laeuft;
        /// <summary>
        /// KI registration and view, created in OnInitialized; Dispose releases the registration.
        /// </summary>
        private KiMaskenanmeldung _kiMaske;
        private LeistungspreisReiheKiSicht _kiSicht;

        [Parameter] public string TitelText { get; set; } = "Saisonale Leistungspreise";
        [Parameter] public string Kontext { get; set; } = "";
        [Parameter] public string Einheit { get; set; } = "€/(kW·Monat)";
        /// <summary>
        /// Read only in OnInitialized, together with Monatssaetze, so later parameter updates do
        /// not reset _jahr or _saetze.
        /// </summary>
        [Parameter] public int Jahr { get; set; } = DateTime.Today.Year;

        /// <summary>Die Monatssätze des vorgegebenen Jahrs, Januar zuerst.</summary>
        [Parameter] public IReadOnlyList<double?> Monatssaetze { get; set; } = Array.Empty<double?>();

        /// <summary>Liest die Reihe eines Jahrs; fehlt der Weg, bleiben die Sätze beim Jahreswechsel stehen.</summary>
        [Parameter] public Func<int, IReadOnlyList<double?>> Laden { get; set; }

        /// <summary>Schreibt die Reihe eines Jahrs; false, wenn sie nicht gespeichert wurde.</summary>
        [Parameter] public Func<int, IReadOnlyList<double>, bool> Speichern { get; set; }

        /// <summary>Entfernt die Reihe eines Jahrs; false, wenn sie stehen bleibt.</summary>
        [Parameter] public Func<int, bool> Loeschen { get; set; }

        /// <summary>
        /// Display texts; MeldungSatzBereich is a format string whose {0} receives HOECHSTSATZ.
        /// </summary>
        [Parameter] public string LabelJahr { get; set; } = "Jahr:";
        [Parameter] public string KopfMonate { get; set; } = Resource.LPR_KOPF_MONATE;
        [Parameter] public string UebernehmenText { get; set; } = "Übernehmen";
        [Parameter] public string LoeschenText { get; set; } = "Löschen";
        [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
        [Parameter] public string MeldungSpeicherfehler { get; set; } = Resource.LPR_MSG_SPEICHERFEHLER;
        [Parameter] public string MeldungLoeschfehler { get; set; } = Resource.LPR_MSG_LOESCHFEHLER;
        [Parameter] public string MeldungSatzFehlt { get; set; } = "Bitte für jeden Monat einen Satz eingeben.";
        [Parameter] public string MeldungSatzBereich { get; set; } = "Jeder Monatssatz muss zwischen 0 und {0} liegen.";
        [Parameter] public string HilfeSchluessel { get; set; } = "Form_LeistungspreisReihe.btn_Help";
        /// <summary>
        /// Called with true after a successful save or delete, and with false on Abbrechen, the
        /// cross or Escape.
        /// </summary>
        [Parameter] public EventCallback<bool> Geschlossen { get; set; }

        protected override void OnInitialized()
        {
            // Copies the parameters once; Uebernehmen pads or cuts the rates to twelve.
            _jahr = Jahr;
            Uebernehmen(Monatssaetze);
            _kiSicht = new LeistungspreisReiheKiSicht
            {
                JahrLesen = () => _jahr,
                JahrSetzen = j => { JahrWechseln(j); InvokeAsync(StateHasChanged); },
                EinheitLesen = () => Einheit,
                KontextLesen = () => Kontext,
                MonatssaetzeLesen = () => (double?[])_saetze.Clone(),
                MonatssaetzeSetzen = w => { Uebernehmen(w); InvokeAsync(StateHasChanged); },
            };
            // Registers under "Form_LeistungspreisReihe"; the check hook runs the same validation
            // as Übernehmen on the current rates.
            _kiMaske = KiMaskenanmeldung.Fuer("Form_LeistungspreisReihe", () => _kiSicht, new KiMaskenhaken
            {
                Auffrischen = () => InvokeAsync(StateHasChanged),
                Pruefen = () => Pruefen(_saetze, MeldungSatzFehlt, MeldungSatzBereich),
            });
        }

        public void Dispose() => _kiMaske?.Dispose();

        /// <summary>
        /// Prüft die zwölf Sätze: jeder gesetzt und zwischen 0 und <see cref="HOECHSTSATZ"/>.
        /// Leer, wenn die Reihe stimmt, sonst die Meldung.
        /// </summary>
        public static string Pruefen(IReadOnlyList<double?> saetze, string meldungFehlt, string meldungBereich)
        {
            // Missing rates are checked first. A null list, a count other than twelve, an empty
            // month or NaN all give meldungFehlt, e.g. eleven values or one null month. Past this
            // check every element has a value, so the range test can read .Value.
            if (saetze == null || saetze.Count != 12 || saetze.Any(s => !s.HasValue || double.IsNaN(s.Value)))
                return meldungFehlt;
            // Both bounds are inclusive, so 0 and 100000 pass while -1 or 100001 fail. With a
            // German culture the message shows the bound as "100.000".
            if (saetze.Any(s => s.Value < 0 || s.Value > HOECHSTSATZ))
                return string.Format(CultureInfo.CurrentCulture, meldungBereich, HOECHSTSATZ.ToString("N0", CultureInfo.CurrentCulture));
            // An empty string means the rates are valid; callers test its length.
            return "";
        }

        /// <summary>Übernimmt bis zu zwölf Sätze; fehlende Monate bleiben leer.</summary>
        private void Uebernehmen(IReadOnlyList<double?> saetze)
        {
            // A new array replaces _saetze instead of filling the old one. Five input values fill
            // January to May and leave June to December null, input longer than twelve is cut
            // after December, and null input gives twelve empty months.
            var neu = new double?[12];
            for (int i = 0; i < 12 && saetze != null && i < saetze.Count; i++) neu[i] = saetze[i];
            _saetze = neu;
        }

        private void JahrWechseln(int jahr)
        {
            _jahr = jahr;
            // Without Laden the current rates stay and are then shown under the new year; an
            // earlier banner is cleared either way.
            if (Laden != null) Uebernehmen(Laden(jahr));
            Melden("", false);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-dialog");
            builder.AddAttribute(2, "tabindex", "-1");
            // Escape always closes as a cancel, with false.
            builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, e => e.Key == "Escape" ? BeiSchliessen() : Task.CompletedTask));
            builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

            builder.OpenElement(5, "div");
            // Without a title the header gets the ohnetitel modifier, and no h1 or close cross is
            // rendered.
            builder.AddAttribute(6, "class", "epos-dialog-kopf " + (string.IsNullOrEmpty(TitelText) ? "epos-dialog-kopf--ohnetitel" : ""));
            if (!string.IsNullOrEmpty(TitelText))
            {
                builder.OpenElement(7, "h1");
                builder.AddAttribute(8, "class", "epos-dialog-titel");
                builder.AddContent(9, TitelText);
                builder.CloseElement();
            }
            builder.OpenComponent<InfoKnopf>(10);
            builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
            builder.CloseComponent();
            if (!string.IsNullOrEmpty(TitelText))
            {
                builder.OpenComponent<Schliesskreuz>(12);
                builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, BeiSchliessen));
                builder.CloseComponent();
            }
            builder.CloseElement();

            builder.OpenComponent<Herleitungszeile>(14);
            // The context line shows the Kontext parameter, which the KI view also reads.
            builder.AddComponentParameter(15, "Text", Kontext);
            builder.CloseComponent();

            builder.OpenComponent<Formularraster>(16);
            builder.AddAttribute(17, "KindInhalt", (RenderFragment)(inhalt =>
            {
                inhalt.OpenComponent<Ganzzahlfeld>(18);
                inhalt.AddComponentParameter(19, "Bezeichnung", LabelJahr);
                // The year field is disabled while saving; an emptied field (null) leaves the year
                // as it is.
                inhalt.AddComponentParameter(20, "Wert", (int?)_jahr);
                inhalt.AddComponentParameter(21, "Aktiv", !_laeuft);
                inhalt.AddComponentParameter(22, "WertChanged", EventCallback.Factory.Create<int?>(this, j => { if (j.HasValue) JahrWechseln(j.Value); }));
                inhalt.CloseComponent();

                // MonthNames of the current culture has thirteen entries and the loop uses only
                // the first twelve, so the labels follow the user's language.
                string[] monate = CultureInfo.CurrentCulture.DateTimeFormat.MonthNames;
                for (int i = 0; i < 12; i++)
                {
                    // Copied into a local so each field's callback keeps its own month index.
                    int monat = i;
                    inhalt.OpenComponent<Zahlenfeld>(23);
                    inhalt.SetKey(monat);
                    inhalt.AddComponentParameter(24, "Bezeichnung", monate[monat] + ":");
                    inhalt.AddComponentParameter(25, "Einheit", Einheit);
                    inhalt.AddComponentParameter(26, "Wert", _saetze[monat]);
                    // Min and Max mirror the bounds that Pruefen enforces.
                    inhalt.AddComponentParameter(27, "Min", (double?)0);
                    inhalt.AddComponentParameter(28, "Max", (double?)HOECHSTSATZ);
                    inhalt.AddComponentParameter(29, "Aktiv", !_laeuft);
                    // Writes directly into the current _saetze array; a year change later replaces
                    // the whole array.
                    inhalt.AddComponentParameter(30, "WertChanged", EventCallback.Factory.Create<double?>(this, w => { _saetze[monat] = w; }));
                    inhalt.CloseComponent();
                }
            }));
            builder.CloseComponent();

            if (!string.IsNullOrEmpty(_status))
            {
                builder.OpenComponent<Warnbanner>(31);
                builder.AddComponentParameter(32, "Stufe", _statusFehler ? WarnStufe.Fehler : WarnStufe.Hinweis);
                builder.AddComponentParameter(33, "Text", _status);
                builder.CloseComponent();
            }

            builder.OpenElement(34, "div");
            builder.AddAttribute(35, "class", "epos-leiste");
            // Löschen is only rendered when the host passes a Loeschen delegate.
            if (Loeschen != null)
            {
                builder.OpenElement(36, "button");
                builder.AddAttribute(37, "type", "button");
                builder.AddAttribute(38, "class", "epos-knopf");
                builder.AddAttribute(39, "disabled", _laeuft);
                builder.AddAttribute(40, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiLoeschen));
                builder.AddContent(41, LoeschenText);
                builder.CloseElement();
            }
            builder.OpenElement(42, "button");
            builder.AddAttribute(43, "type", "button");
            builder.AddAttribute(44, "class", "epos-knopf");
            builder.AddAttribute(45, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSchliessen));
            builder.AddContent(46, AbbrechenText);
            builder.CloseElement();
            builder.OpenElement(47, "button");
            builder.AddAttribute(48, "type", "button");
            builder.AddAttribute(49, "class", "epos-knopf epos-knopf--primaer");
            // Übernehmen is disabled while saving or without a Speichern delegate.
            builder.AddAttribute(50, "disabled", _laeuft || Speichern == null);
            builder.AddAttribute(51, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiUebernehmen));
            builder.AddContent(52, UebernehmenText);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The focus runs once after the first render; the true argument avoids scrolling.
            if (firstRender && _ersterAufbau)
            {
                _ersterAufbau = false;
                await _wurzel.FocusAsync(true);
            }
        }

        private async Task BeiUebernehmen()
        {
            // The steps run in order: guard, validate, mark as running, save, reset the flag,
            // close.
            if (_laeuft || Speichern == null) return;
            // A validation failure shows the message and keeps the dialog open without calling
            // Speichern.
            string fehler = Pruefen(_saetze, MeldungSatzFehlt, MeldungSatzBereich);
            if (fehler.Length > 0)
            {
                Melden(fehler, true);
                return;
            }
            _laeuft = true;
            try
            {
                // Pruefen has already confirmed that all twelve rates have values, so .Value does
                // not throw; the host receives a new double array.
                if (!Speichern(_jahr, _saetze.Select(s => s.Value).ToArray()))
                {
                    Melden(MeldungSpeicherfehler, true);
                    return;
                }
            }
            finally
            {
                // The finally resets the flag also when Speichern returns false or throws, so the
                // inputs become active again.
                _laeuft = false;
            }
            // Closing with true happens only after Speichern returned true.
            await Geschlossen.InvokeAsync(true);
        }

        private async Task BeiLoeschen()
        {
            if (_laeuft || Loeschen == null) return;
            // Deletes the series for the current _jahr without a confirmation; on false the dialog
            // stays open with MeldungLoeschfehler.
            if (!Loeschen(_jahr))
            {
                Melden(MeldungLoeschfehler, true);
                return;
            }
            await Geschlossen.InvokeAsync(true);
        }

        private Task BeiSchliessen() => Geschlossen.InvokeAsync(false);

        /// <summary>
        /// Stores the banner text and level; the next render shows or hides the Warnbanner.
        /// </summary>
        private void Melden(string text, bool fehler)
        {
            _status = text;
            _statusFehler = fehler;
        }
    }
}
