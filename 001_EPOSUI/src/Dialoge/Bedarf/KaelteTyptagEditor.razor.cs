/*
 * Renders an editor for a list of Kaeltetyptag entries: a selector, name and daily amount fields,
 * a 24-hour percentage grid, add and remove buttons, and a 12-month by 3-Tagesart matrix that
 * assigns a Typtag number to each cell. The component's only own state is the selected number _nr,
 * and all data lives in the Werte parameter. Each handler changes Werte in place and then invokes
 * Geaendert so the parent can re-check. Aktuell resolves the selection again on every access, and
 * the hints from Kaeltetyptageingabe.Hinweise are rendered at the end of each pass.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Eingabesatz des Kältebedarfsprofils und seine Matrix.
/// </summary>
public class KaelteTyptagEditor : ComponentBase
{
    /// <summary>
    /// Starts at 0; when Werte.Typtag(_nr) yields null, Aktuell falls back to the first entry, so
    /// an initial or stale number still shows a Typtag.
    /// </summary>
    private int _nr;

    /// <summary>Der Eingabesatz der Karteikarte.</summary>
    [Parameter] public KaeltetyptagEingabe Werte { get; set; } = new();

    /// <summary>Der Name des Anlagensatzes, für die Hinweise.</summary>
    [Parameter] public string Name { get; set; } = "";

    /// <summary>Geändert, damit die Karteikarte neu prüft.</summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>Ob der Hinweis auf vorbelegte Typtage erscheint.</summary>
    [Parameter] public bool Vorbelegt { get; set; }

    /// <summary>
    /// Null only when Werte.Typtage is empty; every editor and handler below checks this before
    /// touching a Typtag.
    /// </summary>
    private Kaeltetyptag? Aktuell => Werte.Typtag(_nr) ?? Werte.Typtage.FirstOrDefault();

    /// <summary>
    /// Built anew on each access from the current list, so renames and additions appear on the next
    /// render.
    /// </summary>
    private IReadOnlyList<(int Nr, string Text)> TyptagWahl =>
        [.. Werte.Typtage.Select(t => (t.Nr, Beschriftung(t)))];

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "pellabex-kbp-typtage");
        builder.AddAttribute(2, "data-kbp", "typtag");

        if (Vorbelegt)
        {
            builder.OpenComponent<Herleitungszeile>(3);
            builder.AddComponentParameter(4, "Text", MyResource.Resource.KBP_HINW_TYPTAG_VORBELEGT);
            builder.CloseComponent();
        }

        builder.OpenComponent<Formularraster>(5);
        // The fragment shares the component's sequence numbering (7 to 24), so these numbers must
        // stay distinct from the outer ones.
        builder.AddAttribute(6, "KindInhalt", (RenderFragment)(inner =>
        {
            inner.OpenComponent<Auswahlfeld>(7);
            inner.AddComponentParameter(8, "Bezeichnung", MyResource.Resource.KBP_LBL_TYPTAG);
            inner.AddComponentParameter(9, "Eintraege", TyptagWahl);
            // Passes null when there is no Typtag, leaving the selector empty.
            inner.AddComponentParameter(10, "Auswahl", Aktuell?.Nr);
            inner.AddComponentParameter(11, "AuswahlChanged",
                EventCallback.Factory.Create<int?>(this, TyptagGewaehlt));
            inner.CloseComponent();

            // Name and amount fields appear only when a Typtag exists, because their handlers need
            // Aktuell.
            if (Aktuell is { } typtag)
            {
                inner.OpenComponent<Textfeld>(12);
                inner.AddComponentParameter(13, "Bezeichnung", MyResource.Resource.KBP_LBL_TYPTAG_NAME);
                inner.AddComponentParameter(14, "Wert", typtag.Bezeichner);
                inner.AddComponentParameter(15, "Hoechstlaenge", (int?)60);
                inner.AddComponentParameter(16, "WertChanged",
                    EventCallback.Factory.Create<string>(this, NameSetzen));
                inner.CloseComponent();
                inner.AddMarkupContent(17, " ");

                inner.OpenComponent<Zahlenfeld>(18);
                inner.AddComponentParameter(19, "Bezeichnung", MyResource.Resource.KBP_LBL_TAGESMENGE);
                inner.AddComponentParameter(20, "Feldname", "kbp_typtag_menge");
                inner.AddComponentParameter(21, "Nachkommastellen", (int?)3);
                inner.AddComponentParameter(22, "Min", (double?)0d);
                inner.AddComponentParameter(23, "Wert", (double?)typtag.Tagesmenge);
                inner.AddComponentParameter(24, "WertChanged",
                    EventCallback.Factory.Create<double?>(this, MengeSetzen));
                inner.CloseComponent();
            }
        }));
        builder.CloseComponent();

        // The hourly grid edits Stunden of the shown Typtag, so Stunden must hold at least 24
        // values.
        if (Aktuell is { } aktuell)
        {
            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "pellabex-stundenraster pellabex-kbp-stundenraster");
            for (int s = 0; s < 24; s++)
            {
                // Copies the loop variable so each callback keeps its own hour; the shared s would
                // be 24 by the time a field changes.
                int stunde = s;
                builder.OpenComponent<Zahlenfeld>(27);
                // The label counts from 1 while KBP_STUNDE is formatted with the zero-based index,
                // so the first field shows "1" and the format receives 0.
                builder.AddComponentParameter(28, "Bezeichnung", (stunde + 1).ToString(CultureInfo.InvariantCulture));
                builder.AddComponentParameter(29, "Titel",
                    string.Format(CultureInfo.CurrentCulture, MyResource.Resource.KBP_STUNDE, stunde));
                builder.AddComponentParameter(30, "Feldname", "kbp_typtag_stunde_" + (stunde + 1).ToString());
                builder.AddComponentParameter(31, "Nachkommastellen", (int?)3);
                builder.AddComponentParameter(32, "Min", (double?)0d);
                builder.AddComponentParameter(33, "Einheit", "%");
                builder.AddComponentParameter(34, "Wert", (double?)aktuell.Stunden[stunde]);
                builder.AddComponentParameter(35, "WertChanged",
                    EventCallback.Factory.Create<double?>(this, (double? w) => StundeSetzen(stunde, w)));
                builder.CloseComponent();
            }
            builder.CloseElement();
        }

        builder.OpenElement(36, "div");
        builder.AddAttribute(37, "class", "pellabex-leiste");

        builder.OpenElement(38, "button");
        builder.AddAttribute(39, "type", "button");
        builder.AddAttribute(40, "class", "pellabex-knopf pellabex-kbp-typtag-neu");
        // FreieNummer returns 0 when no number is free, and TyptagAnlegen applies the same check.
        builder.AddAttribute(41, "disabled", Kaeltetyptageingabe.FreieNummer(Werte) == 0);
        builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TyptagAnlegen));
        builder.AddContent(43, MyResource.Resource.KBP_BTN_TYPTAG_NEU);
        builder.CloseElement();
        builder.AddMarkupContent(44, " ");

        builder.OpenElement(45, "button");
        builder.AddAttribute(46, "type", "button");
        builder.AddAttribute(47, "class", "pellabex-knopf pellabex-kbp-typtag-entfernen");
        // At least one Typtag must remain, and TyptagEntfernen repeats this guard.
        builder.AddAttribute(48, "disabled", Aktuell is null || Werte.Typtage.Count <= 1);
        builder.AddAttribute(49, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, TyptagEntfernen));
        builder.AddContent(50, MyResource.Resource.KBP_BTN_TYPTAG_ENTFERNEN);
        builder.CloseElement();

        builder.CloseElement();
        builder.AddMarkupContent(51, " ");

        builder.OpenComponent<Herleitungszeile>(52);
        builder.AddComponentParameter(53, "Text", MyResource.Resource.KBP_HINW_TYPTAG_STUNDEN);
        builder.CloseComponent();
        builder.AddMarkupContent(54, " ");

        builder.OpenElement(55, "h4");
        builder.AddAttribute(56, "class", "pellabex-kbp-matrixkopf");
        builder.AddContent(57, MyResource.Resource.KBP_GRUPPE_TYPTAG_MATRIX);
        builder.CloseElement();

        // The index d selects both the Tagesart label and the second index of Matrix, so
        // TAGESARTEN and the matrix need at least three Tagesarten.
        for (int d = 0; d < 3; d++)
        {
            // Captured per pass for the same reason as stunde, and likewise monat below.
            int art = d;
            builder.OpenElement(58, "div");
            builder.AddAttribute(59, "class", "pellabex-kbp-matrix");
            builder.AddAttribute(60, "data-tagesart", KaeltetyptagSchema.TAGESARTEN[art]);

            builder.OpenElement(61, "p");
            builder.AddAttribute(62, "class", "pellabex-kbp-matrix-tagesart");
            builder.AddContent(63, Tagesart(art));
            builder.CloseElement();
            builder.AddMarkupContent(64, " ");

            builder.OpenElement(65, "div");
            builder.AddAttribute(66, "class", "pellabex-stundenraster pellabex-kbp-monatsraster pellabex-kbp-matrixraster");
            for (int m = 0; m < 12; m++)
            {
                int monat = m;
                builder.OpenComponent<Auswahlfeld>(67);
                builder.AddComponentParameter(68, "Bezeichnung", Monatskurz(monat));
                builder.AddComponentParameter(69, "Titel", Monatsname(monat) + " – " + Tagesart(art));
                builder.AddComponentParameter(70, "Eintraege", ZellenWahl);
                // A cell value of 0 matches the empty entry that ZellenWahl puts first.
                builder.AddComponentParameter(71, "Auswahl", (int?)Werte.Matrix[monat, art]);
                builder.AddComponentParameter(72, "AuswahlChanged",
                    EventCallback.Factory.Create<int?>(this, (int? nr) => ZelleSetzen(monat, art, nr)));
                builder.CloseComponent();
            }
            builder.CloseElement();

            builder.CloseElement();
        }

        builder.OpenComponent<Herleitungszeile>(73);
        builder.AddComponentParameter(74, "Text", MyResource.Resource.KBP_HINW_TYPTAG_MATRIX);
        builder.CloseComponent();

        // Hints are recomputed from Werte on every render, so they follow each edit once the
        // parent re-renders.
        foreach (string hinweis in Kaeltetyptageingabe.Hinweise(Werte, Name))
        {
            builder.OpenElement(75, "p");
            builder.AddAttribute(76, "class", "pellabex-kbp-summenfehler pellabex-kbp-typtag-hinweis");
            builder.AddAttribute(77, "role", "status");
            builder.AddContent(78, hinweis);
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>Die Nummer des Typtags, gefolgt von seiner Bezeichnung.</summary>
    private static string Beschriftung(Kaeltetyptag t) =>
        t.Nr.ToString(CultureInfo.InvariantCulture) + " " + t.Bezeichner;

    /// <summary>Die Tagesarten, links bis rechts, stehen in der Ressourcendatei.</summary>
    private static string Tagesart(int a)
    {
        // A null resource becomes "", and splitting it yields one empty part, so index 0 returns
        // "" and indexes 1 and 2 fall back to TAGESARTEN. With "A;B", index 2 gets TAGESARTEN[2].
        string[] arten = (MyResource.Resource.KBP_TYPTAG_TAGESARTEN ?? "").Split(';');
        return a < arten.Length ? arten[a] : KaeltetyptagSchema.TAGESARTEN[a];
    }

    private static string Monatsname(int m)
    {
        string[] monate = (MyResource.Resource.KBP_MONATE ?? "").Split(';');
        // With too few names, the month falls back to its 1-based number, so index 11 shows "12".
        return m < monate.Length ? monate[m] : (m + 1).ToString(CultureInfo.CurrentCulture);
    }

    private static string Monatskurz(int m)
    {
        string[] monate = (MyResource.Resource.KBP_MONATE_KURZ ?? "").Split(';');
        // With too few short names, the full name is used, which may fall back to the number in
        // turn.
        return m < monate.Length ? monate[m] : Monatsname(m);
    }

    private void TyptagGewaehlt(int? nr)
    {
        // Null or unknown numbers keep the current selection. Geaendert is not raised, since only
        // the view changes and Werte does not.
        if (nr is int n && Werte.Typtag(n) is not null)
            _nr = n;
    }

    private async Task NameSetzen(string text)
    {
        if (Aktuell is not { } t) return;
        // Writes straight into the Typtag object held in Werte, so no copy needs to be written
        // back.
        t.Bezeichner = text ?? "";
        await Geaendert.InvokeAsync();
    }

    private async Task MengeSetzen(double? w)
    {
        if (Aktuell is not { } t) return;
        // A cleared field is stored as 0.
        t.Tagesmenge = w ?? 0;
        await Geaendert.InvokeAsync();
    }

    private async Task StundeSetzen(int s, double? w)
    {
        if (Aktuell is not { } t) return;
        // s is the zero-based hour captured at render time.
        t.Stunden[s] = w ?? 0;
        await Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Entry 0 leads the list so a cell can be cleared; Typtag numbers follow in list order.
    /// </summary>
    private IReadOnlyList<(int Nr, string Text)> ZellenWahl =>
        [.. new (int, string)[] { (0, MyResource.Resource.KBP_TYPTAG_ZELLE_LEER) }, .. TyptagWahl];

    private async Task ZelleSetzen(int monat, int art, int? nr)
    {
        int n = nr ?? 0;
        // An unknown number is ignored, while 0 always passes and empties the cell.
        if (n != 0 && Werte.Typtag(n) is null) return;
        Werte.Matrix[monat, art] = n;
        await Geaendert.InvokeAsync();
    }

    private async Task TyptagAnlegen()
    {
        // Asks again at click time instead of trusting the button state from the last render.
        int nr = Kaeltetyptageingabe.FreieNummer(Werte);
        if (nr == 0) return;
        // Anlegen may still return null, which ends the action without selecting anything or
        // raising Geaendert.
        var t = Kaeltetyptageingabe.Anlegen(Werte,
            string.Format(CultureInfo.CurrentCulture, MyResource.Resource.KBP_TYPTAG_NEU_NAME, nr));
        if (t is null) return;
        // Selects the new Typtag so the hourly grid shows it at once.
        _nr = t.Nr;
        await Geaendert.InvokeAsync();
    }

    private async Task TyptagEntfernen()
    {
        // Same rule as the disabled button, so the list is never emptied.
        if (Aktuell is not { } t || Werte.Typtage.Count <= 1) return;
        Kaeltetyptageingabe.Entfernen(Werte, t.Nr);
        // Moves the selection to the first remaining Typtag, because the removed number would
        // otherwise fall back only implicitly through Aktuell.
        _nr = Werte.Typtage.Count > 0 ? Werte.Typtage[0].Nr : 0;
        await Geaendert.InvokeAsync();
    }
}
