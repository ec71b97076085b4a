using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Sammelzuordnung — eine Tabellenzeile je Gruppe mit Vorschlag,
/// Sicherheitsstufe und Wirkung.
///
/// Die Wahl sitzt an der Gruppe, nicht am Blatt: ein Klick trifft die ganze
/// Gruppe mit all ihren Eingaben. Pro Gruppe genau eine Gegenstelle, vergeben
/// vom Aufrufer (<c>Gruppe.Ziel</c>). Der Modus <see cref="Sammelmodus.AlleGleichen"/>
/// wählt die sicheren Gruppen vor, <see cref="Sammelmodus.Auswahl"/> überlässt
/// die Wahl dem Nutzer; Übernehmen reicht sie an den Aufrufer weiter.
/// </summary>
public partial class Sammelzuordnung : ComponentBase
{
    /// <summary>Gruppen wie die ausgebende Stelle sie findet.</summary>
    [Parameter]
    public IReadOnlyList<Sammelgruppe> Gruppen { get; set; } = Array.Empty<Sammelgruppe>();

    /// <summary>
    /// Texte; <c>null</c> fällt auf ein deutsches Standardset zurück. Der
    /// Ablauf kennt keine Sprache.
    /// </summary>
    [Parameter]
    public SammelzuordnungTexte Texte { get; set; }

    /// <summary>
    /// Voreinstellung der Modusanzeige. Greift erstmals mit der ersten Fassung
    /// der Gruppenliste, danach hält der Nutzer die Wahl.
    /// </summary>
    [Parameter]
    public Sammelmodus Vorgabemodus { get; set; }

    /// <summary>
    /// Gelesene Anzahl der Lücken für die Vorschau. <c>null</c> rechnet die
    /// Summe der Gruppenanzahlen.
    /// </summary>
    [Parameter]
    public int? Lueckenzahl { get; set; }

    /// <summary>Übernahme der gewählten Gruppen.</summary>
    [Parameter]
    public EventCallback<SammelzuordnungErgebnis> Uebernehmen { get; set; }

    /// <summary>Meldet den Grund, wenn eine gesperrte Schaltfläche geklickt wurde.</summary>
    [Parameter]
    public EventCallback<string> Gesperrt { get; set; }

    /// <summary>Meldet jede Änderung von Modus oder Wahl nach dem Zeichnen.</summary>
    [Parameter]
    public EventCallback<SammelzuordnungErgebnis> AuswahlGeaendert { get; set; }

    /// <summary>
    /// Beschriftung der Kopfzeile, etwa der Titel der Vorprüfung.
    /// </summary>
    [Parameter]
    public string? Titel { get; set; }

    /// <summary>Kleiner Zähler neben dem Titel, etwa "12/27".</summary>
    [Parameter]
    public string? Zaehler { get; set; }

    /// <summary>
    /// testkennung des Zählers.
    /// </summary>
    [Parameter]
    public string ZaehlerTestkennung { get; set; } = "samz-zaehler";

    /// <summary>
    /// Inhalt der Kopfzeile vor der Modusumschaltung.
    /// </summary>
    [Parameter]
    public RenderFragment? KopfVorSegment { get; set; }

    /// <summary>
    /// Ergänzung rechts hinter der Modusleiste, etwa eine Suche.
    /// </summary>
    [Parameter]
    public RenderFragment? KopfZusatz { get; set; }

    /// <summary>
    /// testkennung der Rücknahme-Schaltfläche.
    /// </summary>
    [Parameter]
    public string RuecknahmeTestkennung { get; set; } = "samz-zurueck";

    /// <summary>
    /// Rücknahme; ohne Delegat wird die Schaltfläche nicht gezeichnet.
    /// </summary>
    [Parameter]
    public EventCallback Ruecknahme { get; set; }

    /// <summary>
    /// Ob die Rücknahme freigeschaltet ist; sonst ist die Schaltfläche als
    /// gesperrt gekennzeichnet und nennt den Grund im Titel.
    /// </summary>
    [Parameter]
    public bool KannZuruecknehmen { get; set; }

