/*
 * Shows the periods of a conditioning model as a table in the order given, with buttons per row to
 * move, edit and remove a period, and below it a form for a new or edited period. The form works
 * on a copy held in _form, and _rang records which rank it replaces; a null _rang means the copy
 * is appended. All changes go out through the Setzen, Verschieben and Loeschen delegates, and
 * after each attempt that is not refused Geaendert is raised so the parent can refresh Perioden.
 * Refusal reasons come from Ranggrund and Formgrund at render time and travel inside the click
 * handlers, which report them through Verweigert instead of acting.
 */
using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Perioden des Konditionierungsmodells als Liste in ihrer Rangfolge:
/// Rang, Art, Name, Zeitraum, Wert — und je Periode Knöpfe zum Verschieben,
/// Bearbeiten und Entfernen. Der Bearbeiten-Knopf holt die Periode in das
/// Formular Neue Periode / Periode bearbeiten. Übernehmen ersetzt an der
/// Rangstelle, eine neue Periode wird angefügt. Ein Feiertag wird über seine
/// Feiertagsregel gewählt, eine andere Art über Von und Bis. Unvollständige
/// Eingaben werden nicht übernommen, der Grund wird gemeldet.
/// </summary>
public class Periodenliste : ComponentBase
{
    /// <summary>
    /// Rendered row by row in the order given and keyed by Rang, so each rank should appear only
    /// once in the list; an empty list renders the empty-list text instead of the table.
    /// </summary>
    [Parameter] public IReadOnlyList<KonditionierungPeriode> Perioden { get; set; } = Array.Empty<KonditionierungPeriode>();

    /// <summary>
    /// Source of every label, column header, button text and refusal reason used in the list and
    /// the form.
    /// </summary>
    [Parameter] public KonditionierungTexte Texte { get; set; } = new KonditionierungTexte();

    /// <summary>Die Wochentagsnamen von Mo bis So — der Bereich des Wochentag-Feldes.</summary>
    [Parameter] public IReadOnlyList<string> Wochentage { get; set; } = new[] { "Mo", "Di", "Mi", "Do", "Fr", "Sa", "So" };

    /// <summary>Die wählbaren Feiertagsregeln.</summary>
    [Parameter] public IReadOnlyList<KonditionierungFeiertag> Feiertagsregeln { get; set; } = Array.Empty<KonditionierungFeiertag>();

    /// <summary>Die Einheit des Wert-Feldes.</summary>
    [Parameter] public string Einheit { get; set; } = "";

    /// <summary>Der kleinste zulässige Wert des Wert-Feldes.</summary>
    [Parameter] public double? Minimum { get; set; }

    /// <summary>Der größte zulässige Wert des Wert-Feldes.</summary>
    [Parameter] public double? Maximum { get; set; }

    /// <summary>
    /// Setzt die Periode an der Rangstelle bzw. fügt sie ohne Rang an; liefert, ob das gelang.
    /// </summary>
    [Parameter] public Func<int?, KonditionierungPeriode, bool> Setzen { get; set; }

    /// <summary>
    /// Verschiebt die Periode um eine Rangstelle höher («hoeher») bzw. niedriger.
    /// </summary>
    [Parameter] public Func<int, bool, bool> Verschieben { get; set; }

    /// <summary>
    /// Removes the period at the given rank; its boolean result is not used here, and
    /// LoeschenGeklickt raises Geaendert in any case.
    /// </summary>
    [Parameter] public Func<int, bool> Loeschen { get; set; }

    /// <summary>
    /// Raised after every accepted, moved or removed period, even when the delegate reports
    /// failure, so the parent can re-read its data.
    /// </summary>
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>Der Grund, falls eine Aktion abgelehnt wird.</summary>
    [Parameter] public EventCallback<string> Verweigert { get; set; }

    /// <summary>
    /// True while the new or edit form is shown, which is exactly when _form holds a copy.
    /// </summary>
    public bool FormularOffen => _form != null;

    /// <summary>
    /// Selection entries for the kind field, offered only for a new period; the holiday entry uses
    /// value 2, which ArtGewaehlt maps to Feiertag, and it appears only when at least one holiday
    /// rule exists.
    /// </summary>
    private IReadOnlyList<(int Wert, string Name)> Arten => Feiertagsregeln.Count > 0
        ? new[] { (0, Texte.ArtZeitraum), (2, Texte.ArtFeiertag) }
        : new[] { (0, Texte.ArtZeitraum) };

