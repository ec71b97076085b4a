/*
 * Drives component selection in the building view. A click opens a component's profile, and
 * Ctrl‑click toggles it in a multi-selection. Keys and clicks on empty space move or clear the
 * selection. The code also computes groups of component identifiers that share a build-up, a type,
 * a storey or a zone, and renders the profile plus the build-up assignment dialog. `_auswahl`,
 * `_steckbrief` and `_zuordnungOffen` hold the shared state. When the user picks a build-up in the
 * dialog, the target identifiers are recomputed and sent as one `Aufbauzuordnungsauftrag` through
 * `AufbauZuordnen`.
 */
#pragma warning disable CS0067, CS0649
using System.Globalization;
using EPOS.UI.Dialoge.Bedarf;
using Aufbauwahl = EPOS.UI.Dialoge.Bedarf.Aufbauwahl;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace EPOS.UI.Bausteine;

public partial class GebaeudeAnsicht : ComponentBase, IAsyncDisposable
{
    // ───────────────────────────────────────────────────────── Dateneingang

    [Parameter]
    public EventCallback BauteileditorGeaendert { get; set; }

    /// <summary>Blendet den Steckbriefblock aus – Steckbrief und
    /// Aufbau-Zuordnung werden dann nicht gezeigt.</summary>
    [Parameter]
    public bool OhneSteckbrief { get; set; }

    // ───────────────────────────────────────────────────────── Steckbrief

    private void SteckbriefOeffnen(string bauteil, bool strg = false)
    {
        // Identifiers without an entry in `Daten.Steckbriefe` are ignored, so neither `_auswahl`
        // nor `_steckbrief` is changed for them.
        if (bauteil is null || Daten is null || !Daten.Steckbriefe.ContainsKey(bauteil))
            return;
        // Toggle: `Remove` returns false when the key was absent, and only then is it added.
        // Example: selection [A, B], Ctrl‑click B gives [A] with profile A; Ctrl‑click A gives []
        // with no profile.
        if (strg)
        {
            // Der Mehrfachauswahl wird das Bauteil hinzugefügt –
            // nochmaliges Anklicken entfernt es wieder.
            if (!_auswahl.Remove(bauteil))
                _auswahl.Add(bauteil);
            // The most recently added identifier that is still selected decides which profile is
            // shown.
            _steckbrief = _auswahl.Count > 0 ? _auswahl[^1] : null;
            // Ohne Steckbrief schließt auch das Zuordnungsfenster.
            if (_steckbrief is null)
                _zuordnungOffen = false;
            WahlMelden();
        }
        else
        {
            // A plain click replaces the whole multi-selection with this single component.
            _auswahl.Clear();
            _auswahl.Add(bauteil);
            _steckbrief = bauteil;
            WahlMelden();
        }
    }

    /// <summary>Hebt die Auswahl auf und schließt den Steckbrief.</summary>
    private void AuswahlAufheben() => SteckbriefSchliessen();

    private void BeiTaste(KeyboardEventArgs e)
    {
        // Escape is handled in two stages: the first press only closes an open legend menu, and a
        // later press clears the selection.
        if (e.Key == "Escape" && _legendenmenueOffen)
        {
            _legendenmenueOffen = false;
            return;
        }
        // Clearing runs only when something is actually selected or shown, so an idle Escape does
        // nothing.
        if (e.Key == "Escape"
            && (_auswahl.Count > 0 || _steckbrief is not null || _flaechensteckbrief is not null))
            AuswahlAufheben();
    }

    /// <summary>Strg/⌘ mit Pfeiltaste im Bauteilmodus: Wechsel zum nächsten
    /// (→/↓) oder vorigen (←/↑) Bauteil.</summary>
    private void BeiViewertaste(KeyboardEventArgs e)
    {
        // Requires Ctrl or Cmd without Shift or Alt, so other modified arrow keys are left to the
        // viewer.
        if ((!e.CtrlKey && !e.MetaKey) || e.ShiftKey || e.AltKey || !ImBauteilmodus || Daten is null)
            return;
        int richtung = e.Key switch
        {
            "ArrowRight" or "ArrowDown" => 1,
            "ArrowLeft" or "ArrowUp" => -1,
            _ => 0,
        };
        if (richtung == 0)
            return;
        Bauteilwechsel(richtung);
    }

