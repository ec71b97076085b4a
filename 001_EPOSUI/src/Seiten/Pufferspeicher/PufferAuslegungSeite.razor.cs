/*
 * Renders a four-step design page (ANLAGE, BEDARF, KRITERIEN, ERGEBNIS) as a hand-built Blazor
 * render tree, with a level selector, a header, a banner for the message and a footer with the
 * step buttons. All reads of start data go through D, which is the replacement data from a service
 * call (_neu) once one exists and the Daten parameter before that. Initialisieren copies D's input
 * and result state into the page's own fields. Switches recompute at once through Schalten, while
 * number fields only mark the result stale through Zahl, and moving to ERGEBNIS recomputes when
 * the result is stale or missing. When D.Kaelte is set, the class check and the calculation are
 * skipped, and the help context and the KiMaskenanmeldung are kept in step with the page's
 * lifecycle.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using EPOS.UI.Bausteine;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Strom;
using KiKern;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Seiten.Pufferspeicher;

/// <summary>
/// Pufferspeicher-Auslegung.
/// </summary>
public partial class PufferAuslegungSeite : ComponentBase, IDisposable
{
    /// <summary>
    /// Last calculation result: taken from D.Ergebnis on Initialisieren, then replaced by
    /// Dienste.Rechnen or by an error result from PufferAuslegungErgebnisDaten.MitFehler.
    /// </summary>
    private PufferAuslegungErgebnisDaten _ergebnis;
    /// <summary>
    /// Set by Zahl after a number field edit and cleared by NeuRechnen and Initialisieren; Schritte
    /// flags ERGEBNIS as stale only while this is true and a result exists.
    /// </summary>
    private bool _veraltet;
    private int? _idPuffer;
    /// <summary>
    /// Set in Initialisieren to 1 when D has no IdPuffer and to 0 otherwise.
    /// </summary>
    private int _ziel;
    private int? _kandidatWahl;
    private int? _idStamm;
    private bool _sperrprofilSchreiben;
    /// <summary>
    /// Chooses the banner level for _meldung: Erfolg when true, Warnung otherwise; SchrittGewaehlt
    /// sets it false for the missing-class message.
    /// </summary>
    private bool _meldungErfolg;
    /// <summary>
    /// Last help context passed to Hilfemelder; OnAfterRender compares against it so the same
    /// context is not reported again after every render.
    /// </summary>
    private Hilfekontext _gemeldet;

    /// <summary>
    /// Created in OnInitialized and released in Dispose.
    /// </summary>
    private KiMaskenanmeldung _kiMaske;
    private PufferAuslegungKiSicht _kiSicht;

    /// <summary>
    /// Start data returned by KlasseSetzen or KaelteLadefenster; once set, D reads it instead of
    /// Daten.
    /// </summary>
    private PufferAuslegungStartDaten _neu;

    private bool _nachrangschwelle;

    /// <summary>
    /// Window hours as last entered; LadefensterSetzen stores them even when the service is not
    /// called, and Initialisieren overwrites them from D.Kaelte.
    /// </summary>
    private int? _ladefensterVon;
    private int? _ladefensterBis;

    private const string KENNUNG_AUFHEIZ = "K12";

    private PufferProbelaufDaten _probelauf;
    private bool _probelaufLaeuft;

    private bool _kaelteBetriebsfelder;

    private Zeichenmodell _kurvenmodell;
    private object _kurvenquelle;

    /// <summary>
    /// Sequence numbers are fixed literals that Blazor uses to diff renders; each must stay unique
    /// within the method and keep its position, so a new element needs a new number rather than a
    /// renumbering.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "epos-seite epos-pausl");

        // Kopf: Titel, Kontext und Aktionen
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "epos-seite-kopf epos-pausl-kopf");
        builder.OpenElement(4, "h1");
        builder.AddAttribute(5, "class", "epos-seite-titel");
        builder.AddContent(6, Texte.Titel);
        builder.CloseElement();
        // The context span is left out when Kontextzeile is empty, for example when no project,
        // Einstieg or KlasseAnzeige is present.
        if (Kontextzeile.Length > 0)
        {
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "epos-pausl-kontext");
            builder.AddContent(9, Kontextzeile);
            builder.CloseElement();
        }
        builder.OpenElement(10, "span");
        builder.AddAttribute(11, "class", "epos-pausl-kopfaktionen");
        // The info button is left out when the hosting slot cascades true, because the pill is
        // then already in its toolbar.
        if (!HilfePilleImKopfband)
        {
            builder.OpenComponent<InfoKnopf>(12);
            builder.AddComponentParameter(13, "Schluessel", HilfeSchluessel);
            builder.AddComponentParameter(14, "Dialogname", Texte.Titel);
            builder.CloseComponent();
        }
        // The button appears only when the parent bound AlleSpeicher.
        if (AlleSpeicher.HasDelegate)
        {
            builder.OpenElement(15, "button");
            builder.AddAttribute(16, "type", "button");
            builder.AddAttribute(17, "class", "epos-knopf epos-pausl-alle");
            builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AlleSpeicher.InvokeAsync()));
            builder.AddContent(19, Texte.AlleSpeicher);
            builder.CloseElement();
        }
        builder.OpenElement(20, "button");
        builder.AddAttribute(21, "type", "button");
        builder.AddAttribute(22, "class", "epos-knopf epos-pausl-zurueck");
        // Both this button and the Schliesskreuz call Verlassen, which only raises Geschlossen;
        // the host decides what closing means.
        builder.AddAttribute(23, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Verlassen));
        builder.AddContent(24, Texte.Zurueck);
        builder.CloseElement();
        builder.AddMarkupContent(25, " ");
        builder.OpenComponent<Schliesskreuz>(26);
        builder.AddComponentParameter(27, "Geschlossen", EventCallback.Factory.Create(this, Verlassen));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        // An error in D replaces the whole step area, so only the header remains usable.
        if (D.Fehler.Length > 0)
        {
            builder.OpenComponent<Warnbanner>(28);
            builder.AddComponentParameter(29, "Stufe", WarnStufe.Fehler);
            builder.AddComponentParameter(30, "Text", D.Fehler);
            builder.CloseComponent();
        }
        else
        {
            // Ablaufleiste und Stufenwahl
            builder.OpenElement(31, "div");
            builder.AddAttribute(32, "class", "epos-pausl-leiste");
            builder.OpenComponent<Ablaufleiste>(33);
            builder.AddComponentParameter(34, "Vorne", Schritte);
            builder.AddComponentParameter(35, "Aktiv", _schritt);
            builder.AddComponentParameter(36, "Gewaehlt", EventCallback.Factory.Create<string>(this, SchrittGewaehlt));
            builder.AddComponentParameter(37, "MitAktion", false);
            builder.AddComponentParameter(38, "Bezeichnung", Texte.Ablauf);
            builder.AddComponentParameter(39, "VeraltetText", Texte.Veraltet);
            builder.AddComponentParameter(40, "Buendig", true);
            builder.CloseComponent();
            builder.AddMarkupContent(41, " ");
            builder.OpenComponent<Optionsgruppe>(42);
            builder.AddComponentParameter(43, "Bezeichnung", Texte.Stufe);
            builder.AddComponentParameter(44, "Eintraege", Stufeneintraege);
            // The enum is cast to int and then to int? to fit the Auswahl parameter; the ids in
            // Stufeneintraege must equal the enum values, because StufeGewaehlt casts the chosen
            // id back.
            builder.AddComponentParameter(45, "Auswahl", (int?)(int)_stufe);
            builder.AddComponentParameter(46, "AuswahlChanged", EventCallback.Factory.Create<int?>(this, StufeGewaehlt));
            builder.CloseComponent();
            builder.CloseElement();

            if (D.Gespeichert)
            {
                builder.OpenElement(47, "p");
                builder.AddAttribute(48, "class", "epos-leisezeile epos-pausl-gespeichert");
                builder.AddContent(49, Texte.GespeicherteAuslegung);
                builder.CloseElement();
            }
            // _meldung carries both warnings and success messages; an empty string hides the
            // banner.
            if (_meldung.Length > 0)
            {
                builder.OpenComponent<Warnbanner>(50);
                builder.AddComponentParameter(51, "Stufe", _meldungErfolg ? WarnStufe.Erfolg : WarnStufe.Warnung);
                builder.AddComponentParameter(52, "Text", _meldung);
                builder.CloseComponent();
            }

            // Das aktive Blatt
            builder.OpenElement(53, "div");
            builder.AddAttribute(54, "class", "epos-pausl-blatt");
            builder.OpenElement(55, "p");
            builder.AddAttribute(56, "class", "epos-pausl-kopfzeile");
            builder.AddAttribute(57, "data-kopfzeile");
            builder.AddContent(58, Kopfzeile);
            builder.CloseElement();
            // In cold mode the cold sheet is shown whatever _schritt holds; any step not matched
            // below falls through to the result sheet.
            if (IstKaelte)
                builder.AddContent(59, KaelteSchritt);
            else if (_schritt == "ANLAGE")
                builder.AddContent(60, SchrittAnlage);
            else if (_schritt == "BEDARF")
                builder.AddContent(61, SchrittBedarf);
            else if (_schritt == "KRITERIEN")
                builder.AddContent(62, SchrittKriterien);
            else
                builder.AddContent(63, SchrittErgebnis);
            builder.CloseElement();

            // Fußleiste mit den Schrittknöpfen
            builder.OpenElement(64, "div");
            builder.AddAttribute(65, "class", "epos-pausl-fuss");
            // The first step has no predecessor, so its back button is left out.
            if (_schritt != "ANLAGE")
            {
                builder.OpenElement(66, "button");
                builder.AddAttribute(67, "type", "button");
                builder.AddAttribute(68, "class", "epos-knopf epos-pausl-vorher");
                builder.AddAttribute(69, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SchrittZurueck));
                builder.AddContent(70, Texte.ZurueckSchritt);
                builder.CloseElement();
            }
            // KRITERIEN gets the calculate button instead of Weiter, and ERGEBNIS gets neither,
            // since it is the last step.
            if (_schritt == "KRITERIEN")
            {
                builder.OpenElement(71, "button");
                builder.AddAttribute(72, "type", "button");
                builder.AddAttribute(73, "class", "epos-knopf epos-knopf--primaer epos-pausl-rechnen");
                builder.AddAttribute(74, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ZumErgebnis));
                builder.AddContent(75, Texte.Rechnen);
                builder.CloseElement();
            }
            else if (_schritt != "ERGEBNIS")
            {
                builder.OpenElement(76, "button");
                builder.AddAttribute(77, "type", "button");
                builder.AddAttribute(78, "class", "epos-knopf epos-knopf--primaer epos-pausl-weiter");
                builder.AddAttribute(79, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SchrittWeiter));
                builder.AddContent(80, Texte.Weiter);
                builder.CloseElement();
            }
            // Reset is hidden in cold mode, where the flow has no calculation to redo.
            if (!IstKaelte)
            {
                builder.OpenElement(81, "button");
                builder.AddAttribute(82, "type", "button");
                builder.AddAttribute(83, "class", "epos-knopf epos-pausl-zuruecksetzen");
                builder.AddAttribute(84, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Zuruecksetzen));
                builder.AddContent(85, Texte.Zuruecksetzen);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    [Parameter] public PufferAuslegungDienste Dienste { get; set; }

    /// <summary>Der Panel-Slot oder der Dialog, der die Seite zeigt, schließt sie.</summary>
    [Parameter] public EventCallback Geschlossen { get; set; }

    [Parameter] public EventCallback AlleSpeicher { get; set; }

    /// <summary>Nur belegt, wenn der Panel-Slot die Pille schon in der Werkzeugleiste zeigt.</summary>
    [CascadingParameter(Name = "HilfePilleImKopfband")] public bool HilfePilleImKopfband { get; set; }

    [CascadingParameter] public Hilfekontextmelder Hilfemelder { get; set; }

    /// <summary>
    /// Every read of start data goes through here, so a service reply in _neu takes effect on all
    /// getters without copying fields.
    /// </summary>
    private PufferAuslegungStartDaten D => _neu ?? Daten;

    public bool IstKaelte => D.Kaelte != null;

    /// <summary>
    /// Drops every "+S" and trims, so "T+S" gives "T"; a null class gives "".
    /// </summary>
    private string Grundklasse => (D.Klasse ?? "").Replace("+S", "").Trim();

    /// <summary>
    /// Example: no buffer name and no chargers gives NeuerSpeicher · class · KeineLader, with "—"
    /// when D.Klasse is null or empty.
    /// </summary>
    private string Kopfzeile
    {
        get
        {
            string name = _pufferName.Length > 0 ? _pufferName : Texte.NeuerSpeicher;
            string klasse = !string.IsNullOrEmpty(D.Klasse) ? D.Klasse : "—";
            string lader = D.Lader.Count > 0 ? string.Join(", ", D.Lader) : Texte.KeineLader;
            return name + " · " + klasse + " · " + lader;
        }
    }

    /// <summary>
    /// Id 0 shows the derived class through the KlasseAbgeleitet format; ids 1 to 4 are used by
    /// KlasseGewaehltIndex as indexes into KLASSENWERTE, so their order must match that array.
    /// </summary>
    private IReadOnlyList<(int Id, string Bezeichnung)> Klasseneintraege => new[]
    {
        (0, string.Format(CultureInfo.CurrentCulture, Texte.KlasseAbgeleitet, D.KlasseAbgeleitet)),
        (1, Texte.KlasseNameH), (2, Texte.KlasseNameT), (3, Texte.KlasseNameK), (4, Texte.KlasseNameP)
    };

    /// <summary>
    /// A null or unknown D.KlasseGewaehlt falls back to 0, the derived entry.
    /// </summary>
    private int? KlassenIndex
    {
        get
        {
            int i = Array.IndexOf(KLASSENWERTE, D.KlasseGewaehlt ?? "");
            return i >= 0 ? i : 0;
        }
    }

    /// <summary>
    /// An empty value is sent as null, which asks for the derived class. A null reply leaves all
    /// state as it was and shows a warning; a reply replaces _neu, and Initialisieren then reloads
    /// _eingabe from the new D, dropping unsaved edits.
    /// </summary>
    public void KlasseWaehlen(string persistenzwert)
    {
        if (Dienste?.KlasseSetzen == null) return;
        var neu = Dienste.KlasseSetzen(string.IsNullOrEmpty(persistenzwert) ? null : persistenzwert);
        if (neu == null)
        {
            Melden(Texte.KlasseAbgelehnt, false);
            return;
        }
        _neu = neu;
        _meldung = "";
        Initialisieren();
    }

    /// <summary>
    /// Null, 0 or an out-of-range index all resolve to null, that is, back to the derived class.
    /// </summary>
    private void KlasseGewaehltIndex(int? i)
        => KlasseWaehlen(i is > 0 && i < KLASSENWERTE.Length ? KLASSENWERTE[i.Value] : null);

    public void LadefensterSetzen(int? vonH, int? bisH)
    {
        _ladefensterVon = vonH;
        _ladefensterBis = bisH;
        if (Dienste?.KaelteLadefenster == null) return;
        // Only both bounds or neither go to the service; for example, from 22 with no end is
        // stored and displayed but not sent.
        if (vonH.HasValue != bisH.HasValue) return;
        var neu = Dienste.KaelteLadefenster(vonH, bisH);
        if (neu == null) return;
        // Initialisieren afterwards reloads the window fields from the reply's D.Kaelte, so the
        // service's values replace what was typed.
        _neu = neu;
        Initialisieren();
    }

    /// <summary>Der aktive Schritt (Anlage, Bedarf, Kriterien oder Ergebnis).</summary>
    public string Schritt => _schritt;

    public PufferAuslegungStufe Stufe => _stufe;
    public PufferAuslegungEingabeDaten Arbeitsstand => _eingabe;
    public PufferAuslegungErgebnisDaten Ergebnis => _ergebnis;
    public string Meldung => _meldung;
    public bool Veraltet => _veraltet;
    public int Kandidat => KandidatWirksam;

    /// <summary>Worauf die Seite eben eingestellt ist; je Schritt ein eigener Hilfetext.</summary>
    public Hilfekontext Kontext => new(HilfeSchluessel, Texte.Titel, Schrittname(_schritt));

    protected override void OnInitialized()
    {
        // Runs before any render so that _eingabe and the other working fields are set when
        // BuildRenderTree first reads them.
        Initialisieren();
        _kiMaske = KiMaskenanmeldung.Fuer<PufferAuslegungKiSicht>("Form_PufferAuslegung",
            () => KiSicht(), KiHaken());
    }

    private void Initialisieren()
    {
        _eingabe = (D.Eingabe ?? new PufferAuslegungEingabeDaten()).Kopie();
        // Parsing ignores case, matching the upper-case text StufeGewaehlt writes; IsDefined
        // rejects numeric strings such as "7" that TryParse accepts, and on failure _stufe keeps
        // its current value.
        if (Enum.TryParse<PufferAuslegungStufe>(_eingabe.Anzeigestufe ?? "", true, out var st) && Enum.IsDefined(typeof(PufferAuslegungStufe), st))
            _stufe = st;
        // Result, trial run and identities are taken as stored in D, without a recalculation.
        _ergebnis = D.Ergebnis;
        _probelauf = D.Probelauf;
        _idPuffer = D.IdPuffer;
        _pufferName = D.PufferBezeichner ?? "";
        _ziel = D.IdPuffer == null ? 1 : 0;
        _idStamm = D.IdStamm;
        _katalogherkunft = D.Katalogherkunft ?? "";
        _veraltet = false;
        _ladefensterVon = D.Kaelte?.LadefensterVonH;
        _ladefensterBis = D.Kaelte?.LadefensterBisH;
    }

    /// <summary>
    /// Runs after every render but reports only on a change, for example once when moving from
    /// BEDARF to KRITERIEN; without a cascaded Hilfemelder nothing is reported.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        var melder = Hilfemelder;
        if (melder == null) return;
        var k = Kontext;
        if (_gemeldet != null && _gemeldet.Equals(k)) return;
        _gemeldet = k;
        melder.Melden(k);
    }

    public void Dispose() => _kiMaske?.Dispose();

    private Task Verlassen() => Geschlossen.InvokeAsync();

    /// <summary>Projekt, Puffer, Einstieg und die Klasse der Stammdatendlinie.</summary>
    private string Kontextzeile
    {
        get
        {
            var projekt = D.Projektname ?? "";
            var puffer = _idPuffer != null && _pufferName.Length > 0
                ? Format(Texte.KontextPuffer, projekt, _pufferName)
                : projekt.Length > 0 ? Format(Texte.KontextNeu, projekt) : "";
            if (!string.IsNullOrEmpty(D.Einstieg)) puffer = puffer.Length > 0 ? puffer + " · " + D.Einstieg : D.Einstieg;
            if (!string.IsNullOrEmpty(D.KlasseAnzeige)) puffer = puffer.Length > 0 ? puffer + " · " + D.KlasseAnzeige : D.KlasseAnzeige;
            return puffer;
        }
    }

    /// <summary>
    /// All four steps are enabled; only ERGEBNIS can carry the stale flag.
    /// </summary>
    private IReadOnlyList<Ablaufeintrag> Schritte => new[]
    {
        new Ablaufeintrag("ANLAGE", Texte.SchrittAnlage, true),
        new Ablaufeintrag("BEDARF", Texte.SchrittBedarf, true),
        new Ablaufeintrag("KRITERIEN", Texte.SchrittKriterien, true),
        new Ablaufeintrag("ERGEBNIS", Texte.SchrittErgebnis, true, _veraltet && _ergebnis != null)
    };

    /// <summary>
    /// Any unknown step is named as the result step, matching the fallback in BuildRenderTree.
    /// </summary>
    private string Schrittname(string schritt) => schritt switch
    {
        "ANLAGE" => Texte.SchrittAnlage,
        "BEDARF" => Texte.SchrittBedarf,
        "KRITERIEN" => Texte.SchrittKriterien,
        _ => Texte.SchrittErgebnis
    };

    #region Stufe

    private IReadOnlyList<(int Id, string Bezeichnung)> Stufeneintraege => new[]
    {
        (0, Texte.StufeSchnell), (1, Texte.StufeStandard), (2, Texte.StufeExperte)
    };

    /// <summary>
    /// A null id or one outside the enum is ignored; the upper-case name is written into the input
    /// so Initialisieren restores the level from it later.
    /// </summary>
    private void StufeGewaehlt(int? id)
    {
        if (id is int wert && Enum.IsDefined(typeof(PufferAuslegungStufe), wert))
        {
            _stufe = (PufferAuslegungStufe)wert;
            _eingabe.Anzeigestufe = _stufe.ToString().ToUpperInvariant();
        }
    }

    private bool AbStandard => _stufe != PufferAuslegungStufe.Schnell;
    private bool Experte => _stufe == PufferAuslegungStufe.Experte;

    /// <summary>Zum Ergebnis wird neu gerechnet, wenn es noch nicht da ist oder schon veraltet.</summary>
    private void SchrittGewaehlt(string schritt)
    {
        // Ohne Klasse führt kein Weg über die Anlage hinaus: die Meldung sagt, was fehlt.
        if (!IstKaelte && !KlasseGewaehlt && schritt != "ANLAGE")
        {
            _meldung = Texte.KlasseLeer;
            _meldungErfolg = false;
            _schritt = "ANLAGE";
            return;
        }
        // The recomputation runs before _schritt changes, so the result sheet is drawn with the
        // fresh result; cold mode never calculates here.
        if (!IstKaelte && schritt == "ERGEBNIS"
            && (_veraltet || _ergebnis == null))
            NeuRechnen();
        _schritt = schritt;
    }

    /// <summary>
    /// Goes through SchrittGewaehlt so the class check and the recomputation also apply to Weiter;
    /// on the last step nothing happens.
    /// </summary>
    private void SchrittWeiter()
    {
        int i = IndexVon(_schritt);
        if (i < PufferAuslegungSchritt.Alle.Count - 1) SchrittGewaehlt(PufferAuslegungSchritt.Alle[i + 1]);
    }

    /// <summary>
    /// Going back needs no class check or calculation, so _schritt is set directly.
    /// </summary>
    private void SchrittZurueck()
    {
        int i = IndexVon(_schritt);
        if (i > 0) _schritt = PufferAuslegungSchritt.Alle[i - 1];
    }

    /// <summary>
    /// An unknown step counts as index 0, so Weiter from it moves to the second entry.
    /// </summary>
    private static int IndexVon(string schritt)
    {
        for (int i = 0; i < PufferAuslegungSchritt.Alle.Count; i++)
            if (PufferAuslegungSchritt.Alle[i] == schritt) return i;
        return 0;
    }

    /// <summary>Zum Ergebnis: erst rechnen, dann das Blatt zeigen; ohne Berechnung zeigte es nichts.</summary>
    private void ZumErgebnis()
    {
        // Without a class this delegates to SchrittGewaehlt, which shows the KlasseLeer message
        // and returns to ANLAGE.
        if (!IstKaelte && !KlasseGewaehlt)
        {
            SchrittGewaehlt("ERGEBNIS");
            return;
        }
        // Unlike SchrittGewaehlt, this recomputes even when the result is neither stale nor
        // missing.
        if (!IstKaelte) NeuRechnen();
        _schritt = "ERGEBNIS";
    }

    /// <summary>Setzt alle Eingaben auf den Stand des Arbeitsstandes (oder einen frischen) zurück.</summary>
    private void Zuruecksetzen()
    {
        // Reloads from D.Eingabe, or a fresh object when D has none, and recomputes so the result
        // matches the reset input; the active step is kept.
        _eingabe = (D.Eingabe ?? new PufferAuslegungEingabeDaten()).Kopie();
        _meldung = "";
        NeuRechnen();
    }
    #endregion

    #region Klasse

    /// <summary>
    /// At least one of the three class switches must be on before a calculation or a move past
    /// ANLAGE.
    /// </summary>
    private bool KlasseGewaehlt => _eingabe.KlasseHeizung || _eingabe.KlasseBrauchwasser || _eingabe.KlasseProzess;
    #endregion

    #region Rechnen

    /// <summary>Rechnet die Auslegung neu.</summary>
    public void NeuRechnen()
    {
        // Cleared first, so the stale flag also goes away when nothing is computed, as in cold
        // mode or without Dienste.Rechnen, where the previous result is kept.
        _veraltet = false;
        if (IstKaelte) return;
        if (!KlasseGewaehlt)
        {
            // A missing class becomes an error result rather than a service call.
            _ergebnis = PufferAuslegungErgebnisDaten.MitFehler(Texte.KlasseLeer);
            return;
        }
        if (Dienste?.Rechnen == null) return;
        try
        {
            // The service receives _eingabe.Kopie() instead of _eingabe itself.
            _ergebnis = Dienste.Rechnen(_eingabe.Kopie());
        }
        catch (Exception ex)
        {
            // A throwing service does not break the page; its message is shown as the result's
            // error.
            _ergebnis = PufferAuslegungErgebnisDaten.MitFehler(ex.Message);
        }
    }

    /// <summary>Ein Umschalten rechnet sofort neu: das Ergebnis stimmt damit auf den Bildschirm.</summary>
    private void Schalten(Action setzen)
    {
        setzen();
        _meldung = "";
        NeuRechnen();
    }

    /// <summary>Ein Zahlenfeld gilt, bis ein Haken, der Sperrprofil-Knopf oder der Schritt es holt.</summary>
    private void Zahl(Action setzen)
    {
        setzen();
        _meldung = "";
        _veraltet = true;
    }

    /// <summary>
    /// Stimmt die Eingabe mit dem überein, was der Stammdatenbestand dieser Auslegung vorschlägt.
    /// Abweichung heißt: von Hand geändert.
    /// </summary>
    private bool Geaendert(string feld)
    {
        var o = D.Eingabe ?? new PufferAuslegungEingabeDaten();
        var n = _eingabe;
        bool anders = feld switch
        {
            "Klassen" => o.KlasseHeizung != n.KlasseHeizung || o.KlasseBrauchwasser != n.KlasseBrauchwasser
                         || o.KlasseProzess != n.KlasseProzess,
            "Vorlage" => o.Vorlage != n.Vorlage,
            "Erzeuger" => o.WpGeregelt != n.WpGeregelt || o.ZweiterzeugerFrei != n.ZweiterzeugerFrei
                          || o.MindestleistungKw != n.MindestleistungKw,
            "Uebergabeart" => (o.Uebergabeart ?? "") != (n.Uebergabeart ?? ""),
            "HeizgrenzeC" => o.HeizgrenzeC != n.HeizgrenzeC,
            "AuslegungsheizlastKw" => o.AuslegungsheizlastKw != n.AuslegungsheizlastKw,
            "AnlagenvolumenL" => o.AnlagenvolumenL != n.AnlagenvolumenL,
            "Sperrfenster" => o.Sperrprofil != n.Sperrprofil || o.SperrbeginnH != n.SperrbeginnH
                              || o.SperrdauerH != n.SperrdauerH || o.SperrzeitExpertenweg != n.SperrzeitExpertenweg,
            "MindestlaufzeitMin" => o.MindestlaufzeitMin != n.MindestlaufzeitMin,
            "StartzielJeTag" => o.StartzielJeTag != n.StartzielJeTag,
            "Deckungsziel" => o.DeckungszielProzent != n.DeckungszielProzent,
            "DeltaTBK" => o.DeltaTBK != n.DeltaTBK,
            "TPufferObenC" => o.TPufferObenC != n.TPufferObenC,
            "ZirkulationWeg" => (o.ZirkulationWeg ?? "") != (n.ZirkulationWeg ?? "")
                                || o.Wohneinheiten != n.Wohneinheiten,
            "SchwelleEin" => o.SchwelleEinProzent != n.SchwelleEinProzent || o.SchwelleAusProzent != n.SchwelleAusProzent,
            _ => false
        };
        return anders;
    }

    /// <summary>
    /// Label precedence: the overwritten label when Geaendert is true, otherwise the last origin's
    /// Marke, then rueckfall, then QuelleVorgabe; the tooltip joins every non-empty origin text.
    /// </summary>
    private RenderFragment Marke(string feld, string rueckfall = null)
    {
        bool geaendert = Geaendert(feld);
        var letzte = D.HerkunftVon(feld);
        string text = geaendert ? Texte.QuelleUeberschrieben
            : (letzte?.Marke ?? rueckfall ?? Texte.QuelleVorgabe);
        string titel = string.Join(" · ", D.HerkunftAlle(feld).Select(z => z.Text).Where(t => t.Length > 0));
        string klasse = "epos-pausl-marke" + (geaendert ? " epos-pausl-marke--ueberschrieben" : "");
        return builder =>
        {
            builder.OpenElement(86, "span");
            builder.AddAttribute(87, "class", klasse);
            builder.AddAttribute(88, "data-feld", feld);
            // An empty tooltip is passed as null so that Blazor leaves the title attribute out.
            builder.AddAttribute(89, "title", titel.Length > 0 ? titel : null);
            builder.AddContent(90, text);
            builder.CloseElement();
        };
    }
    #endregion

    #region Vorlagen

    /// <summary>
    /// Null when no template key matches the input's Vorlage.
    /// </summary>
    private PufferVorlageDaten GewaehlteVorlage => D.Vorlagen.FirstOrDefault(v => v.Schluessel == _eingabe.Vorlage);

    private bool IstWpVorlage => _eingabe.Vorlage is "WP_MONO" or "WP_BIVALENT";

    private void VorlageWaehlen(string schluessel)
    {
        // Choosing the current template again returns early so its criteria are not cleared.
        if (_eingabe.Vorlage == schluessel) return;
        // A new template clears the criteria and recomputes through Schalten.
        Schalten(() =>
        {
            _eingabe.Vorlage = schluessel;
            _eingabe.Kriterien.Clear();
        });
    }

    private IReadOnlyList<(int Id, string Bezeichnung)> Geraetetypen => new[]
    {
        (0, Texte.FixedSpeed), (1, Texte.Geregelt)
    };

    /// <summary>
    /// Listed with id 1 first, so the display order differs from the id order.
    /// </summary>
    private IReadOnlyList<(int Id, string Bezeichnung)> Zweiterzeugerwege => new[]
    {
        (1, Texte.ZweitFrei), (0, Texte.ZweitHeizstab)
    };
    #endregion
}