    /// <summary>
    /// Entries use the rule's position in Feiertagsregeln as their value, so the selection and
    /// RegelGewaehlt work with indexes, while the form itself stores the rule identifier.
    /// </summary>
    private IReadOnlyList<(int Wert, string Name)> Regeln => Feiertagsregeln
        .Select((r, i) => (i, r.Name)).ToList();

    /// <summary>Die Stelle der gewählten Feiertagsregel nach ihrer Regel-Kennung.</summary>
    private int? Regelwahl
    {
        // Maps the stored rule identifier back to its index with an ordinal comparison; returns
        // null when no form is open, no rule is set or the identifier is not among
        // Feiertagsregeln, so the selection then shows no choice.
        get
        {
            string regel = _form?.Feiertagsregel;
            if (regel is null) return null;
            for (int i = 0; i < Feiertagsregeln.Count; i++)
                if (string.Equals(Feiertagsregeln[i].Regel, regel, StringComparison.Ordinal)) return i;
            return null;
        }
    }

    /// <summary>
    /// Only three choices are offered; the »Woche« setting is left out, which is why Bearbeiten
    /// converts it to a value and Uebernehmen always clears Woche.
    /// </summary>
    private IReadOnlyList<(int Wert, string Name)> Angaben => new[]
    {
        ((int)KonditionierungAngabe.Wert, Texte.SpalteWert),
        ((int)KonditionierungAngabe.Aus, Texte.ZelleAus),
        ((int)KonditionierungAngabe.WieWochentag, Texte.LabelAngabeWochentag)
    };

    /// <summary>
    /// Days are numbered 1 to 7, and a day without a configured name shows its number instead; with
    /// only five names, days 6 and 7 appear as "6" and "7".
    /// </summary>
    private IReadOnlyList<(int Wert, string Name)> Tage => Enumerable.Range(1, 7)
        .Select(t => (t, t - 1 < Wochentage.Count
            ? Wochentage[t - 1]
            : t.ToString(CultureInfo.InvariantCulture)))
        .ToList();

    /// <summary>
    /// The working copy of the period being created or edited; null means the form is closed, and
    /// rendering and every form handler check it.
    /// </summary>
    private KonditionierungPeriode _form;
    /// <summary>
    /// Rank of the period being edited, passed to Setzen so it replaces that rank; null for a new
    /// period, which Setzen appends.
    /// </summary>
    private int? _rang;

    /// <summary>
    /// Ferien, Feiertag and Betriebspause get their own name; any other kind is listed under the
    /// generic time-span name.
    /// </summary>
    private string Artname(KonditionierungPeriodenart a) => a switch
    {
        KonditionierungPeriodenart.Ferien => Texte.ArtFerien,
        KonditionierungPeriodenart.Feiertag => Texte.ArtFeiertag,
        KonditionierungPeriodenart.Betriebspause => Texte.ArtBetriebspause,
        _ => Texte.ArtZeitraum
    };

    /// <summary>
    /// The result appears both in the period column and in the narrow span under the name, where it
    /// is omitted when equal to the name.
    /// </summary>
    private string Zeitraum(KonditionierungPeriode p)
    {
        // Der Feiertag heißt im Listentext mit seiner Regel — fehlt sie in
        // den Feiertagsregeln, steht die Kennung ein.
        if (!string.IsNullOrEmpty(p.Feiertagsregel))
            return Feiertagsregeln.FirstOrDefault(r => r.Regel == p.Feiertagsregel)?.Name ?? p.Feiertagsregel;
        // Periods without a holiday rule show their start and end as day-of-year texts joined by a
        // dash.
        return Gemeinjahrdatum.Anzeigetext(p.Von) + "–" + Gemeinjahrdatum.Anzeigetext(p.Bis);
    }

    /// <summary>
    /// The value case shows the number followed by a space and the unit, so a period without a
    /// value shows only the unit; every setting not matched above falls to the weekday text, with
    /// an empty day name when the stored day is outside 1 to the number of names.
    /// </summary>
    private string Angabetext(KonditionierungPeriode p) => p.Angabe switch
    {
        KonditionierungAngabe.Wert => (p.Wert.HasValue ? Zahlen.Anzeigetext(p.Wert.Value, null) : "")
                                      + " " + Einheit,
        KonditionierungAngabe.Aus => Texte.ZelleAus,
        KonditionierungAngabe.Woche => Texte.WertEigeneWoche,
        _ => string.Format(CultureInfo.CurrentCulture, Texte.WertWieWochentag,
                p.WieWochentag is int t && t >= 1 && t <= Wochentage.Count ? Wochentage[t - 1] : "")
    };

