using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Standards;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Projekt
{
    /// <summary>
    /// Dialog zum Anlegen einer Projektvariante: ein Bezeichner und wahlweise
    /// ein bestehendes Projekt, dessen Inhalt uebernommen wird.
    /// </summary>
    public partial class ProjektVarianteDialog : ComponentBase, IDisposable
    {
        [Parameter] public string TitelText { get; set; } = "Als Variante speichern";
        [Parameter] public string StammName { get; set; } = "";
        [Parameter] public IReadOnlyList<ProjektKopfZeile> Zeilen { get; set; } = Array.Empty<ProjektKopfZeile>();
        [Parameter] public string HinweisText { get; set; } = "";
        [Parameter] public string HinweisQuelleFormat { get; set; } =
            "Das Projekt „{0}“ wird als Variante „{1}“ des Stammprojekts „{2}“ kopiert. Das geöffnete Projekt bleibt unverändert.";
        [Parameter] public string QuelleHakenText { get; set; } = "Inhalt aus einem bestehenden Projekt übernehmen";
        [Parameter] public string ZielnameFormat { get; set; } = "Neuer Projektname: {0}";
        [Parameter] public string MeldungQuelleWaehlen { get; set; } =
            "Bitte ein Projekt wählen, dessen Inhalt übernommen werden soll.";
        [Parameter] public string FrageText { get; set; } = "Bezeichner:";
        [Parameter] public string OkText { get; set; } = "Variante anlegen";
        [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
        [Parameter] public string AnzahlFormat { get; set; } = "{0} von {1} Projekten";
        [Parameter] public string SpalteName { get; set; } = "Projektname";
        [Parameter] public string SpalteKunde { get; set; } = "Kunde";
        [Parameter] public string SpalteGeaendert { get; set; } = "Geändert";
        [Parameter] public string SpalteArt { get; set; } = "Art";
        [Parameter] public string ArtStammText { get; set; } = "Stamm";
        [Parameter] public string ArtVarianteText { get; set; } = "Variante";
        [Parameter] public string VarianteVonFormat { get; set; } = "Variante von {0}";
        [Parameter] public string SucheText { get; set; } = "Suchen:";
        [Parameter] public string WahlText { get; set; } = "Wahl";
        [Parameter] public string LeerText { get; set; } = "Es ist noch kein Projekt angelegt.";
        [Parameter] public string HilfeSchluessel { get; set; } = "";


        // Das uebergebene Ergebnis.
        [Parameter] public EventCallback<ProjektVarianteWahl?> Geschlossen { get; set; }

        private ElementReference _feld;
        private bool _ersterAufbau = true;
        private bool _ausQuelle;
        /// <summary>
        /// Project ids start at 1; 0 means no source is marked.
        /// </summary>
        private int _idQuelle;
        private string _quellName = "";
        private string _suche = "";
        private string _bezeichner = "";
        /// <summary>
        /// Set on the first typed input and kept for the rest of the dialog's life; it decides
        /// whether picking a project may overwrite the label.
        /// </summary>
        private bool _vonHand;
        private string _meldung = "";

        // Leitet aus dem Bezeichner den neuen Projektnamen ab; ohne sie
        // entfaellt die Zeile.
        [Parameter] public Func<string, string>? Zielname { get; set; }

        private EPOS.UI.Dienste.KiMaskenanmeldung? _kiMaske;
        private ProjektVarianteKiSicht? _kiSicht;

        /// <summary>Der Bezeichner, wie sie ihn eingetragen hat.</summary>
        public string Bezeichner => _bezeichner;

        /// <summary>Die gewaehlte Quelle (0 = nicht gesetzt).</summary>
        public int IdQuelle => _idQuelle;

        /// <summary>Ob der Inhalt aus der Quelle uebernommen wird.</summary>
        public bool AusQuelle => _ausQuelle;

        /// <summary>Ob die Schaltflaeche freigegeben ist.</summary>
        public bool OkErlaubt =>
            !string.IsNullOrWhiteSpace(_bezeichner) && (!_ausQuelle || _idQuelle > 0);

        /// <summary>Die Zeile unter der Ueberschrift. Ohne Uebernahme eine
        /// allgemeine Erklaerung; mit Uebernahme nennt sie den Bezug dazu,
        /// was genau von wo kopiert wird und unter welchem Stamm die
        /// Variante dann haengt.</summary>
        public string HinweisZeile =>
            _ausQuelle && _idQuelle > 0
                ? string.Format(HinweisQuelleFormat, _quellName, ZielnameJetzt, StammName)
                : HinweisText;

        /// <summary>Was beim Bestaetigen entsteht: der neue Projektname.
        /// Leere Zeile, solange der Bezeichner leer ist oder sich kein
        /// Projektname ableiten laesst.</summary>
        public string Zielzeile
        {
            get
            {
                string z = ZielnameJetzt;
                return string.IsNullOrEmpty(z) ? "" : string.Format(ZielnameFormat, z);
            }
        }

        private string ZielnameJetzt
        {
            get
            {
                // The function always gets the trimmed label; a label of only spaces gives no
                // name, e.g. "  B " is passed as "B".
                string b = (_bezeichner ?? "").Trim();
                if (b.Length == 0 || Zielname == null) return "";
                // The naming function may throw or return null; both yield an empty name, which
                // hides the target line and the name in the hint.
                try { return Zielname(b) ?? ""; }
                catch { return ""; }
            }
        }

        /*--- KI-Maske -------------------------------------------------------*/

        protected override void OnInitialized() =>
            _kiMaske = EPOS.UI.Dienste.KiMaskenanmeldung.Fuer("Projektvariante",
                KiSicht, KiHaken());

        /// <summary>Die Sicht des Dialogs: Haken, Quelle, Bezeichner und die
        /// Liste der vorhandenen Projekte zur Auswahl. Das Ziel wird
        /// aus dem Bezeichner abgeleitet, also nicht gesetzt.</summary>
        private ProjektVarianteKiSicht KiSicht() => _kiSicht ??= new ProjektVarianteKiSicht
        {
            HakenLesen = () => _ausQuelle,
            HakenSetzen = an => BeiHaken(an),
            QuelleLesen = () => _idQuelle > 0 ? _idQuelle : (int?)null,
            QuelleSetzen = id => KiQuelle(id),
            QuelleEintraege = () => EPOS.UI.Dienste.KiMaskenanmeldung.Eintraege(Zeilen,
                (ProjektKopfZeile z) => z.Id, (ProjektKopfZeile z) => z.Name),
            BezeichnerLesen = () => _bezeichner,
            BezeichnerSetzen = b => KiBezeichner(b),
            ZielnameLesen = () => ZielnameJetzt
        };

        /// <summary>Waehlt die genannte Quelle wie ein Klick in die
        /// Liste, also auch mit der Folge, dass der Bezeichner mit dem
        /// Namen des Projekts vorbelegt wird, solange er nicht von Hand
        /// ueberschrieben ist. Zu einer ungueltigen Id geschieht nichts.</summary>
        private void KiQuelle(int? id)
        {
            // A null or unknown id leaves the current choice as it is; it never clears the mark.
            if (id == null) return;
            foreach (var z in Zeilen)
                if (z.Id == id.Value) { BeiMarkierung(z); return; }
        }

        /// <summary>Uebernimmt einen genannten Bezeichner wie eine Eingabe in
        /// das Feld, also auch in dem Sinne, dass danach kein Vorschlag der
        /// Quelle mehr ueberschreibt.</summary>
        private void KiBezeichner(string wert)
        {
            _bezeichner = wert ?? "";
            // An empty value counts as not typed by hand, so the next picked project fills the
            // label again; any other value stops that.
            _vonHand = _bezeichner.Length > 0;
            _meldung = "";
        }

        /// <summary>Die Haken der KI-Maske: das Auffrischen der Ansicht und die
        /// Pruefung, was zum Bestaetigen noch fehlt.</summary>
        private KiMaskenhaken KiHaken() => new KiMaskenhaken
        {
            Auffrischen = () => InvokeAsync(StateHasChanged),
            Pruefen = () => OkErlaubt ? "" : string.IsNullOrWhiteSpace(_bezeichner) ? FrageText : MeldungQuelleWaehlen
        };

        /// <summary>
        /// Ends the assistant registration made in OnInitialized, so the assistant no longer
        /// reaches a closed dialog.
        /// </summary>
        public void Dispose() => _kiMaske?.Dispose();

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Focus goes to the label field only after the very first render, so later re-renders
            // do not pull focus away from the list or the switch.
            if (!firstRender || !_ersterAufbau) return;
            _ersterAufbau = false;
            await _feld.FocusAsync(true);
        }

        private void BeiHaken(bool an)
        {
            _ausQuelle = an;
            // Turning the switch on with no project marked shows the request to pick one at once;
            // turning it off clears any message.
            _meldung = an && _idQuelle <= 0 ? MeldungQuelleWaehlen : "";
        }

        private void BeiMarkierung(ProjektKopfZeile? z)
        {
            _idQuelle = z?.Id ?? 0;
            _quellName = z?.Name ?? "";
            // Clearing the mark while the switch is on brings the request to pick a project back.
            _meldung = _ausQuelle && _idQuelle <= 0 ? MeldungQuelleWaehlen : "";
            // Was von Hand eingetragen wurde, bleibt — sonst kommt der Name des
            // Quellprojekts, der ja gerade nicht das neue Projekt ist.
            if (!_vonHand) _bezeichner = _quellName;
        }

        private void BeiEingabe(ChangeEventArgs e)
        {
            _bezeichner = e.Value?.ToString() ?? "";
            // Unlike the assistant path, even clearing the field by keyboard keeps the label
            // marked as typed by hand.
            _vonHand = true;
        }

        private async Task BeiErgebnis(bool ok)
        {
            // Cancelling always reports null and skips the OkErlaubt check, so Escape, the close
            // cross and Abbrechen close the dialog even when nothing is filled in.
            if (!ok) { await Geschlossen.InvokeAsync(null); return; }
            // Confirming with a blank label, or with the source switch on and no project chosen,
            // does nothing; the dialog stays open.
            if (!OkErlaubt) return;
            // The source id is sent only while the switch is on; a project marked earlier and then
            // switched off is reported as 0.
            await Geschlossen.InvokeAsync(new ProjektVarianteWahl(
                _bezeichner.Trim(), _ausQuelle ? _idQuelle : 0));
        }

        /// <summary>
        /// Enter closes only when the dialog could be confirmed; otherwise the key is ignored.
        /// </summary>
        private Task BeiTaste(KeyboardEventArgs e) => e.Key switch
        {
            "Enter" when OkErlaubt => BeiErgebnis(true),
            "Escape" => BeiErgebnis(false),
            _ => Task.CompletedTask
        };
    }
}