    /// <summary>
    /// ⌘↑/↓ (⌘←/→) im Bauteilmodus: Der Steckbrief springt auf das Nachbarbauteil
    /// in der Reihenfolge der Kennungen. Am Ende der Liste beginnt die
    /// Folge von vorn.
    /// </summary>
    public void Bauteilwechsel(int richtung)
    {
        if (Daten is null || Daten.Steckbriefe.Count == 0)
            return;
        // Sorting ordinally fixes a stable order independent of dictionary enumeration.
        var kennungen = Daten.Steckbriefe.Keys.OrderBy(k => k, StringComparer.Ordinal).ToList();
        int aktuell = _steckbrief is null ? -1 : kennungen.IndexOf(_steckbrief);
        // Without a current profile, forward starts at the first identifier and backward at the
        // last. Otherwise the index wraps, and adding Count keeps the C# remainder non-negative.
        // Example with [A, B, C]: from A going back gives (0 − 1 + 3) % 3 = 2, which is C. From C
        // going forward gives (2 + 1 + 3) % 3 = 0, which is A.
        int neu = aktuell < 0
            ? (richtung > 0 ? 0 : kennungen.Count - 1)
            : (aktuell + richtung + kennungen.Count) % kennungen.Count;
        _treffer = null;
        // The call without `strg` makes the new component the sole selection; the area is then
        // opened for the same identifier.
        SteckbriefOeffnen(kennungen[neu]);
        FlaecheOeffnen(kennungen[neu], null, null);
    }

    /// <summary>
    /// Called from JavaScript under the name "LeerGeklickt". Because this runs outside a Blazor
    /// event handler, `InvokeAsync` moves the work onto the renderer's context and
    /// `StateHasChanged` is required to re-render.
    /// </summary>
    [JSInvokable("LeerGeklickt")]
    public async Task BeiLeerklick()
    {
        // Returns early when nothing is selected, so empty clicks outside component mode cause no
        // render.
        if (!ImBauteilmodus || (_auswahl.Count == 0 && _steckbrief is null))
            return;
        await InvokeAsync(() =>
        {
            AuswahlAufheben();
            StateHasChanged();
        });
    }

    /// <summary>Die gewählten Kennungen, zu denen ein Steckbrief besteht.</summary>
    private List<string> GueltigeAuswahl()
        => Daten is null ? new List<string>() : _auswahl.Where(Daten.Steckbriefe.ContainsKey).ToList();

    /// <summary>
    /// Returns every identifier sharing the profile's build-up key, the profile itself included,
    /// sorted ordinally. An empty key yields an empty list, so unassigned components are not
    /// grouped together.
    /// </summary>
    internal IReadOnlyList<string> GleicherAufbau(BauteilsteckbriefDaten sb)
        => Daten is not null && sb.AufbauSchluessel.Length > 0
            ? Daten.Steckbriefe
                .Where(p => string.Equals(p.Value.AufbauSchluessel, sb.AufbauSchluessel, StringComparison.Ordinal))
                .Select(p => p.Key).OrderBy(k => k, StringComparer.Ordinal).ToList()
            : Array.Empty<string>();

    /// <summary>Die Bauteile der gleichen Art OHNE Aufbau – der Vorgabestand der
    /// Geltung „Art ohne Aufbau".</summary>
    internal IReadOnlyList<string> ArtOhneAufbau(BauteilsteckbriefDaten sb)
        => Daten is not null && sb.ArtSchluessel.Length > 0
            ? Daten.Steckbriefe
                .Where(p => p.Value.AufbauSchluessel.Length == 0
                            && string.Equals(p.Value.ArtSchluessel, sb.ArtSchluessel, StringComparison.Ordinal))
                .Select(p => p.Key).OrderBy(k => k, StringComparer.Ordinal).ToList()
            : Array.Empty<string>();

