/*
 * This part of the dialog class wires its parameters to a scripted control surface and closes the
 * dialog. KiSicht exposes each input field as a pair of read and set delegates over the shared
 * _eingabe state. Each setter returns null when it applies a value, or a message string when it
 * refuses one because of a range rule, a dependency or a block. BeiErgebnis decides how the dialog
 * closes: it stays open on input errors, asks first for an hourly profile that has a point, and
 * otherwise passes a copy of the inputs to Geschlossen.
 */
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;
using EPOS.UI.Dienste;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class ZapfprofilAuslegungDialog : ComponentBase, IDisposable
{
    /// <summary>Rückgabe (null=Abbrechen): die Eingaben und, bei einem Ergebnis, dessen übernommener Punkt.</summary>
    [Parameter] public EventCallback<ZapfprofilAuslegungEingabeDaten> Geschlossen { get; set; }

    /// <summary>Startdaten — gesetzt vom aufrufenden Formular.</summary>
    [Parameter] public ZapfprofilAuslegungStartDaten Daten { get; set; } = new();

    /// <summary>Beschriftungen und Feldmeldungen — gesetzt vom aufrufenden Formular.</summary>
    [Parameter] public ZapfprofilAuslegungTexte Texte { get; set; } = new();

    /// <summary>Der Hilfeschlüssel für diese Seite.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_Zapfprofil.btn_Help";

    /// <summary>Der Hilfeschlüssel für den Rechenweg.</summary>
    [Parameter] public string HilfeRechenweg { get; set; } = "Form_Zapfprofil.grp_Auslegung";

    /// <summary>Titelleiste anzeigen (bei Einbettung in einen bestehenden Kopf aus).</summary>
    [Parameter] public bool TitelAnzeigen { get; set; } = true;

    /// <summary>Entprellzeit in ms.</summary>
    [Parameter] public int EntprellungMs { get; set; } = 400;

    /// <summary>Beschriftung der Übernahmeschaltfläche.</summary>
    [Parameter] public string OkText { get; set; } = Resource.ALLG_BTN_OK;

    /// <summary>Beschriftung der Abbruchschaltfläche.</summary>
    [Parameter] public string AbbrechenText { get; set; } = Resource.ALLG_BTN_ABBRECHEN;

    private bool _ersterAufbau = true;
    private string _statusGezeigt = "\u0001";

    /// <summary>
    /// This is the working set of inputs that every Lesen delegate reads and every Setzen path
    /// changes, and Uebernehmen returns the result of its Kopie().
    /// </summary>
    private ZapfprofilAuslegungEingabeDaten _eingabe = new();
    private string _hinweis = "";
    /// <summary>
    /// Because the set is ordinal and sorted, a field name appears in OkBefund only once and always
    /// in the same order, however often it is marked faulty.
    /// </summary>
    private readonly SortedSet<string> _fehlfelder = new(StringComparer.Ordinal);

    /// <summary>
    /// The view is built on the first call and cached in _kiSicht. Its delegates capture this
    /// instance, so later reads see the current values. Numeric setters go through KiZahl with
    /// their bounds, for example 0..1 for Sensorhoehe and Nutzanteil and 0..24 for the charging
    /// window. Both bounds of TraegheitUmgebung are null. Auto/manual modes read as 0 for Auto and
    /// 1 for Manuell.
    /// </summary>
    private ZapfprofilAuslegungKiSicht KiSicht() => _kiSicht ??= new ZapfprofilAuslegungKiSicht
    {
        BedarfstagLesen = () => BedarfstagAuswahl,
        BedarfstagSetzen = KiBedarfstag,
        BedarfstagEintraege = () => KiMaskenanmeldung.Eintraege(Bedarfstagwahl, e => e.Id, e => e.Name),
        SpeichertemperaturLesen = () => _eingabe.SpeicherC,
        SpeichertemperaturSetzen = w => KiWeg(() => SpeicherCSetzen(w)),
        ErzeugerleistungLesen = () => _eingabe.ErzeugerKw,
        ErzeugerleistungSetzen = w => KiZahl(Texte.LabelErzeugerleistung, w, 0, null, () => ErzeugerSetzen(w)),
        UebertragerleistungLesen = () => _eingabe.UebertragerKw,
        UebertragerleistungSetzen = w => KiZahl(Texte.LabelUebertragerleistung, w, 0, null, () => UebertragerSetzen(w)),
        SpeicherartLesen = () => (int)_eingabe.Speicherart,
        SpeicherartSetzen = id => KiWeg(() => SpeicherartSetzen(id)),
        SpeicherartEintraege = () => KiMaskenanmeldung.Eintraege(Speicherarten, e => e.Id, e => e.Name),
        SensorhoeheLesen = () => _eingabe.SensorhoeheAnteil,
        SensorhoeheSetzen = w => KiZahl(Texte.LabelSensorhoehe, w, 0, 1, () => SensorSetzen(w)),
        ErzeugerartLesen = () => (int)_eingabe.Erzeugerart,
        ErzeugerartSetzen = id => KiWeg(() => ErzeugerartSetzen(id)),
        ErzeugerartEintraege = () => KiMaskenanmeldung.Eintraege(Erzeugerarten, e => e.Id, e => e.Name),
        WerkstoffLesen = () => (int)_eingabe.Werkstoff,
        WerkstoffSetzen = id => KiWeg(() => WerkstoffSetzen(id)),
        WerkstoffEintraege = () => KiMaskenanmeldung.Eintraege(Werkstoffe, e => e.Id, e => e.Name),
        BauformLesen = () => (int)_eingabe.Speicherbauform,
        BauformSetzen = id => KiWeg(() => BauformSetzen(id)),
        BauformEintraege = () => KiMaskenanmeldung.Eintraege(Speicherbauformen, e => e.Id, e => e.Name),
        UebertemperaturLesen = () => _eingabe.HeizmittelUebertemperaturK,
        UebertemperaturSetzen = w => KiZahl(Texte.LabelUebertemperatur, w, 0, null, () => UebertemperaturSetzen(w)),
        TraegheitWasserLesen = () => _eingabe.TraegheitWasserKg,
        TraegheitWasserSetzen = w => KiZahl(Texte.LabelTraegheitWasser, w, 0, null, () => TraegheitWasserSetzen(w)),
        TraegheitMasseLesen = () => _eingabe.TraegheitMasseKg,
        TraegheitMasseSetzen = w => KiZahl(Texte.LabelTraegheitMasse, w, 0, null, () => TraegheitMasseSetzen(w)),
        TraegheitKapazitaetLesen = () => _eingabe.TraegheitWaermekapazitaet,
        TraegheitKapazitaetSetzen = w => KiZahl(Texte.LabelTraegheitKapazitaet, w, 0, null, () => TraegheitKapazitaetSetzen(w)),
        TraegheitUmgebungLesen = () => _eingabe.TraegheitUmgebungC,
        TraegheitUmgebungSetzen = w => KiZahl(Texte.LabelTraegheitUmgebung, w, null, null, () => TraegheitUmgebungSetzen(w)),
        StochastischLesen = () => _eingabe.Stochastisch,
        StochastischSetzen = an => KiWeg(() => StochastischSetzen(an)),
        PerzentilLesen = () => PerzentilAuswahl,
        PerzentilSetzen = KiPerzentil,
        PerzentilEintraege = () => KiMaskenanmeldung.Eintraege(Perzentilwahl, e => e.Id, e => e.Name),
        RealisierungenLesen = () => _eingabe.RealisierungenAuslegung,
        RealisierungenSetzen = KiRealisierungen,
        PunktLesen = () => _ergebnis?.Punktgruppe is { } p ? Punkttext(p) : "",
        HerleitungLesen = () => _ergebnis?.Punktgruppe is { } p ? Vorgabetagherleitung(p) : "",
        AutoManuellEintraege = () => KiMaskenanmeldung.Eintraege(AutoManuell, e => e.Id, e => e.Name),
        LadeleistungModusLesen = () => _eingabe.LadeAuto ? 0 : 1,
        LadeleistungModusSetzen = id => KiAutoManuell(Texte.LabelLadeleistung, id, LadeModusSetzen),
        LadeleistungManuellLesen = () => _eingabe.LadeManuellKw,
        LadeleistungManuellSetzen = w => KiZahl(Texte.LabelLadeManuell, w, 0, null, () => LadeManuellSetzen(w)),
        LadefensterLesen = () => _eingabe.LadefensterH,
        LadefensterSetzen = w => KiZahl(Texte.LabelLadefenster, w, 0, 24, () => LadefensterSetzen(w)),
        LadefensterBeginnLesen = () => _eingabe.LadefensterBeginnH,
        LadefensterBeginnSetzen = w => KiZahl(Texte.LabelLadefensterBeginn, w, 0, 24, () => LadefensterBeginnSetzen(w)),
        NutzanteilLesen = () => _eingabe.Nutzanteil,
        NutzanteilSetzen = w => KiZahl(Texte.LabelNutzanteil, w, 0, 1, () => NutzanteilSetzen(w)),
        ZuschlagLesen = () => _eingabe.Zuschlag,
        ZuschlagSetzen = w => KiZahl(Texte.LabelZuschlag, w, 0, null, () => ZuschlagSetzen(w)),
        PersonenModusLesen = () => _eingabe.PersonenAuto ? 0 : 1,
        PersonenModusSetzen = id => KiAutoManuell(Texte.LabelPersonen, id, PersonenModusSetzen),
        PersonenManuellLesen = () => _eingabe.PersonenManuell,
        PersonenManuellSetzen = w => KiZahl(Texte.LabelPersonenManuell, w, 0, null, () => PersonenManuellSetzen(w)),
        FuellstandBezugLesen = () => (int)_eingabe.FuellstandBezug,
        FuellstandBezugSetzen = id =>
        {
            // A null id and an id that is not one of the listed Fuellstandbezuege are both refused
            // as a blocked field.
            if (id is not { } fb || Fuellstandbezuege.All(e => e.Id != fb))
                return ZapfprofilKiRegeln.Gesperrt(Texte.LabelFuellstandBezug);
            // A valid reference that has a lock reason is refused with a message naming the entry
            // and the reason, and nothing is set.
            if (Fuellstandsperren.TryGetValue(fb, out var grund))
                return Format(Texte.HerleitungFuellstandGesperrt, Fuellstandname(fb), grund);
            FuellstandSetzen(fb);
            return null;
        },
        FuellstandBezugEintraege = () => KiMaskenanmeldung.Eintraege(Fuellstandbezuege, e => e.Id, e => e.Name)
    };

    /// <summary>Die Auto/Manuell-Regel: nur 0 (Auto) oder 1 (Manuell) wird übernommen.</summary>
    private static string? KiAutoManuell(string feld, int? id, Action<int?> weg)
    {
        // The pattern also rejects null. For example, id 2 or null returns the blocked message and
        // weg is not called.
        if (id is not (0 or 1))
            return ZapfprofilKiRegeln.Gesperrt(feld);
        weg(id);
        return null;
    }

    /// <summary>
    /// A new hook is created on each call. Auffrischen routes StateHasChanged through InvokeAsync
    /// so that it runs on the component's dispatcher, and Pruefen reports the same finding that
    /// blocks OK.
    /// </summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Pruefen = OkBefund
    };

    /// <summary>Der OK-Befund: leer, wenn kein Feld fehlerhaft ist.</summary>
    private string OkBefund()
        => _fehlfelder.Count == 0 ? "" : Format(Texte.MeldungFehleingabe, string.Join(", ", _fehlfelder));

    private string? KiBedarfstag(int? id)
    {
        // A missing id is treated as entry 0.
        var wahl = id ?? 0;
        // A blocked entry with an empty reason gets the generic blocked message with the entry's
        // name, falling back to "" when the name is null. A non-empty reason is returned as it
        // stands.
        if (Sperrgruende.TryGetValue(wahl, out var grund))
            return grund == "" ? ZapfprofilKiRegeln.Gesperrt(Bedarfstagwahl.FirstOrDefault(e => e.Id == wahl).Name ?? "") : grund;
        BedarfstagWaehlen(wahl);
        return null;
    }

    /// <summary>Das Perzentil wird nur mit Stochastisch=Ja gesetzt.</summary>
    private string? KiPerzentil(int? id)
    {
        // If Stochastisch is off, the percentile is refused and left unchanged.
        if (!_eingabe.Stochastisch)
            return ZapfprofilKiRegeln.NurMit(Texte.LabelPerzentil, Texte.LabelStochastisch);
        PerzentilSetzen(id);
        return null;
    }

    private string? KiRealisierungen(int? wert)
    {
        // Realisierungen is only accepted in stochastic mode, and its bounds then come from Daten
        // rather than fixed constants.
        if (!_eingabe.Stochastisch)
            return ZapfprofilKiRegeln.NurMit(Texte.LabelRealisierungen, Texte.LabelStochastisch);
        var grenze = ZapfprofilKiRegeln.Bereich(Texte.LabelRealisierungen, wert,
            Daten.RealisierungenMindestens, Daten.RealisierungenHoechstens);
        if (grenze != null) return grenze;
        RealisierungenSetzen(wert);
        return null;
    }

    /// <summary>
    /// The range check comes first, and weg runs only when Bereich returns null. Several callers
    /// pass null as a bound.
    /// </summary>
    private static string? KiZahl(string feld, double? wert, double? min, double? max, Action weg)
    {
        var grenze = ZapfprofilKiRegeln.Bereich(feld, wert, min, max);
        if (grenze != null) return grenze;
        weg();
        return null;
    }

    /// <summary>
    /// This wraps setters that need no range check so they fit the same string-returning shape. It
    /// never refuses a value.
    /// </summary>
    private static string? KiWeg(Action weg)
    {
        weg();
        return null;
    }

    /// <summary>Der Abschluss: bei Fehleingaben bleibt der Dialog offen, beim Stundenprofil mit einem Punkt
    /// geht die Rückfrage voraus.</summary>
    private async Task BeiErgebnis(bool ok)
    {
        // Cancel takes the same path as Abbrechen, so debouncing and any running calculation are
        // stopped before null is reported.
        if (!ok)
        {
            await Abbrechen();
            return;
        }

        // Any faulty field blocks the OK path. The finding is shown in _hinweis instead.
        var befund = OkBefund();
        if (befund.Length > 0)
        {
            // Fehleingabe: der Befund wird angezeigt, der Dialog schließt nicht.
            _hinweis = befund;
            return;
        }

        // The pending debounce and the running calculation are dropped before the final values are
        // taken. A late result therefore cannot overwrite what gets reported.
        EntprellungAbbrechen();
        LaufVerwerfen();
        // If the shown result is not current, it is recalculated here so that Uebernehmen reads a
        // point that matches the inputs.
        if (!_aktuell)
            DeterministischRechnen(false);
        // With an hourly-profile source and a point, closing is deferred to the confirmation
        // prompt. RueckfrageBeantwortet completes it.
        if (_eingabe.Quelle == ZapfprofilBedarfstagquelle.Stundenprofil && _ergebnis?.Punktgruppe != null)
        {
            _rueckfrage = true;
            return;
        }
        await Uebernehmen();
    }

    private async Task RueckfrageBeantwortet(bool? ja)
    {
        // The prompt closes on any answer, but only an explicit yes reports the result. No or
        // dismissal (null) leaves the dialog open.
        _rueckfrage = false;
        if (ja == true)
            await Uebernehmen();
    }

    private Task Uebernehmen()
    {
        var rueck = _eingabe.Kopie();
        // Without a result or point, both point values below end up null.
        var punkt = _ergebnis?.Punktgruppe;
        // The volume is passed back only when the recommendation includes a storage tank. The
        // power is passed back whenever there is a point.
        rueck.PunktVolumenL = punkt?.Empfehlung.Speicher == true ? punkt.Empfehlung.VolumenL : null;
        rueck.PunktLeistungKw = punkt?.Empfehlung.LeistungKw;
        // A non-null argument tells the caller to take the values over, in line with the
        // Geschlossen contract where null means cancel.
        return Geschlossen.InvokeAsync(rueck);
    }

    private Task Abbrechen()
    {
        // Both pending tasks are stopped before the null result is sent, so no late update reaches
        // a dialog that has already closed.
        EntprellungAbbrechen();
        LaufVerwerfen();
        return Geschlossen.InvokeAsync(null);
    }

    /// <summary>Escape außerhalb des offenen Konstruktors und der Rückfrage schließt den Dialog.</summary>
    private Task BeiTaste(Microsoft.AspNetCore.Components.Web.KeyboardEventArgs e)
        => e.Key == "Escape" && !_konstruktorOffen && !_rueckfrage ? Abbrechen() : Task.CompletedTask;
}
