using System.Globalization;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Bearbeitung der 24-stündigen Tagesgänge einer Nutzungsart je Tagtyp und
/// ihrer Wochenveranlagung.
///
/// <para>Die Werte erscheinen in Prozent und werden ungerundet übergeben;
/// gespeichert wird ausschließlich über <see cref="Speichern"/>.</para>
/// </summary>
public partial class TagesgangEditor : ComponentBase, IDisposable
{
    /// <summary>Zulässige Abweichung der 100%-Summe je Reihe.</summary>
    private const double TOLERANZ_PROZENT = 1e-6;

    private ElementReference _wurzel;
    private bool _ersterAufbau = true;
    private double?[][] _werte = Leer();
    private double?[][] _start = Leer();
    private double?[] _woche = new double?[7];
    private double?[] _startWoche = new double?[7];
    private double?[]? _puffer;
    private int _tagtyp;
    private bool _kopie;
    private int? _vorlage;
    private string _version = "";
    private string _hinweis = "";
    private ZapfprofilMeldung? _meldung;
    private readonly SortedSet<string> _fehlfelder = new(StringComparer.Ordinal);
    private KiMaskenanmeldung? _kiMaske;
    private TagesgangEditorKiSicht? _kiSicht;

    // ------------------------------------------------------------------
    // Eingaben und Ergebnis
    // ------------------------------------------------------------------

    /// <summary>Zustand der Nutzungsart; vom Aufrufer bereitgestellt.</summary>
    [Parameter] public ZapfprofilTagesgangDaten Daten { get; set; } = new();

    /// <summary>Übernahme — der Aufrufer speichert.</summary>
    [Parameter] public Func<ZapfprofilTagesgangEingabeDaten, ZapfprofilTagesgangErgebnis>? Speichern { get; set; }

    /// <summary>Schließt den Editor: das Ergebnis bei Übernahme,
    /// <see langword="null"/> bei Abbruch oder ohne Änderung.</summary>
    [Parameter] public EventCallback<ZapfprofilTagesgangErgebnis?> Geschlossen { get; set; }

    /// <summary>Anzeigetexte.</summary>
    [Parameter] public ZapfprofilTexte Texte { get; set; } = new();

    /// <summary>Schlüssel für den Hilfeknopf in der Kopfleiste.</summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_Zapfprofil.grp_Tagesgang";

    /// <summary>Der Standarddialog zeigt Titel und Schließkreuz; eingebettet
    /// bringt der Aufrufer den Titel selbst mit.</summary>
    [Parameter] public bool TitelAnzeigen { get; set; } = true;
    [Parameter] public string OkText { get; set; } = MyResource.Resource.ALLG_BTN_OK;
    [Parameter] public string AbbrechenText { get; set; } = MyResource.Resource.ALLG_BTN_ABBRECHEN;

    /// <summary>Die 24 Stundenwerte des gewählten Tagtyps.</summary>
    public IReadOnlyList<double?> Stunden => _werte[_tagtyp];

    /// <summary>Die Wochenveranlagung (7).</summary>
    public IReadOnlyList<double?> Woche => _woche;

    /// <summary>Der im Editor sichtbare Tagtyp (0..3).</summary>
    public int Tagtyp => _tagtyp;

    /// <summary>Die Meldung der letzten Übernahme, sonst
    /// <see langword="null"/>.</summary>
    public ZapfprofilMeldung? Meldung => _meldung;

    /// <summary>Der aktuelle Bedienhinweis.</summary>
    public string Hinweis => _hinweis;

    // ------------------------------------------------------------------
    // Initialisierung und Datensicht
    // ------------------------------------------------------------------

