using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Dialog zum Zusammenstellen eines Bedarfstags aus Zeilen mit Zeitfenster und
/// entweder Regel und Anzahl oder freiem Volumen und Zapftemperatur, wahlweise
/// ausgehend von einer Vorlage. Die Auslegung selbst übernimmt der Aufrufer über
/// <see cref="Konstruieren"/>.
/// </summary>
public partial class BedarfstagKonstruktor : ComponentBase, IDisposable
{
    // Spalten einer Zeile für Feldbezeichnung und Fehlerzustand
    private const int SPALTE_BEGINN = 0;
    private const int SPALTE_ENDE = 1;
    private const int SPALTE_ANZAHL = 2;
    private const int SPALTE_VOLUMEN = 3;
    private const int SPALTE_TEMPERATUR = 4;

    // Katalog-ID des Bezugs "ohne Bezug"
    private const int OHNE_BEZUG = 0;

    internal const double VORGABE_BEGINN_H = 6d;
    internal const double VORGABE_ENDE_H = 9d;
    internal const double VORGABE_ANZAHL = 1d;

    // Wärmekapazität des Wassers [kWh je Liter und Kelvin]
    private const double CW_KWH_JE_L_K = 0.0011627777777777778;

    private string _name = "";
    private readonly List<ZapfprofilKonstruktorZeileDaten> _zeilen = new();
    private List<ZapfprofilMeldung> _meldungen = new();
    private string _hinweis = "";
    private readonly HashSet<(ZapfprofilKonstruktorZeileDaten Zeile, int Spalte)> _fehlerhaft = new();

    private int? _bezugsart;
    private double? _bezugsmenge;
    private bool _bezugsmengeFehlerhaft;
    private KiMaskenanmeldung? _kiMaske;
    private BedarfstagKonstruktorKiSicht? _kiSicht;

    private bool _vorlagenwahlOffen;
    private string _vorlagenkategorie = "";
    private string _regelkategorie = "";
    private ZapfprofilVorlageDaten? _frageVorlage;

    /// <summary>Startzeilen – ein Bedarfstag wird nachbearbeitet.</summary>
    [Parameter]
    public IReadOnlyList<ZapfprofilKonstruktorZeileDaten>? Startzeilen { get; set; }

    /// <summary>
    /// Legt aus Zeilen, Name, Bezugsmenge und Bezugsart einen Bedarfstag aus.
    /// </summary>
    [Parameter]
    public Func<IReadOnlyList<ZapfprofilKonstruktorZeileDaten>, string, double?, int?,
        ZapfprofilKonstruktorErgebnis>? Konstruieren { get; set; }

    /// <summary>
    /// Bezugsart-Katalog-ID zu Beginn; leer oder 0 heißt ohne Bezug.
    /// </summary>
    [Parameter]
    public int? Bezugsart { get; set; }

    /// <summary>
    /// Bezugsmenge zur <see cref="Bezugsart"/> in deren Einheit; nur mit Bezugsart übernommen.
    /// </summary>
    [Parameter]
    public double? Bezugsmenge { get; set; }

    /// <summary>
    /// Kaltwassertemperatur [°C]; mit ihr zeigt die Summe auch die Wärmemenge.
    /// </summary>
    [Parameter]
    public double? KaltwasserC { get; set; }

    /// <summary>
    /// Speichertemperatur [°C] aus der Anlage: Prüfwert für die Zeilenhinweise.
    /// </summary>
    [Parameter]
    public double? SpeicherC { get; set; }

    /// <summary>
    /// Liefert die Zeilen einer Vorlage – auf die angegebene Bezugsmenge umgerechnet
    /// oder, ohne Bezugsmenge, unverändert.
    /// </summary>
    [Parameter]
    public Func<int, double?, ZapfprofilVorlageUebernahme>? VorlageUebernehmen { get; set; }

    /// <summary>Meldet den ausgelegten Bedarfstag oder beim Abbrechen null.</summary>
    [Parameter]
    public EventCallback<ZapfprofilBedarfstagDaten> Geschlossen { get; set; }

    [Parameter]
    public ZapfprofilAuslegungTexte Texte { get; set; } = new ZapfprofilAuslegungTexte();

    [Parameter]
    public IReadOnlyList<ZapfprofilRegelDaten> Regeln { get; set; } = Array.Empty<ZapfprofilRegelDaten>();

    [Parameter]
    public string RegelnGrund { get; set; } = "";

    [Parameter]
    public string Name { get; set; } = "";

    [Parameter]
    public IReadOnlyList<ZapfprofilKatalogeintragDaten> Bezugsarten { get; set; } = Array.Empty<ZapfprofilKatalogeintragDaten>();

