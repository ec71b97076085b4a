/*
 * Renders a table of building components grouped by kind and by construction, lets the user select
 * components by mouse or keyboard, and shows an inspector beside the table for the current
 * selection. BuildRenderTree walks the visible kind groups and construction groups. A group's
 * component rows are rendered only while its key is in _offen. Clicks and keys go through
 * ZeileWaehlen, GruppeWaehlen and TabelleTaste, which edit the ordered selection list and then
 * call Gemeldet to report it through AuswahlChanged. OnParametersSet adopts the caller's selection
 * and filter only when those parameters change, so choices made in the component survive
 * re-renders with unchanged input. Inspector data come from the Inspektor delegate and are cached
 * per data reference and selection; from the inspector the user can open the construction
 * assignment, whose result goes out through AufbauZuordnen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Bedarf;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Arbeitsfläche der Bauteile: Kopf mit Zahlen, Tabelle der Gruppen nach Art und Aufbau
    /// mit Anzahl, Fläche, U-Aufbau, U-Datei und Stufe, je Aufbau aufklappbar bis zu den
    /// Bauteilen, daneben der Inspektor zur Auswahl.
    /// </summary>
    public class ArbeitsflaecheBauteile : ComponentBase
    {
        /// <summary>
        /// Source of all rows; when null the empty notice is shown instead of the table. Zeile and
        /// Ort search Daten.Gruppen, so a selection keeps only identifiers present here, and a new
        /// Daten instance invalidates the cached inspector data.
        /// </summary>
        [Parameter] public ArbeitsflaecheBauteileDaten? Daten { get; set; }

        /// <summary>Liefert die Inspektordaten zur übergebenen Auswahl, oder null ohne Vorgabe.</summary>
        [Parameter] public Func<IReadOnlyList<ArbeitsflaecheAuswahl>, ArbeitsflaecheInspektorDaten?>? Inspektor { get; set; }

        /// <summary>Vorgabe der Auswahlkennungen, gesteuert über <see cref="AuswahlChanged"/>.</summary>
        [Parameter] public IReadOnlyList<string>? Auswahl { get; set; }

        /// <summary>Meldet die Auswahl, wenn sie sich ändert.</summary>
        [Parameter] public EventCallback<IReadOnlyList<string>> AuswahlChanged { get; set; }

        /// <summary>Zweite Ansicht der Arbeitsfläche unter dem Kopf.</summary>
        [Parameter] public RenderFragment? Ansicht { get; set; }

        /// <summary>Griffstreifen zwischen Tabellenteil und Inspektor.</summary>
        [Parameter] public RenderFragment? Spaltengriff { get; set; }

        /// <summary>Knöpfe im Kopf der Arbeitsfläche.</summary>
        [Parameter] public RenderFragment? Kopfaktionen { get; set; }

        /// <summary>
        /// Content rendered in the header right after the title, before the counts.
        /// </summary>
        [Parameter] public RenderFragment? Ebenenwahl { get; set; }

        /// <summary>Knöpfe im Tabellenkopf.</summary>
        [Parameter] public RenderFragment? Tabellenaktionen { get; set; }

        /// <summary>Typwahl je Aufbauzeile.</summary>
        [Parameter] public RenderFragment<ArbeitsflaecheAufbaugruppe>? Typwahl { get; set; }

        /// <summary>Meldet die Bearbeitung der zuletzt gewählten Kennung.</summary>
        [Parameter] public EventCallback<ArbeitsflaecheBearbeitung> Bearbeiten { get; set; }

        /// <summary>Aufbauten zur Wahl in der Aufbauzuordnung.</summary>
        [Parameter] public IReadOnlyList<EPOS.UI.Dialoge.Bedarf.Aufbauwahlzeile> Aufbaukatalog { get; set; } = Array.Empty<EPOS.UI.Dialoge.Bedarf.Aufbauwahlzeile>();

        /// <summary>Meldet die Zuordnung eines Aufbaus zu Bauteilen; fehlt sie, bleibt die Aufbauzuordnung geschlossen.</summary>
        [Parameter] public EventCallback<EPOS.UI.Dialoge.Bedarf.Aufbauzuordnungsauftrag> AufbauZuordnen { get; set; }

        /// <summary>Aktionen im Inspektor; sie erhalten die Daten zur Auswahl.</summary>
        [Parameter] public RenderFragment<ArbeitsflaecheInspektorDaten>? Inspektoraktionen { get; set; }

        /// <summary>Liefert den Prüfanker einer Aufbauzeile aus Art und Aufbau-Id.</summary>
        [Parameter] public Func<string, int?, string>? Zeilenanker { get; set; }

        /// <summary>Zusätzliche Zeilen unter den Aufbauzeilen; sie erhalten den Stand des Filterschalters.</summary>
        [Parameter] public RenderFragment<bool>? Zusatzzeilen { get; set; }

        /// <summary>Vorgabe des Filterschalters; fehlt sie, steuert er sich selbst.</summary>
        [Parameter] public bool? NurUnvollstaendig { get; set; }

        /// <summary>Blendet den Filterschalter aus.</summary>
        [Parameter] public bool OhneFilter { get; set; }

        /// <summary>Blendet den Aufbaustufenzähler über der Auflistung aus.</summary>
        [Parameter] public bool OhneStufenzaehler { get; set; }

        /// <summary>Spaltenkopf in der kurzen Form, sonst der volle Wortlaut.</summary>
        private static string Kopftext(string? kurz, string voll)
            => string.IsNullOrEmpty(kurz) ? voll : kurz;

        /// <summary>Anreißtext des verknappten Kopfs mit dem vollen Wortlaut, sonst leer.</summary>
        private static string? Kopftitel(string? kurz, string voll)
            => string.IsNullOrEmpty(kurz) || kurz == voll ? null : voll;

        /// <summary>Nächste Aktion über dem Inspektor zur aktuellen Auswahl.</summary>
        [Parameter] public RenderFragment<ArbeitsflaecheInspektorDaten>? NaechsteAktion { get; set; }

        /// <summary>Meldet die Kennungen einer Gruppe ohne Aufbau zur Zuordnung.</summary>
        [Parameter] public EventCallback<IReadOnlyList<string>> ZeileZuordnenWirt { get; set; }

        /// <summary>
        /// A group row offers its own assign button only if all of these hold: the group has no
        /// construction, its stage is not Transparent, and it has at least one component. There
        /// must also be a receiver, either ZeileZuordnenWirt or a non-empty catalog together with
        /// AufbauZuordnen.
        /// </summary>
        private bool ZeileZuordenbar(ArbeitsflaecheAufbaugruppe g)
            => g.OhneAufbau
               && g.Stufe != Aufbaustufe.Transparent
               && g.Bauteile.Count > 0
               && (ZeileZuordnenWirt.HasDelegate || (Aufbaukatalog.Count > 0 && AufbauZuordnen.HasDelegate));

        /// <summary>
        /// Handles the row's assign button. The group is first selected as a plain click without
        /// Ctrl, which replaces the selection. The order matters because GruppeWaehlen goes through
        /// Gemeldet, which closes the assignment panel; opening the panel afterwards keeps it open.
        /// With ZeileZuordnenWirt bound, the group's identifiers go to the host instead, in group
        /// order and without removing repeats.
        /// </summary>
        private async Task ZeileZuordnen(ArbeitsflaecheAufbaugruppe g)
        {
            GruppeWaehlen(g, new MouseEventArgs());
            if (ZeileZuordnenWirt.HasDelegate)
                await ZeileZuordnenWirt.InvokeAsync(g.Bauteile.Select(b => b.Kennung).ToList());
            else
                AufbauwahlOeffnen();
        }

        /// <summary>
        /// Öffnet die Aufbauzuordnung zur Auswahl; der Aufruf ist ohne Auswahl, ohne
        /// Aufbaukatalog oder ohne Rückmeldung wirkungslos.
        /// </summary>
        public void AufbauwahlOeffnen()
        {
            // Opening needs a selection to assign to, a catalog to choose from and a receiver for
            // the result; otherwise the panel flag stays as it was.
            if (_auswahl.Count == 0 || Aufbaukatalog.Count == 0 || !AufbauZuordnen.HasDelegate)
                return;
            _zuordnungOffen = true;
            // This method can be called from outside the component's own event handlers, so a
            // re-render is requested explicitly.
            StateHasChanged();
        }

        /// <summary>Ob die Aufbauzuordnung offen steht.</summary>
        public bool AufbauwahlOffen => _zuordnungOffen;

        /// <summary>Die gewählten Kennungen in Reihenfolge der Auswahl.</summary>
        public IReadOnlyList<string> Gewaehlte => _auswahl;

        /// <summary>Die gezeigten Inspektordaten, ohne Auswahl null.</summary>
        public ArbeitsflaecheInspektorDaten? GezeigterInspektor => _auswahl.Count > 0 ? InspektorDaten() : null;

        /// <summary>Die aktuelle Geltung der Aufbauzuordnung.</summary>
        public EPOS.UI.Dialoge.Bedarf.Aufbaugeltung Geltung => _geltung;

        // Filter und Auswahl werden aus den Vorgaben nur übernommen, wenn der Aufruf sie ändert.
        protected override void OnParametersSet()
        {
            // Filterschalter der Vorgabe übernehmen, sobald der Aufruf sie ändert; einen am
            // Stand gestellten Schalter überschreibt die unveränderte Vorgabe nicht.
            if (NurUnvollstaendig != _nurParameter)
            {
                // Keeping the last seen parameter value lets a later render with the same value
                // leave a checkbox toggled by the user alone. Switching the parameter to null
                // keeps the current state and hands control to the checkbox.
                _nurParameter = NurUnvollstaendig;
                if (NurUnvollstaendig is { } gefiltert)
                    _nurUnvollstaendig = gefiltert;
            }

            // Auswahlvorgabe nur bei Änderung des Aufrufparameters übernehmen.
            if (ReferenceEquals(Auswahl, _auswahlParameter)) return;
            // The new reference is recorded before any early return, so the same list instance is
            // not applied twice. Gemeldet clears this field, so after a selection made by the user
            // even an unchanged list from the caller is applied again.
            _auswahlParameter = Auswahl;
            // A null selection parameter leaves the current selection untouched rather than
            // clearing it.
            if (Auswahl is null) return;
            // Identifiers not found in Daten are dropped, and repeats are removed keeping the
            // first occurrence. For example [K2, X, K2, K1], with X unknown, becomes [K2, K1].
            var neu = Auswahl.Where(k => Zeile(k) is not null).Distinct(StringComparer.Ordinal).ToList();
            // Gleiche Auswahl: Anker, Aufklappen und Zuordnung bleiben.
            if (neu.SequenceEqual(_auswahl, StringComparer.Ordinal)) return;
            // The list is edited in place, not replaced, because Gewaehlte exposes this same
            // instance.
            _auswahl.Clear();
            _auswahl.AddRange(neu);
            // The last given identifier becomes the anchor for later Shift ranges and arrow keys;
            // an empty list clears the anchor.
            _anker = _auswahl.Count > 0 ? _auswahl[^1] : null;
            // A changed selection closes the construction assignment panel.
            _zuordnungOffen = false;
            // Every group holding a selected component is expanded, so the selected rows get
            // rendered; groups already expanded stay open.
            foreach (var k in _auswahl)
                if (Ort(k) is var o && o is not null)
                    _offen.Add(Gruppenschluessel(o.Value.Art, o.Value.Gruppe));
        }

        /// <summary>
        /// A kind is listed only when at least one of its construction groups passes the filter. A
        /// kind with no construction groups is never shown, even with the filter off.
        /// </summary>
        private IEnumerable<ArbeitsflaecheArtgruppe> Sichtbare()
            => (Daten?.Gruppen ?? Array.Empty<ArbeitsflaecheArtgruppe>())
               .Where(a => a.Aufbauten.Any(SichtbareGruppe));

        // Der Filterschalter zeigt nur die Gruppen mit unvollständigem Stand.
        private bool SichtbareGruppe(ArbeitsflaecheAufbaugruppe g)
            => !_nurUnvollstaendig || g.Stufe is Aufbaustufe.B or Aufbaustufe.C;

        /// <summary>
        /// Key of a construction group, used for the expanded set, row keys and data attributes.
        /// For kind Wand, construction id 12 and name AW1 it is Wand|12|AW1; without an id the
        /// middle part is ohne. The id is written with invariant culture, so the key does not
        /// depend on the user's locale.
        /// </summary>
        private static string Gruppenschluessel(ArbeitsflaecheArtgruppe art, ArbeitsflaecheAufbaugruppe g)
            => $"{art.Art}|{g.IdAufbau?.ToString(CultureInfo.InvariantCulture) ?? "ohne"}|{g.Name}";

        /// <summary>
        /// Zeilenschlüssel des Bauteils aus Gruppe, Kennung und Seite, mit Laufzahl bei
        /// mehrfach erscheinenden gleichen Bauteilen.
        /// </summary>
        private static string Zeilenschluessel(string gruppe, ArbeitsflaecheBauteilzeile b, Dictionary<string, int> gleiche)
        {
            // The same identifier and side can occur more than once in a group, so the counter
            // stored per identifier and side keeps render keys distinct. With group key G, the
            // first K1 on side S yields bt|G|K1|S|0 and the second bt|G|K1|S|1.
            var basis = b.Kennung + "|" + b.Seite;
            var lauf = gleiche.TryGetValue(basis, out var vorige) ? vorige + 1 : 0;
            gleiche[basis] = lauf;
            return "bt|" + gruppe + "|" + basis + "|" + lauf.ToString(CultureInfo.InvariantCulture);
        }

        private void Umschalten(string schluessel)
        {
            // Toggles in one step: Remove returns false when the key was absent, and only then is
            // it added.
            if (!_offen.Remove(schluessel))
                _offen.Add(schluessel);
        }

        /// <summary>
        /// Returns the first kind and construction group containing the identifier, in data order,
        /// regardless of filter or expanded state; null if none is found.
        /// </summary>
        private (ArbeitsflaecheArtgruppe Art, ArbeitsflaecheAufbaugruppe Gruppe)? Ort(string kennung)
        {
            foreach (var art in Daten?.Gruppen ?? Array.Empty<ArbeitsflaecheArtgruppe>())
                foreach (var g in art.Aufbauten)
                    if (g.Bauteile.Any(b => b.Kennung == kennung)) return (art, g);
            return null;
        }

        /// <summary>
        /// Looks the identifier up across all groups and ignores the filter; the first match wins
        /// when an identifier appears in several groups. Returns null when Daten is null.
        /// </summary>
        private ArbeitsflaecheBauteilzeile? Zeile(string kennung)
            => Daten?.Gruppen.SelectMany(a => a.Aufbauten).SelectMany(g => g.Bauteile)
                .FirstOrDefault(b => b.Kennung == kennung);

        private bool Gewaehlt(string kennung) => _auswahl.Contains(kennung);

        /// <summary>
        /// A group counts as selected only when it has components and each of them is in the
        /// selection, so an empty group is never marked.
        /// </summary>
        private bool GruppeGewaehlt(ArbeitsflaecheAufbaugruppe g)
            => g.Bauteile.Count > 0 && g.Bauteile.All(b => _auswahl.Contains(b.Kennung));

        /// <summary>
        /// Identifiers in on-screen order. Only visible groups that are expanded contribute, so
        /// Shift ranges skip components inside collapsed groups.
        /// </summary>
        private List<string> Folge()
            => Sichtbare().SelectMany(a => a.Aufbauten.Where(SichtbareGruppe)
                   .Where(g => _offen.Contains(Gruppenschluessel(a, g))))
               .SelectMany(g => g.Bauteile).Select(b => b.Kennung).ToList();

        // Klick wählt eine Zeile, Strg oder Cmd schaltet sie um, Shift erweitert die Auswahl
        // vom Anker über die sichtbaren Zeilen.
        private void ZeileWaehlen(ArbeitsflaecheBauteilzeile b, MouseEventArgs e)
        {
            // A Shift range needs an anchor. Without one, or when either end is not among the
            // displayed rows, the click falls through to a normal single or Ctrl selection.
            if (e.ShiftKey && _anker is not null)
            {
                var folge = Folge();
                var von = folge.IndexOf(_anker);
                var bis = folge.IndexOf(b.Kennung);
                if (von >= 0 && bis >= 0)
                {
                    // Covers both ends inclusively, in either direction, and only adds. With the
                    // order [a, b, c, d, e], anchor b at index 1 and a click on d at index 3,
                    // Skip(1).Take(3) adds b, c and d. The anchor stays b, so the next Shift click
                    // extends from there again.
                    foreach (var k in folge.Skip(Math.Min(von, bis)).Take(Math.Abs(von - bis) + 1))
                        if (!_auswahl.Contains(k)) _auswahl.Add(k);
                    Gemeldet();
                    return;
                }
            }
            // Ctrl or Cmd toggles just this row and keeps the rest of the selection.
            if (e.CtrlKey || e.MetaKey)
            {
                if (!_auswahl.Remove(b.Kennung)) _auswahl.Add(b.Kennung);
            }
            else
            {
                _auswahl.Clear();
                _auswahl.Add(b.Kennung);
            }
            // A plain or Ctrl click moves the anchor to the clicked row, even when Ctrl removed
            // that row from the selection.
            _anker = b.Kennung;
            Gemeldet();
        }

        /// <summary>
        /// Tastatur: Pfeiltasten, Anfang und Ende bewegen die Auswahl über die Bauteile der
        /// sichtbaren Gruppen und klappen deren Gruppe auf, Shift erweitert; Eingabe setzt bei
        /// Auswahl den Fokus in den Inspektor.
        /// </summary>
        private async Task TabelleTaste(KeyboardEventArgs e)
        {
            // Enter moves focus to the inspector only while something is selected; the argument
            // asks the browser not to scroll when focusing.
            if (e.Key == "Enter")
            {
                if (_auswahl.Count > 0) await _inspektorElement.FocusAsync(true);
                return;
            }
            // Any other key is ignored.
            if (e.Key is not ("ArrowDown" or "ArrowUp" or "Home" or "End")) return;
            // Unlike Folge, this list covers every component of all visible groups, collapsed or
            // not, so the arrow keys can step into a collapsed group.
            var folge = Sichtbare().SelectMany(a => a.Aufbauten.Where(SichtbareGruppe)
                            .Select(g => (a, g)))
                .SelectMany(p => p.g.Bauteile.Select(b => (p.a, p.g, b))).ToList();
            if (folge.Count == 0) return;
            // Without an anchor, or when the anchor is no longer in the list, the position is -1.
            // ArrowDown then lands on the first row, the minimum of the last index and 0, and
            // ArrowUp also clamps to 0.
            var stelle = _anker is null ? -1 : folge.FindIndex(x => x.b.Kennung == _anker);
            // Movement is clamped to the ends, so ArrowDown on the last row and ArrowUp on the
            // first stay put; End is the default arm.
            var neu = e.Key switch
            {
                "ArrowDown" => Math.Min(folge.Count - 1, stelle + 1),
                "ArrowUp" => Math.Max(0, stelle - 1),
                "Home" => 0,
                _ => folge.Count - 1,
            };
            // The target group is expanded before selecting, so its row is rendered. This also
            // puts the row into Folge, which the Shift branch of ZeileWaehlen needs in order to
            // find it.
            _offen.Add(Gruppenschluessel(folge[neu].a, folge[neu].g));
            // Reuses the click logic with a synthetic event that carries only the Shift state.
            // Plain arrows therefore replace the selection, and Shift with arrows extends it from
            // the anchor.
            ZeileWaehlen(folge[neu].b, new MouseEventArgs { ShiftKey = e.ShiftKey });
        }

        /// <summary>
        /// Selecting a group row replaces the selection with the group's components. With Ctrl or
        /// Cmd it adds them without repeats instead; unlike row clicks it never removes anything.
        /// </summary>
        private void GruppeWaehlen(ArbeitsflaecheAufbaugruppe g, MouseEventArgs e)
        {
            if (!e.CtrlKey && !e.MetaKey) _auswahl.Clear();
            foreach (var b in g.Bauteile)
                if (!_auswahl.Contains(b.Kennung)) _auswahl.Add(b.Kennung);
            // The group's last component becomes the anchor, so a following Shift click ranges
            // from the group's end. An empty group leaves the anchor as it was.
            _anker = g.Bauteile.Count > 0 ? g.Bauteile[^1].Kennung : _anker;
            Gemeldet();
        }

        /// <summary>
        /// Common tail of every selection change. It closes the assignment panel and resets the
        /// scope to the plain selection, so a scope chosen for the previous selection does not
        /// carry over.
        /// </summary>
        private void Gemeldet()
        {
            _zuordnungOffen = false;
            _geltung = Aufbaugeltung.Auswahl;
            // Die nächste Auswahlvorgabe des Aufrufs wird wieder übernommen.
            _auswahlParameter = null;
            // The callback receives a copy, not the internal list, and is not awaited; the handler
            // returns before the host has processed the new selection.
            if (AuswahlChanged.HasDelegate)
                _ = AuswahlChanged.InvokeAsync(_auswahl.ToList());
        }

        // Inspektordaten zur Auswahl, zwischengespeichert je Daten und Auswahl.
        private ArbeitsflaecheInspektorDaten InspektorDaten()
        {
            // Cache key: the identifiers in selection order, joined with a control character. The
            // same set in another order gives another key and a new call of the Inspektor
            // delegate.
            var schluessel = string.Join("\u001f", _auswahl);
            // The cached result is reused only while the Daten reference and the key are both
            // unchanged. A new Daten object forces a rebuild even with the same selection.
            if (ReferenceEquals(Daten, _inspektorDaten) && schluessel == _inspektorSchluessel
                && _inspektor is not null) return _inspektor;
            _inspektorDaten = Daten;
            _inspektorSchluessel = schluessel;
            // Each selected identifier is paired with the side of its row; the side is null when
            // the identifier is not found in Daten.
            var gewaehlt = _auswahl.Select(k => new ArbeitsflaecheAuswahl(k, Zeile(k)?.Seite)).ToList();
            // When no Inspektor delegate is set, or it returns null, a default record holding only
            // a copy of the identifiers is used, so this method never returns null.
            _inspektor = Inspektor?.Invoke(gewaehlt)
                         ?? new ArbeitsflaecheInspektorDaten { Kennungen = _auswahl.ToList() };
            return _inspektor;
        }

        // Inspektor zur Auswahl; ohne Auswahl der Leerhinweis.
        private RenderFragment Inspektorblock() => builder =>
        {
            // With nothing selected, the caller's Leerinspektor content replaces the default
            // notice paragraph.
            if (_auswahl.Count == 0)
            {
                if (Leerinspektor is not null) builder.AddContent(205, Leerinspektor);
                else
                {
                    builder.OpenElement(206, "p");
                    builder.AddAttribute(207, "class", "epos-leisezeile epos-arbeitsflaeche-inspektor-leer");
                    builder.AddContent(208, Texte.InspektorLeer);
                    builder.CloseElement();
                }
                return;
            }
            var d = InspektorDaten();
            if (NaechsteAktion is not null)
            {
                builder.OpenElement(209, "div");
                builder.AddAttribute(210, "class", "epos-arbeitsflaeche-naechste");
                builder.AddContent(211, NaechsteAktion(d));
                builder.CloseElement();
            }
            // Confirmation and its state apply to the most recently selected identifier, not to
            // the whole selection; the selection is non-empty here.
            var letzte = _auswahl[^1];
            // Assigning from the inspector needs a catalog and a receiver. It is not allowed when
            // the inspector data carry the blocking reason transparent or verschieden.
            var kannZuordnen = Aufbaukatalog.Count > 0 && AufbauZuordnen.HasDelegate
                               && d.Sperrgrund != "transparent"
                               && d.Sperrgrund != "verschieden";
            // The assignment panel is built only while it is open and the catalog has entries;
            // otherwise null is passed and the inspector shows no panel.
            var zuordnung = _zuordnungOffen && Aufbaukatalog.Count > 0
                ? Zuordnungsblock(d) : null;
            // The inspector gets the selection count separately from the data. It gets the scope
            // both as a value and as a change callback, so a scope picked there stays in _geltung
            // until the next selection change.
            builder.OpenComponent<EPOS.UI.Bausteine.Bauteilinspektor>(212);
            builder.AddComponentParameter(213, nameof(EPOS.UI.Bausteine.Bauteilinspektor.Daten), d);
            builder.AddComponentParameter(214, nameof(EPOS.UI.Bausteine.Bauteilinspektor.Zahl), _auswahl.Count);
            builder.AddComponentParameter(215, nameof(EPOS.UI.Bausteine.Bauteilinspektor.Texte), Texte);
            builder.AddComponentParameter(216, nameof(EPOS.UI.Bausteine.Bauteilinspektor.Aktiv), Aktiv);
            builder.AddComponentParameter(217, nameof(EPOS.UI.Bausteine.Bauteilinspektor.Behebung),
                                      Behebung?.Invoke(d));
            builder.AddComponentParameter(218, nameof(EPOS.UI.Bausteine.Bauteilinspektor.Beheben),
                                      EventCallback.Factory.Create<BehebungAuftrag>(this, Beheben));
            builder.AddComponentParameter(219, nameof(EPOS.UI.Bausteine.Bauteilinspektor.Nebenweg),
                                      EventCallback.Factory.Create<string>(this, Nebenweg));
            builder.AddComponentParameter(220, nameof(EPOS.UI.Bausteine.Bauteilinspektor.Behoben),
                                      Behoben?.Invoke(d) ?? false);
            builder.AddComponentParameter(221, nameof(EPOS.UI.Bausteine.Bauteilinspektor.Geltung),
                                      _geltung);
            builder.AddComponentParameter(222, nameof(EPOS.UI.Bausteine.Bauteilinspektor.GeltungChanged),
                                      EventCallback.Factory.Create<EPOS.UI.Dialoge.Bedarf.Aufbaugeltung>(this, g => _geltung = g));
            builder.AddComponentParameter(223, nameof(EPOS.UI.Bausteine.Bauteilinspektor.KannWaehlen), kannZuordnen);
            // „Zuordnen" im Inspektor öffnet die Aufbauzuordnung.
            builder.AddComponentParameter(224, nameof(EPOS.UI.Bausteine.Bauteilinspektor.AufbauWaehlen),
                EventCallback.Factory.Create(this, (System.Action)(() => _zuordnungOffen = true)));
            builder.AddComponentParameter(225, nameof(EPOS.UI.Bausteine.Bauteilinspektor.Bearbeiten),
                                      EventCallback.Factory.Create(this,
                                          Bearbeiten.HasDelegate
                                              ? EventCallback.Factory.Create(this, () => BeiBearbeiten(d))
                                              : default(EventCallback)));
            builder.AddComponentParameter(226, nameof(EPOS.UI.Bausteine.Bauteilinspektor.MitMeldungen), MitMeldungen);
            builder.AddComponentParameter(227, nameof(EPOS.UI.Bausteine.Bauteilinspektor.Meldungen),
                                      EventCallback.Factory.Create(this, Meldungen));
            // Bestaetigt is asked about the last identifier only; a missing delegate means not
            // confirmed.
            builder.AddComponentParameter(228, nameof(EPOS.UI.Bausteine.Bauteilinspektor.Bestaetigt),
                                      Bestaetigt?.Invoke(letzte) ?? false);
            builder.AddComponentParameter(229, nameof(EPOS.UI.Bausteine.Bauteilinspektor.BestaetigenSperre),
                                      BestaetigenSperre);
            // The confirm action is handed over only when a receiver exists and Bestaetigbar does
            // not return false for the last identifier; a missing Bestaetigbar counts as allowed.
            // Otherwise an empty callback is passed.
            builder.AddComponentParameter(230, nameof(EPOS.UI.Bausteine.Bauteilinspektor.Bestaetigen),
                                      EventCallback.Factory.Create(this,
                                          Bestaetigen.HasDelegate && (Bestaetigbar?.Invoke(letzte) ?? true)
                                              ? EventCallback.Factory.Create(this, () => Bestaetigen.InvokeAsync(letzte))
                                              : default(EventCallback)));
            // The panel fragment built above goes inside the inspector. Both action fragments
            // receive the same inspector data.
            builder.AddComponentParameter(231, nameof(EPOS.UI.Bausteine.Bauteilinspektor.Zuordnung), zuordnung);
            builder.AddComponentParameter(232, nameof(EPOS.UI.Bausteine.Bauteilinspektor.Aktionen), Inspektoraktionen?.Invoke(d));
            builder.AddComponentParameter(233, nameof(EPOS.UI.Bausteine.Bauteilinspektor.Auswahlaktionen), Auswahlaktionen?.Invoke(d));
            builder.CloseComponent();
        };

        // Aufbauzuordnung im Inspektor, geöffnet über „Zuordnen".
        private RenderFragment Zuordnungsblock(ArbeitsflaecheInspektorDaten d) => builder =>
        {
            // Fills the assignment panel from the catalog and the inspected kind. The chosen
            // construction comes back through BeiZuordnung; cancelling only closes the panel.
            builder.OpenComponent<EPOS.UI.Bausteine.Aufbauzuordnung>(234);
            builder.AddComponentParameter(235, nameof(EPOS.UI.Bausteine.Aufbauzuordnung.Katalog),
                                      Aufbaukatalog);
            builder.AddComponentParameter(236, nameof(EPOS.UI.Bausteine.Aufbauzuordnung.Art), d.Art);
            builder.AddComponentParameter(237, nameof(EPOS.UI.Bausteine.Aufbauzuordnung.ArtText), d.ArtText);
            builder.AddComponentParameter(238, nameof(EPOS.UI.Bausteine.Aufbauzuordnung.ZahlAuswahl), _auswahl.Count);
            // The count for the same-construction option is passed only when the inspected
            // components have a construction and more components share it than are selected. With
            // 2 selected and ZahlMitAufbau 7 it passes 7; with 2 and 2 it passes null.
            builder.AddComponentParameter(239, nameof(EPOS.UI.Bausteine.Aufbauzuordnung.ZahlGleich),
                                      d.IdAufbau is not null && d.ZahlMitAufbau > _auswahl.Count
                                          ? (int?)d.ZahlMitAufbau : null);
            // The panel starts from the scope currently held, which may have been changed in the
            // inspector.
            builder.AddComponentParameter(240, nameof(EPOS.UI.Bausteine.Aufbauzuordnung.Vorgabe), _geltung);
            builder.AddComponentParameter(241, nameof(EPOS.UI.Bausteine.Aufbauzuordnung.Gewaehlt),
                                      EventCallback.Factory.Create<EPOS.UI.Dialoge.Bedarf.Aufbauwahl>(this, BeiZuordnung));
            builder.AddComponentParameter(242, nameof(EPOS.UI.Bausteine.Aufbauzuordnung.Abgebrochen),
                                      EventCallback.Factory.Create(this, (System.Action)(() => _zuordnungOffen = false)));
            builder.CloseComponent();
        };

        /// <summary>Liefert die Behebungsdaten zur Auswahl.</summary>
        [Parameter] public Func<ArbeitsflaecheInspektorDaten, BehebungDaten?>? Behebung { get; set; }

        /// <summary>
        /// Passed on to the inspector as its fix action.
        /// </summary>
        [Parameter] public EventCallback<BehebungAuftrag> Beheben { get; set; }

        /// <summary>
        /// Passed on to the inspector as its Nebenweg callback.
        /// </summary>
        [Parameter] public EventCallback<string> Nebenweg { get; set; }

        /// <summary>
        /// Decides from the inspector data whether the fix is shown as done; a missing delegate
        /// means not done.
        /// </summary>
        [Parameter] public Func<ArbeitsflaecheInspektorDaten, bool>? Behoben { get; set; }

        /// <summary>Ob der Inspektor die Meldungen anbietet.</summary>
        [Parameter] public bool MitMeldungen { get; set; }

        /// <summary>Öffnet die Meldungen.</summary>
        [Parameter] public EventCallback Meldungen { get; set; }

        /// <summary>Ob die Kennung bestätigt ist.</summary>
        [Parameter] public Func<string, bool>? Bestaetigt { get; set; }

        /// <summary>Meldet die Bestätigung der zuletzt gewählten Kennung.</summary>
        [Parameter] public EventCallback<string> Bestaetigen { get; set; }

        /// <summary>Ob die Kennung bestätigbar ist; fehlt die Angabe, gilt sie als bestätigbar.</summary>
        [Parameter] public Func<string, bool>? Bestaetigbar { get; set; }

        /// <summary>Grund der Sperre der Bestätigung.</summary>
        [Parameter] public string? BestaetigenSperre { get; set; }

        /// <summary>
        /// Replaces the default empty-selection notice in the inspector area.
        /// </summary>
        [Parameter] public RenderFragment? Leerinspektor { get; set; }

        /// <summary>Aktionen zur Auswahl im Inspektor.</summary>
        [Parameter] public RenderFragment<ArbeitsflaecheInspektorDaten>? Auswahlaktionen { get; set; }

        /// <summary>
        /// Reports editing for the most recently selected identifier, together with its side, the
        /// inspector data and the current scope. It is bound only when Bearbeiten has a receiver,
        /// inside the inspector that is rendered only for a non-empty selection.
        /// </summary>
        private async Task BeiBearbeiten(ArbeitsflaecheInspektorDaten d)
        {
            var letzte = _auswahl[^1];
            await Bearbeiten.InvokeAsync(new(new(letzte, Zeile(letzte)?.Seite), d, _geltung));
        }

        /// <summary>
        /// Closes the panel first, then decides which identifiers the chosen construction applies
        /// to.
        /// </summary>
        private async Task BeiZuordnung(EPOS.UI.Dialoge.Bedarf.Aufbauwahl w)
        {
            _zuordnungOffen = false;
            // For the scope GleicherAufbau the target is every component of the group holding the
            // last selected identifier, without repeats. For any other scope, or if that
            // identifier is no longer found, the selection is copied. Example: with K1 selected in
            // a group of K1, K2 and K3, GleicherAufbau gives [K1, K2, K3] and any other scope
            // gives [K1].
            var kennungen = w.Geltung == Aufbaugeltung.GleicherAufbau
                            && Ort(_auswahl[^1]) is { } o
                ? o.Gruppe.Bauteile.Select(b => b.Kennung).Distinct(StringComparer.Ordinal).ToList()
                : _auswahl.ToList();
            // The request carries the identifiers plus the chosen construction's id and name.
            await AufbauZuordnen.InvokeAsync(new(kennungen, w.Aufbau.Id, w.Aufbau.Name));
        }

        /// <summary>
        /// Small badge for a stage: a letter on a colour from GebaeudeAnsichtAufbaustufen. The
        /// title text doubles as the accessible label because the element has role img.
        /// </summary>
        private RenderFragment Stufenmarke(Aufbaustufe s) => builder =>
        {
            var titel = Stufentitel(s);
            builder.OpenElement(243, "span");
            builder.AddAttribute(244, "class", "epos-arbeitsflaeche-stufe");
            builder.AddAttribute(245, "data-stufe", GebaeudeAnsichtAufbaustufen.Schluessel(s));
            builder.AddAttribute(246, "title", titel);
            builder.AddAttribute(247, "aria-label", titel);
            builder.AddAttribute(248, "role", "img");
            builder.AddAttribute(249, "style", "--epos-arbeitsflaeche-stufenfarbe:" + GebaeudeAnsichtAufbaustufen.Farbe(s));
            // Transparent is shown as T; other stages show their enum name.
            builder.AddContent(250, s == Aufbaustufe.Transparent ? "T" : s.ToString());
            builder.CloseElement();
        };

        /// <summary>Titel der Stufe; bei zu behebenden Stufen mit dem Hinweis zur Behebung.</summary>
        public string Stufentitel(Aufbaustufe s)
        {
            // Any stage other than A, B, C and Transparent falls back to the text for no stage.
            var text = s switch
            {
                Aufbaustufe.A => Texte.StufeA,
                Aufbaustufe.B => Texte.StufeB,
                Aufbaustufe.C => Texte.StufeC,
                Aufbaustufe.Transparent => Texte.StufeTransparent,
                _ => Texte.StufeOhne,
            };
            // B, C and OhneBauteil get the fix hint. For B, for example, the result is
            // StufeBeheben with StufeB filled into its placeholder.
            return s is Aufbaustufe.B or Aufbaustufe.C or Aufbaustufe.OhneBauteil
                ? Format(Texte.StufeBeheben, text)
                : text;
        }

        /// <summary>Herkunftsmarke der Aufbauzeile, nur wenn ein Herkunftstext vorliegt.</summary>
        private RenderFragment Herkunftsmarke(string schluessel) => builder =>
        {
            // Nothing is rendered for a null or empty text, so an unknown origin key leaves no
            // empty badge.
            var text = Herkunftstext(schluessel);
            if (text is { Length: > 0 })
            {
                builder.OpenElement(251, "span");
                builder.AddAttribute(252, "class", "epos-arbeitsflaeche-herkunft");
                builder.AddAttribute(253, "data-herkunft", schluessel);
                builder.AddContent(254, text);
                builder.CloseElement();
            }
        };

        /// <summary>
        /// Uses the inspector's lookup, so the table and the inspector share the same origin
        /// wording.
        /// </summary>
        internal string? Herkunftstext(string schluessel)
            => Bauteilinspektor.Herkunftstext(schluessel, Texte);

        /// <summary>
        /// Texts are composite format patterns filled in with the current culture.
        /// </summary>
        private static string Format(string muster, params object?[] werte)
            => string.Format(CultureInfo.CurrentCulture, muster, werte);

        /// <summary>
        /// Rounds first, then formats with group separators and exactly the given number of
        /// decimals. 1234.56 with one decimal becomes 1,234.6 under en-US and 1.234,6 under de-DE.
        /// </summary>
        private static string Zahl(double wert, int stellen)
            => Math.Round(wert, stellen).ToString("N" + stellen, CultureInfo.CurrentCulture);

        private static string Wert(double? wert, int stellen)
            => wert is { } w ? Zahl(w, stellen) : "–";

        /// <summary>
        /// U values always show two decimals; a missing value shows a dash.
        /// </summary>
        private static string UText(double? u) => u is { } w ? Zahl(w, 2) : "–";

        private static string Winkel(double? w) => w is { } g ? Zahl(g, 0) + "°" : "–";

        /// <summary>
        /// Keys of expanded groups, as built by Gruppenschluessel. They are kept across data
        /// changes, so a group with the same kind, id and name stays open.
        /// </summary>
        private readonly HashSet<string> _offen = new(StringComparer.Ordinal);
        /// <summary>
        /// Selected identifiers in selection order without repeats; the inspector treats the last
        /// entry as the current one.
        /// </summary>
        private readonly List<string> _auswahl = new();
        /// <summary>
        /// Last seen value of NurUnvollstaendig, used to detect a change of that parameter.
        /// </summary>
        private bool? _nurParameter;
        /// <summary>
        /// Effective filter state, set by the parameter or by the checkbox.
        /// </summary>
        private bool _nurUnvollstaendig;
        /// <summary>
        /// Identifier from which Shift ranges and arrow keys start.
        /// </summary>
        private string? _anker;
        /// <summary>
        /// Last adopted selection parameter, compared by reference and reset to null by Gemeldet.
        /// </summary>
        private IReadOnlyList<string>? _auswahlParameter;
        /// <summary>
        /// Data reference, key and result of the last inspector computation; together they form the
        /// cache used by InspektorDaten.
        /// </summary>
        private ArbeitsflaecheBauteileDaten? _inspektorDaten;
        private ArbeitsflaecheInspektorDaten? _inspektor;
        private string _inspektorSchluessel = "";
        /// <summary>
        /// Scope of the assignment. It is reset to Auswahl on each selection change and can be set
        /// from the inspector.
        /// </summary>
        private EPOS.UI.Dialoge.Bedarf.Aufbaugeltung _geltung;
        /// <summary>
        /// Whether the assignment panel is shown inside the inspector.
        /// </summary>
        private bool _zuordnungOffen;
        /// <summary>
        /// Captured inspector element, the focus target for Enter.
        /// </summary>
        private ElementReference _inspektorElement;

        /// <summary>Wortlaute des Bausteins.</summary>
        [Parameter]
        public EPOS.UI.Dialoge.Bedarf.ArbeitsflaecheTexte Texte { get; set; } = new();

        /// <summary>Freigabe der Bedienung im Inspektor und der Zuordnung je Zeile.</summary>
        [Parameter] public bool Aktiv { get; set; } = true;

        /// <summary>
        /// Builds the markup by hand. The integer given with each frame is its sequence number,
        /// which Blazor uses to match frames between renders, so each must stay a unique constant
        /// and new frames need new numbers.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Wurzel mit der Bauteilzahl
            builder.OpenElement(0, "section");
            builder.AddAttribute(1, "class", "epos-arbeitsflaeche");
            // The component count is exposed as a data attribute, 0 without data.
            builder.AddAttribute(2, "data-bauteile", Daten?.Bauteile ?? 0);

            // Kopf: Titel, Ebenenwahl, Zahlen der Bauteile und Aufbauten, Kopfaktionen
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "epos-arbeitsflaeche-kopf");
            builder.OpenElement(5, "h2");
            builder.AddAttribute(6, "class", "epos-arbeitsflaeche-titel");
            builder.AddContent(7, Texte.Titel);
            builder.CloseElement();
            builder.AddMarkupContent(8, "\n        ");
            builder.AddContent(9, Ebenenwahl);
            if (Daten is not null)
            {
                builder.OpenElement(10, "span");
                builder.AddAttribute(11, "class", "epos-leisezeile epos-arbeitsflaeche-zahlen");
                // Pattern Kopf receives the component count as {0} and the construction count as
                // {1}.
                builder.AddContent(12, Format(Texte.Kopf, Daten.Bauteile, Daten.Aufbauten));
                builder.CloseElement();
            }
            if (Kopfaktionen is not null)
            {
                builder.OpenElement(13, "div");
                builder.AddAttribute(14, "class", "epos-arbeitsflaeche-kopfaktionen");
                builder.AddContent(15, Kopfaktionen);
                builder.CloseElement();
            }
            builder.CloseElement();

            // Zweite Ansicht unter dem Kopf
            if (Ansicht is not null)
            {
                builder.OpenElement(16, "div");
                builder.AddAttribute(17, "class", "epos-arbeitsflaeche-ansicht");
                builder.AddContent(18, Ansicht);
                builder.CloseElement();
            }

            // The table is left out when there is no data, or when there are no groups and no
            // extra rows; extra rows alone are enough to show the table.
            if (Daten is null || (Daten.Gruppen.Count == 0 && Zusatzzeilen is null))
            {
                builder.OpenElement(19, "p");
                builder.AddAttribute(20, "class", "epos-leisezeile epos-arbeitsflaeche-leer");
                builder.AddContent(21, Texte.Leer);
                builder.CloseElement();
            }
            else
            {
                // Tabellenteil, Griffstreifen und Inspektor stehen nebeneinander im Raster
                builder.OpenElement(22, "div");
                builder.AddAttribute(23, "class", "epos-arbeitsflaeche-raster");
                builder.OpenElement(24, "div");
                builder.AddAttribute(25, "class", "epos-arbeitsflaeche-tabellenteil");
                builder.OpenElement(26, "div");
                builder.AddAttribute(27, "class", "epos-arbeitsflaeche-tabellenkopf");
                builder.OpenElement(28, "h3");
                builder.AddAttribute(29, "class", "epos-arbeitsflaeche-untertitel");
                builder.AddContent(30, Texte.Tabelle);
                builder.CloseElement();
                if (!OhneStufenzaehler)
                {
                    // Counts of complete, substitute and missing go into Stufen as {0}, {1} and
                    // {2}; the same text serves as the tooltip.
                    var stufen = Format(Texte.Stufen, Daten.Vollstaendig, Daten.Ersatz, Daten.Fehlen);
                    builder.OpenElement(31, "span");
                    builder.AddAttribute(32, "class", "epos-leisezeile epos-arbeitsflaeche-stufen");
                    builder.AddAttribute(33, "title", stufen);
                    builder.AddContent(34, stufen);
                    builder.CloseElement();
                }
                if (!OhneFilter)
                {
                    builder.OpenElement(35, "label");
                    builder.AddAttribute(36, "class", "epos-arbeitsflaeche-filter");
                    builder.OpenElement(37, "input");
                    builder.AddAttribute(38, "type", "checkbox");
                    // The checkbox reflects the effective filter. Changing it only updates local
                    // state, which a later unchanged NurUnvollstaendig parameter does not
                    // override.
                    builder.AddAttribute(39, "checked", _nurUnvollstaendig);
                    // Only a boolean true counts as checked.
                    builder.AddAttribute(40, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                        e => _nurUnvollstaendig = e.Value is true));
                    builder.CloseElement();
                    builder.AddMarkupContent(41, "\n                            ");
                    builder.AddContent(42, Texte.NurUnvollstaendig);
                    builder.CloseElement();
                }
                if (Tabellenaktionen is not null)
                {
                    builder.OpenElement(43, "span");
                    builder.AddAttribute(44, "class", "epos-arbeitsflaeche-tabellenaktionen");
                    builder.AddContent(45, Tabellenaktionen);
                    builder.CloseElement();
                }
                builder.CloseElement();

                builder.AddMarkupContent(46, "\n                ");
                builder.OpenElement(47, "div");
                builder.AddAttribute(48, "class", "epos-arbeitsflaeche-huelle");
                // Fokussierbar für die Tastaturbedienung der Tabelle
                builder.AddAttribute(49, "tabindex", "0");
                // The table wrapper is focusable and takes all keyboard navigation: arrows and
                // Home or End select rows, and Enter focuses the inspector.
                builder.AddAttribute(50, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, TabelleTaste));
                builder.AddAttribute(51, "aria-keyshortcuts", "ArrowUp ArrowDown Home End Enter");
                builder.OpenElement(52, "table");
                builder.AddAttribute(53, "class", "epos-raster epos-arbeitsflaeche-tabelle");

                builder.OpenElement(54, "thead");
                builder.OpenElement(55, "tr");
                builder.OpenElement(56, "th");
                builder.AddContent(57, Texte.SpalteArt);
                builder.CloseElement();
                builder.AddMarkupContent(58, "\n                                ");
                builder.OpenElement(59, "th");
                builder.AddAttribute(60, "class", "epos-arbeitsflaeche-zahl");
                // Each numeric header shows the short wording if there is one, with the full
                // wording as tooltip only when it differs. Without a short form the full wording
                // is shown and there is no tooltip.
                builder.AddAttribute(61, "title", Kopftitel(Texte.SpalteAnzahlKurz, Texte.SpalteAnzahl));
                builder.AddContent(62, Kopftext(Texte.SpalteAnzahlKurz, Texte.SpalteAnzahl));
                builder.CloseElement();
                builder.AddMarkupContent(63, "\n                                ");
                builder.OpenElement(64, "th");
                builder.AddAttribute(65, "class", "epos-arbeitsflaeche-zahl");
                builder.AddAttribute(66, "title", Kopftitel(Texte.SpalteFlaecheKurz, Texte.SpalteFlaeche));
                builder.AddContent(67, Kopftext(Texte.SpalteFlaecheKurz, Texte.SpalteFlaeche));
                builder.CloseElement();
                builder.AddMarkupContent(68, "\n                                ");
                builder.OpenElement(69, "th");
                builder.AddAttribute(70, "class", "epos-arbeitsflaeche-zahl");
                builder.AddAttribute(71, "title", Kopftitel(Texte.SpalteUAufbauKurz, Texte.SpalteUAufbau));
                builder.AddContent(72, Kopftext(Texte.SpalteUAufbauKurz, Texte.SpalteUAufbau));
                builder.CloseElement();
                builder.AddMarkupContent(73, "\n                                ");
                builder.OpenElement(74, "th");
                builder.AddAttribute(75, "class", "epos-arbeitsflaeche-zahl");
                builder.AddAttribute(76, "title", Kopftitel(Texte.SpalteUDateiKurz, Texte.SpalteUDatei));
                builder.AddContent(77, Kopftext(Texte.SpalteUDateiKurz, Texte.SpalteUDatei));
                builder.CloseElement();
                builder.AddMarkupContent(78, "\n                                ");
                builder.OpenElement(79, "th");
                builder.AddContent(80, Texte.SpalteStufe);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.AddMarkupContent(81, "\n                        ");
                builder.OpenElement(82, "tbody");
                // One kind row per visible kind, spanning all six columns, followed by its visible
                // construction groups.
                foreach (var art in Sichtbare())
                {
                    builder.OpenElement(83, "tr");
                    builder.AddAttribute(84, "class", "epos-arbeitsflaeche-artzeile");
                    builder.AddAttribute(85, "data-art", art.Art);
                    // Row keys tie Blazor's diff to kinds and groups instead of positions, so rows
                    // keep their elements when the filter hides rows above them.
                    builder.SetKey("art|" + art.Art);
                    builder.OpenElement(86, "td");
                    builder.AddAttribute(87, "colspan", "6");
                    builder.AddContent(88, art.ArtText);
                    builder.CloseElement();
                    builder.CloseElement();
                    foreach (var g in art.Aufbauten.Where(SichtbareGruppe))
                    {
                        var schluessel = Gruppenschluessel(art, g);
                        var offen = _offen.Contains(schluessel);
                        builder.OpenElement(89, "tr");
                        builder.AddAttribute(90, "class", "epos-arbeitsflaeche-aufbauzeile");
                        builder.AddAttribute(91, "data-gruppe", schluessel);
                        // A null attribute value is omitted from the markup, so data-gewaehlt
                        // appears only on fully selected groups.
                        builder.AddAttribute(92, "data-gewaehlt", GruppeGewaehlt(g) ? "true" : null);
                        builder.AddAttribute(93, "data-stufe", GebaeudeAnsichtAufbaustufen.Schluessel(g.Stufe));
                        // The test anchor is whatever Zeilenanker yields for the kind and
                        // construction id; without a delegate the attribute is omitted.
                        builder.AddAttribute(94, "data-pruefanker", Zeilenanker?.Invoke(art.Art, g.IdAufbau));
                        // A click anywhere on the group row selects its components. The buttons
                        // and the type choice inside stop propagation so they do not trigger this.
                        builder.AddAttribute(95, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => GruppeWaehlen(g, e)));
                        builder.SetKey(schluessel);
                        builder.OpenElement(96, "td");
                        builder.AddAttribute(97, "class", "epos-arbeitsflaeche-aufbauname");
                        // Auf- und Zuklappen der Gruppe, ohne die Gruppe zu wählen
                        builder.OpenElement(98, "button");
                        builder.AddAttribute(99, "type", "button");
                        builder.AddAttribute(100, "class", "epos-knopf epos-arbeitsflaeche-aufklappen");
                        builder.AddAttribute(101, "aria-expanded", offen ? "true" : "false");
                        builder.AddAttribute(102, "title", Texte.Aufklappen);
                        builder.AddAttribute(103, "aria-label", Texte.Aufklappen);
                        // Toggles only the expanded state. The stop-propagation flag on the next
                        // line keeps the row's group selection from firing as well.
                        builder.AddAttribute(104, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Umschalten(schluessel)));
                        builder.AddEventStopPropagationAttribute(105, "onclick", true);
                        builder.AddContent(106, offen ? "▾" : "▸");
                        builder.CloseElement();
                        builder.AddMarkupContent(107, "\n                                            ");
                        builder.OpenElement(108, "span");
                        builder.AddAttribute(109, "class", "epos-arbeitsflaeche-aufbautext");
                        builder.AddAttribute(110, "title", g.OhneAufbau ? Texte.OhneAufbau : g.Name);
                        builder.AddContent(111, g.OhneAufbau ? Texte.OhneAufbau : g.Name);
                        builder.CloseElement();
                        // The per-row assign button is disabled, not hidden, while Aktiv is false;
                        // a false disabled value leaves the attribute out.
                        if (ZeileZuordenbar(g))
                        {
                            builder.OpenElement(112, "button");
                            builder.AddAttribute(113, "type", "button");
                            builder.AddAttribute(114, "class", "epos-knopf epos-arbeitsflaeche-zeilezuordnen");
                            builder.AddAttribute(115, "disabled", !Aktiv);
                            builder.AddAttribute(116, "title", Texte.ZeileZuordnen);
                            builder.AddAttribute(117, "aria-label", Texte.ZeileZuordnen);
                            builder.AddAttribute(118, "data-zeilezuordnen", schluessel);
                            builder.AddAttribute(119, "onclick", EventCallback.Factory.Create<MouseEventArgs>(
                                this, () => ZeileZuordnen(g)));
                            builder.AddEventStopPropagationAttribute(120, "onclick", true);
                            builder.AddMarkupContent(121, "<svg viewBox=\"0 0 16 16\" width=\"14\" height=\"14\" aria-hidden=\"true\" focusable=\"false\"><path d=\"M2 4.5h12M2 8h12M2 11.5h6\" fill=\"none\" stroke=\"currentColor\" stroke-width=\"1.4\"/>" +
                                "<path d=\"M12 9.5v5M9.5 12h5\" fill=\"none\" stroke=\"currentColor\" stroke-width=\"1.4\"/></svg>");
                            builder.CloseElement();
                        }
                        // Handmarke bei bearbeiteter oder manuell angelegter Gruppe
                        if (g.Bearbeitet || g.HerkunftSchluessel == "manuell")
                        {
                            builder.OpenElement(122, "span");
                            builder.AddAttribute(123, "class", "epos-arbeitsflaeche-marke");
                            builder.AddAttribute(124, "data-marke", "hand");
                            builder.AddContent(125, Texte.VonHand);
                            builder.CloseElement();
                        }
                        // Marke für automatisch ergänzte Bauteile der Gruppe
                        if (g.Automatisch > 0)
                        {
                            builder.OpenElement(126, "span");
                            builder.AddAttribute(127, "class", "epos-fehlbt-auto");
                            builder.AddAttribute(128, "data-test", "bt-auto");
                            // The number of automatically added components is exposed as
                            // data-auto; the visible text comes from a resource.
                            builder.AddAttribute(129, "data-auto", g.Automatisch);
                            builder.AddContent(130, WindowsFormsApplication1.MyResource.Resource.FBT_STILL_MARKE);
                            builder.CloseElement();
                        }
                        // Typwahl der Gruppe; Klicks darin wählen die Gruppe nicht
                        if (Typwahl is not null)
                        {
                            builder.OpenElement(131, "span");
                            builder.AddAttribute(132, "class", "epos-arbeitsflaeche-typwahl");
                            builder.AddEventStopPropagationAttribute(133, "onclick", true);
                            builder.AddContent(134, Typwahl(g));
                            builder.CloseElement();
                        }
                        builder.CloseElement();
                        builder.AddMarkupContent(135, "\n                                        ");
                        builder.OpenElement(136, "td");
                        builder.AddAttribute(137, "class", "epos-arbeitsflaeche-zahl");
                        // The count is formatted with the current culture, and the area is shown
                        // with one decimal.
                        builder.AddContent(138, g.Anzahl.ToString(CultureInfo.CurrentCulture));
                        builder.CloseElement();
                        builder.AddMarkupContent(139, "\n                                        ");
                        builder.OpenElement(140, "td");
                        builder.AddAttribute(141, "class", "epos-arbeitsflaeche-zahl");
                        builder.AddContent(142, Zahl(g.FlaecheM2, 1));
                        builder.CloseElement();
                        builder.AddMarkupContent(143, "\n                                        ");
                        builder.OpenElement(144, "td");
                        builder.AddAttribute(145, "class", "epos-arbeitsflaeche-zahl");
                        builder.AddContent(146, UText(g.UAufbau));
                        builder.CloseElement();
                        builder.AddMarkupContent(147, "\n                                        ");
                        builder.OpenElement(148, "td");
                        builder.AddAttribute(149, "class", "epos-arbeitsflaeche-zahl");
                        builder.AddContent(150, UText(g.UDatei));
                        builder.CloseElement();
                        builder.AddMarkupContent(151, "\n                                        ");
                        builder.OpenElement(152, "td");
                        builder.AddContent(153, Stufenmarke(g.Stufe));
                        builder.CloseElement();
                        builder.CloseElement();

                        // Bauteilzeilen der aufgeklappten Gruppe; der Zeilenschlüssel zählt
                        // gleiche Kennung und Seite durch.
                        if (offen)
                        {
                            // The repeat counter starts fresh for each group; the same identifier
                            // in two groups still gets distinct keys because the group key is part
                            // of the row key.
                            var gleiche = new Dictionary<string, int>(StringComparer.Ordinal);
                            foreach (var b in g.Bauteile)
                            {
                                builder.OpenElement(154, "tr");
                                builder.AddAttribute(155, "class", "epos-arbeitsflaeche-bauteilzeile");
                                builder.AddAttribute(156, "data-kennung", b.Kennung);
                                // Selection is shown twice: as a data attribute present only when
                                // selected, and as aria-selected with an explicit false.
                                builder.AddAttribute(157, "data-gewaehlt", Gewaehlt(b.Kennung) ? "true" : null);
                                builder.AddAttribute(158, "aria-selected", Gewaehlt(b.Kennung) ? "true" : "false");
                                builder.AddAttribute(159, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                                    e => ZeileWaehlen(b, e)));
                                // The row key makes repeated identical components distinct
                                // siblings for the diff.
                                builder.SetKey(Zeilenschluessel(schluessel, b, gleiche));
                                builder.OpenElement(160, "td");
                                builder.AddAttribute(161, "class", "epos-arbeitsflaeche-bauteilname");
                                builder.OpenElement(162, "span");
                                builder.AddAttribute(163, "class", "epos-arbeitsflaeche-bauteiltext");
                                builder.AddAttribute(164, "title", b.Name);
                                builder.AddContent(165, b.Name);
                                builder.CloseElement();
                                // Marken des Bauteils
                                foreach (var marke in b.Marken)
                                {
                                    // Each mark string becomes a badge with that string as
                                    // data-marke and the VonHand text as content.
                                    builder.OpenElement(166, "span");
                                    builder.AddAttribute(167, "class", "epos-arbeitsflaeche-marke");
                                    builder.AddAttribute(168, "data-marke", marke);
                                    builder.AddContent(169, Texte.VonHand);
                                    builder.CloseElement();
                                }
                                if (b.Automatisch)
                                {
                                    builder.OpenElement(170, "span");
                                    builder.AddAttribute(171, "class", "epos-fehlbt-auto");
                                    builder.AddAttribute(172, "data-test", "bt-auto");
                                    builder.AddContent(173, WindowsFormsApplication1.MyResource.Resource.FBT_STILL_MARKE);
                                    builder.CloseElement();
                                }
                                builder.CloseElement();
                                // Raw markup for an empty count cell, since component rows have no
                                // count, followed by the separating whitespace.
                                builder.AddMarkupContent(174, "\n                                                <td></td>\n                                                ");
                                builder.OpenElement(175, "td");
                                builder.AddAttribute(176, "class", "epos-arbeitsflaeche-zahl");
                                builder.AddContent(177, Zahl(b.FlaecheM2, 1));
                                builder.CloseElement();
                                builder.AddMarkupContent(178, "\n                                                ");
                                builder.OpenElement(179, "td");
                                builder.AddAttribute(180, "class", "epos-arbeitsflaeche-zahl");
                                builder.AddContent(181, UText(b.UAufbau));
                                builder.CloseElement();
                                builder.AddMarkupContent(182, "\n                                                ");
                                builder.OpenElement(183, "td");
                                builder.AddAttribute(184, "class", "epos-arbeitsflaeche-zahl");
                                builder.AddContent(185, UText(b.UDatei));
                                builder.CloseElement();
                                builder.AddMarkupContent(186, "\n                                                ");
                                builder.OpenElement(187, "td");
                                builder.AddContent(188, Stufenmarke(b.Stufe));
                                builder.CloseElement();
                                builder.CloseElement();
                            }
                        }
                    }
                }
                builder.CloseElement();
                // Zusatzzeilen in eigenem Abschnitt der Tabelle
                if (Zusatzzeilen is not null)
                {
                    builder.OpenElement(189, "tbody");
                    builder.AddAttribute(190, "class", "epos-arbeitsflaeche-zusatz");
                    // Extra rows sit in their own tbody after the groups and receive the current
                    // filter state, so the host can filter them the same way.
                    builder.AddContent(191, Zusatzzeilen(_nurUnvollstaendig));
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(192, "\n                ");
                // Hint text below the table, shown whenever the table is.
                builder.OpenElement(193, "p");
                builder.AddAttribute(194, "class", "epos-leisezeile epos-arbeitsflaeche-mehrfach");
                builder.AddContent(195, Texte.Mehrfach);
                builder.CloseElement();
                builder.CloseElement();

                builder.AddMarkupContent(196, "\n            ");
                // Grip between the table part and the inspector, rendered as given.
                builder.AddContent(197, Spaltengriff);

                builder.AddMarkupContent(198, "\n            ");
                builder.OpenElement(199, "aside");
                builder.AddAttribute(200, "class", "epos-arbeitsflaeche-inspektor");
                builder.AddAttribute(201, "aria-label", Texte.Aufbau);
                // tabindex -1 lets script focus the inspector, as Enter in the table does, without
                // adding it to the tab order.
                builder.AddAttribute(202, "tabindex", "-1");
                // The element reference is captured on each render for use in TabelleTaste.
                builder.AddElementReferenceCapture(203, x => _inspektorElement = x);
                // The inspector fragment is rebuilt on every render, and its data come from the
                // cache in InspektorDaten.
                builder.AddContent(204, Inspektorblock());
                builder.CloseElement();
                builder.CloseElement();
            }

            // Closes the root section opened at the start.
            builder.CloseElement();
        }
    }
}
