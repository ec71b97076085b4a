using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Threading.Tasks;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Ein Blatt der <see cref="Reiter"/>-Folge.
/// </summary>
public class Reiterblatt : ComponentBase, IDisposable
{
    /// <summary>
    /// Schlüssel des Blattes; der des Reiters in der
    /// <see cref="Reiter.Aktiv"/>-Bindung.
    /// </summary>
    [Parameter] public string Schluessel { get; set; } = "";

    /// <summary>Überschrift des Reiters.</summary>
    [Parameter] public string Titel { get; set; } = "";

    /// <summary>
    /// Ob der Reiter gewählt werden kann.
    /// </summary>
    [Parameter] public bool Bedienbar { get; set; } = true;

    /// <summary>
    /// With a reason, a blocked tab stays clickable and shows this text as its tip; left empty, the
    /// button is hard-disabled.
    /// </summary>
    [Parameter] public string Sperrgrund { get; set; } = "";

    /// <summary>
    /// Der Status neben dem Reitertitel.
    /// </summary>
    [Parameter] public string Status { get; set; } = "";

    /// <summary>
    /// Derselbe Befund knapp.
    /// </summary>
    [Parameter] public string StatusKurz { get; set; } = "";

    /// <summary>Stufe des Status; Warnung zeichnet den Platz rot.</summary>
    [Parameter] public Statusstufe Statusstufe { get; set; }

    /// <summary>Das Blatt trägt einen Status — der Platz ist dann da.</summary>
    public bool HatStatus => !string.IsNullOrEmpty(Status);

    /// <summary>
    /// Die Kurzform des Status; ohne Kurzform der Statustext.
    /// </summary>
    public string Kurzform => string.IsNullOrEmpty(StatusKurz) ? Status : StatusKurz;

    /// <summary>
    /// Der Inhalt unter der Reiterleiste.
    /// </summary>
    [Parameter] public RenderFragment? KindInhalt { get; set; }

    /// <summary>
    /// Die Reiterfolge, zu der das Blatt gehört.
    /// </summary>
    [CascadingParameter] public Reiter? Eltern { get; set; }

    /// <summary>Der Zeiger des Reiterknopfs vor dem Blatt.</summary>
    public string KnopfId => Eltern?.KnopfId(Schluessel) ?? "reiter-" + Schluessel;

    /// <summary>Der Zeiger, den der Reiter am Blatt trägt.</summary>
    public string BlattId => Eltern?.BlattId(Schluessel) ?? "blatt-" + Schluessel;

    /// <summary>
    /// Wenn das Blatt sichtbar wird.
    /// </summary>
    [Parameter] public EventCallback Betreten { get; set; }

    /// <summary>
    /// Without an enclosing Reiter no sheet is ever visible.
    /// </summary>
    public bool Sichtbar => Eltern is not null && Eltern.IstAktiv(Schluessel);

    /// <summary>
    /// Die zuletzt an den Reiter gemeldeten Werte — er fragt nicht
    /// nach dem Blatt.
    /// </summary>
    private string _titel = "";
    private bool _bedienbar = true;
    private string _sperrgrund = "";
    private Statusstufe _statusstufe;
    private string _status = "";
    private string _statusKurz = "";

    protected override void OnInitialized()
    {
        // Registering first puts the sheet into the Reiter's list; the button only appears on the
        // Reiter's next render, which OnAfterRender there asks for.
        Eltern?.Anmelden(this);
        _titel = Titel;
        _bedienbar = Bedienbar;
        _sperrgrund = Sperrgrund;
        _statusstufe = Statusstufe;
        _status = Status;
        _statusKurz = StatusKurz;
    }

    protected override void OnParametersSet()
    {
        // Only the fields the tab bar draws are watched. A change to KindInhalt or Betreten alone
        // does not redraw the bar.
        if (!string.Equals(_titel, Titel, StringComparison.Ordinal)
            || _bedienbar != Bedienbar
            || !string.Equals(_sperrgrund, Sperrgrund, StringComparison.Ordinal)
            || _statusstufe != Statusstufe
            || !string.Equals(_status, Status, StringComparison.Ordinal)
            || !string.Equals(_statusKurz, StatusKurz, StringComparison.Ordinal))
        {
            _titel = Titel;
            _bedienbar = Bedienbar;
            _sperrgrund = Sperrgrund;
            _statusstufe = Statusstufe;
            _status = Status;
            _statusKurz = StatusKurz;
            Eltern?.Aufgefrischt();
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Only the active sheet writes markup. Inactive sheets stay registered but render nothing,
        // so their content is rebuilt each time they are shown.
        if (!Sichtbar)
        {
            return;
        }

        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-reiter-blatt");
        __builder.AddAttribute(2, "role", "tabpanel");
        // tabindex 0 lets the keyboard reach the panel after its tab button.
        __builder.AddAttribute(3, "tabindex", "0");
        __builder.AddAttribute(4, "id", BlattId);
        __builder.AddAttribute(5, "aria-labelledby", KnopfId);
        __builder.AddContent(6, KindInhalt);
        __builder.CloseElement();
    }

    internal Task Betretend() => Betreten.InvokeAsync();

    /// <summary>Meldet das Blatt beim Reiter ab.</summary>
    public void Dispose() => Eltern?.Abmelden(this);
}
