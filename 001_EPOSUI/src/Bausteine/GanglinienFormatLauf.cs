using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EPOS.UI.Dialoge.Strom;
using WindowsFormsApplication1;
using SpeicherEngine;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Datei erkennen → Importoptionen fragen → Vorschau, als eigener Lauf. Die Optionen fragt
    /// <see cref="GanglinieImportOptionenDialog"/> in einer Überlagerung ab.
    /// </summary>
    public class GanglinienFormatLauf : Microsoft.AspNetCore.Components.ComponentBase
    {
        /// <summary>
        /// Die Wege der Seite für Erkennung und Vorschau.
        /// </summary>
        [Microsoft.AspNetCore.Components.Parameter]
        public GanglinienFormatwege Wege { get; set; }

        private string _pfad = "";
        private GanglinienVorschau _erkennung;
        private GanglinienImportFormat _format;

        // Offen, solange der Optionsdialog auf eine Antwort wartet.
        private bool _offen;
        private TaskCompletionSource<GanglinienImportOptionen> _wartet;

        /// <summary>Gibt an, ob der Optionsdialog gerade offen ist.</summary>
        public bool EtwasOffen => _offen;

        /// <summary>Der Lauf hat Erkennung und Vorschau der Seite.</summary>
        public bool Bereit => Wege?.Erkennen != null && Wege.Vorschau != null;

        /// <summary>
        /// Erkennt die Datei, fragt die Importoptionen ab und liefert die Vorschau mit diesen Optionen.
        /// Gibt <c>null</c> zurück, wenn nichts zu lesen ist oder der Dialog abgebrochen wurde.
        /// </summary>
        public async Task<GanglinienFormatErgebnis> Lesen(string pfad, GanglinienImportFormat format)
        {
            // Nothing is read and no dialog opens unless path, format and both ways of the page
            // are present.
            if (string.IsNullOrEmpty(pfad) || format == null || !Bereit)
                return null;

            GanglinienVorschau erkannt = await Wege.Erkennen(pfad, format);
            // An unreadable or missing detection returns a result with only the reason and never
            // opens the dialog.
            if (erkannt == null || !erkannt.Lesbar)
                return new GanglinienFormatErgebnis(null, null, Grund(erkannt));

            // The dialog renders from these fields, so they are set before the overlay opens.
            _pfad = pfad;
            _erkennung = erkannt;
            _format = format;
            _offen = true;
            // A new completion source per run; the answer from the dialog's close resumes the wait
            // below.
            _wartet = new TaskCompletionSource<GanglinienImportOptionen>();
            // Goes through InvokeAsync because the run may resume outside the renderer's context
            // after the awaited detection.
            await InvokeAsync(StateHasChanged);
            GanglinienImportOptionen optionen = await _wartet.Task;
            // A null answer means the dialog was cancelled; the caller gets null and no result.
            if (optionen == null)
                return null;

            GanglinienVorschau aktuell = await Wege.Vorschau(pfad, optionen, format);
            // A probe is used only from a readable preview; otherwise the reason comes from the
            // preview's messages.
            GanglinienProbe probe = aktuell != null && aktuell.Lesbar ? aktuell.Probe : null;
            if (probe == null)
                return new GanglinienFormatErgebnis(optionen, null, Grund(aktuell));

            // An empty reason marks success; a failed probe passes its own reason on.
            return new GanglinienFormatErgebnis(optionen, probe, probe.Erfolgreich ? "" : probe.Grund);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Ueberlagerung>(0);
            builder.AddComponentParameter(1, "Offen", _offen);
            builder.AddComponentParameter(2, "Titel", "");
            // Not closable from the overlay itself, so the only way out is the dialog's callback,
            // which always completes the wait.
            builder.AddComponentParameter(3, "Schliessbar", false);
            builder.AddComponentParameter(4, "KindInhalt", (RenderFragment)ZeichneOptionen);
            builder.CloseComponent();
        }

        private void ZeichneOptionen(RenderTreeBuilder inhalt)
        {
            if (!_offen || _format == null)
                return;

            inhalt.OpenComponent<GanglinieImportOptionenDialog>(5);
            inhalt.AddComponentParameter(6, "Pfad", _pfad);
            inhalt.AddComponentParameter(7, "Erkennung", _erkennung);
            inhalt.AddComponentParameter(8, "Format", _format);
            inhalt.AddComponentParameter(9, "Vorschau", new Func<string, GanglinienImportOptionen, Task<GanglinienVorschau>>(VorschauMitFormat));
            inhalt.AddComponentParameter(10, "Geschlossen", EventCallback.Factory.Create<GanglinienImportOptionen>(this, OptionenFertig));
            inhalt.CloseComponent();
        }

        /// <summary>
        /// Vorschau mit dem Format, mit dem die Datei erkannt wurde.
        /// </summary>
        private Task<GanglinienVorschau> VorschauMitFormat(string pfad, GanglinienImportOptionen optionen)
        {
            // Returns a null preview instead of throwing when the page offers no preview way or no
            // format is set.
            if (Wege?.Vorschau == null || _format == null)
                return Task.FromResult<GanglinienVorschau>(null);

            return Wege.Vorschau(pfad, optionen, _format);
        }

        private void OptionenFertig(GanglinienImportOptionen optionen)
        {
            _offen = false;
            // TrySetResult ignores a second close, so a repeated callback cannot throw.
            _wartet?.TrySetResult(optionen);
        }

        // Text der ersten Fehlermeldung, sonst der Hinweis auf eine leere Datei.
        private static string Grund(GanglinienVorschau v)
        {
            // A null preview gives no message and falls back to the empty-file text.
            PruefMeldung fehler = v?.Meldungen.FirstOrDefault(m => m.Stufe == PruefStufe.Fehler);
            return fehler != null ? GanglinienProtokollText.Text(fehler) : MyResource.Resource.IMPORT_PROT_DATEI_LEER;
        }
    }
}
