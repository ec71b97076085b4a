using System.Globalization;
using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Der Zonenstand des Arbeitsstands: die geladene Vergleichsbasis der Zonen und Luftströme, was
/// seither geändert ist, der Stand zum Prüfen und Sichern, die vergebenen Nummern nach dem Sichern,
/// und die KI-Sicht auf den Stammsatz.
/// </summary>
public sealed partial class GebaeudeArbeitsstand
{
    /// <summary>Die Zonen, wie sie geladen oder zuletzt gesichert wurden (Kopien).</summary>
    private List<ZoneDaten> _zonenBasis = new();

    /// <summary>Die Luftströme, wie sie geladen oder zuletzt gesichert wurden (Kopien).</summary>
    private List<ZonenluftstromDaten> _luftBasis = new();

    /// <summary>Alle Zonen gelten als neu (nach „Speichern unter“), bis sie geschrieben sind.</summary>
    private bool _zonenAlsNeu;

    /// <summary>Ob die geladenen Zonen aus dem Katalogsatz stammen (sonst aus dem Projekt).</summary>
    public bool ZonenAusKatalog { get; private set; }

    /// <summary>
    /// Lädt Zonen und Luftströme als Kopien; der geladene Stand ist die Vergleichsbasis für
    /// <see cref="ZonenGeaendert"/>. Ohne Zonenweg (<paramref name="vorhanden"/> falsch) bleibt das
    /// Gebäude ohne Zonen.
    /// </summary>
    public void ZonenLaden(IEnumerable<ZoneDaten>? zonen, bool vorhanden,
        IEnumerable<ZonenluftstromDaten>? luftstroeme, bool katalog = true)
    {
        Zonen = vorhanden ? (zonen ?? []).Where(z => z != null).Select(z => z.Kopie()).ToList() : new();
        Luftstroeme = vorhanden ? (luftstroeme ?? []).Where(l => l != null).Select(l => l.Kopie()).ToList() : new();
        ZonenAusKatalog = katalog;
        ZonenGeschrieben();
    }

    /// <summary>Die Zonen sind so, wie sie jetzt stehen, gesichert: sie werden die neue Vergleichsbasis.</summary>
    public void ZonenGeschrieben()
    {
        _zonenBasis = Zonen.Select(z => z.Kopie()).ToList();
        _luftBasis = Luftstroeme.Select(l => l.Kopie()).ToList();
        _zonenAlsNeu = false;
    }

    /// <summary>Alle Zonen gelten als neu und geändert, bis sie geschrieben sind (etwa unter neuem Namen).</summary>
    public void ZonenAlsNeu() => _zonenAlsNeu = true;

    /// <summary>
    /// Ob Zonen oder Luftströme seit dem Laden oder Sichern geändert sind: eine Zone kam hinzu, fiel
    /// weg, rückte um oder trägt andere Werte (<see cref="ZoneDaten.GleicheWerte"/>), oder ein
    /// Luftstrom ist anders; nach <see cref="ZonenAlsNeu"/> immer, solange es Zonen gibt.
    /// </summary>
    public bool ZonenGeaendert
    {
        get
        {
            if (_zonenAlsNeu && Zonen.Count > 0) return true;
            if (Zonen.Count != _zonenBasis.Count || Luftstroeme.Count != _luftBasis.Count) return true;
            for (var i = 0; i < Zonen.Count; i++)
                if (!Zonen[i].GleicheWerte(_zonenBasis[i])) return true;
            for (var i = 0; i < Luftstroeme.Count; i++)
                if (!Luftstroeme[i].GleicheWerte(_luftBasis[i])) return true;
            return false;
        }
    }

    /// <summary>
    /// Die Zonen, deren Grundriss (Fläche, Höhe, Volumen oder Bauteile) seit dem Laden oder Sichern
    /// bearbeitet ist, in ihrer Reihenfolge; <c>Neu</c>, wenn die Zone in der Basis fehlt (eine neue
    /// Zone zählt immer als bearbeitet).
    /// </summary>
    public IReadOnlyList<(ZoneDaten Zone, bool Neu)> GrundrissBearbeitungen()
    {
        var liste = new List<(ZoneDaten, bool)>();
        foreach (var zone in Zonen)
        {
            var basis = zone.Id != 0 && !_zonenAlsNeu ? _zonenBasis.FirstOrDefault(b => b.Id == zone.Id) : null;
            if (basis is null)
                liste.Add((zone, true));
            else if (!GleicherGrundriss(zone, basis))
                liste.Add((zone, false));
        }
        return liste;
    }

    private static bool GleicherGrundriss(ZoneDaten a, ZoneDaten b)
    {
        if (a.Nutzflaeche != b.Nutzflaeche || a.Raumhoehe != b.Raumhoehe || a.Volumen != b.Volumen
            || a.Bauteile.Count != b.Bauteile.Count)
            return false;
        for (var i = 0; i < a.Bauteile.Count; i++)
            if (!a.Bauteile[i].GleicheWerte(b.Bauteile[i])) return false;
        return true;
    }