    [Parameter]
    public string BezugHinweis { get; set; } = "";

    [Parameter]
    public IReadOnlyList<ZapfprofilVorlageDaten> Vorlagen { get; set; } = Array.Empty<ZapfprofilVorlageDaten>();

    [Parameter]
    public IReadOnlyList<ZapfgruppeDaten> Vorlagenkategorien { get; set; } = Array.Empty<ZapfgruppeDaten>();

    [Parameter]
    public IReadOnlyList<ZapfgruppeDaten> Regelkategorien { get; set; } = Array.Empty<ZapfgruppeDaten>();

    [Parameter]
    public string HilfeSchluessel { get; set; } = "Form_Zapfprofil.grp_Konstruktor";

    [Parameter]
    public bool TitelAnzeigen { get; set; } = true;

    [Parameter]
    public string OkText { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_OK;

    [Parameter]
    public string AbbrechenText { get; set; } = WindowsFormsApplication1.MyResource.Resource.ALLG_BTN_ABBRECHEN;

    public IReadOnlyList<ZapfprofilKonstruktorZeileDaten> Zeilen => _zeilen;

    public IReadOnlyList<ZapfprofilMeldung> Meldungen => _meldungen;

    public string Hinweis => _hinweis;

    /// <summary>Bezugsart des letzten Ergebnisses – bleibt nach dem Schließen lesbar.</summary>
    public int? GewaehlteBezugsart => _bezugsart;

    /// <summary>Bezugsmenge des letzten Ergebnisses in <see cref="GewaehlteBezugsart"/>-Einheit.</summary>
    public double? GewaehlteBezugsmenge => _bezugsmenge;

    protected override void OnInitialized()
    {
        _name = Name ?? "";
        // 0 is the catalogue ID for "no reference" and is stored as null; every later check treats
        // null as "no reference".
        _bezugsart = Bezugsart is { } art && art != OHNE_BEZUG ? art : null;
        // A quantity without a reference type has no unit, so it is dropped.
        _bezugsmenge = _bezugsart != null ? Bezugsmenge : null;
        if (Startzeilen is { Count: > 0 })
        {
            // Start rows are copied so edits stay local until a result is handed back.
            _zeilen.AddRange(Startzeilen.Select(z => z.Kopie()));
        }
        else if (MitVorlagen)
        {
            // An empty start with templates opens the template choice with zero rows; only there
            // can a template replace without asking.
            VorlagenwahlOeffnen();
        }
        else
        {
            _zeilen.Add(Startzeile());
        }
        _kiMaske = KiMaskenanmeldung.Fuer<BedarfstagKonstruktorKiSicht>("BedarfstagKonstruktor",
            () => KiSicht(), KiHaken(),
            Array.Empty<(string, Func<IReadOnlyList<KiWahleintrag>>)>());
    }

    /// <summary>
    /// Sicht der Maske für die KI-Anbindung: Name, Zeilen, Regel- und Bezugswahl
    /// mit denselben Prüfungen wie die Maske.
    /// </summary>
    private BedarfstagKonstruktorKiSicht KiSicht() => _kiSicht ??= new BedarfstagKonstruktorKiSicht
    {
        NameLesen = () => _name,
        NameSetzen = neu =>
        {
            _name = neu ?? string.Empty;
            return null;
        },
        ZeilenLesen = () => _zeilen.Select(KiZeile).ToList(),
        RegelEintraege = () => KiMaskenanmeldung.Eintraege(
            Regelwahl, e => e.Id, e => e.Name),
        BezugsartLesen = () => _bezugsart.GetValueOrDefault(),
        BezugsartSetzen = id =>
        {
            // Only IDs the selection list offers can be set, including an off-catalogue default
            // that the list keeps showing; null is let through and clears the reference.
            if (id != null && Bezugsartwahl.All(e => e.Id != id.Value))
            {
                return ZapfprofilKiRegeln.Gesperrt(Texte.KonstruktorLabelBezugsart);
            }
            BezugsartSetzen(id);
            return null;
        },
        BezugsartEintraege = () => KiMaskenanmeldung.Eintraege(
            Bezugsartwahl, e => e.Id, e => e.Name),
        BezugsmengeLesen = () => _bezugsmenge,
        BezugsmengeSetzen = neu =>
        {
            if (_bezugsart == null)
            {
                return ZapfprofilKiRegeln.NurMit(Texte.KonstruktorLabelBezugsmenge, Texte.KonstruktorLabelBezugsart);
            }
            var fehler = ZapfprofilKiRegeln.Bereich(Texte.KonstruktorLabelBezugsmenge, neu, 0, null);
            if (fehler != null)
            {
                return fehler;
            }
            _bezugsmenge = neu;
            return null;
        },
    };

    /// <summary>Eine Zeile der KI-Sicht; gemessen wird an der festen Spaltenanordnung.</summary>
    private BedarfstagKonstruktorKiZeile KiZeile(ZapfprofilKonstruktorZeileDaten z) => new(z)
    {
        BeginnSetzen = neu => KiZahl(z, SPALTE_BEGINN, neu, 0, 24, () => z.BeginnH = neu),
        EndeSetzen = neu => KiZahl(z, SPALTE_ENDE, neu, 0, 24, () => z.EndeH = neu),
        RegelLesen = () => RegelIndex(z),
        RegelSetzen = id => KiInZeile(z, () => RegelSetzen(z, id)),
        AnzahlSetzen = neu => z.Regel.Length == 0
            ? ZapfprofilKiRegeln.NurMit(Texte.KonstruktorAnzahl, Texte.KonstruktorRegel)
            : KiZahl(z, SPALTE_ANZAHL, neu, 0, null, () => z.Anzahl = neu),
        VolumenSetzen = neu => z.Regel.Length > 0
            ? ZapfprofilKiRegeln.NurMit(Texte.KonstruktorVolumen, Texte.KonstruktorRegelFrei)
            : KiZahl(z, SPALTE_VOLUMEN, neu, 0, null, () => z.VolumenL = neu),
        TemperaturSetzen = neu => z.Regel.Length > 0
            ? ZapfprofilKiRegeln.NurMit(Texte.KonstruktorTemperatur, Texte.KonstruktorRegelFrei)
            : KiZahl(z, SPALTE_TEMPERATUR, neu, null, null, () => z.ZapftemperaturC = neu),
        VerbraucherSetzen = neu => KiInZeile(z, () => z.Verbraucher = neu ?? string.Empty),
    };

    /// <summary>Dieselbe Prüfung wie die Maske selbst.</summary>
    private WindowsFormsApplication1.KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
        Pruefen = () => string.Join(" ", Befund().Meldungen.Select(m => m.Text)),
    };

