/*
 * Edits a week of 168 hourly cooling values in place, stored day by day so that hour h of day d
 * sits at index d*24+h. Two selectors choose the view and the day. Twenty-four number fields show
 * and write the chosen day, and copy/paste buttons work in the per-day view. Every edit writes
 * straight into the Werte array passed in and then raises Geaendert. A view change is only
 * requested through DreiTageChanged; the parent must pass DreiTage back, and OnParametersSet then
 * remaps the selected day.
 */
using System.Globalization;
using EPOS.UI.Standards;
using EPOS.UI.Bausteine;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Pflege eines Kälte-Wochenprofils mit 168 Stundenwerten, wahlweise je Wochentag
/// oder (bei gleichem Profil an Mo-Fr) in einer Drei-Tage-Ansicht.
/// </summary>
public class KaelteWochenprofilEditor : ComponentBase
{
    /// <summary>
    /// Die 168 Stundenwerte der Woche.
    /// </summary>
    [Parameter]
    public double[] Werte { get; set; } = new double[168];

    /// <summary>
    /// Stellt die Ansicht um.
    /// </summary>
    [Parameter]
    public bool DreiTage { get; set; }

    /// <summary>
    /// Wird gerufen, wenn die Ansicht sich ändert.
    /// </summary>
    [Parameter]
    public EventCallback<bool> DreiTageChanged { get; set; }

    /// <summary>
    /// Löst aus, wenn sich eine Stunde ändert.
    /// </summary>
    [Parameter]
    public EventCallback Geaendert { get; set; }

    /// <summary>
    /// Id 0 is the three-day view and Id 1 the per-day view; the Auswahl mapping, the lock on entry
    /// 0 and AnsichtGewaehlt all depend on this.
    /// </summary>
    private static readonly IReadOnlyList<(int Id, string Bezeichnung)> Ansichten =
        [(0, MyResource.Resource.KBP_ANSICHT_DREI), (1, MyResource.Resource.KBP_ANSICHT_168)];

    /// <summary>
    /// Recomputed on every render, so an edit in the per-day view that makes one weekday differ
    /// locks the three-day entry and shows the hint.
    /// </summary>
    private bool DreiTageMoeglich => Kaelteprofileingabe.WerktageGleich(Werte);

    /// <summary>
    /// Labels come from a semicolon-separated resource, and each label's position becomes its Id. A
    /// missing resource yields a single empty entry, and Count bounds what TagGewaehlt accepts.
    /// </summary>
    private IReadOnlyList<(int Id, string Bezeichnung)> Tage =>
        ((DreiTage ? MyResource.Resource.KBP_TAGE_DREI : MyResource.Resource.KBP_WOCHENTAGE) ?? "")
        .Split(';').Select((n, i) => (i, n)).ToList();

    /// <summary>
    /// Index into the current Tage list: 0–6 in the per-day view, 0–2 in the three-day view.
    /// </summary>
    private int _tag;

    /// <summary>
    /// Der gewählte Tag in 168er-Bedeutung. In der Drei-Tage-Ansicht steht der
    /// Montag für Mo-Fr; Samstag und Sonntag stehen für sich.
    /// </summary>
    private int Wochentag => DreiTage ? (_tag == 0 ? 0 : _tag == 1 ? 5 : 6) : _tag;

    /// <summary>
    /// Holds one copied day; it stays null until the first copy and keeps its content across day
    /// changes, so it can be pasted into another day.
    /// </summary>
    private double[]? _puffer;
    /// <summary>
    /// The view in force when _tag was last mapped; it starts false, so an initial three-day view
    /// maps _tag 0 to 0.
    /// </summary>
    private bool _dreiVorher;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-kbp-woche");
        builder.AddAttribute(2, "data-kbp", "woche");