    /// <summary>Die Kennungen, denen eine abgeleitete Geltung den Aufbau
    /// zuordnen soll.</summary>
    internal IReadOnlyList<string> Weitergeltung(Aufbaugeltung g, BauteilsteckbriefDaten sb)
    {
        // Derived scopes need a type key and a non-empty name family of the profile. Candidates
        // must share the type group and have a position entry. GleicherName compares name
        // families, and Typgruppe accepts every such candidate. Geschoss compares storeys, and the
        // default arm compares zones. Without a position for the profile itself, the storey and
        // zone scopes yield nothing.
        if (Daten is null || sb.ArtSchluessel.Length == 0)
            return Array.Empty<string>();
        var lage = Daten.Bauteillage();
        var hatLage = lage.TryGetValue(sb.Kennung, out var eigeneLage);
        var eigen = Ableiten.Schluesselfamilie(sb.Kennung, sb);
        if (string.IsNullOrEmpty(eigen))
            return Array.Empty<string>();
        return Daten.Steckbriefe
            .Where(p => string.Equals(p.Value.Typgruppe, sb.Typgruppe, StringComparison.Ordinal)
                        && lage.TryGetValue(p.Key, out var lg)
                        && g switch
                        {
                            Aufbaugeltung.GleicherName => string.Equals(Ableiten.Schluesselfamilie(p.Key, p.Value), eigen, StringComparison.Ordinal),
                            Aufbaugeltung.Typgruppe => true,
                            Aufbaugeltung.Geschoss => hatLage && string.Equals(lg.Geschoss, eigeneLage.Geschoss, StringComparison.Ordinal),
                            _ => hatLage && string.Equals(lg.Zone, eigeneLage.Zone, StringComparison.Ordinal),
                        })
            .Select(p => p.Key).OrderBy(k => k, StringComparer.Ordinal).ToList();
    }

