/*
 * Blazor component for the assistant's buffer step. Without DialogGaben it lists each buffer with
 * a "loaded by" heading and a Pufferverbindung editor. With DialogGaben it renders
 * PufferspeicherDialog instead, using an extended copy of those parameters. Ergaenzen builds that
 * copy: it adds a "loaded by" column, a per-row connection block and a combined removal hint. It
 * also wraps Aufnehmen and Entfernen so the page redraws, and so PufferEntfernt hears about a
 * buffer before the caller removes its row. OnInitialized registers the step with
 * KiMaskenanmeldung, and Dispose releases that registration.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;

using KiKern;

using Microsoft.AspNetCore.Components;

using WindowsFormsApplication1;

using Res = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Seiten.Assistent;

public class AssistentPufferSeite : ComponentBase, IDisposable
{
    [Parameter, EditorRequired]
    public AssistentPufferwege Wege { get; set; } = new AssistentPufferwege();

    [Parameter]
    public IReadOnlyDictionary<string, object?>? DialogGaben { get; set; }

    /// <summary>
    /// The last DialogGaben reference seen, so Ergaenzen runs again only when a different
    /// dictionary instance arrives.
    /// </summary>
    private IReadOnlyDictionary<string, object?>? _quelle;
    private Dictionary<string, object?>? _dialogGaben;
    private KiMaskenanmeldung? _kiMaske;
    private AssistentPufferKiSicht? _kiSicht;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // Dialog mode replaces the whole page content.
        if (_dialogGaben != null)
        {
            __builder.OpenComponent<global::EPOS.UI.Dialoge.Erzeuger.PufferspeicherDialog>(0);
            __builder.AddMultipleAttributes(1, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(_dialogGaben));
            __builder.CloseComponent();
            return;
        }

        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "epos-dialog epos-assistent-puffer");
        __builder.OpenElement(4, "div");
        __builder.AddAttribute(5, "class", "epos-dialog-kopf");
        __builder.OpenElement(6, "h1");
        __builder.AddAttribute(7, "class", "epos-dialog-titel");
        __builder.AddContent(8, global::WindowsFormsApplication1.MyResource.Resource.WIZP_SCHRITT_TITEL);
        __builder.CloseElement();
        __builder.CloseElement();
        // Puffer() is called once per render and used for both the empty check and the loop.
        IReadOnlyList<WErzeugerModel> pufferListe = Wege.Puffer();
        if (pufferListe.Count == 0)
        {
            __builder.OpenElement(9, "p");
            __builder.AddAttribute(10, "class", "epos-leisezeile");
            __builder.AddContent(11, global::WindowsFormsApplication1.MyResource.Resource.WIZP_KEIN_PUFFER_IM_LAUF);
            __builder.CloseElement();
        }
        foreach (WErzeugerModel puffer in pufferListe)
        {
            __builder.OpenElement(12, "h2");
            __builder.AddAttribute(13, "class", "epos-untergruppe");
            __builder.AddContent(14, Wege.Name(puffer));
            __builder.AddMarkupContent(15, " — ");
            __builder.AddContent(16, global::WindowsFormsApplication1.MyResource.Resource.WIZP_SPALTE_GELADEN_VON);
            __builder.AddContent(17, ": ");
            __builder.AddContent(18, Wege.GeladenVonText(puffer));
            __builder.CloseElement();
            __builder.AddMarkupContent(19, "\r\n            ");
            __builder.OpenComponent<global::EPOS.UI.Seiten.Assistent.Pufferverbindung>(20);
            __builder.AddComponentParameter(21, "Puffer", (object)(WErzeugerModel)(puffer));
            __builder.AddComponentParameter(22, "Wege", (object)(Wege));
            // A change in any editor redraws the whole page, so the "loaded by" headings of other
            // buffers update too.
            __builder.AddComponentParameter(23, "Geaendert", (object)(Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, Neuzeichnen))));
            __builder.CloseComponent();
        }
        __builder.CloseElement();
    }

    private void Neuzeichnen()
    {
        StateHasChanged();
    }

    protected override void OnParametersSet()
    {
        // Only the reference is compared, so changes made inside the same dictionary are not
        // picked up.
        if (ReferenceEquals(_quelle, DialogGaben)) { return; }
        _quelle = DialogGaben;
        _dialogGaben = DialogGaben == null ? null : Ergaenzen(DialogGaben);
    }

    private Dictionary<string, object?> Ergaenzen(
        IReadOnlyDictionary<string, object?> gaben)
    {
        // A copy of the caller's entries; the keys set below replace any entries of the same name.
        var neu = new Dictionary<string, object?>(gaben)
        {
            ["Zusatzspalte"] = new Zusatzspalte
            {
                Titel = Res.WIZP_SPALTE_GELADEN_VON,
                Text = z => z is ErzeugerZeile ez && Wege.PufferZu(ez.Schluessel) is WErzeugerModel p
                    ? Wege.GeladenVonText(p)
                    : "",
            },
            ["Satzzusatz"] = (RenderFragment<ErzeugerZeile>)Satzblock,
            ["Entfernenhinweis"] = (Func<ErzeugerZeile, string?>)(z =>
            {
                // Joins this page's removal hint with the caller's own hint; either one may be
                // missing.
                WErzeugerModel? p = Wege.PufferZu(z.Schluessel);
                return Hinweise(
                    p == null ? null : Wege.EntfernenHinweis(p),
                    gaben.TryGetValue("Entfernenhinweis", out object? roh)
                        ? (roh as Func<ErzeugerZeile, string?>)?.Invoke(z)
                        : null);
            }),
        };
        // Wrapped only when present with exactly this delegate type; otherwise the copied entry
        // stays unchanged.
        if (gaben.TryGetValue("Aufnehmen", out object? aufnehmenRoh) &&
            aufnehmenRoh is Func<int, bool, AufnahmeErgebnis> aufnehmen)
        {
            neu["Aufnehmen"] = (Func<int, bool, AufnahmeErgebnis>)((stammId, erzwingen) =>
            {
                AufnahmeErgebnis ergebnis = aufnehmen(stammId, erzwingen);
                // The callback may run outside the renderer's context, so the redraw goes through
                // InvokeAsync.
                InvokeAsync(StateHasChanged);
                return ergebnis;
            });
        }
        if (gaben.TryGetValue("Entfernen", out object? entfernenRoh) &&
            entfernenRoh is Action<ErzeugerZeile> entfernen)
        {
            neu["Entfernen"] = (Action<ErzeugerZeile>)(zeile =>
            {
                // The buffer is looked up and PufferEntfernt is called before the caller's removal
                // runs.
                WErzeugerModel? puffer = Wege.PufferZu(zeile.Schluessel);
                if (puffer != null)
                {
                    Wege.PufferEntfernt(puffer);
                }
                entfernen(zeile);
                InvokeAsync(StateHasChanged);
            });
        }
        return neu;
    }

    /// <summary>
    /// Setzt die nicht leeren Hinweise mit einer Leerzeile dazwischen zusammen; ohne Hinweis <c>null</c>.
    /// </summary>
    private static string? Hinweise(string? lauf, string? regel)
    {
        // Joining examples: ("a", null) gives "a", ("a", "b") gives "a", a blank line, then "b",
        // and ("", null) gives null.
        string[] teile = new[] { lauf, regel }
            .Where(t => !string.IsNullOrEmpty(t))
            .Select(t => t!)
            .ToArray();
        return teile.Length == 0 ? null : string.Join("\n\n", teile);
    }

    private Microsoft.AspNetCore.Components.RenderFragment Satzblock(ErzeugerZeile zeile) => builder =>
    {
        // Dialog rows that belong to no buffer get no extra block.
        WErzeugerModel? puffer = Wege.PufferZu(zeile.Schluessel);
        if (puffer == null)
        {
            return;
        }
        builder.OpenComponent<global::EPOS.UI.Seiten.Assistent.Pufferverbindung>(0);
        // Keying by the buffer keeps each editor instance tied to its buffer when rows are
        // reordered.
        builder.SetKey(puffer);
        builder.AddComponentParameter(1, "Puffer", (WErzeugerModel)(puffer));
        builder.AddComponentParameter(2, "Wege", (AssistentPufferwege)(Wege));
        builder.AddComponentParameter(3, "Geaendert", (Microsoft.AspNetCore.Components.EventCallback)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, Neuzeichnen)));
        builder.CloseComponent();
    };

    protected override void OnInitialized()
    {
        // The KI view is created lazily, at most once per component. It reads Wege through a
        // closure, so it always sees the current parameter.
        _kiMaske = KiMaskenanmeldung.Fuer(
            "Wizard_Puffer",
            () => _kiSicht ??= new AssistentPufferKiSicht { Wege = () => Wege },
            new KiMaskenhaken { Auffrischen = () => InvokeAsync(StateHasChanged) });
    }

    public void Dispose()
    {
        // Null-conditional, since _kiMaske is set only in OnInitialized.
        _kiMaske?.Dispose();
    }
}
