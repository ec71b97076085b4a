/*
 * Renders a Blazor dialog for editing the sun-protection catalogue, where only the value (0 to 1)
 * and its source can be changed on each record. On initialisation the records are read through
 * Weg, and edits are held in a per-Id dictionary without touching the read records. On
 * "Speichern", the real differences are computed, checked and handed to Weg.Speichern in one call.
 * A separate CSV path opens an import section: a file is chosen and checked, its check result is
 * shown, and a successful read-in writes immediately and reloads the catalogue. Whether anything
 * was written in the session is tracked in one flag and reported through Geschlossen on every way
 * of closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf
{
    /// <summary>
    /// Die Sonnenschutz-Katalogpflege – der Katalog der Sonnenschutzvorrichtungen.
    ///
    /// Bearbeitet wird nur der änderbare Anteil einer Zeile: der Leistungswert (0,00–1,00, zwei
    /// Nachkommastellen) und die Herkunft des Werts. Lage, Vorrichtung, Licht, Glas und
    /// Gesamtenergiedurchlassklasse werden nur angezeigt; ein Lagenfilter schränkt die Liste ein.
    ///
    /// Es gibt weder Neu noch Löschen, nur <em>Speichern</em>/<em>Abbrechen</em>; <em>Speichern</em>
    /// übergibt alle geänderten Zeilen zusammen.
    ///
    /// Der Import wählt eine CSV-Datei, lässt sie prüfen und zeigt die Prüfung samt Meldungen an.
    /// Das Einlesen mit der gewählten Überschreibregel schreibt sofort; danach wird der Katalog neu
    /// gelesen. Wählen, Prüfen, Einlesen und Speichern der Vorlage liefert die Ausführung über
    /// <see cref="Weg"/>.
    /// </summary>
    public class SonnenschutzKatalogDialog : ComponentBase
    {
        /// <summary>Die Überschrift – der Name der Pflege; ohne Überschrift wird sie nicht gerendert.</summary>
        [Parameter] public string TitelText { get; set; } = MyResource.Resource.SSV_TITEL;

        /// <summary>Der Schlüssel des Hilfetextes (Informationsknopf) zum Dialog.</summary>
        [Parameter] public string HilfeSchluessel { get; set; } = "Sonnenschutzvorrichtungen.btn_Help";

        /// <summary>Der Zugang zum Katalog – Lesen, Prüfen, Speichern und Import liefert die Ausführung.</summary>
        [Parameter] public SonnenschutzKatalogWeg? Weg { get; set; }

        /// <summary>Meldet das Schliessen; der Wert sagt, ob geschrieben wurde.</summary>
        [Parameter] public EventCallback<bool> Geschlossen { get; set; }

        /// <summary>Die zuletzt gezeigte Meldung.</summary>
        public string? Meldung => _meldung;

        /// <summary>Ist der Importbereich offen?</summary>
        public bool ImportOffen => _datei != null;

        /// <summary>Die gelesenen Sätze – von aussen gezogen.</summary>
        private IReadOnlyList<SonnenschutzSatzDaten> _saetze = Array.Empty<SonnenschutzSatzDaten>();

        /// <summary>Vorgemerkte Werte je Satz, bis „Speichern" sie schreibt – fehlt ein Eintrag, gilt der gelesene Wert.</summary>
        private readonly Dictionary<long, (double? Fc, string? Quelle)> _werte = new();

        /// <summary>Ungültige Eingabefelder (Zahlen- und Texteingaben) – damit ist „Speichern" aus.</summary>
        private readonly HashSet<string> _fehlerfelder = new(StringComparer.Ordinal);

        /// <summary>Die eingelesene CSV-Datei – <see langword="null"/>: der Importbereich ist zu.</summary>
        private SonnenschutzCsvDatei? _datei;

        /// <summary>Die Prüfung dieser Datei – <see langword="null"/>: nichts geprüft.</summary>
        private SonnenschutzCsvVorschauDaten? _vorschau;

        /// <summary>Die gewählte CSV-Überschreibregel.</summary>
        private bool _ueberschreiben;

        /// <summary>Die Lagenfilter-Auswahl: 0 = „Alle", sonst 1-basierter Index in <see cref="LagenKennungen"/>.</summary>
        private int _lage;

        /// <summary>Wurde in dieser Sitzung schon geschrieben – wird beim Schliessen gemeldet.</summary>
        private bool _geschrieben;

        /// <summary>Die letzte Meldung.</summary>
        private string? _meldung;

        /// <summary>War die letzte Meldung ein Fehler?</summary>
        private bool _meldungFehler;

        /// <summary>
        /// Builds the dialog in a fixed order: header, optional message banner, content area (two
        /// notes, filter bar, import section while a file is held, record list), then the save bar.
        /// The numbers passed to the builder are the fixed sequence numbers Blazor uses to match
        /// frames between renders, so they must stay unique and constant within this method.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epos-dialog epos-ssk");
            builder.AddAttribute(2, "tabindex", "-1");
            // The tabindex of -1 lets the outer div receive focus, so key presses inside the
            // dialog reach BeiTaste, where Escape closes it.
            builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
            KopfRendern(builder);

            // The banner appears only while a message is set; _meldungFehler chooses between error
            // and hint styling.
            if (!string.IsNullOrEmpty(_meldung))
            {
                builder.OpenComponent<Warnbanner>(10);
                builder.AddComponentParameter(11, "Stufe", _meldungFehler ? WarnStufe.Fehler : WarnStufe.Hinweis);
                builder.AddComponentParameter(12, "Text", _meldung);
                builder.CloseComponent();
            }

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "epos-dialog-inhalt epos-ssk-inhalt");
            builder.OpenElement(22, "p");
            builder.AddAttribute(23, "class", "epos-hinweis epos-ssk-hinweis");
            builder.AddContent(24, MyResource.Resource.SSV_HINWEIS);
            builder.CloseElement();
            builder.OpenElement(25, "p");
            builder.AddAttribute(26, "class", "epos-leisezeile epos-ssk-gesperrt");
            builder.AddContent(27, MyResource.Resource.SSV_HINWEIS_GESPERRT);
            builder.CloseElement();
            LeisteRendern(builder);
            // The import section exists only while a file is held; ImportRendern dereferences
            // _datei with the null-forgiving operator and relies on this check.
            if (_datei != null) ImportRendern(builder);
            ListeRendern(builder);
            builder.CloseElement();

            // Saving is only offered when the dialog has a Speichern delegate. The blocking reason
            // is passed separately so the bar can show why OK is off, and its true/false result
            // arrives in BeiLeiste.
            builder.OpenComponent<SpeichernLeiste>(30);
            builder.AddComponentParameter(31, "OkErlaubt", Weg?.Speichern != null);
            builder.AddComponentParameter(32, "OkSperrgrund", OkSperrgrund);
            builder.AddComponentParameter(33, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiLeiste));
            // The method group is converted to a RenderFragment, so the save bar renders the extra
            // import and template buttons in its own action area.
            builder.AddComponentParameter(34, "Aktionen", (RenderFragment)AktionenRendern);
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>Der Kopf: Überschrift, Informationsknopf und Schliesskreuz.</summary>
        private void KopfRendern(RenderTreeBuilder builder)
        {
            // Without a title, the header gets a modifier class and shows neither heading nor
            // closing cross; the info button is always rendered, and closing then works through
            // Escape or the save bar.
            var mitTitel = !string.IsNullOrEmpty(TitelText);
            builder.OpenElement(100, "div");
            builder.AddAttribute(101, "class", "epos-dialog-kopf " + (mitTitel ? "" : "epos-dialog-kopf--ohnetitel"));
            if (mitTitel)
            {
                builder.OpenElement(102, "h1");
                builder.AddAttribute(103, "class", "epos-dialog-titel");
                builder.AddContent(104, TitelText);
                builder.CloseElement();
            }

            builder.OpenComponent<InfoKnopf>(105);
            builder.AddComponentParameter(106, "Schluessel", HilfeSchluessel);
            builder.AddComponentParameter(107, "Dialogname", MyResource.Resource.SSV_TITEL);
            builder.CloseComponent();
            if (mitTitel)
            {
                builder.OpenComponent<Schliesskreuz>(108);
                // The cross reports _geschrieben as it is at click time, so a completed CSV import
                // counts as written even if the list edits were never saved.
                builder.AddComponentParameter(109, "Geschlossen", EventCallback.Factory.Create(this, () => Schliessen(_geschrieben)));
                builder.CloseComponent();
            }

            builder.CloseElement();
        }

        /// <summary>Die Leiste über der Liste: Lagenfilter und Zählung.</summary>
        private void LeisteRendern(RenderTreeBuilder builder)
        {
            builder.OpenElement(200, "div");
            builder.AddAttribute(201, "class", "epos-ssk-leiste");
            builder.OpenComponent<Auswahlfeld>(202);
            builder.AddComponentParameter(203, "Bezeichnung", MyResource.Resource.SSV_FILTER_LAGE);
            builder.AddComponentParameter(204, "Eintraege", Lagen);
            builder.AddComponentParameter(205, "Auswahl", (int?)_lage);
            // A null selection from the dropdown becomes 0 through GetValueOrDefault, which
            // Sichtbar treats as "all locations".
            builder.AddComponentParameter(206, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, v => _lage = v.GetValueOrDefault()));
            builder.CloseComponent();
            builder.OpenElement(207, "p");
            builder.AddAttribute(208, "class", "epos-leisezeile epos-ssk-zaehlung");
            builder.AddAttribute(209, "role", "status");
            // The count is recomputed on every render and includes pending edits, so clearing a
            // value lowers the "with value" number at once.
            builder.AddContent(210, Zaehlung);
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>Der Importbereich: Datei, Prüfung, Meldungen, Überschreibregel und Knöpfe.</summary>
        private void ImportRendern(RenderTreeBuilder builder)
        {
            builder.OpenElement(300, "section");
            builder.AddAttribute(301, "class", "epos-ssk-import");
            builder.AddAttribute(302, "aria-label", MyResource.Resource.SSV_TITEL_IMPORT);
            builder.OpenElement(303, "h2");
            builder.AddAttribute(304, "class", "epos-abschnitt-titel");
            builder.AddContent(305, MyResource.Resource.SSV_TITEL_IMPORT);
            builder.CloseElement();
            builder.OpenElement(306, "p");
            builder.AddAttribute(307, "class", "epos-leisezeile epos-ssk-datei");
            // _datei is non-null here because BuildRenderTree only calls this method while a file
            // is held.
            builder.AddContent(308, string.Format(System.Globalization.CultureInfo.CurrentCulture,
                MyResource.Resource.SSV_IMPORT_DATEI, _datei!.Name));
            builder.CloseElement();
            builder.OpenElement(309, "p");
            builder.AddAttribute(310, "class", "epos-leisezeile epos-ssk-format");
            builder.AddContent(311, MyResource.Resource.SSV_IMPORT_FORMAT);
            builder.CloseElement();

            if (_vorschau != null)
            {
                // The rejection line is shown only when the check failed and also supplied a
                // message text.
                if (!_vorschau.Ok && !string.IsNullOrEmpty(_vorschau.Meldung))
                {
                    builder.OpenElement(320, "p");
                    builder.AddAttribute(321, "class", "epos-ssk-ablehnung");
                    builder.AddAttribute(322, "role", "alert");
                    builder.AddContent(323, _vorschau.Meldung);
                    builder.CloseElement();
                }

                builder.OpenElement(324, "p");
                builder.AddAttribute(325, "class", "epos-leisezeile epos-ssk-importzaehlung");
                // The three counts from the check (matches, matches with a value, rejected rows)
                // fill the placeholders of the resource format in that order.
                builder.AddContent(326, string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    MyResource.Resource.SSV_IMPORT_ZAEHLUNG, _vorschau.Treffer, _vorschau.MitWert, _vorschau.Abgelehnt));
                builder.CloseElement();

                if (_vorschau.Meldungen.Count > 0)
                {
                    builder.OpenElement(330, "h3");
                    builder.AddAttribute(331, "class", "epos-ssk-titel");
                    builder.AddContent(332, MyResource.Resource.SSV_IMPORT_MELDUNGEN);
                    builder.CloseElement();
                    builder.OpenElement(333, "div");
                    builder.AddAttribute(334, "class", "epos-raster-huelle epos-ssk-meldungen");
                    builder.OpenElement(335, "table");
                    builder.AddAttribute(336, "class", "epos-raster");
                    builder.OpenElement(337, "thead");
                    builder.OpenElement(338, "tr");
                    Kopfzelle(builder, 340, MyResource.Resource.SSV_SP_ZEILE);
                    Kopfzelle(builder, 344, MyResource.Resource.SSV_SP_GRUND);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.OpenElement(350, "tbody");
                    // Messages carry no identity of their own, so a running number starting at 1
                    // serves as the row key.
                    var nr = 0;
                    foreach (var m in _vorschau.Meldungen)
                    {
                        nr++;
                        builder.OpenElement(351, "tr");
                        builder.AddAttribute(352, "class", "epos-ssk-meldung");
                        builder.AddAttribute(353, "data-art", m.Art);
                        builder.SetKey(nr);
                        // A line number of 0 or below means the message belongs to no particular
                        // CSV line; a dash is shown instead.
                        Zelle(builder, 354, m.Zeile > 0
                            ? m.Zeile.ToString(System.Globalization.CultureInfo.CurrentCulture)
                            : "–");
                        Zelle(builder, 357, m.Text);
                        builder.CloseElement();
                    }

                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.OpenComponent<Schalter>(360);
                builder.AddComponentParameter(361, "Bezeichnung", MyResource.Resource.SSV_IMPORT_UEBERSCHREIBEN);
                builder.AddComponentParameter(362, "Wert", _ueberschreiben);
                builder.AddComponentParameter(363, "WertChanged", EventCallback.Factory.Create<bool>(this, v => _ueberschreiben = v));
                // The overwrite switch is only active when at least one matched row carries a
                // value; the rule itself is reset to false whenever a new file is chosen.
                builder.AddComponentParameter(364, "Aktiv", _vorschau.MitWert > 0);
                builder.CloseComponent();
            }

            // The blocking reason is computed once and used for both the tooltip and
            // aria-disabled; a null title leaves the attribute out, because Blazor omits
            // null-valued attributes.
            var sperre = ImportSperre;
            builder.OpenElement(370, "div");
            builder.AddAttribute(371, "class", "epos-zeilenknoepfe epos-ssk-importknoepfe");
            builder.OpenElement(372, "button");
            builder.AddAttribute(373, "type", "button");
            builder.AddAttribute(374, "class", "epos-knopf epos-knopf--primaer epos-ssk-uebernehmen");
            builder.AddAttribute(375, "title", sperre);
            // The button is marked aria-disabled rather than disabled, so a click still reaches
            // Einlesen, which then shows the blocking reason as an error message.
            builder.AddAttribute(376, "aria-disabled", sperre != null ? "true" : "false");
            builder.AddAttribute(377, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Einlesen));
            builder.AddContent(378, MyResource.Resource.SSV_KNOPF_UEBERNEHMEN);
            builder.CloseElement();
            builder.OpenElement(379, "button");
            builder.AddAttribute(380, "type", "button");
            builder.AddAttribute(381, "class", "epos-knopf epos-ssk-importschliessen");
            builder.AddAttribute(382, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ImportSchliessen));
            builder.AddContent(383, MyResource.Resource.SSV_KNOPF_IMPORT_SCHLIESSEN);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>Die Liste der sichtbaren Sätze mit den Eingabefeldern für Wert und Herkunft.</summary>
        private void ListeRendern(RenderTreeBuilder builder)
        {
            builder.OpenElement(400, "div");
            builder.AddAttribute(401, "class", "epos-raster-huelle epos-ssk-liste");
            builder.OpenElement(402, "table");
            builder.AddAttribute(403, "class", "epos-raster epos-ssk-raster");
            builder.OpenElement(404, "thead");
            builder.OpenElement(405, "tr");
            Kopfzelle(builder, 410, MyResource.Resource.SSV_SP_LAGE);
            Kopfzelle(builder, 414, MyResource.Resource.SSV_SP_VORRICHTUNG);
            Kopfzelle(builder, 418, MyResource.Resource.SSV_SP_LICHT);
            Kopfzelle(builder, 422, MyResource.Resource.SSV_SP_GLAS);
            Kopfzelle(builder, 426, MyResource.Resource.SSV_SP_GKLASSE);
            Kopfzelle(builder, 430, MyResource.Resource.SSV_SP_FC, "epos-ssk-fc");
            Kopfzelle(builder, 434, MyResource.Resource.SSV_SP_QUELLE);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(440, "tbody");
            // Only records matching the location filter are rendered; each row is keyed by the
            // record Id so its input components stay attached to the same record when the filter
            // changes.
            foreach (var satz in Sichtbar)
            {
                builder.OpenElement(441, "tr");
                builder.AddAttribute(442, "class", "epos-ssk-zeile");
                builder.AddAttribute(443, "data-id", satz.Id);
                builder.AddAttribute(444, "data-ausgeliefert", satz.Ausgeliefert ? "1" : "0");
                // data-wert reflects the effective value including pending edits, not just the
                // value that was read.
                builder.AddAttribute(445, "data-wert", Fc(satz).HasValue ? "1" : "0");
                builder.SetKey(satz.Id);
                Zelle(builder, 446, satz.LageText);
                Zelle(builder, 449, satz.VorrichtungText);
                Zelle(builder, 452, satz.LichtText);
                Zelle(builder, 455, satz.GlasText);
                Zelle(builder, 458, satz.GKlasseText);

                builder.OpenElement(461, "td");
                builder.AddAttribute(462, "class", "epos-ssk-fc");
                builder.OpenComponent<Zahlenfeld>(463);
                builder.AddComponentParameter(464, "Titel", MyResource.Resource.SSV_SP_FC + " – " + satz.Anzeige);
                // The field enforces the range 0.00 to 1.00 with two decimals; invalid input is
                // reported through FehlerZustand rather than through WertChanged.
                builder.AddComponentParameter(465, "Min", (double?)0d);
                builder.AddComponentParameter(466, "Max", (double?)1d);
                builder.AddComponentParameter(467, "Nachkommastellen", (int?)2);
                // The field name "fc-" plus the invariant-culture Id is unique per record, so each
                // invalid field occupies its own entry in _fehlerfelder.
                builder.AddComponentParameter(468, "Feldname", "fc-" + satz.Id.ToString(System.Globalization.CultureInfo.InvariantCulture));
                builder.AddComponentParameter(469, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
                builder.AddComponentParameter(470, "Wert", Fc(satz));
                // The foreach variable is a fresh variable in each iteration, so every row's
                // callback writes to its own record.
                builder.AddComponentParameter(471, "WertChanged", EventCallback.Factory.Create<double?>(this, w => FcSetzen(satz, w)));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(472, "td");
                builder.OpenComponent<Textfeld>(473);
                builder.AddComponentParameter(474, "Titel", MyResource.Resource.SSV_SP_QUELLE + " – " + satz.Anzeige);
                builder.AddComponentParameter(475, "Kurz", true);
                // A source is limited to 200 characters; a stored null is shown as an empty box.
                builder.AddComponentParameter(476, "Hoechstlaenge", (int?)200);
                builder.AddComponentParameter(477, "Wert", Quelle(satz) ?? "");
                builder.AddComponentParameter(478, "WertChanged", EventCallback.Factory.Create<string>(this, w => QuelleSetzen(satz, w)));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>Die Zusatzknöpfe der Speichern-Leiste: Import und Vorlage.</summary>
        private void AktionenRendern(RenderTreeBuilder builder)
        {
            // The import button requires all three CSV delegates: ImportOeffnen needs the choose
            // and check delegates, and Einlesen needs CsvEinlesen.
            if (Weg?.CsvWaehlen != null && Weg.CsvPruefen != null && Weg.CsvEinlesen != null)
            {
                builder.OpenElement(500, "button");
                builder.AddAttribute(501, "type", "button");
                builder.AddAttribute(502, "class", "epos-knopf epos-ssk-import-knopf");
                builder.AddAttribute(503, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ImportOeffnen));
                builder.AddContent(504, MyResource.Resource.SSV_KNOPF_IMPORT);
                builder.CloseElement();
            }

            if (Weg?.VorlageSpeichern != null)
            {
                builder.OpenElement(505, "button");
                builder.AddAttribute(506, "type", "button");
                builder.AddAttribute(507, "class", "epos-knopf epos-ssk-vorlage-knopf");
                builder.AddAttribute(508, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VorlageSpeichern));
                builder.AddContent(509, MyResource.Resource.SSV_KNOPF_VORLAGE);
                builder.CloseElement();
            }
        }

        /// <summary>
        /// Uses up to four consecutive sequence numbers (folge to folge+3); callers space their
        /// start values four apart (340/344, 410 to 434) so the numbers never overlap.
        /// </summary>
        private static void Kopfzelle(RenderTreeBuilder builder, int folge, string text, string? klasse = null)
        {
            builder.OpenElement(folge, "th");
            builder.AddAttribute(folge + 1, "scope", "col");
            if (klasse != null) builder.AddAttribute(folge + 2, "class", klasse);
            builder.AddContent(folge + 3, text);
            builder.CloseElement();
        }

        /// <summary>
        /// Uses two sequence numbers starting at folge; callers space their start values three
        /// apart.
        /// </summary>
        private static void Zelle(RenderTreeBuilder builder, int folge, string? text)
        {
            builder.OpenElement(folge, "td");
            builder.AddContent(folge + 1, text);
            builder.CloseElement();
        }

        protected override void OnInitialized()
        {
            // Records are read here and after a successful import only; a later change to the Weg
            // parameter does not trigger a reload.
            Laden();
        }

        private void Laden()
        {
            // Without Weg or without a Lesen delegate, the list is empty, and the filter then
            // offers only "all".
            _saetze = Weg?.Lesen?.Invoke() ?? Array.Empty<SonnenschutzSatzDaten>();
            // Pending edits are keyed by Id and would otherwise be laid over the freshly read
            // values. Clearing them here means any unsaved list edits are dropped on every reload.
            _werte.Clear();
        }

        /// <summary>Die Lagen in der Reihenfolge des Katalogs – der Lagenfilter zählt sie aus.</summary>
        private IReadOnlyList<string> LagenKennungen =>
            _saetze.Select(s => s.Lage).Distinct().ToList();

        /// <summary>Die Lagenfilter-Einträge (0 = Alle) mit dem im Katalog abgelegten Anzeigetext.</summary>
        private IReadOnlyList<(int Index, string Hinweis)> Lagen => new[] { (0, MyResource.Resource.SSV_FILTER_ALLE) }
            .Concat(LagenKennungen.Select((l, i) => (i + 1, _saetze.First(s => s.Lage == l).LageText)))
            .ToList();

        /// <summary>Die angezeigten Sätze – nach der Lagenfilter-Auswahl.</summary>
        private IEnumerable<SonnenschutzSatzDaten> Sichtbar => _lage > 0 && _lage <= LagenKennungen.Count
            ? _saetze.Where(s => s.Lage == LagenKennungen[_lage - 1])
            : _saetze;

        /// <summary>Die Zählung in der Leiste – Satzzahl und wie viele Sätze einen Wert haben, vorgemerkte Änderungen eingerechnet.</summary>
        private string Zaehlung => string.Format(System.Globalization.CultureInfo.CurrentCulture,
            MyResource.Resource.SSV_ZAEHLUNG, _saetze.Count, _saetze.Count(s => Fc(s) != null));

        /// <summary>
        /// An entry in _werte takes precedence even when it holds null, so clearing the field
        /// results in "no value" rather than falling back to the value that was read.
        /// </summary>
        private double? Fc(SonnenschutzSatzDaten s) => _werte.TryGetValue(s.Id, out var a) ? a.Fc : s.Fc;

        /// <summary>
        /// Same precedence as Fc: a pending entry replaces the source that was read, including a
        /// pending null.
        /// </summary>
        private string? Quelle(SonnenschutzSatzDaten s) => _werte.TryGetValue(s.Id, out var a) ? a.Quelle : s.Quelle;

        /// <summary>
        /// Each entry always holds the full pair, so the current source is carried along when only
        /// the value changes; setting the value back to the original still leaves an entry, which
        /// Aenderungen then filters out.
        /// </summary>
        private void FcSetzen(SonnenschutzSatzDaten s, double? w) =>
            _werte[s.Id] = (w, Quelle(s));

        /// <summary>
        /// A blank or whitespace-only source is stored as null; for example, "  " becomes null and
        /// counts as equal to a read source of null.
        /// </summary>
        private void QuelleSetzen(SonnenschutzSatzDaten s, string? w) =>
            _werte[s.Id] = (Fc(s), string.IsNullOrWhiteSpace(w) ? null : w);

        /// <summary>
        /// Lists only records that have an entry and that still differ from what was read, in
        /// catalogue order. Example: a record read as 0.5/"A" is edited to 0.6 and then back to
        /// 0.5; the entry (0.5, "A") equals the read values and is not listed. Sources are compared
        /// ordinally, with null treated as an empty string.
        /// </summary>
        internal IReadOnlyList<(long Id, double? Fc, string? Quelle)> Aenderungen => _saetze
            .Where(s => _werte.ContainsKey(s.Id))
            .Select(s => (s.Id, Fc: Fc(s), Quelle: Quelle(s)))
            .Where(a => !Gleich(a.Fc, _saetze.First(s => s.Id == a.Id).Fc) ||
                        !string.Equals(a.Quelle ?? "", _saetze.First(s => s.Id == a.Id).Quelle ?? "", StringComparison.Ordinal))
            .ToList();

        /// <summary>
        /// Two nulls are equal and a null never equals a value; two values count as equal when they
        /// differ by at most 1e-12. Reading b.Value is only reached when both have values, because
        /// HasValue was compared first.
        /// </summary>
        private static bool Gleich(double? a, double? b) =>
            a.HasValue == b.HasValue && (!a.HasValue || Math.Abs(a!.Value - b!.Value) <= 1e-12);

        /// <summary>
        /// The set makes repeated reports for the same field harmless, and "Speichern" stays
        /// blocked until every field has reported itself valid again.
        /// </summary>
        private void FehlerMelden((string Feld, bool Fehler) f)
        {
            if (f.Fehler) _fehlerfelder.Add(f.Feld); else _fehlerfelder.Remove(f.Feld);
        }

        /// <summary>Warum „Speichern" aus ist – <see langword="null"/>: darf übernommen werden.</summary>
        private string? OkSperrgrund
        {
            get
            {
                // Any invalid input field blocks saving with the range message, using a dash in
                // place of the field reference.
                if (_fehlerfelder.Count > 0)
                    return string.Format(System.Globalization.CultureInfo.CurrentCulture,
                        MyResource.Resource.SSV_MSG_FC_BEREICH, "–");
                // Without a Pruefen delegate nothing further blocks saving. Otherwise each change
                // is checked in order, and FirstOrDefault stops at the first non-null reason,
                // which is then shown.
                return Weg?.Pruefen == null
                    ? null
                    : Aenderungen.Select(a => Weg.Pruefen!(a.Fc, a.Quelle)).FirstOrDefault(f => f != null);
            }
        }

        /// <summary>Warum das Einlesen der Datei aus ist – <see langword="null"/>: es darf ausgeführt werden.</summary>
        private string? ImportSperre => _vorschau is { Ok: true } ? null : _vorschau?.Meldung is { Length: > 0 } m ? m : MyResource.Resource.SSV_IMPORT_SPERRE;

        /// <summary>Die Leiste: <em>Speichern</em> übernimmt alle vorgemerkten Werte, <em>Abbrechen</em> verwirft sie.</summary>
        private async Task BeiLeiste(bool ok)
        {
            // Cancel passes no pending edits on but still reports whether an import wrote earlier
            // in the session.
            if (!ok)
            {
                await Schliessen(_geschrieben);
                return;
            }

            // The blocking reason is checked again here; if it applies, it is shown as an error
            // and the dialog stays open with its edits.
            if (OkSperrgrund is { } sperre)
            {
                _meldung = sperre;
                _meldungFehler = true;
                return;
            }

            // The list is taken once, so the changes that were checked are the same ones passed to
            // Speichern.
            var aenderungen = Aenderungen;
            // With no real changes, or no Speichern delegate, the dialog closes without writing,
            // and _geschrieben keeps its earlier value.
            if (aenderungen.Count > 0 && Weg?.Speichern != null)
            {
                var ergebnis = Weg.Speichern(aenderungen);
                // A failed save shows the returned message and keeps the dialog open with all
                // pending edits intact.
                if (!ergebnis.Ok)
                {
                    _meldung = ergebnis.Meldung;
                    _meldungFehler = true;
                    return;
                }

                _geschrieben = true;
            }

            await Schliessen(_geschrieben);
        }

        /// <summary>Wählt eine CSV-Datei und prüft sie. Die Dateiwahl selbst liegt in der Ausführung.</summary>
        private async Task ImportOeffnen()
        {
            // Both choosing and checking are needed before a file can be taken over.
            if (Weg?.CsvWaehlen == null || Weg.CsvPruefen == null) return;
            // Clears the previous message so that only the outcome of this import attempt is
            // shown.
            _meldung = null;
            SonnenschutzCsvDatei? datei;
            try
            {
                datei = await Weg.CsvWaehlen();
            }
            catch (Exception e)
            {
                // Any exception from choosing the file is shown using its message text, and the
                // import state stays as it was.
                _meldung = string.Format(System.Globalization.CultureInfo.CurrentCulture, MyResource.Resource.SSV_FEHLER_DATEI, e.Message);
                _meldungFehler = true;
                return;
            }

            // A null result means no file was chosen; the import section and any previous check
            // remain unchanged.
            if (datei == null) return;
            _datei = datei;
            // Each new file starts with "do not overwrite", and its check result replaces the
            // previous one.
            _ueberschreiben = false;
            _vorschau = Weg.CsvPruefen(datei);
        }

        /// <summary>Schliesst den Importbereich, ohne eingelesen zu haben.</summary>
        private void ImportSchliessen()
        {
            _datei = null;
            _vorschau = null;
            _ueberschreiben = false;
        }

        /// <summary>
        /// Liest die geprüfte Datei mit der gewählten Überschreibregel ein; bei Erfolg wird der
        /// Importbereich geschlossen und der Katalog neu gelesen.
        /// </summary>
        private void Einlesen()
        {
            // Reading in is blocked unless the latest check succeeded. The message shown is the
            // check's own message if it has one, otherwise the generic resource text, which also
            // covers the case where no check exists.
            if (ImportSperre is { } sperre)
            {
                _meldung = sperre;
                _meldungFehler = true;
                return;
            }

            if (_datei == null || Weg?.CsvEinlesen == null) return;
            var ergebnis = Weg.CsvEinlesen(_datei, _ueberschreiben);
            // The result message is shown on both success and failure; on failure the import
            // section stays open for another attempt.
            _meldung = ergebnis.Meldung;
            _meldungFehler = !ergebnis.Ok;
            if (!ergebnis.Ok) return;
            // After writing, the import section is closed and the catalogue is reloaded. Because
            // the reload clears pending edits, unsaved list edits are lost after a successful
            // import.
            _geschrieben = true;
            ImportSchliessen();
            Laden();
        }

        /// <summary>Speichert die CSV-Vorlage über die Ausführung und zeigt deren Meldung.</summary>
        private async Task VorlageSpeichern()
        {
            if (Weg?.VorlageSpeichern == null) return;
            var e = await Weg.VorlageSpeichern();
            // An empty message from the template call leaves the current banner unchanged.
            if (!string.IsNullOrEmpty(e.Meldung))
            {
                _meldung = e.Meldung;
                _meldungFehler = !e.Ok;
            }
        }

        /// <summary>Schliesst die Oberfläche – der Wert sagt, ob geschrieben wurde.</summary>
        private Task Schliessen(bool geschrieben) => Geschlossen.InvokeAsync(geschrieben);

        /// <summary>Die Escape-Taste schliesst wie der Schliessknopf.</summary>
        private async Task BeiTaste(KeyboardEventArgs e)
        {
            // Only the key value "Escape" closes the dialog; all other keys are ignored.
            if (e.Key == "Escape") await Schliessen(_geschrieben);
        }
    }
}
