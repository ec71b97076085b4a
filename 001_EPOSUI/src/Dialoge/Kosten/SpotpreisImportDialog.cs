/*
 * Runs a Blazor dialog that takes a spot price file, has it checked and then saves it as a series.
 * When a file is chosen, BeiDatei first lets the GanglinienFormatLauf child read the format
 * options, if that child is ready. Pruefen_ then passes the path and the year to the Pruefen
 * delegate, and its result fills the protocol, the year and the check flag. Übernehmen is enabled
 * only while _geprueftOk is set and _laeuft is clear. BeiUebernehmen calls Speichern with a
 * progress callback and closes with true on success. The KI registration made in OnInitialized
 * reads and writes the same fields and is released in Dispose.
 */
using System;
using System.Collections.Generic;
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
    /// Implements IDisposable only so that the KI mask registration is released with the component.
    /// </summary>
    public class SpotpreisImportDialog : ComponentBase, IDisposable
    {
        /// <summary>
        /// Root div of the dialog, captured while rendering and focused once after the first render
        /// so that key presses reach BeiTaste.
        /// </summary>
        private ElementReference _wurzel;

        private string  _pfad         = "";
        private string  _bezeichner   = "";
        /// <summary>
        /// Passed unchanged as the second argument of Speichern; starts switched on.
        /// </summary>
        private bool    _stamm        = true;
        private string  _protokoll    = "";
        private string  _status       = "";
        private bool    _statusFehler;
        /// <summary>
        /// Together with _laeuft this forms UebernehmenErlaubt; it is cleared at the start of each
        /// check and on every failure.
        /// </summary>
        private bool    _geprueftOk;
        /// <summary>
        /// Set while a check or a save is awaited; it disables file choice, the switch and
        /// Übernehmen.
        /// </summary>
        private bool    _laeuft;
        /// <summary>
        /// Keeps the focus call in OnAfterRenderAsync to a single run.
        /// </summary>
        private bool    _ersterAufbau = true;

        // Ablesejahr der geprueften Datei; 0, solange sie nicht erfolgreich geprueft ist.
        private int _jahr;

        /// <summary>
        /// Filled by reference capture during rendering, so it is null until the first render;
        /// BeiDatei and OptionenOffen allow for that.
        /// </summary>
        private GanglinienFormatLauf _formatLauf;
        private KiMaskenanmeldung    _kiMaske;
        private SpotpreisImportKiSicht _kiSicht;
        /// <summary>
        /// Expression-bodied, so each access calls GanglinienImportFormat.Spotpreis() again.
        /// </summary>
        private static GanglinienImportFormat SpotFormat => GanglinienImportFormat.Spotpreis();

        [Parameter]
        public string TitelText { get; set; } = "Spotmarktpreise importieren";

        [Parameter]
        public string InfoText { get; set; } = "";

        [Parameter]
        public string LabelDatei { get; set; } = "Datei:";

        [Parameter]
        public string WaehlenText { get; set; } = "Datei wählen …";

        [Parameter]
        public string Dateifilter { get; set; } = "";

        [Parameter]
        public string LabelBezeichner { get; set; } = "Bezeichnung:";

        [Parameter]
        public string LabelStamm { get; set; } = "allen Projekten zur Verfügung stellen";

        [Parameter]
        public string LabelProtokoll { get; set; } = "Validierungsprotokoll:";

        [Parameter]
        public int ProtokollZeilen { get; set; } = 14;

        [Parameter]
        public string UebernehmenText { get; set; } = "Übernehmen";

        [Parameter]
        public string SchliessenText { get; set; } = "Abbrechen";

        /// <summary>
        /// {0} receives the checked year.
        /// </summary>
        [Parameter]
        public string VorlageBereit { get; set; } = "Datei geprüft: Jahr {0} — bereit.";

        [Parameter]
        public string TextUnbrauchbar { get; set; } = "Datei unbrauchbar — siehe Protokoll.";

        /// <summary>
        /// {0} receives the count passed to Fortschritt.
        /// </summary>
        [Parameter]
        public string VorlageSchreibt { get; set; } = "schreibt … {0} Werte";

        /// <summary>
        /// {0} receives the series id, {1} the number of values written.
        /// </summary>
        [Parameter]
        public string VorlageGespeichert { get; set; } = "Reihe {0} mit {1} Werten gespeichert.";

        [Parameter]
        public string TextNichtGespeichert { get; set; } = "Die Reihe konnte nicht gespeichert werden.";

        [Parameter]
        public string TextPrueft { get; set; } = "Datei wird geprüft …";

        /// <summary>
        /// Handed through to Dateiwahl; the chosen path comes back through PfadChanged into
        /// BeiDatei.
        /// </summary>
        [Parameter]
        public Func<string, Task<string>> Waehlen { get; set; }

        /// <summary>
        /// Receives the path and a year, which is 0 when no format options were read; if it is
        /// null, no check runs and Übernehmen stays disabled.
        /// </summary>
        [Parameter]
        public Func<string, int, Task<SpotpreisPruefung>> Pruefen { get; set; }

        [Parameter]
        public GanglinienFormatwege Formatwege { get; set; }

        /// <summary>
        /// Receives the trimmed name, the _stamm flag and Fortschritt; a returned ReiheId of 0 or
        /// less is treated as not saved.
        /// </summary>
        [Parameter]
        public Func<string, bool, Action<int>, Task<SpotpreisSpeicherung>> Speichern { get; set; }

        [Parameter]
        public string HilfeSchluessel { get; set; } = "Form_SpotpreisImport.btn_Help";

        // Das Ablesejahr der geprueften Datei; 0, bevor sie geprueft ist.
        public int Jahr => _jahr;

        /// <summary>
        /// Is false as long as the format child has not been captured; BeiTaste uses it to ignore
        /// Escape.
        /// </summary>
        public bool OptionenOffen => _formatLauf?.EtwasOffen ?? false;

        public string Status => _status;

        public bool StatusIstFehler => _statusFehler;

        public string Protokoll => _protokoll;

        private bool UebernehmenErlaubt => _geprueftOk && !_laeuft;

        /// <summary>
        /// Invoked with true after a successful save, and with false from the cancel button, the
        /// close cross and Escape.
        /// </summary>
        [Parameter]
        public EventCallback<bool> Geschlossen { get; set; }

        /// <summary>
        /// The sequence numbers are fixed per source position so that Blazor's diffing can match
        /// elements between renders; keep them unique and constant when editing.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-dialog");
            builder.AddAttribute(2, "tabindex", "-1");
            builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
            builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

            builder.OpenElement(5, "div");
            // With a title the class string ends in a space; without a title the modifier class is
            // added.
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
            // The close cross appears only with a title; without one, closing is still possible
            // through the cancel button and Escape.
            if (!string.IsNullOrEmpty(TitelText))
            {
                builder.OpenComponent<Schliesskreuz>(12);
                builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, BeiSchliessen));
                builder.CloseComponent();
            }

            builder.CloseElement();
            builder.AddMarkupContent(14, "\r\n\r\n    ");

            builder.OpenComponent<Herleitungszeile>(15);
            builder.AddComponentParameter(16, "Text", InfoText);
            builder.CloseComponent();
            builder.AddMarkupContent(17, "\r\n\r\n    ");

            builder.OpenComponent<Formularraster>(18);
            builder.AddComponentParameter(19, "Einspaltig", true);
            builder.AddAttribute(20, "KindInhalt", (RenderFragment)(inhalt =>
            {
                inhalt.OpenComponent<Dateiwahl>(21);
                inhalt.AddComponentParameter(22, "Bezeichnung", LabelDatei);
                inhalt.AddComponentParameter(23, "KnopfText", WaehlenText);
                inhalt.AddComponentParameter(24, "Filter", Dateifilter);
                inhalt.AddComponentParameter(25, "Pfad", _pfad);
                inhalt.AddComponentParameter(26, "Waehlen", Waehlen);
                inhalt.AddComponentParameter(27, "PfadChanged", EventCallback.Factory.Create<string>(this, BeiDatei));
                inhalt.AddComponentParameter(28, "Aktiv", !_laeuft);
                inhalt.CloseComponent();
                inhalt.AddMarkupContent(29, "\r\n\r\n            ");

                inhalt.OpenComponent<Textfeld>(30);
                inhalt.AddComponentParameter(31, "Bezeichnung", LabelBezeichner);
                inhalt.AddComponentParameter(32, "Wert", _bezeichner);
                inhalt.AddComponentParameter(33, "WertChanged", EventCallback.Factory.Create<string>(this, w => { _bezeichner = w; }));
                inhalt.CloseComponent();
                inhalt.AddMarkupContent(34, "\r\n\r\n            ");

                inhalt.OpenComponent<Schalter>(35);
                inhalt.AddComponentParameter(36, "Bezeichnung", LabelStamm);
                inhalt.AddComponentParameter(37, "Wert", _stamm);
                inhalt.AddComponentParameter(38, "Aktiv", !_laeuft);
                inhalt.AddComponentParameter(39, "WertChanged", EventCallback.Factory.Create<bool>(this, w => { _stamm = w; }));
                inhalt.CloseComponent();
                inhalt.AddMarkupContent(40, "\r\n\r\n            ");

                inhalt.OpenComponent<Textfeld>(41);
                inhalt.AddComponentParameter(42, "Bezeichnung", LabelProtokoll);
                inhalt.AddComponentParameter(43, "Wert", _protokoll);
                inhalt.AddComponentParameter(44, "Mehrzeilig", true);
                inhalt.AddComponentParameter(45, "Zeilen", ProtokollZeilen);
                inhalt.AddComponentParameter(46, "NurLesen", true);
                inhalt.AddComponentParameter(47, "Festbreite", true);
                inhalt.CloseComponent();
            }));
            builder.CloseComponent();

            // An error status wins and shows as a banner; a non-error status shows as an OK line;
            // an empty status shows nothing.
            if (_statusFehler)
            {
                builder.OpenComponent<Warnbanner>(48);
                builder.AddComponentParameter(49, "Stufe", WarnStufe.Fehler);
                builder.AddComponentParameter(50, "Text", _status);
                builder.CloseComponent();
            }
            else if (!string.IsNullOrEmpty(_status))
            {
                builder.OpenComponent<Kohaerenzzeile>(51);
                builder.AddComponentParameter(52, "Text", _status);
                builder.AddComponentParameter(53, "Zustand", KohaerenzZustand.Ok);
                builder.CloseComponent();
            }

            // Always rendered so that its reference exists before the first file is chosen.
            builder.OpenComponent<GanglinienFormatLauf>(54);
            builder.AddComponentParameter(55, "Wege", Formatwege);
            builder.AddComponentReferenceCapture(56, wert => _formatLauf = (GanglinienFormatLauf)wert);
            builder.CloseComponent();
            builder.AddMarkupContent(57, "\r\n\r\n    ");

            builder.OpenElement(58, "div");
            builder.AddAttribute(59, "class", "epos-leiste");

            builder.OpenElement(60, "button");
            builder.AddAttribute(61, "type", "button");
            builder.AddAttribute(62, "class", "epos-knopf");
            builder.AddAttribute(63, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSchliessen));
            builder.AddContent(64, SchliessenText);
            builder.CloseElement();
            builder.AddMarkupContent(65, "\r\n        ");

            builder.OpenElement(66, "button");
            builder.AddAttribute(67, "type", "button");
            builder.AddAttribute(68, "class", "epos-knopf epos-knopf--primaer");
            // Recomputed on every render, so it follows _geprueftOk and _laeuft after each await
            // completes.
            builder.AddAttribute(69, "disabled", !UebernehmenErlaubt);
            builder.AddAttribute(70, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiUebernehmen));
            builder.AddContent(71, UebernehmenText);
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        protected override void OnInitialized()
        {
            // Gives the KI registration delegate access to the fields; the setters rerender
            // through InvokeAsync so the update runs on the component's dispatcher whatever the
            // calling thread.
            _kiSicht = new SpotpreisImportKiSicht
            {
                BezeichnungLesen = () => _bezeichner,
                BezeichnungSetzen = w => { _bezeichner = w; InvokeAsync(StateHasChanged); },
                StammLesen = () => _stamm,
                StammSetzen = w => { _stamm = w; InvokeAsync(StateHasChanged); },
                JahrLesen = () => _jahr
            };
            // Registers with no selection lists; the registration is kept in _kiMaske until
            // Dispose.
            _kiMaske = KiMaskenanmeldung.Fuer("Form_SpotpreisImport", () => _kiSicht, KiHaken(),
                Array.Empty<(string, Func<IReadOnlyList<KiWahleintrag>>)>());
        }

        private KiMaskenhaken KiHaken()
        {
            return new KiMaskenhaken
            {
                Auffrischen = () => InvokeAsync(StateHasChanged),
                Pruefen = () => _statusFehler ? _status : _geprueftOk ? "" : Resource.KI_SPOT_KEINE_DATEI,
            };
        }

        public void Dispose() => _kiMaske?.Dispose();

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender && _ersterAufbau)
            {
                _ersterAufbau = false;
                // The argument true asks the browser not to scroll while focusing.
                await _wurzel.FocusAsync(true);
            }
        }

        private async Task BeiDatei(string pfad)
        {
            int jahr = 0;
            // If the child is not ready or the path is empty, the format read is skipped and the
            // check runs with year 0.
            if (_formatLauf != null && _formatLauf.Bereit && !string.IsNullOrEmpty(pfad))
            {
                GanglinienFormatErgebnis format = await _formatLauf.Lesen(pfad, SpotFormat);
                // A null result leaves the dialog unchanged; even the path is not taken over.
                if (format == null)
                {
                    return;
                }

                // A rejected format still shows the path, but clears the protocol, the check flag
                // and the year, so Übernehmen stays disabled.
                if (!format.Erfolgreich)
                {
                    _pfad = pfad;
                    _protokoll = "";
                    _geprueftOk = false;
                    _jahr = 0;
                    Melden(string.Format(Resource.IMPORT_MSG_FORMAT_ABGELEHNT, format.Grund), true);
                    return;
                }

                jahr = format.Optionen?.Jahr ?? 0;
            }

            _pfad = pfad;
            // Only an empty or whitespace-only name is replaced, so text the user typed is kept;
            // for "C:\daten\spot_2023.csv" the name becomes "spot_2023".
            if (_bezeichner.Trim().Length == 0)
            {
                _bezeichner = OhneEndung(pfad);
            }

            await Pruefen_(pfad, jahr);
        }

        private async Task Pruefen_(string pfad, int jahr)
        {
            if (Pruefen == null)
            {
                return;
            }

            // Cleared before the await, so a file that was checked earlier cannot be saved while
            // the new one is being checked.
            _geprueftOk = false;
            _laeuft = true;
            Melden(TextPrueft, false);
            try
            {
                // When this await yields, the event callback renders, so the checking text and the
                // disabled controls show during the check.
                SpotpreisPruefung pruefung = await Pruefen(pfad, jahr);
                _protokoll = pruefung.Protokoll ?? "";
                _geprueftOk = pruefung.Erfolgreich;
                // The year is taken only on success; a failed check resets it to 0.
                _jahr = pruefung.Erfolgreich ? pruefung.Jahr : 0;
                Melden(pruefung.Erfolgreich
                    ? string.Format(VorlageBereit, pruefung.Jahr)
                    : TextUnbrauchbar,
                    !pruefung.Erfolgreich);
            }
            catch (Exception fehler)
            {
                // An exception in the check shows its message in the log instead of a log text;
                // the year is set back to 0, and the cleared check flag still blocks saving.
                _protokoll = fehler.Message;
                _geprueftOk = false;
                _jahr = 0;
                Melden(TextUnbrauchbar, true);
            }
            finally
            {
                // Runs on success and after an exception alike, so the controls are always enabled
                // again.
                _laeuft = false;
            }
        }

        private async Task BeiUebernehmen()
        {
            // Checks the button state again in code and also stops when no save delegate is set.
            if (!UebernehmenErlaubt || Speichern == null)
            {
                return;
            }

            _laeuft = true;
            try
            {
                SpotpreisSpeicherung speicherung = await Speichern(_bezeichner.Trim(), _stamm, Fortschritt);
                // The dialog stays open and the check flag is kept, so Übernehmen can be pressed
                // again once _laeuft is reset.
                if (speicherung.ReiheId <= 0)
                {
                    Melden(TextNichtGespeichert, true);
                    return;
                }

                // The status is set before closing; the owner decides on Geschlossen(true) whether
                // the dialog is still shown.
                Melden(string.Format(VorlageGespeichert, speicherung.ReiheId, speicherung.Werte), false);
                await Geschlossen.InvokeAsync(true);
            }
            finally
            {
                _laeuft = false;
            }
        }

        /// <summary>
        /// Called by Speichern while it is still running; it rerenders through InvokeAsync so every
        /// count appears, e.g. 500 gives "schreibt … 500 Werte".
        /// </summary>
        private void Fortschritt(int geschrieben)
        {
            _status = string.Format(VorlageSchreibt, geschrieben);
            _statusFehler = false;
            InvokeAsync(StateHasChanged);
        }

        private Task BeiSchliessen() => Geschlossen.InvokeAsync(false);

        /// <summary>
        /// Only sets the fields; the status becomes visible with the next render that follows the
        /// event callback.
        /// </summary>
        private void Melden(string text, bool fehler)
        {
            _status = text;
            _statusFehler = fehler;
        }

        private static string OhneEndung(string pfad)
        {
            if (string.IsNullOrEmpty(pfad))
            {
                return "";
            }

            // Takes whichever separator comes last, so "D:/a\b/kurs.2024.csv" gives the name
            // "kurs.2024.csv" and the result "kurs.2024".
            int schritt = Math.Max(pfad.LastIndexOf('\\'), pfad.LastIndexOf('/'));
            string name = schritt >= 0 ? pfad.Substring(schritt + 1) : pfad;
            int punkt = name.LastIndexOf('.');
            // A dot at position 0 does not count, so ".csv" is returned whole, and a name without
            // a dot is returned unchanged.
            return punkt > 0 ? name.Substring(0, punkt) : name;
        }

        private Task BeiTaste(KeyboardEventArgs e)
        {
            // While the format options are open, Escape is ignored, so it does not close the whole
            // dialog; any other key does nothing.
            return OptionenOffen ? Task.CompletedTask : e.Key == "Escape" ? BeiSchliessen() : Task.CompletedTask;
        }
    }
}
