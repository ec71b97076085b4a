/*
 * A Blazor component that edits a list of air flows between pairs of zones as a grid of rows.
 * OnInitialized fills _stand with Kopie results of the Luftstroeme parameter and registers an AI
 * mask view and hook. After that, the row selectors, the number fields and the add and remove
 * buttons all change _stand directly. Error states reported by the volume fields collect in
 * _fehlerfelder, and Pruefen checks these first, then whether each row is complete, then the zone
 * coupling rules. OK reports a new list of copies through Geschlossen only when Pruefen returns
 * null; cancel, the close cross and Escape report null, and Dispose releases the AI registration.
 */
namespace EPOS.UI.Dialoge.Bedarf;

using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Globalization;

/// <summary>
/// Der Eingabedialog der Zeile „Luftaustausch” (LUFTAUSTAUSCH.txt §2.1).
/// </summary>
public class LuftaustauschDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Die Spaltenmaße: Zone A und Zone B doppelt so breit wie der
    /// Volumenstrom, die Aktionen so breit wie nötig.
    /// </summary>
    private const string SPALTENMASS = "minmax(0, 2fr) minmax(0, 2fr) minmax(0, 1fr) auto";

    /// <summary>Die Zonen, zwischen denen Luft gewechselt wird.</summary>
    [Parameter] public IReadOnlyList<NachbarzoneWahl> Zonen { get; set; } = Array.Empty<NachbarzoneWahl>();

    /// <summary>Der Stand beim Aufruf (Luftaustausch.txt §4.6).</summary>
    [Parameter] public IReadOnlyList<ZonenluftstromDaten> Luftstroeme { get; set; } = Array.Empty<ZonenluftstromDaten>();

    /// <summary>Die Beschriftungen (Luftaustausch.txt §2.9–§2.16).</summary>
    [Parameter] public LuftaustauschTexte Texte { get; set; } = new();

    /// <summary>
    /// `false` lässt den Titel samt dem Schließkreuz weg, wenn der Dialog
    /// in der Erfassungsmaske eingebaut wird. Dort ist <see cref="Geschlossen"/>
    /// nicht angeschlossen, der Knopf wäre tot (Speicher.txt §8.3).
    /// </summary>
    [Parameter] public bool TitelAnzeigen { get; set; } = true;

    /// <summary>
    /// Der Schlüssel des Hilfetexts im Bildschirmhilfekatalog
    /// (`HelpKeys.txt` §9).
    /// </summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Luftaustausch.btn_Help";

    /// <summary>
    /// Gemeldet mit dem bestätigten Stand (Luftaustausch.txt §5), oder mit
    /// `null` beim Abbruch (Schließkreuz, Abbrechen oder Escape).
    /// </summary>
    [Parameter] public EventCallback<IReadOnlyList<ZonenluftstromDaten>?> Geschlossen { get; set; }

    /// <summary>
    /// Holds the names of volume fields that are currently in error. The key is the visible field
    /// name built from the row number, so when rows shift, Entfernen must rename these entries to
    /// match.
    /// </summary>
    private readonly HashSet<string> _fehlerfelder = new();

    /// <summary>
    /// Makes sure OnAfterRenderAsync sets the focus only once.
    /// </summary>
    private bool _ersterAufbau = true;
    /// <summary>
    /// The working list that every editor writes into. It is replaced only in OnInitialized, so
    /// lambdas that read this field always see the current rows.
    /// </summary>
    private List<ZonenluftstromDaten> _stand = new();
    /// <summary>
    /// An empty string hides the warning banner. A failed check sets it; Anlegen, Entfernen and a
    /// successful OK clear it.
    /// </summary>
    private string _meldung = "";
    private ElementReference _wurzel;
    private KiMaskenanmeldung? _kiMaske;

    /// <summary>Der aktuelle Arbeitsstand.</summary>
    public IReadOnlyList<ZonenluftstromDaten> Arbeitsstand => _stand;

    /// <summary>Die zuletzt gezeigte Meldung.</summary>
    public string Meldung => _meldung;

    /// <summary>
    /// Die Spaltenüberschriften (Luftaustausch.txt §2.9–§2.14 und §2.16).
    /// </summary>
    private IReadOnlyList<string> Spalten => new[]
    {
        Texte.SpalteZoneA,
        Texte.SpalteZoneB,
        Texte.SpalteVolumenstrom,
        Texte.SpalteAktionen,
    };

    /// <summary>
    /// Die angebotenen Zonen – die vorhandenen, und dazu alle Zonen, die im
    /// Stand nur der Nummer nach vorliegen (Luftaustausch.txt §7.4.4 und §7.5.3).
    /// </summary>
    private IReadOnlyList<(int, string)> Zoneneintraege
    {
        get
        {
            // Starts from the passed zones, then adds every zone id that _stand refers to but
            // Zonen lacks, labelled "#id", so a selector can still show an existing choice.
            // Example: Zonen has 1 and 2 and a row refers to 7, giving (1,…), (2,…), (7,"#7").
            List<(int Id, string Bezeichner)> gefunden = Zonen.Select(z => (z.Id, z.Bezeichner)).ToList();

            // OfType<int> drops the null ids of rows not yet filled in, and Distinct stops an id
            // used in several rows from being added twice. The property is rebuilt on every
            // access, which happens twice per row while rendering.
            foreach (int id in _stand.SelectMany(s => new int?[] { s.IdZoneA, s.IdZoneB }).OfType<int>().Distinct())
            {
                if (gefunden.All(e => e.Id != id))
                {
                    gefunden.Add((id, "#" + id.ToString(CultureInfo.InvariantCulture)));
                }
            }

            return gefunden;
        }
    }

    /// <summary>Bezeichnung einer Zone aus der Nummer, ohne Auflösung.</summary>
    private string Zonenname(int? id) => id is { } n
        ? Zonen.FirstOrDefault(z => z.Id == n)?.Bezeichner ?? "#" + n.ToString(CultureInfo.InvariantCulture)
        : "";

    /// <summary>
    /// Blazor diffs by sequence number, so each number must stay fixed to its source position.
    /// Numbers 29–74 are used in ZeilenAufbauen and 76–86 in NeuzeileAufbauen, so new numbers here
    /// must not reuse them.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog epos-luftaustauschdialog");
        // tabindex -1 lets the div take focus from code, so that keydown, and with it Escape,
        // reaches BeiTaste.
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // OnAfterRenderAsync uses this reference to move the focus.
        builder.AddElementReferenceCapture(4, r => _wurzel = r);

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
        if (TitelAnzeigen)
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, Texte.Titel);
            builder.CloseElement();
        }

        // The info button is shown whether or not the title is shown.
        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.AddComponentParameter(12, "Dialogname", Texte.Titel);
        builder.CloseComponent();

        if (TitelAnzeigen)
        {
            builder.OpenComponent<Schliesskreuz>(13);
            builder.AddComponentParameter(14, "Geschlossen", EventCallback.Factory.Create(this, Abbrechen));
            builder.CloseComponent();
        }
        builder.CloseElement();

        if (_meldung.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(15);
            builder.AddComponentParameter(16, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(17, "Text", _meldung);
            builder.CloseComponent();
        }

        builder.OpenComponent<Herleitungszeile>(18);
        builder.AddComponentParameter(19, "Text", Texte.Pflichtsatz);
        builder.CloseComponent();

        builder.OpenComponent<Herleitungszeile>(21);
        builder.AddComponentParameter(22, "Text", Texte.Zeile);
        builder.CloseComponent();

        builder.OpenComponent<Zeilenraster>(24);
        builder.AddComponentParameter(25, "Bezeichnung", Texte.Raster);
        builder.AddComponentParameter(26, "Spalten", Spalten);
        builder.AddComponentParameter(27, "Spaltenmass", SPALTENMASS);
        // The Zeilenraster renders both fragments: the data rows as its content and the add row
        // after them.
        builder.AddComponentParameter(28, "KindInhalt", (RenderFragment)ZeilenAufbauen);
        builder.AddComponentParameter(75, "AbschlussZeile", (RenderFragment)NeuzeileAufbauen);
        builder.CloseComponent();

        builder.OpenComponent<SpeichernLeiste>(88);
        builder.AddComponentParameter(89, "OkText", Texte.Ok);
        builder.AddComponentParameter(90, "AbbrechenText", Texte.Abbrechen);
        // The bar reports a bool, and BeiErgebnis treats false as cancel.
        builder.AddComponentParameter(91, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>Je Luftstrom eine Rasterzeile mit Zone A, Zone B, Volumenstrom und Entfernen.</summary>
    private void ZeilenAufbauen(RenderTreeBuilder builder)
    {
        for (int i = 0; i < _stand.Count; i++)
        {
            // A C# for-loop shares one variable across all iterations. Copying it here gives each
            // row's remove lambda its own position; without this, every lambda would see the final
            // count.
            int index = i;
            ZonenluftstromDaten l = _stand[index];
            // Builds the row label from ZeileNr with a 1-based number. Volumenfeldname builds the
            // same string, so both must stay identical or the error tracking loses entries.
            string zeile = string.Format(CultureInfo.CurrentCulture, Texte.ZeileNr, index + 1);

            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "epos-zr-zeile epos-luftstrom");
            builder.AddAttribute(31, "role", "row");
            // Keying by l.Id lets Blazor keep each child component with its flow when rows are
            // removed. This needs unique ids, and Anlegen keeps new ones below all existing ids.
            builder.SetKey(l.Id);

            builder.OpenElement(32, "div");
            builder.AddAttribute(33, "class", "epos-zr-zelle");
            builder.AddAttribute(34, "role", "cell");
            builder.OpenComponent<Auswahlfeld>(35);
            builder.AddComponentParameter(36, "Kurzname", zeile + " – " + Texte.SpalteZoneA);
            builder.AddComponentParameter(37, "Eintraege", Zoneneintraege);
            builder.AddComponentParameter(38, "Platzhalter", Texte.ZoneWahl);
            builder.AddComponentParameter(39, "Auswahl", l.IdZoneA);
            // The callback writes straight into the row object held in _stand.
            builder.AddComponentParameter(40, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, w => l.IdZoneA = w));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "epos-zr-zelle");
            builder.AddAttribute(44, "role", "cell");
            builder.OpenComponent<Auswahlfeld>(45);
            builder.AddComponentParameter(46, "Kurzname", zeile + " – " + Texte.SpalteZoneB);
            builder.AddComponentParameter(47, "Eintraege", Zoneneintraege);
            builder.AddComponentParameter(48, "Platzhalter", Texte.ZoneWahl);
            builder.AddComponentParameter(49, "Auswahl", l.IdZoneB);
            builder.AddComponentParameter(50, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, w => l.IdZoneB = w));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(52, "div");
            builder.AddAttribute(53, "class", "epos-zr-zelle");
            builder.AddAttribute(54, "role", "cell");
            builder.OpenComponent<Zahlenfeld>(55);
            builder.AddComponentParameter(56, "Titel", zeile + " – " + Texte.SpalteVolumenstrom);
            // Passes a lower bound of 0 to the volume field.
            builder.AddComponentParameter(57, "Min", (double?)0d);
            // This name equals Volumenfeldname(index), and it is what FehlerMelden stores.
            builder.AddComponentParameter(58, "Feldname", zeile + " – " + Texte.SpalteVolumenstrom);
            builder.AddComponentParameter(59, "FehlerZustand", EventCallback.Factory.Create<(string, bool)>(this, FehlerMelden));
            builder.AddComponentParameter(60, "Wert", l.Volumenstrom);
            builder.AddComponentParameter(61, "WertChanged", EventCallback.Factory.Create<double?>(this, w => l.Volumenstrom = w));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(63, "div");
            builder.AddAttribute(64, "class", "epos-zr-zelle");
            builder.AddAttribute(65, "role", "cell");
            builder.OpenElement(66, "span");
            builder.AddAttribute(67, "class", "epos-zr-aktionen");
            builder.OpenElement(68, "button");
            builder.AddAttribute(69, "type", "button");
            builder.AddAttribute(70, "class", "epos-knopf epos-zr-knopf");
            builder.AddAttribute(71, "title", Texte.KnopfEntfernen);
            builder.AddAttribute(72, "aria-label", zeile + " – " + Texte.KnopfEntfernen);
            // Removes by the position the row had at render time.
            builder.AddAttribute(73, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Entfernen(index)));
            builder.AddMarkupContent(74, "<span aria-hidden=\"true\">✕</span>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }
    }

    /// <summary>Die Schlusszeile mit dem Hinweis bei leerem Stand und dem Knopf für einen neuen Luftstrom.</summary>
    private void NeuzeileAufbauen(RenderTreeBuilder builder)
    {
        builder.OpenElement(76, "div");
        builder.AddAttribute(77, "class", "epos-zr-neuzeile");
        builder.AddAttribute(78, "role", "row");

        // The empty hint appears only when there are no rows; the add button is always present.
        if (_stand.Count == 0)
        {
            builder.OpenElement(79, "p");
            builder.AddAttribute(80, "class", "epos-leisezeile");
            builder.AddContent(81, Texte.Leer);
            builder.CloseElement();
        }

        builder.OpenElement(82, "button");
        builder.AddAttribute(83, "type", "button");
        builder.AddAttribute(84, "class", "epos-textknopf");
        builder.AddAttribute(85, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Anlegen));
        builder.AddContent(86, Texte.NeuerLuftstrom);
        builder.CloseElement();

        builder.CloseElement();
    }

    protected override void OnInitialized()
    {
        // A null parameter is treated as an empty list.
        _stand = (Luftstroeme ?? Array.Empty<ZonenluftstromDaten>()).Select(l => l.Kopie()).ToList();

        // Registers under "Luftaustausch" with a view factory and a hook. Dispose releases the
        // registration.
        _kiMaske = KiMaskenanmeldung.Fuer<LuftaustauschKiSicht>(
            "Luftaustausch",
            () => KiSicht(),
            KiHaken()
        );
    }

    /// <summary>
    /// Setzt beim ersten Aufbau den Fokus auf den Dialog, damit Escape greift.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Sets the focus only on the first render, and the _ersterAufbau flag also stops a repeat.
        if (!firstRender || !_ersterAufbau)
        {
            return;
        }

        _ersterAufbau = false;
        // preventScroll keeps the page where it is while the focus moves.
        await _wurzel.FocusAsync(preventScroll: true);
    }

    // ----- Die Schicht für die KI ----

    /// <summary>
    /// Die Sicht der KI auf den Dialog: der Arbeitsstand und die Zonennamen.
    /// </summary>
    private LuftaustauschKiSicht KiSicht() => _kiSicht ??= new LuftaustauschKiSicht
    {
        StroemeLesen = () => _stand,
        Zonenname = Zonenname,
    };

    /// <summary>
    /// Caches the view so KiSicht always returns the same instance. Its StroemeLesen reads _stand
    /// at call time, so it still sees later edits.
    /// </summary>
    private LuftaustauschKiSicht? _kiSicht;

    /// <summary>
    /// Der Maskenhaken der KI – Neuzeichnen und die Prüfung im Dialog.
    /// </summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Pruefen = () => Pruefen() ?? "",
    };

    /// <summary>
    /// Releases the AI registration made in OnInitialized.
    /// </summary>
    public void Dispose() => _kiMaske?.Dispose();

    /// <summary>Legt eine Zeile an; ihre Nummer ist negativ und liegt unter jeder vorhandenen.</summary>
    private void Anlegen()
    {
        // Ids 3 and -2 give Min(0,-2)-1 = -3. Ids 5 and 8 give Min(0,5)-1 = -1, and an empty list
        // also gives -1. So a new id is always negative and below every existing id.
        int naechste = Math.Min(0, _stand.Count == 0 ? 0 : _stand.Min(l => l.Id)) - 1;
        _stand.Add(new ZonenluftstromDaten { Id = naechste });
        _meldung = "";
    }

    private void Entfernen(int index)
    {
        // An index out of range is ignored and changes nothing.
        if (index < 0 || index >= _stand.Count)
        {
            return;
        }

        // Error entries are named by row number; the removed row's entry goes and later rows move
        // up by one.
        _fehlerfelder.Remove(Volumenfeldname(index));
        // Walks upward, so name j-1 has already been freed when j moves onto it. Example: errors
        // in rows 2 and 4, remove row 2. The row 2 entry goes, row 3 has none, and row 4 becomes
        // row 3.
        for (int j = index + 1; j < _stand.Count; j++)
        {
            if (_fehlerfelder.Remove(Volumenfeldname(j)))
            {
                _fehlerfelder.Add(Volumenfeldname(j - 1));
            }
        }

        _stand.RemoveAt(index);
        _meldung = "";
    }

    /// <summary>Der Feldname des Volumenstroms in der Zeile an dieser Position.</summary>
    private string Volumenfeldname(int index) =>
        string.Format(CultureInfo.CurrentCulture, Texte.ZeileNr, index + 1) + " – " + Texte.SpalteVolumenstrom;

    private void FehlerMelden((string Feldname, bool Ist) e)
    {
        // true adds the field name and false removes it; the set ignores duplicate reports.
        if (e.Ist)
        {
            _fehlerfelder.Add(e.Feldname);
        }
        else
        {
            _fehlerfelder.Remove(e.Feldname);
        }
    }

    /// <summary>
    /// Prüft den Stand (Luftaustausch.txt §5.2). Rückgabe `null` heißt ohne
    /// Einwand – das Auswahlfeld und das Zahlenfeld melden jedes für sich
    /// (Luftaustausch.txt §7.4.6 und §7.5.4).
    /// </summary>
    private string? Pruefen()
    {
        var kultur = CultureInfo.CurrentCulture;

        // Field errors take priority. A HashSet has no defined order, so with several errors it is
        // not fixed which field name the message shows.
        if (_fehlerfelder.Count > 0)
        {
            return string.Format(kultur, Texte.MeldungUngueltig, _fehlerfelder.First());
        }

        // Stops at the first incomplete row and reports its 1-based number. A missing zone is
        // checked before a missing volume.
        for (int i = 0; i < _stand.Count; i++)
        {
            if (_stand[i].IdZoneA is null || _stand[i].IdZoneB is null)
            {
                return string.Format(kultur, Texte.MeldungZone, i + 1);
            }

            if (_stand[i].Volumenstrom is null)
            {
                return string.Format(kultur, Texte.MeldungVolumenstrom, i + 1);
            }
        }

        // The null-forgiving reads are valid because the loop above has already returned for any
        // null. Only the passed Zonen go to the rules, not the "#id" placeholder entries, and the
        // rules' result is returned as it is.
        return WindowsFormsApplication1.Zonenkopplungsregeln.LuftstroemePruefen(
            Zonen.Select(z => (z.Id, z.Bezeichner)).ToList(),
            _stand.Select(l => new WindowsFormsApplication1.Zonenkopplungsregeln.Luftstromangabe(
                l.IdZoneA!.Value, l.IdZoneB!.Value, l.Volumenstrom!.Value)));
    }

    private Task BeiErgebnis(bool ok)
    {
        if (!ok)
        {
            return Abbrechen();
        }

        // When the check fails, the message is shown and Geschlossen is not called, so the dialog
        // stays open with its edits.
        string? meldung = Pruefen();
        if (meldung is not null)
        {
            _meldung = meldung;
            return Task.CompletedTask;
        }

        _meldung = "";
        // Reports a new list of Kopie results, not the _stand list itself.
        return Geschlossen.InvokeAsync(_stand.Select(l => l.Kopie()).ToList());
    }

    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Only Escape is handled; every other key is ignored.
        if (e.Key == "Escape")
        {
            return Abbrechen();
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Reporting null tells the caller the dialog was cancelled.
    /// </summary>
    private Task Abbrechen() => Geschlossen.InvokeAsync(null);
}
