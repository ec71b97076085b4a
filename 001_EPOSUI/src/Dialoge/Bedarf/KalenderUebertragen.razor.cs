using System.Globalization;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Kalender-Übertragung: eine Quelle (Ort oder Profil) geht an andere Größen am Quellort, an Zielorte
/// und an Profile. Die Teile (Struktur, Zeitfenster, Werte, Ferien) sind wählbar. An einem ausgelieferten
/// Profil wird nichts geschrieben. Die Regelprüfung steckt in
/// <see cref="KonditionierungBearbeitung.UebertragungProbe"/>.
/// </summary>
public partial class KalenderUebertragen : ComponentBase
{
    /// <summary>Das Fenster, sein Oberflächentext und das zu berechnende Ergebnis.</summary>
    [Parameter, EditorRequired] public KonditionierungBearbeitung Bearbeitung { get; set; } = null!;
    /// <summary>Die Ortergröße des Fensters: Anfangswert für Quelle und Zielgrößen.</summary>
    [Parameter] public KonditionierungGroesse Groesse { get; set; }

    /// <summary>Quellort Zone (gesetzt) oder Gebäude (null) — Vorbelegung aus dem Einstiegsort.</summary>
    [Parameter] public int? QuelleZone { get; set; }

    /// <summary>Vom Fenster: Übernommen (true) oder abgebrochen (false).</summary>
    [Parameter] public EventCallback<bool> Fertig { get; set; }

    /// <summary>Oberflächentext; startet im deutschen, per Parameter im englischen.</summary>
    [Parameter] public KalenderUebertragenTexte Texte { get; set; } = new();

    // Orte und Profile der Anlage, einmal beim ersten Parametersatz geladen.
    private IReadOnlyList<(int? Id, string Name)> _orte = [];
    private IReadOnlyList<KalenderProfilziel> _profile = [];
    /// <summary>
    /// Profile entries get Ids from this offset upward, so one int key can tell places from
    /// profiles in the shared dropdown. For example, the third profile gets 1 000 002, while places
    /// use their index from 0 up. This only holds while there are fewer than 1 000 000 places.
    /// </summary>
    private const int PROFIL_ANFANG = 1_000_000;

    /// <summary>Ein Quellort: ein Ort (Zone oder Gebäude) oder ein Profil.</summary>
    private sealed record Quelle(int Id, string Text, int? Zone, long? Profil);

    /// <summary>Die Dropdown-Liste: alle Orte, danach alle Profile.</summary>
    private List<Quelle> _quellen = [];

    // Quelle und Ziele. _quelle ist die Quell-Id des gewählten Eintrags — Ort (Id = Index in der Ortsliste)
    // oder Profil (Id = 1 000 000 + Index in der Profilliste).
    private int _quelle;
    private int? _quelleZone;                       // Gebäude (null) oder eine Zone — null bei Profilquelle
    private KonditionierungGroesse _quelleGroesse;  // eigene Größe, unabhängig vom Einstiegsort
    private KonditionierungGroesse _zielOrtGroesse; // Größe der markierten Orte und der neuen Profile

    // Zielgrößen am Quellort (ohne die Quellgröße) und die F1-Felder Komfort/Absenkung.
    private readonly HashSet<KonditionierungGroesse> _zielGroessen = [];
    private string _komfortText = "", _absenkungText = "";
    private bool _komfortFalsch, _absenkungFalsch;

    // Übertragungsorte (Zonen/Gebäude der Größe _zielOrtGroesse) und Profilziele.
    private readonly HashSet<int?> _zielOrte = [];
    private readonly HashSet<long> _zielProfile = [];

    // Neues Profil: neu anzulegen, per Vorbild, Name frei änderbar.
    private bool _neuAn;
    private int? _neuVorbild;
    private string _neuName = "";

    // Welche Teile übernommen werden; Vorgabe Kalender.
    private KalenderUebertragungsteil _teile = KalenderUebertragungsteil.Kalender;

    // Rückfrage „N Profile verändern" hinter dem OK; danach wird wirklich geschrieben.
    private bool _rueckfrage;