    /// <summary>
    /// Setzt einen Zahlenwert einer Zeile, nachdem er die Bereichsprüfung des Feldes bestanden hat.
    /// </summary>
    private string KiZahl(ZapfprofilKonstruktorZeileDaten z, int spalte, double? wert,
        double? min, double? max, Action weg)
    {
        // The row is looked up again on every write because it may have been removed since the
        // view handed it out; the index also numbers the field name in the error text.
        var i = _zeilen.IndexOf(z);
        if (i < 0)
        {
            return ZapfprofilKiRegeln.ZeileFehlt;
        }
        var fehler = ZapfprofilKiRegeln.Bereich(Feld(spalte, i), wert, min, max);
        if (fehler != null)
        {
            return fehler;
        }
        weg();
        return null;
    }

    private string KiInZeile(ZapfprofilKonstruktorZeileDaten z, Action weg)
    {
        if (!_zeilen.Contains(z))
        {
            return ZapfprofilKiRegeln.ZeileFehlt;
        }
        weg();
        return null;
    }

    /// <summary>Bezeichnung und Aria-Beschriftung eines Zeilenfelds – <see cref="Spaltentitel"/> plus Zeilennummer.</summary>
    private string Feld(int spalte, int index) => Format(Texte.KonstruktorFeld, Spaltentitel(spalte), index + 1);

    private string Spaltentitel(int spalte) => spalte switch
    {
        SPALTE_BEGINN => Texte.KonstruktorBeginn,
        SPALTE_ENDE => Texte.KonstruktorEnde,
        SPALTE_ANZAHL => Texte.KonstruktorAnzahl,
        SPALTE_VOLUMEN => Texte.KonstruktorVolumen,
        _ => Texte.KonstruktorTemperatur,
    };

    /// <summary>Merkt ein Zeilenfeld als fehlerhaft – für die Statuszeile und die Feldprüfung am Speichern.</summary>
    private void Fehlerzustand(ZapfprofilKonstruktorZeileDaten z, int spalte, bool fehlerhaft)
    {
        if (fehlerhaft)
        {
            _fehlerhaft.Add((z, spalte));
        }
        else
        {
            _fehlerhaft.Remove((z, spalte));
        }
    }

