namespace EPOS.UI.Dialoge.Kosten
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using KiKern;
    using EPOS.UI.Dienste;
    using EPOS.UI.Standards;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using EPOS.UI.Bausteine;
    using WindowsFormsApplication1.MyResource;
    using WindowsFormsApplication1;

    /// <summary>
    /// Der Brennstoffbindungs-Dialog eines Projekts.
    /// <para>
    /// Die Tabelle zeigt je Brennstoff des Projekts Bezeichner, Einheit, die eigenen Werte und den Vergleich
    /// zum Katalog. Eine Zeile kann bearbeitet oder auf die Katalogwerte zurückgesetzt werden, und ein
    /// Katalogsatz kann ins Projekt übernommen werden.
    /// </para>
    /// <para>
    /// Grundlage ist ein <see cref="ProjektBrennstoffeStand"/>, die Wege zum Schreiben reicht der Aufrufer
    /// hinein. <b>Nach jedem Schreiben</b> ersetzt der zurückgegebene Stand den alten.
    /// </para>
    /// </summary>
    public partial class ProjektBrennstoffeDialog : ComponentBase, IDisposable
    {
        private readonly ProjektBrennstoffeTexte _vorgabeTexte = new();

        private ProjektBrennstoffeStand _stand = ProjektBrennstoffeStand.Leer;

        private bool _laeuft;
        private string _meldung = "";
        private WarnStufe _meldungStufe;
        private bool _geschrieben;

        /// <summary>Die geöffnete Zeile — null im Überblick.</summary>
        private ProjektBrennstoffZeile? _bearbeiten;
        private Dictionary<string, double?> _arbeit = new();

        /// <summary>Die Zeile, deren Katalogwerte zurückgeschrieben werden sollen.</summary>
        private ProjektBrennstoffZeile? _zuruecksetzen;
        private string _frage = "";

        /// <summary>Der ausgewählte Katalogsatz des Übernehmen-Blocks.</summary>
        private int _katalogwahl;

        /// <summary>Die Anmeldung der Maske für die KI.</summary>
        private KiMaskenanmeldung? _kiMaske;

        /// <summary>Die KI-Sicht des Bearbeitungsblatts.</summary>
        private ProjektBrennstoffeKiSicht? _kiSicht;

        /// <summary>ESC schließt den Dialog, wenn kein Bearbeitungsblatt und keine Rückfrage offen ist.</summary>
        private async Task BeiTaste(KeyboardEventArgs e)
        {
            // While an edit sheet or the reset question is open, ESC is left to those overlays and
            // does not close the whole dialog.
            if (e.Key != "Escape" || _bearbeiten is not null || _zuruecksetzen is not null)
                return;

            await Schliessen();
        }

        /// <summary>Der Bestand des Projekts beim Öffnen.</summary>
        [Parameter]
        public ProjektBrennstoffeStand? Stand { get; set; }

        /// <summary>Schreibt die geänderten Werte eines Brennstoffs.</summary>
        [Parameter]
        public Func<int, IReadOnlyDictionary<string, double?>, Task<ProjektBrennstoffeAntwort>>? Speichern { get; set; }

        /// <summary>Setzt einen Brennstoff auf seine Katalogwerte zurück.</summary>
        [Parameter]
        public Func<int, Task<ProjektBrennstoffeAntwort>>? Zuruecksetzen { get; set; }

        /// <summary>Übernimmt einen Katalogsatz ins Projekt.</summary>
        [Parameter]
        public Func<int, Task<ProjektBrennstoffeAntwort>>? Uebernehmen { get; set; }

        /// <summary>Meldet das Schließen — mit der Angabe, ob geschrieben wurde.</summary>
        [Parameter]
        public EventCallback<bool> Geschlossen { get; set; }

        /// <summary>Die Texte — vorgegeben, der Hostdialog überschreibt sie.</summary>
        [Parameter]
        public ProjektBrennstoffeTexte? Texte { get; set; }

        /// <summary>Der Hilfeschlüssel des Dialogs.</summary>
        [Parameter]
        public string HilfeSchluessel { get; set; } = "Form_ProjektBrennstoffe.btn_Help";
        /// <summary>
        /// The caller's texts replace the defaults completely. There is no per-entry fallback
        /// except for field captions in Feldtext.
        /// </summary>
        private ProjektBrennstoffeTexte T => Texte ?? _vorgabeTexte;

        /// <summary>Der zuletzt gelesene Stand.</summary>
        public ProjektBrennstoffeStand AktuellerStand => _stand;

        /// <summary>Ob seit dem Öffnen geschrieben wurde (<see cref="Geschlossen"/>).</summary>
        public bool Geschrieben => _geschrieben;

        protected override void OnInitialized()
        {
            _stand = Stand ?? ProjektBrennstoffeStand.Leer;
            // The first catalogue record is preselected so the adopt button works without first
            // touching the list. Zero stands for an empty catalogue.
            _katalogwahl = _stand.Katalog.Count > 0 ? _stand.Katalog[0].IdBrennstoff : 0;
            _kiSicht = new ProjektBrennstoffeKiSicht(
                f => _bearbeiten is null ? null : Arbeitswert(f),
                KiWertSetzen)
            {
                KatalogwahlLesen = () => _katalogwahl,
                KatalogwahlSetzen = id =>
                {
                    _katalogwahl = id;
                    // The AI sets the selection from outside the render cycle, so the refresh is
                    // marshalled through InvokeAsync and not awaited.
                    _ = InvokeAsync(StateHasChanged);
                },
                KatalogwahlEintraege = () => KiMaskenanmeldung.Eintraege(_stand.Katalog,
                    k => k.IdBrennstoff, k => k.Bezeichner),
            };
            // The registration holds a lambda rather than the view, so the AI always reaches the
            // current _kiSicht. It is released in Dispose.
            _kiMaske = KiMaskenanmeldung.Fuer<ProjektBrennstoffeKiSicht>("Form_ProjektBrennstoffe", () => _kiSicht!, KiHaken());
        }

        /// <summary>Der Maskenhaken des Dialogs.</summary>
        private KiMaskenhaken KiHaken() => new()
        {
            Auffrischen = () => _ = InvokeAsync(StateHasChanged),
            // schreibgeschützt, solange ein Weg läuft
            Schreibgeschuetzt = () => _laeuft,
            Schreibschutzgrund = () => Resource.KI_PBRS_LAEUFT,
            Sperrgrund = f => f == "katalogwahl"
                ? (Uebernehmen is null ? Resource.KI_PBRS_OHNE_UEBERNAHME : _stand.Katalog.Count == 0 ? T.UebernehmenLeer : null)
                : (_bearbeiten is null ? Resource.KI_PBRS_NICHT_IN_BEARBEITUNG : null),
        };

        /// <summary>Schreibt den eingehenden Wert ins Bearbeitungsblatt.</summary>
        private void KiWertSetzen(string feld, double? wert)
        {
            // The AI may write only while an edit sheet is open. Without one there is no row to
            // which the working values could belong.
            if (_bearbeiten is null)
                throw new InvalidOperationException(Resource.KI_PBRS_NICHT_IN_BEARBEITUNG);

            // The value is stored as given, without the Min of the number field. Range checks are
            // left to Speichern.
            _arbeit[feld] = wert;
            _ = InvokeAsync(StateHasChanged);
        }

        /// <inheritdoc />
        public void Dispose() => _kiMaske?.Dispose();

        /// <summary>Der Bindungstext des Feldes — der Schlüssel, wo die Texte ihn nicht kennen.</summary>
        private string Feldtext(string feld) => T.Felder.TryGetValue(feld, out string? text) ? text : feld;

        /// <summary>Der Vergleich der Zeile zum Katalog.</summary>
        private string Standtext(ProjektBrennstoffZeile z) => z.KatalogVorhanden
            ? z.WeichtAb ? T.Abweichend : T.WieKatalog
            : T.OhneKatalog;

        /// <summary>Der eigene Arbeitswert des Bearbeitungsblatts.</summary>
        private double? Arbeitswert(string feld) => _arbeit.TryGetValue(feld, out double? wert) ? wert : null;

        /// <summary>Der Katalogwert zum Tooltip des Zahlenfelds — nichts, wenn die Zeile keinen Katalogsatz hat.</summary>
        private string KatalogTitel(string feld) =>
            _bearbeiten is not { KatalogVorhanden: true }
                ? ""
                : string.Format(CultureInfo.CurrentCulture, T.TipKatalogwert,
                    Zahlen.Anzeigetext(_bearbeiten.Katalogwert(feld)));

        private void BeiBearbeiten(ProjektBrennstoffZeile z)
        {
            // This guard repeats the render-time conditions because the AI or a stale click can
            // still arrive after they changed.
            if (Speichern is null || _laeuft)
                return;

            // The working copy starts from the row's stored values for every field. Comparison in
            // BeiSpeichern therefore sees only real edits.
            _arbeit = ProjektBrennstoffFelder.Alle.ToDictionary(f => f, f => z.Wert(f));
            _bearbeiten = z;
        }

        private void BearbeitenSchliessen()
        {
            _bearbeiten = null;
            _arbeit = new();
        }

        /// <summary>Speichert die geänderten Felder der geöffneten Zeile.</summary>
        private async Task BeiSpeichern()
        {
            if (_bearbeiten is not { } z || Speichern is null || _laeuft)
                return;

            // nur geänderte Felder gehen hinüber — die anderen sollen ihre vorhandenen Werte behalten
            Dictionary<string, double?> werte = new();
            // Only fields whose working value differs from the row's stored value go into the
            // dictionary. For example, if only one field was edited, Speichern receives a
            // one-entry dictionary and the other fields keep their stored values.
            foreach (string feld in ProjektBrennstoffFelder.Alle)
            {
                double? neu = Arbeitswert(feld);
                if (!Gleich(neu, z.Wert(feld)))
                    werte[feld] = neu;
            }

            // If nothing changed, the sheet closes without calling Speichern. _laeuft and
            // _geschrieben stay untouched, and no banner is shown.
            if (werte.Count == 0)
            {
                BearbeitenSchliessen();
                return;
            }

            // The sheet stays open when the answer is not Ok, so the user's edits survive a failed
            // write and can be retried.
            if (await Ausfuehren(() => Speichern(z.IdBrennstoff, werte)))
                BearbeitenSchliessen();
        }

        /// <summary>Öffnet die Rückfrage zum Zurücksetzen.</summary>
        private void BeiZuruecksetzen(ProjektBrennstoffZeile z)
        {
            if (Zuruecksetzen is null || _laeuft)
                return;

            _zuruecksetzen = z;
            _frage = string.Format(CultureInfo.CurrentCulture, T.FrageZuruecksetzen, z.Bezeichner);
        }

        private async Task ZuruecksetzenBeantwortet(bool? ja)
        {
            // The pending row is cleared before the answer is checked, so the question dialog
            // closes on yes, no and dismissal (null) alike. Only an explicit true runs the reset.
            ProjektBrennstoffZeile? z = _zuruecksetzen;
            _zuruecksetzen = null;

            if (ja != true || z is null || Zuruecksetzen is null)
                return;

            await Ausfuehren(() => Zuruecksetzen(z.IdBrennstoff));
        }

        /// <summary>Merkt sich den gewählten Katalogsatz.</summary>
        private void BeiKatalogwahl(ChangeEventArgs e)
        {
            // Option values are rendered from integer ids. A value that does not parse leaves the
            // previous choice unchanged rather than resetting it to zero.
            if (int.TryParse(Convert.ToString(e.Value, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out int id))
                _katalogwahl = id;
        }

        private async Task BeiUebernehmen()
        {
            // A selection of zero or less means the catalogue was empty when chosen, so there is
            // nothing to adopt.
            if (Uebernehmen is null || _laeuft || _katalogwahl <= 0)
                return;

            // The id is copied before awaiting, so a change of selection during the call cannot
            // alter which record is adopted.
            int id = _katalogwahl;
            await Ausfuehren(() => Uebernehmen(id));
        }

        /// <summary>Führt einen Weg der Maske aus und nimmt den nachgelesenen Stand mit — gibt an, ob geschrieben worden ist.</summary>
        private async Task<bool> Ausfuehren(Func<Task<ProjektBrennstoffeAntwort>> weg)
        {
            // _laeuft disables every button, blocks ESC and Schliessen, and marks the mask
            // read-only for the AI while a call is pending. The finally block clears it even if
            // the call throws.
            _laeuft = true;
            _meldung = "";
            try
            {
                ProjektBrennstoffeAntwort antwort = await weg();
                _meldungStufe = antwort.Ok ? WarnStufe.Infobanner : WarnStufe.Hinweisbanner;
                _meldung = antwort.Meldung ?? "";

                // Only an Ok answer sets _geschrieben, and it is never reset, so Geschlossen
                // reports true if any single call succeeded since opening.
                if (antwort.Ok)
                    _geschrieben = true;

                // A null Stand in the answer keeps the old rows. So a failed write can still
                // report a message without wiping the table.
                if (antwort.Stand is not null)
                {
                    _stand = antwort.Stand;

                    // ist der zuletzt gewählte Katalogsatz im neuen Stand nicht mehr vorhanden, wird der erste gewählt
                    if (_stand.Katalog.All(k => k.IdBrennstoff != _katalogwahl))
                        _katalogwahl = _stand.Katalog.Count > 0 ? _stand.Katalog[0].IdBrennstoff : 0;
                }

                return antwort.Ok;
            }
            finally
            {
                _laeuft = false;
            }
        }

        /// <summary>
        /// Two values count as equal only if both are null or both hold the same number. Equals is
        /// used rather than ==, so NaN matches NaN and a NaN working value is not sent as a change.
        /// </summary>
        private static bool Gleich(double? a, double? b) => (a is null) == (b is null) && (a is null || a.Value.Equals(b!.Value));

        /// <summary>Schließt die Maske und meldet, ob geschrieben wurde.</summary>
        private async Task Schliessen()
        {
            // Closing during a pending call is refused, so the caller never receives a result
            // before the write has finished.
            if (_laeuft)
                return;

            await Geschlossen.InvokeAsync(_geschrieben);
        }
    }
}