    // Vorschau: die Probeübertragung. Die Vorbelegung geschieht nur beim ersten OnParametersSet.
    private KalenderUebertragungsergebnis? _probe;
    private bool _bereit;

    /// <summary>Einmalige Vorbelegung: Orte, Profile, Quellenliste, Quelle und Größen; danach die Probe.</summary>
    protected override void OnParametersSet()
    {
        // Blazor calls OnParametersSet again each time the parent re-renders. Without this guard,
        // every re-render would reset source, sizes and targets and wipe the user's choices.
        if (_bereit) return;
        _bereit = true;
        _orte = Bearbeitung.Uebertragungsorte();
        _profile = Bearbeitung.Uebertragungsprofile();
        _quellen = _orte.Select((o, i) => new Quelle(i, Ortname(o.Id, o.Name, true), o.Id, null))
            .Concat(Bearbeitung.Quellprofile().Select((p, i) => new Quelle(PROFIL_ANFANG + i,
                string.Format(CultureInfo.CurrentCulture, Texte.TxtProfil, p.Name), null, p.Id)))
            .ToList();
        _quelleZone = QuelleZone ?? Bearbeitung.ZonenId;
        // If no place matches the entry zone (and no profile is meant), the first entry (Id 0) is
        // used. An empty list also gives 0, which then matches nothing in later lookups.
        _quelle = _quellen.FirstOrDefault(q => q.Profil is null && q.Zone == _quelleZone)?.Id ?? 0;
        _quelleGroesse = Groesse;
        _zielOrtGroesse = Groesse;
        if (_profile.Count > 0) VorbildSetzen(0);
        Rechnen();
    }

    /// <summary>
    /// FirstOrDefault on a value tuple returns default, whose Name is null when nothing matches.
    /// The ?? turns that into an empty string.
    /// </summary>
    private string QuellortName => _orte.FirstOrDefault(o => o.Id == _quelleZone).Name ?? "";

    /// <summary>Zielbox-Überschrift: Quellort vorangestellt, sonst die Gebäudevariante.</summary>
    private string ZielgroessenTitel => _quelleZone is not null
        ? string.Format(CultureInfo.CurrentCulture, Texte.LblZieleGroessen, QuellortName)
        : Texte.LblZieleGroessenGebaeude;

    /// <summary>Dropdown-Einträge der Quellenauswahl: Id = Quell-Id (Orte nach Index, 1 000 000+ Profile).</summary>
    private IReadOnlyList<(int Id, string Text)> Quelleintraege =>
        _quellen.Select(q => (q.Id, q.Text)).ToList();

    /// <summary>Dropdown-Einträge der Zielgrößen: Id = Knotenservice-Zahl.</summary>
    private IReadOnlyList<(int Id, string Text)> Groesseneintraege =>
        KonditionierungDaten.Alle.Select(g => ((int)g, Bearbeitung.Groessenname(g))).ToList();

    /// <summary>Dropdown-Einträge des Profil-Vorbildes: Id = Index in der Anlageliste.</summary>
    private IReadOnlyList<(int Id, string Text)> Profileintraege => _profile
        .Select((p, i) => (i, p.Ausgeliefert ? p.Name + " (" + Texte.TxtAusgeliefert + ")" : p.Name))
        .ToList();

    /// <summary>Quellenwahl per Dropdown: Id = Quell-Id des Eintrags (kommt sie auf der Liste vor); Ort- und Profilquelle sind gegenseitig.</summary>
    private void QuelleGewaehlt(int? id)
    {
        Quelle? quelle = _quellen.FirstOrDefault(x => x.Id == id);
        if (quelle is null) return;
        _quelle = quelle.Id;
        // A profile source belongs to no place. Keeping the old zone would wrongly hide that zone
        // from the target places and would send it as the source place.
        _quelleZone = quelle.Profil is not null ? null : quelle.Zone;    // Profilquelle hängt an keinem Ort
        // The set of possible target places depends on the source, so earlier ticks are dropped
        // rather than carried over silently.
        _zielOrte.Clear();
        _zielProfile.Clear();
        // The name suggestion contains the source name, so it is rebuilt. This also overwrites any
        // name the user typed.
        if (_neuVorbild is int idx) VorbildSetzen(idx);              // Namensvorschlag an die neue Quelle anpassen
        Rechnen();
    }

