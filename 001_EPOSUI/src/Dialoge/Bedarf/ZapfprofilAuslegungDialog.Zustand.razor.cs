/*
 * Holds the state and derived display values of the ZapfprofilAuslegungDialog. OnInitialized takes
 * its input through Kopie() of Daten.Eingabe and takes the stored result from Daten. It may start
 * Neurechnen at once and registers the dialog with KiMaskenanmeldung, and Dispose releases that
 * registration. The other members are read-only properties and helpers that turn _eingabe,
 * _ergebnis and Daten into (Id, Name) option lists and formatted derivation texts. Fixed choices
 * use ids 0 and below, and catalog entries use their positive ids. Locked entries get their
 * reasons in parallel dictionaries keyed by the same ids.
 */
using EPOS.UI.Dialoge;
using EPOS.UI.Dienste;
using KiKern;
using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Dialoge.Bedarf;

public partial class ZapfprofilAuslegungDialog : ComponentBase, IDisposable
{
    /// <summary>Ergebnis gehört zur aktuellen Eingabe; sonst ist es die letzte Empfehlung (v2.27.0).</summary>
    private bool _aktuell;

    [Parameter] public Func<ZapfprofilAuslegungEingabeDaten, ZapfprofilAuslegungDaten>? Rechnen { get; set; }

    [Parameter] public Func<ZapfprofilAuslegungEingabeDaten, CancellationToken, Task<ZapfprofilAuslegungDaten>>? StochastischRechnen { get; set; }

    /// <summary>Vorlagen des Konstruktors: Gruppenzeilen, Vorlagenname, Bemessungs-Temperatur und
    /// Haushaltszahl.</summary>
    [Parameter] public Func<IReadOnlyList<ZapfprofilKonstruktorZeileDaten>, string, double?, int?, ZapfprofilKonstruktorErgebnis>? Konstruieren { get; set; }

    [Parameter] public Func<int, double?, ZapfprofilVorlageUebernahme>? VorlageUebernehmen { get; set; }

    [Parameter] public Func<ZapfprofilAuslegungEingabeDaten, Task<string>>? Uebergeben { get; set; }

    [Parameter] public EventCallback UebergabeBereit { get; set; }

    [Parameter] public EventCallback<ZapfprofilAuslegungDaten> LastspitzenGerechnet { get; set; }

    public ZapfprofilAuslegungEingabeDaten Eingabe => _eingabe;
    /// <summary>
    /// True exactly while _lauf holds a run, which LaufVerwerfen discards on disposal.
    /// </summary>
    public bool EnsembleLaeuft => _lauf != null;
    public ZapfprofilAuslegungDaten? AktuellesErgebnis => _ergebnis;
    public string? Hinweis => _hinweis;

    public bool KonstruktorOffen => _konstruktorOffen;
    public bool RueckfrageOffen => _rueckfrage;
    /// <summary>
    /// The null-conditional covers a dispose before OnInitialized has assigned _kiMaske. The
    /// pending debounce and any running ensemble are then cancelled, so no late callback reaches a
    /// disposed component.
    /// </summary>
    public void Dispose()
    {
        _kiMaske?.Dispose();
        EntprellungAbbrechen();
        LaufVerwerfen();
    }

    protected override void OnInitialized()
    {
        // The dialog edits the result of Kopie() rather than Daten.Eingabe itself. A missing input
        // starts from a default ZapfprofilAuslegungEingabeDaten.
        _eingabe = (Daten.Eingabe ?? new ZapfprofilAuslegungEingabeDaten()).Kopie();
        _ergebnis = Daten.Ergebnis;
        // A result handed in with Daten counts as belonging to the current input.
        _aktuell = _ergebnis != null;
        _konstruktorOffen = KonstruktorFaellig(null, _ergebnis);
        // A recalculation starts immediately only when no stored result exists and the input is
        // stochastic. A stored result is shown without recomputing.
        if (_ergebnis == null && _eingabe.Stochastisch)
            Neurechnen(true);

        // The lambda makes KiSicht() evaluate on each request rather than once at registration.
        _kiMaske = KiMaskenanmeldung.Fuer("ZapfprofilAuslegung", () => KiSicht(), KiHaken());
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs after every render. Focus is set only on the first render, guarded by
        // _ersterAufbau, and only when the constructor panel is closed. FocusAsync(true) focuses
        // without scrolling.
        StatusNachziehen();
        if (!firstRender || !_ersterAufbau) return;
        _ersterAufbau = false;
        if (!_konstruktorOffen) await _wurzel.FocusAsync(true);
    }

