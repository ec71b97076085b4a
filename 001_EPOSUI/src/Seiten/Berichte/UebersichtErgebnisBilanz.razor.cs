/*
 * Renders a balance view with a two-position radio switch between all versions and a single
 * version, plus a version picker in the single view. Parameters supply the versions and delegates
 * to load a balance stand and to read and report the remembered scope and version. OnParametersSet
 * rebuilds the picker entries, restores the remembered version and loads, but only when the
 * Versionen list or the loader delegate is a different instance. Switching scope, picking a
 * version or pressing keys on the switch updates local state, reports it through the callbacks and
 * calls Laden again, so the stand is reloaded synchronously before the next render. Each card is
 * drawn as a wide and a narrow diagram plus a list of text lines.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>„Ergebnis ▸ Bilanz" mit dem Schalter „alle / eine Version".
/// Jede Berechnung sitzt im Kern, hier nur die Ansicht.
/// </summary>
public class UebersichtErgebnisBilanz : ComponentBase
{
    /// <summary>Das Vorlagenfeld der Ansicht „alle".</summary>
    public const string VORLAGENFELD_ALLE = "bild.bilanzvergleich";

    /// <summary>Das Vorlagenfeld der Ansicht „eine".</summary>
    public const string VORLAGENFELD_EINE = "stand.bild.bilanz";

    /// <summary>Die angebotenen Versionen; nicht simulierte tragen in der
    /// Auswahl einen Zusatz. Ein neuer Bezug lädt die Bilanz neu.</summary>
    [Parameter] public IReadOnlyList<ErgebnisFlussVersion> Versionen { get; set; } = Array.Empty<ErgebnisFlussVersion>();

    /// <summary>
    /// Called with the chosen project id in the single view and with null in the all view; its
    /// result replaces the current stand. If no delegate is set, the stand becomes null and
    /// NichtSimuliertText is shown.
    /// </summary>
    [Parameter] public Func<int?, ErgebnisBilanzStand>? BilanzLaden { get; set; }

    /// <summary>Liest den gemerkten Umfang der Ansicht.</summary>
    [Parameter] public Func<string?>? BilanzUmfangLesen { get; set; }
    /// <summary>
    /// Receives the normalized scope only when it actually changes, so clicking the active position
    /// again does not call it.
    /// </summary>
    [Parameter] public Action<string>? BilanzUmfangGewechselt { get; set; }

    /// <summary>Die gemerkte Fassung.</summary>
    [Parameter] public Func<int?>? BilanzVersionLesen { get; set; }
    /// <summary>
    /// Receives the new id only after BeiVersion has checked that it belongs to Versionen and
    /// differs from the current choice.
    /// </summary>
    [Parameter] public Action<int>? BilanzVersionGewechselt { get; set; }

    /// <summary>Nur die Karten, die abweichen. Wirkt in der
    /// Ansicht „alle"; „eine Version" zeigt den gewählten Stand ganz.</summary>
    [Parameter] public bool NurUnterschiede { get; set; }

    /// <summary>
    /// Shown when NurUnterschiede filters away every card of a non-empty stand in the all view.
    /// </summary>
    [Parameter] public string KeineUnterschiedeText { get; set; } = "Keine Unterschiede.";
    /// <summary>Der Text, wenn keine Bilanz vorliegt oder sie nicht simuliert ist.</summary>
    [Parameter] public string NichtSimuliertText { get; set; } = "nicht simuliert";
    /// <summary>
    /// Texte.Bild is used as a format string with the card title as its only argument.
    /// </summary>
    [Parameter] public ErgebnisBilanzTexte Texte { get; set; } = new();

    /// <summary>
    /// These two fields hold the instances seen at the last rebuild and are compared by reference,
    /// so changing the same list in place does not trigger a reload.
    /// </summary>
    private IReadOnlyList<ErgebnisFlussVersion>? _versionenFuer;
    private Func<int?, ErgebnisBilanzStand>? _ladenMit;
    /// <summary>
    /// Picker entries as pairs of project id and label, with the not-simulated suffix appended for
    /// unsimulated versions.
    /// </summary>
    private IReadOnlyList<(int Kennung, string Bezeichnung)> _eintraege = Array.Empty<(int, string)>();
    private int? _gewaehlt;
    /// <summary>
    /// Cached scope: null until Umfang first reads it from BilanzUmfangLesen, afterwards changed
    /// only by UmfangSetzen.
    /// </summary>
    private string? _umfang;
    private ErgebnisBilanzStand? _stand;
    /// <summary>
    /// Set by BeiTaste so that OnAfterRenderAsync moves focus once after the following render.
    /// </summary>
    private bool _fokus;
    /// <summary>
    /// References to the switch buttons, stored by their position in UMFAENGE while rendering.
    /// </summary>
    private readonly ElementReference[] _knoepfe = new ElementReference[2];

    /// <summary>„alle" oder „eine".</summary>
    public string Umfang => _umfang ??= ErgebnisBilanzWahl.Umfang(BilanzUmfangLesen?.Invoke());
    private bool IstEine => Umfang == "eine";

    /// <summary>Der gewählte Stand.</summary>
    public int? Gewaehlt => _gewaehlt;

    /// <summary>Die geladene Bilanz; <c>null</c>, solange nichts geladen ist.</summary>
    public ErgebnisBilanzStand? Stand => _stand;

    /// <summary>Der Name des gewählten Standes.</summary>
    public string VersionName => Versionen.FirstOrDefault(v => v.IdProjekt == _gewaehlt)?.Name ?? "";

    /// <summary>
    /// In the all view with NurUnterschiede set, only cards with WeichtAb remain; the single view
    /// ignores the filter. Example: a stand with three cards, one of them differing, yields one
    /// card in the all view and three in the single view.
    /// </summary>
    public IReadOnlyList<ErgebnisBilanzKarte> Karten => _stand is null ? Array.Empty<ErgebnisBilanzKarte>()
        : NurUnterschiede && !IstEine
            ? _stand.Karten.Where(k => k.WeichtAb).ToList()
            : _stand.Karten;

    private string Vorlagenfeld => IstEine ? VORLAGENFELD_EINE : VORLAGENFELD_ALLE;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Without versions nothing is rendered at all, not even the switch.
        if (Versionen.Count == 0)
            return;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-ergebnis-bilanz");
        builder.AddAttribute(2, "data-umfang", Umfang);
        // The chosen id is written only in the single view; a null value leaves the attribute out.
        builder.AddAttribute(3, "data-version", IstEine ? _gewaehlt : null);

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "epos-ergebnis-bilanz-kopf");

        builder.OpenElement(6, "span");
        builder.AddAttribute(7, "class", "epos-ergebnis-ansicht epos-ergebnis-bilanz-wahl");
        builder.AddAttribute(8, "role", "radiogroup");
        builder.AddAttribute(9, "aria-label", Texte.Umfang);
        builder.AddAttribute(10, "title", Texte.Umfang);
        // Key handling sits on the group, so arrow keys work from whichever button holds focus.
        builder.AddAttribute(11, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        var umfaenge = ErgebnisBilanzWahl.UMFAENGE;
        for (int n = 0; n < umfaenge.Count; n++)
        {
            // A per-iteration copy of the index, because a for-loop variable is shared by all
            // lambdas and the capture would otherwise write to the slot after the last one.
            int i = n;
            var stellung = umfaenge[i];
            bool an = stellung == Umfang;
            builder.OpenElement(12, "button");
            builder.AddAttribute(13, "type", "button");
            builder.AddAttribute(14, "role", "radio");
            builder.AddAttribute(15, "aria-checked", an ? "true" : "false");
            // Only the active button is reachable by Tab; the other is reached with the arrow
            // keys.
            builder.AddAttribute(16, "tabindex", an ? 0 : -1);
            builder.AddAttribute(17, "class", an
                ? "epos-ergebnis-ansicht-stellung epos-ergebnis-ansicht-stellung--an"
                : "epos-ergebnis-ansicht-stellung");
            builder.AddAttribute(18, "data-wahl", stellung);
            builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => UmfangSetzen(stellung)));
            builder.AddElementReferenceCapture(20, r => _knoepfe[i] = r);
            // Falls back to the raw scope key when Texte.Umfaenge has no label for it.
            builder.AddContent(21, Texte.Umfaenge.TryGetValue(stellung, out var text) ? text : stellung);
            builder.CloseElement();
        }
        builder.CloseElement();

        // In the all view the picker is hidden and _gewaehlt is kept but not passed to the loader.
        if (IstEine)
        {
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "epos-ergebnis-bilanz-version");
            builder.OpenComponent<Auswahlfeld>(24);
            builder.AddComponentParameter(25, "Bezeichnung", Texte.Version);
            builder.AddComponentParameter(26, "Eintraege", _eintraege);
            builder.AddComponentParameter(27, "Auswahl", _gewaehlt);
            builder.AddComponentParameter(28, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiVersion));
            builder.CloseComponent();
            builder.CloseElement();
        }
        builder.CloseElement();

        // The empty cases are checked in order: missing or unsimulated stand, then a stand without
        // cards, then a stand whose cards were all filtered out.
        if (_stand is null || _stand.NichtSimuliert)
        {
            builder.OpenElement(29, "p");
            builder.AddAttribute(30, "class", "epos-komponenten-leer epos-ergebnis-bilanz-leer");
            builder.AddContent(31, NichtSimuliertText);
            builder.CloseElement();
        }
        else if (_stand.Karten.Count == 0)
        {
            builder.OpenElement(32, "p");
            builder.AddAttribute(33, "class", "epos-komponenten-leer epos-ergebnis-bilanz-leer");
            builder.AddContent(34, Texte.Leer);
            builder.CloseElement();
        }
        else if (Karten.Count == 0)
        {
            builder.OpenElement(35, "p");
            builder.AddAttribute(36, "class", "epos-komponenten-leer epos-ergebnis-gleich");
            builder.AddContent(37, KeineUnterschiedeText);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "epos-ergebnis-bilanz-karten");
            foreach (var karte in Karten)
            {
                var form = karte.Form.ToLowerInvariant();
                // Id prefix per card, e.g. form "Saeule" with version 7 gives
                // "ergebnis-bilanz-saeule-7", and "ergebnis-bilanz-saeule-alle" in the all view;
                // the text list and both diagrams derive their ids from it.
                var kennung = "ergebnis-bilanz-" + form + "-"
                    + (IstEine ? _gewaehlt?.ToString() ?? "0" : "alle");
                var bezeichnung = string.Format(Texte.Bild, karte.Titel);

                builder.OpenElement(40, "section");
                builder.AddAttribute(41, "class", "epos-ergebnis-bilanz-karte epos-ergebnis-bilanz-karte--" + form);
                builder.AddAttribute(42, "aria-label", karte.Titel);
                builder.AddAttribute(43, "data-form", karte.Form);
                // Blazor requires sibling keys to be unique, so the forms are expected to differ
                // within one stand.
                builder.SetKey(karte.Form);

                builder.OpenElement(44, "h3");
                builder.AddAttribute(45, "class", "epos-ergebnis-bilanz-titel");
                builder.AddContent(46, karte.Titel);
                if (karte.WeichtAb)
                {
                    builder.OpenElement(47, "span");
                    builder.AddAttribute(48, "class", "epos-ergebnis-klapphinweis");
                    builder.AddAttribute(49, "title", Texte.WeichtAb);
                    builder.AddMarkupContent(50, "<span class=\"epos-komponenten-gewerkmarke\" aria-hidden=\"true\">●</span>");
                    builder.AddContent(51, Texte.WeichtAb);
                    builder.CloseElement();
                }
                builder.CloseElement();

                builder.OpenElement(53, "figure");
                builder.AddAttribute(54, "class", "epos-ergebnis-bilanz-bild");
                builder.AddAttribute(55, "aria-label", bezeichnung);
                // Points at the text list below, whose id is built from the same prefix.
                builder.AddAttribute(56, "aria-describedby", kennung + "-text");
                // Each call uses sequence numbers seq through seq+10, so the wide diagram occupies
                // 57 to 67 and the narrow one 69 to 79 without overlap.
                Mass(builder, 57, karte, true, kennung, bezeichnung);
                Mass(builder, 69, karte, false, kennung, bezeichnung);
                builder.CloseElement();

                builder.OpenElement(81, "ul");
                builder.AddAttribute(82, "id", kennung + "-text");
                builder.AddAttribute(83, "class", "epos-komponenten-sprachausgabe epos-ergebnis-bilanz-text");
                foreach (var zeile in karte.Zeilen)
                {
                    builder.OpenElement(84, "li");
                    builder.AddContent(85, zeile);
                    builder.CloseElement();
                }
                builder.CloseElement();

                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(87, "p");
            builder.AddAttribute(88, "class", "epos-leisezeile epos-ergebnis-bilanz-hinweis");
            builder.AddContent(89, Texte.Hinweis);
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>Ein Diagramm der Karte in der breiten oder der schmalen Fassung.</summary>
    private void Mass(RenderTreeBuilder builder, int seq, ErgebnisBilanzKarte karte, bool breit, string kennung, string bezeichnung)
    {
        // The diagram id appends this suffix to the card prefix, e.g. "...-7-breit" and
        // "...-7-schmal", keeping both diagrams of a card distinct.
        var mass = breit ? "breit" : "schmal";
        builder.OpenElement(seq, "div");
        builder.AddAttribute(seq + 1, "class", "epos-ergebnis-bilanz-mass epos-ergebnis-bilanz-mass--" + mass);
        builder.OpenComponent<DiagrammSvg>(seq + 2);
        builder.AddComponentParameter(seq + 3, "Modell", breit ? karte.Breit : karte.Schmal);
        builder.AddComponentParameter(seq + 4, "Kennung", kennung + "-" + mass);
        builder.AddComponentParameter(seq + 5, "Vorlagenfeld", Vorlagenfeld);
        builder.AddComponentParameter(seq + 6, "VorlagenfeldStufe", Vorlagenfeldstufe.Aehnlich);
        builder.AddComponentParameter(seq + 7, "VorlagenfeldHinweis", Texte.Vorlagenhinweis);
        builder.AddComponentParameter(seq + 8, "Bezeichnung", bezeichnung);
        // Zoom is disabled and the legend cannot be toggled for every balance diagram.
        builder.AddComponentParameter(seq + 9, "OhneZoom", true);
        builder.AddComponentParameter(seq + 10, "LegendeSchaltbar", false);
        builder.CloseComponent();
        builder.CloseElement();
    }

    protected override void OnParametersSet()
    {
        // The early return keeps the current choice and stand when only other parameters change,
        // such as NurUnterschiede, which filters already loaded cards.
        if (ReferenceEquals(Versionen, _versionenFuer) && ReferenceEquals(BilanzLaden, _ladenMit))
            return;
        _versionenFuer = Versionen;
        _ladenMit = BilanzLaden;
        _eintraege = Versionen
            .Select(v => (v.IdProjekt, v.Simuliert
                ? v.Name
                : v.Name + " (" + Texte.NichtSimuliertZusatz + ")"))
            .ToList();
        var gemerkt = BilanzVersionLesen?.Invoke();
        // Restores the remembered version if it is still offered, otherwise takes the first
        // version; an empty list gives null.
        _gewaehlt = Versionen.Any(v => v.IdProjekt == gemerkt)
            ? gemerkt
            : Versionen.FirstOrDefault()?.IdProjekt;
        Laden();
    }

    /// <summary>
    /// Loads for the chosen version in the single view and for null otherwise; the result stays
    /// until the next call.
    /// </summary>
    private void Laden()
        => _stand = BilanzLaden?.Invoke(IstEine ? _gewaehlt : null);

    /// <summary>Eine andere Ansicht — vom Schalter oder von den Tasten des
    /// Funkknopfs. Der neue Umfang geht an den Aufrufer, die Bilanz wird neu geladen.</summary>
    private void UmfangSetzen(string wert)
    {
        // The value is normalized first, and an unchanged result neither reports nor reloads.
        wert = ErgebnisBilanzWahl.Umfang(wert);
        if (wert == Umfang)
            return;
        _umfang = wert;
        BilanzUmfangGewechselt?.Invoke(wert);
        Laden();
    }

    // Pfeiltasten, Pos1 und Ende wechseln die Stellung des Schalters;
    // der Fokus wandert nach dem Zeichnen dem gewählten Knopf nach.
    private void BeiTaste(KeyboardEventArgs e)
    {
        var linear = ErgebnisBilanzWahl.UMFAENGE;
        // The current position is taken as 1 for the single view and 0 otherwise, then stepped
        // with wrap-around: with two positions ArrowRight from 1 gives (1+1)%2 = 0 and ArrowLeft
        // from 0 gives (0+2-1)%2 = 1.
        int i = IstEine ? 1 : 0;
        var neu = e.Key switch
        {
            "ArrowRight" or "ArrowDown" => linear[(i + 1) % linear.Count],
            "ArrowLeft" or "ArrowUp" => linear[(i + linear.Count - 1) % linear.Count],
            "Home" => linear[0],
            "End" => linear[linear.Count - 1],
            _ => (string?)null,
        };
        if (neu is null || neu == Umfang)
            return;
        UmfangSetzen(neu);
        // Set only here, so focus follows keyboard switches but not mouse clicks.
        _fokus = true;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_fokus)
        {
            _fokus = false;
            // Focuses the button of the new position, using the same 0 or 1 mapping as BeiTaste.
            await _knoepfe[IstEine ? 1 : 0].FocusAsync();
        }
    }

    private void BeiVersion(int? id)
    {
        // Ignores a cleared picker, a repeat of the current id and ids no longer among the
        // versions.
        if (id is null || id == _gewaehlt || !Versionen.Any(v => v.IdProjekt == id))
            return;
        _gewaehlt = id;
        BilanzVersionGewechselt?.Invoke(id.Value);
        Laden();
    }
}