    /// <summary>Größen-Dropdown der Zielorte und der neuen Profile.</summary>
    private void ZielgroesseGewaehlt(int? g)
    {
        if (g is not int wert) return;
        _zielOrtGroesse = (KonditionierungGroesse)wert;
        Rechnen();
    }

    /// <summary>Quellgröße: eigene Dropdown-Wahl, räumt die Zielgrößen von der Quellgröße frei.</summary>
    private void QuellgroesseGewaehlt(int? g)
    {
        if (g is not int wert) return;
        _quelleGroesse = (KonditionierungGroesse)wert;
        // The source size must never be its own target, so it is removed from the targets when
        // chosen.
        _zielGroessen.Remove(_quelleGroesse);
        // The target size of places and new profiles follows the source size and is reset on every
        // source size change.
        _zielOrtGroesse = _quelleGroesse;
        Rechnen();
    }

    /// <summary>Die Profil-Id der gewählten Quelle, null bei Ortquelle.</summary>
    private long? QuellProfil => _quellen.FirstOrDefault(q => q.Id == _quelle)?.Profil;

    /// <summary>Die Zielorte zur Quelle: bei Profilquelle alle Orte, sonst alle außer dem Quellort.</summary>
    private IEnumerable<(int? Id, string Name)> Zielorte => QuellProfil is not null
        ? _orte
        : _orte.Where(o => o.Id != _quelleZone);

    /// <summary>Entwurf aus dem Formular: zuerst die Zielgrößen am Quellort, dann die Zielorte (samt gesperrter, sobald einer gewählt ist). Profilziel: jedes markierte Profil außer der Quelle selbst, stets ganze Größe.</summary>
    internal KalenderUebertragungsanfrage Anfrage()
    {
        long? quellprofil = QuellProfil;
        List<KonditionierungOrt> quellen = quellprofil is not null   // Profilquelle: die Größen werden nicht gelesen
            ? []
            : _zielGroessen.OrderBy(g => g).Select(g => new KonditionierungOrt(g, _quelleZone)).ToList();
        // Only ticked places that are not locked for the current target size count as real
        // targets. A lock can appear after ticking, because the target size can change later.
        HashSet<int?> orte = Zielorte
            .Where(o => _zielOrte.Contains(o.Id) && Bearbeitung.Uebertragungsortsperre(o.Id, _zielOrtGroesse) is null)
            .Select(o => o.Id)
            .ToHashSet();
        // Delivered profiles and the source profile itself are never written, even if their Id is
        // still in _zielProfile.
        List<KalenderProfilauftrag> profile = _profile
            .Where(p => !p.Ausgeliefert && p.Id != quellprofil && _zielProfile.Contains(p.Id))
            .Select(p => new KalenderProfilauftrag(p.Id, _zielOrtGroesse, true, ""))
            .ToList();
        // A new profile is added only with a valid template index. It is sent with false and the
        // typed name, while existing profiles get true and an empty name.
        if (_neuAn && _neuVorbild is int i && i >= 0 && i < _profile.Count)
            profile.Add(new KalenderProfilauftrag(_profile[i].Id, _zielOrtGroesse, false, _neuName));
        // Once at least one place is really chosen, locked places are added as targets as well, so
        // the preview can list them as locked rows. With no place chosen they stay out, so an
        // empty form gives an empty request. In the condition below, && binds tighter than ||.
        bool irgendein = orte.Count > 0;
        List<KonditionierungOrt> ziele = quellen
            .Concat(Zielorte
                .Where(o => orte.Contains(o.Id) || irgendein && Bearbeitung.Uebertragungsortsperre(o.Id, _zielOrtGroesse) is not null)
                .Select(o => new KonditionierungOrt(_zielOrtGroesse, o.Id)))
            .ToList();
        var (komfort, absenkung, aus) = Werte();
        // With a profile source the source place is null, because that source hangs on no zone or
        // building.
        return new KalenderUebertragungsanfrage(new KonditionierungOrt(_quelleGroesse, quellprofil is null ? _quelleZone : null), ziele, _teile, komfort, absenkung, aus)
            { Profile = profile, QuellProfil = quellprofil };
    }