    private IReadOnlyList<(int Id, string Name)> Bedarfstagwahl
    {
        get
        {
            // Fixed ids are 0 for the default rule, -1 for the hour profile, -3 for DIN 4708 and
            // -4 for an unsaved draft. Ids -2 and -5 are added only when no catalog day has that
            // source, which is exactly when Sperrgruende lists them as locked. Catalog days follow
            // with their own ids.
            var e = new List<(int, string)>
            {
                (0, Texte.OptionVorgaberegel),
                (-1, Texte.OptionStundenprofil),
            };
            if (A100Gesperrt) e.Add((-2, Texte.OptionA100));
            e.Add((-3, Texte.OptionDin4708));
            // neu angelegt, noch nicht abgelegt: eigener Wahlwert
            if (_eingabe.Entwurf is { } k)
                e.Add((-4, Format(Texte.OptionEntwurf, k.Bezeichner)));
            if (EcodesignGesperrt) e.Add((-5, Texte.OptionEcodesign));
            foreach (var t in Daten.Bedarfstage)
                e.Add((t.Id, Format(Texte.OptionKatalogtag, t.Bezeichner, t.Herkunft)));
            // A selected positive id missing from the catalog still gets an entry, so id 17 shows
            // as "#17" instead of leaving the selection without a match.
            if (_eingabe.IdBedarfstag is { } id && id > 0 && e.All(x => x.Item1 != id))
                e.Add((id, '#' + id.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            return e;
        }
    }

    /// <summary>
    /// Both flags are also true when the catalog is empty.
    /// </summary>
    private bool A100Gesperrt => Daten.Bedarfstage.All(t => t.Quelle != ZapfprofilBedarfstagquelle.A100Referenz);
    private bool EcodesignGesperrt => Daten.Bedarfstage.All(t => t.Quelle != ZapfprofilBedarfstagquelle.Ecodesign);
    /// <summary>
    /// Rebuilds Sperrgruende on every access.
    /// </summary>
    private IReadOnlyCollection<int> GesperrteTage => Sperrgruende.Keys.ToList();
    private IReadOnlyDictionary<int, string> Sperrgruende
    {
        get
        {
            var d = new Dictionary<int, string>();
            // Non-selectable catalog days map to their reason. A repeated Id keeps the last
            // reason, because the indexer overwrites.
            foreach (var t in Daten.Bedarfstage.Where(t => !t.Waehlbar))
                d[t.Id] = t.Sperrgrund;
            if (A100Gesperrt) d[-2] = Texte.GrundA100;
            if (EcodesignGesperrt) d[-5] = Texte.GrundEcodesign;
            return d;
        }
    }

    /// <summary>
    /// Maps the input back to an id from Bedarfstagwahl. DIN 4708 without IdBedarfstag gives -3,
    /// and Konstruktor with a draft gives -4. Any other case falls back to IdBedarfstag or 0. For
    /// example, Konstruktor without a draft and IdBedarfstag 12 gives 12.
    /// </summary>
    private int BedarfstagAuswahl => _eingabe.Quelle switch
    {
        ZapfprofilBedarfstagquelle.Vorgaberegel => 0,
        ZapfprofilBedarfstagquelle.Stundenprofil => -1,
        ZapfprofilBedarfstagquelle.Din4708Profil when _eingabe.IdBedarfstag is null => -3,
        ZapfprofilBedarfstagquelle.Konstruktor when _eingabe.Entwurf != null => -4,
        _ => _eingabe.IdBedarfstag ?? 0,
    };

    /// <summary>
    /// Only the first group's selection text is shown, and the text is empty without a result or
    /// groups.
    /// </summary>
    private string BedarfstagHerleitung
        => _ergebnis?.Gruppen.FirstOrDefault() is { } g ? g.BedarfstagWahl : "";

    private string EcodesignHaushalte(ZapfprofilEcodesignDaten eco)
    {
        // One household uses the singular text. Any other count is formatted through Ganz.
        var haushalte = eco.Haushalte == 1
            ? Texte.EcodesignHaushalt
            : Format(Texte.EcodesignHaushalte, Ganz(eco.Haushalte));
        if (!eco.HaushalteAusPersonen) return haushalte;
        return haushalte + ' ' + Format(Texte.EcodesignAusPersonen, Zahl(eco.Personen, "0.#"));
    }

    private string EcodesignHerleitung(ZapfprofilEcodesignDaten eco)
        => Format(Texte.EcodesignHerleitung,
            eco.Klasse, EcodesignHaushalte(eco), Zahl(eco.TagesbedarfJeHaushaltKwh, "0.0"));

    /// <summary>Die Herleitung des Vorgabetags; ohne sie die des Ecodesign-Tags.</summary>
    private string Vorgabetagherleitung(ZapfprofilAuslegungsgruppeDaten g)
    {
        // The DIN 4708 derivation takes precedence. The Ecodesign one is used only when it is not
        // UeberGrenze, otherwise the text is empty.
        if (g.Din4708 is { } d) return Din4708Herleitung(d);
        if (g.Ecodesign is { } e && !e.UeberGrenze) return EcodesignHerleitung(e);
        return "";
    }

    private string Din4708Herleitung(ZapfprofilDin4708HerleitungDaten din)
    {
        // Persons and dwelling units are joined with " + ", and the apartment table is appended
        // after "; ", or stands alone if there are no other sources. With persons, two units and
        // the table, the text is "persons + units; table".
        var quellen = new List<string>();
        if (din.Personen > 0)
            quellen.Add(Format(Texte.Din4708Personen,
                Zahl(din.Personen, "0.#"), Zahl(din.Pb, "0.0#")));
        if (din.Wohneinheiten > 0)
            quellen.Add(din.Wohneinheiten == 1
                ? Texte.Din4708Wohneinheit
                : Format(Texte.Din4708Wohneinheiten, Zahl(din.Wohneinheiten, "0.#")));
        var quellentext = string.Join(" + ", quellen);
        if (din.MitWohnungstabelle)
            quellentext = quellentext.Length > 0
                ? quellentext + "; " + Texte.Din4708MitWohnungstabelle
                : Texte.Din4708MitWohnungstabelle;
        return Format(Texte.Din4708Herleitung,
            Zahl(din.KennzahlN, "0.0#"), quellentext);
    }

    private string SpeicherCHerleitung
    {
        get
        {
            // Uses the first group that has a storage temperature, which need not be the first
            // group.
            var g = _ergebnis?.Gruppen.FirstOrDefault(x => x.SpeicherC != null);
            if (g?.SpeicherC is not { } c) return "";
            return Format(Texte.HerleitungSpeichertemperatur,
                Zahl(c, "0.#"), g.SpeicherCHerkunft);
        }
    }

    /// <summary>
    /// Unlike the other option lists, there is no id 0 for no information here.
    /// </summary>
    private IReadOnlyList<(int Id, string Name)> Speicherarten =>
    [
        (1, Texte.SpeicherartLadespeicher),
        (2, Texte.SpeicherartGemischt),
    ];

    private IReadOnlyList<(int Id, string Name)> Erzeugerarten =>
    [
        (0, Texte.KeineAngabe),
        (1, Texte.ErzeugerKessel),
        (2, Texte.ErzeugerWaermepumpe),
        (3, Texte.ErzeugerBhkw),
        (4, Texte.ErzeugerPellet),
        (5, Texte.ErzeugerHackschnitzel),
        (6, Texte.ErzeugerHolz),
        (7, Texte.ErzeugerWandgeraet),
    ];

    private IReadOnlyList<(int Id, string Name)> Speicherbauformen =>
    [
        (0, Texte.KeineAngabe),
        (1, Texte.BauformStehend),
        (2, Texte.BauformLiegend),
    ];

    /// <summary>
    /// Without a set over-temperature in the result, the placeholder is empty.
    /// </summary>
    private string UebertemperaturPlatzhalter
        => _ergebnis?.UebertemperaturGesetztK is { } u
            ? Zahl(u, "0.#")
            : "";

    private IReadOnlyList<(int Id, string Name)> Werkstoffe =>
    [
        (0, Texte.KeineAngabe),
        (1, Texte.WerkstoffStahl),
        (2, Texte.WerkstoffEdelstahl),
    ];

    /// <summary>
    /// Labels are "P" plus the invariant digits, so 95 becomes "P95".
    /// </summary>
    private IReadOnlyList<(int Id, string Name)> Perzentilwahl
        => Daten.Perzentile.Select(p => (p, 'P' + p.ToString(System.Globalization.CultureInfo.InvariantCulture))).ToArray();
    /// <summary>
    /// The input's own percentile overrides Daten.PerzentilVorgabe.
    /// </summary>
    private int? PerzentilAuswahl => _eingabe.Perzentil ?? Daten.PerzentilVorgabe;
    /// <summary>
    /// Null when no percentile is chosen or Daten has no default count for it.
    /// </summary>
    private int? RealisierungenVorgabe
        => PerzentilAuswahl is { } p && Daten.RealisierungenVorgabe.TryGetValue(p, out var z) ? z : null;

    private string RealisierungenHerleitung
    {
        get
        {
            var mindestens = Ganz(Daten.RealisierungenMindestens);
            var hoechstens = Ganz(Daten.RealisierungenHoechstens);
            // Without a default count, the shorter text carries Daten's reason. Otherwise the text
            // also names the count, the percentile's minimum count and the percentile. A missing
            // minimum prints as "–" through Ganz(null).
            if (RealisierungenVorgabe is not { } zahl || PerzentilAuswahl is not { } perzentil)
                return Format(Texte.HerleitungRealisierungenOhne, mindestens, hoechstens,
                    Daten.RealisierungenVorgabeGrund);
            return Format(Texte.HerleitungRealisierungen, mindestens, hoechstens,
                Ganz(zahl),
                Ganz(Daten.Mindestzahl.TryGetValue(perzentil, out var m) ? m : null),
                perzentil.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// Positive infinity marks a dropped percentile. A finite volume value uses the combined volume
    /// and power text. A NaN volume and all power values go through Perzentilwerttext.
    /// </summary>
    private string Perzentilhaupttext(ZapfprofilPerzentilDaten pz)
        => !PerzentilEntfaellt(pz)
            ? (pz.Volumen && !double.IsNaN(pz.Wert)
                ? Format(Texte.PerzentilVolumenWert, Zahl(pz.Wert, "N0"), Zahl(pz.LeistungKw, "N1"))
                : Perzentilwerttext(pz, pz.Wert))
            : Texte.Entfaellt;

    private string Konsistenzsatz(ZapfprofilPerzentilDaten kz)
        => Format(kz.KonsistenzAuffaellig ? Texte.KonsistenzAuffaellig : Texte.KonsistenzOk,
            kz.Perzentil.ToString(System.Globalization.CultureInfo.InvariantCulture),
            Zahl(kz.KonsistenzSpitzeKw, "N1"), Zahl(kz.KonsistenzSchwelle, "0.##"),
            Zahl(kz.KonsistenzLeistungKw, "N1"));

    private static bool PerzentilEntfaellt(ZapfprofilPerzentilDaten pz)
        => double.IsPositiveInfinity(pz.Wert);

    private static string Perzentilwerttext(ZapfprofilPerzentilDaten pz, double wert)
    {
        // NaN becomes "–" and positive infinity "∞". Volumes print as whole litres and powers with
        // one decimal in kW.
        if (double.IsNaN(wert)) return "–";
        if (double.IsPositiveInfinity(wert)) return "∞";
        return pz.Volumen
            ? Zahl(wert, "N0") + " l"
            : Zahl(wert, "N1") + " kW";
    }

    /// <summary>
    /// The reason quotes the run count, the percentile and its minimum count.
    /// </summary>
    private string NichtBelastbarGrund(ZapfprofilPerzentilDaten pz)
        => Format(Texte.GrundNichtBelastbar,
            Ganz(pz.Realisierungen), pz.Perzentil.ToString(System.Globalization.CultureInfo.InvariantCulture),
            Ganz(pz.Mindestzahl));

    /// <summary>
    /// Null gives an empty string, and 5 gives "(5)".
    /// </summary>
    private static string Klammer(int? wert)
        => wert is { } v ? '(' + Ganz(v) + ')' : "";

    /// <summary>Das Thema-Zahlenformat mit «–» für die ausbleibende Zahl.</summary>
    private static string Ganz(int? wert)
        => wert is { } v
            ? v.ToString(System.Globalization.CultureInfo.CurrentCulture)
            : "–";

    private IReadOnlyList<(int Id, string Name)> AutoManuell =>
    [
        (0, Texte.Auto),
        (1, Texte.Manuell),
    ];

    private IReadOnlyList<(int Id, string Name)> Fuellstandbezuege
    {
        get
        {
            // Entry 0 is the default text. Each reference shows its volume when the first
            // comparison group has a row with a volume, and a locked text when that row has none.
            // Without a row, only the name is shown.
            var vergleich = ErsterVergleich;
            var e = new List<(int, string)> { (0, Vorgabetext(vergleich)) };
            foreach (var b in Daten.Fuellstandbezuege)
            {
                var zeile = vergleich?.FuellstandWahl.FirstOrDefault(w => (int)w.Art == b.Id);
                var name = Fuellstandname(b.Id);
                e.Add((b.Id, zeile is { VolumenL: { } l }
                    ? Format(Texte.FuellstandWahl, name, Zahl(l, "N0"))
                    : zeile != null ? Format(Texte.FuellstandWahlGesperrt, name) : name));
            }
            // A current reference missing from Daten still gets a "#n" entry, so the selection has
            // a match.
            if (e.All(x => x.Item1 != (int)_eingabe.FuellstandBezug))
                e.Add(((int)_eingabe.FuellstandBezug,
                    '#' + ((int)_eingabe.FuellstandBezug).ToString(System.Globalization.CultureInfo.InvariantCulture)));
            return e;
        }
    }

    /// <summary>
    /// The default's volume is shown only when a default kind other than 0 is set and its row
    /// carries a volume. Otherwise the plain default text is used.
    /// </summary>
    private string Vorgabetext(ZapfprofilVergleichDaten? v)
        => v != null && (int)v.FuellstandVorgabeArt != 0 && v.FuellstandWahl.FirstOrDefault(w => w.Art == v.FuellstandVorgabeArt) is { VolumenL: { } l }
            ? Format(Texte.FuellstandVorgabeWahl, Fuellstandname((int)v.FuellstandVorgabeArt), Zahl(l, "N0"))
            : Texte.FuellstandVorgabe;

    /// <summary>Sperren der Füllstandsfolge je Wahlnummer für die Bezugzeile.</summary>
    private IReadOnlyDictionary<int, string> Fuellstandsperren
        => ErsterVergleich?.FuellstandWahl
            .Where(w => !w.Waehlbar)
            .ToDictionary(w => (int)w.Art, w => w.Sperrgrund)
           ?? new Dictionary<int, string>();

    /// <summary>
    /// Empty without a comparison group. ToDictionary in Fuellstandsperren throws if two locked
    /// rows share the same Art.
    /// </summary>
    private IReadOnlyCollection<int> GesperrteFuellstandbezuege => Fuellstandsperren.Keys.ToList();

    /// <summary>
    /// An unknown id or an empty name gives "#id". Otherwise the first letter is upper-cased in the
    /// current culture.
    /// </summary>
    private string Fuellstandname(int id)
    {
        var name = Daten.Fuellstandbezuege.FirstOrDefault(b => b.Id == id)?.Name ?? "";
        if (name.Length == 0)
            return '#' + id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        return char.ToUpper(name[0], System.Globalization.CultureInfo.CurrentCulture) + name.Substring(1);
    }

    /// <summary>
    /// An empty reference prints as "–". Otherwise the litres are appended when present.
    /// </summary>
    private string Fuellstandbezugtext(ZapfprofilVergleichDaten v)
        => v.FuellstandBezug.Length > 0
            ? v.FuellstandBezug
              + (v.FuellstandBezugL is { } l ? ' ' + Zahl(l, "N0") + " l" : "")
            : "–";

    /// <summary>
    /// Index of the first storage group that has a comparison, or -1 without a result or without
    /// such a group.
    /// </summary>
    private int ErsteVergleichsgruppe
        => _ergebnis?.Gruppen.FindIndex(g => g.Speicher && g.Vergleich != null) ?? -1;
    /// <summary>
    /// A non-negative index can only come from a non-null _ergebnis, which is what makes the !
    /// valid.
    /// </summary>
    private ZapfprofilVergleichDaten? ErsterVergleich
        => ErsteVergleichsgruppe is >= 0 and var i ? _ergebnis!.Gruppen[i].Vergleich : null;

    /// <summary>Der von der Knotenrechnung gewählte Vorschlag, solange der Nutzer keinen eigenen trägt.</summary>
    private ZapfprofilErzeugerart? ErzeugerVorschlag
        => (int)_eingabe.Erzeugerart == 0
           && _ergebnis?.ErzeugerartVorschlag is { } a && (int)a != 0
            ? a
            : null;

    /// <summary>
    /// An unknown kind matches the default tuple, whose null Name becomes "".
    /// </summary>
    private string Erzeugerartname(ZapfprofilErzeugerart art)
        => Erzeugerarten.FirstOrDefault(e => e.Id == (int)art).Name ?? "";

    /// <summary>
    /// Without a proposal the text explaining its absence is shown.
    /// </summary>
    private string Vorschlagstext(double? vorschlag, string einheit)
        => vorschlag is { } v ? Format(Texte.LabelVorschlag, Zahl(v, "N1"), einheit) : Texte.HerleitungLadeOhne;

    /// <summary>
    /// A draft's non-empty name wins. Otherwise Daten.NameVorschlag is used.
    /// </summary>
    private string KonstruktorName
        => _eingabe.Entwurf?.Bezeichner is { Length: > 0 } name
            ? name
            : Daten.NameVorschlag;

    /// <summary>
    /// The draft's value wins, and without a draft the input's own value counts only when the
    /// source is Konstruktor. KonstruktorBezugsmenge below follows the same rule.
    /// </summary>
    private int? KonstruktorBezugsart
        => _eingabe.Entwurf is { } entwurf
            ? entwurf.Bezugsart
            : (_eingabe.Quelle == ZapfprofilBedarfstagquelle.Konstruktor
               ? _eingabe.KonstruktorBezugsart
               : null);

    private double? KonstruktorBezugsmenge
        => _eingabe.Entwurf is { } entwurf
            ? entwurf.Bezugsmenge
            : (_eingabe.Quelle == ZapfprofilBedarfstagquelle.Konstruktor
               ? _eingabe.KonstruktorBezugsmenge
               : null);

    /// <summary>
    /// The result's own reason wins when non-empty. Otherwise Daten.Sperrgrund is used.
    /// </summary>
    private string OhneGrund
        => _ergebnis is { Grund.Length: > 0 } e
            ? Format(Texte.StatusOhne, e.Grund)
            : Format(Texte.StatusOhne, Daten.Sperrgrund);

    private string Punkttext(ZapfprofilAuslegungsgruppeDaten g)
    {
        // A result that cannot be computed prints "–". A storage result with both lower bound and
        // surcharge uses the detailed storage text, and a non-storage result shows only the
        // minute-peak power. Any other storage result uses the plain text, with missing volume or
        // power printed as 0.
        var emp = g.Empfehlung;
        if (!emp.Rechenbar)
            return "–";
        return emp.Speicher && emp.UntergrenzeL is { } u && emp.ZuschlagProzent is { } z
            ? Format(Texte.PunktSpeicherEinfach, Zahl(u, "N0"), Zahl(z, "0.#"), Zahl(emp.VolumenL ?? 0, "N0"), Zahl(emp.LeistungKw ?? 0, "N1"))
            : !emp.Speicher
                ? Format(Texte.PunktMinutenspitze, Zahl(emp.LeistungKw ?? 0, "N1"))
                : Format(Texte.PunktSpeicher, Zahl(emp.VolumenL ?? 0, "N0"), Zahl(emp.LeistungKw ?? 0, "N1"));
    }
}