    /// <summary>
    /// Baut die Vorschauzeile aus der Wahl. <c>null</c> lässt den Baustein die
    /// Lückenzahl lesen und die Gesamtsumme rechnen.
    /// </summary>
    [Parameter]
    public Func<SammelzuordnungErgebnis, string>? Vorschaubildner { get; set; }

    /// <summary>
    /// Unter die Zeile ausgeklappter Block je Gruppe. Der Aufrufer zeichnet,
    /// der Baustein öffnet auf den Klapphebel und setzt darunter; ohne
    /// Fragment gibt es den Hebel nicht. Nur geöffnete Gruppen rendern.
    /// </summary>
    [Parameter]
    public RenderFragment<Sammelgruppe>? Gruppendetail { get; set; }

    /// <summary>
    /// Schlüssel der ausgeklappten Gruppen.
    /// </summary>
    private readonly HashSet<string> _offen = new(StringComparer.Ordinal);

    private void Klappen(Sammelgruppe g)
    {
        if (!_offen.Remove(g.Schluessel))
        {
            _offen.Add(g.Schluessel);
        }
    }

    /// <summary>
    /// Ob die Gruppe gewählt werden kann: mit Sicherheitsstufe und Gegenstelle.
    /// </summary>
    private static bool Waehlbar(Sammelgruppe g)
        => g.Sicherheit != Sammelsicherheit.Keine && !string.IsNullOrEmpty(g.Ziel);

    private static string Zahl(int n, string eins, string mehr)
        => WindowsFormsApplication1.Mehrzahl.Text(n, eins, mehr);

    private SammelzuordnungTexte T => Texte ?? (_texte ??= new SammelzuordnungTexte());

    private SammelzuordnungTexte? _texte;

    private Sammelmodus _modus;

    /// <summary>Der gewählte Modus.</summary>
    public Sammelmodus Modus => _modus;

    private readonly HashSet<string> _wahl = new(StringComparer.Ordinal);

    /// <summary>Die gewählten Gruppen in der Reihenfolge der Liste.</summary>
    private IEnumerable<Sammelgruppe> Gewaehlte => Gruppen.Where(g => _wahl.Contains(g.Schluessel));

    private int GewaehlteEintraege => Gewaehlte.Sum(g => g.Anzahl);

    /// <summary>Die getroffene Entscheidung zum Abruf.</summary>
    public SammelzuordnungErgebnis Auswahl
        => new(_modus, Gewaehlte.Select(g => new Sammelwahl(g.Schluessel, g.Ziel, g.Eintraege ?? Array.Empty<string>())).ToList());

    private string? _abzug;
    private string? _meldung;

    /// <summary>
    /// Baut die Wahl nur neu auf, wenn sich Schlüssel, Stufen oder Ziele der
    /// Gruppen geändert haben; beim ersten Mal gilt der Vorgabemodus.
    /// </summary>
    protected override void OnParametersSet()
    {
        // The fingerprint covers only key, level and target per group, joined with control
        // characters that are unlikely to occur in keys or targets. A new list instance with the
        // same content leaves the selection untouched. Changes to count, text or entries alone do
        // not trigger a rebuild.
        var abzug = string.Join("\u001F", Gruppen.Select(g => $"{g.Schluessel}\u001E{g.Sicherheit}\u001E{g.Ziel}"));
        if (abzug == _abzug)
        {
            return;
        }

        // A null fingerprint marks the first parameter pass. An empty group list yields an empty
        // string, not null, so the default mode is still applied only once.
        var erstmals = _abzug == null;
        _abzug = abzug;
        if (erstmals)
        {
            _modus = Vorgabemodus;
        }

        // Nicht mehr wählbare Gruppen fallen aus der Wahl; im Modus
        // AlleGleichen kommen die sicheren hinzu.
        var zuwahlfaehig = Gruppen.Where(Waehlbar).Select(g => g.Schluessel).ToHashSet(StringComparer.Ordinal);
        // Dropping keys that are no longer selectable keeps Apply from passing on a group without
        // a level or a target.
        _wahl.IntersectWith(zuwahlfaehig);
        if (_modus == Sammelmodus.AlleGleichen)
        {
            // In AlleGleichen this only adds the safe groups. Groups the user deselected before
            // come back whenever the fingerprint changes.
            _wahl.UnionWith(Sichere());
        }

        // Verschwundene Gruppen werden zugeklappt.
        _offen.IntersectWith(Gruppen.Select(g => g.Schluessel));

        // Any shown lock message belongs to the old list and is cleared with it.
        _meldung = null;
    }