    protected override void OnInitialized()
    {
        var satz = Daten.Satz ?? new();

        for (var t = 0; t < 4; t++)
            for (var h = 0; h < 24; h++)
                _start[t][h] = Prozent(satz.Anteile, t, h);

        // Weekly factors are stored as shares and shown as percent, so 0.15 becomes 15. Days
        // beyond the supplied array start at 0.
        for (var t = 0; t < 7; t++)
            _startWoche[t] = Daten.Wochenfaktoren is { } f && t < f.Length
                ? f[t] * 100.0
                : 0.0;

        // The working state is a deep copy of the start state, because Geaendert and Zuruecksetzen
        // compare against or restore _start; sharing row arrays would make every edit look
        // unchanged.
        _werte = Kopie(_start);
        _woche = (double?[])_startWoche.Clone();
        _version = Daten.KatalogversionVorschlag ?? "";

        // The AI assistant's view is registered once here and removed again in Dispose.
        _kiMaske = KiMaskenanmeldung.Fuer("TagesgangEditor", KiSicht, KiHaken());
    }

    /// <summary>Fokus beim ersten Aufbau auf die Wurzel, damit die
    /// Escape-Taste greift.</summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Focus is set only once, so later renders do not pull the focus away from an input field
        // the user is typing in.
        if (!firstRender || !_ersterAufbau)
            return;

