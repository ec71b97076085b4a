using EPOS.UI.Dialoge.Import;
using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Auswahl eines Gebäudeprofils aus einem Katalog von Profilknoten.
/// </summary>
public partial class Profilwahl
{
    [Parameter] public string Wert { get; set; }
    
    [Parameter]
    public EventCallback<string> WertChanged { get; set; }
    
    /// <summary>
    /// Gibt an, welchen Wert das ausgewählte Profil im Wert-Parameter hinterlegt.
    /// Ist nichts angegeben, enthält es den Profilschlüssel.
    /// </summary>
    [Parameter]
    public Func<GebaeudeProfilknotenDaten, string>? WertVon { get; set; }

    /// <summary>
    /// Ob das Feld von vornherein geschlossen ist und erst aufgeklappt wird.
    /// </summary>
    [Parameter]
    public bool Klappbar { get; set; }

    /// <summary>
    /// Erklärt im Feld, was gewählt wird.
    /// </summary>
    [Parameter]
    public string? Titel { get; set; }

    /// <summary>
    /// Die Wahl, mit der kein Profil gilt.
    /// </summary>
    [Parameter]
    public string? KeineText { get; set; }

    /// <summary>
    /// Ob die Auswahl gesperrt ist.
    /// </summary>
    [Parameter]
    public bool Gesperrt { get; set; }

    /// <summary>
    /// Zusätzliche CSS-Klassen auf der gesamten Auswahl.
    /// </summary>
    [Parameter]
    public string Klasse { get; set; } = "";

    /// <summary>
    /// Zusätzliche CSS-Klassen auf der Schaltfläche.
    /// </summary>
    [Parameter]
    public string KnopfKlasse { get; set; } = "";
    
    /// <summary>
    /// Zusätzliche CSS-Klassen auf dem Suchfeld.
    /// </summary>
    [Parameter]
    public string SucheKlasse { get; set; } = "";

    /// <summary>
    /// Text auf der Schaltfläche für das gewählte Profil.
    /// </summary>
    [Parameter]
    public string Anzeige { get; set; } = "";

    /// <summary>
    /// Beschriftung.
    /// </summary>
    [Parameter]
    public string Bezeichnung { get; set; } = "";

    /// <summary>
    /// Text im leeren Suchfeld.
    /// </summary>
    [Parameter]
    public string SuchText { get; set; } = "";

    /// <summary>
    /// Meldung, wenn die Suche kein Profil findet.
    /// </summary>
    [Parameter]
    public string LeerText { get; set; } = ""; 

    private string Rahmenklasse => Klassen(
        "epos-profilwahl" + (Klappbar ? " epos-profilwahl--klapp" : ""), Klasse);

    private string Knopfklassen => Klassen("epos-eingabe epos-profilwahl-knopf", KnopfKlasse);

    private string Sucheklassen => Klassen("epos-eingabe epos-profilwahl-suche", SucheKlasse);

    private static string Klassen(string grund, string zusatz) =>
        zusatz.Length > 0 ? grund + " " + zusatz : grund;

    private string _suche = string.Empty;
    
    /// <summary>
    /// Ob ein ausklappbares Feld gerade aufgeklappt ist.
    /// </summary>
    public bool Aufgeklappt => _aufgeklappt;
    private bool _aufgeklappt;
    private HashSet<string> _offen = new(StringComparer.Ordinal);
    private IReadOnlyList<GebaeudeProfilknotenDaten>? _katalogGesehen;

    /// <summary>
    /// Only the very first parameter set opens the top branches. After that, _katalogGesehen is
    /// non-null, so a later or replaced Katalog does not reset what the user has opened or closed.
    /// </summary>
    protected override void OnParametersSet()
    {
        // Top branches here are the roots after unnamed categories are flattened, so their keys
        // match the roots that Baum renders.
        if (_katalogGesehen is null)
        {
            // Die obersten Äste sind von vornherein aufgeklappt.
            foreach (GebaeudeProfilknotenDaten k in OhneNamenloseKategorien(Katalog))
                _offen.Add(k.Schluessel);
        }
        _katalogGesehen = Katalog;
    }