    /// <summary>Komfort- und Absenkungsfeld als Zahl/Aus; ohne F1 keine Werte.</summary>
    private (double? Komfort, double? Absenkung, bool Aus) Werte()
    {
        // Comfort and setback are sent only when the cooling-to-heating case applies. Otherwise
        // leftover field text has no effect.
        if (!F1Noetig) return (null, null, false);
        double? komfort = Zahlen.ZahlParsen(_komfortText, out double k) ? k : null;
        string a = _absenkungText.Trim();
        bool aus = string.Equals(a, "aus", StringComparison.OrdinalIgnoreCase)
                   || string.Equals(a, "off", StringComparison.OrdinalIgnoreCase);
        // "aus" or "off" (any case) switch the setback off. The numeric value then stays null,
        // even if the text were also a number.
        double? absenkung = !aus && Zahlen.ZahlParsen(a, out double x) ? x : null;
        return (komfort, absenkung, aus);
    }

    /// <summary>Die Probeübertragung aus dem Formular.</summary>
    private void Rechnen()
    {
        KalenderUebertragungsanfrage anfrage = Anfrage();
        // An empty request skips the rule check and shows an empty, successful probe. The row
        // count is 0, so no confirmation is asked for.
        _probe = anfrage.Ziele.Count == 0 && anfrage.Profilziele.Count == 0
            ? new KalenderUebertragungsergebnis(true, "", null, [])
            : Bearbeitung.UebertragungProbe(anfrage);
    }

    /// <summary>F1 (Komfort/Absenkung) nötig: Quellgröße Kühlen und Ziel Heizen — als Zielgröße am Quellort (nicht bei Profilquelle) oder als Größe der gewählten Zielorte/Profile.</summary>
    private bool F1Noetig => _quelleGroesse == KonditionierungGroesse.Kuehlen
        && (QuellProfil is null && _zielGroessen.Contains(KonditionierungGroesse.Heizen)
            || ((_zielOrte.Count > 0 || _zielProfile.Count > 0 || _neuAn)
                && _zielOrtGroesse == KonditionierungGroesse.Heizen));

    /// <summary>Wie viele Profilzeilen die Probe ändert (Anlass der Rückfrage).</summary>
    private int Profilziele => _probe?.Zeilen.Count(z => z.Ort is null && z.Aendert) ?? 0;

    private string Rueckfragetext => string.Format(CultureInfo.CurrentCulture, Texte.FrageProfile, Profilziele);

    /// <summary>Ferien bleiben beim Gebäude: Ferien nicht gewählt, keine offene Zeile, oder jede offene Zeile lehnt die Ferien ab.</summary>
    private bool FerienBeimGebaeude
    {
        get
        {
            // Locked rows are ignored. If every remaining row refuses the holidays, or none
            // remain, the holidays mark is shown.
            List<KalenderUebertragungszeile> zeilen = (_probe?.Zeilen ?? Array.Empty<KalenderUebertragungszeile>())
                .Where(x => x.Befund != KalenderUebertragungsbefund.Gesperrt).ToList();
            return (_teile & KalenderUebertragungsteil.Ferien) == 0 || zeilen.Count == 0 || zeilen.All(x => x.FerienAbgelehnt);
        }
    }