    /// <summary>Der Grund, warum sich die Periode nicht verschieben lässt, sonst null.</summary>
    private string Ranggrund(KonditionierungPeriode p, bool hoeher)
    {
        // Only periods in their own band can be moved at all; any other gets the band reason for
        // both directions.
        if (!p.Eigenband) return Texte.GrundRangBand;
        // Looks for any other own-band period with a larger rank number when moving higher, or a
        // smaller one when moving lower; ranks need not be adjacent, so with own-band ranks 1, 3
        // and 5 the period at 5 can move lower but not higher.
        bool nachbar = Perioden.Any(x => x.Eigenband && (hoeher ? x.Rang > p.Rang : x.Rang < p.Rang));
        // A null result means the move is allowed; otherwise the reason names the end reached, top
        // or bottom.
        return nachbar ? null : (hoeher ? Texte.GrundRangOben : Texte.GrundRangUnten);
    }

    /// <summary>
    /// The reason the Übernehmen button is refused, or null when the form is complete; null also
    /// while no form is open.
    /// </summary>
    private string Formgrund
    {
        get
        {
            // With no form open there is nothing to validate, so no reason is given.
            if (_form == null) return null;
            // A holiday is complete with a rule selected; any other kind needs both Von and Bis,
            // and their order is not checked here.
            bool zeitraum = _form.Art == KonditionierungPeriodenart.Feiertag
                ? !string.IsNullOrEmpty(_form.Feiertagsregel)
                : _form.Von.HasValue && _form.Bis.HasValue;
            // A fixed value needs a number and the weekday setting needs a day; Aus and any other
            // setting need nothing more.
            bool wert = _form.Angabe switch
            {
                KonditionierungAngabe.Wert => _form.Wert.HasValue,
                KonditionierungAngabe.WieWochentag => _form.WieWochentag.HasValue,
                _ => true
            };
            // The name must contain more than whitespace; all three checks together give null, and
            // any failure gives the single incomplete-period reason without saying which part is
            // missing.
            return !string.IsNullOrWhiteSpace(_form.Name) && zeitraum && wert
                ? null
                : Texte.GrundPeriodeUnvollstaendig;
        }
    }

    /// <summary>
    /// Opens an empty form for a new time-span period with a fixed value, to be appended because
    /// the rank is cleared.
    /// </summary>
    private void Neu()
    {
        _rang = null;
        _form = new KonditionierungPeriode
            { Art = KonditionierungPeriodenart.Zeitraum, Angabe = KonditionierungAngabe.Wert };
    }

    /// <summary>
    /// Remembers the rank so Übernehmen replaces this period, and edits a copy so the listed period
    /// stays unchanged until Setzen accepts the change or the form is cancelled.
    /// </summary>
    private void Bearbeiten(KonditionierungPeriode p)
    {
        _rang = p.Rang;
        _form = p.Kopie();
        // Die Angabe »Woche« ist im Formular nicht wählbar — sie öffnet als Wert.
        if (_form.Angabe == KonditionierungAngabe.Woche) _form.Angabe = KonditionierungAngabe.Wert;
    }

    /// <summary>
    /// Closes the form and forgets the rank; also used after a successful Setzen and when a move or
    /// deletion invalidates the edited rank.
    /// </summary>
    private void Abbrechen()
    {
        _form = null;
        _rang = null;
    }

    /// <summary>Art umgestellt — ein Feiertag ohne Wert wechselt auf die Angabe »wie Wochentag«.</summary>
    private void ArtGewaehlt(int? art)
    {
        // Selection changes can arrive after the form was closed, so they are ignored then.
        if (_form == null) return;
        // Value 2 picks the holiday kind and every other value, including null, picks the
        // time-span kind.
        _form.Art = art == 2 ? KonditionierungPeriodenart.Feiertag : KonditionierungPeriodenart.Zeitraum;
        // Switching to a holiday that has no number yet moves the setting to »wie Wochentag«, so
        // the form does not start out incomplete for a missing value.
        if (_form.Art == KonditionierungPeriodenart.Feiertag
            && _form.Angabe == KonditionierungAngabe.Wert
            && !_form.Wert.HasValue)
        {
            _form.Angabe = KonditionierungAngabe.WieWochentag;
            // Keeps an already chosen day and otherwise picks day 7, which is "So" with the
            // default day names.
            _form.WieWochentag ??= 7;
        }
    }