    private string WertDes(GebaeudeProfilknotenDaten k) =>
        WertVon is null ? k.Profilschluessel : WertVon(k);

    /// <summary>
    /// A locked field cannot be opened. Each opening starts with an empty search, which also makes
    /// OffeneKnoten return the remembered branches again.
    /// </summary>
    private void Umschalten()
    {
        if (Gesperrt)
            return;
        _aufgeklappt = !_aufgeklappt;
        if (_aufgeklappt)
            _suche = string.Empty;
    }

    /// <summary>
    /// Hebt die Wahl auf; das Gebäude steht dann in keinem Profil.
    /// </summary>
    private async Task Keine()
    {
        if (Gesperrt)
            return;
        // Closes the field before reporting the empty string, which Markiert treats as no profile.
        _aufgeklappt = false;
        await WertChanged.InvokeAsync(String.Empty);
    }

    /// <summary>
    /// Accepts only leaf nodes whose derived value is not null. Clicks on branches, unknown keys or
    /// a locked field change nothing and leave the field open.
    /// </summary>
    private async Task BeiKnoten(string? schluessel)
    {
        if (Gesperrt || schluessel is null)
            return;
        GebaeudeProfilknotenDaten? knoten = Finden(Katalog, schluessel);
        if (knoten is null || knoten.Kinder.Count > 0)
            return; // Profile bestehen nur aus Blättern.
        string? wert = WertDes(knoten);
        if (wert is null)
            return;
        _aufgeklappt = false;
        await WertChanged.InvokeAsync(wert);
    }
    
    /// <summary>
    /// Wird gerufen, wenn ein Profil aus dem Baum gezogen wird.
    /// </summary>
    [Parameter]
    public EventCallback<string> ProfilZiehen { get; set; }

    /// <summary>
    /// Applies the same leaf-only rule as a click, but passes the value to ProfilZiehen and leaves
    /// the field and the chosen value untouched.
    /// </summary>
    private async Task BeiZiehen(string schluessel)
    {
        if (Gesperrt)
            return;
        GebaeudeProfilknotenDaten? knoten = Finden(Katalog, schluessel);
        if (knoten is null || knoten.Kinder.Count > 0)
            return; // Profile bestehen nur aus Blättern.
        string? wert = WertDes(knoten);
        if (wert is not null)
            await ProfilZiehen.InvokeAsync(wert);
    }

    /// <summary>
    /// Merkt sich die aufgeklappten Äste, solange nicht gesucht wird.
    /// </summary>
    private void BeiAufklappen(IReadOnlySet<string> offen)
    {
        // While a search is active, the tree shows every matching branch open. Storing that set
        // would overwrite the branches the user opened, so it is ignored until the search is
        // empty.
        if (_suche.Trim().Length == 0)
            _offen = new HashSet<string>(offen, StringComparer.Ordinal);
    }
    
    /// <summary>
    /// Schlüssel des ausgewählten Profilknotens oder <c>null</c>, wenn kein Profil gewählt ist.
    /// </summary>
    private string? Markiert()
    {
        // Finds the leaf by comparing its derived value, not its key, with Wert. If two leaves
        // give the same value, the first in depth-first order is marked. If no leaf matches,
        // nothing is marked.
        if (string.IsNullOrEmpty(Wert))
            return null;
        return Blaetter(Katalog)
            .FirstOrDefault(k => string.Equals(WertDes(k), Wert, StringComparison.Ordinal))
            ?.Schluessel;
    }
    
    /// <summary>
    /// Blätter, die unter einem Knoten liegen.
    /// </summary>
    private static IEnumerable<GebaeudeProfilknotenDaten> Blaetter(
        IEnumerable<GebaeudeProfilknotenDaten> knoten) =>
        knoten.SelectMany(k => k.Kinder.Count == 0 ? new[] { k } : Blaetter(k.Kinder));