    /// <summary>
    /// Der Stand der Zonen zum Prüfen und Sichern, als Kopien: für den Katalog
    /// (<paramref name="katalog"/>) und nach <see cref="ZonenAlsNeu"/> alle Zonen, sonst die seit
    /// dem Laden oder Sichern geänderten und neuen; die Luftströme immer alle.
    /// </summary>
    public ZonenstandDaten Zonenstand(bool katalog)
    {
        IEnumerable<ZoneDaten> zonen = Zonen;
        if (!katalog && !_zonenAlsNeu)
            zonen = Zonen.Where(z => z.Id == 0
                || _zonenBasis.FirstOrDefault(b => b.Id == z.Id) is not { } basis
                || !z.GleicheWerte(basis));
        return new ZonenstandDaten(zonen.Select(z => z.Kopie()).ToList(),
            Luftstroeme.Select(l => l.Kopie()).ToList());
    }

    /// <summary>
    /// Übernimmt die beim Sichern vergebenen Nummern: die Zonen nach der Zuordnung alt → neu (auch
    /// in den Luftströmen und Nachbarbezügen der Bauteile), die Bauteile einer Zone der Reihe nach
    /// (je neuer Zonennummer) und die Luftströme der Reihe nach. Was das Ergebnis nicht nennt, bleibt.
    /// </summary>
    public void IdsUebernehmen(ZonenSchreibergebnis ergebnis)
    {
        ArgumentNullException.ThrowIfNull(ergebnis);
        int Neu(int? alt) => alt is { } a && ergebnis.Zonen.TryGetValue(a, out var n) ? n : alt ?? 0;
        foreach (var zone in Zonen)
        {
            zone.Id = Neu(zone.Id);
            foreach (var bauteil in zone.Bauteile)
                if (bauteil.IdNachbarzone is { } nachbar)
                    bauteil.IdNachbarzone = Neu(nachbar);
            if (ergebnis.Bauteile.TryGetValue(zone.Id, out var ids))
                for (var i = 0; i < zone.Bauteile.Count && i < ids.Count; i++)
                    zone.Bauteile[i].Id = ids[i];
        }
        for (var i = 0; i < Luftstroeme.Count; i++)
        {
            var l = Luftstroeme[i];
            if (l.IdZoneA is { } a) l.IdZoneA = Neu(a);
            if (l.IdZoneB is { } b) l.IdZoneB = Neu(b);
            if (ergebnis.Luftstroeme is { } lids && i < lids.Count) l.Id = lids[i];
        }
    }

    /// <summary>Die KI-Sicht auf diesen Arbeitsstand mit den Wegen der Maske.</summary>
    public GebaeudeKatalogKiSicht KiSicht(GebaeudeKiWege wege) => new(this, wege);
}

/// <summary>Laden, Abweichungen und die Einordnung des Stammsatzes (Wahl nach Listenplatz, Baualtersklasse).</summary>
public sealed partial class GebaeudeArbeitsstand
{
    /// <summary>
    /// Lädt eine eigene Kopie des Satzes als Stammsatz (ohne Satz einen leeren) und vergisst die
    /// Fehlerfelder; ein neuer Satz (<paramref name="neu"/>) trägt noch keine Nummer.
    /// </summary>
    public void Laden(GebaeudeKatalogDaten? satz, bool neu)
    {
        Stand = satz?.Kopie() ?? new GebaeudeKatalogDaten();
        if (neu) Stand.Id = 0;
        Fehlerfelder.Clear();
    }

    /// <summary>Die Zahl der Felder, in denen der Stammsatz vom Satz abweicht; ohne Satz gegen einen leeren.</summary>
    public int Abweichungen(GebaeudeKatalogDaten? satz) => Stand.Abweichungen(satz ?? new GebaeudeKatalogDaten()).Count;

    /// <summary>
    /// Der Wert nach Listenplatz: ein Platz der Liste ihren Eintrag, -1 den bisherigen Wert (den
    /// die Liste nicht nennt), ohne Platz keinen.
    /// </summary>
    public static string? Waehlen(IReadOnlyList<string> liste, int? index, string? bisher) => index switch
    {
        null => null,
        -1 => bisher,
        int i when i >= 0 && i < liste.Count => liste[i],
        _ => bisher,
    };

    /// <summary>Der Listenplatz der Verwendung unter den Steuerwerten; null ohne oder mit unbekannter Angabe.</summary>
    public int? Verwendungsindex(IReadOnlyList<string> werte)
    {
        if (string.IsNullOrEmpty(Stand.Verwendung)) return null;
        for (var i = 0; i < werte.Count; i++)
            if (string.Equals(werte[i], Stand.Verwendung, StringComparison.Ordinal)) return i;
        return null;
    }