    /// <summary>
    /// Die Feiertagsregel gewählt — der Name folgt der Regel, solange er leer
    /// ist oder der bisher gewählten Regel gehört.
    /// </summary>
    private void RegelGewaehlt(int? i)
    {
        // Ignored when the form is already closed.
        if (_form == null) return;
        // The previous rule's name must be read before the rule is replaced, because Regelwahl
        // looks up the rule currently stored in the form.
        string davor = Regelwahl is int d ? Feiertagsregeln[d].Name : null;
        // An index outside Feiertagsregeln or a null selection clears the rule, which Formgrund
        // then reports as incomplete.
        _form.Feiertagsregel = i is int z && z >= 0 && z < Feiertagsregeln.Count ? Feiertagsregeln[z].Regel : null;
        // The name follows the new rule only when it is blank or still equals the previous rule's
        // name; a name typed by the user is kept. Choosing rule B after rule A renames a period
        // called like A to B's name.
        if (i is int w && w >= 0 && w < Feiertagsregeln.Count
            && (string.IsNullOrWhiteSpace(_form.Name) || _form.Name == davor))
            _form.Name = Feiertagsregeln[w].Name;
    }

    /// <summary>
    /// The reason is the one computed when the button was rendered, so a refused click reports it
    /// and changes nothing.
    /// </summary>
    private async Task Uebernehmen(string grund)
    {
        if (grund != null) { await Verweigert.InvokeAsync(grund); return; }
        // Without a form or a Setzen delegate there is nothing to store.
        if (_form == null || Setzen == null) return;
        // Works on a further copy so the cleanup below does not touch the form if Setzen refuses
        // and the form stays open.
        var neu = _form.Kopie();
        // Surrounding spaces are dropped; Formgrund has already ensured the name is not blank.
        neu.Name = neu.Name.Trim();
        // Die ausgeblendeten Felder werden geleert: der Feiertag trägt kein
        // Von-Bis, die andere Art keine Feiertagsregel, und nur die gewählte
        // Angabe behält ihren Wert.
        if (neu.Art == KonditionierungPeriodenart.Feiertag)
        {
            neu.Von = null;
            neu.Bis = null;
        }
        else
        {
            neu.Feiertagsregel = null;
        }
        // The number survives only for the fixed-value setting and the day only for the weekday
        // setting.
        if (neu.Angabe != KonditionierungAngabe.Wert) neu.Wert = null;
        if (neu.Angabe != KonditionierungAngabe.WieWochentag) neu.WieWochentag = null;
        // The week data is always cleared, because the form offers no way to edit it.
        neu.Woche = null;
        // The form closes only when Setzen reports success; on failure it stays open with the
        // entered data, and Geaendert is raised in both cases.
        if (Setzen(_rang, neu)) Abbrechen();
        await Geaendert.InvokeAsync();
    }

