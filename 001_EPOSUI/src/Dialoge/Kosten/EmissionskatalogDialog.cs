/*
 * Shows a catalog of emission kinds and, for the selected kind, its emission values, with every
 * read and write going through host delegates. Each host write returns an empty string on success
 * or a reason to show. All edits land in the single shared Eingabe `_e`. ArtWaehlen and
 * WertWaehlen copy a chosen model into it. The save handlers check it with ArtPruefen or
 * WertPruefen, build a model from it, pass that to the host, then reload and reselect. The same
 * `_e` is exposed to the KI layer through EmissionskatalogKiSicht, which is registered in
 * OnInitialized and released in Dispose. Closing raises Geschlossen with whether any host write or
 * mode change succeeded.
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
    /// Der Emissionskatalog: die Emissionsarten (Kürzel, Name, Einheit, GWP, Quelle) und je Art
    /// die Emissionswerte des Trägers (<see cref="Traeger"/>) bzw. des Katalogs, wenn kein Träger
    /// vorgetragen ist. Speichern und Löschen von Art und Wert trägt der Host; seine Antwort ist
    /// leer oder der Grund, warum nichts geschah. Schließen meldet
    /// <see cref="EmissionskatalogErgebnis"/>: ob etwas geändert wurde und die gewählte Art.
    /// </summary>
    public class EmissionskatalogDialog : ComponentBase, IDisposable
    {
        /// <summary>Die Eingabefelder der gewählten Art und des gewählten Werts.</summary>
        public sealed class Eingabe
        {
            /// <summary>
            /// The mode toggle; it starts as the AlsCo2e parameter and is handed to ModusSetzen on
            /// Übernehmen only if it differs from that parameter.
            /// </summary>
            public bool AlsCo2e;
            /// <summary>
            /// Null means a kind not yet saved; BeiArtSpeichern then sends ID 0 to the host.
            /// </summary>
            public int? ArtId;
            public string Kuerzel = "";
            public string Name = "";
            /// <summary>
            /// Matches EINHEITEN[0], the unit ArtWaehlen also falls back to when no kind is
            /// selected.
            /// </summary>
            public string Einheit = "mg/kWh";
            /// <summary>
            /// May stay null; ArtPruefen accepts that and BeiArtSpeichern sends it as 0.
            /// </summary>
            public double? Gwp;
            public string ArtQuelle = "";
            /// <summary>
            /// Null means a new value; BeiWertSpeichern sends it with ID 0.
            /// </summary>
            public int? WertId;
            public double? Wert;
            public string WertQuelle = "";
            public bool WertIstCo2e;
            /// <summary>
            /// Not part of EmissionswertModel on save; it goes to WertSpeichern as the separate
            /// bool argument.
            /// </summary>
            public bool WertAlsVorlage;
        }

        /// <summary>Die Einheiten einer Emissionsart.</summary>
        public static readonly IReadOnlyList<string> EINHEITEN = new[] { "mg/kWh", "g/kWh" };

        /// <summary>
        /// The root div, captured during rendering so OnAfterRenderAsync can focus it and the
        /// Escape handler receives keys.
        /// </summary>
        private ElementReference _wurzel;
        /// <summary>
        /// Guards the one-time focus in OnAfterRenderAsync.
        /// </summary>
        private bool _ersterAufbau = true;
        private readonly Eingabe _e = new Eingabe();
        /// <summary>
        /// Cached result of the Arten delegate; refreshed only by ArtenLaden (on init and after a
        /// kind is saved or deleted).
        /// </summary>
        private IReadOnlyList<EmissionsartModel> _arten = Array.Empty<EmissionsartModel>();
        /// <summary>
        /// Always the values of the kind in `_e.ArtId`, because only ArtWaehlen assigns it; empty
        /// when no kind is selected.
        /// </summary>
        private IReadOnlyList<EmissionswertModel> _werte = Array.Empty<EmissionswertModel>();
        /// <summary>
        /// Set after every successful host write or handed-over mode change and never reset, so one
        /// success is reported on close even after later failures.
        /// </summary>
        private bool _geaendert;
        /// <summary>
        /// Written only through Melden; the banner shows it while `_statusFehler` is true.
        /// </summary>
        private string _status = "";
        private bool _statusFehler;
        /// <summary>
        /// The KI mask registration, kept so Dispose can release it.
        /// </summary>
        private KiMaskenanmeldung _kiMaske;
        private EmissionskatalogKiSicht _kiSicht;

        /// <summary>Kürzel der Art, die der Dialog vorwählt; leer wählt die erste.</summary>
        [Parameter] public string Kuerzel { get; set; } = "";
        /// <summary>Name des Trägers, dessen Werte gezeigt werden; leer = Katalogverwaltung.</summary>
        [Parameter] public string Traeger { get; set; } = "";
        /// <summary>
        /// The host's current reporting mode; copied into `_e` at init and compared against it in
        /// BeiUebernehmen.
        /// </summary>
        [Parameter] public bool AlsCo2e { get; set; }
        /// <summary>
        /// Supplies all kinds; a null delegate or null result is treated as an empty catalog.
        /// </summary>
        [Parameter] public Func<IReadOnlyList<EmissionsartModel>> Arten { get; set; }
        /// <summary>
        /// Supplies the values of one kind by its ID; a null delegate or null result gives an empty
        /// list.
        /// </summary>
        [Parameter] public Func<int, IReadOnlyList<EmissionswertModel>> Werte { get; set; }
        /// <summary>
        /// Host write for a kind; a null reply counts as success, like for the other write
        /// delegates.
        /// </summary>
        [Parameter] public Func<EmissionsartModel, string> ArtSpeichern { get; set; }
        /// <summary>
        /// Host delete for a kind; never called for a kind flagged IstPflicht.
        /// </summary>
        [Parameter] public Func<EmissionsartModel, string> ArtLoeschen { get; set; }
        /// <summary>Schreibt einen Wert; der zweite Wert sagt, ob er als Vorlage des Katalogs gilt.</summary>
        [Parameter] public Func<EmissionswertModel, bool, string> WertSpeichern { get; set; }
        /// <summary>
        /// Host delete for one value; after success the value list of the current kind is fetched
        /// again.
        /// </summary>
        [Parameter] public Func<EmissionswertModel, string> WertLoeschen { get; set; }
        /// <summary>Übernimmt den Ausweismodus (true = CO₂-Äquivalent).</summary>
        [Parameter] public Action<bool> ModusSetzen { get; set; }
        /// <summary>
        /// Raised by Übernehmen, Abbrechen, the close cross and Escape.
        /// </summary>
        [Parameter] public EventCallback<EmissionskatalogErgebnis> Geschlossen { get; set; }

        /// <summary>
        /// Display texts default to resource strings and can be overridden by the host;
        /// KontextTraegerText is used as a format string with the carrier name as its argument.
        /// </summary>
        [Parameter] public string TitelText { get; set; } = Resource.EMK_TITEL;
        [Parameter] public string KontextTraegerText { get; set; } = Resource.EMK_KONTEXT_TRAEGER;
        [Parameter] public string KontextVerwaltungText { get; set; } = Resource.EMK_KONTEXT_VERWALTUNG;
        [Parameter] public string LabelModus { get; set; } = Resource.EMK_MODUS;
        [Parameter] public string GruppeArten { get; set; } = Resource.EMK_GRP_ARTEN;
        [Parameter] public string GruppeWerte { get; set; } = Resource.EMK_GRP_WERTE;
        [Parameter] public string LabelArt { get; set; } = Resource.EMK_ART_BEARBEITEN;
        [Parameter] public string LabelKuerzel { get; set; } = Resource.EMK_ART_F_KUERZEL;
        [Parameter] public string LabelName { get; set; } = Resource.EMK_ART_F_NAME;
        [Parameter] public string LabelEinheit { get; set; } = Resource.EMK_ART_F_EINHEIT;
        [Parameter] public string LabelGwp { get; set; } = Resource.EMK_ART_F_GWP;
        [Parameter] public string LabelArtQuelle { get; set; } = Resource.EMK_ART_F_QUELLE;
        [Parameter] public string LabelWertwahl { get; set; } = Resource.EMK_WERT_BEARBEITEN;
        [Parameter] public string LabelWert { get; set; } = Resource.EMK_WERT_F_WERT;
        [Parameter] public string LabelWertQuelle { get; set; } = Resource.EMK_WERT_F_TEXT;
        [Parameter] public string LabelWertCo2e { get; set; } = Resource.EMK_WERT_CO2E;
        [Parameter] public string LabelVorlage { get; set; } = Resource.EMK_VORLAGE;
        [Parameter] public string ArtNeuText { get; set; } = Resource.EMK_ART_NEU;
        [Parameter] public string ArtLoeschenText { get; set; } = Resource.EMK_ART_LOESCHEN;
        [Parameter] public string WertNeuText { get; set; } = Resource.EMK_WERT_NEU;
        [Parameter] public string WertLoeschenText { get; set; } = Resource.EMK_WERT_LOESCHEN;
        [Parameter] public string SpeichernText { get; set; } = "Speichern";
        [Parameter] public string UebernehmenText { get; set; } = Resource.EMK_UEBERNEHMEN;
        [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
        /// <summary>
        /// Reasons passed into ArtPruefen and WertPruefen and shown in the error banner.
        /// </summary>
        [Parameter] public string GrundKuerzelLeer { get; set; } = Resource.EMK_ART_KUERZEL_LEER;
        [Parameter] public string GrundKuerzelVergeben { get; set; } = Resource.EMK_GRUND_KUERZEL_VERGEBEN;
        [Parameter] public string GrundGwpUngueltig { get; set; } = Resource.EMK_ART_GWP_UNGUELTIG;
        [Parameter] public string GrundPflichtLoeschen { get; set; } = Resource.EMK_GRUND_CO2_PFLICHT_LOESCHEN;
        [Parameter] public string GrundKeineArt { get; set; } = Resource.EMK_GRUND_KEINE_ART;
        [Parameter] public string GrundOhneZahl { get; set; } = Resource.EMK_GRUND_OHNE_ZAHL;
        /// <summary>
        /// Passed to InfoKnopf as its Schluessel parameter.
        /// </summary>
        [Parameter] public string HilfeSchluessel { get; set; } = "Form_Emissionskatalog.btn_Help";

        /// <summary>
        /// Copies the mode, loads the kinds, preselects one, then builds the KI view and registers
        /// it; the selection comes first so the view starts on filled fields.
        /// </summary>
        protected override void OnInitialized()
        {
            // Must precede any rendering so the toggle starts at the host's mode.
            _e.AlsCo2e = AlsCo2e;
            ArtenLaden();
            // Case-insensitive match on the Kuerzel parameter, otherwise the first kind; with an
            // empty catalog ArtWaehlen(null) leaves a blank form for a new kind.
            EmissionsartModel vor = _arten.FirstOrDefault(a => string.Equals(a.Kuerzel, Kuerzel, StringComparison.OrdinalIgnoreCase))
                ?? _arten.FirstOrDefault();
            ArtWaehlen(vor?.ID);
            // The view reads and writes the same `_e` the form uses. Its selection setters go
            // through ArtWaehlen and WertWaehlen so dependent fields and the value list reload.
            // InvokeAsync puts the re-render onto the component's dispatcher.
            _kiSicht = new EmissionskatalogKiSicht
            {
                Lesen = () => _e,
                Geaendert = () => InvokeAsync(StateHasChanged),
                ArtEintraege = ArtWahl,
                WertEintraege = WertWahl,
                ArtWaehlen = id => { ArtWaehlen(id); InvokeAsync(StateHasChanged); },
                WertWaehlen = id => { WertWaehlen(id); InvokeAsync(StateHasChanged); },
            };
            // Registers under the mask name with a lazily supplied view, a refresh hook and a
            // check hook that reports the current error text or empty, plus the two named choice
            // lists.
            _kiMaske = KiMaskenanmeldung.Fuer("Form_Emissionskatalog", () => _kiSicht, new KiMaskenhaken
            {
                Auffrischen = () => InvokeAsync(StateHasChanged),
                Pruefen = () => _statusFehler ? _status : "",
            }, ("emissionsart", ArtWahl), ("emissionswert", WertWahl));
        }

        /// <summary>
        /// Releases the KI registration made in OnInitialized.
        /// </summary>
        public void Dispose() => _kiMaske?.Dispose();

        /// <summary>
        /// Entry IDs are invariant-culture ID strings; the label "Kürzel – Name" matches the
        /// dropdown built in BuildRenderTree.
        /// </summary>
        private IReadOnlyList<KiWahleintrag> ArtWahl()
            => _arten.Select(a => new KiWahleintrag(a.ID.ToString(CultureInfo.InvariantCulture), a.Kuerzel + " – " + a.Name)).ToList();

        /// <summary>
        /// Entries for the values of the current kind only, since `_werte` is reloaded on every
        /// kind change.
        /// </summary>
        private IReadOnlyList<KiWahleintrag> WertWahl()
            => _werte.Select(w => new KiWahleintrag(w.ID.ToString(CultureInfo.InvariantCulture), WertText(w))).ToList();

        /// <summary>
        /// The value is formatted with "G" in the current culture, or a dash when null, then joined
        /// to the origin text; 12.5 under a German culture gives "12,5 · " followed by
        /// Herkunftstext.
        /// </summary>
        private static string WertText(EmissionswertModel w)
            => (w.Wert.HasValue ? w.Wert.Value.ToString("G", CultureInfo.CurrentCulture) : "—") + " · " + w.Herkunftstext;

        /// <summary>
        /// Prüft eine Art vor dem Speichern: Kürzel gesetzt und unter den übrigen Arten nicht
        /// vergeben (ohne Rücksicht auf Groß-/Kleinschreibung), GWP nicht negativ. Leer, wenn sie
        /// stimmt, sonst der Grund.
        /// </summary>
        public static string ArtPruefen(Eingabe e, IEnumerable<EmissionsartModel> arten,
            string kuerzelLeer, string kuerzelVergeben, string gwpUngueltig)
        {
            // A null Kuerzel counts as empty, and trimming makes whitespace-only input fail as
            // empty.
            string k = (e.Kuerzel ?? "").Trim();
            if (k.Length == 0) return kuerzelLeer;
            // The kind being edited is skipped by ID, while a new kind (ArtId null) compares
            // against 0; for example, editing ID 3 as "co2" while ID 5 holds " CO2 " returns
            // kuerzelVergeben.
            if ((arten ?? Enumerable.Empty<EmissionsartModel>()).Any(a => a.ID != (e.ArtId ?? 0)
                    && string.Equals((a.Kuerzel ?? "").Trim(), k, StringComparison.OrdinalIgnoreCase)))
                return kuerzelVergeben;
            // A missing GWP passes; a negative value or NaN is rejected.
            if (e.Gwp.HasValue && (e.Gwp.Value < 0 || double.IsNaN(e.Gwp.Value))) return gwpUngueltig;
            return "";
        }

        /// <summary>Prüft einen Wert vor dem Speichern: eine Art ist gewählt und eine Zahl gesetzt.</summary>
        public static string WertPruefen(Eingabe e, string keineArt, string ohneZahl)
        {
            // Checked first, so a value without a kind reports keineArt even when the number is
            // also missing.
            if (!e.ArtId.HasValue) return keineArt;
            if (!e.Wert.HasValue || double.IsNaN(e.Wert.Value)) return ohneZahl;
            return "";
        }

        /// <summary>
        /// A null delegate or null result leaves an empty list rather than null.
        /// </summary>
        private void ArtenLaden() => _arten = Arten?.Invoke() ?? Array.Empty<EmissionsartModel>();

        /// <summary>
        /// Copies the kind with this ID into `_e`, or clears all kind fields when the ID is null or
        /// not found. It then fetches that kind's values and selects the first one, so every kind
        /// change also replaces the value fields.
        /// </summary>
        private void ArtWaehlen(int? id)
        {
            EmissionsartModel a = id.HasValue ? _arten.FirstOrDefault(x => x.ID == id.Value) : null;
            _e.ArtId = a?.ID;
            _e.Kuerzel = a?.Kuerzel ?? "";
            _e.Name = a?.Name ?? "";
            // With no kind selected, the unit falls back to the first entry of EINHEITEN.
            _e.Einheit = a?.Einheit ?? EINHEITEN[0];
            _e.Gwp = a != null ? a.Co2Aequivalent : null;
            _e.ArtQuelle = a?.AequivalentQuelle ?? "";
            // Values are fetched only for an existing kind and only when the delegate is set;
            // otherwise the list becomes empty.
            _werte = a != null && Werte != null ? Werte(a.ID) ?? Array.Empty<EmissionswertModel>() : Array.Empty<EmissionswertModel>();
            // An empty value list passes null, which clears the value fields for a new value.
            WertWaehlen(_werte.FirstOrDefault()?.ID);
        }

        /// <summary>
        /// Copies the value with this ID into `_e`, or resets all value fields when the ID is null
        /// or not in `_werte`.
        /// </summary>
        private void WertWaehlen(int? id)
        {
            EmissionswertModel w = id.HasValue ? _werte.FirstOrDefault(x => x.ID == id.Value) : null;
            _e.WertId = w?.ID;
            _e.Wert = w?.Wert;
            _e.WertQuelle = w?.QuelleText ?? "";
            _e.WertIstCo2e = w?.IstCo2e ?? false;
            // The template flag is read from the model's IstAuslieferung.
            _e.WertAlsVorlage = w?.IstAuslieferung ?? false;
        }

        /// <summary>
        /// Without the delegate nothing happens, not even a status update.
        /// </summary>
        private void BeiArtSpeichern()
        {
            if (ArtSpeichern == null) return;
            // The check uses the cached `_arten`, so duplicates are judged against the list as
            // last loaded.
            string grund = ArtPruefen(_e, _arten, GrundKuerzelLeer, GrundKuerzelVergeben, GrundGwpUngueltig);
            if (grund.Length == 0)
            {
                // A new kind is sent with ID 0 and a missing GWP as 0. IstPflicht cannot be edited
                // here: it is carried over from the stored kind, and a new kind gets false.
                var art = new EmissionsartModel
                {
                    ID = _e.ArtId ?? 0,
                    Kuerzel = _e.Kuerzel.Trim(),
                    Name = _e.Name.Trim(),
                    Einheit = _e.Einheit,
                    Co2Aequivalent = _e.Gwp ?? 0,
                    AequivalentQuelle = _e.ArtQuelle.Trim(),
                    IstPflicht = _arten.FirstOrDefault(a => a.ID == (_e.ArtId ?? 0))?.IstPflicht ?? false,
                };
                // A null reply from the host counts as success.
                grund = ArtSpeichern(art) ?? "";
                if (grund.Length == 0)
                {
                    _geaendert = true;
                    // The kinds are reloaded and the saved one is found again by Kürzel, since a
                    // new kind's ID is known only to the host; if none matches, the form becomes
                    // blank.
                    ArtenLaden();
                    ArtWaehlen(_arten.FirstOrDefault(a => string.Equals(a.Kuerzel, art.Kuerzel, StringComparison.OrdinalIgnoreCase))?.ID);
                }
            }
            // Runs on every path after the delegate check, so success clears the banner and any
            // reason shows it.
            Melden(grund);
        }

        /// <summary>
        /// Returns without changing the status when no stored kind is selected or no delegate is
        /// set.
        /// </summary>
        private void BeiArtLoeschen()
        {
            EmissionsartModel a = _arten.FirstOrDefault(x => x.ID == (_e.ArtId ?? 0));
            if (ArtLoeschen == null || a == null) return;
            // A mandatory kind never reaches the host; its reason is reported instead.
            string grund = a.IstPflicht ? GrundPflichtLoeschen : ArtLoeschen(a) ?? "";
            if (grund.Length == 0)
            {
                _geaendert = true;
                ArtenLaden();
                // After a delete the first remaining kind is selected, or a blank form if none is
                // left.
                ArtWaehlen(_arten.FirstOrDefault()?.ID);
            }
            Melden(grund);
        }

        /// <summary>
        /// Saves the value fields for the selected kind; nothing happens without the delegate.
        /// </summary>
        private void BeiWertSpeichern()
        {
            if (WertSpeichern == null) return;
            string grund = WertPruefen(_e, GrundKeineArt, GrundOhneZahl);
            if (grund.Length == 0)
            {
                // `_e.ArtId` has a value here because WertPruefen returns empty only then. Every
                // value is sent as active, and a new value has ID 0.
                var wert = new EmissionswertModel
                {
                    ID = _e.WertId ?? 0,
                    EmissionsartId = _e.ArtId.Value,
                    Wert = _e.Wert,
                    QuelleText = _e.WertQuelle.Trim(),
                    IstCo2e = _e.WertIstCo2e,
                    IstAktiv = true,
                };
                // The template flag travels as the second argument, not inside the model.
                grund = WertSpeichern(wert, _e.WertAlsVorlage) ?? "";
                if (grund.Length == 0)
                {
                    _geaendert = true;
                    // Reloads the same kind's values; the selection then moves to the first value,
                    // not necessarily the one just saved.
                    ArtWaehlen(_e.ArtId);
                }
            }
            Melden(grund);
        }

        /// <summary>
        /// Returns without status change when no selected value is found in `_werte` or no delegate
        /// is set.
        /// </summary>
        private void BeiWertLoeschen()
        {
            EmissionswertModel w = _werte.FirstOrDefault(x => x.ID == (_e.WertId ?? 0));
            if (WertLoeschen == null || w == null) return;
            string grund = WertLoeschen(w) ?? "";
            if (grund.Length == 0)
            {
                _geaendert = true;
                // Fetches the value list again; the selection moves to its first entry.
                ArtWaehlen(_e.ArtId);
            }
            Melden(grund);
        }

        /// <summary>
        /// Reports `_e.Kuerzel`, the current input text, which may be unsaved.
        /// </summary>
        private async Task BeiUebernehmen()
        {
            // The mode is handed over only when it was changed here.
            if (_e.AlsCo2e != AlsCo2e && ModusSetzen != null)
            {
                ModusSetzen(_e.AlsCo2e);
                // A handed-over mode change counts as a change for the caller.
                _geaendert = true;
            }
            await Geschlossen.InvokeAsync(new EmissionskatalogErgebnis(_geaendert, _e.Kuerzel));
        }

        /// <summary>
        /// Cancel reports the Kuerzel parameter, the preselection given by the host, and drops a
        /// changed mode toggle; earlier host writes are still reported through `_geaendert`.
        /// </summary>
        private Task BeiSchliessen() => Geschlossen.InvokeAsync(new EmissionskatalogErgebnis(_geaendert, Kuerzel));

        /// <summary>
        /// An empty reason clears the banner; any other text shows it as an error.
        /// </summary>
        private void Melden(string grund)
        {
            _status = grund;
            _statusFehler = grund.Length > 0;
        }

        /// <summary>
        /// The layout is built by hand with fixed sequence numbers: header, context line, form
        /// grid, error banner, action bar, then the cancel and accept bar. Conditional blocks keep
        /// their numbers whether or not they are emitted.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-dialog");
            builder.AddAttribute(2, "tabindex", "-1");
            // Escape acts like Abbrechen; every other key is ignored.
            builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, e => e.Key == "Escape" ? BeiSchliessen() : Task.CompletedTask));
            builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

            builder.OpenElement(5, "div");
            // Without a title the header gets a modifier class and both the heading and the close
            // cross are left out.
            builder.AddAttribute(6, "class", "epos-dialog-kopf " + (string.IsNullOrEmpty(TitelText) ? "epos-dialog-kopf--ohnetitel" : ""));
            if (!string.IsNullOrEmpty(TitelText))
            {
                builder.OpenElement(7, "h1");
                builder.AddAttribute(8, "class", "epos-dialog-titel");
                builder.AddContent(9, TitelText);
                builder.CloseElement();
            }
            // The help button is rendered in every case, with or without a title.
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
            // With no carrier name, the catalog-administration text is shown; otherwise the
            // carrier name is formatted into KontextTraegerText.
            builder.AddComponentParameter(15, "Text", string.IsNullOrEmpty(Traeger)
                ? KontextVerwaltungText
                : string.Format(CultureInfo.CurrentCulture, KontextTraegerText, Traeger));
            builder.CloseComponent();

            builder.OpenComponent<Formularraster>(16);
            // The form content is a child fragment with its own builder; its sequence numbers
            // continue from the outer ones.
            builder.AddAttribute(17, "KindInhalt", (RenderFragment)(inhalt =>
            {
                inhalt.OpenComponent<Schalter>(18);
                inhalt.AddComponentParameter(19, "Bezeichnung", LabelModus);
                inhalt.AddComponentParameter(20, "Wert", _e.AlsCo2e);
                // The toggle only writes `_e`; the host learns of it in BeiUebernehmen.
                inhalt.AddComponentParameter(21, "WertChanged", EventCallback.Factory.Create<bool>(this, w => { _e.AlsCo2e = w; }));
                inhalt.CloseComponent();

                inhalt.OpenComponent<Auswahlfeld>(22);
                inhalt.AddComponentParameter(23, "Bezeichnung", LabelArt);
                // Entries are rebuilt from `_arten` on each render, so a reload shows up on the
                // next render.
                inhalt.AddComponentParameter(24, "Eintraege", (IReadOnlyList<(int Id, string Name)>)_arten.Select(a => (a.ID, a.Kuerzel + " – " + a.Name)).ToList());
                inhalt.AddComponentParameter(25, "Auswahl", _e.ArtId);
                // Changing the kind reloads its values and clears any shown reason.
                inhalt.AddComponentParameter(26, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, id => { ArtWaehlen(id); Melden(""); }));
                inhalt.CloseComponent();

                Text(inhalt, 27, LabelKuerzel, _e.Kuerzel, w => _e.Kuerzel = w);
                Text(inhalt, 28, LabelName, _e.Name, w => _e.Name = w);

                inhalt.OpenComponent<Auswahlfeld>(29);
                inhalt.AddComponentParameter(30, "Bezeichnung", LabelEinheit);
                inhalt.AddComponentParameter(31, "Eintraege", (IReadOnlyList<(int Id, string Name)>)EINHEITEN.Select((n, i) => (i, n)).ToList());
                // The unit is shown by index: an unknown unit gives -1 from FindIndex, which
                // Math.Max turns into 0, so the first unit is displayed while `_e.Einheit` stays
                // unchanged until the user picks one.
                inhalt.AddComponentParameter(32, "Auswahl", (int?)Math.Max(0, EINHEITEN.ToList().FindIndex(n => string.Equals(n, _e.Einheit, StringComparison.OrdinalIgnoreCase))));
                // A cleared selection maps to the first unit.
                inhalt.AddComponentParameter(33, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, i => { _e.Einheit = EINHEITEN[i ?? 0]; }));
                inhalt.CloseComponent();

                Zahl(inhalt, 34, LabelGwp, _e.Gwp, w => _e.Gwp = w);
                Text(inhalt, 35, LabelArtQuelle, _e.ArtQuelle, w => _e.ArtQuelle = w);

                inhalt.OpenComponent<Auswahlfeld>(36);
                inhalt.AddComponentParameter(37, "Bezeichnung", LabelWertwahl);
                inhalt.AddComponentParameter(38, "Eintraege", (IReadOnlyList<(int Id, string Name)>)_werte.Select(w => (w.ID, WertText(w))).ToList());
                inhalt.AddComponentParameter(39, "Auswahl", _e.WertId);
                // Changing the value selection refills only the value fields and clears the
                // banner.
                inhalt.AddComponentParameter(40, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, id => { WertWaehlen(id); Melden(""); }));
                inhalt.CloseComponent();

                // The value field shows the selected kind's unit.
                Zahl(inhalt, 41, LabelWert, _e.Wert, w => _e.Wert = w, _e.Einheit);
                Text(inhalt, 42, LabelWertQuelle, _e.WertQuelle, w => _e.WertQuelle = w);
                Schalten(inhalt, 43, LabelWertCo2e, _e.WertIstCo2e, w => _e.WertIstCo2e = w);
                Schalten(inhalt, 44, LabelVorlage, _e.WertAlsVorlage, w => _e.WertAlsVorlage = w);
            }));
            builder.CloseComponent();

            // The banner appears only for a non-empty reason.
            if (_statusFehler)
            {
                builder.OpenComponent<Warnbanner>(45);
                builder.AddComponentParameter(46, "Stufe", WarnStufe.Fehler);
                builder.AddComponentParameter(47, "Text", _status);
                builder.CloseComponent();
            }

            builder.OpenElement(48, "div");
            builder.AddAttribute(49, "class", "epos-leiste");
            // "New kind" clears the kind selection, which also empties the value list and the
            // value fields.
            Knopf(builder, 50, ArtNeuText, ArtSpeichern != null, () => { ArtWaehlen(null); Melden(""); });
            Knopf(builder, 51, GruppeArten + ": " + SpeichernText, ArtSpeichern != null, BeiArtSpeichern);
            // Delete buttons need both the host delegate and a selected stored entry.
            Knopf(builder, 52, ArtLoeschenText, ArtLoeschen != null && _e.ArtId.HasValue, BeiArtLoeschen);
            // "New value" keeps the kind but clears the value fields, so the next save creates a
            // value with ID 0.
            Knopf(builder, 53, WertNeuText, WertSpeichern != null && _e.ArtId.HasValue, () => { WertWaehlen(null); Melden(""); });
            Knopf(builder, 54, GruppeWerte + ": " + SpeichernText, WertSpeichern != null && _e.ArtId.HasValue, BeiWertSpeichern);
            Knopf(builder, 55, WertLoeschenText, WertLoeschen != null && _e.WertId.HasValue, BeiWertLoeschen);
            builder.CloseElement();

            builder.OpenElement(56, "div");
            builder.AddAttribute(57, "class", "epos-leiste");
            builder.OpenElement(58, "button");
            builder.AddAttribute(59, "type", "button");
            builder.AddAttribute(60, "class", "epos-knopf");
            // Abbrechen behaves like Escape and the close cross.
            builder.AddAttribute(61, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiSchliessen));
            builder.AddContent(62, AbbrechenText);
            builder.CloseElement();
            builder.OpenElement(63, "button");
            builder.AddAttribute(64, "type", "button");
            builder.AddAttribute(65, "class", "epos-knopf epos-knopf--primaer");
            // Accept may hand over the mode before closing; see BeiUebernehmen.
            builder.AddAttribute(66, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BeiUebernehmen));
            builder.AddContent(67, UebernehmenText);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// A null from the field is stored as empty text, keeping the fields non-null for the Trim
        /// calls in the save handlers.
        /// </summary>
        private void Text(RenderTreeBuilder b, int seq, string label, string wert, Action<string> setzen)
        {
            b.OpenComponent<Textfeld>(seq);
            b.AddComponentParameter(1, "Bezeichnung", label);
            b.AddComponentParameter(2, "Wert", wert);
            b.AddComponentParameter(3, "WertChanged", EventCallback.Factory.Create<string>(this, w => setzen(w ?? "")));
            b.CloseComponent();
        }

        /// <summary>
        /// An empty einheit means the number field shows no unit.
        /// </summary>
        private void Zahl(RenderTreeBuilder b, int seq, string label, double? wert, Action<double?> setzen, string einheit = "")
        {
            b.OpenComponent<Zahlenfeld>(seq);
            b.AddComponentParameter(1, "Bezeichnung", label);
            b.AddComponentParameter(2, "Wert", wert);
            b.AddComponentParameter(3, "Einheit", einheit);
            // Passes the field's nullable value straight through, so clearing the field stores
            // null.
            b.AddComponentParameter(4, "WertChanged", EventCallback.Factory.Create<double?>(this, setzen));
            b.CloseComponent();
        }

        private void Schalten(RenderTreeBuilder b, int seq, string label, bool wert, Action<bool> setzen)
        {
            b.OpenComponent<Schalter>(seq);
            b.AddComponentParameter(1, "Bezeichnung", label);
            b.AddComponentParameter(2, "Wert", wert);
            b.AddComponentParameter(3, "WertChanged", EventCallback.Factory.Create<bool>(this, setzen));
            b.CloseComponent();
        }

        /// <summary>
        /// Renders a plain button whose disabled attribute is the negation of aktiv.
        /// </summary>
        private void Knopf(RenderTreeBuilder b, int seq, string text, bool aktiv, Action klick)
        {
            b.OpenElement(seq, "button");
            b.AddAttribute(1, "type", "button");
            b.AddAttribute(2, "class", "epos-knopf");
            b.AddAttribute(3, "disabled", !aktiv);
            b.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, klick));
            b.AddContent(5, text);
            b.CloseElement();
        }

        /// <summary>
        /// Focuses the root div once after the first render so Escape works without a click; the
        /// true argument asks the browser not to scroll.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender && _ersterAufbau)
            {
                _ersterAufbau = false;
                await _wurzel.FocusAsync(true);
            }
        }
    }
}