    /// <summary>Was im Zuordnungsfenster an abgeleiteten Geltungen angeboten wird:
    /// jede Form mit mehr als einem Bauteil, deren Kennungen sich von denen der
    /// Geltung „Art ohne Aufbau" unterscheiden.</summary>
    internal IReadOnlyList<AufbaugeltungAngebot> WeitereGeltungen(BauteilsteckbriefDaten sb)
    {
        // The identifiers of "type without build-up" serve as the reference set for removing
        // duplicate offers.
        var deckung = new HashSet<string>(ArtOhneAufbau(sb), StringComparer.Ordinal);
        var angebote = new List<AufbaugeltungAngebot>();
        var lage = Daten?.Bauteillage() ?? new Dictionary<string, (string, string)>();
        foreach (var g in new[] { Aufbaugeltung.GleicherName, Aufbaugeltung.Typgruppe, Aufbaugeltung.Geschoss, Aufbaugeltung.Zone })
        {
            var kennungen = Weitergeltung(g, sb);
            // A scope is offered only when it covers at least two components and differs from the
            // "type without build-up" set. Example: if the Typgruppe scope yields {A, B} and
            // ArtOhneAufbau also yields {A, B}, it is skipped.
            if (kennungen.Count < 2 || deckung.SetEquals(kennungen))
                continue;
            // Storey and zone offers exist only when `Weitergeltung` found `sb.Kennung` in its
            // position lookup, which is why this code indexes `lage[sb.Kennung]` directly.
            var text = g switch
            {
                Aufbaugeltung.GleicherName => string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.AUFZ_G_NAME, kennungen.Count),
                Aufbaugeltung.Typgruppe => string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.AUFZ_G_TYP, kennungen.Count, sb.TypgruppeText),
                Aufbaugeltung.Geschoss => string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.AUFZ_G_GESCHOSS, kennungen.Count, lage[sb.Kennung].Geschoss),
                _ => string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.AUFZ_G_ZONE, kennungen.Count, lage[sb.Kennung].Zone),
            };
            angebote.Add(new AufbaugeltungAngebot(g, text, kennungen.Count));
        }
        return angebote;
    }

    /// <summary>Die Vorgabe des Zuordnungsfensters: die Auswahl bei mehreren
    /// gewählten Bauteilen, sonst der gleiche Aufbau oder – ohne Aufbau – die
    /// Art ohne Aufbau.</summary>
    internal Aufbaugeltung GeltungVorgabe(BauteilsteckbriefDaten sb)
    {
        // Counts only selected identifiers that still have a profile; more than one makes the
        // current selection the default scope.
        if (GueltigeAuswahl().Count > 1)
            return Aufbaugeltung.Auswahl;
        return sb.AufbauSchluessel.Length > 0 ? Aufbaugeltung.GleicherAufbau : Aufbaugeltung.ArtOhneAufbau;
    }

    /// <summary>
    /// The default arm covers Auswahl and any other value. With no valid selection, it falls back
    /// to the shown component alone, so the result is never empty there.
    /// </summary>
    internal IReadOnlyList<string> Kennungen(Aufbaugeltung g, BauteilsteckbriefDaten sb) => g switch
    {
        Aufbaugeltung.GleicherAufbau => GleicherAufbau(sb),
        Aufbaugeltung.ArtOhneAufbau => ArtOhneAufbau(sb),
        Aufbaugeltung.GleicherName or Aufbaugeltung.Typgruppe or Aufbaugeltung.Geschoss or Aufbaugeltung.Zone => Weitergeltung(g, sb),
        _ => GueltigeAuswahl() is { Count: > 0 } auswahl ? auswahl : new List<string> { sb.Kennung },
    };

    /// <summary>Mehrere Bauteile sind übergreifend gewählt: Ihre Art- und
    /// Aufbauzusammensetzung wird für das Fenster vorbereitet.</summary>
    private Bauteilauswahl Auswahluebersicht()
    {
        // A summary exists only for two or more valid selections, so a single selection passes
        // null to the profile.
        var ausgewaehlt = GueltigeAuswahl();
        if (ausgewaehlt.Count < 2 || Daten is null)
            return null;
        var steckbriefe = ausgewaehlt.Select(k => Daten.Steckbriefe[k]).ToList();
        // Lists distinct non-empty type texts and distinct build-up names. A component lacking
        // either a build-up key or a build-up name contributes the `AuswahlOhne` text instead.
        return new Bauteilauswahl(ausgewaehlt.Count,
            steckbriefe.Select(s => s.Art).Where(x => x.Length > 0).Distinct(StringComparer.Ordinal).ToList(),
            steckbriefe.Select(s => s.AufbauSchluessel.Length > 0 && s.Aufbau.Length > 0 ? s.Aufbau : Texte.Steckbrief.AuswahlOhne).Distinct(StringComparer.Ordinal).ToList());
    }

    // ───────────────────────────────────────────────────────── Aufbau-Zuordnung

    /// <summary>Die Zuordnung braucht einen Empfänger, einen Aufbaukatalog und
    /// den Bauteilmodus.</summary>
    private bool ZuordnungMoeglich =>
        AufbauZuordnen.HasDelegate && Daten?.Aufbaukatalog is { Count: > 0 } && ImBauteilmodus;

    /// <summary>
    /// The dialog flag is only set when assignment is currently possible.
    /// </summary>
    private void ZuordnungOeffnen() => _zuordnungOffen = ZuordnungMoeglich;

    private async Task BeiZuordnung(Aufbauwahl wahl)
    {
        // Without a shown profile the dialog stays in its current state and nothing is sent.
        var sb = GezeigterSteckbrief;
        if (sb is null)
            return;
        // Targets are computed from the current selection and data at the moment of the choice,
        // not when the dialog was opened.
        var zielkennungen = Kennungen(wahl.Geltung, sb);
        // The dialog closes before the empty-target check, so it also closes when nothing is
        // assigned.
        _zuordnungOffen = false;
        if (zielkennungen.Count == 0)
            return;
        await AufbauZuordnen.InvokeAsync(new Aufbauzuordnungsauftrag(zielkennungen, wahl.Aufbau.Id, wahl.Aufbau.Name));
    }

    /// <summary>"true" für ein gewähltes Bauteil, sonst null.</summary>
    private string Gewaehltwert(string bauteil)
        => bauteil is not null && _auswahl.Contains(bauteil) ? "true" : null;

    /// <summary>"true" für ein Bauteil mit dem Aufbau des gezeigten
    /// Steckbriefs im Aufbaumodus, sonst null.</summary>
    private string Gleichwert(string bauteil)
        => bauteil is not null && ImAufbaumodus
            && GezeigterSteckbrief is { AufbauSchluessel.Length: > 0 } sb
            && Daten is not null
            && Daten.Steckbriefe.TryGetValue(bauteil, out BauteilsteckbriefDaten bsb)
            && string.Equals(bsb.AufbauSchluessel, sb.AufbauSchluessel, StringComparison.Ordinal)
            ? "true"
            : null;

    /// <summary>Die Hervorhebung der Auswahl- und Steckbriefansicht – die
    /// gewählten Bauteile und jedes mit dem Aufbau des gezeigten Steckbriefs.
    /// Zwischengespeichert, solange sich Daten und Auswahl nicht ändern.</summary>
    internal GebaeudeAnsichtHervorhebung Auswahlhervorhebung(GebaeudeAnsichtDaten daten)
    {
        // Returns null outside build-up mode or without a shown profile.
        if (!ImAufbaumodus || GezeigterSteckbrief is not { } sb)
            return null;
        // `ausgewaehlt` marks the selected components, while `gueltig` adds every component with
        // the shown build-up.
        var ausgewaehlt = new HashSet<string>(GueltigeAuswahl(), StringComparer.Ordinal);
        var gueltig = new HashSet<string>(ausgewaehlt, StringComparer.Ordinal);
        foreach (var k in GleicherAufbau(sb))
            gueltig.Add(k);
        if (gueltig.Count == 0)
            return null;
        // The cache key joins both sets in ordinal order, since HashSet order is unspecified.
        // Example: `gueltig` {C, A, B} with `ausgewaehlt` {B} gives "A,B,C|B".
        var schluessel = string.Join(",", gueltig.OrderBy(k => k, StringComparer.Ordinal))
            + "|" + string.Join(",", ausgewaehlt.OrderBy(k => k, StringComparer.Ordinal));
        // A new `Daten` instance rebuilds the highlight even when the key is unchanged, because
        // the instance is compared by reference.
        if (!ReferenceEquals(daten, _auswahlDaten) || schluessel != _auswahlSchluessel)
        {
            _auswahlDaten = daten;
            _auswahlSchluessel = schluessel;
            _auswahlHervor = GebaeudeAnsichtHervorhebung.AusBauteilen(daten, gueltig, ausgewaehlt);
        }
        return _auswahlHervor;
    }

    /// <summary>Der Steckbriefblock obenauf der Karte: Steckbrief und
    /// Aufbau-Zuordnung.</summary>
    private RenderFragment Steckbriefblock() => __builder =>
    {
        // With `OhneSteckbrief` set, neither the profile nor the assignment dialog is rendered.
        if (OhneSteckbrief)
        {
            return;
        }
        if (GezeigterSteckbrief is { } sb)
        {
            // Components without a body path pass null to `Koerperzeile` and a null
            // `KoerperAbgeleitet`.
            var koerper = Daten.Koerperwege.TryGetValue(sb.Kennung, out var kw) ? kw : null;
            // Sequence numbers are fixed literals so Blazor's diffing can match the frames between
            // renders.
            __builder.OpenComponent<Bauteilsteckbrief>(0);
            __builder.AddComponentParameter(1, "Daten", sb);
            __builder.AddComponentParameter(2, "Texte", Texte.Steckbrief);
            __builder.AddComponentParameter(3, "StufenName", Texte.Stufenname(sb.Stufe));
            __builder.AddComponentParameter(4, "BefundName", Texte.Befundname(sb.Befund));
            __builder.AddComponentParameter(5, "Koerper", Texte.Koerperzeile(koerper));
            __builder.AddComponentParameter(6, "KoerperAbgeleitet", koerper?.Abgeleitet);
            __builder.AddComponentParameter(7, "ZurBaustoffzuordnung", EventCallback.Factory.Create<string>(this, ZurBaustoffzuordnung));
            __builder.AddComponentParameter(8, "ZumBauteil", EventCallback.Factory.Create<int>(this, ZumBauteil));
            __builder.AddComponentParameter(9, "Geschlossen", EventCallback.Factory.Create(this, SteckbriefSchliessen));
            __builder.AddComponentParameter(10, "Auswahl", Auswahluebersicht());
            __builder.AddComponentParameter(11, "AuswahlAufheben", EventCallback.Factory.Create(this, AuswahlAufheben));
            // When assignment is impossible, an empty `EventCallback` without a delegate is passed
            // instead.
            __builder.AddComponentParameter(12, "AufbauZuordnen",
                ZuordnungMoeglich ? EventCallback.Factory.Create(this, ZuordnungOeffnen) : default(EventCallback));
            __builder.AddComponentParameter(13, "BauteileditorGeaendert", EventCallback.Factory.Create(this, BauteileditorGeaendert));
            __builder.CloseComponent();
            // `ZuordnungMoeglich` is checked again because mode, catalog or receiver may have
            // changed since the flag was set.
            if (_zuordnungOffen && ZuordnungMoeglich)
            {
                var ausgewaehlt = GueltigeAuswahl();
                __builder.OpenComponent<Aufbauzuordnung>(14);
                __builder.AddComponentParameter(15, "Katalog", Daten.Aufbaukatalog);
                __builder.AddComponentParameter(16, "Art", sb.ArtSchluessel);
                __builder.AddComponentParameter(17, "ArtText", sb.Art);
                __builder.AddComponentParameter(18, "Vorschlaege", sb.Vorschlaege);
                // At least one is passed, which counts the shown component when nothing valid is
                // selected.
                __builder.AddComponentParameter(19, "ZahlAuswahl", Math.Max(1, ausgewaehlt.Count));
                // Null signals that the profile has no build-up, so there is no "same build-up"
                // count.
                __builder.AddComponentParameter(20, "ZahlGleich", sb.AufbauSchluessel.Length > 0 ? (int?)GleicherAufbau(sb).Count : null);
                // Null when no component of this type lacks a build-up.
                __builder.AddComponentParameter(21, "ZahlOhne", ArtOhneAufbau(sb).Count > 0 ? (int?)ArtOhneAufbau(sb).Count : null);
                __builder.AddComponentParameter(22, "Vorgabe", GeltungVorgabe(sb));
                __builder.AddComponentParameter(23, "Weitere", WeitereGeltungen(sb));
                __builder.AddComponentParameter(24, "Texte", Texte.Aufbauzuordnung);
                __builder.AddComponentParameter(25, "Gewaehlt", EventCallback.Factory.Create<Aufbauwahl>(this, BeiZuordnung));
                // Cancelling only clears the flag; nothing is sent.
                __builder.AddComponentParameter(26, "Abgebrochen", EventCallback.Factory.Create(this, () => { _zuordnungOffen = false; }));
                __builder.CloseComponent();
            }
        }
    };
}
