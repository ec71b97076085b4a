/*
 * Runs the heat-sink sheet of a plant as a Blazor component whose markup is built by hand in
 * BuildRenderTree: a ranked list of sink rows, fields for the selected row, a parallel storage
 * group led by the storage on rank 1, and the load settings of storage rows. OnInitialized loads
 * the rows once from the Dienste parameter, and they are then edited locally in _zeilen. The
 * selected row's target, demand type, load cap and feed height live in separate editing fields:
 * ZeileWaehlen fills them and ZeileZurueckschreiben writes them back. Row, order and storage
 * changes end in VerbundAufraeumen. OK runs a fixed chain of checks, questions and service calls
 * before the services write and Geschlossen receives the result.
 */
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dienste;
using EPOS.UI.Standards;
using KiKern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Simulation;

/// <summary>Blatt der Wärmesenken einer Anlage: Senkenliste in Rangfolge, gewählte Senke,
/// Parallelverbund und Ladeverhalten.</summary>
public partial class WaermesenkeDialog : ComponentBase, IDisposable
{
    /// <summary>
    /// Root element of the sheet, captured during rendering so that OnAfterRenderAsync can move
    /// keyboard focus onto it.
    /// </summary>
    private ElementReference _wurzel;
    /// <summary>
    /// Guards the one-time focus call, so a later first render cannot steal focus again.
    /// </summary>
    private bool _ersterAufbau = true;
    /// <summary>Feste Reihenfolge (SPEC.md §17.14) — nicht sortierbar.</summary>
    private readonly List<SenkenzeileDaten> _zeilen = [];
    /// <summary>
    /// Index of the selected row in _zeilen, or -1 when no row is selected. The Aktuell property
    /// and all write-back methods check it against the list bounds before use.
    /// </summary>
    private int _index;
    /// <summary>
    /// Storage ids of the parallel group next to the Leitspeicher. The Leitspeicher itself is not
    /// in this list, which is why the fallback count in Verbundsumme adds one.
    /// </summary>
    private IReadOnlyList<int> _verbund = [];
    /// <summary>
    /// Editing state of the selected row: the index into Ziele (not the control value). It stays
    /// null when the row's target is not in Ziele. ZeileZurueckschreiben then keeps the row's own
    /// target.
    /// </summary>
    private int? _zielIndex;
    /// <summary>
    /// Index into Bedarfsarten for the selected row, or null when the row's demand type is not in
    /// the list.
    /// </summary>
    private int? _bedarfsartIndex;
    /// <summary>
    /// The load cap and feed height are each held as an on/off switch plus a nullable number. A
    /// value typed before switching off stays in the field. Only the write-back drops it from the
    /// row when the switch is off.
    /// </summary>
    private bool _ladegrenzeAktiv;
    private double? _ladegrenze;
    private bool _hoeheAktiv;
    private double? _hoehe;
    /// <summary>
    /// Rank line for the selected storage row, computed by the services in PositionAktualisieren.
    /// It is empty for rows that are not storage rows or that have no storage chosen.
    /// </summary>
    private string _position = "";
    /// <summary>
    /// Banner text under the sheet. An empty string hides the Warnbanner. _meldungStufe sets its
    /// level.
    /// </summary>
    private string _meldung = "";
    private WarnStufe _meldungStufe = WarnStufe.Warnung;
    /// <summary>
    /// Text of the yes/no question that offers to open the storage management when the check
    /// reports a missing storage.
    /// </summary>
    private string _fragetext = "";
    private bool _frageOffen;
    /// <summary>
    /// Pending question from the LeitZielFrage service. While it is non-null, the second Rueckfrage
    /// is open and the OK path is paused.
    /// </summary>
    private SenkenLeitZielFrage? _leitZielFrage;
    /// <summary>
    /// When true, BuildRenderTree skips the whole sheet and shows only the storage management page
    /// in its place.
    /// </summary>
    private bool _verwaltungOffen;
    /// <summary>
    /// Both are set in OnInitialized before any render. The mask reads _kiSicht through a lambda,
    /// so the view must exist before registration.
    /// </summary>
    private WaermesenkeKiSicht _kiSicht = default!;
    private KiMaskenanmeldung _kiMaske = default!;
    /// <summary>
    /// Entry into the storage management for one opening. It is non-null only between
    /// VerwaltungOeffnen and VerwaltungBeendet, and it also decides whether the Blattwechsel page
    /// is rendered at all.
    /// </summary>
    private PufferverwaltungEinstieg? _einstieg;
    /// <summary>
    /// Child dialog instance captured by reference during rendering. Its GewaehlterPuffer is read
    /// when the management closes.
    /// </summary>
    private PufferspeicherDialog? _verwaltung;

    /// <summary>Alle Dienste (SPEC.md §17.14) — <c>null</c> = Vorschau ohne Anbindung.</summary>
    [Parameter] public WaermesenkeDienste? Dienste { get; set; }
    /// <summary>Aufbau der Pufferverwaltung aus der Verwendung des Ziels
    /// (SPEC.md §17.14 Schritt 5).</summary>
    [Parameter] public Func<string, PufferverwaltungEinstieg>? VerwaltungGaben { get; set; }
    /// <summary>Ziel → Verwendung, mit der die Pufferverwaltung geöffnet wird.</summary>
    [Parameter] public Func<string, string>? VerwendungZuZiel { get; set; }
    /// <summary>
    /// Receives null on cancel, on Escape and from the close cross. On a successful OK it receives
    /// a WaermesenkeErgebnis.
    /// </summary>
    [Parameter] public EventCallback<WaermesenkeErgebnis?> Geschlossen { get; set; }

    /// <summary>Senkenliste des Blatts — in der angezeigten Reihenfolge.</summary>
    public IReadOnlyList<SenkenzeileDaten> Zeilen => _zeilen;

    /// <summary>Gewählte Zeile (-1 — keine).</summary>
    public int Index => _index;

    /// <summary>Gewählter Parallelverbund (SPEC.md §18.1).</summary>
    public IReadOnlyList<int> Verbund => _verbund;

    /// <summary>Meldung unter dem Blatt.</summary>
    public string Meldung => _meldung;

    /// <summary>Ja/Nein-Frage, ob ein Pufferspeicher angelegt werden soll.</summary>
    public bool FrageSteht => _frageOffen;

    /// <summary>Frage wegen <c>idLeitspeicherAbweichung</c> (PufferIdent.md §A.2.4 — SPEC.md §19.4.5).</summary>
    public bool LeitZielFrageSteht => _leitZielFrage != null;

    /// <summary>Pufferverwaltung (SPEC.md §17.14 Schritt 5).</summary>
    public bool VerwaltungOffen => _verwaltungOffen;

    /// <summary>Gewählte Senke.</summary>
    public SenkenzeileDaten? Aktuell =>
        _index >= 0 && _index < _zeilen.Count ? _zeilen[_index] : null;

    /// <summary>Abgeleitete Rangzeile.</summary>
    public string Position => _position;

    /// <summary>Titel des Blatts, mit Anlagenname, wenn einer bekannt ist.</summary>
    public string Titel => !string.IsNullOrEmpty(Daten.AnlagenName)
        ? string.Format(TitelMitAnlage, Daten.AnlagenName)
        : TitelText;

    /// <summary>
    /// The first column is empty because it holds the row selector, not a data value.
    /// </summary>
    private IReadOnlyList<string> Listenspalten =>
        ["", SpalteRang, SpalteZiel, SpalteSpeicher, SpalteBedarfsart, SpalteLaden, SpalteEinspeisehoehe];

    /// <summary>Einträge der Ziel-Liste, anzuzeigen ist <c>Zieltexte</c> (Steuerwert/Anzeige —
    /// KnickListenTab_Aenderung.md §5.3).</summary>
    private IReadOnlyList<(int Index, string Anzeige)> Zieleintraege
    {
        // Pairs each target with its list position, which serves as the selection value. The
        // display text comes from Zieltexte at the same position. When Zieltexte is shorter, the
        // raw control value is shown instead; for example, with three targets and two texts, the
        // third target shows its own control value.
        get
        {
            var liste = new List<(int, string)>();
            for (var i = 0; i < Ziele.Count; i++)
                liste.Add((i, i < Zieltexte.Count ? Zieltexte[i] : Ziele[i]));
            return liste;
        }
    }

    /// <summary>Einträge der Bedarfsart-Liste.</summary>
    private IReadOnlyList<(int Index, string Anzeige)> Bedarfsarteintraege
    {
        // Same position-based pairing as the target list, applied to Bedarfsarten and
        // Bedarfsarttexte.
        get
        {
            var liste = new List<(int, string)>();
            for (var i = 0; i < Bedarfsarten.Count; i++)
                liste.Add((i, i < Bedarfsarttexte.Count ? Bedarfsarttexte[i] : Bedarfsarten[i]));
            return liste;
        }
    }

    /// <summary>Speicher des Projekts. Gibt es mehr als eine Maske, steht vor den Speichern
    /// jeder Maske eine Titelzeile mit negativer Kennung.</summary>
    private IReadOnlyList<(int Index, string Anzeige)> Speichereintraege
    {
        // Builds the storage list from the services in their given order. Group titles are
        // inserted only when the storages come from more than one mask. A title is written each
        // time the mask changes from the previous entry, so a mask that recurs later in the
        // sequence gets a second title.
        get
        {
            // Without services (preview), the list is empty.
            var puffer = Dienste?.Puffer() ?? [];
            var liste = new List<(int, string)>();
            var mengen = new List<int>();
            foreach (var p in puffer)
                if (!mengen.Contains(p.Maske)) mengen.Add(p.Maske);
            // A single mask needs no titles, so the list is then just id and display text.
            var mitGruppen = mengen.Count > 1;
            // -1 is only a start value that no mask number is assumed to match. The first storage
            // therefore always opens a title when grouping is on.
            var letzte = -1;
            foreach (var p in puffer)
            {
                if (mitGruppen && p.Maske != letzte)
                {
                    // Titel vor den Zeilen der Maske; die negative Kennung ist nicht wählbar
                    liste.Add((-1 - liste.Count, "— " + p.SetAnzeige + " —"));
                    letzte = p.Maske;
                }
                // Storage entries use their real database id as the selection value, which is
                // always positive for selectable entries.
                liste.Add((p.Id, p.Anzeige));
            }
            return liste;
        }
    }

