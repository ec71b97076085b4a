using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Eine Reiterfolge (Tabstrip).
/// </summary>
/// <remarks>
/// Welches Blatt sichtbar ist, steht in <see cref="Aktiv"/>. Die Liste der
/// Blätter ist erweiterbar — ein neues Blatt meldet sich selbst an und wird
/// ohne Änderung dieser Folge gezeichnet.
/// </remarks>
public class Reiter : ComponentBase
{
    [Parameter] public string Aktiv { get; set; } = "";
    [Parameter] public string Bezeichnung { get; set; } = "Reiter";

    /// <summary>
    /// Vorsatz der Zeiger von Knöpfen und Blättern.
    /// </summary>
    [Parameter] public string Kennung { get; set; } = "";

    /// <summary>
    /// Meldet die Wahl eines Reiters.
    /// </summary>
    [Parameter] public EventCallback<string> AktivChanged { get; set; }

    [Parameter] public RenderFragment? KindInhalt { get; set; }

    /// <summary>
    /// Was am Leistenende erscheint.
    /// </summary>
    [Parameter] public RenderFragment? Leistenende { get; set; }

    /// <summary>
    /// Wird gemeldet, wenn ein Reiter gewählt wird, dessen
    /// <c>Bedienbar</c> aus ist.
    /// </summary>
    [Parameter] public EventCallback<string> Verweigert { get; set; }

    /// <summary>
    /// Die Reihenfolge der Schlüssel. Ohne Angabe gilt die Anmeldefolge.
    /// </summary>
    [Parameter] public IReadOnlyList<string>? Reihenfolge { get; set; }

    private readonly List<Reiterblatt> _blaetter = new();
    private string _gemeldet = "";
    private bool _neuAngemeldet;

