/*
 * Renders the results of a building simulation as a Blazor component: a context line, an optional
 * overlay for the 4108 proof dialog, an overview for VDI 6007 runs, an optional time-series card,
 * and then one collapsible group holding tiles, heat and cold blocks, monthly values, comfort and
 * control figures, a zone table and a comparison of the two calculation methods. Every number
 * comes from the Daten record and the text parameters, and all pictures come from delegates the
 * parent supplies. The component keeps its own view state: the display unit, the chosen zone, the
 * Monat/Jahr view, the sorted flag and the selected series for each block. Rendered pictures are
 * cached in a dictionary keyed by that state. The unit is seeded once in OnInitialized, where the
 * component also registers with the KI mask. Dispose releases that registration, and unit changes
 * are reported back through EinheitGewaehlt.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Export;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Globalization;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Inhalt der Gebäudesimulation: Kennzahlen, Monatswerte und — wo vorhanden — der geklappte Block „Komfort und Regelung”
/// (Komfortstunden, Ak.3, Kühlkurve/Zonensperre, Bild der Komfortwoche).
/// </summary>
public class GebaeudeSimulationInhalt : Farbwahlwirt, IDisposable
{
    /// <summary>
    /// Supplies the attribute set for Normlauf4108Dialog. The proof button in Wahlleiste appears
    /// only when this delegate is set and Daten.IstVdi6007 is true, so on a daily-balance run the
    /// dialog cannot be opened even if the delegate is present.
    /// </summary>
    [Parameter]
    public Func<IReadOnlyDictionary<string, object>>? Nachweis4108Gaben { get; set; }

    /// <summary>
    /// Holds the snapshot taken when the proof dialog is opened. The field does two jobs: a
    /// non-null value is the open flag for the overlay, and its entries are passed to the dialog as
    /// parameters. Setting it back to null is the only way the overlay closes.
    /// </summary>
    private IReadOnlyDictionary<string, object>? _nachweisGaben;

    /// <summary>True, solange der Nachweiskopf gezeigt wird.</summary>
    public bool NachweisOffen => _nachweisGaben != null;

    /// <summary>
    /// The delegate is called afresh on every click, so each opening gets a new attribute set. If
    /// the delegate is missing or returns null, the field stays null and the overlay stays closed.
    /// </summary>
    private void NachweisOeffnen() => _nachweisGaben = Nachweis4108Gaben?.Invoke();
    /// <summary>
    /// The geschrieben flag is ignored. The overlay's own close event (which passes false) and the
    /// dialog's Geschlossen callback both end here, and clearing the snapshot both hides the
    /// overlay and removes the dialog from the tree on the next render.
    /// </summary>
    private void NachweisGeschlossen(bool geschrieben)
    {
        _nachweisGaben = null;
    }

    /// <summary>
    /// The delegate used to save a CSV file. It is not called here directly; it is wrapped in the
    /// Ganglinienexport that CsvNaht provides.
    /// </summary>
    [Parameter] public Func<Zeichenmodell, string, Zeitraster, Task>? CsvSpeichern { get; set; }

    private Ganglinienexport? _csvNaht;
    /// <summary>
    /// Creates the Ganglinienexport the first time it is read and caches it in _csvNaht. Later
    /// reads return that same instance, even if the parameter is later set to a different non-null
    /// delegate. When CsvSpeichern is null, the result is null, and BuildRenderTree cascades null.
    /// </summary>
    private Ganglinienexport? CsvNaht => CsvSpeichern is null ? null : (_csvNaht ??= new Ganglinienexport(CsvSpeichern, null));

    /// <summary>
    /// These two colour delegates are handed only to GebaeudeZeitreihenKarte. The in-page diagrams
    /// use FarbeUebernehmen and FarbeVerwerfen instead.
    /// </summary>
    [Parameter] public Func<Farbrolle, Farbe, Task>? FarbeSetzen { get; set; }
    [Parameter] public Func<Farbrolle, Task>? FarbeZuruecksetzen { get; set; }

    /// <summary>
    /// Collapses the "further" group by default, but only for VDI 6007 data (see the VorgabeZu
    /// argument in BuildRenderTree). For a daily-balance run, the group always starts open.
    /// </summary>
    [Parameter] public bool WeitereZu { get; set; }
    /// <summary>
    /// Zeitreihen and Reihensatz must both be set for the time-series card to render. Together with
    /// IstVdi6007, they also make BilderInKarte true, which hides the in-page heat and cold
    /// diagrams and the zone picker.
    /// </summary>
    [Parameter] public GebaeudeZeitreihensatz? Zeitreihen { get; set; }
    [Parameter] public Func<GebaeudeReihensatz>? Reihensatz { get; set; }
    /// <summary>
    /// Passed through to the time-series card unchanged. The component itself never calls it.
    /// </summary>
    [Parameter] public Func<string, string, Task<KlimaExportErgebnis>>? ExportSpeichern { get; set; }

    /// <summary>
    /// The selection bar: zone picker, unit switch and proof button. BuildRenderTree places it in
    /// exactly one spot: at the top for a daily-balance run, or inside the "further" group for VDI
    /// 6007. That way it never appears twice.
    /// </summary>
    private RenderFragment Wahlleiste => __builder =>
    {
        __builder.OpenElement(761, "div");
        __builder.AddAttribute(762, "class", "epos-leiste gebb-wahl");
        // The zone picker appears only when Diagrammwahl has entries (at least two zones and a
        // heat picture delegate). It is also hidden when the pictures live in the card, because
        // the in-page heat diagram that the zone drives is then not rendered.
        if (Diagrammwahl.Count > 0 && !BilderInKarte)
        {
            __builder.OpenComponent<EPOS.UI.Standards.Auswahlfeld>(763);
            __builder.AddComponentParameter(764, "Bezeichnung", LabelBilderFuer);
            __builder.AddComponentParameter(765, "Eintraege", Diagrammwahl);
            __builder.AddComponentParameter(766, "Auswahl", _bildzone);
            __builder.AddComponentParameter(767, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, DiagrammWaehlen));
            __builder.CloseComponent();
        }
        __builder.OpenElement(768, "span");
        __builder.AddAttribute(769, "class", "gebb-einheit");
        // A two-position switch. The position the user chooses is passed straight to
        // EinheitWaehlen as an index into Energieeinheit.Alle. For the labels to match, position 0
        // must hold the MWh instance and position 1 the kWh instance. Gewaehlt is read back
        // through EinheitIndex using the same indexing.
        __builder.OpenComponent<Leistenschalter>(770);
        __builder.AddComponentParameter(771, "Hinweis", LabelEinheit);
        __builder.AddComponentParameter(772, "Merkmal", "data-einheit");
        __builder.AddComponentParameter(773, "ErsterWert", "mwh");
        __builder.AddComponentParameter(774, "ZweiterWert", "kwh");
        __builder.AddComponentParameter(775, "ErsterText", Energieeinheit.MWh.Text);
        __builder.AddComponentParameter(776, "ZweiterText", Energieeinheit.KWh.Text);
        __builder.AddComponentParameter(777, "Gewaehlt", EinheitIndex);
        __builder.AddComponentParameter(778, "GewaehltGeaendert", EventCallback.Factory.Create<int>(this, (int i) => EinheitWaehlen(i)));
        __builder.CloseComponent();
        __builder.CloseElement();
        // The proof button appears only for a VDI 6007 run with a proof delegate. Clicking it
        // fills _nachweisGaben, which opens the overlay rendered in BuildRenderTree.
        if (Daten.IstVdi6007 && Nachweis4108Gaben is not null)
        {
            __builder.OpenElement(779, "button");
            __builder.AddAttribute(780, "type", "button");
            __builder.AddAttribute(781, "class", "epos-knopf gebb-nachweis4108");
            __builder.AddAttribute(782, "title", Resource.NLD_TIP_OEFFNEN);
            __builder.AddAttribute(783, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NachweisOeffnen));
            __builder.AddContent(784, Resource.NLD_KNOPF_OEFFNEN);
            __builder.CloseElement();
        }
        __builder.CloseElement();
    };

    /// <summary>Das Bild der Komfortwoche, einmal vom Auftrag geholt.</summary>
    private Zeichenmodell? _komfortwochenmodell;
    /// <summary>
    /// A separate flag is needed because the picture delegate may return null. Without the flag, a
    /// null result would trigger a new delegate call on every render. With it, the delegate is
    /// asked exactly once, whatever it returns.
    /// </summary>
    private bool _komfortwochenmodellGerechnet;
    /// <summary>
    /// When this delegate is set, it alone is enough to make KomfortblockDa true, so the comfort
    /// block and its picture can appear even without any comfort figures.
    /// </summary>
    [Parameter] public Func<Zeichenmodell?>? BildauftragKomfortwoche { get; set; }

    /// <summary>
    /// Fetches the comfort-week picture lazily. The first read after the delegate exists calls it
    /// and stores the result; later reads return the stored model. Nothing in this component clears
    /// the flag, so new Daten does not cause the picture to be fetched again.
    /// </summary>
    private Zeichenmodell? Komfortwochenmodell
    {
        get
        {
            // The delegate check comes before the flag is touched. If no delegate is set yet, the
            // flag stays false, and a delegate supplied later is still called on its first read.
            if (BildauftragKomfortwoche is null) return null;
            if (!_komfortwochenmodellGerechnet)
            {
                _komfortwochenmodell = BildauftragKomfortwoche();
                _komfortwochenmodellGerechnet = true;
            }
            return _komfortwochenmodell;
        }
    }

    /// <summary>
    /// Raised only when the unit really changes (see EinheitWaehlen). Choosing the unit that is
    /// already active does not notify the parent.
    /// </summary>
    [Parameter] public Action<Energieeinheit>? EinheitGewaehlt { get; set; }
    /// <summary>
    /// Defaults to an empty record so that the many Daten.* reads in rendering and in the computed
    /// properties never meet null before the parent sets the parameter.
    /// </summary>
    [Parameter] public GebaeudeBedarfDaten Daten { get; set; } = new();
    /// <summary>
    /// Handed only to GebaeudeSimulationUebersicht for the VDI 6007 overview.
    /// </summary>
    [Parameter] public IReadOnlyDictionary<string, string> Vorbehalte { get; set; } = new Dictionary<string, string>();
    [Parameter] public string Programmfassung { get; set; } = "";
    /// <summary>
    /// Supplies the zone-related texts: picker entry, table headers, placeholder for unheated
    /// zones, and the derivation lines under the zone table.
    /// </summary>
    [Parameter] public GebaeudeBedarfZonenTexte ZonenTexte { get; set; } = new();
    [Parameter] public GebaeudeBedarfAufheizTexte AufheizTexte { get; set; } = new();

    /// <summary>
    /// The handle returned by the KI mask registration in OnInitialized. Dispose releases it. It
    /// stays null if registration returned null, and the null-conditional call in Dispose covers
    /// that case.
    /// </summary>
    private EPOS.UI.Dienste.KiMaskenanmeldung? _kiMaske;

    private GebaeudeBedarfKiSicht? _kiSicht;

    /// <summary>
    /// Builds the KI view once and caches it. Every member is a lambda, so it reads or changes the
    /// component's current state when called, not the state at build time. DiagrammLesen returns
    /// null under the same condition that hides the picker in Wahlleiste. SortiertSetzen goes
    /// through SortiertGesetzt, so the rule that sorting is allowed only in the year view applies
    /// there too. EinheitEintraege offers every entry in Energieeinheit.Alle, whereas the switch in
    /// Wahlleiste shows only two.
    /// </summary>
    private GebaeudeBedarfKiSicht KiSicht() => _kiSicht ??= new GebaeudeBedarfKiSicht
    {
        EinheitLesen = () => EinheitIndex,
        EinheitSetzen = EinheitWaehlen,
        EinheitEintraege = () => EPOS.UI.Dienste.KiMaskenanmeldung.Eintraege(Einheitenwahl, e => (object)e.Id, e => e.Text),
        SortiertLesen = () => _wSortiert,
        SortiertSetzen = w => SortiertGesetzt(w),
        DiagrammLesen = () => Diagrammwahl.Count > 0 && !BilderInKarte ? _bildzone : null,
        DiagrammSetzen = DiagrammWaehlen,
        DiagrammEintraege = () => EPOS.UI.Dienste.KiMaskenanmeldung.Eintraege(Diagrammwahl, e => (object)e.Id, e => e.Auswahltext),
        SatzLesen = () => Daten,
    };

    /// <summary>
    /// Creates a new hook on every call. Auffrischen schedules StateHasChanged through InvokeAsync,
    /// so a change made from the mask side is rendered on the component's dispatcher.
    /// </summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
    };

    /// <summary>Die gerade angezeigte Energieeinheit.</summary>
    public Energieeinheit Anzeigeeinheit => _einheit;

    /// <summary>
    /// Einheit is read only here. A later change of that parameter does not switch the display;
    /// after initialisation, the unit changes only through EinheitWaehlen or EinheitAusKarte.
    /// Because the parameter defaults to Energieeinheit.MWh, the Vorgabe fallback applies only when
    /// the parent explicitly passes null.
    /// </summary>
    protected override void OnInitialized()
    {
        _einheit = Einheit ?? Energieeinheit.Vorgabe;
        // Registers this component's view under the mask name "Form_Gebaeude_Bedarf". The view is
        // passed as a factory, so KiSicht is built only when the registration asks for it.
        _kiMaske = EPOS.UI.Dienste.KiMaskenanmeldung.Fuer<GebaeudeBedarfKiSicht>(
            "Form_Gebaeude_Bedarf", () => KiSicht(), KiHaken());
    }

    /// <summary>
    /// Releases the mask registration. Nothing else needs releasing: the picture cache and the lazy
    /// models are plain managed objects.
    /// </summary>
    public void Dispose() => _kiMaske?.Dispose();

    /// <summary>
    /// A new list is built on every read: one entry per element of Energieeinheit.Alle, using its
    /// index as Id. The Ids therefore line up with the indices that EinheitWaehlen accepts.
    /// </summary>
    private IReadOnlyList<(int Id, string Text)> Einheitenwahl
    {
        get
        {
            var e = new List<(int, string)>();
            for (int i = 0; i < Energieeinheit.Alle.Count; i++) e.Add((i, Energieeinheit.Alle[i].Text));
            return e;
        }
    }

    /// <summary>Position der aktuellen Einheit in der Einheitenwahl.</summary>
    private int EinheitIndex
    {
        // A linear search by reference, not by value equality. For example, with Alle holding the
        // MWh and kWh instances and _einheit being the kWh instance, the result is 1. If _einheit
        // is not one of the Alle instances, the search falls through to 0.
        get
        {
            for (int i = 0; i < Energieeinheit.Alle.Count; i++)
                if (ReferenceEquals(Energieeinheit.Alle[i], _einheit)) return i;
            return 0;
        }
    }

    /// <summary>Schaltet die Anzeigeeinheit um und meldet sie per <see cref="EinheitGewaehlt"/>.</summary>
    private void EinheitWaehlen(int? id)
    {
        // A null id counts as 0. An index outside Alle is ignored silently; for example, 5 with
        // two units does nothing. Picking the active instance returns before the callback, so
        // EinheitGewaehlt fires only on a real change. No explicit re-render is requested here,
        // because the callers are either EventCallbacks or EinheitAusKarte, which renders itself.
        var i = id ?? 0;
        if (i < 0 || i >= Energieeinheit.Alle.Count) return;
        var neu = Energieeinheit.Alle[i];
        if (ReferenceEquals(neu, _einheit)) return;
        _einheit = neu;
        EinheitGewaehlt?.Invoke(neu);
    }

    /// <summary>
    /// The card reports an Energieeinheit instance through a plain Action, which Blazor does not
    /// follow with an automatic re-render. So the instance is mapped back to its index in Alle,
    /// applied through EinheitWaehlen, and then StateHasChanged is called. An instance that is not
    /// in Alle changes nothing and causes no render.
    /// </summary>
    private void EinheitAusKarte(Energieeinheit neu)
    {
        for (int i = 0; i < Energieeinheit.Alle.Count; i++)
            if (ReferenceEquals(Energieeinheit.Alle[i], neu))
            {
                EinheitWaehlen(i);
                StateHasChanged();
                return;
            }
    }

    /// <summary>
    /// The stored value is always in MWh. AusMWh converts it into the chosen unit, and Formatiere
    /// turns it into text. Every energy figure in this component follows that same two-step route.
    /// </summary>
    string Heizwaerme => _einheit.Formatiere(_einheit.AusMWh(Daten.HeizwaermeMwh));
    /// <summary>
    /// Past the end of the list, this returns LeerText instead of throwing, so a short series shows
    /// dashes. The monthly block is only built when the list has at least 12 entries.
    /// </summary>
    string Monatswert(int m) => Daten.MonatswerteMwh.Count <= m ? LeerText : _einheit.Formatiere(_einheit.AusMWh(Daten.MonatswerteMwh[m]));
    /// <summary>
    /// Two fixed decimals with no group separator. For example, 1234.5 becomes "1234,50" under a
    /// German culture and "1234.50" under an English one.
    /// </summary>
    string Zahl(double wert) => wert.ToString("F2", CultureInfo.CurrentCulture);
    string Vollbenutzung => Daten.VollbenutzungsstundenH is { } vh ? Zahl(vh) : LeerText;
    /// <summary>
    /// The nullable overload maps a missing value to LeerText and otherwise uses the two-decimal
    /// format above.
    /// </summary>
    string Zahl(double? wert) => wert is { } w ? Zahl(w) : LeerText;
    /// <summary>
    /// One decimal with group separators. For example, 21.37 becomes "21,4" under a German culture.
    /// Missing values become LeerText.
    /// </summary>
    string Temperatur(double? wert) => wert is { } w ? w.ToString("N1", CultureInfo.CurrentCulture) : LeerText;
    string Stunden(double? wert) => wert is { } w ? w.ToString("N0", CultureInfo.CurrentCulture) : LeerText;
    /// <summary>
    /// Unlike the double? overload above, this one appends EinheitStundenZahl. For example, 1234
    /// becomes "1.234 h" under a German culture, while a missing value becomes LeerText with no
    /// unit. Which overload a call reaches depends on the argument's type.
    /// </summary>
    string Stunden(int? h) => h is { } w ? w.ToString("N0", CultureInfo.CurrentCulture) + " " + EinheitStundenZahl : LeerText;
    string Anzahl(int? n) => n is { } w ? w.ToString("N0", CultureInfo.CurrentCulture) : LeerText;
    /// <summary>
    /// One decimal followed by a literal " Kh". For example, 45.26 becomes "45,3 Kh" under a German
    /// culture.
    /// </summary>
    string Kelvinstunden(double? kh) => kh is { } w ? w.ToString("N1", CultureInfo.CurrentCulture) + " Kh" : LeerText;
    string Ganzzahl(int? wert) => wert is { } w ? w.ToString("N0", CultureInfo.CurrentCulture) : LeerText;
    /// <summary>
    /// Same conversion path as Heizwaerme, but for any nullable MWh value. The result is the bare
    /// number; callers add _einheit.Text themselves where a unit is wanted.
    /// </summary>
    string Energie(double? mwh) => mwh is { } v ? _einheit.Formatiere(_einheit.AusMWh(v)) : LeerText;

    /// <summary>Die Kopfzelle einer Kennzahl mit der Einheit in eckigen Klammern.</summary>
    private static string Kennzahltext(string beschriftung, string einheit) => (beschriftung ?? "").TrimEnd([' ', ':']) + " [" + einheit + "]";

    /// <summary>
    /// Picks which record stands for the daily-balance method. For a VDI 6007 run, the comparison
    /// record plays that role; otherwise Daten itself does. If Vergleich is null, both this and
    /// Vdisatz return Daten, but the comparison table is only rendered when Vergleich is set.
    /// </summary>
    private GebaeudeBedarfDaten Tagesbilanzsatz => Daten.IstVdi6007 ? (Daten.Vergleich ?? Daten) : Daten;

    /// <summary>
    /// The mirror image of Tagesbilanzsatz. Together they keep the comparison columns in a fixed
    /// order, whichever method Daten was computed with.
    /// </summary>
    private GebaeudeBedarfDaten Vdisatz => Daten.IstVdi6007 ? Daten : (Daten.Vergleich ?? Daten);

    /// <summary>Die prozentuale Abweichung des VDI-6007-Werts vom Tagesbilanzwert; leer, wo ein Wert fehlt.</summary>
    private string Abweichung(double? tagesbilanz, double? vdi) =>
        tagesbilanz is { } t && vdi is { } d && t != 0 ? ((d - t) / t * 100).ToString("+0.0;-0.0;0.0", CultureInfo.CurrentCulture) + " %" : LeerText;

    /// <summary>
    /// Past the end of the names list, this returns an empty string, not LeerText, so the row keeps
    /// its number column but shows no label.
    /// </summary>
    private string Monatsname(int m) => Monatsnamen is not null && Monatsnamen.Count > m ? Monatsnamen[m] : "";

    /// <summary>Die gewählte Bildzone: 0 ist das ganze Gebäude, sonst die Zone mit diesem Index plus eins.</summary>
    public int Bildzone => _bildzone;

    /// <summary>Die Diagrammwahl: das Gebäude oder je eine Zone.</summary>
    private IReadOnlyList<(int Id, string Auswahltext)> Diagrammwahl
    {
        // Empty when there are fewer than two zones or no heat picture delegate. An empty list
        // both hides the picker and makes DiagrammWaehlen ignore any input. Otherwise, Id 0 is the
        // whole building and Id i+1 is zone i; for example, three zones give Ids 0 to 3.
        get
        {
            var e = new List<(int, string)>();
            if (Daten.Zonen.Count < 2 || BildauftragWaerme is null) return e;
            e.Add((0, ZonenTexte.EintragGebaeude));
            for (int i = 0; i < Daten.Zonen.Count; i++)
                e.Add((i + 1, Daten.Zonen[i].Name));
            return e;
        }
    }

    /// <summary>
    /// Gives each zone's heat diagram its own Kennung, for example "gebaeude-waerme-zone2" for Id
    /// 2, and no suffix for the building. Invariant culture keeps the digits independent of the UI
    /// language.
    /// </summary>
    private string Zonenzusatz => _bildzone <= 0 ? "" : "-zone" + _bildzone.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Maps the picker Id back to the zone record: Id 1 is Zonen[0]. The building (0) and any Id
    /// beyond the zone count give null.
    /// </summary>
    private GebaeudeBedarfZoneDaten? Bildzonensatz =>
        _bildzone <= 0 || _bildzone > Daten.Zonen.Count ? null : Daten.Zonen[_bildzone - 1];

    /// <summary>
    /// For an unheated zone, the heat diagram's placeholder names the zone by filling
    /// ZonenTexte.BildUnbeheizt with its name. For the building or a heated zone, the generic
    /// placeholder is used.
    /// </summary>
    private string PlatzhalterLast => Bildzonensatz is { } z && !z.IstBeheizt
        ? string.Format(CultureInfo.CurrentCulture, ZonenTexte.BildUnbeheizt, z.Name)
        : PlatzhalterBild;

    /// <summary>True, wenn für eine unbeheizte Zone statt der Last die Raumtemperatur gezeigt wird.</summary>
    public bool TemperaturbildGezeigt => Bildzonensatz is { } z && !z.IstBeheizt && _wAnsicht == Bildansicht.Jahr && !_wSortiert;

    /// <summary>
    /// Accepts Ids 0 through Zonen.Count and ignores anything else, including every request while
    /// the picker is empty. The UI path needs no explicit render, because the EventCallback
    /// re-renders this component. A change through KiSicht relies on the hook's Auffrischen.
    /// </summary>
    private void DiagrammWaehlen(int? id)
    {
        var i = id ?? 0;
        if (i < 0 || i > Daten.Zonen.Count || Diagrammwahl.Count == 0) return;
        _bildzone = i;
    }

    /// <summary>
    /// Shown only when both mean temperatures exist. For example, 55.04 and 44.96 become "55,0 /
    /// 45,0 °C" under a German culture. One missing value makes the whole tile LeerText.
    /// </summary>
    private string VorlaufRuecklaufWert => Daten.VorlaufMittelC is { } v && Daten.RuecklaufMittelC is { } r
        ? v.ToString("N1", CultureInfo.CurrentCulture) + " / " + r.ToString("N1", CultureInfo.CurrentCulture) + " °C"
        : LeerText;

    /// <summary>
    /// Whole hours with group separators and the hour unit. This is the same text Stunden(int?)
    /// would give, written out here for this one field.
    /// </summary>
    private string BegrenztWert => Daten.UebergabeBegrenztStundenH is { } h
        ? h.ToString("N0", CultureInfo.CurrentCulture) + " " + EinheitStundenZahl
        : LeerText;

    /// <summary>
    /// The cooling twin of VorlaufRuecklaufWert: both the supply and return means must exist,
    /// otherwise the tile shows LeerText.
    /// </summary>
    private string KuehlvorlaufWert => Daten.KuehlVorlaufMittelC is { } v && Daten.KuehlRuecklaufMittelC is { } r
        ? v.ToString("N1", CultureInfo.CurrentCulture) + " / " + r.ToString("N1", CultureInfo.CurrentCulture) + " °C"
        : LeerText;

    /// <summary>
    /// The cooling twin of BegrenztWert: whole hours plus EinheitStundenZahl, or LeerText when the
    /// value is missing.
    /// </summary>
    private string KuehlBegrenztWert => Daten.KuehlUebergabeBegrenztStundenH is { } h
        ? h.ToString("N0", CultureInfo.CurrentCulture) + " " + EinheitStundenZahl
        : LeerText;

    /// <summary>
    /// The cooling column in the monthly table needs both the cold section and at least 12 monthly
    /// cooling values. With 11 values, the table has heating only and no header row.
    /// </summary>
    private bool KuehlspalteDa => Daten.KaelteAbschnitt && Daten.KuehlMonatswerteMwh.Count >= 12;

    /// <summary>
    /// Same guard as Monatswert: an index past the end gives LeerText, so a cooling month without
    /// data shows a dash.
    /// </summary>
    private string Kuehlmonatswert(int m) => Daten.KuehlMonatswerteMwh.Count <= m ? LeerText : _einheit.Formatiere(_einheit.AusMWh(Daten.KuehlMonatswerteMwh[m]));

    /// <summary>
    /// One decimal with a fixed °C unit, or LeerText when the cooling curve produced no mean.
    /// </summary>
    private string KuehlkurveVorlaufWert => Daten.KuehlkurveVorlaufMittelC is { } v
        ? v.ToString("N1", CultureInfo.CurrentCulture) + " °C"
        : LeerText;

    /// <summary>
    /// Both locked amounts must exist. They are shown as "heating / cooling" in the current unit,
    /// with the unit text appended once at the end.
    /// </summary>
    private string GesperrtWert => Daten.ZonensperreHeizenGesperrtMwh is { } h && Daten.ZonensperreKuehlenGesperrtMwh is { } k
        ? _einheit.Formatiere(_einheit.AusMWh(h)) + " / " + _einheit.Formatiere(_einheit.AusMWh(k)) + " " + _einheit.Text
        : LeerText;

    /// <summary>
    /// Both the hours and the energy must exist. The result is the hour text from Stunden followed
    /// by the energy in the current unit.
    /// </summary>
    private string KaelterestWert => Daten.Ak3KaelterestStundenH is { } s && Daten.Ak3KaelterestMwh is { } e
        ? Stunden(s) + ", " + _einheit.Formatiere(_einheit.AusMWh(e)) + " " + _einheit.Text
        : LeerText;

    /// <summary>
    /// The mean is shown with two decimals and the maximum as a whole number, for example 1.5 and 4
    /// give "1,50 / 4". A missing maximum becomes a dash after the slash. A missing mean blanks the
    /// whole tile, even if a maximum exists.
    /// </summary>
    private string Ak3DurchlaeufeWert => Daten.Ak3DurchlaeufeMittel is { } mittel
        ? mittel.ToString("N2", CultureInfo.CurrentCulture) + " / "
            + (Daten.Ak3DurchlaeufeMax is { } max ? max.ToString("N0", CultureInfo.CurrentCulture) : LeerText)
        : LeerText;

    /// <summary>
    /// The residual demand is shown as an annual figure, with "/a" after the unit text.
    /// </summary>
    private string RestbedarfWert => Daten.RestbedarfProjektMwh is { } r
        ? _einheit.Formatiere(_einheit.AusMWh(r)) + " " + _einheit.Text + "/a"
        : LeerText;

    /// <summary>
    /// Draws the heat diagram. Besides that, it gates the zone picker (Diagrammwahl is empty
    /// without it) and the heat series bar.
    /// </summary>
    [Parameter] public Func<GebaeudeBildwahl, Zeichenmodell?>? BildauftragWaerme { get; set; }
    /// <summary>
    /// Handed to the VDI 6007 overview. Its monthly picture delegate is also built from it in
    /// BuildRenderTree.
    /// </summary>
    [Parameter] public Func<GebaeudeGrafikwahl, Zeichenmodell?>? BildauftragBilanz { get; set; }
    /// <summary>
    /// Without this delegate, the whole cold picture area, including its series bar and hints, is
    /// left out.
    /// </summary>
    [Parameter] public Func<GebaeudeBildwahl, Zeichenmodell?>? BildauftragKaelteblock { get; set; }

    public bool Sortiert { get => _wSortiert; }
    public bool KaelteSortiert { get => _kSortiert; }
    /// <summary>
    /// The picture zone: 0 for the building, n for zone n−1. It is passed to the picture delegates
    /// as _bildzone − 1, so the building is −1 there.
    /// </summary>
    private int _bildzone;
    /// <summary>
    /// The sorted (duration curve) flags. They are kept when switching to the Monat view, where
    /// they have no effect because Ansicht ignores them for Monat, and they apply again when
    /// returning to Jahr.
    /// </summary>
    private bool _wSortiert;
    private bool _kSortiert;
    /// <summary>
    /// Both blocks start in the year view. AnsichtGesetzt changes each block independently.
    /// </summary>
    private Bildansicht _wAnsicht = Bildansicht.Jahr;
    private Bildansicht _kAnsicht = Bildansicht.Jahr;
    public Bildansicht WaermeAnsicht => _wAnsicht;
    public Bildansicht KaelteAnsicht => _kAnsicht;

    /// <summary>
    /// The series keys offered as switches, in display order. WaermeReihenWirksam keeps this order
    /// when it filters, so it also sets the order of the series sent to the picture.
    /// </summary>
    [Parameter] public IReadOnlyList<string> WaermeReihen { get; set; } = Array.Empty<string>();
    [Parameter] public IReadOnlyList<string> KaelteReihen { get; set; } = Array.Empty<string>();

    /// <summary>
    /// True only for a VDI 6007 run whose parent supplied both the series set and its factory. In
    /// that case the card shows the time series, and the in-page diagrams and zone picker are
    /// suppressed. A daily-balance run with a card shows both.
    /// </summary>
    private bool BilderInKarte => Daten.IstVdi6007 && Zeitreihen is not null && Reihensatz is not null;
    /// <summary>
    /// Empty outside the unsorted year view. Otherwise, it keeps the offered series that are
    /// switched on, minus supply and return while a zone is chosen (NurGebaeude). For example,
    /// offered [aussen, raum, vorlauf], selected {aussen, vorlauf} and zone 2 give [aussen].
    /// </summary>
    public IReadOnlyCollection<string> WaermeReihenWirksam =>
        _wAnsicht == Bildansicht.Jahr && !_wSortiert ? WaermeReihen.Where(r => _wReihen.Contains(r) && !NurGebaeude(r)).ToList() : Array.Empty<string>();
    /// <summary>
    /// Like the heat variant, but without a zone filter, because the cold picture always shows the
    /// whole building.
    /// </summary>
    public IReadOnlyCollection<string> KaelteReihenWirksam =>
        _kAnsicht == Bildansicht.Jahr && !_kSortiert ? KaelteReihen.Where(r => _kReihen.Contains(r)).ToList() : Array.Empty<string>();
    /// <summary>
    /// The selection starts with the outside temperature only. It can hold keys that are not
    /// offered or not allowed for the current zone; the filtering happens in WaermeReihenWirksam,
    /// so the selection survives view and zone changes.
    /// </summary>
    private readonly HashSet<string> _wReihen = new(["aussen"]);
    /// <summary>
    /// The cold selection starts with supply, return and design series switched on.
    /// </summary>
    private readonly HashSet<string> _kReihen = new(["vorlauf", "ruecklauf", "auslegung"]);
    /// <summary>
    /// Caches picture models by the key built in Bild, null results included, so a delegate that
    /// returns nothing is not asked again for the same key. Nothing here removes entries, so every
    /// distinct view/zone/series/unit combination stays cached for the component's lifetime.
    /// </summary>
    private readonly Dictionary<string, Zeichenmodell?> _bilder = new();

    /// <summary>
    /// The heat series bar appears only where series have an effect: the unsorted year view, with a
    /// delegate and at least one offered series.
    /// </summary>
    private bool WaermeReihenleisteDa => BildauftragWaerme is not null && WaermeReihen.Count > 0
        && _wAnsicht == Bildansicht.Jahr && !_wSortiert;
    /// <summary>
    /// No delegate check here, because the surrounding block already requires
    /// BildauftragKaelteblock before this flag is read.
    /// </summary>
    private bool KaelteReihenleisteDa => KaelteReihen.Count > 0
        && _kAnsicht == Bildansicht.Jahr && !_kSortiert;

    /// <summary>
    /// The hint about gaps in supply and return is shown only when one of them is actually drawn,
    /// that is, when it survives every filter in WaermeReihenWirksam.
    /// </summary>
    private bool WaermeVorlaufGezeigt => WaermeReihenWirksam.Any(r => r is "vorlauf" or "ruecklauf");
    private bool KaelteVorlaufGezeigt => KaelteReihenWirksam.Any(r => r is "vorlauf" or "ruecklauf");

    /// <summary>Vor- und Rücklauf gibt es nur für das ganze Gebäude.</summary>
    private bool NurGebaeude(string reihe) => _bildzone > 0 && reihe is "vorlauf" or "ruecklauf";

    /// <summary>
    /// Default display names for the heat series keys. Reihenname falls back to the raw key for any
    /// key missing here.
    /// </summary>
    [Parameter] public IReadOnlyDictionary<string, string> WaermeReihennamen { get; set; } =
        new Dictionary<string, string> { ["aussen"] = "Außentemperatur", ["raum"] = "Raumtemperatur",
                                         ["vorlauf"] = "Vorlauf", ["ruecklauf"] = "Rücklauf" };
    /// <summary>
    /// Default display names for the cold series. Note that "vorlauf" and "ruecklauf" are named
    /// differently here than in the heat map.
    /// </summary>
    [Parameter] public IReadOnlyDictionary<string, string> KaelteReihennamen { get; set; } =
        new Dictionary<string, string> { ["aussen"] = "Außentemperatur",
                                         ["vorlauf"] = "Kühlvorlauf", ["ruecklauf"] = "Kühlrücklauf",
                                         ["auslegung"] = "Auslegung" };

    /// <summary>
    /// The kaelte flag chooses the name map. An unknown key is shown as it stands.
    /// </summary>
    private string Reihenname(string reihe, bool kaelte) =>
        (kaelte ? KaelteReihennamen : WaermeReihennamen).TryGetValue(reihe, out var n) ? n : reihe;

    /// <summary>
    /// Adding an existing key or removing a missing one has no effect, since it is a set. The
    /// switch's EventCallback re-renders the component, and the new selection then produces a new
    /// cache key in Bild.
    /// </summary>
    private void ReiheSetzen(HashSet<string> wahl, string reihe, bool an)
    {
        if (an) wahl.Add(reihe); else wahl.Remove(reihe);
    }

    /// <summary>
    /// Jahr unsorted gives Dauerverlauf, Jahr sorted gives Dauerlinie, and every other view gives
    /// Monat, whatever the sorted flag says.
    /// </summary>
    private static WindowsFormsApplication1.Lastansicht Ansicht(Bildansicht a, bool sortiert) => a switch
    {
        Bildansicht.Jahr => sortiert ? WindowsFormsApplication1.Lastansicht.Dauerlinie : WindowsFormsApplication1.Lastansicht.Dauerverlauf,
        _ => WindowsFormsApplication1.Lastansicht.Monat,
    };

    /// <summary>
    /// The same mapping as Ansicht, expressed as strings. It feeds the data-ansicht attribute and
    /// the diagram keys, so each of the three pictures gets its own key.
    /// </summary>
    private static string AnsichtText(Bildansicht a, bool sortiert) => a switch
    {
        Bildansicht.Jahr => sortiert ? "dauerlinie" : "jahr",
        _ => "monat",
    };

    /// <summary>
    /// The temperature caption wins over everything else. After that, Monat chooses the monthly
    /// caption, and the year view splits on the sorted flag.
    /// </summary>
    private string BildtextWaermeAktuell => TemperaturbildGezeigt ? BildtextZoneTemperatur : _wAnsicht switch
    {
        Bildansicht.Monat => BildtextWaermeMonat,
        _ => _wSortiert ? BildtextWaermeDauer : BildtextWaerme,
    };
    /// <summary>
    /// Same choice as the heat caption, but without the temperature case, because the cold picture
    /// never shows a single zone.
    /// </summary>
    private string BildtextKaelteAktuell => _kAnsicht switch
    {
        Bildansicht.Monat => BildtextKaelteMonat,
        _ => _kSortiert ? BildtextKaelteDauer : BildtextKaelteJahr,
    };

    /// <summary>Holt ein Bild vom Auftrag und hält es unter einem Schlüssel aus Block, Ansicht, Zone und Reihen.</summary>
    private Zeichenmodell? Bild(string block, Func<GebaeudeBildwahl, Zeichenmodell?>? auftrag, Bildansicht a, bool sortiert,
        int zone, IReadOnlyCollection<string> reihen)
    {
        // With no delegate, the result is null and nothing is cached, so a delegate supplied later
        // is still used.
        if (auftrag is null) return null;
        var ansicht = Ansicht(a, sortiert);
        // The key joins block, view, zone and series, with the series sorted ordinally so their
        // order does not matter. The unit is added only in the Monat view, since only that view
        // depends on the unit. For example, the building's unsorted year heat picture with [raum,
        // aussen] gets "w|Dauerverlauf|-1|aussen,raum|".
        var schluessel = block + "|" + ansicht + "|" + zone.ToString(System.Globalization.CultureInfo.InvariantCulture) + "|"
            + string.Join(",", reihen.OrderBy(r => r, System.StringComparer.Ordinal))
            + "|" + (ansicht == Lastansicht.Monat ? _einheit.Text : ""); // die anderen Bilder rechnen in kW — der Schlüssel hält sie einheitenfest
        // A cached null counts as a hit, so a failed or empty result is returned without calling
        // the delegate again.
        if (_bilder.TryGetValue(schluessel, out var fertig)) return fertig;
        // The request carries the current unit even for year views. Since their key leaves the
        // unit out, a model made under one unit is reused after a unit switch.
        var modell = auftrag(new GebaeudeBildwahl(ansicht, zone, reihen, _einheit));
        _bilder[schluessel] = modell;
        return modell;
    }

    /// <summary>
    /// The heat picture passes _bildzone − 1, so the building is −1 and zone n is n−1. The cold
    /// picture is always requested for the whole building (−1).
    /// </summary>
    private Zeichenmodell? Waermemodell => Bild("w", BildauftragWaerme, _wAnsicht, _wSortiert, _bildzone - 1, WaermeReihenWirksam);
    private Zeichenmodell? Kaeltemodell => Bild("k", BildauftragKaelteblock, _kAnsicht, _kSortiert, -1, KaelteReihenWirksam);

    /// <summary>
    /// Position 1 of the switch is Jahr and anything else is Monat, matching the switch's order
    /// (Monat first, Jahr second). The sorted flag is left untouched, so it takes effect again on
    /// the way back to Jahr.
    /// </summary>
    private void AnsichtGesetzt(bool kaelte, int stelle)
    {
        var a = stelle == 1 ? Bildansicht.Jahr : Bildansicht.Monat;
        if (kaelte) _kAnsicht = a; else _wAnsicht = a;
    }

    /// <summary>
    /// Called both by the switch under the picture and by KiSicht. Outside the year view, the
    /// request is dropped without any message.
    /// </summary>
    private void SortiertGesetzt(bool wert)
    {
        // Die Dauerlinie gibt es nur im Jahr.
        if (_wAnsicht == Bildansicht.Jahr) _wSortiert = wert;
    }


    /// <summary>
    /// The cold twin of SortiertGesetzt, reached only from the switch under the cold picture.
    /// </summary>
    private void KaelteSortiertGesetzt(bool wert)
    {
        if (_kAnsicht == Bildansicht.Jahr) _kSortiert = wert;
    }
    /// <summary>Ansichtswahl und Sortierungsschalter unter einer Bildzeile.</summary>
    private RenderFragment Bildleiste(bool kaelte) => __builder2 =>
    {
        // One fragment serves both blocks. The captured kaelte flag picks which view and sorted
        // state it reads and which setter its callbacks call. Gewaehlt is 1 for Jahr and 0 for
        // Monat, matching ErsterWert "monat" and ZweiterWert "jahr".
        __builder2.OpenComponent<Leistenschalter>(785);
        __builder2.AddComponentParameter(786, "Hinweis", HinweisAnsicht);
        __builder2.AddComponentParameter(787, "Merkmal", "data-ansicht");
        __builder2.AddComponentParameter(788, "ErsterWert", "monat");
        __builder2.AddComponentParameter(789, "ZweiterWert", "jahr");
        __builder2.AddComponentParameter(790, "ErsterText", LabelMonat);
        __builder2.AddComponentParameter(791, "ZweiterText", LabelJahr);
        __builder2.AddComponentParameter(792, "Gewaehlt", (kaelte ? _kAnsicht : _wAnsicht) == Bildansicht.Jahr ? 1 : 0);
        __builder2.AddComponentParameter(793, "GewaehltGeaendert", EventCallback.Factory.Create<int>(this, (int i) => AnsichtGesetzt(kaelte, i)));
        __builder2.CloseComponent();
        __builder2.OpenElement(794, "span");
        __builder2.AddAttribute(795, "class", "epos-diagramm-sortiert");
        // Mirrors the sorted state as "1" or "0" on the wrapper, independent of the switch's own
        // rendering.
        __builder2.AddAttribute(796, "data-sortiert", (kaelte ? _kSortiert : _wSortiert) ? "1" : "0");
        __builder2.OpenComponent<EPOS.UI.Standards.Schalter>(797);
        __builder2.AddComponentParameter(798, "Bezeichnung", LabelSortiert);
        __builder2.AddComponentParameter(799, "Wert", kaelte ? _kSortiert : _wSortiert);
        // The sorted switch is enabled only in the year view. In Monat it stays visible but
        // inactive, with GrundSortiertGesperrt as the reason. In Jahr the reason is null.
        __builder2.AddComponentParameter(800, "Aktiv", (kaelte ? _kAnsicht : _wAnsicht) == Bildansicht.Jahr);
        __builder2.AddComponentParameter(801, "Grund", (kaelte ? _kAnsicht : _wAnsicht) == Bildansicht.Jahr ? null : GrundSortiertGesperrt);
        // The lambda routes the new value to the right block. Both setters recheck the view, so a
        // stale event cannot set sorting in Monat.
        __builder2.AddComponentParameter(802, "WertChanged", EventCallback.Factory.Create<bool>(this, (bool w) => { if (kaelte) KaelteSortiertGesetzt(w); else SortiertGesetzt(w); }));
        __builder2.CloseComponent();
        __builder2.CloseElement();
    };

    /// <summary>Die Kontextzeile mit Rechenweg und Nutzfläche.</summary>
    private string Kontexttext => Daten.Modelltext.Length > 0 ? string.Format(CultureInfo.CurrentCulture, KontextText,
        Daten.Modelltext, Daten.NutzflaecheM2 is { } f ? f.ToString("N0", CultureInfo.CurrentCulture) : LeerText) : "";

    /// <summary>
    /// One decimal and a fixed specific-energy unit. This value is not converted with the chosen
    /// energy unit.
    /// </summary>
    private string SpezifischWert => Daten.SpezifischerHeizwaermeKwhM2 is { } s ? s.ToString("N1", CultureInfo.CurrentCulture) + " kWh/(m²·a)" : LeerText;

    /// <summary>
    /// Comfort tiles exist only for VDI 6007 runs, and only when at least one of these holds: a
    /// heating or cooling coupling, collected comfort figures, or a named demand concept.
    /// </summary>
    private bool KomfortkachelnDa => Daten.IstVdi6007
        && (Daten.IstGekoppelt || Daten.IstKuehlgekoppelt || Daten.KomfortErhoben || Daten.Bedarfsbegriff.Length > 0);

    /// <summary>
    /// The comfort block also opens for Ak3, zone-lock, Ak3 cold and cooling-curve figures, or for
    /// a comfort-week delegate alone. None of these need VDI 6007, so the block can contain parts
    /// without comfort tiles.
    /// </summary>
    private bool KomfortblockDa => KomfortkachelnDa || Daten.Ak3Erhoben || Daten.ZonensperreErhoben
        || Daten.Ak3KaelteErhoben || Daten.KuehlkurveErhoben || BildauftragKomfortwoche is not null;

    /// <summary>
    /// The zone table gets an over-temperature column as soon as any zone has a value. Zones
    /// without one show a dash in that column.
    /// </summary>
    private bool ZonenMitUebertemperatur => Daten.Zonen.Any(z => z.UebertemperaturKh is not null);

    /// <summary>Die Einstufung der Übertemperaturgradstunden: unter der Grenze grün, darüber rot, ohne Grenze keine.</summary>
    private (string Farbe, string Text) UebertemperaturAmpel(double kh, double? grenzwert)
    {
        // Without a limit, both colour and text are empty, so the caller renders no badge. A value
        // equal to the limit counts as green: with a limit of 1200, the value 1200 gives "gruen"
        // and 1201 gives "rot". The limit is shown as a whole number in the text.
        if (grenzwert is not { } g) return ("", "");
        var grenze = g.ToString("N0", CultureInfo.CurrentCulture);
        return kh <= g
            ? ("gruen", string.Format(CultureInfo.CurrentCulture, AmpelUebertemperaturOk, grenze))
            : ("rot", string.Format(CultureInfo.CurrentCulture, AmpelUebertemperaturUeber, grenze));
    }

    /// <summary>
    /// Uses a literal dash instead of LeerText, so these cells show "—" even when LeerText is
    /// customised.
    /// </summary>
    private string Kh0(double? kh) => kh is { } k ? k.ToString("N0", CultureInfo.CurrentCulture) : "—";
    /// <summary>
    /// Adds the night-cooling column to the zone table when any zone has that value.
    /// </summary>
    private bool ZonenMitNachtauskuehlung => Daten.Zonen.Any(z => z.NachtauskuehlstundenH is not null);

    /// <summary>
    /// Adds three cooling columns to the zone table (demand, peak, hours) when any zone has a
    /// cooling demand.
    /// </summary>
    private bool ZonenMitKaelte => Daten.Zonen.Any(z => z.KaeltebedarfMwh is not null);

    /// <summary>
    /// The simultaneous heating and cooling line needs a positive hour count and both energies.
    /// Zero hours hide the line. The hours go into the format string unformatted, while the two kWh
    /// values are passed as whole numbers with group separators.
    /// </summary>
    private string? Gleichzeitigzeile => Daten.StundenHeizenUndKuehlenH is { } gh && gh > 0
        && Daten.GleichzeitigHeizenKwh is { } gwv && Daten.GleichzeitigKuehlenKwh is { } gkv
        ? string.Format(CultureInfo.CurrentCulture, ZonenTexte.HerleitungGleichzeitig,
            gh, gwv.ToString("N0", CultureInfo.CurrentCulture), gkv.ToString("N0", CultureInfo.CurrentCulture))
        : null;

    /// <summary>
    /// Adds supply, return and limited-transfer columns to the zone table when any zone is coupled
    /// to a heating circuit.
    /// </summary>
    private bool ZonenMitHeizkreis => Daten.Zonen.Any(z => z.IstGekoppelt);

    [Parameter] public string BildtextKomfortwoche { get; set; } = "Raumtemperatur und Sollwert — Woche mit der größten Unterschreitung";
    [Parameter] public string HinweisKomfortwoche { get; set; } = "";
    [Parameter] public string KachelKomfortStunden { get; set; } = "Unterschreitungsstunden";
    [Parameter] public string KachelKomfortKelvin { get; set; } = "Kelvinstunden";
    [Parameter] public string KachelKomfortStrecke { get; set; } = "Längste Strecke";
    [Parameter] public string QuelleKomfort { get; set; } = "Stunden der Nutzungszeit mehr als 1,0 K unter dem Sollwert";
    [Parameter] public string KachelRestbedarf { get; set; } = "Restbedarf (Projekt, letzter Lauf)";
    [Parameter] public string QuelleRestbedarf { get; set; } = "Wärme, die kein Erzeuger gedeckt hat — steht neben den Komfortstunden";
    [Parameter] public string KachelKomfortUeber { get; set; } = "Überschreitungsstunden Kühlung";
    [Parameter] public string KachelKomfortKelvinKuehl { get; set; } = "Kelvinstunden Kühlung";
    [Parameter] public string KachelBedarfsbegriff { get; set; } = "Bedarfsbegriff";
    [Parameter] public string KachelFahrplanBegrenzt { get; set; } = "Stunden am Fahrplan begrenzt";
    [Parameter] public string HinweisKomfortOhne { get; set; } = "Komfortstunden gibt es nur für ein gekoppelt gerechnetes Gebäude.";
    [Parameter] public string KachelAk3Durchlaeufe { get; set; } = "Durchläufe je Stunde (Mittel / Höchstwert)";
    [Parameter] public string KachelAk3Fallwechsel { get; set; } = "Fallwechsel";
    [Parameter] public string KachelAk3Schranke { get; set; } = "Stunden an der Schranke";
    [Parameter] public string KachelAk3SpeicherLeer { get; set; } = "Stunden mit leerem Speicher";
    [Parameter] public string KachelAk3Restbedarf { get; set; } = "Stunden mit Restbedarf";
    [Parameter] public string QuelleAk3 { get; set; } = "Geschlossener Kreis, Projekt, letzter Lauf";
    [Parameter] public string KachelZonensperreTage { get; set; } = "Tage mit Sperre der Gegenseite";
    [Parameter] public string KachelZonensperreGesperrt { get; set; } = "Gesperrte Energie (Heizen / Kühlen)";
    [Parameter] public string QuelleZonensperre { get; set; } = "Zonensperre, Projekt, letzter Lauf";
    [Parameter] public string KachelAk3Kaelteschranke { get; set; } = "Stunden an der Kälteschranke";
    [Parameter] public string KachelAk3Umschaltung { get; set; } = "Umschaltstunden";
    [Parameter] public string KachelAk3Kaelterest { get; set; } = "Kälte-Restbedarf";
    [Parameter] public string QuelleAk3Kaelte { get; set; } = "Kälteseite im geschlossenen Kreis, Projekt, letzter Lauf";
    [Parameter] public string KachelKuehlkurveVorlauf { get; set; } = "Mittlerer Kühlvorlauf (Kühlkurve)";
    [Parameter] public string KachelKuehlkurveAbsenkung { get; set; } = "Absenkung durch Raumeinfluss";
    [Parameter] public string KachelKuehlkurveGrenze { get; set; } = "Stunden an der Vorlaufgrenze";
    [Parameter] public string QuelleKuehlkurve { get; set; } = "Kühlkurve, Projekt, letzter Lauf";
    [Parameter] public string KachelVorlaufRuecklauf { get; set; } = "Vorlauf / Rücklauf";
    [Parameter] public string KachelBegrenzt { get; set; } = "Stunden mit begrenzter Übergabe";
    [Parameter] public string QuelleBegrenzt { get; set; } = "Stunden, in denen die Übergabe weniger lieferte, als der Sollwert verlangte";
    [Parameter] public string HinweisVorlaufLuecken { get; set; } = "Stunden ohne Heizbetrieb bleiben im Bild leer — dort gibt es keinen Vorlauf.";
    [Parameter] public string KachelKuehlvorlauf { get; set; } = "Kühlvorlauf / Kühlrücklauf";
    [Parameter] public string KachelKuehlBegrenzt { get; set; } = "Stunden mit begrenzter Kühlübergabe";
    [Parameter] public string HinweisKuehlvorlaufLuecken { get; set; } = "Stunden ohne Kühlbetrieb bleiben im Bild leer; der Kaltwasser-Vorlauf ist fest, der Rücklauf gehört zur gelieferten Kühlleistung.";
    /// <summary>
    /// Read once in OnInitialized. The default MWh means the Vorgabe fallback applies only when
    /// null is passed explicitly.
    /// </summary>
    [Parameter] public Energieeinheit? Einheit { get; set; } = Energieeinheit.MWh;
    [Parameter] public string GruppeKennzahlen { get; set; } = "Kennzahlen";
    [Parameter] public string GruppeMonate { get; set; } = "monatlicher Verlauf:";
    [Parameter] public string LabelHeizwaerme { get; set; } = "Wärmebedarf Heizung:";
    [Parameter] public string LabelMaxLast { get; set; } = "max. Wärmelast";
    [Parameter] public string LabelVollbenutzung { get; set; } = "Vollbenutzungsstunden:";
    [Parameter] public string LabelRechenweg { get; set; } = "Rechenweg:";
    [Parameter] public string LabelWarmwasserProjekt { get; set; } = "Warmwasser des Projekts:";
    [Parameter] public string HinweisWarmwasserProjekt { get; set; } = "Kanal Warmwasser der Projektsimulation, aus den Brauchwasserprofilen bzw. dem Zapfprofil — nicht Teil der Gebäudesimulation und nicht in den Zahlen und Bildern dieses Dialogs.";
    [Parameter] public string HinweisWarmwasserOhneProfil { get; set; } = "Dem Projekt ist kein Brauchwasserprofil zugeordnet — die Simulation rechnet ohne Warmwasser.";
    [Parameter] public string LabelSortiert { get; set; } = "sortiert";
    [Parameter] public string LabelEinheit { get; set; } = "Einheit:";
    [Parameter] public string EinheitKw { get; set; } = "kW";
    /// <summary>
    /// Annual hours ("h/a") for full-load hours. EinheitStundenZahl below is the plain hour count
    /// used for counted hours.
    /// </summary>
    [Parameter] public string EinheitStunden { get; set; } = "h/a";
    [Parameter] public string GruppeVergleich { get; set; } = "Vergleich der Rechenwege";
    [Parameter] public string SpalteKennzahl { get; set; } = "Kennzahl";
    [Parameter] public string SpalteTagesbilanz { get; set; } = "Tagesbilanz";
    [Parameter] public string SpalteVdi6007 { get; set; } = "VDI 6007";
    [Parameter] public string SpalteAbweichung { get; set; } = "Abweichung";
    [Parameter] public string LabelSpitzeStunde { get; set; } = "Spitzenlast (Stunde):";
    [Parameter] public string LabelSpitzeTagesmittel { get; set; } = "Spitzenlast (Tagesmittel):";
    [Parameter] public string LabelSpitzeQuantil95 { get; set; } = "95-%-Wert der Stundenlast:";
    [Parameter] public string LabelKuehlbedarf { get; set; } = "Kühlbedarf:";
    [Parameter] public string LabelKuehlstunden { get; set; } = "Stunden mit Kühlbedarf:";
    [Parameter] public string LabelMittlereRaumtemperatur { get; set; } = "mittlere Raumtemperatur (Nutzungszeit):";
    [Parameter] public string LabelUeberhitzung { get; set; } = "Überhitzungsstunden:";
    [Parameter] public string LabelSommerlueftung { get; set; } = "Stunden mit Sommerlüftung:";
    [Parameter] public string LabelUebertemperatur { get; set; } = "Übertemperaturgradstunden DIN 4108-2 (Projektbedingungen):";
    [Parameter] public string LabelUebertemperaturStunden { get; set; } = "Stunden über θb,op / +2 K / +4 K:";
    [Parameter] public string TooltipUebertemperatur { get; set; } = "informativ, kein Nachweis nach 8.5 — Nachweis über den Normlauf";
    [Parameter] public string AmpelUebertemperaturOk { get; set; } = "unter dem Grenzwert {0} Kh/a (informativ)";
    [Parameter] public string AmpelUebertemperaturUeber { get; set; } = "über dem Grenzwert {0} Kh/a (informativ)";
    [Parameter] public string EinheitKhJahr { get; set; } = "Kh/a";
    [Parameter] public string LabelNachtauskuehlung { get; set; } = "Stunden mit Nachtauskühlung:";
    [Parameter] public string EinheitStundenZahl { get; set; } = "h";
    [Parameter] public string GruppeKaelte { get; set; } = "Kältebedarf";
    [Parameter] public string LabelKaeltelastMax { get; set; } = "max. Kältelast";
    [Parameter] public string LabelHeizenUndKuehlen { get; set; } = "Stunden mit Heizen und Kühlen:";
    [Parameter] public string SpalteHeizung { get; set; } = "Heizung";
    [Parameter] public string SpalteKuehlung { get; set; } = "Kühlung";
    /// <summary>
    /// The generic placeholder for the diagrams. For an unheated zone, PlatzhalterLast replaces it
    /// in the heat diagram.
    /// </summary>
    [Parameter] public string PlatzhalterBild { get; set; } = "Kein Diagramm vorhanden";
    /// <summary>
    /// Exactly twelve labels with trailing colons, read by Monatsname. A shorter list leaves the
    /// later month labels empty.
    /// </summary>
    [Parameter] public IReadOnlyList<string> Monatsnamen { get; set; } = new[]
    {
        "Januar:", "Februar:", "März:", "April:", "Mai:", "Juni:",
        "Juli:", "August:", "September:", "Oktober:", "November:", "Dezember:"
    };
    /// <summary>
    /// The blank marker used by almost every formatter here for a missing value. Kh0 and Monatsname
    /// are the exceptions.
    /// </summary>
    [Parameter] public string LeerText { get; set; } = "—";
    /// <summary>
    /// The unit currently shown. It is seeded in OnInitialized and afterwards changed only through
    /// EinheitWaehlen, so it is always one of the Energieeinheit instances that those paths hand
    /// in.
    /// </summary>
    private Energieeinheit _einheit = Energieeinheit.MWh;
    /// <summary>
    /// {0} receives Daten.Modelltext and {1} the usable area as a whole number, or LeerText if the
    /// area is missing.
    /// </summary>
    [Parameter] public string KontextText { get; set; } = "Gerechnet nach {0} · Nutzfläche {1} m²";
    [Parameter] public string LabelBilderFuer { get; set; } = "Bilder für";
    [Parameter] public string KachelHeizwaerme { get; set; } = "Heizwärmebedarf";
    [Parameter] public string KachelHeizlast { get; set; } = "Heizlast (Maximum)";
    [Parameter] public string KachelSpezifisch { get; set; } = "Spezifischer Heizwärmebedarf";
    [Parameter] public string KachelVollbenutzung { get; set; } = "Vollbenutzungsstunden Wärme";
    [Parameter] public string KachelKuehllast { get; set; } = "Kühllast (Maximum)";
    [Parameter] public string BlockWaerme { get; set; } = "Wärme";
    [Parameter] public string BlockKaelte { get; set; } = "Kälte";
    [Parameter] public string BlockMonate { get; set; } = "Monatswerte";
    [Parameter] public string BlockKomfort { get; set; } = "Komfort und Regelung";
    [Parameter] public string BildtextWaerme { get; set; } = "Wärme im Jahresverlauf";
    [Parameter] public string BildtextZoneTemperatur { get; set; } = "Raumtemperatur im Jahresverlauf";
    [Parameter] public string BildtextWaermeMonat { get; set; } = "Heizwärme je Monat";
    [Parameter] public string BildtextWaermeDauer { get; set; } = "Wärmelast, Stunden absteigend sortiert";
    [Parameter] public string BildtextKaelteJahr { get; set; } = "Kälte im Jahresverlauf";
    [Parameter] public string BildtextKaelteMonat { get; set; } = "Kälte je Monat";
    [Parameter] public string BildtextKaelteDauer { get; set; } = "Kältelast, Stunden absteigend sortiert";
    [Parameter] public string LabelReihen { get; set; } = "Reihen:";
    [Parameter] public string LabelMonat { get; set; } = "Monat";
    [Parameter] public string LabelJahr { get; set; } = "Jahr";
    [Parameter] public string HinweisAnsicht { get; set; } = "Ansicht";
    /// <summary>
    /// Shown as the reason on the sorted switch whenever its block is in the Monat view.
    /// </summary>
    [Parameter] public string GrundSortiertGesperrt { get; set; } = "Die Dauerlinie gibt es nur in der Ansicht „Jahr“.";
    [Parameter] public string GrundNurGebaeude { get; set; } = "Vorlauf und Rücklauf gibt es nur für das ganze Gebäude.";
    [Parameter] public string HinweisKaelteNurGebaeude { get; set; } = "Das Kältebild zeigt immer das ganze Gebäude.";

    /// <summary>
    /// Builds the whole tree inside one cascading value. The order is: context line, selection bar
    /// (daily balance only), proof overlay, VDI overview, time-series card, and the "further" group
    /// with its inner blocks. The fixed sequence numbers let Blazor's diff match each element to
    /// its source position across renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder) {

    // Every descendant that asks for a cascading Ganglinienexport receives CsvNaht. That value is
    // null when no CSV delegate is set.
    __builder.OpenComponent<CascadingValue<Ganglinienexport>>(0);
    __builder.AddComponentParameter(1, "Value", CsvNaht);
    __builder.AddAttribute(2, "ChildContent", (RenderFragment)(__builder2 => {
        __builder2.OpenElement(4, "div");
        __builder2.AddAttribute(5, "class", "gebb-inhalt");
        // Marks the calculation method on the root element as "vdi" or "tagesbilanz", independent
        // of any text.
        __builder2.AddAttribute(6, "data-rechenweg", Daten.IstVdi6007 ? "vdi" : "tagesbilanz");
        __builder2.OpenElement(7, "p");
        __builder2.AddAttribute(8, "class", "epos-kontextzeile gebb-kontext");
        __builder2.AddContent(9, Daten.Name);
        // Kontexttext is empty when Daten has no model text. In that case only the building name
        // is shown, with no separator.
        if (Kontexttext.Length > 0)
        {
            __builder2.OpenElement(10, "span");
            __builder2.AddAttribute(11, "class", "gebb-kontext-weg");
            __builder2.AddMarkupContent(12, " · ");
            __builder2.AddContent(13, Kontexttext);
            __builder2.CloseElement();
        }
        __builder2.CloseElement();
        // In a daily-balance run, the selection bar sits directly under the context line. In a VDI
        // 6007 run, it moves into the "further" group, so it is built in exactly one place.
        if (!Daten.IstVdi6007)
        {
            __builder2.AddContent(14, Wahlleiste);
        }

        // The overlay is always in the tree, with Offen bound to the snapshot. The dialog inside
        // is created only while the snapshot exists, so each opening starts with a new dialog
        // instance.
        __builder2.OpenComponent<Ueberlagerung>(15);
        __builder2.AddComponentParameter(16, "Offen", _nachweisGaben is not null);
        __builder2.AddComponentParameter(17, "Titel", Resource.NLD_TITEL);
        __builder2.AddComponentParameter(18, "Geschlossen", EventCallback.Factory.Create(this, () => NachweisGeschlossen(false)));
        __builder2.AddAttribute(19, "KindInhalt", (RenderFragment)(__builder3 => {
            if (_nachweisGaben is not null)
            {
                __builder3.OpenComponent<Normlauf4108Dialog>(20);
                // Passes every entry of the snapshot to the dialog as an attribute. TitelText is
                // set to an empty string, since the overlay already shows Resource.NLD_TITEL.
                __builder3.AddMultipleAttributes(21, _nachweisGaben);
                __builder3.AddComponentParameter(22, "TitelText", "");
                __builder3.AddComponentParameter(23, "Geschlossen", EventCallback.Factory.Create<bool>(this, NachweisGeschlossen));
                __builder3.CloseComponent();
            }
        }));
        __builder2.CloseComponent();
        // VDI 6007 runs get the overview. Its monthly picture delegate asks the balance picture
        // delegate for a monthly chart in the current unit, and is null when no balance delegate
        // is set.
        if (Daten.IstVdi6007)
        {
            __builder2.OpenComponent<GebaeudeSimulationUebersicht>(24);
            __builder2.AddComponentParameter(25, "Daten", Daten);
            __builder2.AddComponentParameter(26, "Vorbehalte", Vorbehalte);
            __builder2.AddComponentParameter(27, "Grafikauftrag", BildauftragBilanz);
            __builder2.AddComponentParameter(28, "Einheit", _einheit);
            __builder2.AddComponentParameter(29, "Monatsbild", BildauftragBilanz is null ? null : new Func<Zeichenmodell?>(() => BildauftragBilanz(new GebaeudeGrafikwahl(GebaeudeGrafikart.Monat, false, -1, false, _einheit, true))));
            __builder2.CloseComponent();
        }

        // The card depends only on the two series parameters, not on the calculation method. Only
        // for VDI 6007 does it also replace the in-page diagrams through BilderInKarte.
        if (Zeitreihen is not null && Reihensatz is not null)
        {
            __builder2.OpenComponent<GebaeudeZeitreihenKarte>(30);
            __builder2.AddComponentParameter(31, "Satz", Zeitreihen);
            __builder2.AddComponentParameter(32, "Reihensatz", Reihensatz);
            __builder2.AddComponentParameter(33, "Daten", Daten);
            __builder2.AddComponentParameter(34, "ExportSpeichern", ExportSpeichern);
            __builder2.AddComponentParameter(35, "Einheit", _einheit);
            // Passed as a plain Action rather than an EventCallback, which is why EinheitAusKarte
            // calls StateHasChanged itself.
            __builder2.AddComponentParameter(36, "EinheitGewaehlt", (Action<Energieeinheit>)EinheitAusKarte);
            __builder2.AddComponentParameter(37, "LabelJahresarbeit", KachelHeizwaerme);
            __builder2.AddComponentParameter(38, "LabelSpitze", KachelHeizlast);
            __builder2.AddComponentParameter(39, "LabelVollbenutzung", KachelVollbenutzung);
            __builder2.AddComponentParameter(40, "FarbeSetzen", FarbeSetzen);
            __builder2.AddComponentParameter(41, "FarbeZuruecksetzen", FarbeZuruecksetzen);
            __builder2.CloseComponent();
        }

        // The "further" group starts collapsed only for a VDI 6007 run with WeitereZu set.
        // Everything below the card lives inside it.
        __builder2.OpenComponent<Blattklappgruppe>(42);
        __builder2.AddComponentParameter(43, "Titel", Resource.GBB_SIM_WEITERE);
        __builder2.AddComponentParameter(44, "VorgabeZu", WeitereZu && Daten.IstVdi6007);
        __builder2.AddComponentParameter(45, "Klasse", "gebb-weitere");
        __builder2.AddAttribute(46, "ChildContent", (RenderFragment)(__builder3 => {
            // The VDI 6007 placement of the selection bar. This is the counterpart of the check
            // right after the context line.
            if (Daten.IstVdi6007)
            {
                __builder3.AddContent(47, Wahlleiste);
            }

            __builder3.OpenElement(48, "div");
            __builder3.AddAttribute(49, "class", "gebb-kacheln");
            __builder3.OpenComponent<Kachelraster>(50);
            __builder3.AddAttribute(51, "KindInhalt", (RenderFragment)(__builder4 => {
                __builder4.OpenComponent<Kennzahlkachel>(52);
                __builder4.AddComponentParameter(53, "Titel", KachelHeizwaerme);
                // Annual heating demand in the chosen unit, with "/a" appended to the unit text.
                __builder4.AddComponentParameter(54, "Wert", Heizwaerme + " " + _einheit.Text + "/a");
                __builder4.CloseComponent();
                __builder4.AddMarkupContent(55, "\n                ");
                __builder4.OpenComponent<Kennzahlkachel>(56);
                __builder4.AddComponentParameter(57, "Titel", KachelHeizlast);
                // The peak load is always shown in kW with two decimals. It is not converted by
                // the energy unit switch.
                __builder4.AddComponentParameter(58, "Wert", Zahl(Daten.MaxLastKw) + " " + EinheitKw);
                __builder4.CloseComponent();
                __builder4.AddMarkupContent(59, "\n                ");
                __builder4.OpenComponent<Kennzahlkachel>(60);
                __builder4.AddComponentParameter(61, "Titel", KachelSpezifisch);
                __builder4.AddComponentParameter(62, "Wert", SpezifischWert);
                __builder4.CloseComponent();
                __builder4.AddMarkupContent(63, "\n                ");
                __builder4.OpenComponent<Kennzahlkachel>(64);
                __builder4.AddComponentParameter(65, "Titel", KachelVollbenutzung);
                __builder4.AddComponentParameter(66, "Wert", Vollbenutzung + " " + EinheitStunden);
                __builder4.CloseComponent();
                // The two cooling tiles follow only for runs with a cold section. The annual
                // cooling energy uses the chosen unit, and the peak uses kW.
                if (Daten.KaelteAbschnitt)
                {
                    __builder4.OpenComponent<Kennzahlkachel>(67);
                    __builder4.AddComponentParameter(68, "Titel", GruppeKaelte);
                    __builder4.AddComponentParameter(69, "Wert", Energie(Daten.KuehlenergieMwh) + " " + _einheit.Text + "/a");
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(70, "\n                    ");
                    __builder4.OpenComponent<Kennzahlkachel>(71);
                    __builder4.AddComponentParameter(72, "Titel", KachelKuehllast);
                    __builder4.AddComponentParameter(73, "Wert", Zahl(Daten.KaeltelastMaxKw) + " " + EinheitKw);
                    __builder4.CloseComponent();
                }
            }));
            __builder3.CloseComponent();
            __builder3.CloseElement();
            __builder3.AddMarkupContent(74, "\n\n    ");
            // The heat block: a key-figure table, optional heating-circuit tiles, the heat-up
            // section and, unless the card carries the pictures, the series bar and heat diagram.
            __builder3.OpenComponent<Blattklappgruppe>(75);
            __builder3.AddComponentParameter(76, "Titel", BlockWaerme);
            __builder3.AddComponentParameter(77, "Klasse", "gebb-block gebb-block--waerme");
            __builder3.AddAttribute(78, "ChildContent", (RenderFragment)(__builder4 => {
                __builder4.OpenElement(79, "section");
                __builder4.AddAttribute(80, "class", "gebb-abschnitt");
                __builder4.AddAttribute(81, "data-seite", "waerme");
                __builder4.OpenComponent<Gruppenkopf>(82);
                __builder4.AddComponentParameter(83, "Titel", GruppeKennzahlen);
                __builder4.AddAttribute(84, "KindInhalt", (RenderFragment)(__builder5 => {
                    __builder5.OpenElement(85, "div");
                    __builder5.AddAttribute(86, "class", "epos-raster-huelle");
                    __builder5.OpenElement(87, "table");
                    __builder5.AddAttribute(88, "class", "epos-raster gebb-kennzahlen");
                    __builder5.OpenElement(89, "tbody");
                    __builder5.OpenElement(90, "tr");
                    __builder5.OpenElement(91, "td");
                    __builder5.AddContent(92, LabelHeizwaerme);
                    __builder5.CloseElement();
                    __builder5.AddMarkupContent(93, "\n                            ");
                    __builder5.OpenElement(94, "td");
                    __builder5.AddAttribute(95, "class", "epos-zahl");
                    __builder5.AddContent(96, Heizwaerme);
                    __builder5.CloseElement();
                    __builder5.AddMarkupContent(97, "\n                            ");
                    __builder5.OpenElement(98, "td");
                    __builder5.AddContent(99, _einheit.Text);
                    __builder5.CloseElement();
                    __builder5.CloseElement();
                    __builder5.AddMarkupContent(100, "\n                        ");
                    __builder5.OpenElement(101, "tr");
                    __builder5.OpenElement(102, "td");
                    __builder5.AddContent(103, LabelMaxLast);
                    __builder5.CloseElement();
                    __builder5.AddMarkupContent(104, "\n                            ");
                    __builder5.OpenElement(105, "td");
                    __builder5.AddAttribute(106, "class", "epos-zahl");
                    __builder5.AddContent(107, Zahl(Daten.MaxLastKw));
                    __builder5.CloseElement();
                    __builder5.AddMarkupContent(108, "\n                            ");
                    __builder5.OpenElement(109, "td");
                    __builder5.AddContent(110, EinheitKw);
                    __builder5.CloseElement();
                    __builder5.CloseElement();
                    __builder5.AddMarkupContent(111, "\n                        ");
                    __builder5.OpenElement(112, "tr");
                    __builder5.OpenElement(113, "td");
                    __builder5.AddContent(114, LabelVollbenutzung);
                    __builder5.CloseElement();
                    __builder5.AddMarkupContent(115, "\n                            ");
                    __builder5.OpenElement(116, "td");
                    __builder5.AddAttribute(117, "class", "epos-zahl");
                    __builder5.AddContent(118, Vollbenutzung);
                    __builder5.CloseElement();
                    __builder5.AddMarkupContent(119, "\n                            ");
                    __builder5.OpenElement(120, "td");
                    __builder5.AddContent(121, EinheitStunden);
                    __builder5.CloseElement();
                    __builder5.CloseElement();
                    // The calculation-method row appears only when Daten names a model. Its text
                    // spans the value and unit columns.
                    if (Daten.Modelltext.Length > 0)
                    {
                        __builder5.OpenElement(122, "tr");
                        __builder5.OpenElement(123, "td");
                        __builder5.AddContent(124, LabelRechenweg);
                        __builder5.CloseElement();
                        __builder5.AddMarkupContent(125, "\n                                ");
                        __builder5.OpenElement(126, "td");
                        __builder5.AddAttribute(127, "colspan", "2");
                        __builder5.AddContent(128, Daten.Modelltext);
                        __builder5.CloseElement();
                        __builder5.CloseElement();
                    }

                    // A fallback note, shown only when Daten carries one, spanning all three
                    // columns of the table.
                    if (Daten.Rueckstufe.Length > 0)
                    {
                        __builder5.OpenElement(129, "tr");
                        __builder5.AddAttribute(130, "class", "gebb-rueckstufe");
                        __builder5.OpenElement(131, "td");
                        __builder5.AddAttribute(132, "colspan", "3");
                        __builder5.AddContent(133, Daten.Rueckstufe);
                        __builder5.CloseElement();
                        __builder5.CloseElement();
                    }

                    // Mean room temperature and summer ventilation hours exist only for VDI 6007
                    // runs. The temperature uses two decimals through Zahl and a fixed °C cell.
                    if (Daten.IstVdi6007)
                    {
                        __builder5.OpenElement(134, "tr");
                        __builder5.AddAttribute(135, "class", "gebb-vdi");
                        __builder5.OpenElement(136, "td");
                        __builder5.AddContent(137, LabelMittlereRaumtemperatur);
                        __builder5.CloseElement();
                        __builder5.AddMarkupContent(138, "\n                                ");
                        __builder5.OpenElement(139, "td");
                        __builder5.AddAttribute(140, "class", "epos-zahl");
                        __builder5.AddContent(141, Zahl(Daten.MittlereRaumtemperaturC));
                        __builder5.CloseElement();
                        __builder5.AddMarkupContent(142, "\n                                ");
                        __builder5.AddMarkupContent(143, "<td>°C</td>");
                        __builder5.CloseElement();
                        __builder5.AddMarkupContent(144, "\n                            ");
                        __builder5.OpenElement(145, "tr");
                        __builder5.AddAttribute(146, "class", "gebb-vdi");
                        __builder5.OpenElement(147, "td");
                        __builder5.AddContent(148, LabelSommerlueftung);
                        __builder5.CloseElement();
                        __builder5.AddMarkupContent(149, "\n                                ");
                        __builder5.OpenElement(150, "td");
                        __builder5.AddAttribute(151, "class", "epos-zahl");
                        __builder5.AddContent(152, Ganzzahl(Daten.SommerlueftungsstundenH));
                        __builder5.CloseElement();
                        __builder5.AddMarkupContent(153, "\n                                ");
                        __builder5.OpenElement(154, "td");
                        __builder5.AddContent(155, EinheitStundenZahl);
                        __builder5.CloseElement();
                        __builder5.CloseElement();
                    }

                    // The night-cooling row depends only on whether the value exists, not on the
                    // calculation method.
                    if (Daten.NachtauskuehlstundenH is { } na)
                    {
                        __builder5.OpenElement(156, "tr");
                        __builder5.AddAttribute(157, "class", "gebb-nachtauskuehlung");
                        __builder5.OpenElement(158, "td");
                        __builder5.AddContent(159, LabelNachtauskuehlung);
                        __builder5.CloseElement();
                        __builder5.AddMarkupContent(160, "\n                                ");
                        __builder5.OpenElement(161, "td");
                        __builder5.AddAttribute(162, "class", "epos-zahl");
                        __builder5.AddContent(163, Ganzzahl(na));
                        __builder5.CloseElement();
                        __builder5.AddMarkupContent(164, "\n                                ");
                        __builder5.OpenElement(165, "td");
                        __builder5.AddContent(166, EinheitStundenZahl);
                        __builder5.CloseElement();
                        __builder5.CloseElement();
                    }

                    // Project hot water is shown in the chosen unit. It is placed in this table
                    // even though the hint below says it is not part of the simulation's figures.
                    if (Daten.WarmwasserProjektMwh is { } warmwasser)
                    {
                        __builder5.OpenElement(167, "tr");
                        __builder5.AddAttribute(168, "class", "gebb-warmwasser");
                        __builder5.OpenElement(169, "td");
                        __builder5.AddContent(170, LabelWarmwasserProjekt);
                        __builder5.CloseElement();
                        __builder5.AddMarkupContent(171, "\n                                ");
                        __builder5.OpenElement(172, "td");
                        __builder5.AddAttribute(173, "class", "epos-zahl");
                        __builder5.AddContent(174, Energie(warmwasser));
                        __builder5.CloseElement();
                        __builder5.AddMarkupContent(175, "\n                                ");
                        __builder5.OpenElement(176, "td");
                        __builder5.AddContent(177, _einheit.Text);
                        __builder5.CloseElement();
                        __builder5.CloseElement();
                    }

                    __builder5.CloseElement();
                    __builder5.CloseElement();
                    __builder5.CloseElement();
                    // The hint depends on the hot-water amount: a positive value gives the project
                    // hint, while zero or a negative value gives the "no profile" hint. For
                    // example, 0 MWh shows HinweisWarmwasserOhneProfil.
                    if (Daten.WarmwasserProjektMwh is { } warmwasserHinweis)
                    {
                        __builder5.OpenComponent<Herleitungszeile>(178);
                        __builder5.AddComponentParameter(179, "Text", warmwasserHinweis > 0 ? HinweisWarmwasserProjekt : HinweisWarmwasserOhneProfil);
                        __builder5.CloseComponent();
                    }
                }));
                __builder4.CloseComponent();
                // Supply/return and limited-transfer tiles appear only when the building is
                // coupled to a heating circuit. The heating-circuit line from Daten is their
                // source text.
                if (Daten.IstGekoppelt)
                {
                    __builder4.OpenElement(180, "div");
                    __builder4.AddAttribute(181, "class", "gebb-heizkreis");
                    __builder4.OpenComponent<Kachelraster>(182);
                    __builder4.AddAttribute(183, "KindInhalt", (RenderFragment)(__builder5 => {
                        __builder5.OpenComponent<Kennzahlkachel>(184);
                        __builder5.AddComponentParameter(185, "Titel", KachelVorlaufRuecklauf);
                        __builder5.AddComponentParameter(186, "Wert", VorlaufRuecklaufWert);
                        __builder5.AddComponentParameter(187, "Quelle", Daten.Heizkreiszeile);
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(188, "\n                    ");
                        __builder5.OpenComponent<Kennzahlkachel>(189);
                        __builder5.AddComponentParameter(190, "Titel", KachelBegrenzt);
                        __builder5.AddComponentParameter(191, "Wert", BegrenztWert);
                        __builder5.AddComponentParameter(192, "Quelle", QuelleBegrenzt);
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                    __builder4.CloseElement();
                }

                // The heat-up section is always rendered, with whatever Daten.Aufheizung holds.
                // Its own component decides what to show.
                __builder4.OpenComponent<GebaeudeBedarfAufheizung>(193);
                __builder4.AddComponentParameter(194, "Daten", Daten.Aufheizung);
                __builder4.AddComponentParameter(195, "Texte", AufheizTexte);
                __builder4.CloseComponent();
                // When the card carries the pictures, the series bar, the heat diagram and its gap
                // hint are all left out.
                if (!BilderInKarte)
                {
                    if (WaermeReihenleisteDa)
                    {
                        __builder4.OpenElement(196, "div");
                        __builder4.AddAttribute(197, "class", "epos-leiste gebb-reihen");
                        __builder4.AddAttribute(198, "data-block", "waerme");
                        __builder4.OpenElement(199, "span");
                        __builder4.AddAttribute(200, "class", "gebb-reihen-titel");
                        __builder4.AddContent(201, LabelReihen);
                        __builder4.CloseElement();
                        // One switch per offered series. Each callback captures its own key. A
                        // series that is only available for the building is shown off and disabled
                        // while a zone is chosen, but its key stays in _wReihen, so it reappears
                        // when the building is chosen again.
                        foreach (var r in WaermeReihen)
                        {
                            var reihe = r;
                            var nurGebaeude = NurGebaeude(reihe);
                            __builder4.OpenElement(202, "span");
                            __builder4.AddAttribute(203, "class", "gebb-reihe");
                            __builder4.AddAttribute(204, "data-reihe", reihe);
                            __builder4.OpenComponent<EPOS.UI.Standards.Schalter>(205);
                            __builder4.AddComponentParameter(206, "Bezeichnung", Reihenname(reihe, false));
                            __builder4.AddComponentParameter(207, "Wert", _wReihen.Contains(reihe) && !nurGebaeude);
                            __builder4.AddComponentParameter(208, "Aktiv", !nurGebaeude);
                            __builder4.AddComponentParameter(209, "Grund", nurGebaeude ? GrundNurGebaeude : null);
                            __builder4.AddComponentParameter(210, "WertChanged", EventCallback.Factory.Create<bool>(this, (bool w) => ReiheSetzen(_wReihen, reihe, w)));
                            __builder4.CloseComponent();
                            __builder4.CloseElement();
                        }

                        __builder4.CloseElement();
                    }

                    __builder4.OpenElement(211, "div");
                    __builder4.AddAttribute(212, "class", "gebb-bild");
                    __builder4.AddAttribute(213, "data-block", "waerme");
                    __builder4.AddAttribute(214, "data-ansicht", AnsichtText(_wAnsicht, _wSortiert));
                    __builder4.OpenComponent<DiagrammSvg>(215);
                    // Reading Waermemodell goes through the cache in Bild, so a render with
                    // unchanged view, zone, series and unit does not call the delegate.
                    __builder4.AddComponentParameter(216, "Modell", Waermemodell);
                    __builder4.AddComponentParameter(217, "Kennung", "gebaeude-waerme" + Zonenzusatz);
                    __builder4.AddComponentParameter(218, "Bezeichnung", BildtextWaermeAktuell);
                    __builder4.AddComponentParameter(219, "PlatzhalterText", PlatzhalterLast);
                    // The axis unit follows what is drawn: °C for an unheated zone's temperature
                    // picture, the energy unit for monthly bars, and kW for year and duration
                    // views.
                    __builder4.AddComponentParameter(220, "Einheit", TemperaturbildGezeigt ? "°C" : (_wAnsicht == Bildansicht.Monat ? _einheit.Text : EinheitKw));
                    __builder4.AddComponentParameter(221, "EinheitRechts", "°C");
                    __builder4.AddComponentParameter(222, "Leistenwahl", Bildleiste(false));
                    __builder4.AddComponentParameter(223, "Palette", Farbpalette.Aktuell);
                    __builder4.AddComponentParameter(224, "FarbwahlErlaubt", Farbwahl);
                    __builder4.AddComponentParameter(225, "FarbeGewaehlt", EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, FarbeUebernehmen));
                    __builder4.AddComponentParameter(226, "FarbeZurueckgesetzt", EventCallback.Factory.Create<Farbrolle>(this, FarbeVerwerfen));
                    // Keying the diagram by view makes Blazor replace the DiagrammSvg instance
                    // when Monat, Jahr or the duration curve is switched, instead of updating the
                    // old one in place. A zone change keeps the instance but gives it a new
                    // Kennung.
                    __builder4.SetKey("w|" + AnsichtText(_wAnsicht, _wSortiert));
                    __builder4.CloseComponent();
                    __builder4.CloseElement();
                    // Explains the gaps where supply or return are missing. It is shown only while
                    // one of them is actually drawn.
                    if (WaermeVorlaufGezeigt)
                    {
                        __builder4.OpenComponent<Herleitungszeile>(227);
                        __builder4.AddComponentParameter(228, "Text", HinweisVorlaufLuecken);
                        __builder4.CloseComponent();
                    }
                }

                __builder4.CloseElement();
            }));
            __builder3.CloseComponent();
            // The cold block exists only for runs with a cold section. It has its own table,
            // optional cooling-circuit tiles and its own picture.
            if (Daten.KaelteAbschnitt)
            {
                __builder3.OpenComponent<Blattklappgruppe>(229);
                __builder3.AddComponentParameter(230, "Titel", BlockKaelte);
                __builder3.AddComponentParameter(231, "Klasse", "gebb-block gebb-block--kaelte");
                __builder3.AddAttribute(232, "ChildContent", (RenderFragment)(__builder4 => {
                    __builder4.OpenElement(233, "section");
                    __builder4.AddAttribute(234, "class", "gebb-abschnitt");
                    __builder4.AddAttribute(235, "data-seite", "kaelte");
                    __builder4.OpenComponent<Gruppenkopf>(236);
                    __builder4.AddComponentParameter(237, "Titel", GruppeKaelte);
                    __builder4.AddAttribute(238, "KindInhalt", (RenderFragment)(__builder5 => {
                        __builder5.OpenElement(239, "div");
                        __builder5.AddAttribute(240, "class", "epos-raster-huelle");
                        __builder5.OpenElement(241, "table");
                        __builder5.AddAttribute(242, "class", "epos-raster gebb-kennzahlen");
                        __builder5.OpenElement(243, "tbody");
                        __builder5.OpenElement(244, "tr");
                        __builder5.AddAttribute(245, "class", "gebb-kaelte");
                        __builder5.OpenElement(246, "td");
                        __builder5.AddContent(247, LabelKuehlbedarf);
                        __builder5.CloseElement();
                        __builder5.AddMarkupContent(248, "\n                                    ");
                        __builder5.OpenElement(249, "td");
                        __builder5.AddAttribute(250, "class", "epos-zahl");
                        __builder5.AddContent(251, Energie(Daten.KuehlenergieMwh));
                        __builder5.CloseElement();
                        __builder5.AddMarkupContent(252, "\n                                    ");
                        __builder5.OpenElement(253, "td");
                        __builder5.AddContent(254, _einheit.Text);
                        __builder5.CloseElement();
                        __builder5.CloseElement();
                        __builder5.AddMarkupContent(255, "\n                                ");
                        __builder5.OpenElement(256, "tr");
                        __builder5.AddAttribute(257, "class", "gebb-kaelte");
                        __builder5.OpenElement(258, "td");
                        __builder5.AddContent(259, LabelKaeltelastMax);
                        __builder5.CloseElement();
                        __builder5.AddMarkupContent(260, "\n                                    ");
                        __builder5.OpenElement(261, "td");
                        __builder5.AddAttribute(262, "class", "epos-zahl");
                        __builder5.AddContent(263, Zahl(Daten.KaeltelastMaxKw));
                        __builder5.CloseElement();
                        __builder5.AddMarkupContent(264, "\n                                    ");
                        __builder5.OpenElement(265, "td");
                        __builder5.AddContent(266, EinheitKw);
                        __builder5.CloseElement();
                        __builder5.CloseElement();
                        // The cold full-load hours row is skipped entirely when the value is
                        // missing, unlike the cooling-hours row below, which shows a dash instead.
                        if (Daten.VollbenutzungsstundenKaelteH is not null)
                        {
                            __builder5.OpenElement(267, "tr");
                            __builder5.AddAttribute(268, "class", "gebb-kaelte");
                            __builder5.OpenElement(269, "td");
                            __builder5.AddContent(270, LabelVollbenutzung);
                            __builder5.CloseElement();
                            __builder5.AddMarkupContent(271, "\n                                        ");
                            __builder5.OpenElement(272, "td");
                            __builder5.AddAttribute(273, "class", "epos-zahl");
                            __builder5.AddContent(274, Zahl(Daten.VollbenutzungsstundenKaelteH));
                            __builder5.CloseElement();
                            __builder5.AddMarkupContent(275, "\n                                        ");
                            __builder5.OpenElement(276, "td");
                            __builder5.AddContent(277, EinheitStunden);
                            __builder5.CloseElement();
                            __builder5.CloseElement();
                        }

                        __builder5.OpenElement(278, "tr");
                        __builder5.AddAttribute(279, "class", "gebb-kaelte");
                        __builder5.OpenElement(280, "td");
                        __builder5.AddContent(281, LabelKuehlstunden);
                        __builder5.CloseElement();
                        __builder5.AddMarkupContent(282, "\n                                    ");
                        __builder5.OpenElement(283, "td");
                        __builder5.AddAttribute(284, "class", "epos-zahl");
                        __builder5.AddContent(285, Ganzzahl(Daten.KuehlstundenH));
                        __builder5.CloseElement();
                        __builder5.AddMarkupContent(286, "\n                                    ");
                        __builder5.OpenElement(287, "td");
                        __builder5.AddContent(288, EinheitStundenZahl);
                        __builder5.CloseElement();
                        __builder5.CloseElement();
                        if (Daten.UeberhitzungsstundenH is not null)
                        {
                            __builder5.OpenElement(289, "tr");
                            __builder5.AddAttribute(290, "class", "gebb-kaelte");
                            __builder5.OpenElement(291, "td");
                            __builder5.AddContent(292, LabelUeberhitzung);
                            __builder5.CloseElement();
                            __builder5.AddMarkupContent(293, "\n                                        ");
                            __builder5.OpenElement(294, "td");
                            __builder5.AddAttribute(295, "class", "epos-zahl");
                            __builder5.AddContent(296, Ganzzahl(Daten.UeberhitzungsstundenH));
                            __builder5.CloseElement();
                            __builder5.AddMarkupContent(297, "\n                                        ");
                            __builder5.OpenElement(298, "td");
                            __builder5.AddContent(299, EinheitStundenZahl);
                            __builder5.CloseElement();
                            __builder5.CloseElement();
                        }

                        // The over-temperature figure takes two rows. The first shows the value,
                        // its unit and, when a limit exists, the coloured badge. The second shows
                        // the hours above the three thresholds. Both rows carry the informative
                        // tooltip.
                        if (Daten.UebertemperaturKh is { } ut)
                        {
                            var ampel = UebertemperaturAmpel(ut, Daten.UebertemperaturGrenzwertKh);
                            __builder5.OpenElement(300, "tr");
                            __builder5.AddAttribute(301, "class", "gebb-kaelte gebb-uebertemperatur");
                            __builder5.AddAttribute(302, "title", TooltipUebertemperatur);
                            __builder5.OpenElement(303, "td");
                            __builder5.AddContent(304, LabelUebertemperatur);
                            __builder5.CloseElement();
                            __builder5.AddMarkupContent(305, "\n                                        ");
                            __builder5.OpenElement(306, "td");
                            __builder5.AddAttribute(307, "class", "epos-zahl");
                            __builder5.AddContent(308, Kh0(ut));
                            __builder5.CloseElement();
                            __builder5.AddMarkupContent(309, "\n                                        ");
                            __builder5.OpenElement(310, "td");
                            __builder5.AddContent(311, EinheitKhJahr);

                            // An empty colour means there is no limit, so no badge is rendered and
                            // only the value and unit remain.
                            if (ampel.Farbe.Length > 0)
                            {
                                __builder5.OpenElement(312, "span");
                                __builder5.AddAttribute(313, "class", "gebb-uebertemperatur-ampel gebb-uebertemperatur-ampel--" + ampel.Farbe);
                                __builder5.AddAttribute(314, "data-ampel", ampel.Farbe);
                                __builder5.AddContent(315, ampel.Text);
                                __builder5.CloseElement();
                            }

                            __builder5.CloseElement();
                            __builder5.CloseElement();
                            __builder5.AddMarkupContent(316, "\n                                    ");
                            __builder5.OpenElement(317, "tr");
                            __builder5.AddAttribute(318, "class", "gebb-kaelte gebb-uebertemperatur-stunden");
                            __builder5.AddAttribute(319, "title", TooltipUebertemperatur);
                            __builder5.OpenElement(320, "td");
                            __builder5.AddContent(321, LabelUebertemperaturStunden);
                            __builder5.CloseElement();
                            __builder5.AddMarkupContent(322, "\n                                        ");
                            __builder5.OpenElement(323, "td");
                            __builder5.AddAttribute(324, "class", "epos-zahl");
                            // The three threshold counts are joined with slashes. Each one falls
                            // back to LeerText on its own, so a partial set shows dashes in place.
                            __builder5.AddContent(325, $"{Ganzzahl(Daten.UebertemperaturStunden0H)} / {Ganzzahl(Daten.UebertemperaturStunden2H)} / {Ganzzahl(Daten.UebertemperaturStunden4H)}");
                            __builder5.CloseElement();
                            __builder5.AddMarkupContent(326, "\n                                        ");
                            __builder5.OpenElement(327, "td");
                            __builder5.AddContent(328, EinheitStundenZahl);
                            __builder5.CloseElement();
                            __builder5.CloseElement();
                        }

                        // Simultaneous heating and cooling hours are shown here whenever they
                        // exist. The derivation line under the zone table additionally needs a
                        // positive count and both energies.
                        if (Daten.StundenHeizenUndKuehlenH is { } gkt)
                        {
                            __builder5.OpenElement(329, "tr");
                            __builder5.AddAttribute(330, "class", "gebb-kaelte");
                            __builder5.OpenElement(331, "td");
                            __builder5.AddContent(332, LabelHeizenUndKuehlen);
                            __builder5.CloseElement();
                            __builder5.AddMarkupContent(333, "\n                                        ");
                            __builder5.OpenElement(334, "td");
                            __builder5.AddAttribute(335, "class", "epos-zahl");
                            __builder5.AddContent(336, Ganzzahl(gkt));
                            __builder5.CloseElement();
                            __builder5.AddMarkupContent(337, "\n                                        ");
                            __builder5.OpenElement(338, "td");
                            __builder5.AddContent(339, EinheitStundenZahl);
                            __builder5.CloseElement();
                            __builder5.CloseElement();
                        }

                        __builder5.CloseElement();
                        __builder5.CloseElement();
                        __builder5.CloseElement();
                        // Each derivation line from Daten becomes its own hint under the cold
                        // table, in list order. An empty list adds nothing.
                        foreach (var zeile in Daten.KaelteHerleitung)
                        {
                            __builder5.OpenComponent<Herleitungszeile>(340);
                            __builder5.AddComponentParameter(341, "Text", zeile);
                            __builder5.CloseComponent();
                        }
                    }));
                    __builder4.CloseComponent();
                    // Cooling supply/return and limited-transfer tiles appear only when the
                    // building is coupled to a cooling circuit. Their source lines come from
                    // Daten.
                    if (Daten.IstKuehlgekoppelt)
                    {
                        __builder4.OpenElement(342, "div");
                        __builder4.AddAttribute(343, "class", "gebb-kuehlkreis");
                        __builder4.OpenComponent<Kachelraster>(344);
                        __builder4.AddAttribute(345, "KindInhalt", (RenderFragment)(__builder5 => {
                            __builder5.OpenComponent<Kennzahlkachel>(346);
                            __builder5.AddComponentParameter(347, "Titel", KachelKuehlvorlauf);
                            __builder5.AddComponentParameter(348, "Wert", KuehlvorlaufWert);
                            __builder5.AddComponentParameter(349, "Quelle", Daten.Kuehlkreiszeile);
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(350, "\n                            ");
                            __builder5.OpenComponent<Kennzahlkachel>(351);
                            __builder5.AddComponentParameter(352, "Titel", KachelKuehlBegrenzt);
                            __builder5.AddComponentParameter(353, "Wert", KuehlBegrenztWert);
                            __builder5.AddComponentParameter(354, "Quelle", Daten.KuehlBegrenztzeile);
                            __builder5.CloseComponent();
                        }));
                        __builder4.CloseComponent();
                        __builder4.CloseElement();
                    }

                    // The cold picture needs its own delegate and must not be carried by the card.
                    // In either case, the series bar and hints below go with it.
                    if (BildauftragKaelteblock is not null && !BilderInKarte)
                    {
                        if (KaelteReihenleisteDa)
                        {
                            __builder4.OpenElement(355, "div");
                            __builder4.AddAttribute(356, "class", "epos-leiste gebb-reihen");
                            __builder4.AddAttribute(357, "data-block", "kaelte");
                            __builder4.OpenElement(358, "span");
                            __builder4.AddAttribute(359, "class", "gebb-reihen-titel");
                            __builder4.AddContent(360, LabelReihen);
                            __builder4.CloseElement();
                            // The cold switches have no zone restriction, so each one is always
                            // enabled and reflects _kReihen directly.
                            foreach (var r in KaelteReihen)
                            {
                                var reihe = r;
                                __builder4.OpenElement(361, "span");
                                __builder4.AddAttribute(362, "class", "gebb-reihe");
                                __builder4.AddAttribute(363, "data-reihe", reihe);
                                __builder4.OpenComponent<EPOS.UI.Standards.Schalter>(364);
                                __builder4.AddComponentParameter(365, "Bezeichnung", Reihenname(reihe, true));
                                __builder4.AddComponentParameter(366, "Wert", _kReihen.Contains(reihe));
                                __builder4.AddComponentParameter(367, "WertChanged", EventCallback.Factory.Create<bool>(this, (bool w) => ReiheSetzen(_kReihen, reihe, w)));
                                __builder4.CloseComponent();
                                __builder4.CloseElement();
                            }

                            __builder4.CloseElement();
                        }

                        __builder4.OpenElement(368, "div");
                        __builder4.AddAttribute(369, "class", "gebb-bild");
                        __builder4.AddAttribute(370, "data-block", "kaelte");
                        __builder4.AddAttribute(371, "data-ansicht", AnsichtText(_kAnsicht, _kSortiert));
                        __builder4.OpenComponent<DiagrammSvg>(372);
                        // Reading Kaeltemodell goes through the same cache as the heat picture,
                        // under block "k" and with zone −1.
                        __builder4.AddComponentParameter(373, "Modell", Kaeltemodell);
                        __builder4.AddComponentParameter(374, "Kennung", "gebaeude-kaelte");
                        __builder4.AddComponentParameter(375, "Bezeichnung", BildtextKaelteAktuell);
                        __builder4.AddComponentParameter(376, "PlatzhalterText", PlatzhalterBild);
                        __builder4.AddComponentParameter(377, "Einheit", _kAnsicht == Bildansicht.Monat ? _einheit.Text : EinheitKw);
                        __builder4.AddComponentParameter(378, "EinheitRechts", "°C");
                        __builder4.AddComponentParameter(379, "Leistenwahl", Bildleiste(true));
                        __builder4.AddComponentParameter(380, "Palette", Farbpalette.Aktuell);
                        __builder4.AddComponentParameter(381, "FarbwahlErlaubt", Farbwahl);
                        __builder4.AddComponentParameter(382, "FarbeGewaehlt", EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, FarbeUebernehmen));
                        __builder4.AddComponentParameter(383, "FarbeZurueckgesetzt", EventCallback.Factory.Create<Farbrolle>(this, FarbeVerwerfen));
                        // Same keying as the heat diagram: a view change replaces the cold
                        // DiagrammSvg instance.
                        __builder4.SetKey("k|" + AnsichtText(_kAnsicht, _kSortiert));
                        __builder4.CloseComponent();
                        __builder4.CloseElement();
                        // Because the cold picture is always requested for the whole building, a
                        // selected zone gets this hint instead of a zone-specific picture.
                        if (_bildzone > 0)
                        {
                            __builder4.OpenComponent<Herleitungszeile>(384);
                            __builder4.AddComponentParameter(385, "Text", HinweisKaelteNurGebaeude);
                            __builder4.CloseComponent();
                        }

                        if (KaelteVorlaufGezeigt)
                        {
                            __builder4.OpenComponent<Herleitungszeile>(386);
                            __builder4.AddComponentParameter(387, "Text", HinweisKuehlvorlaufLuecken);
                            __builder4.CloseComponent();
                        }
                    }

                    __builder4.CloseElement();
                }));
                __builder3.CloseComponent();
            }

            // Needs at least twelve heating values. Exactly twelve rows are rendered, and any
            // extra entries are ignored.
            if (Daten.MonatswerteMwh.Count >= 12)
            {
                __builder3.OpenComponent<Blattklappgruppe>(388);
                __builder3.AddComponentParameter(389, "Titel", BlockMonate);
                __builder3.AddComponentParameter(390, "Klasse", "gebb-block gebb-block--monate");
                __builder3.AddAttribute(391, "ChildContent", (RenderFragment)(__builder4 => {
                    __builder4.OpenElement(392, "div");
                    __builder4.AddAttribute(393, "class", "epos-raster-huelle");
                    __builder4.OpenElement(394, "table");
                    __builder4.AddAttribute(395, "class", "epos-raster gebb-monate");
                    // The header row exists only when the cooling column does. A heating-only
                    // table has no header at all.
                    if (KuehlspalteDa)
                    {
                        __builder4.OpenElement(396, "thead");
                        __builder4.OpenElement(397, "tr");
                        __builder4.AddMarkupContent(398, "<th></th>\n                                ");
                        __builder4.OpenElement(399, "th");
                        __builder4.AddContent(400, SpalteHeizung);
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(401, "\n                                ");
                        __builder4.OpenElement(402, "th");
                        __builder4.AddContent(403, SpalteKuehlung);
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(404, "\n                                <th></th>");
                        __builder4.CloseElement();
                        __builder4.CloseElement();
                    }

                    __builder4.OpenElement(405, "tbody");
                    // Each row shows the month label, the heating value, the optional cooling
                    // value and the unit text, all in the current unit.
                    for (int m = 0; m < 12; m++)
                    {
                        var mm = m;
                        __builder4.OpenElement(406, "tr");
                        __builder4.OpenElement(407, "td");
                        __builder4.AddContent(408, Monatsname(mm));
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(409, "\n                                ");
                        __builder4.OpenElement(410, "td");
                        __builder4.AddAttribute(411, "class", "epos-zahl");
                        __builder4.AddContent(412, Monatswert(mm));
                        __builder4.CloseElement();
                        if (KuehlspalteDa)
                        {
                            __builder4.OpenElement(413, "td");
                            __builder4.AddAttribute(414, "class", "epos-zahl gebb-kaelte-monat");
                            __builder4.AddContent(415, Kuehlmonatswert(mm));
                            __builder4.CloseElement();
                        }

                        __builder4.OpenElement(416, "td");
                        __builder4.AddContent(417, _einheit.Text);
                        __builder4.CloseElement();
                        __builder4.CloseElement();
                    }

                    __builder4.CloseElement();
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                }));
                __builder3.CloseComponent();
            }

            // The comfort block starts collapsed. Its four parts are rendered independently, each
            // under its own condition.
            if (KomfortblockDa)
            {
                __builder3.OpenComponent<Blattklappgruppe>(418);
                __builder3.AddComponentParameter(419, "Titel", BlockKomfort);
                __builder3.AddComponentParameter(420, "VorgabeZu", true);
                __builder3.AddComponentParameter(421, "Klasse", "gebb-block gebb-block--komfort");
                __builder3.AddAttribute(422, "ChildContent", (RenderFragment)(__builder4 => {
                    if (KomfortkachelnDa)
                    {
                        __builder4.OpenElement(423, "div");
                        __builder4.AddAttribute(424, "class", "gebb-komfort");
                        // Tells styling whether comfort figures were collected ("erhoben") or not
                        // ("ohne"). The tiles are shown in both cases, with dashes for missing
                        // values.
                        __builder4.AddAttribute(425, "data-komfort", Daten.KomfortErhoben ? "erhoben" : "ohne");
                        __builder4.OpenComponent<Kachelraster>(426);
                        __builder4.AddAttribute(427, "KindInhalt", (RenderFragment)(__builder5 => {
                            __builder5.OpenComponent<Kennzahlkachel>(428);
                            __builder5.AddComponentParameter(429, "Titel", KachelKomfortStunden);
                            __builder5.AddComponentParameter(430, "Wert", Stunden(Daten.KomfortUnterschreitungsstundenH));
                            __builder5.AddComponentParameter(431, "Quelle", QuelleKomfort);
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(432, "\n                            ");
                            __builder5.OpenComponent<Kennzahlkachel>(433);
                            __builder5.AddComponentParameter(434, "Titel", KachelKomfortKelvin);
                            __builder5.AddComponentParameter(435, "Wert", Kelvinstunden(Daten.KomfortKelvinstundenKh));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(436, "\n                            ");
                            __builder5.OpenComponent<Kennzahlkachel>(437);
                            __builder5.AddComponentParameter(438, "Titel", KachelKomfortStrecke);
                            __builder5.AddComponentParameter(439, "Wert", Stunden(Daten.KomfortLaengsteStreckeH));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(440, "\n                            ");
                            __builder5.OpenComponent<Kennzahlkachel>(441);
                            __builder5.AddComponentParameter(442, "Titel", KachelRestbedarf);
                            __builder5.AddComponentParameter(443, "Wert", RestbedarfWert);
                            __builder5.AddComponentParameter(444, "Quelle", QuelleRestbedarf);
                            __builder5.CloseComponent();
                            // The two cooling comfort tiles appear together, keyed on the overrun
                            // hours alone. Missing cooling Kelvin hours then show as a dash.
                            if (Daten.KomfortUeberschreitungsstundenH is not null)
                            {
                                __builder5.OpenComponent<Kennzahlkachel>(445);
                                __builder5.AddComponentParameter(446, "Titel", KachelKomfortUeber);
                                __builder5.AddComponentParameter(447, "Wert", Stunden(Daten.KomfortUeberschreitungsstundenH));
                                __builder5.CloseComponent();
                                __builder5.AddMarkupContent(448, "\n                                ");
                                __builder5.OpenComponent<Kennzahlkachel>(449);
                                __builder5.AddComponentParameter(450, "Titel", KachelKomfortKelvinKuehl);
                                __builder5.AddComponentParameter(451, "Wert", Kelvinstunden(Daten.KomfortKelvinstundenKuehlungKh));
                                __builder5.CloseComponent();
                            }

                            // The demand-concept tile and the schedule-limited hours tile come as
                            // a pair whenever a demand concept is named.
                            if (Daten.Bedarfsbegriff.Length > 0)
                            {
                                __builder5.OpenComponent<Kennzahlkachel>(452);
                                __builder5.AddComponentParameter(453, "Titel", KachelBedarfsbegriff);
                                __builder5.AddComponentParameter(454, "Wert", Daten.Bedarfsbegriff);
                                __builder5.CloseComponent();
                                __builder5.AddMarkupContent(455, "\n                                ");
                                __builder5.OpenComponent<Kennzahlkachel>(456);
                                __builder5.AddComponentParameter(457, "Titel", KachelFahrplanBegrenzt);
                                __builder5.AddComponentParameter(458, "Wert", Stunden(Daten.FahrplanBegrenztStundenH));
                                __builder5.CloseComponent();
                            }
                        }));
                        __builder4.CloseComponent();
                        // When no comfort figures were collected, a hint explains the dashes in
                        // the tiles above.
                        if (!Daten.KomfortErhoben)
                        {
                            __builder4.OpenComponent<Herleitungszeile>(459);
                            __builder4.AddComponentParameter(460, "Text", HinweisKomfortOhne);
                            __builder4.CloseComponent();
                        }

                        __builder4.CloseElement();
                    }

                    // Ak3 tiles appear only when Ak3 figures were collected. Each tile falls back
                    // to a dash on its own.
                    if (Daten.Ak3Erhoben)
                    {
                        __builder4.OpenElement(461, "div");
                        __builder4.AddAttribute(462, "class", "gebb-ak3");
                        __builder4.OpenComponent<Kachelraster>(463);
                        __builder4.AddAttribute(464, "KindInhalt", (RenderFragment)(__builder5 => {
                            __builder5.OpenComponent<Kennzahlkachel>(465);
                            __builder5.AddComponentParameter(466, "Titel", KachelAk3Durchlaeufe);
                            __builder5.AddComponentParameter(467, "Wert", Ak3DurchlaeufeWert);
                            __builder5.AddComponentParameter(468, "Quelle", QuelleAk3);
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(469, "\n                            ");
                            __builder5.OpenComponent<Kennzahlkachel>(470);
                            __builder5.AddComponentParameter(471, "Titel", KachelAk3Fallwechsel);
                            __builder5.AddComponentParameter(472, "Wert", Anzahl(Daten.Ak3Fallwechsel));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(473, "\n                            ");
                            __builder5.OpenComponent<Kennzahlkachel>(474);
                            __builder5.AddComponentParameter(475, "Titel", KachelAk3Schranke);
                            __builder5.AddComponentParameter(476, "Wert", Stunden(Daten.Ak3SchrankeStundenH));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(477, "\n                            ");
                            __builder5.OpenComponent<Kennzahlkachel>(478);
                            __builder5.AddComponentParameter(479, "Titel", KachelAk3SpeicherLeer);
                            __builder5.AddComponentParameter(480, "Wert", Stunden(Daten.Ak3SpeicherLeerStundenH));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(481, "\n                            ");
                            __builder5.OpenComponent<Kennzahlkachel>(482);
                            __builder5.AddComponentParameter(483, "Titel", KachelAk3Restbedarf);
                            __builder5.AddComponentParameter(484, "Wert", Stunden(Daten.Ak3RestbedarfStundenH));
                            __builder5.CloseComponent();
                        }));
                        __builder4.CloseComponent();
                        __builder4.CloseElement();
                    }

                    // One grid gathers up to three independent groups: zone lock, Ak3 cold and
                    // cooling curve. Each group appears only when its own figures were collected.
                    if (Daten.ZonensperreErhoben || Daten.Ak3KaelteErhoben || Daten.KuehlkurveErhoben)
                    {
                        __builder4.OpenElement(485, "div");
                        __builder4.AddAttribute(486, "class", "gebb-ak3k");
                        __builder4.OpenComponent<Kachelraster>(487);
                        __builder4.AddAttribute(488, "KindInhalt", (RenderFragment)(__builder5 => {
                            if (Daten.ZonensperreErhoben)
                            {
                                __builder5.OpenComponent<Kennzahlkachel>(489);
                                __builder5.AddComponentParameter(490, "Titel", KachelZonensperreTage);
                                __builder5.AddComponentParameter(491, "Wert", Anzahl(Daten.ZonensperreTage));
                                __builder5.AddComponentParameter(492, "Quelle", QuelleZonensperre);
                                __builder5.CloseComponent();
                                __builder5.AddMarkupContent(493, "\n                                ");
                                __builder5.OpenComponent<Kennzahlkachel>(494);
                                __builder5.AddComponentParameter(495, "Titel", KachelZonensperreGesperrt);
                                __builder5.AddComponentParameter(496, "Wert", GesperrtWert);
                                __builder5.CloseComponent();
                            }

                            if (Daten.Ak3KaelteErhoben)
                            {
                                __builder5.OpenComponent<Kennzahlkachel>(497);
                                __builder5.AddComponentParameter(498, "Titel", KachelAk3Kaelteschranke);
                                __builder5.AddComponentParameter(499, "Wert", Stunden(Daten.Ak3KaelteschrankeStundenH));
                                __builder5.AddComponentParameter(500, "Quelle", QuelleAk3Kaelte);
                                __builder5.CloseComponent();
                                __builder5.AddMarkupContent(501, "\n                                ");
                                __builder5.OpenComponent<Kennzahlkachel>(502);
                                __builder5.AddComponentParameter(503, "Titel", KachelAk3Umschaltung);
                                __builder5.AddComponentParameter(504, "Wert", Stunden(Daten.Ak3UmschaltStundenH));
                                __builder5.CloseComponent();
                                __builder5.AddMarkupContent(505, "\n                                ");
                                __builder5.OpenComponent<Kennzahlkachel>(506);
                                __builder5.AddComponentParameter(507, "Titel", KachelAk3Kaelterest);
                                __builder5.AddComponentParameter(508, "Wert", KaelterestWert);
                                __builder5.CloseComponent();
                            }

                            if (Daten.KuehlkurveErhoben)
                            {
                                __builder5.OpenComponent<Kennzahlkachel>(509);
                                __builder5.AddComponentParameter(510, "Titel", KachelKuehlkurveVorlauf);
                                __builder5.AddComponentParameter(511, "Wert", KuehlkurveVorlaufWert);
                                __builder5.AddComponentParameter(512, "Quelle", QuelleKuehlkurve);
                                __builder5.CloseComponent();
                                __builder5.AddMarkupContent(513, "\n                                ");
                                __builder5.OpenComponent<Kennzahlkachel>(514);
                                __builder5.AddComponentParameter(515, "Titel", KachelKuehlkurveAbsenkung);
                                __builder5.AddComponentParameter(516, "Wert", Kelvinstunden(Daten.KuehlkurveAbsenkungKh));
                                __builder5.CloseComponent();
                                __builder5.AddMarkupContent(517, "\n                                ");
                                __builder5.OpenComponent<Kennzahlkachel>(518);
                                __builder5.AddComponentParameter(519, "Titel", KachelKuehlkurveGrenze);
                                __builder5.AddComponentParameter(520, "Wert", Stunden(Daten.KuehlkurveVorlaufgrenzeStundenH));
                                __builder5.CloseComponent();
                            }
                        }));
                        __builder4.CloseComponent();
                        __builder4.CloseElement();
                    }

                    // The comfort-week picture is fetched once, through Komfortwochenmodell. It
                    // has no view switch, and its hint is shown even when HinweisKomfortwoche is
                    // empty.
                    if (BildauftragKomfortwoche is not null)
                    {
                        __builder4.OpenElement(521, "div");
                        __builder4.AddAttribute(522, "class", "gebb-bild");
                        __builder4.AddAttribute(523, "data-block", "komfort");
                        __builder4.OpenComponent<DiagrammSvg>(524);
                        __builder4.AddComponentParameter(525, "Modell", Komfortwochenmodell);
                        __builder4.AddComponentParameter(526, "Kennung", "gebaeude-komfortwoche");
                        __builder4.AddComponentParameter(527, "Bezeichnung", BildtextKomfortwoche);
                        __builder4.AddComponentParameter(528, "PlatzhalterText", PlatzhalterBild);
                        __builder4.AddComponentParameter(529, "Einheit", "°C");
                        __builder4.AddComponentParameter(530, "Palette", Farbpalette.Aktuell);
                        __builder4.AddComponentParameter(531, "FarbwahlErlaubt", Farbwahl);
                        __builder4.AddComponentParameter(532, "FarbeGewaehlt", EventCallback.Factory.Create<(Farbrolle, Farbe)>(this, FarbeUebernehmen));
                        __builder4.AddComponentParameter(533, "FarbeZurueckgesetzt", EventCallback.Factory.Create<Farbrolle>(this, FarbeVerwerfen));
                        __builder4.CloseComponent();
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(534, "\n                ");
                        __builder4.OpenComponent<Herleitungszeile>(535);
                        __builder4.AddComponentParameter(536, "Text", HinweisKomfortwoche);
                        __builder4.CloseComponent();
                    }
                }));
                __builder3.CloseComponent();
            }

            // The zone table needs at least two zones. Its optional columns are switched on when
            // any zone has the data, and the same flags drive the header and every row, so the
            // columns stay aligned.
            if (Daten.Zonen.Count >= 2)
            {
                __builder3.OpenComponent<Blattklappgruppe>(537);
                __builder3.AddComponentParameter(538, "Titel", ZonenTexte.Gruppe);
                __builder3.AddComponentParameter(539, "VorgabeZu", true);
                __builder3.AddComponentParameter(540, "Klasse", "gebb-block gebb-block--zonen");
                __builder3.AddAttribute(541, "ChildContent", (RenderFragment)(__builder4 => {
                    __builder4.OpenElement(542, "div");
                    __builder4.AddAttribute(543, "class", "epos-raster-huelle");
                    __builder4.OpenElement(544, "table");
                    __builder4.AddAttribute(545, "class", "epos-raster gebb-zonen");
                    __builder4.OpenElement(546, "thead");
                    __builder4.OpenElement(547, "tr");
                    __builder4.OpenElement(548, "th");
                    __builder4.AddContent(549, ZonenTexte.SpalteZone);
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(550, "\n                            ");
                    __builder4.OpenElement(551, "th");
                    __builder4.AddContent(552, ZonenTexte.SpalteBeheizt);
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(553, "\n                            ");
                    __builder4.OpenElement(554, "th");
                    __builder4.AddAttribute(555, "class", "epos-zahl");
                    __builder4.AddContent(556, Kennzahltext(ZonenTexte.SpalteHeizwaerme, _einheit.Text));
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(557, "\n                            ");
                    __builder4.OpenElement(558, "th");
                    __builder4.AddAttribute(559, "class", "epos-zahl");
                    __builder4.AddContent(560, Kennzahltext(ZonenTexte.SpalteMaxLast, EinheitKw));
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(561, "\n                            ");
                    __builder4.OpenElement(562, "th");
                    __builder4.AddAttribute(563, "class", "epos-zahl");
                    __builder4.AddContent(564, Kennzahltext(ZonenTexte.SpalteRaumtemperatur, "°C"));
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(565, "\n                            ");
                    __builder4.OpenElement(566, "th");
                    __builder4.AddAttribute(567, "class", "epos-zahl");
                    __builder4.AddContent(568, Kennzahltext(ZonenTexte.SpalteUeberhitzung, EinheitStundenZahl));
                    __builder4.CloseElement();
                    if (ZonenMitUebertemperatur)
                    {
                        __builder4.OpenElement(569, "th");
                        __builder4.AddAttribute(570, "class", "epos-zahl");
                        __builder4.AddAttribute(571, "title", TooltipUebertemperatur);
                        __builder4.AddContent(572, Kennzahltext(ZonenTexte.SpalteUebertemperatur, EinheitKhJahr));
                        __builder4.CloseElement();
                    }

                    if (ZonenMitNachtauskuehlung)
                    {
                        __builder4.OpenElement(573, "th");
                        __builder4.AddAttribute(574, "class", "epos-zahl");
                        __builder4.AddContent(575, Kennzahltext(ZonenTexte.SpalteNachtauskuehlung, EinheitStundenZahl));
                        __builder4.CloseElement();
                    }

                    if (ZonenMitKaelte)
                    {
                        __builder4.OpenElement(576, "th");
                        __builder4.AddAttribute(577, "class", "epos-zahl");
                        __builder4.AddContent(578, Kennzahltext(ZonenTexte.SpalteKaelte, _einheit.Text));
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(579, "\n                                ");
                        __builder4.OpenElement(580, "th");
                        __builder4.AddAttribute(581, "class", "epos-zahl");
                        __builder4.AddContent(582, Kennzahltext(ZonenTexte.SpalteKaeltespitze, EinheitKw));
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(583, "\n                                ");
                        __builder4.OpenElement(584, "th");
                        __builder4.AddAttribute(585, "class", "epos-zahl");
                        __builder4.AddContent(586, Kennzahltext(ZonenTexte.SpalteKuehlstunden, EinheitStundenZahl));
                        __builder4.CloseElement();
                    }

                    if (ZonenMitHeizkreis)
                    {
                        __builder4.OpenElement(587, "th");
                        __builder4.AddAttribute(588, "class", "epos-zahl");
                        __builder4.AddContent(589, Kennzahltext(ZonenTexte.SpalteVorlauf, "°C"));
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(590, "\n                                ");
                        __builder4.OpenElement(591, "th");
                        __builder4.AddAttribute(592, "class", "epos-zahl");
                        __builder4.AddContent(593, Kennzahltext(ZonenTexte.SpalteRuecklauf, "°C"));
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(594, "\n                                ");
                        __builder4.OpenElement(595, "th");
                        __builder4.AddAttribute(596, "class", "epos-zahl");
                        __builder4.AddContent(597, Kennzahltext(ZonenTexte.SpalteBegrenzt, EinheitStundenZahl));
                        __builder4.CloseElement();
                    }

                    __builder4.CloseElement();
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(598, "\n                    ");
                    __builder4.OpenElement(599, "tbody");
                    for (int i = 0; i < Daten.Zonen.Count; i++)
                    {
                        var z = Daten.Zonen[i];
                        __builder4.OpenElement(600, "tr");
                        // Unheated zones get a marker class for styling, while heated ones get an
                        // empty class string.
                        __builder4.AddAttribute(601, "class", z.IstBeheizt ? "" : "gebb-zone-unbeheizt");
                        // Rows are keyed by position, so a reordered zone list is matched by
                        // index, not by zone identity.
                        __builder4.SetKey(i);
                        __builder4.OpenElement(602, "td");
                        __builder4.AddContent(603, z.Name);
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(604, "\n                                ");
                        __builder4.OpenElement(605, "td");
                        __builder4.AddContent(606, z.IstBeheizt ? ZonenTexte.BeheiztJa : ZonenTexte.BeheiztNein);
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(607, "\n                                ");
                        __builder4.OpenElement(608, "td");
                        __builder4.AddAttribute(609, "class", "epos-zahl");
                        __builder4.AddContent(610, Energie(z.HeizwaermeMwh));
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(611, "\n                                ");
                        __builder4.OpenElement(612, "td");
                        __builder4.AddAttribute(613, "class", "epos-zahl");
                        __builder4.AddContent(614, Zahl(z.MaxLastKw));
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(615, "\n                                ");
                        __builder4.OpenElement(616, "td");
                        __builder4.AddAttribute(617, "class", "epos-zahl");
                        __builder4.AddContent(618, Zahl(z.MittlereRaumtemperaturC));
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(619, "\n                                ");
                        __builder4.OpenElement(620, "td");
                        __builder4.AddAttribute(621, "class", "epos-zahl");
                        __builder4.AddContent(622, Ganzzahl(z.UeberhitzungsstundenH));
                        __builder4.CloseElement();
                        if (ZonenMitUebertemperatur)
                        {
                            // Zones without a value get an empty badge, so the cell has no colour
                            // class and an empty title. Zones with a value use their own limit,
                            // which may differ from the building's limit.
                            var ampel = z.UebertemperaturKh is { } kh
                                ? UebertemperaturAmpel(kh, z.UebertemperaturGrenzwertKh)
                                : ("", "");
                            __builder4.OpenElement(623, "td");
                            __builder4.AddAttribute(624, "class", "epos-zahl gebb-zone-uebertemperatur" + (ampel.Item1.Length > 0 ? " gebb-uebertemperatur-ampel--" + ampel.Item1 : ""));
                            __builder4.AddAttribute(625, "title", ampel.Item2);
                            __builder4.AddContent(626, Kh0(z.UebertemperaturKh));
                            __builder4.CloseElement();
                        }

                        if (ZonenMitNachtauskuehlung)
                        {
                            __builder4.OpenElement(627, "td");
                            __builder4.AddAttribute(628, "class", "epos-zahl");
                            __builder4.AddContent(629, Ganzzahl(z.NachtauskuehlstundenH));
                            __builder4.CloseElement();
                        }

                        if (ZonenMitKaelte)
                        {
                            __builder4.OpenElement(630, "td");
                            __builder4.AddAttribute(631, "class", "epos-zahl gebb-zone-kaelte");
                            __builder4.AddContent(632, Energie(z.KaeltebedarfMwh));
                            __builder4.CloseElement();
                            __builder4.AddMarkupContent(633, "\n                                    ");
                            __builder4.OpenElement(634, "td");
                            __builder4.AddAttribute(635, "class", "epos-zahl");
                            __builder4.AddContent(636, Zahl(z.KaeltespitzeKw));
                            __builder4.CloseElement();
                            __builder4.AddMarkupContent(637, "\n                                    ");
                            __builder4.OpenElement(638, "td");
                            __builder4.AddAttribute(639, "class", "epos-zahl");
                            __builder4.AddContent(640, Ganzzahl(z.KuehlstundenH));
                            __builder4.CloseElement();
                        }

                        if (ZonenMitHeizkreis)
                        {
                            __builder4.OpenElement(641, "td");
                            __builder4.AddAttribute(642, "class", "epos-zahl");
                            __builder4.AddContent(643, Temperatur(z.VorlaufMittelC));
                            __builder4.CloseElement();
                            __builder4.AddMarkupContent(644, "\n                                    ");
                            __builder4.OpenElement(645, "td");
                            __builder4.AddAttribute(646, "class", "epos-zahl");
                            __builder4.AddContent(647, Temperatur(z.RuecklaufMittelC));
                            __builder4.CloseElement();
                            __builder4.AddMarkupContent(648, "\n                                    ");
                            __builder4.OpenElement(649, "td");
                            __builder4.AddAttribute(650, "class", "epos-zahl");
                            __builder4.AddContent(651, Stunden(z.UebergabeBegrenztH));
                            __builder4.CloseElement();
                        }

                        __builder4.CloseElement();
                    }

                    __builder4.CloseElement();
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(652, "\n            ");
                    // The general zone derivation line is always shown under the table. The
                    // simultaneous-operation line and the transfer line follow only under their
                    // own conditions.
                    __builder4.OpenComponent<Herleitungszeile>(653);
                    __builder4.AddComponentParameter(654, "Text", ZonenTexte.Herleitung);
                    __builder4.CloseComponent();
                    if (Gleichzeitigzeile is { } gz)
                    {
                        __builder4.OpenComponent<Herleitungszeile>(655);
                        __builder4.AddComponentParameter(656, "Text", gz);
                        __builder4.CloseComponent();
                    }

                    if (ZonenMitHeizkreis)
                    {
                        __builder4.OpenComponent<Herleitungszeile>(657);
                        __builder4.AddComponentParameter(658, "Text", ZonenTexte.HerleitungUebergabe);
                        __builder4.CloseComponent();
                    }
                }));
                __builder3.CloseComponent();
            }

            // The comparison needs a second record. Each row puts the daily-balance value, the VDI
            // 6007 value and their percentage difference side by side.
            if (Daten.Vergleich is not null)
            {
                __builder3.OpenComponent<Blattklappgruppe>(659);
                __builder3.AddComponentParameter(660, "Titel", GruppeVergleich);
                __builder3.AddComponentParameter(661, "VorgabeZu", true);
                __builder3.AddComponentParameter(662, "Klasse", "gebb-block gebb-block--vergleich");
                __builder3.AddAttribute(663, "ChildContent", (RenderFragment)(__builder4 => {
                    __builder4.OpenElement(664, "div");
                    __builder4.AddAttribute(665, "class", "epos-raster-huelle");
                    __builder4.OpenElement(666, "table");
                    __builder4.AddAttribute(667, "class", "epos-raster gebb-vergleich");
                    __builder4.OpenElement(668, "thead");
                    __builder4.OpenElement(669, "tr");
                    __builder4.OpenElement(670, "th");
                    __builder4.AddContent(671, SpalteKennzahl);
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(672, "\n                            ");
                    __builder4.OpenElement(673, "th");
                    __builder4.AddContent(674, SpalteTagesbilanz);
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(675, "\n                            ");
                    __builder4.OpenElement(676, "th");
                    __builder4.AddContent(677, SpalteVdi6007);
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(678, "\n                            ");
                    __builder4.OpenElement(679, "th");
                    __builder4.AddContent(680, SpalteAbweichung);
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(681, "\n                    ");
                    __builder4.OpenElement(682, "tbody");
                    __builder4.OpenElement(683, "tr");
                    __builder4.OpenElement(684, "td");
                    // Heat demand in the chosen unit for both methods. The difference is computed
                    // from the raw MWh values, so it is the same in every unit.
                    __builder4.AddContent(685, Kennzahltext(LabelHeizwaerme, _einheit.Text));
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(686, "\n                            ");
                    __builder4.OpenElement(687, "td");
                    __builder4.AddAttribute(688, "class", "epos-zahl");
                    __builder4.AddContent(689, Energie(Tagesbilanzsatz.HeizwaermeMwh));
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(690, "\n                            ");
                    __builder4.OpenElement(691, "td");
                    __builder4.AddAttribute(692, "class", "epos-zahl");
                    __builder4.AddContent(693, Energie(Vdisatz.HeizwaermeMwh));
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(694, "\n                            ");
                    __builder4.OpenElement(695, "td");
                    __builder4.AddAttribute(696, "class", "epos-zahl");
                    __builder4.AddContent(697, Abweichung(Tagesbilanzsatz.HeizwaermeMwh, Vdisatz.HeizwaermeMwh));
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(698, "\n                        ");
                    __builder4.OpenElement(699, "tr");
                    __builder4.OpenElement(700, "td");
                    __builder4.AddContent(701, Kennzahltext(LabelSpitzeStunde, EinheitKw));
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(702, "\n                            ");
                    __builder4.OpenElement(703, "td");
                    __builder4.AddAttribute(704, "class", "epos-zahl");
                    __builder4.AddContent(705, Zahl(Tagesbilanzsatz.MaxLastKw));
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(706, "\n                            ");
                    __builder4.OpenElement(707, "td");
                    __builder4.AddAttribute(708, "class", "epos-zahl");
                    __builder4.AddContent(709, Zahl(Vdisatz.MaxLastKw));
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(710, "\n                            ");
                    __builder4.OpenElement(711, "td");
                    __builder4.AddAttribute(712, "class", "epos-zahl");
                    // Peak hourly load in kW for both methods. Abweichung returns a dash when the
                    // daily-balance peak is exactly zero.
                    __builder4.AddContent(713, Abweichung(Tagesbilanzsatz.MaxLastKw, Vdisatz.MaxLastKw));
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(714, "\n                        ");
                    __builder4.OpenElement(715, "tr");
                    __builder4.OpenElement(716, "td");
                    __builder4.AddContent(717, Kennzahltext(LabelSpitzeTagesmittel, EinheitKw));
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(718, "\n                            ");
                    __builder4.OpenElement(719, "td");
                    __builder4.AddAttribute(720, "class", "epos-zahl");
                    __builder4.AddContent(721, Zahl(Tagesbilanzsatz.SpitzeTagesmittelKw));
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(722, "\n                            ");
                    __builder4.OpenElement(723, "td");
                    __builder4.AddAttribute(724, "class", "epos-zahl");
                    __builder4.AddContent(725, Zahl(Vdisatz.SpitzeTagesmittelKw));
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(726, "\n                            ");
                    __builder4.OpenElement(727, "td");
                    __builder4.AddAttribute(728, "class", "epos-zahl");
                    __builder4.AddContent(729, Abweichung(Tagesbilanzsatz.SpitzeTagesmittelKw, Vdisatz.SpitzeTagesmittelKw));
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(730, "\n                        ");
                    __builder4.OpenElement(731, "tr");
                    __builder4.OpenElement(732, "td");
                    __builder4.AddContent(733, Kennzahltext(LabelSpitzeQuantil95, EinheitKw));
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(734, "\n                            ");
                    __builder4.OpenElement(735, "td");
                    __builder4.AddAttribute(736, "class", "epos-zahl");
                    __builder4.AddContent(737, Zahl(Tagesbilanzsatz.SpitzeQuantil95Kw));
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(738, "\n                            ");
                    __builder4.OpenElement(739, "td");
                    __builder4.AddAttribute(740, "class", "epos-zahl");
                    __builder4.AddContent(741, Zahl(Vdisatz.SpitzeQuantil95Kw));
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(742, "\n                            ");
                    __builder4.OpenElement(743, "td");
                    __builder4.AddAttribute(744, "class", "epos-zahl");
                    __builder4.AddContent(745, Abweichung(Tagesbilanzsatz.SpitzeQuantil95Kw, Vdisatz.SpitzeQuantil95Kw));
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(746, "\n                        ");
                    __builder4.OpenElement(747, "tr");
                    __builder4.OpenElement(748, "td");
                    __builder4.AddContent(749, Kennzahltext(LabelVollbenutzung, EinheitStunden));
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(750, "\n                            ");
                    __builder4.OpenElement(751, "td");
                    __builder4.AddAttribute(752, "class", "epos-zahl");
                    __builder4.AddContent(753, Zahl(Tagesbilanzsatz.VollbenutzungsstundenH));
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(754, "\n                            ");
                    __builder4.OpenElement(755, "td");
                    __builder4.AddAttribute(756, "class", "epos-zahl");
                    __builder4.AddContent(757, Zahl(Vdisatz.VollbenutzungsstundenH));
                    __builder4.CloseElement();
                    __builder4.AddMarkupContent(758, "\n                            ");
                    __builder4.OpenElement(759, "td");
                    __builder4.AddAttribute(760, "class", "epos-zahl");
                    // The last comparison row covers full-load hours. The percentage uses the same
                    // formula as every other row.
                    __builder4.AddContent(761, Abweichung(Tagesbilanzsatz.VollbenutzungsstundenH, Vdisatz.VollbenutzungsstundenH));
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                    __builder4.CloseElement();
                }));
                __builder3.CloseComponent();
            }
        }));
        __builder2.CloseComponent();
        __builder2.CloseElement();
    }));
    __builder.CloseComponent();
    }
}