    /// <summary>
    /// Depth-first search. A node is checked before its children, and the first match by key wins.
    /// </summary>
    private static GebaeudeProfilknotenDaten? Finden(
        IEnumerable<GebaeudeProfilknotenDaten> knoten, string schluessel)
    {
        foreach (GebaeudeProfilknotenDaten k in knoten)
        {
            if (k.Schluessel == schluessel)
                return k;
            GebaeudeProfilknotenDaten? tief = Finden(k.Kinder, schluessel);
            if (tief is not null)
                return tief;
        }
        return null;
    }

    /// <summary>
    /// Der Katalog als Baum, gefiltert nach dem gesuchten Text.
    /// </summary>
    private IReadOnlyList<Baumknoten> Baum()
    {
        string suche = _suche.Trim();
        return OhneNamenloseKategorien(Katalog).Select(k => Knoten(k, suche)).OfType<Baumknoten>().ToList();
    }

    /// <summary>
    /// Ersetzt namenlose Äste durch ihre Kinder.
    /// </summary>
    private static IEnumerable<GebaeudeProfilknotenDaten> OhneNamenloseKategorien(
        IEnumerable<GebaeudeProfilknotenDaten> knoten) =>
        knoten.SelectMany(k => k.Kinder.Count > 0 && string.IsNullOrWhiteSpace(k.Text)
            ? OhneNamenloseKategorien(k.Kinder)
            : new[] { k });

    /// <summary>
    /// Returns null for nodes hidden by the search. A branch survives with whatever children remain
    /// after filtering.
    /// </summary>
    private static Baumknoten? Knoten(GebaeudeProfilknotenDaten k, string suche)
    {
        if (k.Kinder.Count == 0)
        {
            // A leaf matches if its text contains the search in the current culture, ignoring
            // case, or if its profile key equals the search exactly, ignoring case. With search
            // "Büro", the text "Bürogebäude" matches, but a key "BÜRO1" does not.
            if (suche.Length > 0 && !k.Text.Contains(suche, StringComparison.CurrentCultureIgnoreCase)
                && !string.Equals(k.Profilschluessel, suche, StringComparison.OrdinalIgnoreCase))
                return null;
            return Baumknoten.Blatt(k.Schluessel, k.Text, k.Kennwerte);
        }

        var kinder = k.Kinder.Select(x => Knoten(x, suche)).OfType<Baumknoten>().ToList();
        // Without a search, an empty branch is still shown. With a search, a branch with no
        // matching leaf disappears.
        return kinder.Count == 0 && suche.Length > 0 ? null : new Baumknoten(k.Schluessel, k.Text, kinder);
    }
    
    /// <summary>
    /// Beim Filtern sind alle passenden Äste aufgeklappt; sonst gilt der Grund.
    /// </summary>
    private IReadOnlySet<string> OffeneKnoten(IReadOnlyList<Baumknoten> baum)
    {
        // Without a search, the remembered set is returned. With a search, every branch still in
        // the filtered tree is opened, so all hits are visible.
        if (_suche.Trim().Length == 0)
            return _offen;
        var alle = new HashSet<string>(StringComparer.Ordinal);
        // Collects only nodes that have children. Leaves have nothing to expand.
        void Sammeln(IEnumerable<Baumknoten> knoten)
        {
            foreach (Baumknoten k in knoten)
            {
                if (k.Kinder.Count == 0)
                    continue;
                alle.Add(k.Schluessel);
                Sammeln(k.Kinder);
            }
        }
        Sammeln(baum);
        return alle;
    }

    /// <summary>
    /// Katalog, aus dem die Profile angeboten werden.
    /// </summary>
    [Parameter]
    public IReadOnlyList<GebaeudeProfilknotenDaten> Katalog { get; set; } =
        Array.Empty<GebaeudeProfilknotenDaten>();
}