    private string Quellkurztext
    {
        get
        {
            KalenderUebertragen.Quelle? quelle = _quellen.FirstOrDefault(x => x.Id == _quelle);
            string groesse = Bearbeitung.Groessenname(_quelleGroesse);
            if (quelle is null) return "";
            if (quelle.Profil is not null) return string.Format(CultureInfo.CurrentCulture, Texte.TxtQuelleKurzProfil, quelle.Text, groesse);
            // For the zone being edited right now, the live edit data is read instead of the
            // stored zone. This way unsaved changes show in the summary.
            KonditionierungDaten? daten = Bearbeitung.IstZone && quelle.Zone == Bearbeitung.ZonenId
                ? Bearbeitung.Daten
                : (quelle.Zone is int zid ? Bearbeitung.Arbeit.Zonen.FirstOrDefault(x => x.Id == zid)?.Konditionierung
                    : Bearbeitung.Arbeit.Stand.Konditionierung);
            KonditionierungSpalte? spalte = daten?.Spalte(_quelleGroesse);
            // Counts the filled cells among six rows. For example, if only the nominal value and
            // day are filled, the count is 2.
            int anzahl = spalte is null ? 0 : new[] { spalte.Nennwert, spalte.Tag, spalte.Nacht, spalte.Wochenende,
                spalte.Ferien, spalte.Saison }.Count(z => !z.Leer);
            // Periods and holidays count only for a calendar in the created state. A derived
            // calendar reports 0.
            int perioden = spalte?.Kalender.Zustand == KonditionierungZustand.Angelegt ? spalte.Kalender.EigenePerioden : 0;
            string kalender = spalte?.Kalender.Zustand == KonditionierungZustand.Angelegt
                ? Texte.TxtKalenderAngelegt : Texte.TxtKalenderAbgeleitet;
            // The detailed value text needs a day value. Without one, only the short summary with
            // counts is shown.
            if (spalte is not null && spalte.Tag.Leer == false)
            {
                int ferien = spalte.Kalender.Zustand == KonditionierungZustand.Angelegt
                    ? spalte.Kalender.Perioden.Count(p => p.Art == KonditionierungPeriodenart.Ferien) : 0;
                return string.Format(CultureInfo.CurrentCulture, Texte.TxtQuelleWerte, quelle.Text + ", " + groesse,
                    Zellwert(_quelleGroesse, spalte.Tag, KonditionierungZeile.Tag),
                    Zellwert(_quelleGroesse, spalte.Nacht, KonditionierungZeile.Nacht),
                    spalte.Nacht is { Von: int nv, Bis: int nb } ? $"{nv}–{nb}" : "—",
                    Zellwert(_quelleGroesse, spalte.Wochenende, KonditionierungZeile.Wochenende),
                    Sonntagswert(_quelleGroesse, spalte), Zellwert(_quelleGroesse, spalte.Ferien, KonditionierungZeile.Ferien),
                    perioden, ferien, kalender);
            }
            return string.Format(CultureInfo.CurrentCulture, Texte.TxtQuelleKurz,
                quelle.Text, groesse, anzahl, perioden, kalender);
        }
    }

    /// <summary>Vorschau-Zellwert: Menschenschreibweise und Einheit.</summary>
    private static string Zellwert(KonditionierungGroesse g, KonditionierungZelle z, KonditionierungZeile zeile)
    {
        if (z.Aus) return AusText;
        if (z.Wert is not double wert) return "—";
        string text = Zahlen.Anzeigetext(Math.Round(wert, 2));
        string einheit = KonditionierungMatrix.Einheit(g, zeile);
        return text + (!string.IsNullOrEmpty(einheit) ? " " + einheit : "");
    }

    /// <summary>Anzeigetext einer ausgeschalteten Zelle.</summary>
    private static readonly string AusText = new KonditionierungTexte().ZelleAus;