        _ersterAufbau = false;
        await _wurzel.FocusAsync(preventScroll: true);
    }

    /// <summary>Hängt die Maske wieder ab.</summary>
    public void Dispose() => _kiMaske?.Dispose();

    /// <summary>Bearbeitbar, wenn die Daten verfügbar sind und — bei einer
    /// Kopie — die Bearbeitung freigegeben ist.</summary>
    private bool Bearbeitbar => Daten.Verfuegbar && (!Daten.Kopie || _kopie);

    /// <summary>Nutzungsart, Satz und Status als Zeile über der Maske.</summary>
    private string Kontext => Format(Texte.TgeKontext, Daten.Nutzungsart, Daten.Satz?.Name ?? "")
        + (string.IsNullOrEmpty(Daten.Satz?.Status) ? "" : " · " + Daten.Satz!.Status);

    /// <summary>Die Tagtypen der Optionsgruppe.</summary>
    private IReadOnlyList<(int Id, string Text)> Tagtypen => new[]
    {
        (0, Texte.TagtypWerktag),
        (1, Texte.TagtypSamstag),
        (2, Texte.TagtypSonntag),
        (3, Texte.TagtypRuhetag),
    };

    /// <summary>
    /// For an unknown id, FirstOrDefault returns a default tuple whose Text is null, which is why
    /// it falls back to an empty string.
    /// </summary>
    private string Tagtypname(int t) => Tagtypen.FirstOrDefault(e => e.Id == t).Text ?? "";

    /// <summary>Bezeichnung des Wochentags (0 bis 6).</summary>
    private static string Wochentag(int t) => t switch
    {
        0 => MyResource.Resource.ALLG_WOCHENTAG_1,
        1 => MyResource.Resource.ALLG_WOCHENTAG_2,
        2 => MyResource.Resource.ALLG_WOCHENTAG_3,
        3 => MyResource.Resource.ALLG_WOCHENTAG_4,
        4 => MyResource.Resource.ALLG_WOCHENTAG_5,
        5 => MyResource.Resource.ALLG_WOCHENTAG_6,
        _ => MyResource.Resource.ALLG_WOCHENTAG_7,
    };

    /// <summary>Der Bezeichner des Stundenfelds
    /// — er erscheint in Fehlertexten.</summary>
    private string Stundenfeld(int tag, int stunde) =>
        Format(Texte.TgeFeldStunde, Tagtypname(tag), stunde + 1);

    /// <summary>Die Summe einer Reihe in Prozent.</summary>
    /// <remarks>Leere Feldwerte zählen als 0.</remarks>
    private static double Summe(IReadOnlyList<double?> reihe) => reihe.Sum(w => w ?? 0);

    /// <summary>Die 100%-Regel mit der zulässigen
    /// Fließkommaabweichung (<see cref="TOLERANZ_PROZENT"/>).</summary>
    private static bool SummeHundert(IReadOnlyList<double?> reihe) =>
        Math.Abs(Summe(reihe) - 100.0) <= TOLERANZ_PROZENT;

    private string Summentext(IReadOnlyList<double?> reihe)
    {
        var s = Summe(reihe);
        if (SummeHundert(reihe))
            return Texte.SummeOk;
        // A sum of NaN also fails the s > 0 test and is reported like a zero sum.
        return !(s > 0) ? Texte.SummeNull : Format(Texte.SummeAbweichend, s.ToString("N2", CultureInfo.CurrentCulture));
    }

    /// <summary>Vorschau der auf 100 normierten Reihe, je Wert auf eine
    /// Nachkommastelle; entfällt bei Summe 0, negativen Werten oder wenn die
    /// Summe bereits 100 ist.</summary>
    private static string Normierungsvorschau(IReadOnlyList<double?> reihe)
    {
        var s = Summe(reihe);
        // Returns nothing when there is no positive sum, when the sum is already 100 within
        // tolerance, or when any value is negative. For example, hours 30 and 20 (sum 50) preview
        // as "1: 60 · 2: 40 · 3: 0 …".
        if (!(s > 0) || Math.Abs(s - 100.0) <= TOLERANZ_PROZENT || reihe.Any(w => w is < 0))
            return "";
        return string.Join(" · ", reihe.Select((w, i) => $"{i + 1}: {(w ?? 0) / s * 100.0:0.#}"));
    }

    /// <summary>Alle Vorlagen als Auswahleinträge.</summary>
    private IReadOnlyList<(int Id, string Text)> Vorlagenwahl =>
        Daten.Vorlagen.Select(v => (v.Id, v.Name)).ToList();

    /// <summary>Die nicht wählbaren Vorlagen.</summary>
    private IReadOnlyCollection<int> GesperrteVorlagen =>
        Daten.Vorlagen.Where(v => !v.Waehlbar).Select(v => v.Id).ToList();

    /// <summary>Je gesperrter Vorlage der Grund.</summary>
    private IReadOnlyDictionary<int, string> Vorlagengruende =>
        Daten.Vorlagen.Where(v => !v.Waehlbar).ToDictionary(v => v.Id, v => v.Sperrgrund);

    /// <summary>Ob die gewählte Vorlage geladen werden kann.</summary>
    private bool VorlageLadbar => Bearbeitbar
        && _vorlage is { } id
        && Daten.Vorlagen.Any(v => v.Id == id && v.Waehlbar);

    private string VorlageGrund => Bearbeitbar ? Texte.TgeGrundVorlage : Texte.HinweisNurLesen;

    /// <summary>Ob eine kopierte Reihe zum Einfügen vorliegt.</summary>
    private bool Einfuegbar => Bearbeitbar && _puffer is not null;

    private string EinfuegenGrund => Bearbeitbar ? Texte.TgeGrundEinfuegen : Texte.HinweisNurLesen;

    /// <summary>Ob sich etwas vom Aufgemachten unterscheidet.</summary>
    private bool Geaendert
    {
        get
        {
            for (var t = 0; t < 4; t++)
                if (!TagtypUnveraendert(t))
                    return true;
            return !WocheUnveraendert();
        }
    }

    /// <summary>Unveränderter Tagtyp; leere Felder gelten als 0.</summary>
    private bool TagtypUnveraendert(int t)
    {
        for (var h = 0; h < 24; h++)
            if ((_werte[t][h] ?? 0) != (_start[t][h] ?? 0))
                return false;
        return true;
    }

    /// <summary>Unveränderte Wochenveranlagung.</summary>
    private bool WocheUnveraendert()
    {
        for (var t = 0; t < 7; t++)
            if ((_woche[t] ?? 0) != (_startWoche[t] ?? 0))
                return false;
        return true;
    }

    // ------------------------------------------------------------------
    // Umwandlung Anteil ↔ Prozent
    // ------------------------------------------------------------------

    /// <summary>Die ursprünglichen Anteile des Tagtyps aus dem angezeigten
    /// Satz.</summary>
    private double[]? OriginalAnteile(int t)
    {
        var a = Daten.Satz?.Anteile;
        return a is null || t >= a.Length ? null : a[t];
    }

    /// <summary>
    /// A missing table, a short table or a missing row yields 0 % rather than null, so every field
    /// starts with a number. For example, a share of 0.042 becomes 4.2 %.
    /// </summary>
    private static double? Prozent(double[][] anteile, int t, int h) =>
        anteile is not null && t < anteile.Length && anteile[t] is { } reihe && h < reihe.Length
            ? reihe[h] * 100.0
            : 0.0;

    /// <summary>
    /// The outer array always has four rows of 24 slots, so indexing by tag type 0..3 and hour
    /// 0..23 never goes out of range; fresh slots are null, which every sum and comparison reads as
    /// 0.
    /// </summary>
    private static double?[][] Leer() => Enumerable.Range(0, 4).Select(_ => new double?[24]).ToArray();

    private static double?[][] Kopie(double?[][] quelle) =>
        quelle.Select(r => (double?[])r.Clone()).ToArray();

    /// <summary>Formatiert mit der aktuellen Kultur; ein ungültiges Muster
    /// wird unverändert zurückgegeben.</summary>
    private static string Format(string muster, params object[] werte)
    {
        try
        {
            return string.Format(CultureInfo.CurrentCulture, muster ?? "", werte);
        }
        catch (FormatException)
        {
            return muster ?? "";
        }
    }

    // ------------------------------------------------------------------
    // Bedienung
    // ------------------------------------------------------------------

    private void TagtypWaehlen(int? id)
    {
        // Only ids 0..3 are accepted, because _werte has exactly four rows.
        if (id is not (>= 0 and < 4))
            return;
        // Error flags of the hours being left are dropped, because their fields are no longer
        // rendered and so cannot report themselves as fixed. Field names include the tag-type
        // name, so flags for the other tag types stay apart.
        for (var h = 0; h < 24; h++)
            _fehlfelder.Remove(Stundenfeld(_tagtyp, h));
        _tagtyp = id.Value;
        _hinweis = "";
    }

    private void StundeSetzen(int tag, int stunde, double? wert)
    {
        if (!Bearbeitbar)
            return;
        _werte[tag][stunde] = wert;
        Geaendert_();
    }

    private void WocheSetzen(int tag, double? wert)
    {
        if (!Bearbeitbar)
            return;
        _woche[tag] = wert;
        Geaendert_();
    }

    private void Geaendert_()
    {
        _meldung = null;
        _hinweis = "";
    }

    private void KopieBearbeiten()
    {
        _kopie = true;
        _hinweis = "";
    }

    /// <summary>Reihe kopieren: die 24 Gänge des gewählten Tagtyps.</summary>
    private void TagKopieren()
    {
        // A copy is stored, so that later edits to the source row do not change the buffer.
        _puffer = (double?[])_werte[_tagtyp].Clone();
        _hinweis = "";
    }

    /// <summary>Fügt die kopierte Reihe in den gewählten Tagtyp ein; ist das
    /// nicht möglich, erscheint der Grund als Hinweis.</summary>
    private void TagEinfuegen()
    {
        if (!Einfuegbar)
        {
            _hinweis = EinfuegenGrund;
            return;
        }
        // A copy is pasted again, so the same buffer can be pasted into several tag types without
        // them sharing one array.
        _werte[_tagtyp] = (double?[])_puffer!.Clone();
        Geaendert_();
    }

    /// <summary>Normiert den gewählten Tagesgang auf 100 %.</summary>
    private void TagNormieren() => Normieren(_werte[_tagtyp]);

    /// <summary>Normiert die Wochenveranlagung auf 100 %.</summary>
    private void WocheNormieren() => Normieren(_woche);

    private void Normieren(double?[] reihe)
    {
        if (!Bearbeitbar)
        {
            _hinweis = Texte.HinweisNurLesen;
            return;
        }
        var s = Summe(reihe);
        // Negative values are refused, because scaling a row that contains them would not give
        // valid shares. For example, 50 and 150 (sum 200) become 25 and 75.
        if (!(s > 0) || reihe.Any(w => w is < 0))
        {
            _hinweis = Texte.SummeNull;
            return;
        }
        for (var h = 0; h < reihe.Length; h++)
            reihe[h] = (reihe[h] ?? 0) / s * 100.0;
        Geaendert_();
    }

    /// <summary>Vorlage laden: übernimmt die Gänge aller Tagtypen der
    /// gewählten Vorlage.</summary>
    private void VorlageLaden()
    {
        if (!VorlageLadbar)
        {
            _hinweis = VorlageGrund;
            return;
        }
        // VorlageLadbar has already made sure that this id exists, so First cannot throw here.
        var v = Daten.Vorlagen.First(x => x.Id == _vorlage);
        for (var t = 0; t < 4; t++)
            for (var h = 0; h < 24; h++)
                _werte[t][h] = Prozent(v.Anteile, t, h);
        Geaendert_();
    }

    /// <summary>Auf den beim Öffnen geladenen Stand.</summary>
    private void Zuruecksetzen()
    {
        if (!Bearbeitbar)
        {
            _hinweis = Texte.HinweisNurLesen;
            return;
        }
        _werte = Kopie(_start);
        _woche = (double?[])_startWoche.Clone();
        // Reset clears all error flags, since the fields go back to values that were valid when
        // the dialog opened.
        _fehlfelder.Clear();
        Geaendert_();
    }

    /// <summary>Sammelt die Felder mit gemeldetem Eingabefehler.</summary>
    private void FehlerZustandMelden((string Meldung, bool Fehlerhaft) f)
    {
        // The key is the field's message text, so a field is flagged once and cleared once.
        if (f.Fehlerhaft)
            _fehlfelder.Add(f.Meldung);
        else
            _fehlfelder.Remove(f.Meldung);
    }

    // ------------------------------------------------------------------
    // Übernahme und Abschluss
    // ------------------------------------------------------------------

    /// <summary>Der Ablehnungsgrund vor der Übernahme: die Felder mit
    /// gemeldetem Eingabefehler; leer, wenn keiner vorliegt.</summary>
    private string OkBefund()
    {
        return _fehlfelder.Count == 0 ? ""
            : Format(Texte.MeldungFehleingabe, string.Join(", ", _fehlfelder));
    }

    private async Task BeiErgebnis(bool ok)
    {
        if (!ok)
        {
            await Abbrechen();
            return;
        }

        // Input errors block acceptance before anything else, even when nothing was changed.
        var befund = OkBefund();
        if (befund.Length > 0)
        {
            _meldung = new ZapfprofilMeldung("ZPG_MSG_FEHLEINGABE", "", befund, ZapfprofilMeldungsart.Fehler, "", null);
            return;
        }

        // A read-only or unchanged state closes with null and never calls Speichern.
        if (!Bearbeitbar || !Geaendert)
        {
            await Geschlossen.InvokeAsync(null);
            return;
        }

        await SpeichernUndSchliessen();
    }

    /// <summary>Übergibt die Eingabe an <see cref="Speichern"/> und schließt
    /// bei Erfolg; sonst erscheint die Meldung des Ergebnisses.</summary>
    private async Task SpeichernUndSchliessen()
    {
        // Without a save callback the dialog stays open.
        if (Speichern is null)
            return;
        // Null fields are sent as 0. For unchanged rows the original shares are passed along, so
        // the caller can keep them instead of the rounded percentages; changed rows pass null.
        var eingabe = new ZapfprofilTagesgangEingabeDaten
        {
            IdNutzungsart = Daten.IdNutzungsart,
            TagesgaengeProzent = _werte.Select(r => r.Select(w => w ?? 0).ToArray()).ToArray(),
            TagesgaengeOriginal = Enumerable.Range(0, 4)
                .Select(t => TagtypUnveraendert(t) ? OriginalAnteile(t) : null)
                .ToArray(),
            WochenfaktorenProzent = _woche.Select(w => w ?? 0).ToArray(),
            WochenfaktorenOriginal = WocheUnveraendert() ? Daten.Wochenfaktoren : null,
            Vorlage = _vorlage,
            AngezeigterSatz = Daten.Satz?.Id,
            Katalogversion = Daten.Kopie ? _version.Trim() : "",
        };

        var ergebnis = Speichern(eingabe);
        if (ergebnis.Ok)
            await Geschlossen.InvokeAsync(ergebnis);
        else
            _meldung = ergebnis.Meldung;
    }

    private Task Abbrechen() => Geschlossen.InvokeAsync(null);

    private Task BeiTaste(KeyboardEventArgs e) =>
        e.Key == "Escape" ? Abbrechen() : Task.CompletedTask;

    /// <summary>Die Sicht der KI-Anbindung auf die Maske; sie wird einmal
    /// angelegt und danach wiederverwendet.</summary>
    private TagesgangEditorKiSicht KiSicht() => _kiSicht ??= new()
    {
        TagtypLesen = () => _tagtyp,
        TagtypSetzen = id =>
        {
            // Checks against the displayed tag types rather than only the range, so the assistant
            // cannot pick an id the option group does not offer.
            if (id is null || !Tagtypen.Any(e => e.Id == id.Value))
                return ZapfprofilKiRegeln.Gesperrt(Texte.TgeLabelTagtyp);
            TagtypWaehlen(id.Value);
            return null;
        },
        TagtypEintraege = () => KiMaskenanmeldung.Eintraege(Tagtypen, e => e.Id, e => e.Text),
        StundenLesen = () => (double?[])_werte[_tagtyp].Clone(),
        StundenSetzen = r => KiReihe(r, 24, Texte.TgeGruppeTagesgang, i => Stundenfeld(_tagtyp, i),
            w => _werte[_tagtyp] = w),
        WocheLesen = () => (double?[])_woche.Clone(),
        WocheSetzen = r => KiReihe(r, 7, Texte.TgeGruppeWoche, Wochentag, w => _woche = w),
        VorlageLesen = () => _vorlage,
        VorlageSetzen = id =>
        {
            // Null clears the template choice and is always allowed. Only ids that exist and can
            // be chosen are stored.
            if (id is not null)
            {
                var v = Daten.Vorlagen.FirstOrDefault(x => x.Id == id.Value);
                if (v is null)
                    return ZapfprofilKiRegeln.Gesperrt(Texte.TgeLabelVorlage);
                if (!v.Waehlbar)
                    return v.Sperrgrund.Length > 0
                        ? v.Sperrgrund
                        : ZapfprofilKiRegeln.Gesperrt(v.Name);
            }

            _vorlage = id;
            return null;
        },
        VorlageEintraege = () => KiMaskenanmeldung.Eintraege(Vorlagenwahl, e => e.Id, e => e.Text),
        KatalogversionLesen = () => Daten.Kopie ? _version : "",
        KatalogversionSetzen = v =>
        {
            // The version can only be set after editing of the copy has been unlocked, just as in
            // the form.
            if (!Daten.Kopie || !_kopie)
                return ZapfprofilKiRegeln.NurMit(Texte.LabelKatalogversion, Texte.KnopfKopie);
            _version = v ?? "";
            return null;
        },
    };

    /// <summary>Setzt eine der Reihen; jeder Wert wird auf den Bereich ab 0
    /// geprüft, eine leere Eingabe bleibt leer.</summary>
    private string? KiReihe(double?[] reihe, int laenge, string feld, Func<int, string> stelle,
        Action<double?[]> weg)
    {
        // When the data is available but cannot be edited, it is a locked copy, so the message
        // points to the copy button; otherwise the reason the data is unavailable is returned.
        if (!Bearbeitbar)
            return Daten.Verfuegbar
                ? ZapfprofilKiRegeln.NurMit(feld, Texte.KnopfKopie)
                : Daten.Grund;
        if (reihe is null || reihe.Length != laenge)
            return ZapfprofilKiRegeln.Gesperrt(feld);

        // The first value out of range is reported with its field name, and nothing is written;
        // the row is applied only as a whole.
        for (var i = 0; i < reihe.Length; i++)
        {
            var befund = ZapfprofilKiRegeln.Bereich(stelle(i), reihe[i], 0, null);
            if (befund is not null)
                return befund;
        }

        // A copy is stored, so the caller's array cannot change the editor's state later.
        weg((double?[])reihe.Clone());
        Geaendert_();
        return null;
    }

    /// <summary>Auffrischen der Anzeige und Vorprüfung für die
    /// KI-Anbindung.</summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Pruefen = OkBefund,
    };
}