    private string? _gemeldet;

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!AuswahlGeaendert.HasDelegate)
        {
            return;
        }

        // Modus und die gewählten Gruppen samt Anzahl.
        var inhalt = _modus + "\u001F" + string.Join("\u001E", Gewaehlte.Select(g => $"{g.Schluessel}\u001D{g.Anzahl}"));
        // Skipping an unchanged signature keeps the callback from firing on every render. Without
        // it, a caller that rerenders on the event would loop.
        if (inhalt == _gemeldet)
        {
            return;
        }

        // The signature is stored before the await, so a render that happens during the callback
        // does not report the same state twice.
        _gemeldet = inhalt;
        await AuswahlGeaendert.InvokeAsync(Auswahl);
    }

    private IEnumerable<string> Sichere()
        => Gruppen.Where(g => g.Sicherheit == Sammelsicherheit.Sicher && Waehlbar(g)).Select(g => g.Schluessel);

    private void ModusSetzen(Sammelmodus m)
    {
        _modus = m;
        // Switching mode always discards the manual selection, even when the current mode is
        // chosen again.
        _wahl.Clear();
        if (m == Sammelmodus.AlleGleichen)
        {
            _wahl.UnionWith(Sichere());
        }

        _meldung = null;
    }

    private string Gedrueckt(Sammelmodus m) => _modus == m ? "true" : "false";

    /// <summary>
    /// Kopfschlag-Stand: <c>false</c> ohne Wahl, <c>true</c> wenn alle
    /// wählbaren und nicht unplausiblen Gruppen gewählt sind, <c>mixed</c> sonst.
    /// </summary>
    private string Kopfstand
    {
        get
        {
            // The header counts only selectable groups that are not Unplausibel. Implausible
            // groups can be picked one by one but are never added by the header.
            var rechenmenge = Gruppen.Count(KopfWaehlbar);
            var gewaehltRechenmenge = Gruppen.Count(g => KopfWaehlbar(g) && _wahl.Contains(g.Schluessel));
            // This is checked on the whole selection, so a selection holding only implausible
            // groups reads as "mixed", not "false".
            if (_wahl.Count == 0)
            {
                return "false";
            }

            // If no group qualifies for the header, any selection reads as "mixed", never as
            // "true".
            return rechenmenge > 0 && gewaehltRechenmenge >= rechenmenge ? "true" : "mixed";
        }
    }

    private static bool KopfWaehlbar(Sammelgruppe g) => Waehlbar(g) && g.Sicherheit != Sammelsicherheit.Unplausibel;

    private static string Zeichen(string stand) => stand switch { "true" => "✓", "mixed" => "–", _ => "" };

    private void KopfKlick()
    {
        // Clicking the header when it shows "true" clears everything, implausible picks included.
        // From "mixed" it adds groups and keeps existing picks.
        if (Kopfstand == "true")
        {
            _wahl.Clear();
        }
        else
        {
            _wahl.UnionWith(Gruppen.Where(KopfWaehlbar).Select(g => g.Schluessel));
        }

        _meldung = null;
    }

    private void Umschalten(Sammelgruppe g)
    {
        if (!_wahl.Remove(g.Schluessel))
        {
            _wahl.Add(g.Schluessel);
        }

        _meldung = null;
    }

    private string Vorschautext
    {
        get
        {
            if (Vorschaubildner != null)
            {
                return Vorschaubildner(Auswahl);
            }

            // The gap count falls back to the sum of all counts, selected or not. The remainder is
            // clamped at zero because a passed Lueckenzahl can be smaller than the selected
            // entries. Example: 10 gaps with 12 selected shows 0, not -2.
            var lueckenzahl = Lueckenzahl ?? Gruppen.Sum(g => g.Anzahl);
            var einheiten = GewaehlteEintraege;
            // Mit Annahmen nennt die Vorschau Bauteile und Zuschläge getrennt.
            if (Gruppen.Any(g => g.Annahme != Sammelannahme.Nichts))
            {
                var kopien = Gewaehlte.Count(g => g.Annahme == Sammelannahme.Kopie);
                var zuschlaege = Gewaehlte.Count(g => g.Annahme == Sammelannahme.Zuschlag);
                return string.Format(T.VorschauAnnahme, Zahl(einheiten, T.EinheitEins, T.EinheitMehr),
                    Zahl(kopien, T.BauteilEins, T.BauteilMehr), Zahl(zuschlaege, T.ZuschlagEins, T.ZuschlagMehr), lueckenzahl, Math.Max(0, lueckenzahl - einheiten));
            }

            return string.Format(T.Vorschau, Zahl(einheiten, T.EinheitEins, T.EinheitMehr), Zahl(Gewaehlte.Count(), T.GruppeEins, T.GruppeMehr), lueckenzahl, Math.Max(0, lueckenzahl - einheiten));
        }
    }

    /// <summary>Markentext samt Stufentext; Punkte nur bei sicher, möglich und ohne Vorbild.</summary>
    private string Markentext(Sammelgruppe g)
    {
        // Points appear in the text only for these three levels. The title in Markentitel shows
        // them for every level.
        if (g.Punkte is { } p && g.Sicherheit is Sammelsicherheit.Sicher or Sammelsicherheit.Moeglich or Sammelsicherheit.OhneVorbild)
        {
            return string.Format(T.MarkePunkte, Stufentext(g.Sicherheit), p);
        }

        return Stufentext(g.Sicherheit);
    }

    private string? Markentitel(Sammelgruppe g)
        => g.Punkte is { } p ? string.Format(T.MarkePunkteTitel, Zahl(p, T.PunktEins, T.PunktMehr)) : null;

    private string Stufentext(Sammelsicherheit s) => s switch
    {
        Sammelsicherheit.Sicher => T.StufeSicher,
        Sammelsicherheit.Moeglich => T.StufeMoeglich,
        Sammelsicherheit.Unplausibel => T.StufeUnplausibel,
        Sammelsicherheit.OhneVorbild => T.StufeOhneVorbild,
        _ => T.StufeKeine,
    };


    private static string Markenklasse(Sammelsicherheit s) => s switch
    {
        Sammelsicherheit.Sicher => "sicher",
        Sammelsicherheit.Moeglich => "moeglich",
        Sammelsicherheit.Unplausibel => "unplausibel",
        Sammelsicherheit.OhneVorbild => "ohnevorbild",
        _ => "keine",
    };

    private async Task GesperrtMelden(string grund)
    {
        // The message is set before the awaited callback, so it is shown even when no delegate is
        // bound.
        _meldung = grund;
        if (Gesperrt.HasDelegate)
        {
            await Gesperrt.InvokeAsync(grund);
        }
    }

    private async Task UebernehmenKlick()
    {
        var ergebnis = Auswahl;
        // This checks the number of groups, while the button label checks the sum of entries. A
        // chosen group with Anzahl 0 draws the locked-looking button, yet its click still leads
        // here only through the locked handler.
        if (ergebnis.Zuordnungen.Count == 0)
        {
            await GesperrtMelden(T.SperreNichtsGewaehlt);
            return;
        }

        _meldung = null;
        await Uebernehmen.InvokeAsync(ergebnis);
    }
}