    /// <summary>Sonntag: wie Samstag, sonst das Maximum des Sonntagsblocks der Woche, sonst Aus.</summary>
    private string Sonntagswert(KonditionierungGroesse g, KonditionierungSpalte s)
    {
        double[]? woche = s.Kalender.Zustand == KonditionierungZustand.Angelegt ? s.Kalender.Woche : null;
        // The week holds one value per hour, 7 × 24 = 168. Any other length, or a calendar that is
        // not created, is treated as "like Saturday".
        if (woche is null || woche.Length != 168) return Texte.TxtWieSa;
        // Hour 120 starts the Saturday block and hour 144 the Sunday block. This assumes the week
        // array starts on the day at index 0.
        const int samsAnfang = 5 * 24, sonnAnfang = 6 * 24;
        bool eintag = true;
        for (int i = 0; i < 24 && eintag; i++)
        {
            double a = woche[samsAnfang + i], b = woche[sonnAnfang + i];
            // NaN means switched off. Two hours are equal if both are off, or if both have values
            // within 1e-9 of each other. A single difference ends the loop early.
            eintag = (double.IsNaN(a) && double.IsNaN(b)) || (!double.IsNaN(a) && !double.IsNaN(b) && Math.Abs(a - b) < 1e-9);
        }
        if (eintag) return Texte.TxtWieSa;
        // The Sunday block shows its maximum, for example 18, 20 and 21 give 21. If every Sunday
        // hour is NaN, the cell is shown as off.
        double[] tag = woche.Skip(sonnAnfang).Take(24).Where(x => !double.IsNaN(x)).ToArray();
        return tag.Length == 0 ? AusText : Zellwert(g, new KonditionierungZelle { Wert = tag.Max() }, KonditionierungZeile.Wochenende);
    }

    /// <summary>
    /// Invariant culture keeps the data attributes the same in every UI language. The building
    /// (null) becomes an empty string.
    /// </summary>
    private static string OrtWert(int? zone) => zone?.ToString(CultureInfo.InvariantCulture) ?? "";

    private string Ortname(int? zone, string name, bool quelle = false) => zone is not null
        ? string.Format(CultureInfo.CurrentCulture, Texte.TxtZone, name)
        : (quelle ? Texte.LblGebaeudeQuelle : Texte.LblGebaeude);

    /// <summary>Wegtext je Größenpaar; ohne Weg leer.</summary>
    private string Wegtext(KonditionierungGroesse quelle, KonditionierungGroesse ziel) => Bearbeitung.Uebertragungsweg(quelle, ziel) switch
    {
        null                                     => "",
        KalenderUebertragungsweg.GleicheGroesse  => Texte.WegGleich,
        KalenderUebertragungsweg.HeizenZuKuehlen => Texte.WegHeizenKuehlen,
        KalenderUebertragungsweg.KuehlenZuHeizen => Texte.WegKuehlenHeizen,
        KalenderUebertragungsweg.GeraetePersonen => Texte.WegGeraetePersonen,
        KalenderUebertragungsweg.Zeitstruktur    => Texte.WegZeitstruktur,
        _                                        => Texte.WegNurStruktur
    };

    /// <summary>Komfort-Eingabe: Fehleingabe markieren, dann Probe neu rechnen.</summary>
    private void KomfortGeaendert(ChangeEventArgs e)
    {
        _komfortText = e.Value?.ToString() ?? "";
        // An empty or blank field is not marked wrong. It only means no value.
        _komfortFalsch = _komfortText.Trim().Length > 0 && !Zahlen.ZahlParsen(_komfortText, out _);
        Rechnen();
    }

    /// <summary>Absenkung-Eingabe wie Komfort, mit „aus“/„off“ als Abschaltung.</summary>
    private void AbsenkungGeaendert(ChangeEventArgs e)
    {
        _absenkungText = e.Value?.ToString() ?? "";
        string a = _absenkungText.Trim();
        _absenkungFalsch = a.Length > 0 && !Zahlen.ZahlParsen(a, out _)
                           && !string.Equals(a, "aus", StringComparison.OrdinalIgnoreCase)
                           && !string.Equals(a, "off", StringComparison.OrdinalIgnoreCase);
        Rechnen();
    }

    // ----- Neues Profil: Checkbox + Vorbild-Dropdown + Name -----

    /// <summary>Neu-Checkbox: blendet den Dropdown-/Namensblock ein; Probe neu rechnen.</summary>
    private void NeuAnGeaendert(ChangeEventArgs e)
    {
        _neuAn = e.Value is bool b && b;
        Rechnen();
    }

