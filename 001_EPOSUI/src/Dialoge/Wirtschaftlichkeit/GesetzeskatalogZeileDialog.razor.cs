/*
 * Blazor dialog for creating or editing one parameter row of a law catalog, with its markup built
 * by hand in BuildRenderTree. OnParametersSet copies the parameters into private working fields on
 * the first build only. The input handlers then change those fields, and in new mode a known key
 * fills in the class, the source and a unit suggestion from Vorschlagsdaten. The same handlers are
 * exposed to the KI through a view registered with KiMaskenanmeldung, and that registration is
 * released in Dispose. OK runs the Sperrgrund check, then Sammeln, then the optional Pruefen
 * callback, and finally Geschlossen with the values; Cancel and Escape invoke Geschlossen with
 * null.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WindowsFormsApplication1;
using Res = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Wirtschaftlichkeit
{
    /// <summary>
    /// Dialog „Parameter-Zeile" des Gesetzeskatalogs: mit <see cref="IstNeu"/> die Anlagemaske, sonst die
    /// Bearbeitung der Zeile <see cref="Id"/>.
    /// </summary>
    public class GesetzeskatalogZeileDialog : ComponentBase, IDisposable
    {
        /// <summary>
        /// Caps the key suggestion buttons: SchluesselTreffer takes at most this many matches.
        /// </summary>
        private const int SCHLUESSELTREFFER_HOECHSTENS = 6;

        /// <summary>
        /// In edit mode the key is read-only, the class selection is inactive, the unit hint row is
        /// hidden and Sperrgrund is always null.
        /// </summary>
        [Parameter] public bool IstNeu { get; set; }
        [Parameter] public int Id { get; set; }
        /// <summary>
        /// Also read again by Sammeln in edit mode, where the trimmed parameter is returned instead
        /// of the working field.
        /// </summary>
        [Parameter] public string Schluessel { get; set; } = "";
        /// <summary>Vorbelegte Pflichtklasse nur im Neu-Modus; in der Bearbeitung ist die Klasse schreibgeschuetzt.</summary>
        [Parameter] public string Klasse { get; set; } = "";
        [Parameter] public int JahrVon { get; set; }
        /// <summary>
        /// Nullable; a null value passes unchanged through _wert into Zeilenwerte.
        /// </summary>
        [Parameter] public double? Wert { get; set; }
        [Parameter] public string Einheit { get; set; } = "";
        /// <summary>
        /// Matched ordinally against Statuswerte by Suchen in both modes, so an unknown status
        /// selects the first entry.
        /// </summary>
        [Parameter] public string Status { get; set; } = "";
        [Parameter] public string Quelle { get; set; } = "";

        /// <summary>Die Klassen als Paar aus gespeichertem Wert und Anzeigename.</summary>
        [Parameter] public IReadOnlyList<(string Datum, string Anzeige)> Klassen { get; set; } = System.Array.Empty<(string, string)>();
        /// <summary>Die Mengen: die regulierten Einheiten, die geschlossene Status-Menge, die Schluesselvorschlaege.</summary>
        [Parameter] public IReadOnlyList<string> Einheiten { get; set; } = System.Array.Empty<string>();
        [Parameter] public IReadOnlyList<string> Statuswerte { get; set; } = System.Array.Empty<string>();
        /// <summary>
        /// Serves three purposes: exact key lookup through Stand, the key list scanned for
        /// SchluesselTreffer, and the input to GesetzKatalog.EinheitVorschlagen.
        /// </summary>
        [Parameter] public GesetzVorschlagsdaten Vorschlagsdaten { get; set; } = GesetzVorschlagsdaten.Leer;

        /// <summary>Pruefung der gesammelten Zeile; liefert <c>null</c> bei Freigabe, sonst den Fehlertext.</summary>
        [Parameter] public Func<Zeilenwerte, Task<string?>>? Pruefen { get; set; }

        /// <summary>Abschluss des Dialogs: die gesammelten Werte beim OK, <c>null</c> beim Abbrechen
        /// (Escape gleich Abbrechen).</summary>
        [Parameter] public EventCallback<Zeilenwerte?> Geschlossen { get; set; }

        /// <summary>
        /// Each display text defaults to a resource entry and can be overridden by the caller.
        /// </summary>
        [Parameter] public string TitelNeu { get; set; } = Res.GESETZ_DLG_TITEL_NEU;
        [Parameter] public string TitelAendern { get; set; } = Res.GESETZ_DLG_TITEL_AENDERN;
        [Parameter] public string LabelSchluessel { get; set; } = Res.GESETZ_SP_SCHLUESSEL;
        [Parameter] public string LabelKlasse { get; set; } = Res.GESETZ_LBL_KLASSE;
        [Parameter] public string LabelJahr { get; set; } = Res.GESETZ_SP_JAHRVON;
        [Parameter] public string LabelWert { get; set; } = Res.GESETZ_SP_WERT;
        [Parameter] public string HinweisWertLeer { get; set; } = Res.GESETZ_LBL_WERT_LEER;
        [Parameter] public string LabelEinheit { get; set; } = Res.GESETZ_SP_EINHEIT;
        [Parameter] public string LabelStatus { get; set; } = Res.GESETZ_SP_STATUS;
        [Parameter] public string LabelQuelle { get; set; } = Res.GESETZ_SP_QUELLE;
        [Parameter] public string OkText { get; set; } = Res.SIM_BTN_OK;
        [Parameter] public string AbbrechenText { get; set; } = Res.ALLG_BTN_ABBRECHEN;
        [Parameter] public string PlatzhalterWaehlen { get; set; } = Res.GESETZ_PLATZHALTER_WAEHLEN;
        [Parameter] public string TextSchluesselVorhanden { get; set; } = Res.GESETZ_SCHLUESSEL_VORHANDEN;
        /// <summary>
        /// Format templates: VorlageHinweisSchluessel receives the key and the start year as
        /// arguments 0 and 1; the two following templates receive the class display name.
        /// </summary>
        [Parameter] public string VorlageHinweisSchluessel { get; set; } = Res.GESETZ_EINHEIT_HINWEIS_SCHLUESSEL;
        [Parameter] public string VorlageHinweisBereich { get; set; } = Res.GESETZ_EINHEIT_HINWEIS_BEREICH;
        [Parameter] public string VorlagePflichtWechsel { get; set; } = Res.GESETZ_EINHEIT_PFLICHT_WECHSEL;
        [Parameter] public string TextPflichtBereich { get; set; } = Res.GESETZ_EINHEIT_PFLICHT_BEREICH;
        [Parameter] public string TextPflichtOhne { get; set; } = Res.GESETZ_EINHEIT_PFLICHT_OHNE;
        [Parameter] public string TextIhreWahl { get; set; } = Res.GESETZ_EINHEIT_IHRE_WAHL;
        [Parameter] public string TextVorschlagUebernehmen { get; set; } = Res.GESETZ_EINHEIT_VORSCHLAG_UEBERNEHMEN;
        [Parameter] public string TextSperreBereich { get; set; } = Res.GESETZ_SPERRE_BEREICH;
        [Parameter] public string TextSperreEinheit { get; set; } = Res.GESETZ_SPERRE_EINHEIT;

        // KI-Anmeldung der Maske und die Sicht der KI auf ihre Felder; beide leben, solange der Dialog offen ist.
        private EPOS.UI.Dienste.KiMaskenanmeldung? _kiMaske;
        /// <summary>
        /// Created lazily by KiSicht and then reused, so every KI read and write goes through the
        /// same delegates.
        /// </summary>
        private GesetzeskatalogZeileKiSicht? _kiSicht;

        /// <summary>
        /// Stays true until the first render completes, so only the first OnParametersSet copies
        /// parameters in. Later parameter updates from the parent therefore never overwrite what
        /// the user has typed.
        /// </summary>
        private bool _ersterAufbau = true;
        private Microsoft.AspNetCore.Components.ElementReference _wurzel;
        private string _schluessel = "";
        private int? _jahr;
        private double? _wert;
        /// <summary>
        /// The three indexes are positions in Klassen, Einheiten and Statuswerte; null means
        /// nothing is selected.
        /// </summary>
        private int? _klasseIndex;
        private int? _einheitIndex;
        private int? _statusIndex;
        private string _quelle = "";
        /// <summary>Die Einheit wurde in der Neuanlage selbst gewaehlt; sonst gilt der Vorschlag.</summary>
        private bool _einheitGewaehlt;
        /// <summary>Handgewaehlte Werte sind reines Eingabeergebnis. Die Herleitung aus dem Schluessel fuellt nur Felder,
        /// die der Nutzer noch nicht selbst gesetzt hat.</summary>
        private bool _klasseGewaehlt;
        /// <summary>
        /// Set as soon as the user edits the source, which stops SchluesselNachziehen from
        /// overwriting it.
        /// </summary>
        private bool _quelleGewaehlt;
        private string _meldung = "";
        /// <summary>
        /// Names of fields that currently report invalid input through FehlerZustand, keyed by the
        /// Feldname they pass, which is their label text.
        /// </summary>
        private readonly HashSet<string> _fehlerFelder = new();
        /// <summary>
        /// While any field is listed, the save bar gets OkErlaubt false.
        /// </summary>
        private bool _fehlerhaft => _fehlerFelder.Count > 0;

        private string Titel => IstNeu ? TitelNeu : TitelAendern;

        /// <summary>
        /// Read-only access to the current warning text; an empty string means no banner is shown.
        /// </summary>
        public string Meldung => _meldung;

        /// <summary>
        /// The selection components work with (index, text) pairs, so the index maps back to
        /// Klassen[i].Datum. The list is rebuilt on every access.
        /// </summary>
        private IReadOnlyList<(int, string)> KlassenEintraege
            => Klassen.Select((k, i) => (i, k.Anzeige)).ToList();

        private IReadOnlyList<(int, string)> EinheitEintraege
            => Einheiten.Select((e, i) => (i, e)).ToList();

        private IReadOnlyList<(int, string)> StatusEintraege
            => Statuswerte.Select((s, i) => (i, s)).ToList();

        /// <summary>
        /// Sequence numbers are fixed literals. The order is: root div with key handler and element
        /// reference, optional warning banner, first grid (key, key suggestions, class, year,
        /// value), value hint, second grid (unit plus hint, status, source), save bar.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-dialog epos-gesetz-zeile");
            // tabindex -1 makes the div focusable, so OnAfterRenderAsync can focus it and an
            // Escape press reaches BeiTaste.
            builder.AddAttribute(2, "tabindex", "-1");
            builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
            // The captured reference is what OnAfterRenderAsync focuses.
            builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

            // The banner is shown only while a message exists; most input handlers clear _meldung,
            // so it disappears on the next edit.
            if (_meldung.Length > 0)
            {
                builder.OpenComponent<Warnbanner>(5);
                builder.AddComponentParameter(6, "Stufe", WarnStufe.Warnung);
                builder.AddComponentParameter(7, "Text", _meldung);
                builder.CloseComponent();
            }

            builder.OpenComponent<Formularraster>(8);
            builder.AddAttribute(9, "KindInhalt", (RenderFragment)(inhalt =>
            {
                inhalt.OpenComponent<Textfeld>(10);
                inhalt.AddComponentParameter(11, "Bezeichnung", LabelSchluessel);
                inhalt.AddComponentParameter(12, "Wert", _schluessel);
                // Callbacks created with this as receiver make Blazor re-render the component
                // after the handler runs, so the handlers never call StateHasChanged themselves.
                inhalt.AddComponentParameter(13, "WertChanged", EventCallback.Factory.Create<string>(this, BeiSchluessel));
                inhalt.AddComponentParameter(14, "Hoechstlaenge", (int?)60);
                // The key identifies the row, so it cannot be edited in edit mode.
                inhalt.AddComponentParameter(15, "NurLesen", !IstNeu);
                inhalt.CloseComponent();

                // SchluesselTreffer is a computed property, so the query runs once here and again
                // for the loop.
                if (SchluesselTreffer.Count > 0)
                {
                    inhalt.OpenElement(16, "p");
                    inhalt.AddAttribute(17, "class", "epos-herleitung epos-gesetz-schluesselvorschlaege");
                    inhalt.OpenElement(18, "span");
                    inhalt.AddAttribute(19, "class", "epos-herleitung-text");
                    inhalt.AddContent(20, TextSchluesselVorhanden);
                    inhalt.CloseElement();
                    foreach (var treffer in SchluesselTreffer)
                    {
                        inhalt.OpenElement(21, "button");
                        inhalt.AddAttribute(22, "type", "button");
                        inhalt.AddAttribute(23, "class", "epos-knopf epos-vorschlag");
                        // Each foreach iteration has its own treffer variable, so each button
                        // passes its own key. BeiSchluessel then finds an exact Stand, and the
                        // suggestion row vanishes on the next render.
                        inhalt.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => BeiSchluessel(treffer)));
                        // Keys the buttons by their text, so the renderer keeps them matched as
                        // the hit list changes while typing.
                        inhalt.SetKey(treffer);
                        inhalt.AddContent(25, treffer);
                        inhalt.CloseElement();
                    }
                    inhalt.CloseElement();
                }

                inhalt.OpenComponent<Auswahlfeld>(26);
                inhalt.AddComponentParameter(27, "Bezeichnung", LabelKlasse);
                inhalt.AddComponentParameter(28, "Eintraege", KlassenEintraege);
                inhalt.AddComponentParameter(29, "Auswahl", _klasseIndex);
                inhalt.AddComponentParameter(30, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiKlasseGewaehlt));
                inhalt.AddComponentParameter(31, "Aktiv", IstNeu);
                // The placeholder appears only in new mode while no class is selected.
                inhalt.AddComponentParameter(32, "Platzhalter", IstNeu && !_klasseIndex.HasValue ? PlatzhalterWaehlen : null);
                inhalt.CloseComponent();

                inhalt.OpenComponent<Ganzzahlfeld>(33);
                inhalt.AddComponentParameter(34, "Bezeichnung", LabelJahr);
                inhalt.AddComponentParameter(35, "Wert", _jahr);
                inhalt.AddComponentParameter(36, "WertChanged", EventCallback.Factory.Create<int?>(this, BeiJahr));
                // The year field enforces 1990 to 2100 and reports violations through BeiFehler
                // under LabelJahr.
                inhalt.AddComponentParameter(37, "Min", (int?)1990);
                inhalt.AddComponentParameter(38, "Max", (int?)2100);
                inhalt.AddComponentParameter(39, "Feldname", LabelJahr);
                inhalt.AddComponentParameter(40, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, BeiFehler));
                inhalt.CloseComponent();

                inhalt.OpenComponent<Zahlenfeld>(41);
                inhalt.AddComponentParameter(42, "Bezeichnung", LabelWert);
                inhalt.AddComponentParameter(43, "Wert", _wert);
                inhalt.AddComponentParameter(44, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiWert));
                inhalt.AddComponentParameter(45, "Feldname", LabelWert);
                inhalt.AddComponentParameter(46, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, BeiFehler));
                inhalt.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<Herleitungszeile>(47);
            builder.AddComponentParameter(48, "Text", HinweisWertLeer);
            builder.CloseComponent();

            builder.OpenComponent<Formularraster>(49);
            builder.AddAttribute(50, "KindInhalt", (RenderFragment)(inhalt =>
            {
                inhalt.OpenComponent<Auswahlfeld>(51);
                inhalt.AddComponentParameter(52, "Bezeichnung", LabelEinheit);
                inhalt.AddComponentParameter(53, "Eintraege", EinheitEintraege);
                // Shows WirksameEinheit rather than _einheitIndex. In new mode without an own
                // choice, a suggested unit found at, for example, index 2 of Einheiten is
                // displayed as selected even though _einheitIndex is null.
                inhalt.AddComponentParameter(54, "Auswahl", Stelle(Einheiten, WirksameEinheit));
                inhalt.AddComponentParameter(55, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiEinheit));
                inhalt.AddComponentParameter(56, "Platzhalter", IstNeu ? PlatzhalterWaehlen : null);
                inhalt.CloseComponent();

                // The unit hint row exists only in new mode, because Vorschlag is Keiner
                // otherwise.
                if (IstNeu)
                {
                    var vorschlag = Vorschlag;
                    // With an own choice, a takeover button is offered only when the suggestion is
                    // non-empty, is in Einheiten and differs from the chosen unit; otherwise only
                    // the "your choice" text is shown.
                    if (_einheitGewaehlt)
                    {
                        if (vorschlag.Einheit.Length > 0 && Stelle(Einheiten, vorschlag.Einheit) is not null
                            && !string.Equals(vorschlag.Einheit, WirksameEinheit, System.StringComparison.Ordinal))
                        {
                            inhalt.OpenComponent<Vorschlagszeile>(57);
                            inhalt.AddComponentParameter(58, "Text", TextIhreWahl);
                            inhalt.AddComponentParameter(59, "Knopftext", string.Format(TextVorschlagUebernehmen, vorschlag.Einheit));
                            inhalt.AddComponentParameter(60, "Uebernommen", EventCallback.Factory.Create(this, VorschlagUebernehmen));
                            inhalt.CloseComponent();
                        }
                        else
                        {
                            inhalt.OpenElement(61, "p");
                            inhalt.AddAttribute(62, "class", "epos-herleitung epos-gesetz-einheit-hinweis");
                            inhalt.OpenElement(63, "span");
                            inhalt.AddAttribute(64, "class", "epos-herleitung-text");
                            inhalt.AddContent(65, TextIhreWahl);
                            inhalt.CloseElement();
                            inhalt.CloseElement();
                        }
                    }
                    else
                    {
                        // Without an own choice the hint explains where the suggestion comes from.
                        // An empty suggestion adds the pflicht CSS modifier, marking that a unit
                        // still has to be chosen.
                        inhalt.OpenElement(66, "p");
                        inhalt.AddAttribute(67, "class", "epos-herleitung epos-gesetz-einheit-hinweis"
                            + (vorschlag.Einheit.Length == 0 ? " epos-gesetz-einheit-hinweis--pflicht" : ""));
                        inhalt.OpenElement(68, "span");
                        inhalt.AddAttribute(69, "class", "epos-herleitung-text");
                        inhalt.AddContent(70, EinheitHinweis(vorschlag));
                        inhalt.CloseElement();
                        inhalt.CloseElement();
                    }
                }

                inhalt.OpenComponent<Auswahlfeld>(71);
                inhalt.AddComponentParameter(72, "Bezeichnung", LabelStatus);
                inhalt.AddComponentParameter(73, "Eintraege", StatusEintraege);
                inhalt.AddComponentParameter(74, "Auswahl", _statusIndex);
                inhalt.AddComponentParameter(75, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiStatus));
                inhalt.CloseComponent();

                inhalt.OpenComponent<Textfeld>(76);
                inhalt.AddComponentParameter(77, "Bezeichnung", LabelQuelle);
                inhalt.AddComponentParameter(78, "Wert", _quelle);
                inhalt.AddComponentParameter(79, "WertChanged", EventCallback.Factory.Create<string>(this, BeiQuelle));
                inhalt.AddComponentParameter(80, "Hoechstlaenge", (int?)120);
                inhalt.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<SpeichernLeiste>(81);
            builder.AddComponentParameter(82, "OkText", OkText);
            builder.AddComponentParameter(83, "AbbrechenText", AbbrechenText);
            // Field errors disable OK. The Sperrgrund is passed separately and is also checked
            // again in BeiLeiste.
            builder.AddComponentParameter(84, "OkErlaubt", !_fehlerhaft);
            builder.AddComponentParameter(85, "OkSperrgrund", Sperrgrund);
            builder.AddComponentParameter(86, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiLeiste));
            builder.CloseComponent();

            builder.CloseElement();
        }

        /// <summary>
        /// The KI registration uses ??= and is created once. It receives a factory for the field
        /// view and a hook that re-renders the dialog.
        /// </summary>
        protected override void OnParametersSet()
        {
            // Die Parameter werden nur beim ersten Aufbau in die Maske uebernommen.
            if (!_ersterAufbau) return;
            _kiMaske ??= EPOS.UI.Dienste.KiMaskenanmeldung.Fuer("Form_GesetzparameterZeile",
                () => KiSicht(), KiHaken());

            _schluessel = Schluessel ?? "";
            _quelle = Quelle ?? "";
            _jahr = JahrVon;
            _wert = Wert;
            // Suchen falls back to index 0, so the status always has a selection when Statuswerte
            // is not empty.
            _statusIndex = Suchen(Statuswerte, Status);
            // New mode uses Stelle, so a preset class or unit that is not in its list stays
            // unselected and must be chosen. The unit counts as the user's own choice only when a
            // valid unit was passed in.
            if (IstNeu)
            {
                _klasseIndex = Stelle(KlassenWerte, Klasse);
                _einheitIndex = Stelle(Einheiten, Einheit);
                _einheitGewaehlt = _einheitIndex.HasValue;
                // Because _klasseGewaehlt and _quelleGewaehlt are still false, a known key here
                // overrides the preset Klasse, if the key's class exists, and replaces the preset
                // Quelle.
                SchluesselNachziehen();
                return;
            }
            // Edit mode uses Suchen, so a stored value missing from the list shows the first
            // entry.
            _klasseIndex = Suchen(KlassenWerte, Klasse);
            _einheitIndex = Suchen(Einheiten, Einheit);
        }

        /// <summary>Die interne Klassenmenge; die Anzeigenamen zieht die Maske parallel aus den Eintraegen.</summary>
        private IReadOnlyList<string> KlassenWerte => Klassen.Select(k => k.Datum).ToList();

        /// <summary>Die aktuell gewaehlte Klasse als Datum — in der Neuanlage Vorbelegung oder Wahl, in der
        /// Bearbeitung immer die der Zeile.</summary>
        private string KlasseWert => _klasseIndex is int i && i >= 0 && i < Klassen.Count ? Klassen[i].Datum : "";

        /// <summary>Der Anzeigename der gewaehlten Klasse — nur fuer den Hinweistext, das Schluesselwort bleibt das Datum.</summary>
        private string KlasseAnzeigename => _klasseIndex is int i && i >= 0 && i < Klassen.Count ? Klassen[i].Anzeige : "";

        /// <summary>Einheitenvorschlag aus Schluessel und Klasse; nur in der Neuanlage.</summary>
        private GesetzEinheitVorschlag Vorschlag => IstNeu
            ? GesetzKatalog.EinheitVorschlagen(_schluessel, KlasseWert, Vorschlagsdaten)
            : GesetzEinheitVorschlag.Keiner;

        /// <summary>Die gegenwaertig wirksame Einheit. Ein Vorschlag zaehlt nur, wenn er eine der regulierten
        /// Einheiten ist; eine eigene Wahl geht vor.</summary>
        private string WirksameEinheit
            => !IstNeu || _einheitGewaehlt
                ? Eintrag(Einheiten, _einheitIndex)
                : Vorschlag.Einheit is { } vorschlag && Stelle(Einheiten, vorschlag) is not null
                    ? vorschlag
                    : "";

        /// <summary>Grund, aus dem OK in der Neuanlage gesperrt ist: fehlende Klasse oder fehlende Einheit.</summary>
        private string? Sperrgrund => IstNeu
            ? KlasseWert.Length == 0
                ? TextSperreBereich
                : WirksameEinheit.Length == 0
                    ? TextSperreEinheit
                    : null
            : null;

        /// <summary>
        /// Picks the hint text by the suggestion's origin. A key origin without a Stand falls
        /// through to the default texts. The year is formatted with the invariant culture so it
        /// never gets culture-specific formatting.
        /// </summary>
        private string EinheitHinweis(GesetzEinheitVorschlag v)
        {
            switch (v.Herkunft)
            {
                case GesetzEinheitHerkunft.Schluessel when v.Stand is not null:
                    return string.Format(VorlageHinweisSchluessel, v.Stand.Schluessel, v.Stand.JahrVon.ToString(System.Globalization.CultureInfo.InvariantCulture));
                case GesetzEinheitHerkunft.Klasse:
                    return string.Format(VorlageHinweisBereich, KlasseAnzeigename);
                case GesetzEinheitHerkunft.Pflichtwechsel:
                    return string.Format(VorlagePflichtWechsel, KlasseAnzeigename);
                default:
                    // No usable suggestion: the text differs depending on whether a class is
                    // already selected.
                    return KlasseWert.Length > 0
                        ? TextPflichtBereich
                        : TextPflichtOhne;
            }
        }

        /// <summary>Hoechstens sechs Schluesseltreffer, die zum Tippen passen, solange der Schluessel noch nicht
        /// selbst eine bekannte Zeile trifft.</summary>
        private IReadOnlyList<string> SchluesselTreffer
        {
            // Empty in edit mode, for a blank key, or once the trimmed key exactly matches a known
            // Stand. Otherwise it returns the first six known keys containing the text,
            // case-insensitively, in Vorschlagsdaten order.
            get
            {
                var text = (_schluessel ?? "").Trim();
                if (!IstNeu || text.Length == 0 || Vorschlagsdaten.Stand(text) is not null)
                    return System.Array.Empty<string>();
                return Vorschlagsdaten.Schluessel
                    .Select(z => z.Schluessel)
                    .Where(z => z.Contains(text, System.StringComparison.OrdinalIgnoreCase))
                    .Take(SCHLUESSELTREFFER_HOECHSTENS)
                    .ToList();
            }
        }

        /// <summary>Bekannte Schluessel sind ein Schreibhelfer: Tippen oder Treffer zieht nur Klasse
        /// und Quelle nach.</summary>
        private void SchluesselNachziehen()
        {
            // Edit mode never derives fields from the key.
            if (!IstNeu) return;
            // This looks up the trimmed key, as SchluesselTreffer does, so a key with surrounding
            // blanks fills the same fields.
            var stand = Vorschlagsdaten.Stand((_schluessel ?? "").Trim());
            // An unknown key changes nothing, so values filled in from an earlier match remain.
            if (stand is null) return;

            // The class is taken only if the user has not picked one and the Stand's class exists
            // in Klassen.
            if (!_klasseGewaehlt)
            {
                var zahl = Stelle(KlassenWerte, stand.Klasse);
                if (zahl is not null)
                    _klasseIndex = zahl;
            }
            // Unless the user has edited the source, every newly matched key replaces it.
            if (!_quelleGewaehlt)
                _quelle = stand.Quelle;
        }

        /// <summary>Positioniert auf den bestehenden Wert; fehlt er in der Menge, nimmt die Maske deren Standard.</summary>
        private static int? Suchen(IReadOnlyList<string> liste, string wert)
        {
            // Unlike Stelle, a missing value falls back to index 0; only an empty list yields
            // null.
            for (var i = 0; i < liste.Count; i++)
                if (string.Equals(liste[i], wert, System.StringComparison.Ordinal)) return i;
            return liste.Count > 0 ? 0 : (int?)null;
        }

        /// <summary>Beim ersten Rendern erhaelt der Dialog den Fokus.</summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs once. Clearing _ersterAufbau also turns every later OnParametersSet into a
            // no-op.
            if (!firstRender || !_ersterAufbau) return;
            _ersterAufbau = false;
            // Focus goes to the root div so Escape works immediately; preventScroll keeps the page
            // from jumping.
            await _wurzel.FocusAsync(preventScroll: true);
        }

        /// <summary>Sicht der KI auf die Felder der Maske; wird einmal erzeugt und dann wiederverwendet.</summary>
        private GesetzeskatalogZeileKiSicht KiSicht()
            => _kiSicht ??= new GesetzeskatalogZeileKiSicht
            {
                SchluesselLesen = () => _schluessel,
                SchluesselSetzen = BeiSchluessel,
                KlasseLesen = () => _klasseIndex is int k && k < Klassen.Count ? Klassen[k].Datum : "",
                KlasseSetzen = KiKlasse,
                KlassenEintraege = () => KiMaskenanmeldung.Eintraege(
                    Klassen, k => k.Datum, k => k.Anzeige),
                JahrLesen = () => _jahr,
                JahrSetzen = BeiJahr,
                WertLesen = () => _wert,
                WertSetzen = BeiWert,
                EinheitLesen = () => WirksameEinheit,
                EinheitSetzen = (string wert) => BeiEinheit(Stelle(Einheiten, wert)),
                EinheitEintraege = () => KiMaskenanmeldung.Eintraege(Einheiten, z => z, z => z),
                StatusLesen = () => Eintrag(Statuswerte, _statusIndex),
                StatusSetzen = (string wert) => _statusIndex = Stelle(Statuswerte, wert),
                StatusEintraege = () => KiMaskenanmeldung.Eintraege(Statuswerte, z => z, z => z),
                QuelleLesen = () => _quelle,
                QuelleSetzen = BeiQuelle,
            };

        /// <summary>
        /// The counterpart of Stelle: a null or out-of-range position yields an empty string.
        /// </summary>
        private static string Eintrag(IReadOnlyList<string> liste, int? stelle)
            => stelle is int i && i >= 0 && i < liste.Count ? liste[i] : "";

        /// <summary>Position des Werts in der Liste; fehlt er, <c>null</c>.</summary>
        private static int? Stelle(IReadOnlyList<string> liste, string wert)
        {
            // Exact ordinal comparison returning the first match; a missing value yields null,
            // which the callers treat as no selection.
            for (var i = 0; i < liste.Count; i++)
                if (string.Equals(liste[i], wert, System.StringComparison.Ordinal)) return i;
            return null;
        }

        /// <summary>Die KI findet die Klasse ausschliesslich ueber den gespeicherten Wert.</summary>
        private void KiKlasse(string wert)
        {
            // An unknown value is ignored. A found one goes through BeiKlasseGewaehlt, so it
            // counts as a user choice and clears the message.
            for (var i = 0; i < Klassen.Count; i++)
                if (string.Equals(Klassen[i].Datum, wert, System.StringComparison.Ordinal)) { BeiKlasseGewaehlt(i); return; }
        }

        /// <summary>
        /// KI changes can arrive outside a UI event, so Auffrischen marshals StateHasChanged
        /// through InvokeAsync; the returned task is discarded.
        /// </summary>
        private WindowsFormsApplication1.KiMaskenhaken KiHaken()
            => new() { Auffrischen = () => _ = InvokeAsync(StateHasChanged) };

        /// <summary>
        /// Releases the KI registration; _kiSicht needs no release of its own.
        /// </summary>
        public void Dispose() => _kiMaske?.Dispose();

        /// <summary>
        /// Shared by the key field, the suggestion buttons and the KI. Every change reruns
        /// SchluesselNachziehen.
        /// </summary>
        private void BeiSchluessel(string text)
        {
            _schluessel = text ?? "";
            _meldung = "";
            SchluesselNachziehen();
        }

        private void BeiKlasseGewaehlt(int? index)
        {
            _klasseIndex = index;
            // Counts as a user choice even when the selection is cleared to null, which blocks
            // later derivation from the key.
            _klasseGewaehlt = true;
            _meldung = "";
        }

        private void BeiQuelle(string text)
        {
            _quelle = text ?? "";
            // Marks the source as user-edited, so later key matches leave it alone.
            _quelleGewaehlt = true;
        }

        private void BeiJahr(int? jahr)
        {
            _jahr = jahr;
            _meldung = "";
        }

        private void BeiWert(double? wert)
        {
            _wert = wert;
            _meldung = "";
        }

        /// <summary>
        /// Only new mode tracks an own choice. A null index, from clearing or from the KI naming a
        /// unit not in Einheiten, falls back to the suggestion.
        /// </summary>
        private void BeiEinheit(int? index)
        {
            _einheitIndex = index;
            if (IstNeu)
                _einheitGewaehlt = index is not null;
            _meldung = "";
        }

        /// <summary>Verwirft die eigene Wahl, so dass wieder der Vorschlag als Einheit gilt.</summary>
        private void VorschlagUebernehmen()
        {
            // Clearing both lets WirksameEinheit return the suggestion again.
            _einheitGewaehlt = false;
            _einheitIndex = null;
        }

        private void BeiStatus(int? index) => _statusIndex = index;

        /// <summary>
        /// Set semantics: repeated reports for the same field are harmless, and a valid report
        /// removes the entry.
        /// </summary>
        private void BeiFehler((string Feld, bool Fehlerhaft) fehler)
        {
            if (fehler.Fehlerhaft) _fehlerFelder.Add(fehler.Feld); else _fehlerFelder.Remove(fehler.Feld);
        }

        /// <summary>Beim OK werden alle Felder in einen Wert gesammelt; die Pruefung laeuft je Druck einmal
        /// und haelt den Dialog bei Befund offen.</summary>
        private async Task BeiLeiste(bool ok)
        {
            // Cancel closes with null and skips every check.
            if (!ok)
            {
                await Geschlossen.InvokeAsync(null);
                return;
            }
            // Example: in new mode with no class, the banner shows TextSperreBereich and the
            // dialog stays open.
            if (Sperrgrund is { } grund)
            {
                _meldung = grund;
                return;
            }
            var werte = Sammeln();
            if (Pruefen is not null)
            {
                // A non-empty result from Pruefen keeps the dialog open and appears in the banner;
                // null or empty lets it close.
                var befund = await Pruefen(werte);
                if (!string.IsNullOrEmpty(befund))
                {
                    _meldung = befund;
                    return;
                }
            }
            // Only now does the caller receive the values.
            await Geschlossen.InvokeAsync(werte);
        }

        private Zeilenwerte Sammeln()
        {
            // A missing or invalid selection falls back to these fixed literals.
            var klasse = _klasseIndex is int k && k >= 0 && k < Klassen.Count ? Klassen[k].Datum : "KWKG";
            // New mode stores the effective unit, which may be the untouched suggestion; edit mode
            // uses the selected index or the fixed fallback.
            var einheit = IstNeu ? WirksameEinheit : _einheitIndex is int e && e >= 0 && e < Einheiten.Count ? Einheiten[e] : "-";
            var status = _statusIndex is int s && s >= 0 && s < Statuswerte.Count ? Statuswerte[s] : "GESICHERT";
            // Edit mode returns the key and class from the parameters, not the working fields. A
            // null year becomes 0, and the source is trimmed.
            return new Zeilenwerte(Id,
                IstNeu ? (_schluessel ?? "").Trim() : (Schluessel ?? "").Trim(),
                IstNeu ? klasse : Klasse ?? "",
                _jahr.GetValueOrDefault(),
                _wert,
                einheit,
                status,
                (_quelle ?? "").Trim());
        }

        /// <summary>
        /// Escape behaves like Cancel; every other key does nothing.
        /// </summary>
        private Task BeiTaste(KeyboardEventArgs e)
            => e.Key == "Escape" ? Geschlossen.InvokeAsync(null) : Task.CompletedTask;

        /// <summary>Die gesammelten Maskenwerte einer Zeile.</summary>
        public sealed record Zeilenwerte(int Id, string Schluessel, string Klasse, int JahrVon,
            double? Wert, string Einheit, string Status, string Quelle);
    }
}