    /// <summary>Bezeichnungen der fehlerhaften Felder in Reihenfolge – für Statuszeile und Feldprüfung am Speichern.</summary>
    private List<string> FehlerhafteFelder()
    {
        var felder = new List<string>();
        for (var r = 0; r < _zeilen.Count; r++)
        {
            var z = _zeilen[r];
            // Only the columns visible for the row's mode are reported, so an error mark left in a
            // hidden column neither blocks saving nor shows up in the status line.
            var spalten = z.Regel.Length > 0
                ? new[] { SPALTE_BEGINN, SPALTE_ENDE, SPALTE_ANZAHL }
                : new[] { SPALTE_BEGINN, SPALTE_ENDE, SPALTE_VOLUMEN, SPALTE_TEMPERATUR };
            foreach (var s in spalten)
            {
                if (_fehlerhaft.Contains((z, s)))
                {
                    felder.Add(Feld(s, r));
                }
            }
        }
        return felder;
    }

    /// <summary>
    /// Bezugsarten zur Wahl: "ohne Bezug" plus der Katalog.
    /// Eine vom Katalog abweichende Vorgabe bleibt sichtbar stehen statt
    /// verloren zu gehen.
    /// </summary>
    private IReadOnlyList<(int Id, string Name)> Bezugsartwahl
    {
        get
        {
            var liste = new List<(int Id, string Name)> { (OHNE_BEZUG, Texte.KonstruktorOhneBezug) };
            liste.AddRange(Bezugsarten.Select(b => (b.Id, b.Name)));
            // A default ID missing from the catalogue gets a "#id" entry so the selection can
            // still show it rather than losing it.
            if (_bezugsart is { } vorgabe && liste.All(e => e.Id != vorgabe))
            {
                liste.Add((vorgabe, "#" + vorgabe.ToString(CultureInfo.InvariantCulture)));
            }
            return liste;
        }
    }

    /// <summary>Einheit der belegten Bezugsart – sonst leer.</summary>
    private string Bezugseinheit => _bezugsart is { } id
        ? Bezugsarten.FirstOrDefault(b => b.Id == id)?.Name ?? ""
        : "";

    private void BezugsartSetzen(int? id)
    {
        // Clearing the reference also clears the quantity and its error flag, which would
        // otherwise keep blocking saving through a field that is no longer shown.
        _bezugsart = id is { } x && x != OHNE_BEZUG ? x : null;
        if (_bezugsart == null)
        {
            _bezugsmenge = null;
            _bezugsmengeFehlerhaft = false;
        }
    }

    /// <summary>
    /// Regeln zur Wahl: "freie Zeile" plus der Regelkatalog in seiner Reihenfolge.
    /// Id = Index + 1; 0 ist "freie Zeile".
    /// </summary>
    private IReadOnlyList<(int Id, string Name)> Regelwahl
    {
        get
        {
            var liste = new List<(int Id, string Name)> { (0, Texte.KonstruktorRegelFrei) };
            for (var i = 0; i < Regeln.Count; i++)
            {
                liste.Add((i + 1, Regelwahltext(Regeln[i])));
            }
            return liste;
        }
    }

    /// <summary>
    /// Regeln zur Wahl in einer Zeile: ist eine Kategorie als Filter gewählt, nur die
    /// Regeln dieser Kategorie; die in der Zeile bereits gewählte Regel bleibt stets
    /// wählbar.
    /// </summary>
    private IReadOnlyList<(int Id, string Name)> RegelwahlFuer(ZapfprofilKonstruktorZeileDaten z)
    {
        var aktiv = RegelIndex(z);
        var liste = new List<(int Id, string Name)> { (0, Texte.KonstruktorRegelFrei) };
        for (var i = 0; i < Regeln.Count; i++)
        {
            // The row's current rule is always offered even when it falls outside the chosen
            // filter, so the selection can still display it.
            if (_regelkategorie.Length == 0
                || i + 1 == aktiv
                || string.Equals(Regeln[i].Kategorie, _regelkategorie, StringComparison.Ordinal))
            {
                liste.Add((i + 1, Regelwahltext(Regeln[i])));
            }
        }
        return liste;
    }

    /// <summary>Sichtbarer Text einer Regelwahl – mit oder ohne Kategorie, jeweils mit Volumen und Temperatur.</summary>
    private string Regelwahltext(ZapfprofilRegelDaten r)
    {
        var kategorie = Kategoriename(Regelkategorien, r.Kategorie);
        return kategorie.Length == 0
            ? Format(Texte.KonstruktorRegelText, r.Name, Zahl(r.VolumenJeVorgangL), Zahl(r.ZapftemperaturC))
            : Format(Texte.KonstruktorRegelwahl, r.Name, kategorie,
                Zahl(r.VolumenJeVorgangL), Zahl(r.ZapftemperaturC));
    }

    private static string Kategoriename(IReadOnlyList<ZapfgruppeDaten> liste, string code)
        => string.IsNullOrEmpty(code)
            ? ""
            : liste.FirstOrDefault(k => k.Code == code)?.Name ?? code;

