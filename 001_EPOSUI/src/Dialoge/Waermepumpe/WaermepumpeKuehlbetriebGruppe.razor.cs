using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Standards;

using Microsoft.AspNetCore.Components;

using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Form_WP_Kuehlung: die Gruppe Kühlbetrieb der Wärmepumpe.
/// Wie bei der Heizung liegt das Geschäftswissen in <see cref="WaermepumpeKonfiguration"/>.
/// </summary>
public partial class WaermepumpeKuehlbetriebGruppe
{
    [Parameter] public WaermepumpeAnlageDaten Daten { get; set; } = new();
    [Parameter] public WaermepumpeKonfigurationTexte Texte { get; set; } = new();
    [Parameter] public bool Aktiv { get; set; } = true;
    /// <summary>
    /// Der Kühlgaben-Katalog.
    /// </summary>
    [Parameter, EditorRequired] public WaermepumpeKuehlGaben Kuehlung { get; set; } = new();
    [Parameter] public EventCallback Geaendert { get; set; }

    /// <summary>
    /// Every change notifies the parent, also when only a message was set and the data stayed the
    /// same.
    /// </summary>
    private Task Melden() => Geaendert.InvokeAsync();

    /// <summary>
    /// Die zuletzt gefragte WP; neu gefragt wird bei einer anderen WP-Wahl oder anderen Kühlgaben.
    /// </summary>
    private int _kuehlGeraet = int.MinValue;
    private IReadOnlyList<KuehlVorlaufEintrag> _vorlaeufe = [];

    private void KuehlgabenFragen()
    {
        if (Kuehlung is null)
        {
            return;
        }
        // The catalog is asked again only when the device id or the catalog instance changes; a
        // catalog with equal content but a new instance triggers a new query. The int.MinValue
        // start value forces the first call to query.
        if (_kuehlGeraet == Daten.IdWp && ReferenceEquals(_kuehlGabenGefragt, Kuehlung))
        {
            return;
        }
        _kuehlGeraet = Daten.IdWp;
        _kuehlGabenGefragt = Kuehlung;
        // A missing delegate in the catalog yields an empty list or no reason, never an exception.
        _vorlaeufe = Kuehlung.Vorlaeufe?.Invoke(Daten.IdWp) ?? [];
        _sperrgrund = Kuehlung.Sperrgrund?.Invoke(Daten.IdWp);
        // An empty reason is stored as null, so the property getters and the markup treat "" and
        // null alike as "cooling possible".
        if (string.IsNullOrEmpty(_sperrgrund))
        {
            _sperrgrund = null;
        }
        _freiSperrgrund = Kuehlung.FreiSperrgrund?.Invoke(Daten.IdWp);
        if (string.IsNullOrEmpty(_freiSperrgrund))
        {
            _freiSperrgrund = null;
        }
    }

    private WaermepumpeKuehlGaben? _kuehlGabenGefragt;
    private string? _sperrgrund;
    private string? _freiSperrgrund;

    /// <summary>
    /// Warum die WP nicht kühlen kann (null, wenn sie kann). Sperrt den Schalter und zeigt den Hinweis.
    /// </summary>
    public string? KuehlSperrgrund { get { KuehlgabenFragen(); return _sperrgrund; } }

    /// <summary>
    /// Die Kühlvorläufe des gewählten Geräts.
    /// </summary>
    public IReadOnlyList<KuehlVorlaufEintrag> KuehlVorlaeufe { get { KuehlgabenFragen(); return _vorlaeufe; } }

    /// <summary>
    /// Nennkühlleistung gesetzt, aber keine Kühlkennlinie da – ein Befund, kein Ereignis.
    /// </summary>
    private bool NennkuehlleistungOhneKennlinie =>
        Daten.Kuehlleistung > 0 && KuehlVorlaeufe.Count == 0;

    private IReadOnlyList<(int id, string text)> VorlaufEintraege
    {
        get
        {
            List<(int, string)> eintraege = [.. KuehlVorlaeufe.Select(e => (e.Vorlauf, e.Vorlauf + " °C"))];
            // A stored supply temperature that the device no longer offers is appended, so the
            // selection still shows its value instead of falling back to the placeholder.
            if (Daten.KuehlVorlauf is int v && !KuehlVorlaeufe.Any(e => e.Vorlauf == v))
            {
                eintraege.Add((v, v + " °C"));
            }
            return eintraege;
        }
    }

    /// <summary>
    /// Die gesperrten Vorläufe.
    /// </summary>
    private IReadOnlyCollection<int> GesperrteVorlaeufe =>
        [.. KuehlVorlaeufe.Where(e => e.Sperrgrund.Length > 0).Select(e => e.Vorlauf)];

    /// <summary>
    /// Je gesperrtem Vorlauf der Sperrgrund.
    /// </summary>
    private IReadOnlyDictionary<int, string> VorlaufSperrgruende =>
        KuehlVorlaeufe.Where(e => e.Sperrgrund.Length > 0).ToDictionary(e => e.Vorlauf, e => e.Sperrgrund);

    private string PlatzhalterVorlauf => string.Format(
        Texte.PlatzhalterKuehlVorlauf, KuehlVorlaeufe.Count > 0 ? KuehlVorlaeufe.Min(e => e.Vorlauf) : (object)"—");

    /// <summary>Der Hilfsstromanteil als Zahlenfeld-Wert (Bruch 0..1 als Prozent).</summary>
    private double? HilfsstromProzent => WaermepumpeKonfiguration.AnteilAlsProzent(Daten.KuehlHilfsstromanteil);