    /// <summary>
    /// Der Inhalt des leeren Statusbereichs.
    /// </summary>
    private const string PLATZHALTER = "\u00A0";

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-reiter");
        if (Leistenende is null)
        {
            __builder.AddContent(2, Leiste);
        }
        else
        {
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "epos-reiter-kopfzeile");
            __builder.AddContent(5, Leiste);
            __builder.AddMarkupContent(6, " ");
            __builder.OpenElement(7, "div");
            __builder.AddAttribute(8, "class", "epos-reiter-leistenende");
            __builder.AddContent(9, Leistenende);
            __builder.CloseElement();
            __builder.CloseElement();
        }

        // IsFixed means the sheets get this instance once and are not re-rendered when the
        // Reiter's parameters change. Sheets report their own changes through Anmelden,
        // Aufgefrischt and Abmelden instead.
        __builder.OpenComponent<CascadingValue<Reiter>>(10);
        __builder.AddComponentParameter(11, "Value", this);
        __builder.AddComponentParameter(12, "IsFixed", true);
        __builder.AddComponentParameter(13, "ChildContent", (RenderFragment)(inhalt => inhalt.AddContent(14, KindInhalt)));
        __builder.CloseComponent();
        __builder.CloseElement();
    }

    protected override void OnParametersSet()
    {
        Ordnen();
    }

    /// <summary>
    /// Ordnet die Blätter nach der angegebenen Reihenfolge; Schlüssel,
    /// die nicht genannt sind, stehen hinten in der Anmeldefolge.
    /// </summary>
    private void Ordnen()
    {
        if (Reihenfolge is null || _blaetter.Count < 2)
        {
            return;
        }

        // The index is the tiebreak, so the sort is stable. Keys missing from Reihenfolge all rank
        // int.MaxValue and keep their registration order at the end. Example: Reihenfolge [c, a],
        // registered a, b, c, d gives c, a, b, d.
        var geordnet = _blaetter
            .Select((b, i) => (b, i))
            .OrderBy(x => Rang(x.b.Schluessel))
            .ThenBy(x => x.i)
            .Select(x => x.b)
            .ToList();

        // Leaving the list untouched when the order already fits avoids setting the flag, which
        // would otherwise cost an extra render every time parameters are set.
        if (geordnet.SequenceEqual(_blaetter))
        {
            return;
        }

        _blaetter.Clear();
        _blaetter.AddRange(geordnet);
        // The flag makes OnAfterRender render again so the bar shows the new order.
        _neuAngemeldet = true;
    }

    private int Rang(string schluessel)
    {
        if (Reihenfolge is null)
        {
            return int.MaxValue;
        }

        for (int i = 0; i < Reihenfolge.Count; i++)
        {
            if (string.Equals(Reihenfolge[i], schluessel, System.StringComparison.Ordinal))
            {
                return i;
            }
        }

        // The same rank as any key that is not listed, so such keys fall back to registration
        // order.
        return int.MaxValue;
    }

    /// <summary>
    /// Das Blatt, das erscheint: <see cref="Aktiv"/>, wenn es angemeldet
    /// ist, sonst der erste Reiter.
    /// </summary>
    public string AktiverSchluessel
    {
        get
        {
            foreach (var blatt in _blaetter)
            {
                if (string.Equals(blatt.Schluessel, Aktiv, System.StringComparison.Ordinal))
                {
                    return blatt.Schluessel;
                }
            }

            // If Aktiv names no registered key, the first tab is shown but Aktiv is not changed
            // and AktivChanged is not raised. With no tabs at all the result is "".
            return _blaetter.Count > 0 ? _blaetter[0].Schluessel : "";
        }
    }

    /// <summary>
    /// Der Zeiger des Reiterknopfs.
    /// </summary>
    public string KnopfId(string schluessel) => Vorsatz + "reiter-" + schluessel;

    /// <summary>
    /// Der Zeiger des Blattes, der am Reiter steht
    /// (<c>aria-controls</c>). Mit dem Vorsatz, zusammen mit
    /// <see cref="KnopfId"/>: zwei Folgen mit gleichen Schlüsseln dürfen
    /// nicht dieselben Zeiger tragen.
    /// </summary>
    public string BlattId(string schluessel) => Vorsatz + "blatt-" + schluessel;

    /// <summary>
    /// Das Vorsatzstück der Zeiger. Ohne Kennung entsprechen die Zeiger
    /// den Schlüsseln unmittelbar; mit ihr fallen sie mit denen einer
    /// anderen, schlüsselgleichen Folge nicht mehr zusammen.
    /// </summary>
    private string Vorsatz => string.IsNullOrEmpty(Kennung) ? "" : Kennung + "-";

    private RenderFragment Leiste => __builder =>
    {
        bool mitStatus = LeisteMitStatus;

        __builder.OpenElement(15, "div");
        __builder.AddAttribute(16, "class", "epos-reiter-leiste");
        __builder.AddAttribute(17, "role", "tablist");
        __builder.AddAttribute(18, "aria-label", Bezeichnung);
        __builder.AddAttribute(19, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        foreach (var blatt in _blaetter)
        {
            __builder.OpenElement(20, "button");
            __builder.AddAttribute(21, "type", "button");
            __builder.AddAttribute(22, "role", "tab");
            __builder.AddAttribute(23, "class", Knopfklasse(blatt));
            __builder.AddAttribute(24, "id", KnopfId(blatt.Schluessel));
            __builder.AddAttribute(25, "aria-selected", IstAktiv(blatt.Schluessel) ? "true" : "false");
            __builder.AddAttribute(26, "aria-controls", BlattId(blatt.Schluessel));
            // Only the active tab is in the tab order, so Tab lands on it once and the arrow keys
            // move within the bar.
            __builder.AddAttribute(27, "tabindex", IstAktiv(blatt.Schluessel) ? 0 : -1);
            // A disabled button raises no click, so Verweigert is never reported for a
            // hard-blocked tab.
            __builder.AddAttribute(28, "disabled", HartGesperrt(blatt));
            __builder.AddAttribute(29, "aria-disabled", AriaGesperrt(blatt));
            __builder.AddAttribute(30, "title", Sperrtipp(blatt));
            __builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Waehlen(blatt.Schluessel)));
            if (blatt.HatStatus)
            {
                __builder.OpenElement(32, "span");
                __builder.AddAttribute(33, "class", "epos-reiter-titel");
                __builder.AddContent(34, blatt.Titel);
                __builder.CloseElement();
                __builder.AddMarkupContent(35, " ");
                __builder.OpenElement(36, "span");
                __builder.AddAttribute(37, "class", Statusklasse(blatt));
                if (blatt.Statusstufe == Statusstufe.Warnung)
                {
                    __builder.AddMarkupContent(38, "<span class=\"epos-reiter-warnzeichen\" aria-hidden=\"true\">▲</span>");
                }

                // Mit Kurzform stehen beide Formen da: die eine für die Breite,
                // die andere für die Enge.
                if (string.Equals(blatt.Kurzform, blatt.Status, System.StringComparison.Ordinal))
                {
                    __builder.OpenElement(39, "span");
                    __builder.AddAttribute(40, "class", "epos-reiter-status-text");
                    __builder.AddContent(41, blatt.Status);
                    __builder.CloseElement();
                }
                else
                {
                    __builder.OpenElement(42, "span");
                    __builder.AddAttribute(43, "class", "epos-reiter-status-text epos-reiter-status-lang");
                    __builder.AddContent(44, blatt.Status);
                    __builder.CloseElement();
                    __builder.AddMarkupContent(45, " ");
                    __builder.OpenElement(46, "span");
                    __builder.AddAttribute(47, "class", "epos-reiter-status-text epos-reiter-status-kurz");
                    __builder.AddContent(48, blatt.Kurzform);
                    __builder.CloseElement();
                }

                __builder.CloseElement();
            }
            else if (mitStatus)
            {
                __builder.OpenElement(49, "span");
                __builder.AddAttribute(50, "class", "epos-reiter-titel");
                __builder.AddContent(51, blatt.Titel);
                __builder.CloseElement();
                __builder.AddMarkupContent(52, " ");
                __builder.OpenElement(53, "span");
                __builder.AddAttribute(54, "class", "epos-reiter-status epos-reiter-status--leer");
                __builder.AddAttribute(55, "aria-hidden", "true");
                __builder.OpenElement(56, "span");
                __builder.AddAttribute(57, "class", "epos-reiter-status-text");
                __builder.AddContent(58, PLATZHALTER);
                __builder.CloseElement();
                __builder.CloseElement();
            }
            else
            {
                __builder.AddContent(59, blatt.Titel);
            }

            __builder.CloseElement();
        }

        __builder.CloseElement();
    };

    /// <summary>
    /// Ob die Leiste mit einem Statusbereich gezeichnet wird. Sobald ein
    /// Blatt einen Status hat, tragen alle den Bereich — auch einen, den
    /// nur der Nachbar hat; ohne ihn würde der Nachbar niedriger.
    /// <seealso cref="Leiste"/>
    /// </summary>
    private bool LeisteMitStatus =>
        _blaetter.Exists(b => b.HatStatus);

    /// <summary>
    /// Die Klasse der Statuszeile des Blattes.
    /// </summary>
    private static string Statusklasse(Reiterblatt b) =>
        b.Statusstufe == Statusstufe.Warnung
            ? "epos-reiter-status epos-reiter-status--warnung"
            : "epos-reiter-status";

    public bool IstAktiv(string schluessel) =>
        string.Equals(AktiverSchluessel, schluessel, System.StringComparison.Ordinal);

    /// <summary>
    /// Meldet sich ein Blatt an. Das Blatt bekommt seinen Platz in der
    /// Leiste erst beim nächsten Rendern des Reiters.
    /// </summary>
    internal void Anmelden(Reiterblatt blatt)
    {
        // A repeated registration is ignored, so a sheet never appears twice in the bar.
        if (_blaetter.Contains(blatt))
        {
            return;
        }

        _blaetter.Add(blatt);
        _neuAngemeldet = true;
        // Ordnen runs on each registration, so a late sheet goes straight to its place in
        // Reihenfolge.
        Ordnen();
    }

    internal void Abmelden(Reiterblatt blatt)
    {
        if (!_blaetter.Remove(blatt))
        {
            return;
        }

        _neuAngemeldet = true;
    }

    /// <summary>
    /// Meldet dem Reiter, daß sich das Außenbild eines Blattes geändert hat;
    /// die Leiste wird nach dem Rendern neu gezeichnet
    /// (<see cref="OnAfterRender"/>).
    /// </summary>
    internal void Aufgefrischt() => _neuAngemeldet = true;

    /// <summary>
    /// Sheets register while this component renders, so the bar is one render behind. The flag is
    /// cleared before StateHasChanged; otherwise every later render would schedule yet another one.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        if (_neuAngemeldet)
        {
            _neuAngemeldet = false;
            StateHasChanged();
            // Betreten is held back while the bar is still catching up. It is raised on the
            // follow-up render, once the list is current.
            return;
        }

        var jetzt = AktiverSchluessel;
        // Betreten fires once per change of the shown key, including the first tab shown after the
        // first render, since _gemeldet starts as "". With no tabs both values are "" and nothing
        // fires.
        if (string.Equals(jetzt, _gemeldet, System.StringComparison.Ordinal))
        {
            return;
        }

        _gemeldet = jetzt;
        _blaetter.Find(b => string.Equals(b.Schluessel, jetzt, System.StringComparison.Ordinal))
                 ?.Betretend();
    }

    /// <summary>
    /// Die Klassen des Reiterknopfs. Trägt ein Blatt einen Status, gilt
    /// dessen Gestalt für alle Knöpfe der Leiste.
    /// </summary>
    private string Knopfklasse(Reiterblatt b) =>
        (IstAktiv(b.Schluessel) ? "epos-reiter-knopf epos-reiter-knopf--aktiv" : "epos-reiter-knopf")
        + ((b.HatStatus || LeisteMitStatus) ? " epos-reiter-knopf--status" : "");

    /// <summary>
    /// Hart wird der Knopf nur gesperrt, wenn kein Sperrgrund angegeben
    /// ist; mit Sperrgrund bleibt er sichtbar wählbar und zeigt den Grund
    /// als Tipp.
    /// </summary>
    private static bool HartGesperrt(Reiterblatt b) =>
        !b.Bedienbar && string.IsNullOrEmpty(b.Sperrgrund);

    /// <summary>
    /// aria-disabled is set only for soft-blocked tabs: they stay clickable to show their reason,
    /// but assistive technology still reports them as unavailable.
    /// </summary>
    private static string? AriaGesperrt(Reiterblatt b) =>
        !HartGesperrt(b) && !b.Bedienbar ? "true" : null;

    private static string? Sperrtipp(Reiterblatt b) =>
        !b.Bedienbar && !string.IsNullOrEmpty(b.Sperrgrund) ? b.Sperrgrund : null;

    private async Task Waehlen(string schluessel)
    {
        var blatt = _blaetter.Find(b =>
            string.Equals(b.Schluessel, schluessel, System.StringComparison.Ordinal));

        // A soft-blocked tab is reported through Verweigert and not selected. A key with no
        // registered sheet passes this check and is selected.
        if (blatt is not null && !blatt.Bedienbar)
        {
            await Verweigert.InvokeAsync(schluessel);
            return;
        }

        if (IstAktiv(schluessel))
        {
            return;
        }

        // Aktiv is set here as well, so switching works even without a binding. A parent that
        // binds Aktiv overwrites it on its next render.
        Aktiv = schluessel;
        await AktivChanged.InvokeAsync(schluessel);
    }

    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Arrow keys skip blocked tabs, including those with a Sperrgrund.
        var bedienbare = _blaetter.FindAll(b => b.Bedienbar);
        if (bedienbare.Count == 0)
        {
            return Task.CompletedTask;
        }

        int index = bedienbare.FindIndex(b => IstAktiv(b.Schluessel));
        // If the active tab is blocked, or none matches, movement starts from the first selectable
        // tab.
        if (index < 0)
        {
            index = 0;
        }

        // Wraps around at both ends. Example: 3 selectable tabs, index 0, ArrowLeft gives (0 - 1 +
        // 3) % 3 = 2, the last tab.
        return e.Key switch
        {
            "ArrowLeft" => Waehlen(bedienbare[(index - 1 + bedienbare.Count) % bedienbare.Count].Schluessel),
            "ArrowRight" => Waehlen(bedienbare[(index + 1) % bedienbare.Count].Schluessel),
            "Home" => Waehlen(bedienbare[0].Schluessel),
            "End" => Waehlen(bedienbare[bedienbare.Count - 1].Schluessel),
            _ => Task.CompletedTask,
        };
    }
}