    /// <summary>Vorbild-Dropdown: setzt den Namensvorschlag „&lt;Vorbild&gt; – &lt;Quelle&gt;"; dann Probe neu rechnen.</summary>
    private void VorbildGewaehlt(int? i)
    {
        if (i is int idx) VorbildSetzen(idx);
        Rechnen();
    }

    /// <summary>Das Vorbild merken und den Namensvorschlag an Vorbild und Quelle anpassen.</summary>
    private void VorbildSetzen(int i)
    {
        if (i < 0 || i >= _profile.Count) return;
        _neuVorbild = i;
        // Suggestion "<template> – <source>", where the source is the profile name or the place
        // label. For a source profile that is not in the target list, it is left empty.
        string q = QuellProfil is long qp ? (_profile.FirstOrDefault(p => p.Id == qp)?.Name ?? "") : Ortname(_quelleZone, QuellortName);
        _neuName = _profile[i].Name + " – " + q;
    }

    /// <summary>Namensfeld: frei änderbar; zur Ausführung wird der Eingabewert mitgegeben.</summary>
    private void ProfilnameGeaendert(ChangeEventArgs e)
    {
        _neuName = e.Value?.ToString() ?? "";
        Rechnen();
    }

    /// <summary>Eine Zielgröße umschalten (die Quellgröße ist nicht wählbar).</summary>
    private void Umschalten(HashSet<KonditionierungGroesse> menge, KonditionierungGroesse g, ChangeEventArgs e)
    {
        if (e.Value is bool an && an) menge.Add(g); else menge.Remove(g);
        Rechnen();
    }

    /// <summary>Einen Übertragungsort umschalten; gesperrte Orte werden nicht aufgenommen.</summary>
    private void OrtUmschalten(int? ort, ChangeEventArgs e)
    {
        // A locked place is never added, and unticking always removes it.
        if (e.Value is bool an && an && Bearbeitung.Uebertragungsortsperre(ort, _zielOrtGroesse) is null) _zielOrte.Add(ort);
        else _zielOrte.Remove(ort);
        Rechnen();
    }

    /// <summary>Ein Profilziel umschalten; ausgelieferte Profile werden nicht aufgenommen.</summary>
    private void ProfilUmschalten(long id, ChangeEventArgs e)
    {
        // An Id not found in the list counts as delivered, so an unknown profile can never become
        // a target.
        bool ausgeliefert = _profile.FirstOrDefault(p => p.Id == id)?.Ausgeliefert ?? true;
        if (e.Value is bool an && an && !ausgeliefert) _zielProfile.Add(id);
        else _zielProfile.Remove(id);
        Rechnen();
    }

    /// <summary>Einen Teil ein- oder ausschalten.</summary>
    private void TeilUmschalten(KalenderUebertragungsteil t, ChangeEventArgs e)
    {
        _teile = e.Value is bool an && an ? _teile | t : _teile & ~t;
        Rechnen();
    }

    /// <summary>Abschluss-Handler: Abbruch meldet false; ändert die Probe Profile, erst die Rückfrage, sonst gleich ausführen.</summary>
    private async Task Abschluss(bool ok)
    {
        if (!ok) { await Fertig.InvokeAsync(false); return; }
        // If the probe changes profiles, only the confirmation opens here. Execution waits for the
        // answer.
        if (Profilziele > 0) { _rueckfrage = true; return; }
        await Ausfuehren();
    }

    private async Task RueckfrageBeantwortet(bool? ja)
    {
        _rueckfrage = false;
        // A dismissed dialog (null) counts as No. The main dialog stays open in both cases.
        if (ja == true) await Ausfuehren();
    }

    private async Task Ausfuehren()
    {
        // The request is rebuilt from the current form. It is not taken from the earlier probe.
        bool gelungen = Bearbeitung.UebertragungAusfuehren(Anfrage());
        if (gelungen) await Fertig.InvokeAsync(true);
        else Rechnen();        // bleibt offen; die Probe zeigt den Stand nach dem Versuch
    }
}