    /// <summary>
    /// Die Kühlträger-Wahl wie bei der Heizung. Der gewählte Träger steht immer in der Liste – ist er nicht
    /// mehr unter den Stromträgern, steht er mit seiner Nummer („#id") da.
    /// </summary>
    private IReadOnlyList<(int id, string text)> TraegerEintraege
    {
        get
        {
            List<(int, string)> ids = [.. Kuehlung?.Stromtraeger ?? []];
            // Keeps the chosen carrier selectable even after it left the power carrier list; e.g.
            // carrier 7 missing from the list appears as "#7". Invariant culture keeps the number
            // free of group separators.
            if (Daten.KuehlCarrierId is int id && !ids.Any(e => e.Item1 == id))
            {
                ids.Add((id, "#" + id.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            }
            return ids;
        }
    }

    /// <summary>
    /// Assumes Kuehlung is set, as the parameter is marked required.
    /// </summary>
    public bool KuehltraegerAbweichend => WaermepumpeKonfiguration.KuehltraegerWeichtAb(Daten, Kuehlung!);

    /// <summary>
    /// Die Abrechnung eines abweichenden Kühlträgers: anteilig (0) oder eigener Zähler (1).
    /// </summary>
    private IReadOnlyList<(int id, string text)> Abrechnungsarten =>
    [
        (0, Texte.OptionAnteilig),
        (1, Texte.OptionZaehler),
    ];

    /// <summary>Eigene Meldung des Kühlbetriebs.</summary>
    private string _kuehlMeldung = "";

    /// <summary>Eigene Meldung der freien Kühlung.</summary>
    private string _freiMeldung = "";

    /// <summary>Klick auf den gesperrten Kühlbetrieb: der Sperrgrund wird gemeldet.</summary>
    private Task KuehlbetriebGesperrt()
    {
        // Shown as a banner; the markup then hides the plain reason line so the text does not
        // appear twice.
        _kuehlMeldung = KuehlSperrgrund ?? "";
        return Task.CompletedTask;
    }

    private Task BeiKuehlbetrieb(bool wert)
    {
        _kuehlMeldung = "";
        // Switching on with a blocking reason stores nothing and only shows the reason; switching
        // off always goes through.
        if (wert && KuehlSperrgrund is { } sperre)
        {
            _kuehlMeldung = sperre;
            return Melden();
        }
        Daten.Kuehlbetrieb = wert;
        return Melden();
    }

    /// <summary>Kühlvorlauf gewählt, gespeichert.</summary>
    private Task BeiKuehlVorlauf(int? wert)
    {
        _kuehlMeldung = "";
        Daten.KuehlVorlauf = wert;
        return Melden();
    }

    /// <summary>Hilfsstrom eingegeben, Bruch gespeichert, Prozent angezeigt.</summary>
    private Task BeiHilfsstrom(double? prozent)
    {
        _kuehlMeldung = "";
        Daten.KuehlHilfsstromanteil = WaermepumpeKonfiguration.ProzentAlsAnteil(prozent);
        return Melden();
    }

    /// <summary>Sperrgrund der freien Kühlung; null, wo sie möglich ist.</summary>
    public string? KuehlFreiSperrgrund { get { KuehlgabenFragen(); return _freiSperrgrund; } }

    /// <summary>
    /// Only blocks switching free cooling on; when it is already on, the click passes so it can
    /// still be switched off despite a reason.
    /// </summary>
    private bool KuehlFreiGesperrt => !Daten.KuehlFrei && KuehlFreiSperrgrund is not null;

    /// <summary>
    /// Klick auf den Schalter der freien Kühlung: ist er gesperrt, wird der Klick verhindert und der
    /// Sperrgrund gemeldet.
    /// </summary>
    private Task BeiKuehlFreiKlick()
    {
        // The click handler only reports the reason; preventDefault on the checkbox keeps the
        // browser from ticking it, so no change event follows.
        if (KuehlFreiGesperrt)
        {
            _freiMeldung = KuehlFreiSperrgrund ?? "";
        }
        return Task.CompletedTask;
    }

    private Task BeiKuehlFrei(ChangeEventArgs e)
    {
        _kuehlMeldung = "";
        _freiMeldung = "";
        // Der Schalter ist ein Checkbox-Eingabefeld: change meldet den neuen Wert, gespeichert wird sofort.
        bool neu = e.Value is bool b && b;
        // Second guard in case a change arrives while a reason exists: the value is not stored,
        // only the reason shown.
        if (neu && KuehlFreiSperrgrund is { } sperre)
        {
            _freiMeldung = sperre;
            return Melden();
        }
        Daten.KuehlFrei = neu;
        return Melden();
    }

    /// <summary>Gradigkeit der freien Kühlung eingegeben, die Eingabe so gespeichert.</summary>
    private Task BeiKuehlFreiGraedigkeit(double? wert)
    {
        _freiMeldung = "";
        Daten.KuehlFreiGraedigkeitK = wert;
        return Melden();
    }

    /// <summary>Leistung der freien Kühlung eingegeben, die Eingabe so gespeichert.</summary>
    private Task BeiKuehlFreiLeistung(double? wert)
    {
        _freiMeldung = "";
        Daten.KuehlFreiLeistungKw = wert;
        return Melden();
    }

    /// <summary>Kühlträger gewählt.</summary>
    private Task BeiKuehltraeger(int? id)
    {
        _kuehlMeldung = "";
        WaermepumpeKonfiguration.KuehltraegerSetzen(Daten, id, Kuehlung);
        return Melden();
    }

    private Task BeiAbrechnung(int? wahl)
    {
        WaermepumpeKonfiguration.AbrechnungSetzen(Daten, wahl);
        return Melden();
    }
}
