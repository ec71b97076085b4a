/*
 * Hosts a Brauchwasser sheet at project level. It loads the stored state lazily through
 * Gaben.StandLaden and hands it to a BereichBrauchwasser editor through a cached
 * BrauchwasserSeitengaben. The sheet closes through Geschlossen with a BrauchwasserBlattErgebnis.
 * The render tree is built by hand, and the Sperre and Seitengaben getters it reads start the load
 * as a side effect; _gelesen ensures each load runs once until something resets that flag. Saving
 * goes through Fertig, which can pause on a yes/no question held in _frage, while _verwaltung
 * drives an overlay hosting BedarfsProfileDialog.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche
{
    public class BrauchwasserBlatt : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        /// <summary>
        /// Created once by Seitengaben and reused on every render, so the callbacks inside it are
        /// taken from Gaben as it was on first creation.
        /// </summary>
        private BrauchwasserSeitengaben _seite;
        /// <summary>
        /// Last result of Gaben.StandLaden; when that returned null, Sperre reports the
        /// GBW_BLATT_SPERRE_OHNE_GABEN text.
        /// </summary>
        private BrauchwasserstandDaten _stand;
        private bool _gelesen;                              // ein Lesen versucht?
        /// <summary>
        /// Set only after a successful write in Fertig; it decides the first flag and the success
        /// text of the close result.
        /// </summary>
        private bool _geschrieben;
        private bool _nebenGeschrieben;                     // Ergebnis fürs Blatt, auch ohne eigenes Schreiben
        private IReadOnlyDictionary<string, object> _verwaltung;  // BedarfsProfileDialog-Satz, falls offen
        /// <summary>
        /// Pending answer to the overwrite question; while it is non-null, Rueckfrage is open and
        /// OK is disabled.
        /// </summary>
        private TaskCompletionSource<bool> _frage;
        private string _meldung;
        private WarnStufe _meldungStufe = WarnStufe.Warnung;
        /// <summary>
        /// Fertig treats an empty string from Schreiben as success and any other text as an error
        /// shown in the banner.
        /// </summary>
        private readonly BrauchwasserSchreibweg _weg = new();

        public BrauchwasserArbeitsstand Arbeitsstand { get; } = new();

        public bool FrageOffen => _frage != null;

        public string Meldung => _meldung;

        // Gesamtanzahl der Lesungen über die Blattlebensdauer.
        public int Lesungen { get; private set; }

        public bool VerwaltungOffen => _verwaltung != null;

        public bool Geaendert => Arbeitsstand.Geaendert;

        [Parameter] public int IdProjekt { get; set; }

        [Parameter] public bool Lesemodus { get; set; }

        [Parameter] public EventCallback<BrauchwasserBlattErgebnis> Geschlossen { get; set; }

        [Parameter] public string Sperrgrund { get; set; }

        [Parameter] public BrauchwasserBlattGaben Gaben { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-bwb");
            builder.AddAttribute(2, "data-pruefanker", "brauchwasserblatt");
            // The banner's Verfallen callback clears _meldung, so a dismissed message is gone on
            // the next render.
            if (_meldung != null)
            {
                builder.OpenComponent<Warnbanner>(3);
                builder.AddComponentParameter(4, "Stufe", _meldungStufe);
                builder.AddComponentParameter(5, "Text", _meldung);
                builder.AddComponentParameter(6, "Verfallen", EventCallback.Factory.Create(this, () => { _meldung = null; }));
                builder.CloseComponent();
            }
            // Reading Sperre can run the first load through StandGemerkt, so the state is fetched
            // during the first render.
            string sperre = Sperre;
            if (sperre != null)
            {
                builder.OpenElement(7, "p");
                builder.AddAttribute(8, "class", "epos-leisezeile epos-bwb-sperre");
                builder.AddAttribute(9, "data-pruefanker", "brauchwasserblatt.sperre");
                builder.AddContent(10, sperre);
                builder.CloseElement();
            }
            BrauchwasserSeitengaben seitengaben = Seitengaben;
            if (seitengaben != null)
            {
                builder.OpenComponent<BereichBrauchwasser>(11);
                builder.AddComponentParameter(12, "Gaben", seitengaben);
                // The editor is read-only whenever Lesesperre yields a reason, either the
                // Sperrgrund parameter or the Lesemodus text.
                builder.AddComponentParameter(13, "Lesemodus", Lesesperre != null);
                builder.AddComponentParameter(14, "Projektebene", true);
                builder.CloseComponent();
            }
            builder.OpenComponent<SpeichernLeiste>(15);
            // OK stays disabled while any lock text exists or while the overwrite question is
            // still open.
            builder.AddComponentParameter(16, "OkErlaubt", Sperre == null && _frage == null);
            builder.AddComponentParameter(17, "OkSperrgrund", Sperre);
            builder.AddComponentParameter(18, "Geaendert", Geaendert);
            builder.AddComponentParameter(19, "AbbrechenText", Resource.ALLG_BTN_ABBRECHEN);
            builder.AddComponentParameter(20, "Ergebnis", EventCallback.Factory.Create<bool>(this, Fertig));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(21, "\r\n\r\n");
            builder.OpenComponent<Rueckfrage>(22);
            builder.AddComponentParameter(23, "Offen", _frage != null);
            builder.AddComponentParameter(24, "TitelText", Resource.GBW_FRAGE_TITEL);
            builder.AddComponentParameter(25, "Frage", Resource.GBW_FRAGE);
            builder.AddComponentParameter(26, "VorgabeNein", true);
            builder.AddComponentParameter(27, "JaText", Resource.ALLG_BTN_JA);
            builder.AddComponentParameter(28, "NeinText", Resource.ALLG_BTN_NEIN);
            builder.AddComponentParameter(29, "Beantwortet", EventCallback.Factory.Create<bool?>(this, Beantwortet));
            builder.CloseComponent();
            builder.AddMarkupContent(30, "\r\n\r\n");
            builder.OpenComponent<Ueberlagerung>(31);
            builder.AddComponentParameter(32, "Offen", _verwaltung != null);
            builder.AddComponentParameter(33, "Titel", Resource.GBW_BTN_VERWALTEN);
            builder.AddComponentParameter(34, "Geschlossen", EventCallback.Factory.Create(this, () => VerwaltungGeschlossen(false)));
            // The overlay content is rebuilt from _verwaltung on every render; the dialog reports
            // its own ok flag, while closing the overlay itself counts as false.
            builder.AddAttribute(35, "KindInhalt", (RenderFragment)(kind =>
            {
                if (_verwaltung != null)
                {
                    kind.OpenComponent<BedarfsProfileDialog>(36);
                    kind.AddMultipleAttributes(37, _verwaltung);
                    kind.AddComponentParameter(38, "TitelText", "");
                    kind.AddComponentParameter(39, "Geschlossen", EventCallback.Factory.Create<bool>(this, VerwaltungGeschlossen));
                    kind.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }

        public string Sperre
        {
            get
            {
                // Returns null only when a project is set, StandLaden and KonfigSchreiben exist, a
                // state was loaded and Lesesperre is null; any text blocks saving. Example:
                // IdProjekt 0 yields the no-project text before any load is attempted.
                if (IdProjekt <= 0)
                {
                    return Resource.GBW_BLATT_SPERRE_OHNE_PROJEKT;
                }
                if (Gaben?.StandLaden != null && Gaben.KonfigSchreiben != null && StandGemerkt() != null)
                {
                    return Lesesperre;
                }
                return Resource.GBW_BLATT_SPERRE_OHNE_GABEN;
            }
        }

        private BrauchwasserSeitengaben Seitengaben
        {
            get
            {
                // Without a project or a loader, no editor is rendered.
                if (IdProjekt <= 0 || Gaben?.StandLaden == null)
                {
                    return null;
                }
                // The profile button gets a callback only when Gaben.ProfileVerwalten exists;
                // default leaves it unbound.
                return _seite ??= new BrauchwasserSeitengaben
                {
                    Lesen = StandGemerkt,
                    Arbeit = Arbeitsstand,
                    ProfileVerwalten = Gaben.ProfileVerwalten == null
                        ? default
                        : EventCallback.Factory.Create(this, VerwaltungOeffnen),
                    ZapfprofilOeffnen = Gaben.ZapfprofilOeffnen,
                    FerienKopierbar = false,
                    FerienSperrgrund = Resource.GBW_BLATT_FERIEN_SPERRE,
                    Neulesen = () =>
                    {
                        // Forces the next StandGemerkt call to reload and marks the close result
                        // as changed, even if the sheet itself never writes.
                        _gelesen = false;
                        _nebenGeschrieben = true;
                        StateHasChanged();
                    }
                };
            }
        }

        private BrauchwasserstandDaten StandGemerkt()
        {
            // After the first attempt the cached state is returned, so a null result is not
            // retried until Neulesen, VerwaltungGeschlossen or a successful write clears _gelesen.
            if (_gelesen || Gaben?.StandLaden == null || IdProjekt <= 0)
            {
                return _stand;
            }
            _gelesen = true;
            Lesungen++;
            _stand = Gaben.StandLaden();
            if (_stand != null)
            {
                // Each reload feeds the loaded configuration into Arbeitsstand, so the editor
                // follows the freshly read state.
                Arbeitsstand.Laden(_stand.Konfig);
            }
            return _stand;
        }

        /// <summary>
        /// An explicit Sperrgrund takes precedence over the generic Lesemodus text; null means
        /// editing is allowed.
        /// </summary>
        private string Lesesperre
            => Sperrgrund
                ?? (Lesemodus ? Resource.GBW_BLATT_SPERRE_LESEMODUS : null);

        private void Melden(string text, WarnStufe stufe = WarnStufe.Warnung)
        {
            _meldung = text;
            _meldungStufe = stufe;
        }

        private void VerwaltungOeffnen()
        {
            // ProfileVerwalten supplies the parameter set for BedarfsProfileDialog; a null set
            // shows a hint instead of opening the overlay.
            _verwaltung = Gaben?.ProfileVerwalten?.Invoke();
            if (_verwaltung == null)
            {
                Melden(Resource.GBW_SPERRE_VERWALTEN, WarnStufe.Hinweis);
            }
        }

        private void VerwaltungGeschlossen(bool ok)
        {
            _verwaltung = null;
            // The state is re-read on the next access, whether the dialog closed with ok or not.
            _gelesen = false;
            if (ok)
            {
                _nebenGeschrieben = true;
            }
        }

        private void Beantwortet(bool? ja)
        {
            // A null answer counts as no; nothing happens when no question is pending, and
            // TrySetResult ignores a second answer.
            _frage?.TrySetResult(ja.GetValueOrDefault());
        }

        private async Task<bool> Fragen()
        {
            // Renders at once so Rueckfrage opens, then waits until Beantwortet completes the
            // task.
            _frage = new TaskCompletionSource<bool>();
            StateHasChanged();
            bool antwort = await _frage.Task;
            _frage = null;
            return antwort;
        }

        private async Task Fertig(bool ok)
        {
            if (!ok)
            {
                // Cancelling reports null, unless a side action wrote data, in which case the
                // parent receives (false, true, "").
                await Geschlossen.InvokeAsync(_nebenGeschrieben ? new BrauchwasserBlattErgebnis(false, true, "") : null);
                return;
            }
            string sperre = Sperre;
            if (sperre != null)
            {
                Melden(sperre, WarnStufe.Warnung);
                return;
            }
            _weg.Vormerken(false);
            // Writing happens only on this branch; when no question is needed, the sheet closes
            // with the flags it already holds.
            if (BrauchwasserSchreibweg.BrauchtRueckfrage(Arbeitsstand, Gaben.KonfigSchreiben, null))
            {
                if (!await Fragen())
                {
                    // On a no, re-render so the question closes and OK is enabled again, and keep
                    // the sheet open.
                    StateHasChanged();
                    return;
                }
                _weg.Vormerken(true);
                string fehler = _weg.Schreiben(Arbeitsstand, Gaben.KonfigSchreiben, null);
                if (fehler.Length > 0)
                {
                    Melden(string.Format(CultureInfo.CurrentCulture, Resource.GBW_BLATT_MSG_FEHLER, fehler), WarnStufe.Warnung);
                    StateHasChanged();
                    return;
                }
                _geschrieben = true;
                // Clearing _gelesen makes a later access read back what was just written.
                _gelesen = false;
            }
            // Example: after a successful write the result is (true, true, success text); with no
            // write but a profile dialog closed with ok, it is (false, true, "").
            await Geschlossen.InvokeAsync(new BrauchwasserBlattErgebnis(
                _geschrieben,
                _geschrieben || _nebenGeschrieben,
                _geschrieben ? Resource.GBW_BLATT_MSG_GESCHRIEBEN : ""));
        }
    }
}