    /// <summary>Einträge der Verbundliste.</summary>
    private IReadOnlyList<(int Id, string Anzeige)> Verbundeintraege
    {
        // Projects the candidates to the id/display pairs that Mehrfachauswahl expects.
        get
        {
            var liste = new List<(int, string)>();
            foreach (var p in Verbundkandidaten)
                liste.Add((p.Id, p.Anzeige));
            return liste;
        }
    }

    /// <summary>Parallelverbund — Kandidaten neben dem Leitspeicher (SPEC.md §18.1).</summary>
    private IReadOnlyList<SenkenPuffer> Verbundkandidaten
    {
        // Candidates for the parallel group. The raw list comes from the services, and then the
        // Leitspeicher and storages already used as sinks on other rows are removed.
        get
        {
            // No services or no rows means no candidates. This also keeps _zeilen[0] below from
            // being read on an empty list.
            if (Dienste == null || _zeilen.Count == 0) return [];
            var leit = Leitspeicher;
            // mit Leitspeicher-Dienst nur unter einem Leitspeicher, sonst die Liste zum Ziel auf Rang 1
            var roh = Dienste.VerbundKandidatenLeit != null
                ? (leit > 0 ? Dienste.VerbundKandidatenLeit(leit) : [])
                : Dienste.VerbundKandidaten(_zeilen[0].Ziel);
            // ein Speicher, der selbst Senke dieser Anlage ist, steht nicht in Frage,
            // der Leitspeicher auch nicht (PufferIdent.md §A.1.5, SPEC.md §19.2.4)
            var kandidaten = new List<SenkenPuffer>();
            // AndereSenkeBelegt only checks rows from rank 2 on. Rank 1's own storage is excluded
            // here through the comparison with leit.
            foreach (var p in roh)
                if (p.Id != leit && !AndereSenkeBelegt(p.Id)) kandidaten.Add(p);
            return kandidaten;
        }
    }

    /// <summary>Einträge der Prioritätenlisten — Null voran ist die Vorgabe
    /// (<c>NULL</c> das Schreib-Datum, PufferIdent.md §5).</summary>
    private IReadOnlyList<(int Wert, string Anzeige)> Prioritaeten => Prioliste(PrioNachVorgabe);

    /// <summary>
    /// The PV list differs only in the text of the 0 entry. 0 means the PV priority leaves the
    /// normal priority unchanged.
    /// </summary>
    private IReadOnlyList<(int Wert, string Anzeige)> PrioritaetenPv => Prioliste(PrioPvUnveraendert);

    /// <summary>Zahlenliste als Wahleinträge der KI-Maske.</summary>
    private static IReadOnlyList<KiWahleintrag> Zahlwahl(IReadOnlyList<(int Wert, string Anzeige)> liste) =>
        KiMaskenanmeldung.Eintraege(liste, e => e.Wert, e => e.Anzeige);

    /// <summary>
    /// Entry 0 always comes first and carries the given null text, followed by PrioMin to PrioMax
    /// inclusive. With the defaults 1 and 9, that gives ten entries. If PrioMin exceeds PrioMax,
    /// only the 0 entry remains.
    /// </summary>
    private IReadOnlyList<(int Wert, string Anzeige)> Prioliste(string nullText)
    {
        var liste = new List<(int, string)> { (0, nullText) };
        for (var p = PrioMin; p <= PrioMax; p++)
            liste.Add((p, p.ToString(System.Globalization.CultureInfo.CurrentCulture)));
        return liste;
    }

    /// <summary>Verbund nur, wo er rechnet: Pufferzeile auf Rang 1 mit gewähltem
    /// Speicher (<c>KlaWe</c>, PufferIdent.md Kap. 2).</summary>
    public bool VerbundMoeglich =>
        _zeilen.Count > 0 && IstPuffer(_zeilen[0].Ziel) && _zeilen[0].IdPuffer > 0;

    /// <summary>Leitspeicher = Speicher auf Rang 1 (PufferIdent.md §A.2.1 „Leitspeicher erhalten").</summary>
    private int Leitspeicher =>
        _zeilen.Count > 0 && IstPuffer(_zeilen[0].Ziel) ? _zeilen[0].IdPuffer : 0;

    /// <summary>Verbund-Summe: Anzahl der Speicher und Q_max gesamt; unter einem Leitspeicher
    /// ohne Verbund die Zeile „kein Verbund", ohne Leitspeicher leer.</summary>
    public string Verbundsumme
    {
        get
        {
            // Three cases: no Leitspeicher gives an empty line; a Leitspeicher without members
            // gives the "no group" text; otherwise a formatted summary.
            var leit = Leitspeicher;
            if (leit <= 0 || _verbund.Count == 0)
                return leit > 0 ? VerbundKeinVerbund : "";
            // die Verbundanzeige des Dienstes; ohne sie zählen alle Mitglieder und die Kapazität
            var antwort = VerbundanzeigeLesen(leit);
            // Prefers the services' group display. Without it, the capacity comes from
            // VerbundKapazitaet, and without services it falls back to 0.
            var kwh = antwort?.Kwh ?? (Dienste?.VerbundKapazitaet(leit, _verbund) ?? 0.0);
            // The fallback count adds one for the Leitspeicher, which is not in _verbund. For
            // example, two members give "3 Speicher".
            var zahl = antwort?.Gezaehlt ?? _verbund.Count + 1;
            return string.Format(VerbundSumme, zahl, kwh.ToString("0.#",
                System.Globalization.CultureInfo.CurrentCulture));
        }
    }