    /// <summary>Kategorien mit wenigstens einer Katalogzeile – für die Filter-Chips.</summary>
    private IReadOnlyList<ZapfgruppeDaten> Chipkategorien
        => Regelkategorien.Where(k => Regeln.Any(r => string.Equals(
            r.Kategorie, k.Code, StringComparison.Ordinal))).ToList();

    /// <summary>Die Vorlagenwahl ist offen.</summary>
    public bool VorlagenwahlOffen => _vorlagenwahlOffen;

    /// <summary>Ohne Katalog oder Ziel bleibt die Eingabe, wie sie ist.</summary>
    private bool MitVorlagen => Vorlagen.Count > 0 && VorlageUebernehmen != null;

    private void VorlagenwahlOeffnen()
    {
        _vorlagenwahlOffen = true;
        // The current category is kept while it still has templates; otherwise the first listed
        // category with templates is taken, and then the first template's own category.
        // Vorlagen[0] is only reached when MitVorlagen holds, which guarantees at least one
        // template.
        if (Vorlagen.All(v => v.Kategorie != _vorlagenkategorie))
        {
            _vorlagenkategorie = Vorlagenkategorien.Select(k => k.Code)
                .FirstOrDefault(c => Vorlagen.Any(v => v.Kategorie == c))
                ?? Vorlagen[0].Kategorie;
        }
    }

    private void AndereVorlage()
    {
        _hinweis = "";
        VorlagenwahlOeffnen();
    }

    private void LeerBeginnen()
    {
        _hinweis = "";
        _vorlagenwahlOffen = false;
        // Only adds a row when there is none, so rows from an earlier choice are never duplicated.
        if (_zeilen.Count == 0)
        {
            _zeilen.Add(Startzeile());
        }
    }

    /// <summary>Unterzeile einer Vorlagenkachel – Unterzeile der Kategorie und Anzahl der Vorlagen.</summary>
    private string Kachelunterzeile(ZapfgruppeDaten k, int zahl)
    {
        var anzahl = zahl == 1 ? Texte.KonstruktorVorlageAnzahlEins : Format(Texte.KonstruktorVorlageAnzahl, zahl);
        return k.Unterzeile.Length > 0 ? k.Unterzeile + " · " + anzahl : anzahl;
    }

    /// <summary>Übernehmen: ersetzt, solange die Zeilen noch leer sind – sonst wird gefragt.</summary>
    private void VorlageWaehlen(ZapfprofilVorlageDaten v)
    {
        // With no rows there is nothing to lose, so the template replaces them without a question.
        if (_zeilen.Count == 0)
        {
            Uebernehmen(v, anhaengen: false);
            return;
        }
        _frageVorlage = v;
    }

    private void FrageBeantwortet(bool? antwort)
    {
        var v = _frageVorlage;
        _frageVorlage = null;
        if (v != null && antwort != null)
        {
            // Yes replaces, No appends, and null (cancel) leaves the rows unchanged.
            Uebernehmen(v, anhaengen: antwort == false);
        }
    }

    /// <summary>
    /// Wendet die Vorlage auf die Eingabe an. Stimmt die Bezugsart und ist eine gültige
    /// Bezugsmenge eingetragen, kommen die Zeilen umgerechnet; sonst wird der Bezug der
    /// Vorlage übernommen, wo er frei ist, oder auf den abweichenden Bezug hingewiesen.
    /// </summary>
    private void Uebernehmen(ZapfprofilVorlageDaten v, bool anhaengen)
    {
        if (VorlageUebernehmen == null)
        {
            return;
        }
        // Scaling needs a matching Bezugsart, a positive Bezugsmenge and no field error on it;
        // otherwise the template rows arrive unscaled, as VorlageUebernehmen is called with null.
        var skaliert = _bezugsart is { } art && art == v.Bezugsart && _bezugsmenge is { } menge
            && menge > 0 && !_bezugsmengeFehlerhaft;
        // The template's own reference may only be taken over when nothing depends on the current
        // one: when replacing, when the rows are still empty, or when no Bezugsart is set.
        // Appending to rows tied to a different reference only yields a notice instead.
        var bezugFrei = !skaliert && (!anhaengen || _zeilen.Count == 0 || _bezugsart == null);
        // Computed before the call because both flags read the row count and the reference as they
        // were before this template is applied.
        var ergebnis = VorlageUebernehmen(v.Id, skaliert ? _bezugsmenge : null);
        // A non-empty Grund aborts the takeover before any row is cleared, so a refused template
        // leaves the current input untouched.
        if (ergebnis.Grund.Length > 0)
        {
            _hinweis = ergebnis.Grund;
            return;
        }
        if (!anhaengen)
        {
            _zeilen.Clear();
            // Error marks are keyed by row instance, so when replacing they are dropped with the
            // rows; otherwise marks for rows no longer shown would stay in the set.
            _fehlerhaft.Clear();
        }
        // Rows are copied so later edits in the dialog do not reach back into the objects the
        // template call returned.
        _zeilen.AddRange(ergebnis.Zeilen.Select(z => z.Kopie()));
        var summe = Zeilentext(ergebnis.Zeilen.Count);
        if (skaliert)
        {
            _hinweis = Format(Texte.KonstruktorVorlageSkaliert, v.Name,
                Zahl(_bezugsmenge!.Value), summe);
        }
        else if (bezugFrei)
        {
            _bezugsart = v.Bezugsart;
            _bezugsmenge = v.Bezugsmenge;
            _bezugsmengeFehlerhaft = false;
            _hinweis = Format(Texte.KonstruktorVorlageUebernommen, v.Name, summe, v.Bezugstext);
        }
        else
        {
            _hinweis = Format(Texte.KonstruktorVorlageBezugAnders, v.Name, v.Bezugstext, Bezugseinheit);
        }
        _vorlagenwahlOffen = false;
    }