    /// <summary>
    /// The reason is the one Ranggrund gave at render time for this row and direction.
    /// </summary>
    private async Task RangGeklickt(int rang, bool hoeher, string grund)
    {
        // Liegt ein Grund vor, wird er gemeldet statt zu verschieben.
        if (grund != null) { await Verweigert.InvokeAsync(grund); return; }
        // A missing Verschieben delegate counts as no move.
        bool verschoben = Verschieben?.Invoke(rang, hoeher) ?? false;
        // A move can renumber ranks, so an open edit form closes.
        if (verschoben && _rang.HasValue) Abbrechen();
        // Raised whether or not the move happened, so the parent can refresh the list.
        await Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Removes through the delegate when one is set; the result is not checked.
    /// </summary>
    private async Task LoeschenGeklickt(int rang)
    {
        Loeschen?.Invoke(rang);
        // Closes the form only when it edits the removed rank; a new-period form or an edit of
        // another rank stays open.
        if (_rang == rang) Abbrechen();
        // Raised after every delete click, whether or not anything was removed.
        await Geaendert.InvokeAsync();
    }

    /// <summary>
    /// Builds the table of periods, the button for a new period, the form when _form is set, and a
    /// closing hint; the form's content depends on the current kind and setting, so each handler
    /// that changes them is followed by a re-render.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "epos-kond-perioden");
        // An empty list shows only the empty-list line, with no table header.
        if (Perioden.Count == 0)
        {
            __builder.OpenElement(2, "p");
            __builder.AddAttribute(3, "class", "epos-leisezeile epos-kond-perioden-leer");
            __builder.AddContent(4, Texte.TextPeriodenLeer);
            __builder.CloseElement();
        }
        else
        {
            __builder.OpenElement(5, "table");
            __builder.AddAttribute(6, "class", "epos-kond-periodentabelle");
            __builder.OpenElement(7, "thead");
            __builder.OpenElement(8, "tr");
            __builder.OpenElement(9, "th");
            __builder.AddAttribute(10, "scope", "col");
            __builder.AddAttribute(11, "class", "epos-kond-periode-rang");
            __builder.AddContent(12, Texte.SpalteRang);
            __builder.CloseElement();
            __builder.AddMarkupContent(13, "\r\n                    ");
            __builder.OpenElement(14, "th");
            __builder.AddAttribute(15, "scope", "col");
            __builder.AddAttribute(16, "class", "epos-kond-periode-art");
            __builder.AddContent(17, Texte.SpalteArt);
            __builder.CloseElement();
            __builder.AddMarkupContent(18, "\r\n                    ");
            __builder.OpenElement(19, "th");
            __builder.AddAttribute(20, "scope", "col");
            __builder.AddAttribute(21, "class", "epos-kond-periode-name");
            __builder.AddContent(22, Texte.SpalteName);
            __builder.CloseElement();
            __builder.AddMarkupContent(23, "\r\n                    ");
            __builder.OpenElement(24, "th");
            __builder.AddAttribute(25, "scope", "col");
            __builder.AddAttribute(26, "class", "epos-kond-periode-zeitraum");
            // The period column header joins the Von and Bis labels with a dash, matching the cell
            // texts built by Zeitraum.
            __builder.AddContent(27, Texte.SpalteVon + "–" + Texte.SpalteBis);
            __builder.CloseElement();
            __builder.AddMarkupContent(28, "\r\n                    ");
            __builder.OpenElement(29, "th");
            __builder.AddAttribute(30, "scope", "col");
            __builder.AddAttribute(31, "class", "epos-kond-periode-wert");
            __builder.AddContent(32, Texte.SpalteWert);
            __builder.CloseElement();
            __builder.AddMarkupContent(33, "\r\n                    ");
            __builder.OpenElement(34, "th");
            __builder.AddAttribute(35, "scope", "col");
            __builder.AddAttribute(36, "class", "epos-kond-periode-aktionen");
            __builder.AddContent(37, Texte.SpalteAktionen);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(38, "\r\n            ");
            __builder.OpenElement(39, "tbody");
            // Rows follow the order of Perioden as given; no sorting by rank happens here.
            foreach (KonditionierungPeriode b in Perioden)
            {
                // Each row's click handlers capture this row's period.
                KonditionierungPeriode periode = b;
                // Computed once per row because it feeds both the narrow span in the name cell and
                // the period cell.
                string zeitraum = Zeitraum(periode);
                __builder.OpenElement(40, "tr");
                __builder.AddAttribute(41, "data-rang", periode.Rang);
                // Periods from the matrix area get an extra class and, further down, a text
                // instead of action buttons.
                __builder.AddAttribute(42, "class", periode.Matrixbereich
    ? "epos-kond-periode--matrix"
    : "");
                // The rank serves as the row key, so rows keep their identity across re-renders
                // after moves and deletions.
                __builder.SetKey(periode.Rang);
                __builder.OpenElement(43, "td");
                __builder.AddAttribute(44, "class", "epos-kond-periode-rang");
                __builder.AddContent(45, periode.Rang.ToString(CultureInfo.InvariantCulture));
                __builder.CloseElement();
                __builder.AddMarkupContent(46, "\r\n                        ");
                __builder.OpenElement(47, "td");
                __builder.AddAttribute(48, "class", "epos-kond-periode-art");
                __builder.AddContent(49, Artname(periode.Art));
                __builder.CloseElement();
                __builder.AddMarkupContent(50, "\r\n                        ");
                __builder.OpenElement(51, "td");
                __builder.AddAttribute(52, "class", "epos-kond-periode-name");
                __builder.AddContent(53, periode.Name);
                // The narrow period text is added only when it differs from the name, so a holiday
                // named exactly like its rule does not show the same text twice.
                if (zeitraum != periode.Name)
                {
                    __builder.OpenElement(54, "span");
                    __builder.AddAttribute(55, "class", "epos-kond-periode-zeitraum-schmal");
                    __builder.AddContent(56, zeitraum);
                    __builder.CloseElement();
                }
                __builder.CloseElement();
                __builder.AddMarkupContent(57, "\r\n                        ");
                __builder.OpenElement(58, "td");
                __builder.AddAttribute(59, "class", "epos-kond-periode-zeitraum");
                __builder.AddContent(60, zeitraum);
                __builder.CloseElement();
                __builder.AddMarkupContent(61, "\r\n                        ");
                __builder.OpenElement(62, "td");
                __builder.AddAttribute(63, "class", "epos-kond-periode-wert");
                __builder.AddContent(64, Angabetext(periode));
                __builder.CloseElement();
                __builder.AddMarkupContent(65, "\r\n                        ");
                __builder.OpenElement(66, "td");
                __builder.AddAttribute(67, "class", "epos-kond-periode-aktionen");
                // Matrix-area periods cannot be moved, edited or removed from this list.
                if (periode.Matrixbereich)
                {
                    __builder.OpenElement(68, "span");
                    __builder.AddAttribute(69, "class", "epos-kond-leer");
                    __builder.AddContent(70, Texte.TextAusMatrix);
                    __builder.CloseElement();
                }
                else
                {
                    __builder.OpenElement(71, "div");
                    __builder.AddAttribute(72, "class", "epos-kond-periode-knoepfe");
                    // Move buttons appear only when a Verschieben delegate is given, and each
                    // direction is checked separately.
                    if (Verschieben != null)
                    {
                        string oben = Ranggrund(periode, hoeher: true);
                        string unten = Ranggrund(periode, hoeher: false);
                        __builder.OpenElement(73, "button");
                        __builder.AddAttribute(74, "type", "button");
                        __builder.AddAttribute(75, "class", "epos-knopf epos-kond-rang-hoeher");
                        __builder.AddAttribute(76, "aria-label", Texte.KnopfRangHoeher);
                        __builder.AddAttribute(77, "title", oben ?? Texte.KnopfRangHoeher);
                        // The button is marked disabled with aria-disabled rather than disabled,
                        // so the click still arrives and RangGeklickt can report the reason
                        // through Verweigert; the reason also shows as the tooltip.
                        __builder.AddAttribute(78, "aria-disabled", oben == null ? null : "true");
                        __builder.AddAttribute(79, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RangGeklickt(periode.Rang, true, oben)));
                        __builder.AddMarkupContent(80, "<span aria-hidden=\"true\">▲</span>");
                        __builder.CloseElement();
                        __builder.AddMarkupContent(81, "\r\n                                        ");
                        __builder.OpenElement(82, "button");
                        __builder.AddAttribute(83, "type", "button");
                        __builder.AddAttribute(84, "class", "epos-knopf epos-kond-rang-niedriger");
                        __builder.AddAttribute(85, "aria-label", Texte.KnopfRangNiedriger);
                        __builder.AddAttribute(86, "title", unten ?? Texte.KnopfRangNiedriger);
                        __builder.AddAttribute(87, "aria-disabled", unten == null ? null : "true");
                        __builder.AddAttribute(88, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RangGeklickt(periode.Rang, false, unten)));
                        __builder.AddMarkupContent(89, "<span aria-hidden=\"true\">▼</span>");
                        __builder.CloseElement();
                    }
                    // Editing needs Setzen, because the edited copy is stored through it.
                    if (Setzen != null)
                    {
                        __builder.OpenElement(90, "button");
                        __builder.AddAttribute(91, "type", "button");
                        __builder.AddAttribute(92, "class", "epos-knopf epos-kond-periode-bearbeiten");
                        __builder.AddAttribute(93, "aria-label", Texte.KnopfPeriodeBearbeiten);
                        __builder.AddAttribute(94, "title", Texte.KnopfPeriodeBearbeiten);
                        __builder.AddAttribute(95, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Bearbeiten(periode)));
                        __builder.AddMarkupContent(96, "<span aria-hidden=\"true\">✎</span>");
                        __builder.CloseElement();
                    }
                    // Shown only when a Loeschen delegate is given.
                    if (Loeschen != null)
                    {
                        __builder.OpenElement(97, "button");
                        __builder.AddAttribute(98, "type", "button");
                        __builder.AddAttribute(99, "class", "epos-knopf epos-kond-periode-loeschen");
                        __builder.AddAttribute(100, "aria-label", Texte.KnopfPeriodeLoeschen);
                        __builder.AddAttribute(101, "title", Texte.KnopfPeriodeLoeschen);
                        __builder.AddAttribute(102, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => LoeschenGeklickt(periode.Rang)));
                        __builder.AddMarkupContent(103, "<span aria-hidden=\"true\">−</span>");
                        __builder.CloseElement();
                    }
                    __builder.CloseElement();
                }
                // Closes the action cell, then the row.
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.CloseElement();
        }
        // The new-period button is hidden while any form is open, so only one period is edited at
        // a time.
        if (Setzen != null && _form == null)
        {
            __builder.OpenElement(104, "div");
            __builder.AddAttribute(105, "class", "epos-zeilenknoepfe");
            __builder.OpenElement(106, "button");
            __builder.AddAttribute(107, "type", "button");
            __builder.AddAttribute(108, "class", "epos-knopf epos-kond-periode-neu");
            __builder.AddAttribute(109, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Neu));
            __builder.AddContent(110, Texte.KnopfPeriodeNeu);
            __builder.CloseElement();
            __builder.CloseElement();
        }
        if (_form != null)
        {
            // The reason is computed once per render and captured by the Übernehmen click, so it
            // reflects the form state at the time of this render.
            string grund = Formgrund;
            __builder.OpenElement(111, "div");
            __builder.AddAttribute(112, "class", "epos-kond-periode-form");
            __builder.AddAttribute(113, "role", "group");
            // The form's accessible label tells a new period from an edit by whether a rank is
            // set.
            __builder.AddAttribute(114, "aria-label", !_rang.HasValue ? Texte.KnopfPeriodeNeu : Texte.KnopfPeriodeBearbeiten);
            __builder.OpenComponent<Bausteine.Formularraster>(115);
            __builder.AddAttribute(116, "KindInhalt", (RenderFragment)((__builder2) => {
                // The kind can be chosen only for a new period; an edited period keeps its kind.
                if (!_rang.HasValue)
                {
                    __builder2.OpenComponent<Standards.Auswahlfeld>(117);
                    __builder2.AddComponentParameter(118, "Bezeichnung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.SpalteArt));
                    __builder2.AddComponentParameter(119, "Eintraege", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<(int Wert, string Name)>>(Arten));
                    __builder2.AddComponentParameter(120, "Auswahl", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>((int?)_form.Art));
                    __builder2.AddComponentParameter(121, "AuswahlChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, new Action<int?>(ArtGewaehlt))));
                    __builder2.CloseComponent();
                }
                __builder2.OpenComponent<Standards.Textfeld>(122);
                __builder2.AddComponentParameter(123, "Bezeichnung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.SpalteName));
                __builder2.AddComponentParameter(124, "Wert", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_form.Name));
                // A cleared text field stores an empty string rather than null.
                __builder2.AddComponentParameter(125, "WertChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<string>>(EventCallback.Factory.Create<string>(this, (string w) => _form.Name = w ?? string.Empty)));
                // Names are limited to 80 characters by the text field.
                __builder2.AddComponentParameter(126, "Hoechstlaenge", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(80));
                __builder2.CloseComponent();
                // Holidays are picked by their rule, all other kinds by a start and end day.
                if (_form.Art == KonditionierungPeriodenart.Feiertag)
                {
                    __builder2.OpenComponent<Standards.Auswahlfeld>(127);
                    __builder2.AddComponentParameter(128, "Bezeichnung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.ArtFeiertag));
                    __builder2.AddComponentParameter(129, "Eintraege", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<(int Wert, string Name)>>(Regeln));
                    __builder2.AddComponentParameter(130, "Auswahl", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(Regelwahl));
                    __builder2.AddComponentParameter(131, "Platzhalter", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.PlatzhalterLeer));
                    __builder2.AddComponentParameter(132, "AuswahlChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, new Action<int?>(RegelGewaehlt))));
                    __builder2.CloseComponent();
                }
                else
                {
                    __builder2.OpenComponent<Bausteine.Gemeinjahrdatum>(133);
                    __builder2.AddComponentParameter(134, "Bezeichnung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.SpalteVon));
                    __builder2.AddComponentParameter(135, "Meldung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.MeldungGemeinjahr));
                    __builder2.AddComponentParameter(136, "Wert", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(_form.Von));
                    __builder2.AddComponentParameter(137, "Hinweis", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.HinweisDatumFormat));
                    __builder2.AddComponentParameter(138, "JahrHinweis", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.HinweisDatumJahr));
                    __builder2.AddComponentParameter(139, "Platzhalter", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.PlatzhalterDatumBeginn));
                    __builder2.AddComponentParameter(140, "WertChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, (int? w) => _form.Von = w)));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(141, "\r\n                        ");
                    __builder2.OpenComponent<Bausteine.Gemeinjahrdatum>(142);
                    __builder2.AddComponentParameter(143, "Bezeichnung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.SpalteBis));
                    __builder2.AddComponentParameter(144, "Meldung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.MeldungGemeinjahr));
                    __builder2.AddComponentParameter(145, "Wert", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(_form.Bis));
                    __builder2.AddComponentParameter(146, "Hinweis", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.HinweisDatumFormat));
                    __builder2.AddComponentParameter(147, "JahrHinweis", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.HinweisDatumJahr));
                    __builder2.AddComponentParameter(148, "Platzhalter", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.PlatzhalterDatumEnde));
                    __builder2.AddComponentParameter(149, "WertChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, (int? w) => _form.Bis = w)));
                    __builder2.CloseComponent();
                }
                __builder2.OpenComponent<Standards.Auswahlfeld>(150);
                __builder2.AddComponentParameter(151, "Bezeichnung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelAngabe));
                __builder2.AddComponentParameter(152, "Eintraege", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<(int Wert, string Name)>>(Angaben));
                __builder2.AddComponentParameter(153, "Auswahl", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>((int?)_form.Angabe));
                // A null selection becomes the default value of the setting enumeration.
                __builder2.AddComponentParameter(154, "AuswahlChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, (int? w) => _form.Angabe = (KonditionierungAngabe)w.GetValueOrDefault())));
                __builder2.CloseComponent();
                // Only the chosen setting shows its input; Aus shows none.
                if (_form.Angabe == KonditionierungAngabe.Wert)
                {
                    __builder2.OpenComponent<Standards.Zahlenfeld>(155);
                    __builder2.AddComponentParameter(156, "Bezeichnung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.SpalteWert));
                    __builder2.AddComponentParameter(157, "Einheit", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Einheit));
                    // The configured bounds go to the number field for checking there; Formgrund
                    // does not check them.
                    __builder2.AddComponentParameter(158, "Min", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(Minimum));
                    __builder2.AddComponentParameter(159, "Max", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(Maximum));
                    __builder2.AddComponentParameter(160, "Wert", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<double?>(_form.Wert));
                    __builder2.AddComponentParameter(161, "WertChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<double?>>(EventCallback.Factory.Create<double?>(this, (double? w) => _form.Wert = w)));
                    __builder2.CloseComponent();
                }
                else if (_form.Angabe == KonditionierungAngabe.WieWochentag)
                {
                    __builder2.OpenComponent<Standards.Auswahlfeld>(162);
                    __builder2.AddComponentParameter(163, "Bezeichnung", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(Texte.LabelWochentag));
                    __builder2.AddComponentParameter(164, "Eintraege", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<IReadOnlyList<(int Wert, string Name)>>(Tage));
                    __builder2.AddComponentParameter(165, "Auswahl", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(_form.WieWochentag));
                    __builder2.AddComponentParameter(166, "AuswahlChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, (int? w) => _form.WieWochentag = w)));
                    __builder2.CloseComponent();
                }
            }));
            __builder.CloseComponent();
            __builder.AddMarkupContent(167, "\r\n            ");
            __builder.OpenElement(168, "div");
            __builder.AddAttribute(169, "class", "epos-zeilenknoepfe");
            __builder.OpenElement(170, "button");
            __builder.AddAttribute(171, "type", "button");
            __builder.AddAttribute(172, "class", "epos-knopf epos-knopf--primaer epos-kond-periode-uebernehmen");
            // As with the move buttons, the button stays clickable while marked disabled, so
            // Uebernehmen can report the reason; the reason also shows as the tooltip, and an
            // empty title when there is none.
            __builder.AddAttribute(173, "aria-disabled", grund == null ? null : "true");
            __builder.AddAttribute(174, "title", grund ?? "");
            __builder.AddAttribute(175, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Uebernehmen(grund)));
            __builder.AddContent(176, Texte.KnopfUebernehmen);
            __builder.CloseElement();
            __builder.AddMarkupContent(177, "\r\n                ");
            __builder.OpenElement(178, "button");
            __builder.AddAttribute(179, "type", "button");
            __builder.AddAttribute(180, "class", "epos-knopf epos-kond-periode-abbrechen");
            // Cancelling drops the working copy without calling any delegate or raising Geaendert.
            __builder.AddAttribute(181, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Abbrechen));
            __builder.AddContent(182, Texte.KnopfAbbrechen);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        // The hint line is shown in every state, below the list and the form.
        __builder.OpenElement(183, "p");
        __builder.AddAttribute(184, "class", "epos-leisezeile");
        __builder.AddContent(185, Texte.HinweisPerioden);
        __builder.CloseElement();
        __builder.CloseElement();
    }
}
