namespace EPOS.UI.Bausteine;

using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Standards;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

using RtbTexte = global::WindowsFormsApplication1.MyResource.Resource;

/// <summary>
/// Die Kalenderwahl des Bedarfsplans: eine Auswahl des Betriebskalenders mit der Schaltfläche zum
/// Kalendereditor, darunter der Hinweis.
/// <para>
/// Dazu der zweite Block: die Wahl des Ferienkalenders über ein Feriengebäude. Er wird nur gezeigt,
/// wenn Feriengebäude übergeben sind, und ist gesperrt, solange keine Zeile oder kein Kalender
/// gewählt ist.
/// </para>
/// </summary>
public class Betriebskalenderwahl : ComponentBase
{
    // Schlüssel der Ferien-Auswahl: ein Auswahlfeld, dessen Wert sich nicht ändert, wird nicht neu
    // gezeichnet; der erhöhte Schlüssel erzwingt das Neuzeichnen, etwa nach einer gesperrten Wahl.
    private int _ferienSchluessel;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        RenderFragment kindInhalt = __builder2 =>
        {
            __builder2.OpenElement(3, "div");
            __builder2.AddAttribute(4, "class", "epos-kontextleiste epos-kalenderwahl");
            __builder2.OpenComponent<Auswahlfeld>(5);
            __builder2.AddComponentParameter(6, "Bezeichnung", Bezeichnung);
            __builder2.AddComponentParameter(7, "Eintraege", WahlEintraege);
            __builder2.AddComponentParameter(8, "Aktiv", ZeileGewaehlt);
            // A missing choice is passed as 0, which selects the leading empty entry.
            __builder2.AddComponentParameter(9, "Auswahl", Auswahl ?? 0);
            __builder2.AddComponentParameter(10, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, Gewaehlt));
            __builder2.CloseComponent();
            if (Oeffnen.HasDelegate)
            {
                __builder2.OpenElement(11, "button");
                __builder2.AddAttribute(12, "type", "button");
                __builder2.AddAttribute(13, "class", "epos-knopf epos-kalenderwahl-knopf");
                __builder2.AddAttribute(14, "title", KnopfHinweis);
                __builder2.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Oeffnen.InvokeAsync()));
                __builder2.AddContent(16, KnopfText);
                __builder2.CloseElement();
            }
            __builder2.CloseElement();
            __builder2.AddMarkupContent(17, "\r\n        ");
            __builder2.OpenComponent<Herleitungszeile>(18);
            __builder2.AddComponentParameter(19, "Text", Hinweis);
            __builder2.CloseComponent();
            if (FerienGebaeude is not null)
            {
                __builder2.OpenElement(20, "div");
                __builder2.AddAttribute(21, "class", "epos-kontextleiste epos-kalenderwahl epos-kalenderwahl-ferien");
                __builder2.OpenElement(22, "label");
                __builder2.AddAttribute(23, "class", "epos-feld");
                // The tooltip explains the lock only while the block is locked. Otherwise the
                // title attribute is left off.
                __builder2.AddAttribute(24, "title", FerienGesperrt ? FerienSperrgrund : null);
                __builder2.OpenElement(25, "span");
                __builder2.AddAttribute(26, "class", "epos-feld-text");
                __builder2.AddContent(27, FerienBezeichnung);
                __builder2.CloseElement();
                __builder2.AddMarkupContent(28, "\r\n                    ");
                __builder2.OpenElement(29, "span");
                __builder2.AddAttribute(30, "class", "epos-feld-zeile");
                __builder2.OpenElement(31, "select");
                __builder2.AddAttribute(32, "class", "epos-eingabe");
                // Without a holiday choice the value is 0, which is the leading default entry in
                // FerienEintraege.
                __builder2.AddAttribute(33, "value", FerienAuswahl.GetValueOrDefault());
                __builder2.AddAttribute(34, "aria-label", FerienBezeichnung);
                // The lock is only announced through aria-disabled, not through disabled, so the
                // select still raises onchange and FerienGewaehlt can report the reason for the
                // lock.
                __builder2.AddAttribute(35, "aria-disabled", FerienGesperrt ? "true" : null);
                __builder2.AddAttribute(36, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, FerienGewaehlt));
                // The key changes after every locked selection attempt, which forces the select to
                // be rebuilt and go back to the stored choice instead of keeping the option the
                // user just picked.
                __builder2.SetKey(_ferienSchluessel);
                foreach ((int id, string text) in FerienEintraege)
                {
                    __builder2.OpenElement(37, "option");
                    __builder2.AddAttribute(38, "value", id);
                    __builder2.AddAttribute(39, "selected", id == FerienAuswahl.GetValueOrDefault());
                    __builder2.SetKey(id);
                    __builder2.AddContent(40, text);
                    __builder2.CloseElement();
                }
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.CloseElement();
                string? herleitung = FerienHerleitung;
                if (herleitung is not null)
                {
                    __builder2.OpenComponent<Herleitungszeile>(41);
                    __builder2.AddComponentParameter(42, "Text", herleitung);
                    __builder2.CloseComponent();
                }
            }
        };

        __builder.OpenComponent<Gruppenkopf>(0);
        __builder.AddComponentParameter(1, "Titel", Titel);
        __builder.AddAttribute(2, "KindInhalt", kindInhalt);
        __builder.CloseComponent();
    }

    /// <summary>Die wählbaren Kalender.</summary>
    [Parameter]
    public IReadOnlyList<(int Id, string Bezeichnung)> Eintraege { get; set; } = [];

    /// <summary>Der gewählte Kalender; ohne Wahl wird die leere Wahl angezeigt.</summary>
    [Parameter]
    public int? Auswahl { get; set; }

    /// <summary>Die neue Wahl, zum Speichern gereicht; kein Kalender ist <c>null</c>.</summary>
    [Parameter]
    public EventCallback<int?> AuswahlChanged { get; set; }

    /// <summary>Ob eine Zeile gewählt ist; ohne sie ist die Auswahl gesperrt.</summary>
    [Parameter]
    public bool ZeileGewaehlt { get; set; }

    /// <summary>Öffnet den Kalendereditor; ohne Empfänger fehlt die Schaltfläche.</summary>
    [Parameter]
    public EventCallback Oeffnen { get; set; }

    /// <summary>Der Hinweis unter der Auswahl, je nach Zeile und vorhandenen Kalendern.</summary>
    public string Hinweis => !ZeileGewaehlt
        ? HinweisKeineZeile
        : Eintraege.Count == 0
            ? HinweisKeinKalender
            : HinweisNormal;

    /// <summary>Die Einträge der Auswahl: vorn die leere Wahl, dann <see cref="Eintraege"/>.</summary>
    private IReadOnlyList<(int Id, string Bezeichnung)> WahlEintraege
    {
        get
        {
            // Id 0 is reserved for the empty choice placed first. Real calendars are expected to
            // have positive ids so they don't collide with it.
            List<(int, string)> eintraege = [(0, TextOhneKalender)];
            eintraege.AddRange(Eintraege);
            return eintraege;
        }
    }

    /// <summary>
    /// The leading empty choice carries id 0, and any id of 0 or below is passed on as null, so
    /// null is the only way "no calendar" is stored.
    /// </summary>
    private Task Gewaehlt(int? id)
        => AuswahlChanged.InvokeAsync(id.HasValue && id.Value > 0 ? id : null);

    /// <summary>Die Feriengebäude; ohne sie wird der Ferienblock nicht gezeigt.</summary>
    [Parameter]
    public IReadOnlyList<FeriengebaeudeEintrag>? FerienGebaeude { get; set; }

    /// <summary>Das gewählte Feriengebäude; nicht gewählt ist keine Auswahl (0).</summary>
    [Parameter]
    public int? FerienAuswahl { get; set; }

    /// <summary>Die Speicherung der Ferienwahl.</summary>
    [Parameter]
    public EventCallback<int?> FerienAuswahlChanged { get; set; }

    /// <summary>Meldet den Sperrgrund, wenn eine Ferienwahl bei gesperrtem Block versucht wird.</summary>
    [Parameter]
    public EventCallback<string> FerienGesperrtGemeldet { get; set; }

    /// <summary>Die Ferienwahl ist gesperrt, solange keine Zeile oder kein Kalender gewählt ist.</summary>
    public bool FerienGesperrt => !ZeileGewaehlt || Auswahl is not > 0;

    /// <summary>
    /// With no row chosen, that missing row is given as the reason. Otherwise the reason must be
    /// the missing calendar, since FerienGesperrt holds.
    /// </summary>
    public string FerienSperrgrund => !ZeileGewaehlt ? HinweisKeineZeile : HinweisFerienOhneKalender;

    private IReadOnlyList<(int Id, string Bezeichnung)> FerienEintraege
    {
        get
        {
            // Id 0 is the default entry. FerienGewaehlt maps it, like any id of 0 or below, to
            // null.
            List<(int, string)> liste = [(0, TextFerienKalender)];
            foreach (FeriengebaeudeEintrag f in FerienGebaeude ?? [])
            {
                liste.Add((f.Id, string.Format(
                    CultureInfo.CurrentCulture, TextFerienWieGebaeude, f.Name)));
            }
            return liste;
        }
    }

    /// <summary>Der Hinweis der Ferienzeile: Gebäude und Zeiträume, oder gar nicht.</summary>
    public string? FerienHerleitung
    {
        get
        {
            // Hidden without a positive choice, and also when the chosen id is no longer among
            // FerienGebaeude.
            if (FerienAuswahl is not int id || id <= 0 || FerienGebaeude is null)
            {
                return null;
            }
            FeriengebaeudeEintrag? eintrag = System.Linq.Enumerable.FirstOrDefault(FerienGebaeude, e => e.Id == id);
            return eintrag is null
                ? null
                : string.Format(CultureInfo.CurrentCulture, TextFerienHerleitung, eintrag.Name, eintrag.Zeitraeume);
        }
    }

    /// <summary>
    /// Die Neuwahl eines Feriengebäudes. Ist der Block gesperrt, wird das Auswahlfeld neu aufgebaut
    /// (<see cref="_ferienSchluessel"/>) und der Sperrgrund gemeldet, statt die Wahl zu speichern.
    /// </summary>
    private async Task FerienGewaehlt(ChangeEventArgs e)
    {
        // The key is bumped before the report is awaited, so the rebuild takes effect no matter
        // what the receiver does; the blocked choice is never saved.
        if (FerienGesperrt)
        {
            _ferienSchluessel++;
            await FerienGesperrtGemeldet.InvokeAsync(FerienSperrgrund);
            return;
        }

        // Die leere Vorgabe ist die Wahl ohne Kalender
        int? neu = int.TryParse(Convert.ToString(e.Value, CultureInfo.InvariantCulture),
                NumberStyles.Integer, CultureInfo.InvariantCulture, out int id) && id > 0
            ? id : null;

        await FerienAuswahlChanged.InvokeAsync(neu);
    }

    /// <summary>
    /// Der neu hinzugekommene Kalender: die größte positive Nummer in <paramref name="nachher"/>, die in
    /// <paramref name="vorher"/> fehlt, oder <c>null</c>.
    /// </summary>
    public static int? NeuerKalender(IReadOnlyList<(int Id, string Bezeichnung)> vorher,
        IReadOnlyList<(int Id, string Bezeichnung)> nachher)
    {
        // An empty or null "after" list means no new calendar. A null "before" list counts as
        // empty, so then the largest positive id in "after" is returned.
        if (nachher is null || nachher.Count == 0)
        {
            return null;
        }
        HashSet<int> idsVorher = new((vorher ?? Array.Empty<(int Id, string Bezeichnung)>()).Select(k => k.Id));
        int? neu = null;
        // If several ids are new, the largest wins. With before {1, 2} and after {1, 2, 5, 4}, the
        // result is 5. Ids of 0 or below are never returned.
        foreach ((int Id, string _) in nachher)
        {
            if (Id > 0 && !idsVorher.Contains(Id) && (neu is null || Id > neu.Value))
            {
                neu = Id;
            }
        }
        return neu;
    }

    /// <summary>Die Überschrift des Blocks.</summary>
    [Parameter]
    public string Titel { get; set; } = RtbTexte.BPF_GRP_KALENDER;

    /// <summary>Die Bezeichnung des Auswahlfelds.</summary>
    [Parameter]
    public string Bezeichnung { get; set; } = RtbTexte.BPF_LBL_KALENDER;

    /// <summary>Der Text der leeren Wahl.</summary>
    [Parameter]
    public string TextOhneKalender { get; set; } = RtbTexte.BPF_KALENDER_KEINER;

    /// <summary>Die Knopfschrift zum Kalendereditor.</summary>
    [Parameter]
    public string KnopfText { get; set; } = RtbTexte.BKW_BTN_KALENDER;

    /// <summary>Der Tooltip des Knopfs.</summary>
    [Parameter]
    public string KnopfHinweis { get; set; } = RtbTexte.BKW_BTN_KALENDER_HINWEIS;

    /// <summary>Der Hinweis bei gewählter Zeile und vorhandenen Kalendern.</summary>
    [Parameter]
    public string HinweisNormal { get; set; } = RtbTexte.BPF_HINW_KALENDER;

    /// <summary>Der Hinweis ohne gewählte Zeile.</summary>
    [Parameter]
    public string HinweisKeineZeile { get; set; } = RtbTexte.BKW_HINW_KEINE_ZEILE;

    /// <summary>Der Hinweis bei gewählter Zeile ohne Kalender.</summary>
    [Parameter]
    public string HinweisKeinKalender { get; set; } = RtbTexte.BKW_HINW_KEIN_KALENDER;

    /// <summary>Die Bezeichnung des Ferienblocks.</summary>
    [Parameter]
    public string FerienBezeichnung { get; set; } = RtbTexte.BKW_LBL_FERIEN;

    /// <summary>Die Vorgabe des Ferienauswahlfeldes.</summary>
    [Parameter]
    public string TextFerienKalender { get; set; } = RtbTexte.BKW_FERIEN_KALENDER;

    /// <summary>Die Vorgabe der Ferienwahl (<c>{0}</c> der Gebäudename).</summary>
    [Parameter]
    public string TextFerienWieGebaeude { get; set; } = RtbTexte.BKW_FERIEN_WIE_GEBAEUDE;

    /// <summary>Der Sperrgrund bei gewählter Zeile ohne Kalender.</summary>
    [Parameter]
    public string HinweisFerienOhneKalender { get; set; } = RtbTexte.BKW_HINW_FERIEN_OHNE_KALENDER;

    /// <summary>Der Hinweis der Ferienzeile (<c>{0}</c> der Gebäudename, <c>{1}</c> die Zeiträume).</summary>
    [Parameter]
    public string TextFerienHerleitung { get; set; } = RtbTexte.BKW_HRL_FERIEN_GEBAEUDE;
}