    private string Zeilentext(int n) => n == 1
        ? Texte.KonstruktorSummeEins
        : Format(Texte.KonstruktorSumme, n);

    /// <summary>
    /// Statuszeile: Zeilenzahl, dazu fehlerhafte Felder oder ein Hinweis auf
    /// unvollständige oder über Mitternacht reichende Zeitfenster.
    /// </summary>
    private string Statuszeile
    {
        get
        {
            if (_zeilen.Count == 0)
            {
                return Texte.KonstruktorStatusLeer;
            }
            var zeilen = Zeilentext(_zeilen.Count);
            var fehlerhaft = FehlerhafteFelder();
            // The quantity error counts only while a reference type is set, matching when the
            // field is shown.
            if (_bezugsart != null && _bezugsmengeFehlerhaft)
            {
                fehlerhaft.Insert(0, Texte.KonstruktorLabelBezugsmenge);
            }
            if (fehlerhaft.Count > 0)
            {
                return Format(Texte.KonstruktorStatusFehler, zeilen,
                    string.Join(", ", fehlerhaft));
            }
            // Missing bounds or an end at or before the start only produce a notice, not an error;
            // such rows still go to Konstruieren.
            if (_zeilen.Any(z => z.BeginnH is not { } begann || z.EndeH is not { } geendet || geendet <= begann))
            {
                return Format(Texte.KonstruktorStatusFenster, zeilen);
            }
            return Format(Texte.KonstruktorStatusBereit, zeilen);
        }
    }

    /// <summary>Statuszeile – gleicher Text wie die Anzeige.</summary>
    public string Status => Statuszeile;