    /// <summary>Wählt die Verwendung nach Listenplatz der Steuerwerte (wie <see cref="Waehlen"/>).</summary>
    public void VerwendungWaehlen(IReadOnlyList<string> werte, int? index) =>
        Stand.Verwendung = Waehlen(werte, index, Stand.Verwendung);

    /// <summary>Die Baualtersklasse aus dem Baujahr (<see cref="Baujahrregel"/>) als Listenplatz; null ohne gültiges Baujahr.</summary>
    private int? KlasseAusBaujahr =>
        Stand.Baujahr is { } jahr && Baujahrregel.Klasse(jahr) is { } k ? k - 'A' : null;

    /// <summary>Die wirksame Baualtersklasse: die gesetzte, sonst die aus dem Baujahr, sonst die gespeicherte.</summary>
    public int? KlasseWirksam => Stand.KlasseGesetzt ? Stand.Baualtersklasse : KlasseAusBaujahr ?? Stand.Baualtersklasse;

    /// <summary>Woher die Klasse kommt, solange sie nicht gesetzt ist: aus dem Baujahr oder ohne Baujahr; gesetzt null.</summary>
    public string? KlassenHerleitung => Stand.KlasseGesetzt
        ? null
        : KlasseAusBaujahr is not null
            ? string.Format(CultureInfo.CurrentCulture, WindowsFormsApplication1.MyResource.Resource.GEB_BAK_AUS_BAUJAHR, Stand.Baujahr)
            : WindowsFormsApplication1.MyResource.Resource.GEB_BAK_OHNE_BAUJAHR;

    /// <summary>Setzt die Baualtersklasse nach Listenplatz; ohne Platz folgt sie wieder dem Baujahr.</summary>
    public void KlasseWaehlen(int? index)
    {
        Stand.KlasseGesetzt = index is >= 0;
        Stand.Baualtersklasse = Stand.KlasseGesetzt ? index : KlasseAusBaujahr;
    }

    /// <summary>Setzt das Baujahr; eine nicht gesetzte Klasse folgt ihm.</summary>
    public void BaujahrSetzen(int? jahr)
    {
        Stand.Baujahr = jahr;
        if (!Stand.KlasseGesetzt && KlasseAusBaujahr is { } k) Stand.Baualtersklasse = k;
    }
}

/// <summary>Die Zonenliste: Namen, ersetzen, entfernen und duplizieren.</summary>
public sealed partial class GebaeudeArbeitsstand
{
    /// <summary>Der Name der Zone mit dieser Id; leer ohne Id oder ohne solche Zone.</summary>
    public string Zonenname(int? id) => ZoneMitId(id)?.Bezeichner ?? "";

    /// <summary>Setzt die Zone an die Stelle der Zone mit ihrer Id; ohne solche Zone bleibt alles.</summary>
    public void ZoneErsetzen(ZoneDaten zone)
    {
        ArgumentNullException.ThrowIfNull(zone);
        int stelle = Zonen.FindIndex(z => z?.Id == zone.Id);
        if (stelle >= 0) Zonen[stelle] = zone;
    }

    /// <summary>
    /// Entfernt die Zone mit der Id samt den Luftströmen, die sie berühren; Bauteile anderer Zonen,
    /// die an sie grenzten, verlieren den Nachbarn. Falsch, wenn keine Zone die Id trägt.
    /// </summary>
    public bool ZoneEntfernen(int id)
    {
        int stelle = Zonen.FindIndex(z => z?.Id == id);
        if (stelle < 0) return false;
        Zonen.RemoveAt(stelle);
        Luftstroeme.RemoveAll(l => l.IdZoneA == id || l.IdZoneB == id);
        foreach (var bauteil in Zonen.SelectMany(z => z.Bauteile))
            if (bauteil.IdNachbarzone == id) bauteil.IdNachbarzone = null;
        return true;
    }

    /// <summary>
    /// Legt hinter der Zone mit der Id eine Kopie unter dem Namen an; sie ist neu (Id 0, auch ihre
    /// Bauteile) und wird erst beim Sichern nummeriert. Null, wenn keine Zone die Id trägt.
    /// </summary>
    public ZoneDaten? ZoneDuplizieren(int id, string name)
    {
        int stelle = Zonen.FindIndex(z => z?.Id == id);
        if (stelle < 0) return null;
        var kopie = Zonen[stelle].Kopie();
        kopie.Id = 0;
        kopie.Bezeichner = name ?? "";
        foreach (var bauteil in kopie.Bauteile) bauteil.Id = 0;
        Zonen.Insert(stelle + 1, kopie);
        return kopie;
    }
}
