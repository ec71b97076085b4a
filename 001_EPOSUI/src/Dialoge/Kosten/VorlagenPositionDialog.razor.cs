/*
 * Edits one template position in a dialog panel. OnInitialized copies the incoming parameters into
 * private working fields, checking ids against the offered lists and clamping the repeat period,
 * and every later edit changes only those fields. BuildRenderTree draws the controls from that
 * working state; the position-type, flag and period fields appear only when their list or switch
 * allows them. OK, Enter, Escape and the close cross all end in BeiErgebnis, which passes either
 * null or a VorlagenPositionErgebnis built from the working fields to Geschlossen. The same fields
 * are also registered through KiMaskenanmeldung as read and write delegates, and Dispose releases
 * that registration.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;

namespace EPOS.UI.Dialoge.Kosten;

/// <summary>
/// Dialog «Position bearbeiten» für eine Vorlagenposition. Er umfasst
/// Bezeichnung, Kostenart, Erlöskennzeichen, Positionsart, die Kennzeichen
/// für Ersatz und Restwert, die Wiederholperiode und den Empfehlungsbereich.
/// Beim OK gehen die Werte als <see cref="VorlagenPositionErgebnis"/> zurück.
/// </summary>
public class VorlagenPositionDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Guards the one-time focus call in OnAfterRenderAsync. It is cleared before the await, so a
    /// later render never requests focus again.
    /// </summary>
    private bool _ersterAufbau = true;
    /// <summary>
    /// Filled by the element reference capture on the outer div while rendering, so it can only be
    /// used after the first render; that is why focusing happens in OnAfterRenderAsync.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Working copies of the parameters. The controls and the delegate view read and write these
    /// fields, never the parameters. Cancelling therefore discards edits, and because only
    /// OnInitialized copies the parameters, later parameter updates from the parent do not
    /// overwrite input.
    /// </summary>
    private string _bezeichnung = "";
    private int? _kostenart;
    private bool _istErloes;
    private double? _empfVon;
    private double? _empfBis;
    private int? _positionsart;
    private int? _ersatz;
    private int? _restwert;
    /// <summary>
    /// The starting value 1 is replaced in OnInitialized by the clamped parameter, which is at
    /// least 1 as long as WiederholperiodeMax is null or at least 1.
    /// </summary>
    private int? _periode = 1;
    /// <summary>
    /// A non-empty value shows the warning banner. It is set only when OK is pressed without a
    /// name, and cleared once a non-blank name is typed.
    /// </summary>
    private string _meldung = "";
    /// <summary>
    /// Registration made in OnInitialized and released in Dispose. _kiSicht below caches the
    /// delegate view, so KiSicht returns the same instance on every call.
    /// </summary>
    private KiMaskenanmeldung? _kiMaske;
    private VorlagenPositionKiSicht? _kiSicht;

    /// <summary>Die Kostenarten zum Auswählen.</summary>
    [Parameter] public IReadOnlyList<(int Id, string Text)> Kostenarten { get; set; }
        = Array.Empty<(int, string)>();

    /// <summary>Bezeichnung aus der Vorlage.</summary>
    [Parameter] public string Bezeichnung { get; set; } = "";

    /// <summary>Kostenartnummer aus der Vorlage.</summary>
    [Parameter] public int? KostenartId { get; set; }

    /// <summary>Kostenart, auf die ein ungültiger Eintrag zurückfällt.</summary>
    [Parameter] public int RueckfallKostenartId { get; set; } = 3;

    /// <summary>Erlös- und Zuschusskennzeichen aus der Position.</summary>
    [Parameter] public bool IstErloes { get; set; }

    /// <summary>Anfang des Empfehlungsbereichs.</summary>
    [Parameter] public double? EmpfehlungVon { get; set; }

    /// <summary>Ende des Empfehlungsbereichs.</summary>
    [Parameter] public double? EmpfehlungBis { get; set; }

    /// <summary>Positionsart der Vorlage.</summary>
    [Parameter] public int? PositionsartId { get; set; }

    /// <summary>Die Positionsarten zum Auswählen.</summary>
    [Parameter] public IReadOnlyList<(int Id, string Text)> Positionsarten { get; set; }
        = Array.Empty<(int, string)>();

    /// <summary>
    /// Zeigt die Felder für Ersatz und Restwert. Ohne sie enthält das
    /// Ergebnis für beide keine Angabe.
    /// </summary>
    [Parameter] public bool MitKennzeichen { get; set; }

    /// <summary>Ersatzbeschaffung-Kennzeichen aus der Position.</summary>
    [Parameter] public int? ErsatzAuswahl { get; set; }

    /// <summary>Restwert-Kennzeichen aus der Position.</summary>
    [Parameter] public int? RestwertAuswahl { get; set; }

    /// <summary>Die Kennzeichen-Einträge.</summary>
    [Parameter] public IReadOnlyList<(int Id, string Text)> Kennzeichen { get; set; }
        = Array.Empty<(int, string)>();

    /// <summary>Leereintrag der Kennzeichenfelder.</summary>
    [Parameter] public string KennzeichenLeer { get; set; } = "(leer — wie bisher)";

    /// <summary>Überschrift des Ersatz-Feldes.</summary>
    [Parameter] public string LabelErsatz { get; set; } = "Ersatzbeschaffung führen:";

    /// <summary>Überschrift des Restwert-Feldes.</summary>
    [Parameter] public string LabelRestwert { get; set; } = "Restwert ansetzen:";

    /// <summary>Herleitung unter den beiden Feldern.</summary>
    [Parameter] public string InfoKennzeichen { get; set; } = "";

    /// <summary>
    /// Zeigt das Feld der Wiederholperiode. Ohne es enthält das Ergebnis
    /// keine Wiederholperiode.
    /// </summary>
    [Parameter] public bool MitWiederholperiode { get; set; }

    /// <summary>Wiederholperiode aus der Position.</summary>
    [Parameter] public int? Wiederholperiode { get; set; }

    /// <summary>Die Wiederholperiode an der Position (1 = jedes Jahr).</summary>
    public int? Periode => _periode;

    /// <summary>Das gewählte Ersatz-Kennzeichen.</summary>
    public int? Ersatz => _ersatz;

    /// <summary>Das gewählte Restwert-Kennzeichen.</summary>
    public int? Restwert => _restwert;

    /// <summary>Die gewählte Kostenart.</summary>
    public int? Kostenart => _kostenart;

    /// <summary>Die gewählte Positionsart.</summary>
    public int? Positionsart => _positionsart;

    /// <summary>Hilfetext unter dem Wiederholperiode-Feld, samt Herleitung.</summary>
    private string InfoPeriode
    {
        // Rebuilt on every render. The optional callback receives the current period, and its text
        // is appended after one space. Example: a callback that returns "x" gives
        // InfoWiederholperiode + " x".
        get
        {
            // A missing callback and a callback returning null both become an empty string, so the
            // length check below covers both.
            string herleitung = WiederholperiodeHerleitung?.Invoke(_periode) ?? "";

            // With nothing to append, the plain help text is returned, which avoids a trailing
            // space.
            if (herleitung.Length <= 0)
            {
                return InfoWiederholperiode;
            }

            return InfoWiederholperiode + " " + herleitung;
        }
    }

    /// <summary>Größte Wiederholperiode, die sich hinschreiben lässt.</summary>
    [Parameter] public int? WiederholperiodeMax { get; set; } = 99;

    /// <summary>Überschrift des Wiederholperiode-Feldes.</summary>
    [Parameter] public string LabelWiederholperiode { get; set; } = "Zahlung alle:";

    /// <summary>Einheit nach dem Feld.</summary>
    [Parameter] public string EinheitWiederholperiode { get; set; } = "Jahre";

    /// <summary>Hilfetext unter dem Wiederholperiode-Feld.</summary>
    [Parameter] public string InfoWiederholperiode { get; set; }
        = "1 = jährlich. Ab 2 zahlt die Position im Startjahr und danach alle n Jahre (DIN EN 17463, 6.3.1).";

    /// <summary>Herleitung, die an den Hilfetext der Wiederholperiode angehängt wird.</summary>
    [Parameter] public Func<int?, string>? WiederholperiodeHerleitung { get; set; }

    /// <summary>Wird aufgerufen — mit den Änderungen beim OK, ohne beim Abbrechen.</summary>
    [Parameter] public EventCallback<VorlagenPositionErgebnis?> Geschlossen { get; set; }

    /// <summary>Überschrift der Tafel.</summary>
    [Parameter] public string TitelText { get; set; } = "Position bearbeiten";

    /// <summary>Überschrift des Bezeichnungsfeldes.</summary>
    [Parameter] public string LabelBezeichnung { get; set; } = "Bezeichnung:";

    /// <summary>Überschrift des Kostenartfeldes.</summary>
    [Parameter] public string LabelKostenart { get; set; } = "Kostenart:";

    /// <summary>Überschrift des Erlöskennzeichens.</summary>
    [Parameter] public string LabelErloes { get; set; } = "Erlös/Zuschuss (negativer Ausweis)";

    /// <summary>Überschrift des Empfehlungsbereichs.</summary>
    [Parameter] public string LabelEmpfehlungVon { get; set; } = "Empfehlung von/bis:";

    /// <summary>Überschrift des Endwertes am Empfehlungsbereich.</summary>
    [Parameter] public string LabelEmpfehlungBis { get; set; } = "bis";

    /// <summary>Überschrift des Positionsartfeldes.</summary>
    [Parameter] public string LabelPositionsart { get; set; } = "Positionsart:";

    /// <summary>Platzhalter des Positionsartfeldes, wenn nichts gewählt ist.</summary>
    [Parameter] public string PositionsartKeine { get; set; }
        = "(keine — Standardzeile der Technik)";

    /// <summary>Hilfetext neben dem Positionsartfeld.</summary>
    [Parameter] public string InfoPositionsart { get; set; }
        = "Die Positionsart bestimmt die Nutzungsdauer aus „Nutzungsdauern (AfA)\"; eine Änderung setzt sie neu.";

    /// <summary>Warnung, wenn die Bezeichnung noch fehlt.</summary>
    [Parameter] public string MeldungNameFehlt { get; set; } = "Bitte eine Bezeichnung eingeben.";

    /// <summary>Beschriftung des Schalters, der zurückgibt.</summary>
    [Parameter] public string OkText { get; set; } = "OK";

    /// <summary>Beschriftung des Schalters, der ohne Veränderung schließt.</summary>
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";

    /// <summary>Der Hilfeschlüssel für den Infoknopf.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_VorlagenPosition.btn_Help";

    /// <summary>Baut die Tafel mit Kopf, Feldern, Warnung und Schalterleiste.</summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The outer div can only be focused by script (tabindex -1). Key presses from inner fields
        // bubble up to it, so Enter and Escape work wherever the focus sits inside the dialog.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog");
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        // Keeps the rendered div in _wurzel for the focus call after the first render.
        builder.AddElementReferenceCapture(4, wert => _wurzel = wert);

        builder.OpenElement(5, "div");
        // Without a title the header gets an extra modifier class. With a title the class string
        // ends in a space, which has no effect in a class attribute.
        builder.AddAttribute(6, "class", "epos-dialog-kopf " + (string.IsNullOrEmpty(TitelText) ? "epos-dialog-kopf--ohnetitel" : ""));

        // The title and the close cross are shown together. A dialog without a title can still be
        // closed with Abbrechen or Escape.
        if (!string.IsNullOrEmpty(TitelText))
        {
            builder.OpenElement(7, "h1");
            builder.AddAttribute(8, "class", "epos-dialog-titel");
            builder.AddContent(9, TitelText);
            builder.CloseElement();
        }

        builder.OpenComponent<InfoKnopf>(10);
        builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
        builder.CloseComponent();

        if (!string.IsNullOrEmpty(TitelText))
        {
            builder.OpenComponent<Schliesskreuz>(12);
            // The close cross takes the same path as cancelling and reports null through
            // Geschlossen.
            builder.AddComponentParameter(13, "Geschlossen", EventCallback.Factory.Create(this, () => BeiErgebnis(false)));
            builder.CloseComponent();
        }

        builder.CloseElement();

        builder.OpenComponent<Formularraster>(15);
        // The grid receives its content as a RenderFragment. The lambda runs when Formularraster
        // renders, so it reads the working fields at that moment.
        builder.AddAttribute(16, "KindInhalt", (RenderFragment)(inhalt =>
        {
            inhalt.OpenComponent<Textfeld>(17);
            inhalt.AddComponentParameter(18, "Bezeichnung", LabelBezeichnung);
            // Each control gets its working field as its value and a callback that updates it.
            // Because the callbacks are created with this as receiver, the dialog re-renders after
            // every change.
            inhalt.AddComponentParameter(19, "Wert", _bezeichnung);
            inhalt.AddComponentParameter(20, "WertChanged", EventCallback.Factory.Create<string>(this, BeiBezeichnung));
            inhalt.CloseComponent();

            inhalt.OpenComponent<Auswahlfeld>(22);
            inhalt.AddComponentParameter(23, "Bezeichnung", LabelKostenart);
            inhalt.AddComponentParameter(24, "Eintraege", Kostenarten);
            inhalt.AddComponentParameter(25, "Auswahl", _kostenart);
            inhalt.AddComponentParameter(26, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiKostenart));
            inhalt.CloseComponent();

            inhalt.OpenComponent<Schalter>(28);
            inhalt.AddComponentParameter(29, "Bezeichnung", LabelErloes);
            inhalt.AddComponentParameter(30, "Wert", _istErloes);
            inhalt.AddComponentParameter(31, "WertChanged", EventCallback.Factory.Create<bool>(this, BeiErloes));
            inhalt.CloseComponent();

            // The position-type field and its note are drawn only when there are types to choose
            // from. With an empty list, OnInitialized has already set _positionsart to null.
            if (Positionsarten.Count > 0)
            {
                inhalt.OpenComponent<Auswahlfeld>(32);
                inhalt.AddComponentParameter(33, "Bezeichnung", LabelPositionsart);
                inhalt.AddComponentParameter(34, "Eintraege", Positionsarten);
                inhalt.AddComponentParameter(35, "Platzhalter", PositionsartKeine);
                inhalt.AddComponentParameter(36, "Auswahl", _positionsart);
                inhalt.AddComponentParameter(37, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiPositionsart));
                inhalt.CloseComponent();

                inhalt.OpenComponent<Herleitungszeile>(39);
                inhalt.AddComponentParameter(40, "Text", InfoPositionsart);
                inhalt.CloseComponent();
            }

            // When MitKennzeichen is false the two flag fields are hidden, and BeiErgebnis puts
            // null into the result for both.
            if (MitKennzeichen)
            {
                inhalt.OpenComponent<Auswahlfeld>(41);
                inhalt.AddComponentParameter(42, "Bezeichnung", LabelErsatz);
                inhalt.AddComponentParameter(43, "Eintraege", Kennzeichen);
                inhalt.AddComponentParameter(44, "Platzhalter", KennzeichenLeer);
                inhalt.AddComponentParameter(45, "Auswahl", _ersatz);
                inhalt.AddComponentParameter(46, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiErsatz));
                inhalt.CloseComponent();

                inhalt.OpenComponent<Auswahlfeld>(48);
                inhalt.AddComponentParameter(49, "Bezeichnung", LabelRestwert);
                inhalt.AddComponentParameter(50, "Eintraege", Kennzeichen);
                inhalt.AddComponentParameter(51, "Platzhalter", KennzeichenLeer);
                inhalt.AddComponentParameter(52, "Auswahl", _restwert);
                inhalt.AddComponentParameter(53, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BeiRestwert));
                inhalt.CloseComponent();

                inhalt.OpenComponent<Herleitungszeile>(55);
                inhalt.AddComponentParameter(56, "Text", InfoKennzeichen);
                inhalt.CloseComponent();
            }

            if (MitWiederholperiode)
            {
                // The field limits input to 1 through the configured maximum. BeiPeriode clamps
                // again, so values that arrive from elsewhere, such as through the delegate view,
                // are corrected too.
                inhalt.OpenComponent<Ganzzahlfeld>(57);
                inhalt.AddComponentParameter(58, "Bezeichnung", LabelWiederholperiode);
                inhalt.AddComponentParameter(59, "Wert", _periode);
                inhalt.AddComponentParameter(60, "WertChanged", EventCallback.Factory.Create<int?>(this, BeiPeriode));
                inhalt.AddComponentParameter(61, "Einheit", EinheitWiederholperiode);
                inhalt.AddComponentParameter(62, "Min", (int?)1);
                inhalt.AddComponentParameter(63, "Max", WiederholperiodeMax);
                inhalt.CloseComponent();

                inhalt.OpenComponent<Herleitungszeile>(65);
                // InfoPeriode is evaluated here, so the appended text follows the current period
                // after each change.
                inhalt.AddComponentParameter(66, "Text", InfoPeriode);
                inhalt.CloseComponent();
            }

            // Both range bounds may stay null; they reach the result exactly as entered.
            inhalt.OpenComponent<Zahlenfeld>(67);
            inhalt.AddComponentParameter(68, "Bezeichnung", LabelEmpfehlungVon);
            inhalt.AddComponentParameter(69, "Wert", _empfVon);
            inhalt.AddComponentParameter(70, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiEmpfVon));
            inhalt.CloseComponent();

            inhalt.OpenComponent<Zahlenfeld>(72);
            inhalt.AddComponentParameter(73, "Bezeichnung", LabelEmpfehlungBis);
            inhalt.AddComponentParameter(74, "Wert", _empfBis);
            inhalt.AddComponentParameter(75, "WertChanged", EventCallback.Factory.Create<double?>(this, BeiEmpfBis));
            inhalt.CloseComponent();
        }));
        builder.CloseComponent();

        // The banner is present only while _meldung is non-empty.
        if (!string.IsNullOrEmpty(_meldung))
        {
            builder.OpenComponent<Warnbanner>(76);
            builder.AddComponentParameter(77, "Stufe", WarnStufe.Warnung);
            builder.AddComponentParameter(78, "Text", _meldung);
            builder.CloseComponent();
        }

        builder.OpenComponent<SpeichernLeiste>(79);
        builder.AddComponentParameter(80, "OkText", OkText);
        builder.AddComponentParameter(81, "AbbrechenText", AbbrechenText);
        // The button bar's bool result goes straight to BeiErgebnis, where true means accept and
        // false means close without changes.
        builder.AddComponentParameter(82, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
        builder.CloseComponent();

        builder.CloseElement();
    }

    /// <summary>
    /// Setzt beim ersten Aufbau den Fokus auf den Dialog, ohne die Seite
    /// zu verschieben, damit Enter und Escape ankommen.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Returns on every render except the first, so focus is set at most once.
        if (!firstRender || !_ersterAufbau)
        {
            return;
        }

        // Cleared before the await, so a render that happens during the await cannot start a
        // second focus call.
        _ersterAufbau = false;

        // The argument true is preventScroll, so the div gets focus without the page moving.
        await _wurzel.FocusAsync(true);
    }

    /// <summary>Übernimmt die Werte der Position zum Bearbeiten.</summary>
    protected override void OnInitialized()
    {
        // Null becomes an empty string, so the later whitespace check and Trim never see null.
        _bezeichnung = Bezeichnung ?? "";
        _istErloes = IstErloes;
        _empfVon = EmpfehlungVon;
        _empfBis = EmpfehlungBis;
        // Ids not found in their lists start as null for position type and both flags. Example:
        // PositionsartId 7 with no entry 7 in Positionsarten leaves the field empty.
        _positionsart = PositionsartId is int a && ArtBekannt(a) ? PositionsartId : null;
        _ersatz = ErsatzAuswahl is int e && KennzeichenBekannt(e) ? ErsatzAuswahl : null;
        _restwert = RestwertAuswahl is int r && KennzeichenBekannt(r) ? RestwertAuswahl : null;
        // Example with the default maximum 99: null or 0 becomes 1, 150 becomes 99, and 4 stays 4.
        _periode = PeriodeGeklemmt(Wiederholperiode);
        // Unlike the other lists, an unknown or missing cost type does not become null. It falls
        // back to RueckfallKostenartId, and that fallback is not itself checked against
        // Kostenarten.
        _kostenart = KostenartId is int id && Bekannt(id) ? KostenartId : RueckfallKostenartId;
        // KiSicht is passed as a method, not as an instance. It creates the view on its first call
        // and returns the cached one after that.
        _kiMaske = KiMaskenanmeldung.Fuer(
            "Form_VorlagenPosition", KiSicht, KiHaken());
    }

    /// <summary>
    /// Read and write delegates over the working fields. Writes through them do not pass through an
    /// EventCallback, so the screen refreshes only through the hook from KiHaken. The flag and
    /// period setters do nothing while their fields are hidden, and the period then reads as null,
    /// matching the result. The cost-type and position-type setters store any id unchecked, while
    /// the flag setters drop unknown ids.
    /// </summary>
    private VorlagenPositionKiSicht KiSicht()
    {
        return _kiSicht ??= new VorlagenPositionKiSicht
        {
            BezeichnungLesen = () => _bezeichnung,
            BezeichnungSetzen = BeiBezeichnung,
            KostenartLesen = () => _kostenart,
            KostenartSetzen = BeiKostenart,
            KostenartEintraege = () => KiMaskenanmeldung.Eintraege(
                Kostenarten, z => (object)z.Id, z => z.Text),
            ErloesLesen = () => _istErloes,
            ErloesSetzen = BeiErloes,
            PositionsartLesen = () => _positionsart,
            PositionsartSetzen = BeiPositionsart,
            PositionsartEintraege = () => KiMaskenanmeldung.Eintraege(
                Positionsarten, z => (object)z.Id, z => z.Text),
            VonLesen = () => _empfVon,
            VonSetzen = w => _empfVon = w,
            BisLesen = () => _empfBis,
            BisSetzen = w => _empfBis = w,
            ErsatzLesen = () => _ersatz,
            ErsatzSetzen = w => { if (MitKennzeichen) { BeiErsatz(w); } },
            RestwertLesen = () => _restwert,
            RestwertSetzen = w => { if (MitKennzeichen) { BeiRestwert(w); } },
            KennzeichenEintraege = () => MitKennzeichen
                ? KiMaskenanmeldung.Eintraege(Kennzeichen, z => (object)z.Id, z => z.Text)
                : Array.Empty<KiKern.KiWahleintrag>(),
            WiederholperiodeLesen = () => MitWiederholperiode ? _periode : null,
            WiederholperiodeSetzen = w => { if (MitWiederholperiode) { BeiPeriode(w); } }
        };
    }

    /// <summary>
    /// Haken der Anmeldung: frischt die Ansicht über
    /// <c>InvokeAsync(StateHasChanged)</c> auf, wenn der Sprecher Werte ändert.
    /// </summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken()
    {
        // InvokeAsync runs StateHasChanged on the component's dispatcher, so Auffrischen can be
        // called from outside the render context.
        return new WindowsFormsApplication1.KiMaskenhaken
        {
            Auffrischen = () => InvokeAsync(StateHasChanged)
        };
    }

    /// <summary>
    /// Meldet die Tafel beim Sprecher ab — ihre Felder leben nur,
    /// solange der Dialog steht.
    /// </summary>
    public void Dispose()
    {
        // The null check covers a component whose OnInitialized never ran.
        _kiMaske?.Dispose();
    }

    /// <summary>
    /// Linear search by id; an empty Kostenarten list makes every id unknown.
    /// </summary>
    private bool Bekannt(int id)
    {
        foreach (var z in Kostenarten)
        {
            if (z.Id == id)
            {
                return true;
            }
        }

        return false;
    }

    private void BeiBezeichnung(string wert)
    {
        _bezeichnung = wert;

        // Only a non-blank name clears the warning; typing only spaces leaves it shown.
        if (!string.IsNullOrWhiteSpace(wert))
        {
            _meldung = "";
        }
    }

    private void BeiKostenart(int? id)
    {
        // Stores the id without checking it against Kostenarten. A null is replaced by
        // RueckfallKostenartId only when the result is built.
        _kostenart = id;
    }

    /// <summary>
    /// Same search over Positionsarten, used in OnInitialized to drop a stored type that is no
    /// longer offered.
    /// </summary>
    private bool ArtBekannt(int id)
    {
        foreach (var z in Positionsarten)
        {
            if (z.Id == id)
            {
                return true;
            }
        }

        return false;
    }

    private void BeiPositionsart(int? id)
    {
        _positionsart = id;
    }

    /// <summary>
    /// Ersatz and Restwert share the Kennzeichen list, so this one check serves both.
    /// </summary>
    private bool KennzeichenBekannt(int id)
    {
        foreach (var z in Kennzeichen)
        {
            if (z.Id == id)
            {
                return true;
            }
        }

        return false;
    }

    private void BeiErsatz(int? id)
    {
        // An id missing from Kennzeichen counts as an empty choice. Example: id 5, when
        // Kennzeichen holds only 1 and 2, stores null.
        _ersatz = id.HasValue && KennzeichenBekannt(id.Value) ? id : null;
    }

    private void BeiRestwert(int? id)
    {
        _restwert = id.HasValue && KennzeichenBekannt(id.Value) ? id : null;
    }

    /// <summary>Klemmt die Eingabe zwischen 1 und der größten Wiederholperiode.</summary>
    private void BeiPeriode(int? wert)
    {
        // Used by both the input field and the delegate view, so every path into _periode is
        // clamped.
        _periode = PeriodeGeklemmt(wert);
    }

    /// <summary>
    /// Null and values below 1 give 1, values above the maximum give the maximum, and a null
    /// WiederholperiodeMax means no upper bound. Example with maximum 10: 12 gives 10, and -3 gives
    /// 1.
    /// </summary>
    private int? PeriodeGeklemmt(int? wert)
    {
        if (wert is not int w || w < 1)
        {
            return 1;
        }

        return WiederholperiodeMax is int h ? Math.Min(w, h) : w;
    }

    private void BeiErloes(bool wert)
    {
        _istErloes = wert;
    }

    private void BeiEmpfVon(double? wert)
    {
        _empfVon = wert;
    }

    private void BeiEmpfBis(double? wert)
    {
        _empfBis = wert;
    }

    /// <summary>
    /// With false it reports null at once, even when the name is blank. With true it first requires
    /// a name; if the name is missing it only sets the warning and the dialog stays open.
    /// </summary>
    private async Task BeiErgebnis(bool ok)
    {
        if (!ok)
        {
            await Geschlossen.InvokeAsync(null);
            return;
        }

        // A name of only spaces counts as missing. The triggering event re-renders the dialog, so
        // the banner appears.
        if (string.IsNullOrWhiteSpace(_bezeichnung))
        {
            _meldung = MeldungNameFehlt;
            return;
        }

        // The name is trimmed and a null cost type falls back to RueckfallKostenartId. Flags and
        // period are null whenever their fields were not shown.
        await Geschlossen.InvokeAsync(new VorlagenPositionErgebnis(
            _bezeichnung.Trim(), _kostenart ?? RueckfallKostenartId,
            _istErloes, _empfVon, _empfBis, _positionsart,
            MitKennzeichen ? _ersatz : null,
            MitKennzeichen ? _restwert : null,
            MitWiederholperiode ? _periode : null));
    }

    /// <summary>Enter übernimmt, Escape schließt.</summary>
    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Any other key completes at once with no effect. Because the handler sits on the outer
        // div, Enter inside any field also accepts the dialog.
        return e.Key switch
        {
            "Enter" => BeiErgebnis(true),
            "Escape" => BeiErgebnis(false),
            _ => Task.CompletedTask
        };
    }
}