    private int RegelIndex(ZapfprofilKonstruktorZeileDaten z)
    {
        for (var i = 0; i < Regeln.Count; i++)
        {
            // A rule is matched by its name, ordinally, and the result is index plus one; a name
            // no longer in the catalogue gives 0, which shows the row as free.
            if (string.Equals(Regeln[i].Name, z.Regel, StringComparison.Ordinal))
            {
                return i + 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// Regelwahl: eine Regel erhält ohne Anzahl die Anzahl 1; 0 macht die Zeile frei.
    /// </summary>
    private void RegelSetzen(ZapfprofilKonstruktorZeileDaten z, int? id)
    {
        var regel = id ?? 0;
        z.Regel = regel >= 1 && regel <= Regeln.Count ? Regeln[regel - 1].Name : "";
        // An existing count is kept when the rule changes; only a missing one becomes 1.
        if (z.Regel.Length > 0 && z.Anzahl == null)
        {
            z.Anzahl = 1;
        }
    }

    private ZapfprofilKonstruktorZeileDaten Startzeile() => new()
    {
        BeginnH = VORGABE_BEGINN_H,
        EndeH = VORGABE_ENDE_H,
        Regel = Regeln.Count > 0 ? Regeln[0].Name : "",
        Anzahl = Regeln.Count > 0 ? VORGABE_ANZAHL : null,
    };

    /// <summary>
    /// Neue Zeile im Anschluss an die letzte: beginnt mit deren Ende und übernimmt
    /// Fensterlänge und Regel.
    /// </summary>
    private void ZeileNeu()
    {
        _hinweis = "";
        if (_zeilen.Count == 0)
        {
            _zeilen.Add(Startzeile());
            return;
        }
        var letzte = _zeilen[^1];
        // The new window starts where the last one ended when that end lies in [0, 24); an end at
        // or beyond 24 wraps to 0, and a missing or negative end falls back to 6. Example: last
        // row 6–9 gives start 9.
        var begann = letzte.EndeH is { } geendet && geendet >= 0 && geendet < 24 ? geendet
            : letzte.EndeH >= 24 ? 0 : 6;
        // The last window's length is carried over only when both bounds exist and the end is
        // after the start; otherwise 3 hours is used. Example: last row 6–9 gives a length of 3,
        // so the new row is 9–12.
        var laenge = letzte.BeginnH is { } anfing && letzte.EndeH is { } ende && ende > anfing
            ? ende - anfing : 3;
        var gleiche = letzte.Regel.Length > 0;
        // The end is capped at 24, so a row following 22–24 becomes 0–2, while one following 21–23
        // becomes 23–24 and shortens to one hour.
        _zeilen.Add(new ZapfprofilKonstruktorZeileDaten
        {
            BeginnH = begann,
            EndeH = Math.Min(24, begann + laenge),
            Regel = letzte.Regel,
            Anzahl = gleiche ? 1 : null,
            ZapftemperaturC = gleiche ? null : letzte.ZapftemperaturC,
        });
    }

    private ZapfprofilRegelDaten? RegelVon(ZapfprofilKonstruktorZeileDaten z)
        => z.Regel.Length > 0
            ? Regeln.FirstOrDefault(r => string.Equals(r.Name, z.Regel, StringComparison.Ordinal))
            : null;

    /// <summary>
    /// Volumen und Zapftemperatur einer Zeile – die Regelzeile rechnet aus Anzahl und
    /// Volumen je Vorgang, die freie Zeile nimmt ihre eingetragenen Werte.
    /// </summary>
    private static (double? Volumen, double? Temperatur) Menge(
        ZapfprofilKonstruktorZeileDaten z, ZapfprofilRegelDaten? regel)
    {
        if (z.Regel.Length == 0)
        {
            return (z.VolumenL, z.ZapftemperaturC);
        }
        // A rule row without a usable count still reports the rule's temperature, so the
        // over-storage hint works before a count is entered. Example: count 3 and 40 l per draw
        // give 120 l.
        return regel is { } r && z.Anzahl is { } anzahl && !double.IsNaN(anzahl)
            ? (anzahl * r.VolumenJeVorgangL, r.ZapftemperaturC)
            : (null, regel?.ZapftemperaturC);
    }

    /// <summary>
    /// Volumen einer Regelzeile als Text: Ergebnis mit Anzahl × Volumen je Vorgang,
    /// ohne Anzahl nur das Volumen je Vorgang.
    /// </summary>
    private string VolumenText(ZapfprofilKonstruktorZeileDaten z, ZapfprofilRegelDaten? regel)
    {
        if (regel == null)
        {
            return "—";
        }
        if (z.Anzahl is not { } anzahl || double.IsNaN(anzahl))
        {
            return "— (" + Zahl(regel.VolumenJeVorgangL) + " l)";
        }
        return Zahl(anzahl * regel.VolumenJeVorgangL) + " (" + Zahl(anzahl) + " × "
            + Zahl(regel.VolumenJeVorgangL) + ")";
    }

    /// <summary>
    /// Summe unter dem Raster: Zeilenzahl, Volumen und – mit Kaltwassertemperatur –
    /// Wärmemenge.
    /// </summary>
    private string Gruppensumme
    {
        get
        {
            var summe = _zeilen.Count == 1
                ? Texte.KonstruktorSummeEins
                : Format(Texte.KonstruktorSumme, _zeilen.Count);
            double volumen = 0;
            double waerme = 0;
            foreach (var z in _zeilen)
            {
                var (v, t) = Menge(z, RegelVon(z));
                // Rows without a volume add neither to the volume nor to the heat total; NaN is
                // filtered so that one bad row cannot turn the whole sum into NaN.
                if (v is { } ml && !double.IsNaN(ml))
                {
                    volumen += ml;
                    if (KaltwasserC is { } kalt && t is { } temp && !double.IsNaN(temp))
                    {
                        // Heat in kWh is litres × 1/860 kWh per litre and kelvin × temperature
                        // rise; a draw temperature below cold water counts as zero, not negative.
                        // Example: 120 l from 10 °C to 60 °C gives about 6.98 kWh.
                        waerme += ml * CW_KWH_JE_L_K
                            * Math.Max(0, temp - kalt);
                    }
                }
            }
            var mengen = KaltwasserC == null
                ? Format(Texte.KonstruktorSummeVolumen, Zahl(volumen))
                : Format(Texte.KonstruktorSummeMenge, Zahl(volumen),
                    waerme.ToString("0.0#", CultureInfo.CurrentCulture));
            return summe + " · " + mengen;
        }
    }

    /// <summary>
    /// Hinweise unter einer Zeile: Fenster über Mitternacht, Anzahl null und
    /// Zapftemperatur über der Speichertemperatur.
    /// </summary>
    private List<string> Zeilenhinweise(ZapfprofilKonstruktorZeileDaten z, ZapfprofilRegelDaten? regel)
    {
        var hinweise = new List<string>();
        if (z.BeginnH is { } began && z.EndeH is { } ende && ende <= began)
        {
            hinweise.Add(Texte.KonstruktorHinweisMitternacht);
        }
        if (z.Regel.Length > 0 && z.Anzahl is { } n && n == 0)
        {
            hinweise.Add(Texte.KonstruktorHinweisAnzahlNull);
        }
        if (SpeicherC is { } speicher && Menge(z, regel).Temperatur is { } temperatur
            && temperatur > speicher)
        {
            hinweise.Add(Format(Texte.KonstruktorHinweisUeberSpeicher,
                Zahl(temperatur), Zahl(speicher)));
        }
        return hinweise;
    }

    private void ZeileEntfernen(int index)
    {
        if (index < 0 || index >= _zeilen.Count)
        {
            return;
        }
        // The last row cannot be removed, so the grid always has at least one row once it has rows
        // at all.
        if (_zeilen.Count <= 1)
        {
            _hinweis = Texte.KonstruktorGrundLetzteZeile;
            return;
        }
        _hinweis = "";
        var entfernt = _zeilen[index];
        _zeilen.RemoveAt(index);
        // Removes the row's error marks by reference so they do not outlive it in the set.
        _fehlerhaft.RemoveWhere(f => ReferenceEquals(f.Zeile, entfernt));
    }

    /// <summary>Kulturgebundene Zahlenanzeige.</summary>
    private static string Zahl(double wert) => wert.ToString("0.#", CultureInfo.CurrentCulture);

    private static string Format(string muster, params object[] werte)
    {
        try
        {
            // A text pattern that does not fit its arguments is shown unformatted instead of
            // throwing during rendering.
            return string.Format(CultureInfo.CurrentCulture, muster ?? "", werte);
        }
        catch (FormatException)
        {
            return muster ?? "";
        }
    }

    // ------------------------------------------------------------------ Befund

    private async Task BeiErgebnis(bool ok)
    {
        if (!ok)
        {
            await Abbrechen();
            return;
        }
        if (Konstruieren == null)
        {
            return;
        }
        if (_zeilen.Count == 0)
        {
            _hinweis = Texte.KonstruktorGrundOhneZeile;
            return;
        }
        _hinweis = "";

        var befund = Befund();
        if (befund.Tag == null)
        {
            // No day means the dialog stays open; these messages replace any earlier ones.
            _meldungen = befund.Meldungen.ToList();
            return;
        }
        // Messages are cleared before the callback so a reopened view does not show stale
        // warnings.
        _meldungen = new List<ZapfprofilMeldung>();
        await Geschlossen.InvokeAsync(befund.Tag);
    }

    /// <summary>
    /// Gemeinsame Prüfung für Schaltfläche und KI. Fehlerhafte Felder melden sich,
    /// bevor die Zeilen an <see cref="Konstruieren"/> gehen.
    /// </summary>
    private ZapfprofilKonstruktorErgebnis Befund()
    {
        // The same field check as the status line; errors found here stop the check before
        // Konstruieren is called, so the caller never receives rows that contain marked fields.
        var fehlerhaft = FehlerhafteFelder();
        if (_bezugsart != null && _bezugsmengeFehlerhaft)
        {
            fehlerhaft.Insert(0, Texte.KonstruktorLabelBezugsmenge);
        }
        return fehlerhaft.Count > 0
            ? new ZapfprofilKonstruktorErgebnis(null, new[]
            {
                new ZapfprofilMeldung(
                    "ZPG_AUS_KON_FEHLEINGABE",
                    "",
                    Format(Texte.KonstruktorFehleingabe, string.Join(", ", fehlerhaft)),
                    ZapfprofilMeldungsart.Fehler,
                    "",
                    null),
            })
            : Konstruieren?.Invoke(
                _zeilen.Select(z => z.Kopie()).ToList(),
                _name,
                _bezugsart != null ? _bezugsmenge : null,
                _bezugsart)
              ?? new ZapfprofilKonstruktorErgebnis(null, Array.Empty<ZapfprofilMeldung>());
    }

    private Task Abbrechen() => Geschlossen.InvokeAsync(null);

    private Task BeiTaste(KeyboardEventArgs e)
        => e.Key == "Escape" ? Abbrechen() : Task.CompletedTask;

    public void Dispose() => _kiMaske?.Dispose();
}