    /// <summary>Nicht mitgerechnete Verbundspeicher — leer ohne Verbund (SPEC.md §18.1).</summary>
    public string VerbundNichtMitgerechnetZeile
    {
        get
        {
            // Stays empty unless the group display service reports storages it did not count.
            // Without that service the line is never shown.
            var leit = Leitspeicher;
            if (leit <= 0 || _verbund.Count == 0) return "";
            var antwort = VerbundanzeigeLesen(leit);
            if (antwort == null || antwort.NichtMitgerechnet.Count == 0) return "";
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, VerbundNichtMitgerechnet,
                string.Join(", ", antwort.NichtMitgerechnet));
        }
    }

    /// <summary>Die Verbundanzeige zum aktuellen Leitspeicher (SPEC.md §18.1).</summary>
    private SenkenVerbundsumme? VerbundanzeigeLesen(int idLeit) =>
        Dienste?.Verbundanzeige?.Invoke(_zeilen[0].Ziel, idLeit, _verbund);

    /// <summary>
    /// Whether a target is a storage target is decided solely by membership in the Pufferziele
    /// parameter. Storage fields, rank line and group all depend on this test.
    /// </summary>
    private bool IstPuffer(string ziel) => Pufferziele.Contains(ziel);

    private bool IstHeizkreis(string ziel) => string.Equals(ziel, ZielHeizkreis, StringComparison.Ordinal);

    private bool IstSorption(string ziel) => string.Equals(ziel, ZielSorptionsantrieb, StringComparison.Ordinal);

    /// <summary>
    /// Looks up a sorption plant by id. It returns null for 0 or unknown ids, which callers treat
    /// as "no plant".
    /// </summary>
    private SenkenZielanlage? Zielanlage(int id) => Zielanlagen.FirstOrDefault(z => z.Id == id);

    /// <summary>Einträge der Sorptionsanlagen, Mitnahme mit Marke.</summary>
    private IReadOnlyList<(int Id, string Anzeige)> Zielanlageneintraege =>
        Zielanlagen.Select(z => (z.Id, z.Mitnahme ? z.Name + " · " + MarkeMitnahme : z.Name)).ToList();

    /// <summary>Sorptionsanlage zur gewählten Zeile; ohne gültige Kennung bleibt die Zeile stehen.</summary>
    private void ZielanlageWaehlen(int? id)
    {
        // Ignores null, zero or negative ids and an invalid selection. The row keeps its previous
        // plant in those cases.
        if (id is not { } w || w <= 0 || _index < 0 || _index >= _zeilen.Count) return;
        _zeilen[_index] = _zeilen[_index] with { IdZielanlage = w };
        PositionAktualisieren();
    }

    /// <summary>
    /// Turns a target control value into its display text through the Ziele/Zieltexte position
    /// pairing. A sorption target missing from Ziele still gets its own text. Any other unknown
    /// value is shown as is.
    /// </summary>
    private string Zielname(string ziel)
    {
        for (var i = 0; i < Ziele.Count; i++)
            if (string.Equals(Ziele[i], ziel, StringComparison.Ordinal))
                return i < Zieltexte.Count ? Zieltexte[i] : ziel;
        return IstSorption(ziel) ? ZielSorptionsantriebText : ziel;
    }

    private string Speichername(SenkenzeileDaten z)
    {
        // A sorption row shows its plant name in the storage column. An unknown plant id shows the
        // Leer placeholder.
        if (IstSorption(z.Ziel)) return Zielanlage(z.IdZielanlage)?.Name ?? Leer;
        if (!IstPuffer(z.Ziel) || z.IdPuffer <= 0) return Leer;
        // Scans the services' full storage list on every call. Without services or without a
        // matching id, the column shows the placeholder.
        foreach (var p in Dienste?.Puffer() ?? [])
            if (p.Id == z.IdPuffer) return p.Anzeige;
        return Leer;
    }

    private string Bedarfsartname(SenkenzeileDaten z)
    {
        // The demand type only applies to heating-circuit rows; all other targets show the
        // placeholder.
        if (!IstHeizkreis(z.Ziel)) return Leer;
        for (var i = 0; i < Bedarfsarten.Count; i++)
            if (string.Equals(Bedarfsarten[i], z.Bedarfsart, StringComparison.Ordinal))
                return i < Bedarfsarttexte.Count ? Bedarfsarttexte[i] : z.Bedarfsart;
        // A stored demand type that is not in the list is shown as the first listed type. This
        // matches the write-back, which also falls back to the first type.
        return Bedarfsarttexte.Count > 0 ? Bedarfsarttexte[0] : Leer;
    }

    private string Ladespalte(SenkenzeileDaten z)
    {
        if (!IstPuffer(z.Ziel)) return Leer;
        var kultur = System.Globalization.CultureInfo.CurrentCulture;
        // Priority 0 means "by default" and is shown as the placeholder. A positive cap is
        // appended with one optional decimal; for example, priority 0 with cap 70 shows "– · 70 %"
        // when Leer is "–".
        var text = z.Ladeprio > 0 ? z.Ladeprio.ToString(kultur) : Leer;
        if (z.Ladegrenze is { } grenze && grenze > 0)
            text = text + " · " + grenze.ToString("0.#", kultur) + " %";
        return text;
    }

    private string Hoehenspalte(SenkenzeileDaten z)
    {
        if (!IstPuffer(z.Ziel) || z.Anschlusshoehe is not { } hoehe) return Leer;
        // Values outside 0 to 1 are shown as the placeholder, the same range that EingabenPruefen
        // enforces. For example, 0.5 shows "0,5" under a German culture.
        return hoehe is < 0 or > 1
            ? Leer
            : hoehe.ToString("0.##", System.Globalization.CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// Order matters here: rows first, then the group, then the selection (which reads Aktuell),
    /// then the KI view, and only then the mask registration that reads the view.
    /// </summary>
    protected override void OnInitialized()
    {
        _zeilen.Clear();
        _zeilen.AddRange(Dienste?.Zeilen() ?? []);
        // The sheet never starts empty. Without services, or with no stored rows, a single
        // heating-circuit row is added.
        if (_zeilen.Count == 0) _zeilen.Add(NeueZeile(ZielHeizkreis));
        // The initial group comes from Daten, not from the services. The first cleanup only
        // happens on the first edit.
        _verbund = Daten.VerbundMitglieder ?? [];
        ZeileWaehlen(0);
        _kiSicht = KiSicht();
        // Registers the sheet under its form name with the KI mask. Dispose releases this
        // registration.
        _kiMaske = KiMaskenanmeldung.Fuer<WaermesenkeKiSicht>("Form_Waermesenke", () => _kiSicht, KiHaken(), []);
    }

    /// <summary>Lese- und Setzwege der KI-Maske auf die Felder der gewählten Zeile.</summary>
    private WaermesenkeKiSicht KiSicht() => new()
    {
        ZielLesen = () => Aktuell?.Ziel ?? "",
        ZielSetzen = w => KiAusListe(Ziele, w, ZielWaehlen),
        BedarfsartLesen = () => Aktuell?.Bedarfsart ?? "",
        BedarfsartSetzen = w => KiAusListe(Bedarfsarten, w, BedarfsartWaehlen),
        LadeprioritaetLesen = () => Aktuell?.Ladeprio ?? 0,
        LadeprioritaetSetzen = w => LadeprioWaehlen(w),
        LadeprioritaetPvLesen = () => Aktuell?.LadeprioPv ?? 0,
        LadeprioritaetPvSetzen = w => LadeprioPvWaehlen(w),
        LadegrenzeAktivLesen = () => _ladegrenzeAktiv,
        LadegrenzeAktivSetzen = LadegrenzeUmschalten,
        LadegrenzeLesen = () => _ladegrenze,
        LadegrenzeSetzen = w =>
        {
            // Like the Zahlenfeld handler: the new value only reaches the row through the
            // write-back, and only while the cap switch is on.
            _ladegrenze = w;
            ZeileZurueckschreiben();
        },
        EinspeisehoeheAktivLesen = () => _hoeheAktiv,
        EinspeisehoeheAktivSetzen = EinspeisehoeheUmschalten,
        EinspeisehoeheLesen = () => _hoehe,
        EinspeisehoeheSetzen = w =>
        {
            _hoehe = w;
            ZeileZurueckschreiben();
        },
        SpeicherLesen = () => Aktuell?.IdPuffer ?? 0,
        SpeicherSetzen = id => SpeicherWaehlen(id),
        ZielEintraege = () => Steuerwertwahl(Ziele, Zieltexte),
        BedarfsartEintraege = () => Steuerwertwahl(Bedarfsarten, Bedarfsarttexte),
        LadeprioritaetEintraege = () => Zahlwahl(Prioritaeten),
        LadeprioritaetPvEintraege = () => Zahlwahl(PrioritaetenPv),
        SpeicherEintraege = Speicherwahl,
        ZielanlageLesen = () => Aktuell is { } z && IstSorption(z.Ziel) ? z.IdZielanlage : 0,
        ZielanlageSetzen = id =>
        {
            // The plant is only set when the selected row is a sorption row and the id exists in
            // Zielanlagen. Other values are silently ignored.
            if (Aktuell is { } z && IstSorption(z.Ziel) && Zielanlagen.Any(a => a.Id == id))
                ZielanlageWaehlen(id);
        },
        ZielanlageEintraege = () => Zahlwahl(Zielanlageneintraege),
    };

    /// <summary>
    /// Offers control values with display texts, using the same position pairing and raw-value
    /// fallback as the visible lists.
    /// </summary>
    private static IReadOnlyList<KiWahleintrag> Steuerwertwahl(IReadOnlyList<string> werte, IReadOnlyList<string> texte)
    {
        var liste = new List<KiWahleintrag>(werte.Count);
        for (var i = 0; i < werte.Count; i++)
            liste.Add(new KiWahleintrag(werte[i], i < texte.Count ? texte[i] : werte[i]));
        return liste;
    }

    /// <summary>Wählbare Speicher ohne die Titelzeilen.</summary>
    private IReadOnlyList<KiWahleintrag> Speicherwahl()
    {
        // Reuses the grouped storage list but drops the negative title ids. The KI sees only
        // selectable storages, with ids written in invariant culture.
        var liste = new List<KiWahleintrag>();
        foreach (var (id, anzeige) in Speichereintraege)
            if (id > 0)
                liste.Add(new KiWahleintrag(id.ToString(System.Globalization.CultureInfo.InvariantCulture), anzeige));
        return liste;
    }

    /// <summary>
    /// Maps a KI control value to its list position and calls the given handler with it. Null or
    /// unknown values change nothing. Matching is ordinal, so case must match exactly.
    /// </summary>
    private static void KiAusListe(IReadOnlyList<string> liste, string? steuerwert, Action<int?> waehlen)
    {
        if (steuerwert == null) return;
        for (var i = 0; i < liste.Count; i++)
            if (string.Equals(liste[i], steuerwert, StringComparison.Ordinal))
            {
                waehlen(i);
                return;
            }
    }

    /// <summary>
    /// Refreshing goes through InvokeAsync, so a KI change from outside the renderer's context
    /// triggers a render on the right context.
    /// </summary>
    private KiMaskenhaken KiHaken() => new()
    {
        Auffrischen = () => InvokeAsync(StateHasChanged),
    };

    /// <summary>
    /// Null-conditional because Dispose could run on an instance whose OnInitialized never
    /// completed.
    /// </summary>
    public void Dispose() => _kiMaske?.Dispose();

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Start auf dem Blatt, damit die Tastatur sofort wirkt
        if (!firstRender || !_ersterAufbau) return;
        // Cleared before the await, so a render that starts while focusing cannot start a second
        // focus call.
        _ersterAufbau = false;
        // preventScroll keeps the page position while focus moves onto the sheet.
        await _wurzel.FocusAsync(preventScroll: true);
    }

    /// <summary>
    /// The sequence numbers passed to the builder are fixed by hand. Each must stay unique and
    /// constant for its position, otherwise the diffing of re-renders mixes up elements. New
    /// elements need new unused numbers.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Read once so every section of this render works on the same row.
        var aktuell = Aktuell;
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-dialog");
        builder.AddAttribute(2, "tabindex", "-1");
        // The keydown handler sits on the root, which stays rendered while the management page is
        // open. Escape therefore reaches BeiTaste in every state.
        builder.AddAttribute(3, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, BeiTaste));
        builder.AddElementReferenceCapture(4, r => _wurzel = r);
        // While the storage management is open, the whole sheet is left out. The questions and the
        // management page below are still rendered.
        if (!_verwaltungOffen)
        {
            builder.OpenElement(5, "div");
            // Without a title, the head gets a modifier class and neither title nor close cross is
            // rendered. Only the help button remains.
            builder.AddAttribute(6, "class", "epos-dialog-kopf " + (TitelAnzeigen ? "" : "epos-dialog-kopf--ohnetitel"));
            if (TitelAnzeigen)
            {
                builder.OpenElement(7, "h1");
                builder.AddAttribute(8, "class", "epos-dialog-titel");
                builder.AddContent(9, Titel);
                builder.CloseElement();
            }
            builder.OpenComponent<InfoKnopf>(10);
            builder.AddComponentParameter(11, "Schluessel", HilfeSchluessel);
            builder.CloseComponent();
            if (TitelAnzeigen)
            {
                builder.OpenComponent<Schliesskreuz>(12);
                builder.AddComponentParameter(13, "Geschlossen",
                    EventCallback.Factory.Create(this, () => Geschlossen.InvokeAsync(null)));
                builder.CloseComponent();
            }
            builder.CloseElement();

            if (_meldung.Length > 0)
            {
                builder.OpenComponent<Warnbanner>(14);
                builder.AddComponentParameter(15, "Stufe", _meldungStufe);
                builder.AddComponentParameter(16, "Text", _meldung);
                builder.CloseComponent();
            }

            // Senkenliste mit Leiste
            builder.OpenComponent<Gruppenkopf>(17);
            builder.AddComponentParameter(18, "Titel", GruppeSenkenliste);
            builder.AddComponentParameter(19, "KindInhalt", (RenderFragment)(liste =>
            {
                liste.OpenComponent<Zeilenraster>(20);
                liste.AddComponentParameter(21, "Bezeichnung", GruppeSenkenliste);
                liste.AddComponentParameter(22, "Spaltenmass", "44px 40px 2fr 2fr 1.2fr 1fr 1fr");
                liste.AddComponentParameter(23, "Spalten", Listenspalten);
                liste.AddComponentParameter(24, "KindInhalt", (RenderFragment)(raster =>
                {
                    // Each row is rendered as a div of seven cells in the order of Listenspalten.
                    // The shown rank is the list position plus one, so reordering changes the rank
                    // directly.
                    for (var i = 0; i < _zeilen.Count; i++)
                    {
                        // Copy of the loop variable for the click lambda. A for loop shares one
                        // variable across iterations, so capturing i directly would make every row
                        // select the index after the last row.
                        var zeilenIndex = i;
                        var zeile = _zeilen[zeilenIndex];
                        raster.OpenElement(25, "div");
                        raster.AddAttribute(26, "class", "epos-zr-zeile");

                        raster.OpenElement(27, "div");
                        raster.AddAttribute(28, "class", "epos-zr-zelle");
                        raster.OpenComponent<Zeilenwahl>(29);
                        raster.AddComponentParameter(30, "Gewaehlt", zeilenIndex == _index);
                        raster.AddComponentParameter(31, "Kurztext", SpalteRang);
                        raster.AddComponentParameter(32, "Gewaehltwerden",
                            EventCallback.Factory.Create(this, () => ZeileWaehlen(zeilenIndex)));
                        raster.CloseComponent();
                        raster.CloseElement();

                        raster.OpenElement(34, "div");
                        raster.AddAttribute(35, "class", "epos-zr-zelle");
                        raster.AddContent(36, zeilenIndex + 1);
                        raster.CloseElement();

                        raster.OpenElement(38, "div");
                        raster.AddAttribute(39, "class", "epos-zr-zelle");
                        raster.AddContent(40, Zielname(zeile.Ziel));
                        if (IstSorption(zeile.Ziel) && Zielanlage(zeile.IdZielanlage) is { Mitnahme: true })
                        {
                            raster.OpenElement(41, "span");
                            raster.AddAttribute(42, "class", "epos-marke epos-senke-mitnahme");
                            raster.AddMarkupContent(43, " · ");
                            raster.AddContent(44, MarkeMitnahme);
                            raster.CloseElement();
                        }
                        raster.CloseElement();

                        raster.OpenElement(46, "div");
                        raster.AddAttribute(47, "class", "epos-zr-zelle");
                        raster.AddContent(48, Speichername(zeile));
                        raster.CloseElement();

                        raster.OpenElement(50, "div");
                        raster.AddAttribute(51, "class", "epos-zr-zelle");
                        raster.AddContent(52, Bedarfsartname(zeile));
                        raster.CloseElement();

                        raster.OpenElement(54, "div");
                        raster.AddAttribute(55, "class", "epos-zr-zelle");
                        raster.AddContent(56, Ladespalte(zeile));
                        raster.CloseElement();

                        raster.OpenElement(58, "div");
                        raster.AddAttribute(59, "class", "epos-zr-zelle");
                        raster.AddContent(60, Hoehenspalte(zeile));
                        raster.CloseElement();

                        raster.CloseElement();
                    }
                }));
                liste.CloseComponent();

                liste.OpenElement(62, "div");
                liste.AddAttribute(63, "class", "epos-leiste");

                liste.OpenElement(64, "button");
                liste.AddAttribute(65, "type", "button");
                liste.AddAttribute(66, "class", "epos-knopf");
                liste.AddAttribute(67, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Hinzufuegen));
                liste.AddContent(68, BtnHinzu);
                liste.CloseElement();

                liste.OpenElement(70, "button");
                liste.AddAttribute(71, "type", "button");
                liste.AddAttribute(72, "class", "epos-knopf");
                liste.AddAttribute(73, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, EntfernenStarten));
                liste.AddContent(74, BtnEntfernen);
                liste.CloseElement();

                liste.OpenElement(76, "button");
                liste.AddAttribute(77, "type", "button");
                liste.AddAttribute(78, "class", "epos-knopf");
                // "Up" is disabled for the first row and for no selection.
                liste.AddAttribute(79, "disabled", _index <= 0);
                liste.AddAttribute(80, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Tauschen(-1)));
                liste.AddContent(81, BtnRauf);
                liste.CloseElement();

                liste.OpenElement(83, "button");
                liste.AddAttribute(84, "type", "button");
                liste.AddAttribute(85, "class", "epos-knopf");
                // "Down" is disabled without a selection and for the last row.
                liste.AddAttribute(86, "disabled", _index < 0 || _index >= _zeilen.Count - 1);
                liste.AddAttribute(87, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Tauschen(1)));
                liste.AddContent(88, BtnRunter);
                liste.CloseElement();

                liste.CloseElement();
            }));
            builder.CloseComponent();

            // gewählte Senke
            if (aktuell != null)
            {
                builder.OpenComponent<Gruppenkopf>(89);
                builder.AddComponentParameter(90, "Titel", GruppeSenkenzeile);
                builder.AddComponentParameter(91, "KindInhalt", (RenderFragment)(gruppe =>
                {
                    gruppe.OpenComponent<Formularraster>(92);
                    gruppe.AddComponentParameter(93, "Einspaltig", true);
                    gruppe.AddComponentParameter(94, "KindInhalt", (RenderFragment)(felder =>
                    {
                        felder.OpenComponent<Auswahlfeld>(95);
                        felder.AddComponentParameter(96, "Bezeichnung", LabelZiel);
                        felder.AddComponentParameter(97, "Eintraege", Zieleintraege);
                        felder.AddComponentParameter(98, "Auswahl", _zielIndex);
                        felder.AddComponentParameter(99, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, ZielWaehlen));
                        felder.CloseComponent();

                        // The storage choice only exists for storage targets. Heating-circuit and
                        // sorption rows get their own fields instead.
                        if (IstPuffer(aktuell.Ziel))
                        {
                            felder.OpenComponent<Auswahlfeld>(100);
                            felder.AddComponentParameter(101, "Bezeichnung", LabelSpeicher);
                            felder.AddComponentParameter(102, "Eintraege", Speichereintraege);
                            felder.AddComponentParameter(103, "Auswahl", (int?)aktuell.IdPuffer);
                            felder.AddComponentParameter(104, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, SpeicherWaehlen));
                            felder.CloseComponent();
                            felder.OpenComponent<Herleitungszeile>(106);
                            felder.AddComponentParameter(107, "Text", HerleitungSpeicherliste);
                            felder.CloseComponent();
                        }

                        if (IstSorption(aktuell.Ziel))
                        {
                            // 0 means no plant, so it is passed as null to leave the list without
                            // a selection.
                            int? zielanlage = aktuell.IdZielanlage > 0 ? aktuell.IdZielanlage : null;
                            felder.OpenComponent<Auswahlfeld>(108);
                            felder.AddComponentParameter(109, "Bezeichnung", LabelZielanlage);
                            felder.AddComponentParameter(110, "Eintraege", Zielanlageneintraege);
                            felder.AddComponentParameter(111, "Auswahl", zielanlage);
                            felder.AddComponentParameter(112, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, ZielanlageWaehlen));
                            felder.CloseComponent();
                            if (Zielanlage(aktuell.IdZielanlage) is { Mitnahme: true })
                            {
                                felder.OpenElement(113, "div");
                                felder.AddAttribute(114, "data-zeile", "mitnahme");
                                felder.OpenComponent<Herleitungszeile>(115);
                                felder.AddComponentParameter(116, "Text", HinweisMitnahme);
                                felder.CloseComponent();
                                felder.CloseElement();
                            }
                        }

                        // Demand type and its hints are only offered for the heating-circuit
                        // target. The direct-order hint is only shown when its text is set.
                        if (IstHeizkreis(aktuell.Ziel))
                        {
                            felder.OpenComponent<Auswahlfeld>(117);
                            felder.AddComponentParameter(118, "Bezeichnung", LabelBedarfsart);
                            felder.AddComponentParameter(119, "Eintraege", Bedarfsarteintraege);
                            felder.AddComponentParameter(120, "Auswahl", _bedarfsartIndex);
                            felder.AddComponentParameter(121, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, BedarfsartWaehlen));
                            felder.CloseComponent();
                            felder.OpenComponent<Herleitungszeile>(123);
                            felder.AddComponentParameter(124, "Text", HinweisBedarf);
                            felder.CloseComponent();
                            if (!string.IsNullOrEmpty(HerleitungDirektreihenfolge))
                            {
                                felder.OpenElement(125, "div");
                                felder.AddAttribute(126, "data-zeile", "direktreihenfolge");
                                felder.OpenComponent<Herleitungszeile>(127);
                                felder.AddComponentParameter(128, "Text", HerleitungDirektreihenfolge);
                                felder.CloseComponent();
                                felder.CloseElement();
                            }
                        }
                    }));
                    gruppe.CloseComponent();

                    // The button to create a storage only appears when the host supplies a way to
                    // build the management.
                    if (VerwaltungGaben != null)
                    {
                        gruppe.OpenElement(129, "div");
                        gruppe.AddAttribute(130, "class", "epos-leiste");
                        gruppe.OpenElement(131, "button");
                        gruppe.AddAttribute(132, "type", "button");
                        gruppe.AddAttribute(133, "class", "epos-knopf");
                        gruppe.AddAttribute(134, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, VerwaltungOeffnen));
                        gruppe.AddContent(135, BtnPufferAnlegen);
                        gruppe.CloseElement();
                        gruppe.CloseElement();
                    }
                }));
                builder.CloseComponent();
            }

            // Parallelverbund
            if (VerbundMoeglich)
            {
                builder.OpenComponent<Gruppenkopf>(136);
                builder.AddComponentParameter(137, "Titel", GruppeVerbund);
                builder.AddComponentParameter(138, "KindInhalt", (RenderFragment)(verbund =>
                {
                    verbund.OpenComponent<Mehrfachauswahl>(139);
                    verbund.AddComponentParameter(140, "Bezeichnung", GruppeVerbund);
                    verbund.AddComponentParameter(141, "Eintraege", Verbundeintraege);
                    verbund.AddComponentParameter(142, "Gewaehlt", _verbund);
                    verbund.AddComponentParameter(143, "GewaehltChanged",
                        EventCallback.Factory.Create<IReadOnlyList<int>>(this, VerbundSetzen));
                    verbund.AddComponentParameter(144, "MitSammelknoepfen", false);
                    verbund.CloseComponent();

                    verbund.OpenComponent<Herleitungszeile>(146);
                    verbund.AddComponentParameter(147, "Text", Verbundsumme);
                    verbund.CloseComponent();

                    // Reads the display service once more for the condition and again for the
                    // content. Each read is a fresh service call.
                    if (VerbundNichtMitgerechnetZeile.Length > 0)
                    {
                        verbund.OpenElement(148, "p");
                        verbund.AddAttribute(149, "class", "epos-herleitung epos-simkonfig-wirktnicht");
                        verbund.AddAttribute(150, "data-pruefanker", "senke-verbund-nicht-mitgerechnet");
                        verbund.AddContent(151, VerbundNichtMitgerechnetZeile);
                        verbund.CloseElement();
                    }

                    verbund.OpenComponent<Herleitungszeile>(152);
                    verbund.AddComponentParameter(153, "Text", HerleitungVerbundliste);
                    verbund.CloseComponent();
                }));
                builder.CloseComponent();
            }

            // Ladeverhalten der Pufferzeile
            if (aktuell != null && IstPuffer(aktuell.Ziel))
            {
                builder.OpenComponent<Gruppenkopf>(154);
                builder.AddComponentParameter(155, "Titel", GruppeLadeverhalten);
                builder.AddComponentParameter(156, "KindInhalt", (RenderFragment)(laden =>
                {
                    laden.OpenComponent<Formularraster>(157);
                    laden.AddComponentParameter(158, "Einspaltig", true);
                    laden.AddComponentParameter(159, "KindInhalt", (RenderFragment)(felder =>
                    {
                        felder.OpenComponent<Auswahlfeld>(160);
                        felder.AddComponentParameter(161, "Bezeichnung", LabelLadeprio);
                        felder.AddComponentParameter(162, "Eintraege", Prioritaeten);
                        felder.AddComponentParameter(163, "Auswahl", (int?)aktuell.Ladeprio);
                        felder.AddComponentParameter(164, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, LadeprioWaehlen));
                        felder.CloseComponent();

                        felder.OpenComponent<Herleitungszeile>(166);
                        // Shows the rank line computed by PositionAktualisieren. It is empty when
                        // no storage is chosen.
                        felder.AddComponentParameter(167, "Text", _position);
                        felder.CloseComponent();

                        felder.OpenComponent<Schalter>(169);
                        felder.AddComponentParameter(170, "Bezeichnung", LabelLadegrenze);
                        felder.AddComponentParameter(171, "Wert", _ladegrenzeAktiv);
                        felder.AddComponentParameter(172, "WertChanged", EventCallback.Factory.Create<bool>(this, LadegrenzeUmschalten));
                        felder.CloseComponent();

                        if (_ladegrenzeAktiv)
                        {
                            felder.OpenComponent<Zahlenfeld>(173);
                            felder.AddComponentParameter(174, "Bezeichnung", LabelLadegrenze);
                            felder.AddComponentParameter(175, "Einheit", "%");
                            felder.AddComponentParameter(176, "Feldname", LabelLadegrenze);
                            felder.AddComponentParameter(177, "Wert", _ladegrenze);
                            felder.AddComponentParameter(178, "WertChanged", EventCallback.Factory.Create<double?>(this, w =>
                            {
                                _ladegrenze = w;
                                ZeileZurueckschreiben();
                            }));
                            felder.CloseComponent();
                        }

                        // The PV special priority is only offered in PV mode and only for the row
                        // on rank 1. Tauschen and the write-back reset it on every other row.
                        if (Daten.PvModus && _index == 0)
                        {
                            felder.OpenComponent<Auswahlfeld>(179);
                            felder.AddComponentParameter(180, "Bezeichnung", LabelLadeprioPv);
                            felder.AddComponentParameter(181, "Eintraege", PrioritaetenPv);
                            felder.AddComponentParameter(182, "Auswahl", (int?)aktuell.LadeprioPv);
                            felder.AddComponentParameter(183, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, LadeprioPvWaehlen));
                            felder.CloseComponent();
                        }

                        felder.OpenComponent<Schalter>(184);
                        felder.AddComponentParameter(185, "Bezeichnung", LabelEinspeisehoehe);
                        felder.AddComponentParameter(186, "Wert", _hoeheAktiv);
                        felder.AddComponentParameter(187, "WertChanged", EventCallback.Factory.Create<bool>(this, EinspeisehoeheUmschalten));
                        felder.CloseComponent();

                        if (_hoeheAktiv)
                        {
                            felder.OpenComponent<Zahlenfeld>(188);
                            felder.AddComponentParameter(189, "Bezeichnung", LabelEinspeisehoehe);
                            felder.AddComponentParameter(190, "Feldname", LabelEinspeisehoehe);
                            felder.AddComponentParameter(191, "Wert", _hoehe);
                            felder.AddComponentParameter(192, "WertChanged", EventCallback.Factory.Create<double?>(this, w =>
                            {
                                _hoehe = w;
                                ZeileZurueckschreiben();
                            }));
                            felder.CloseComponent();
                            felder.OpenComponent<Herleitungszeile>(194);
                            felder.AddComponentParameter(195, "Text", TipEinspeisehoehe);
                            felder.CloseComponent();
                        }
                    }));
                    laden.CloseComponent();
                }));
                builder.CloseComponent();
            }

            builder.OpenComponent<Herleitungszeile>(196);
            builder.AddComponentParameter(197, "Text", HinweisPuffer);
            builder.CloseComponent();

            builder.OpenComponent<SpeichernLeiste>(198);
            builder.AddComponentParameter(199, "OkText", OkText);
            builder.AddComponentParameter(200, "AbbrechenText", AbbrechenText);
            builder.AddComponentParameter(201, "Ergebnis", EventCallback.Factory.Create<bool>(this, BeiErgebnis));
            builder.CloseComponent();
        }

        // Both questions are always part of the tree and are controlled only through their Offen
        // parameter, so they can appear over the sheet or the management page.
        builder.OpenComponent<Rueckfrage>(202);
        builder.AddComponentParameter(203, "Offen", _frageOffen);
        builder.AddComponentParameter(204, "Frage", _fragetext);
        builder.AddComponentParameter(205, "TitelText", TitelPufferFehlt);
        builder.AddComponentParameter(206, "Beantwortet", EventCallback.Factory.Create<bool?>(this, FrageBeantwortet));
        builder.AddComponentParameter(207, "JaText", JaText);
        builder.AddComponentParameter(208, "NeinText", NeinText);
        builder.CloseComponent();

        builder.OpenComponent<Rueckfrage>(210);
        builder.AddComponentParameter(211, "Offen", _leitZielFrage != null);
        builder.AddComponentParameter(212, "Frage", _leitZielFrage?.Text ?? "");
        builder.AddComponentParameter(213, "TitelText", TitelLeitZiel);
        // The Leitspeicher question defaults to No, so a deviating target is only accepted after
        // an explicit Yes.
        builder.AddComponentParameter(214, "VorgabeNein", true);
        builder.AddComponentParameter(215, "Beantwortet", EventCallback.Factory.Create<bool?>(this, LeitZielBeantwortet));
        builder.AddComponentParameter(216, "JaText", JaText);
        builder.AddComponentParameter(217, "NeinText", NeinText);
        builder.CloseComponent();

        // The management page exists only while an entry is set. Zurück and the child's
        // Geschlossen both end in VerwaltungBeendet.
        if (_einstieg != null)
        {
            builder.OpenComponent<Blattwechsel>(218);
            builder.AddComponentParameter(219, "Offen", _verwaltungOffen);
            builder.AddComponentParameter(220, "WirtTitel", Titel);
            builder.AddComponentParameter(221, "Titel", VerwaltungTitel);
            builder.AddComponentParameter(222, "ZusatzKlasse", "epos-blatt--breit");
            builder.AddComponentParameter(223, "Zurueck", EventCallback.Factory.Create(this, () => VerwaltungBeendet(false)));
            builder.AddComponentParameter(224, "KindInhalt", (RenderFragment)(blatt =>
            {
                blatt.OpenComponent<PufferspeicherDialog>(225);
                // The entry's Gaben are passed on as the child's parameters, followed by the
                // sheet-specific ones that override any same-named values before them.
                blatt.AddMultipleAttributes(226, _einstieg!.Gaben);
                blatt.AddComponentParameter(227, "TitelAnzeigen", false);
                blatt.AddComponentParameter(228, "Geschlossen", EventCallback.Factory.Create<bool>(this, VerwaltungBeendet));
                blatt.AddComponentReferenceCapture(229, v => _verwaltung = (PufferspeicherDialog)v);
                blatt.CloseComponent();
            }));
            builder.CloseComponent();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// An empty target falls back to the heating circuit, and the demand type starts at the first
    /// listed type (or empty when none are listed).
    /// </summary>
    private SenkenzeileDaten NeueZeile(string ziel) => new()
    {
        Ziel = string.IsNullOrEmpty(ziel) ? ZielHeizkreis : ziel,
        Bedarfsart = Bedarfsarten.Count > 0 ? Bedarfsarten[0] : "",
    };

    /// <summary>Zeile wählen: ihre Werte kommen in die Felder (Ziel, Bedarfsart, Ladegrenze,
    /// Einspeisehöhe), die Rangzeile wird neu bestimmt. Ein Index außerhalb der Liste wählt keine
    /// Zeile (-1).</summary>
    private void ZeileWaehlen(int index)
    {
        // An index outside the list gives -1, and all fields below are then cleared to null or
        // false.
        _index = index >= 0 && index < _zeilen.Count ? index : -1;
        var z = Aktuell;
        _zielIndex = z == null ? null : Stelle(Ziele, z.Ziel);
        _bedarfsartIndex = z == null ? null : Stelle(Bedarfsarten, z.Bedarfsart);
        // A switch counts as on exactly when the row carries a value. Switching rows therefore
        // discards any unsaved text in the previous row's fields.
        _ladegrenzeAktiv = z?.Ladegrenze != null;
        _ladegrenze = z?.Ladegrenze;
        _hoeheAktiv = z?.Anschlusshoehe != null;
        _hoehe = z?.Anschlusshoehe;
        PositionAktualisieren();
    }

    /// <summary>Stelle eines Steuerwerts in der Liste; <c>null</c>, wenn er fehlt.</summary>
    private static int? Stelle(IReadOnlyList<string> liste, string wert)
    {
        for (var i = 0; i < liste.Count; i++)
            if (string.Equals(liste[i], wert, StringComparison.Ordinal)) return i;
        return null;
    }

    private void PositionAktualisieren()
    {
        var z = Aktuell;
        // The services compute the line only for storage rows with a chosen storage. The second
        // argument tells them whether the row is below rank 1.
        _position = z == null || Dienste == null || !IstPuffer(z.Ziel) || z.IdPuffer <= 0
            ? "" : Dienste.Position(z, _index > 0);
    }

    /// <summary>Felder zurück in die gewählte Zeile. Ein ungültiger Listenindex lässt den
    /// Wert der Zeile stehen.</summary>
    private void ZeileZurueckschreiben()
    {
        // Without a valid selection nothing is written, and neither cleanup nor rank update runs.
        if (_index < 0 || _index >= _zeilen.Count) return;
        var z = _zeilen[_index];
        // Takes the target from the target field when its index is valid, and otherwise keeps the
        // row's target. This way a row with an unknown target is not overwritten by the other
        // field edits.
        var elt = _zielIndex is { } zi && zi >= 0 && zi < Ziele.Count ? Ziele[zi] : z.Ziel;
        var puffer = IstPuffer(elt);
        var h = IstHeizkreis(elt);
        // Clears every value that does not belong to the new target. For example, switching a
        // storage row to the heating circuit sets storage, priority, cap, PV priority and feed
        // height to 0 or null. A non-heating row gets the first listed demand type instead of its
        // old one.
        _zeilen[_index] = z with
        {
            Ziel = elt,
            IdPuffer = puffer ? z.IdPuffer : 0,
            Ladeprio = puffer ? z.Ladeprio : 0,
            Ladegrenze = puffer && _ladegrenzeAktiv ? _ladegrenze : null,
            LadeprioPv = puffer && _index == 0 && Daten.PvModus ? z.LadeprioPv : 0,
            Anschlusshoehe = puffer && _hoeheAktiv ? _hoehe : null,
            IdZielanlage = IstSorption(elt)
                ? (z.IdZielanlage > 0 ? z.IdZielanlage : Zielanlagen.Count > 0 ? Zielanlagen[0].Id : 0)
                : 0,
            Bedarfsart = h
                ? (_bedarfsartIndex is { } bi && bi >= 0 && bi < Bedarfsarten.Count
                    ? Bedarfsarten[bi] : z.Bedarfsart)
                : (Bedarfsarten.Count > 0 ? Bedarfsarten[0] : z.Bedarfsart),
        };
        // The cleanup must follow the write-back, because changing rank 1's target or storage
        // changes the Leitspeicher and therefore the candidates.
        VerbundAufraeumen();
        PositionAktualisieren();
    }

    /// <summary>Ziel zur Zeile aus den Steuerwerten der Ziel-Liste
    /// (KnickListenTab_Aenderung.md §5.3).</summary>
    private void ZielWaehlen(int? index)
    {
        // Sets only the index. All row changes happen in the write-back, so target switching and
        // its clearing rules live in one place.
        _zielIndex = index;
        ZeileZurueckschreiben();
    }

    /// <summary>Speicher zur gewählten Zeile; Titelzeilen und leere Wahl bleiben ohne Wirkung.</summary>
    private void SpeicherWaehlen(int? id)
    {
        // Negative group titles and an empty choice are rejected here. Because the write-back is
        // not called, the target and the other fields stay as they are.
        if (id is not { } w || w <= 0) return;
        if (_index < 0 || _index >= _zeilen.Count) return;
        _zeilen[_index] = _zeilen[_index] with { IdPuffer = w };
        // A new storage on rank 1 changes the Leitspeicher, and on another row it can take the
        // storage out of the candidates. Both cases require a cleanup.
        VerbundAufraeumen();
        PositionAktualisieren();
    }

    private void BedarfsartWaehlen(int? index)
    {
        _bedarfsartIndex = index;
        ZeileZurueckschreiben();
    }

    /// <summary>Ladepriorität zur Zeile; keine Wahl ergibt 0 („nach Vorgabe").</summary>
    private void LadeprioWaehlen(int? prio)
    {
        // No choice stores 0, the "by default" entry. No group cleanup is needed because
        // priorities do not affect candidates.
        if (_index < 0 || _index >= _zeilen.Count) return;
        _zeilen[_index] = _zeilen[_index] with { Ladeprio = prio ?? 0 };
        PositionAktualisieren();
    }

    /// <summary>PV-Sonderpriorität zur Zeile (wirkt auf Rang 1); <c>0</c> — unverändert.</summary>
    private void LadeprioPvWaehlen(int? prio)
    {
        if (_index < 0 || _index >= _zeilen.Count) return;
        _zeilen[_index] = _zeilen[_index] with { LadeprioPv = prio ?? 0 };
        PositionAktualisieren();
    }

    /// <summary>Eigene Ladeobergrenze umschalten — ohne Wert erscheint 70 als Vorgabe.</summary>
    private void LadegrenzeUmschalten(bool an)
    {
        // Switching on with an empty field starts at 70. A value typed earlier stays because
        // switching off keeps _ladegrenze.
        _ladegrenzeAktiv = an;
        if (an && _ladegrenze == null) _ladegrenze = 70;
        ZeileZurueckschreiben();
    }

    /// <summary>Einspeisehöhe umschalten — ohne Wert erscheint 1,0 als Vorgabe;
    /// ein schon getipptes Feld bleibt stehen.</summary>
    private void EinspeisehoeheUmschalten(bool an)
    {
        _hoeheAktiv = an;
        // Switching on with an empty field starts at 1.0, the top of the allowed range 0 to 1.
        if (an && _hoehe == null) _hoehe = 1.0;
        ZeileZurueckschreiben();
    }

    private void Hinzufuegen()
    {
        // A new row preferably gets a storage not yet used by any row, and otherwise becomes a
        // heating-circuit row. The new row is selected right away.
        var freierPuffer = ErsterFreierPuffer();
        _zeilen.Add(freierPuffer <= 0
            ? NeueZeile(ZielHeizkreis)
            : NeueZeile(ZielPufferHeizung) with { IdPuffer = freierPuffer });
        ZeileWaehlen(_zeilen.Count - 1);
        // The new row's storage now counts as a sink of this plant, so it must leave the group.
        VerbundAufraeumen();
    }

    /// <summary>Ein Pufferspeicher, der noch keine Zeile trägt. 0, wenn keiner frei ist
    /// oder die Dienste fehlen.</summary>
    private int ErsterFreierPuffer()
    {
        if (Dienste == null) return 0;
        // Uses the target-based candidate lookup for the heating storage target. The first
        // candidate not used by any row wins. Returns 0 when every candidate is already used.
        foreach (var p in Dienste.VerbundKandidaten(ZielPufferHeizung))
        {
            var belegt = false;
            foreach (var z in _zeilen)
                if (z.IdPuffer == p.Id) { belegt = true; break; }
            if (!belegt) return p.Id;
        }
        return 0;
    }

    private void EntfernenStarten()
    {
        // Without a selection nothing happens. The last remaining row cannot be removed, and a
        // hint explains why.
        if (_index < 0) return;
        if (_zeilen.Count <= 1) { Melden(MsgLetzteZeile, WarnStufe.Hinweis); return; }
        _zeilen.RemoveAt(_index);
        // Keeps the selection at the same position, or on the new last row when the removed row
        // was the last. For example, removing position 2 of three rows selects position 1.
        ZeileWaehlen(Math.Min(_index, _zeilen.Count - 1));
        VerbundAufraeumen();
    }

    private void Tauschen(int richtung)
    {
        var ziel = _index + richtung;
        // Moves the selected row by the given direction, -1 or 1. Moves past either end are
        // ignored.
        if (_index < 0 || ziel < 0 || ziel >= _zeilen.Count) return;
        (_zeilen[_index], _zeilen[ziel]) = (_zeilen[ziel], _zeilen[_index]);
        // The PV special priority only counts on rank 1. After every move, all other rows are
        // reset to 0, so a row that leaves rank 1 loses its PV priority.
        for (var i = 1; i < _zeilen.Count; i++)
            if (_zeilen[i].LadeprioPv != 0) _zeilen[i] = _zeilen[i] with { LadeprioPv = 0 };
        // The selection follows the moved row to its new position.
        ZeileWaehlen(ziel);
        VerbundAufraeumen();
    }

    /// <summary>Ein Speicher, der an einer anderen Zeile dieser Anlage steht, ist als
    /// Verbundmitglied ausgeschlossen (PufferIdent.md §A.1.5).</summary>
    private bool AndereSenkeBelegt(int idPuffer)
    {
        // Ids of zero and below never count as used. The loop starts at rank 2 because rank 1
        // holds the Leitspeicher, which Verbundkandidaten excludes separately.
        if (idPuffer <= 0) return false;
        for (var i = 1; i < _zeilen.Count; i++)
            if (_zeilen[i].IdPuffer == idPuffer) return true;
        return false;
    }

    /// <summary>
    /// Takes the selection as it comes without cleanup. Mehrfachauswahl only offers current
    /// candidates.
    /// </summary>
    private void VerbundSetzen(IReadOnlyList<int> mitglieder) => _verbund = mitglieder;

    /// <summary>Verbund geraderücken: Mitglieder, die keine Kandidaten mehr sind, werden
    /// entfernt und gemeldet (PufferIdent.md §A.1.5; SPEC.md §18.1).</summary>
    private void VerbundAufraeumen()
    {
        // Keeps the members that are still candidates, in their previous order, and reports the
        // others.
        var kandidaten = new List<int>();
        foreach (var p in Verbundkandidaten) kandidaten.Add(p.Id);
        var behalten = new List<int>();
        var entfernt = new List<string>();
        foreach (var m in _verbund)
        {
            if (kandidaten.Contains(m)) { behalten.Add(m); continue; }
            // A removed member is reported by its storage name, or by its bare id when the
            // services give no name.
            entfernt.Add(Dienste?.PufferName(m) is { Length: > 0 } n ? n
                : m.ToString(System.Globalization.CultureInfo.CurrentCulture));
        }
        _verbund = behalten;
        // Only a non-empty removal produces a hint. Otherwise an existing message stays in the
        // banner.
        if (entfernt.Count > 0)
            Melden(string.Format(System.Globalization.CultureInfo.CurrentCulture, VerbundMitgliederEntfernt,
                string.Join(", ", entfernt)), WarnStufe.Hinweis);
    }

    private void VerwaltungOeffnen()
    {
        if (VerwaltungGaben == null) return;
        // Without a selected row, the heating storage target is used to derive the use.
        var ziel = Aktuell?.Ziel ?? ZielPufferHeizung;
        // die Verwendung ergibt sich aus dem Ziel
        var verwendung = VerwendungZuZiel?.Invoke(ziel) ?? "";
        // Setting the entry first matters because the management page is only rendered while
        // _einstieg is set. The open flag then hides the sheet.
        _einstieg = VerwaltungGaben(verwendung);
        _verwaltungOffen = true;
    }

    /// <summary>Die geöffnete Pufferverwaltung, sonst <c>null</c>.</summary>
    public PufferspeicherDialog? Verwaltung => _verwaltungOffen ? _verwaltung : null;

    /// <summary>Schließen der Verwaltung (SPEC.md §17.7, §17.14): der Einstieg liefert den
    /// Speicher, der in die Zeile übernommen wird.</summary>
    private void VerwaltungBeendet(bool ok)
    {
        // The entry is cleared before Abschliessen, so a second close (for example Escape and
        // Zurück together) returns here without closing twice. The child's choice counts as 0 when
        // no instance was captured.
        if (_einstieg == null) return;
        var e = _einstieg;
        _einstieg = null;
        VerwaltungGeschlossen(e.Abschliessen(ok, _verwaltung?.GewaehlterPuffer ?? 0));
    }

    /// <summary>Pufferverwaltung geschlossen: ein neuer Speicher wird der Speicher der
    /// gewählten Pufferzeile.</summary>
    private void VerwaltungGeschlossen(int neuerPuffer)
    {
        // The new storage only goes into the selected row when that row still has a storage
        // target. 0 leaves the row unchanged, but cleanup and rank update run anyway.
        _verwaltungOffen = false;
        if (neuerPuffer > 0 && _index >= 0 && _index < _zeilen.Count
            && IstPuffer(_zeilen[_index].Ziel))
            _zeilen[_index] = _zeilen[_index] with { IdPuffer = neuerPuffer };
        VerbundAufraeumen();

        PositionAktualisieren();
    }

    /// <summary>Schließprüfung wie vor OK (SPEC.md §17.5.4): erst die Eingaben, dann der
    /// harte Befund der Dienste. <c>null</c> — kein Fehler.</summary>
    public string? ListePruefen()
    {
        // Entry errors come first, and only without them are the services asked for a blocking
        // finding. Without services only the entry check applies.
        var weich = EingabenPruefen();
        return weich ?? Dienste?.HarterBefund(_zeilen, _verbund);
    }

    /// <summary>Prüfung der Eingaben am Blatt: Ladeobergrenze, Einspeisehöhe, fehlender oder
    /// doppelter Pufferspeicher.</summary>
    private string? EingabenPruefen()
    {
        // The cap and feed-height checks use the editing fields, so they only apply to the
        // selected row. Other rows were checked when they were written back. The first error found
        // is returned.
        if (_zeilen.Count == 0) return MsgLetzteZeile;
        var belegt = new List<int>();
        for (var i = 0; i < _zeilen.Count; i++)
        {
            var z = _zeilen[i];
            // Rang folgt aus der Reihenfolge der Liste (SPEC.md §17.14)
            var rolle = string.Format(RolleRang, i + 1);
            if (i == _index && _ladegrenzeAktiv)
            {
                if (_ladegrenze is not { } lg) return string.Format(MsgLadegrenzeZahl, rolle);
                // The cap must lie above 0 and at most 100. The feed height below may lie anywhere
                // from 0 to 1 inclusive.
                if (lg is <= 0 or > 100) return string.Format(MsgLadegrenzeBereich, rolle);
            }
            if (i == _index && _hoeheAktiv)
            {
                if (_hoehe is not { } h) return string.Format(MsgEinspeisehoeheZahl, rolle);
                if (h is < 0 or > 1) return string.Format(MsgEinspeisehoeheBereich, rolle);
            }
            if (IstPuffer(z.Ziel))
            {
                if (z.IdPuffer <= 0)
                    return string.Format(MsgPufferFehlt, i + 1, Dienste?.ZielAnzeige(z.Ziel) ?? Zielname(z.Ziel));
                // Each storage may appear on only one storage row. The second occurrence of an id
                // triggers the duplicate message.
                if (belegt.Contains(z.IdPuffer))
                    return string.Format(MsgDoppelt, Dienste?.PufferName(z.IdPuffer) ?? "");
                belegt.Add(z.IdPuffer);
            }
        }
        return null;
    }

    /// <summary>OK: prüfen, nachfragen, schreiben lassen und das Ergebnis melden;
    /// Abbruch schließt ohne Ergebnis.</summary>
    private Task BeiErgebnis(bool ok)
    {
        // Cancel closes without a result. Without services (preview), OK does nothing.
        if (!ok) return Geschlossen.InvokeAsync(null);
        if (Dienste == null) return Task.CompletedTask;
        var weich = EingabenPruefen();
        if (weich != null) return Meldet(weich);
        // PufferIdent.md §A.2.4 — eine Senke am Leitspeicher mit fremdem Ziel nur per Frage
        var frage = Dienste.LeitZielFrage?.Invoke(_zeilen, _verbund);
        if (frage != null) { _leitZielFrage = frage; return Task.CompletedTask; }
        var haerte = Dienste.HarterBefund(_zeilen, _verbund);
        if (haerte != null) return Meldet(haerte);
        var pruefung = Dienste.Pruefen(_zeilen, _verbund);
        // A failed check with the management option available turns into a question; otherwise its
        // error is shown and the sheet stays open.
        if (!pruefung.Ok)
        {
            // fehlt ein Speicher, bietet die Frage die Pufferverwaltung an
            if (pruefung.AbsprungPufferVerwaltung && VerwaltungGaben != null)
            {
                _fragetext = string.Format(MsgPufferAnlegenFrage, pruefung.Fehler);
                _frageOffen = true;
                return Task.CompletedTask;
            }
            return Meldet(pruefung.Fehler!);
        }
        // Writing happens before warnings are gathered. Warnings only decide the banner and never
        // stop the result.
        var ok2 = Dienste.Schreiben(_zeilen, _verbund);
        // Warnungen sperren nicht; das Schreibergebnis bleibt davon unberührt
        var befunde = new List<string>();
        if (!string.IsNullOrEmpty(pruefung.Warnung)) befunde.Add(pruefung.Warnung!);
        var weicheBefunde = Dienste.WeicheBefunde(_zeilen);
        if (weicheBefunde.Count > 0)
            befunde.Add(WarnKopf + "\n  • " + string.Join("\n  • ", weicheBefunde));
        // Soft findings from the services raise the level to Warnung. A check warning alone is
        // shown as Hinweis. Without findings the banner is cleared.
        if (befunde.Count > 0)
            Melden(string.Join("\n\n", befunde), weicheBefunde.Count > 0 ? WarnStufe.Warnung : WarnStufe.Hinweis);
        else
            _meldung = "";
        // The result carries new lists copied from the rows and the group, so later edits on the
        // sheet do not change it.
        return Geschlossen.InvokeAsync(new WaermesenkeErgebnis(
            ok2, [.. _zeilen], [.. _verbund]));
    }

    private void FrageBeantwortet(bool? ja)
    {
        // Only an explicit Yes opens the management; No or dismissing just closes the question.
        _frageOffen = false;
        if (ja == true) VerwaltungOeffnen();
    }

    private Task LeitZielBeantwortet(bool? ja)
    {
        var frage = _leitZielFrage;
        // The question is cleared first, so it closes whatever the answer.
        _leitZielFrage = null;
        // PufferIdent.md §A.2.4 — die bestätigte Abweichung wandert auf Rang 1
        if (ja != true || frage == null || _zeilen.Count == 0) return Task.CompletedTask;
        // The confirmed combination is stored on rank 1, and then OK runs again with the updated
        // rows.
        _zeilen[0] = _zeilen[0] with { LeitspeicherAbweichung = frage.Kombination };
        return BeiErgebnis(true);
    }

    private void Melden(string text, WarnStufe stufe)
    {
        _meldung = text;
        _meldungStufe = stufe;
    }

    private Task Meldet(string text)
    {
        // Messages raised by the OK path always use the Warnung level.
        Melden(text, WarnStufe.Warnung);
        return Task.CompletedTask;
    }

    private Task BeiTaste(KeyboardEventArgs e)
    {
        // Only Escape is handled. It closes the uppermost open layer: storage question,
        // Leitspeicher question, management page, and finally the sheet itself with no result.
        if (e.Key != "Escape") return Task.CompletedTask;
        // Esc schließt das oberste Offene zuerst
        if (_frageOffen) { _frageOffen = false; return Task.CompletedTask; }
        if (_leitZielFrage != null) { _leitZielFrage = null; return Task.CompletedTask; }
        if (_verwaltungOffen) { VerwaltungBeendet(false); return Task.CompletedTask; }
        return Geschlossen.InvokeAsync(null);
    }

    /// <summary>
    /// Data of the plant: name for the title, initial group members and PV mode.
    /// </summary>
    [Parameter] public WaermesenkeDaten Daten { get; set; } = new();
    /// <summary>
    /// Ziele and Zieltexte are parallel lists matched by position. Control values come from Ziele,
    /// texts from Zieltexte. A shorter text list leaves the raw value visible.
    /// </summary>
    [Parameter] public IReadOnlyList<string> Ziele { get; set; } = [];
    [Parameter] public IReadOnlyList<string> Zieltexte { get; set; } = [];
    /// <summary>
    /// Every target listed here is treated as a storage target, with storage choice, load settings
    /// and group eligibility on rank 1.
    /// </summary>
    [Parameter] public IReadOnlyList<string> Pufferziele { get; set; } = [];
    /// <summary>
    /// Control values of the three special targets. They are compared ordinally and must match the
    /// values in Ziele and in the stored rows exactly.
    /// </summary>
    [Parameter] public string ZielHeizkreis { get; set; } = "Heizkreis";
    [Parameter] public string ZielPufferHeizung { get; set; } = "PufferHeizung";
    [Parameter] public string ZielSorptionsantrieb { get; set; } = "Sorptionsantrieb";
    [Parameter] public string ZielSorptionsantriebText { get; set; } = "Sorptionsantrieb";
    [Parameter] public IReadOnlyList<SenkenZielanlage> Zielanlagen { get; set; } = [];
    [Parameter] public string LabelZielanlage { get; set; } = "Sorptionsanlage:";
    [Parameter] public string MarkeMitnahme { get; set; } = "Mitnahme";
    [Parameter] public string HinweisMitnahme { get; set; } = "";
    /// <summary>
    /// Bedarfsarten and Bedarfsarttexte are also matched by position. The first type is the default
    /// for new and non-heating rows.
    /// </summary>
    [Parameter] public IReadOnlyList<string> Bedarfsarten { get; set; } = [];
    [Parameter] public IReadOnlyList<string> Bedarfsarttexte { get; set; } = [];
    /// <summary>
    /// Bounds of the priority list, both inclusive. 0 is reserved for "by default" and is always
    /// added in front.
    /// </summary>
    [Parameter] public int PrioMin { get; set; } = 1;
    [Parameter] public int PrioMax { get; set; } = 9;
    [Parameter] public string TitelText { get; set; } = "Wärmesenken";
    [Parameter] public string TitelMitAnlage { get; set; } = "Wärmesenken — {0}";
    [Parameter] public bool TitelAnzeigen { get; set; } = true;
    [Parameter] public string GruppeSenkenliste { get; set; } = "Senkenliste";
    [Parameter] public string GruppeSenkenzeile { get; set; } = "Gewählte Senke";
    [Parameter] public string GruppeVerbund { get; set; } = "Parallelverbund";
    [Parameter] public string GruppeLadeverhalten { get; set; } = "Ladeverhalten";
    [Parameter] public string SpalteRang { get; set; } = "Rang";
    [Parameter] public string SpalteZiel { get; set; } = "Ziel";
    [Parameter] public string SpalteSpeicher { get; set; } = "Speicher";
    [Parameter] public string SpalteBedarfsart { get; set; } = "Bedarfsart";
    [Parameter] public string SpalteLaden { get; set; } = "Laden";
    [Parameter] public string SpalteEinspeisehoehe { get; set; } = "Höhe";
    [Parameter] public string BtnHinzu { get; set; } = "Senke hinzufügen";
    [Parameter] public string BtnEntfernen { get; set; } = "Entfernen";
    [Parameter] public string BtnRauf { get; set; } = "▲ nach oben";
    [Parameter] public string BtnRunter { get; set; } = "▼ nach unten";
    [Parameter] public string BtnPufferAnlegen { get; set; } = "Pufferspeicher anlegen…";
    [Parameter] public string VerwaltungTitel { get; set; } = "Verwaltung Pufferspeicher";
    [Parameter] public string LabelZiel { get; set; } = "Ziel:";
    [Parameter] public string LabelSpeicher { get; set; } = "Speicher:";
    [Parameter] public string LabelBedarfsart { get; set; } = "Bedarfsart:";
    [Parameter] public string LabelLadeprio { get; set; } = "Ladepriorität:";
    [Parameter] public string LabelLadeprioPv { get; set; } = "PV-Sonderpriorität:";
    [Parameter] public string LabelLadegrenze { get; set; } = "Eigene Ladeobergrenze";
    [Parameter] public string LabelEinspeisehoehe { get; set; } = "Eigene Einspeisehöhe";
    [Parameter] public string PrioNachVorgabe { get; set; } = "nach Vorgabe";
    [Parameter] public string PrioPvUnveraendert { get; set; } = "unverändert";
    [Parameter] public string HinweisBedarf { get; set; } = "";
    [Parameter] public string HerleitungDirektreihenfolge { get; set; } = "";
    [Parameter] public string HinweisPuffer { get; set; } = "";
    [Parameter] public string TipEinspeisehoehe { get; set; } = "";
    /// <summary>
    /// Format text with the storage count as {0} and the total capacity in kWh as {1}.
    /// </summary>
    [Parameter] public string VerbundSumme { get; set; } = "Verbund: {0} Speicher · Q_max gesamt {1} kWh";
    [Parameter] public string VerbundKeinVerbund { get; set; } = "Kein Verbund gewählt.";
    [Parameter] public string PositionLaedtAls { get; set; } = "Lädt als {0}. von {1}";
    /// <summary>
    /// Placeholder shown in list cells that have no value for the row's target.
    /// </summary>
    [Parameter] public string Leer { get; set; } = "–";
    [Parameter] public string OkText { get; set; } = "OK";
    [Parameter] public string AbbrechenText { get; set; } = "Abbrechen";
    [Parameter] public string JaText { get; set; } = "Ja";
    [Parameter] public string NeinText { get; set; } = "Nein";
    [Parameter] public string HerleitungSpeicherliste { get; set; } = "Zur Wahl stehen alle Pufferspeicher des Projekts. Führt das Klassen-Set eines Speichers den Kanal dieses Ziels nicht, wird die Zuordnung gespeichert und als unplausibel gemeldet.";
    [Parameter] public string HerleitungVerbundliste { get; set; } = "Für den Verbund kommen nur Speicher mit derselben Nutzung (Klassen-Set) und derselben Bauform wie der Leitspeicher in Frage — er rechnet als EIN Wärmevorrat.";
    [Parameter] public string TitelLeitZiel { get; set; } = "Leitspeicher passt nicht zum Senkenziel";
    [Parameter] public string VerbundMitgliederEntfernt { get; set; } = "Nicht mehr im Parallelverbund (kein Leitspeicher auf Rang 1, andere Nutzung oder Bauform als der Leitspeicher oder selbst Senke dieser Anlage): {0}";
    [Parameter] public string MsgLetzteZeile { get; set; } = "Jede Anlage braucht mindestens eine Wärmesenke. Die letzte Zeile lässt sich deshalb nicht entfernen.";
    [Parameter] public string MsgLadegrenzeZahl { get; set; } = "Die Ladeobergrenze der {0} muss eine Zahl sein.";
    [Parameter] public string MsgLadegrenzeBereich { get; set; } = "Die Ladeobergrenze der {0} muss zwischen 0 und 100 % liegen.";
    [Parameter] public string MsgEinspeisehoeheZahl { get; set; } = "Die Einspeisehöhe der {0} muss eine Zahl sein.";
    [Parameter] public string MsgEinspeisehoeheBereich { get; set; } = "Die Einspeisehöhe der {0} muss zwischen 0 und 1 liegen.";
    /// <summary>
    /// {0} is the rank number and {1} is the target's display name.
    /// </summary>
    [Parameter] public string MsgPufferFehlt { get; set; } = "Rang {0}: Für das Ziel „{1}“ ist kein Pufferspeicher gewählt.";
    [Parameter] public string MsgDoppelt { get; set; } = "Der Pufferspeicher „{0}“ steht mehr als einmal in der Senkenliste. Jeder Speicher darf nur einmal Ziel dieser Anlage sein.";
    [Parameter] public string RolleRang { get; set; } = "Senke auf Rang {0}";
    [Parameter] public string MsgPufferAnlegenFrage { get; set; } = "{0}\n\nJetzt einen Pufferspeicher im Projekt anlegen?";
    [Parameter] public string TitelPufferFehlt { get; set; } = "Pufferspeicher fehlt";
    [Parameter] public string WarnKopf { get; set; } = "Die Zuordnung ist zulässig und wird gespeichert, gilt aber als unplausibel:";
    /// <summary>
    /// Key passed to InfoKnopf to open the help for this sheet.
    /// </summary>
    [Parameter] public string HilfeSchluessel { get; set; } = "Form_Waermesenke.btn_Help";
    [Parameter] public string VerbundNichtMitgerechnet { get; set; } = "Nicht mitgerechnet (andere Nutzung oder Bauform als der Leitspeicher, fremdes Projekt oder Wärmequelle einer Anlage): {0}";
}

/// <summary>Ergebnis des Blatts (SPEC.md §17.14) — OK: neu geschrieben; Abbruch: kein Ergebnis
/// (<c>null</c> an <see cref="WaermesenkeDialog.Geschlossen"/>).</summary>
public record WaermesenkeErgebnis(
    bool Geaendert,
    IReadOnlyList<SenkenzeileDaten> Senken,
    IReadOnlyList<int> Verbund);