        builder.OpenComponent<Formularraster>(3);
        builder.AddAttribute(4, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<Auswahlfeld>(5);
            inhalt.AddComponentParameter(6, "Bezeichnung", MyResource.Resource.KBP_LBL_ANSICHT);
            inhalt.AddComponentParameter(7, "Eintraege", Ansichten);
            // Translates DreiTage into the selector Id: true gives 0, false gives 1.
            inhalt.AddComponentParameter(8, "Auswahl", (int?)(DreiTage ? 0 : 1));
            inhalt.AddComponentParameter(9, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, AnsichtGewaehlt));
            // Entry 0 is locked while the weekdays differ, so the three-day view cannot be
            // selected.
            inhalt.AddComponentParameter(10, "GesperrteEintraege",
                (IReadOnlyCollection<int>)(DreiTageMoeglich ? Array.Empty<int>() : new[] { 0 }));
            inhalt.AddComponentParameter(11, "GesperrtHinweis", MyResource.Resource.KBP_HINW_WERKTAGE_UNGLEICH);
            inhalt.CloseComponent();
            inhalt.AddMarkupContent(12, "\r\n            ");
            inhalt.OpenComponent<Auswahlfeld>(13);
            inhalt.AddComponentParameter(14, "Bezeichnung", MyResource.Resource.KBP_LBL_TAG);
            inhalt.AddComponentParameter(15, "Eintraege", Tage);
            inhalt.AddComponentParameter(16, "Auswahl", (int?)_tag);
            inhalt.AddComponentParameter(17, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, TagGewaehlt));
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();

        if (!DreiTageMoeglich)
        {
            builder.OpenComponent<Herleitungszeile>(18);
            builder.AddComponentParameter(19, "Text", MyResource.Resource.KBP_HINW_WERKTAGE_UNGLEICH);
            builder.CloseComponent();
        }

        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "epos-stundenraster epos-kbp-stundenraster");
        // The loop variable is shared by all iterations, so stunde is copied; otherwise every
        // WertChanged lambda would see s = 24.
        for (int s = 0; s < 24; s++)
        {
            int stunde = s;
            builder.OpenComponent<Zahlenfeld>(22);
            // The label counts hours from 1, while KBP_STUNDE is formatted with the 0-based hour.
            builder.AddComponentParameter(23, "Bezeichnung", (stunde + 1).ToString(CultureInfo.InvariantCulture));
            builder.AddComponentParameter(24, "Titel",
                string.Format(CultureInfo.CurrentCulture, MyResource.Resource.KBP_STUNDE, stunde));
            builder.AddComponentParameter(25, "Feldname", "kbp_stunde_" + (stunde + 1));
            builder.AddComponentParameter(26, "Nachkommastellen", (int?)3);
            builder.AddComponentParameter(27, "Min", (double?)0d);
            // Example: Saturday (Wochentag 5), stunde 5 reads index 5*24+5 = 125.
            builder.AddComponentParameter(28, "Wert", Wert(stunde));
            builder.AddComponentParameter(29, "WertChanged",
                EventCallback.Factory.Create<double?>(this, w => Setzen(stunde, w)));
            builder.CloseComponent();
        }
        builder.CloseElement();

        // Copy and paste only make sense per day, so the bar is omitted in the three-day view.
        if (!DreiTage)
        {
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "epos-leiste");

            builder.OpenElement(32, "button");
            builder.AddAttribute(33, "type", "button");
            builder.AddAttribute(34, "class", "epos-knopf");
            builder.AddAttribute(35, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TagKopieren));
            builder.AddContent(36, MyResource.Resource.KBP_BTN_TAG_KOPIEREN);
            builder.CloseElement();

            builder.AddMarkupContent(37, "\r\n            ");

            builder.OpenElement(38, "button");
            builder.AddAttribute(39, "type", "button");
            builder.AddAttribute(40, "class", "epos-knopf");
            // Paste stays disabled until TagKopieren has filled the buffer.
            builder.AddAttribute(41, "disabled", _puffer is null);
            builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TagEinfuegen));
            builder.AddContent(43, MyResource.Resource.KBP_BTN_TAG_EINFUEGEN);
            builder.CloseElement();

            builder.CloseElement();
        }

        builder.OpenComponent<Herleitungszeile>(44);
        builder.AddComponentParameter(45, "Text", MyResource.Resource.KBP_HINW_WOCHE);
        builder.CloseComponent();

        builder.CloseElement();
    }

    protected override void OnParametersSet()
    {
        // When the view flips, the per-day Saturday 5 becomes 1 and Sunday 6 becomes 2; any
        // weekday, e.g. Wednesday 2, becomes 0 (Mo–Fr). Going back, 1 becomes 5, 2 becomes 6 and 0
        // becomes Monday.
        if (DreiTage != _dreiVorher)
        {
            _tag = DreiTage
                ? (_tag == 5 ? 1 : _tag == 6 ? 2 : 0)
                : (_tag == 1 ? 5 : _tag == 2 ? 6 : 0);
            _dreiVorher = DreiTage;
        }
    }

    /// <summary>
    /// Without an array the fields show no value.
    /// </summary>
    private double? Wert(int s) =>
        Werte is null ? null : Werte[Wochentag * 24 + s];

    private async Task Setzen(int s, double? w)
    {
        if (Werte is null)
            return;
        // A cleared field is stored as 0.
        double v = w ?? 0;
        // Example: s = 3 writes indices 3, 27, 51, 75 and 99, which keeps Mo–Fr equal.
        if (DreiTage && _tag == 0)
        {
            // In der Montagsansicht wird jede Stunde auf Mo-Fr durchgeschrieben.
            for (int t = 0; t < 5; t++)
                Werte[t * 24 + s] = v;
        }
        else
        {
            // Saturday, Sunday or any per-day selection changes exactly one slot.
            Werte[Wochentag * 24 + s] = v;
        }
        // The parent is notified only after the array has been changed.
        await Geaendert.InvokeAsync();
    }

    private async Task AnsichtGewaehlt(int? id)
    {
        // Id 0 requests the three-day view; the request is dropped if the weekdays differ, and
        // nothing is sent if the view is already current.
        bool drei = id == 0;
        if (drei && !DreiTageMoeglich)
            return;
        if (drei != DreiTage)
            await DreiTageChanged.InvokeAsync(drei);
    }

    private void TagGewaehlt(int? id)
    {
        // Null or out-of-range ids leave the selection unchanged.
        if (id is int t && t >= 0 && t < Tage.Count)
            _tag = t;
    }

    private void TagKopieren()
    {
        // Copies the 24 values of the currently mapped day.
        _puffer = Kaelteprofileingabe.Tag(Werte, Wochentag);
    }

    private async Task TagEinfuegen()
    {
        if (_puffer is null || Werte is null)
            return;
        // Writes the buffer into the selected day; in the per-day view this day is always a single
        // day.
        Kaelteprofileingabe.TagSetzen(Werte, Wochentag, _puffer);
        await Geaendert.InvokeAsync();
    }
}
