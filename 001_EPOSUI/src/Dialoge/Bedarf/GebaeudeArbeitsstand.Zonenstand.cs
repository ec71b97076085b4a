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

    /// <summary>Ob eine Zone, die geladen oder zuletzt gesichert wurde, seither entfernt ist.</summary>
    public bool ZonenEntfernt => _zonenBasis.Any(b => Zonen.All(z => z.Id != b.Id));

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
    /// dem Laden oder Sichern geänderten und neuen (auch geladene mit ungespeicherter Nummer 0 oder
    /// darunter, wie die Zonen eines Importplans); die Luftströme immer alle.
    /// </summary>
    public ZonenstandDaten Zonenstand(bool katalog)
    {
        IEnumerable<ZoneDaten> zonen = Zonen;
        if (!katalog && !_zonenAlsNeu)
            zonen = Zonen.Where(z => z.Id <= 0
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

/// <summary>
/// Die Zonenbedienung des Katalogdialogs (Bezüge vor dem Entfernen, Trennflächen, Reihenfolge),
/// die Bestätigungen der Hausmeldungen, die Einzonen-Vorgaben mit ihrer Rücknahme und die
/// Ableitungen und Zeilen des Stammblatts.
/// </summary>
public sealed partial class GebaeudeArbeitsstand
{
    // ── Zonen ───────────────────────────────────────────────────────────────

    /// <summary>
    /// Was das Entfernen der Zone mit der Id mitreißt (wie <see cref="ZoneEntfernen"/>): die
    /// Bauteile anderer Zonen, die an sie grenzen (mit ihrer Zone), und die Luftströme von oder zu ihr.
    /// </summary>
    public (IReadOnlyList<(ZoneDaten Nachbar, BauteilDaten Bauteil)> Trennflaechen,
        IReadOnlyList<ZonenluftstromDaten> Luftstroeme) Bezuege(int id)
    {
        var trennflaechen = Zonen.Where(z => z != null && z.Id != id)
            .SelectMany(z => z.Bauteile.Where(b => b.IdNachbarzone == id).Select(b => (z, b)))
            .ToList();
        var luft = Luftstroeme.Where(l => l.IdZoneA == id || l.IdZoneB == id).ToList();
        return (trennflaechen, luft);
    }

    /// <summary>Die Bauteile der Zone mit der Id, die an eine Nachbarzone grenzen; ohne Zone leer.</summary>
    public IReadOnlyList<BauteilDaten> EigeneTrennflaechen(int id) =>
        ZoneMitId(id)?.Bauteile.Where(b => b.IdNachbarzone is not null).ToList() ?? new List<BauteilDaten>();

    /// <summary>Die Zonen, an die ein Bauteil der Zone mit der Id grenzen kann: alle übrigen.</summary>
    public IReadOnlyList<(int Id, string Name)> Trennflaechenwahl(int idZone) =>
        Zonen.Where(z => z != null && z.Id != idZone).Select(z => (z.Id, z.Bezeichner ?? "")).ToList();

    /// <summary>
    /// Rückt die Zone mit der Id um einen Platz in Richtung des Vorzeichens (negativ nach vorn);
    /// falsch ohne Zone, ohne Richtung oder am Rand.
    /// </summary>
    public bool ZoneVerschieben(int id, int richtung)
    {
        int stelle = Zonen.FindIndex(z => z?.Id == id);
        int ziel = stelle + Math.Sign(richtung);
        if (stelle < 0 || ziel == stelle || ziel < 0 || ziel >= Zonen.Count) return false;
        var zone = Zonen[stelle];
        Zonen.RemoveAt(stelle);
        Zonen.Insert(ziel, zone);
        return true;
    }

    // ── Bestätigungen ───────────────────────────────────────────────────────

    private Dictionary<string, string> _bestaetigungen = new(StringComparer.Ordinal);
    private Dictionary<string, string> _bestaetigungenBasis = new(StringComparer.Ordinal);

    /// <summary>Die bestätigten Hausmeldungen: Kennung → Sachstand bei der Bestätigung.</summary>
    public IReadOnlyDictionary<string, string> Bestaetigungen => _bestaetigungen;

    /// <summary>Lädt die gesicherten Bestätigungen; sie sind zugleich der gesicherte Stand.</summary>
    public void BestaetigungenLaden(IReadOnlyDictionary<string, string>? gelesen)
    {
        _bestaetigungen = new(StringComparer.Ordinal);
        foreach (var (kennung, sachstand) in gelesen ?? new Dictionary<string, string>())
            if (!string.IsNullOrEmpty(kennung)) _bestaetigungen[kennung] = sachstand ?? "";
        BestaetigungenGeschrieben();
    }

    /// <summary>
    /// Bestätigt eine Meldung mit ihrem Sachstand; nur bestätigbare, die keine Fehler sind. Ja,
    /// wenn sie damit neu (oder mit neuem Sachstand) bestätigt ist.
    /// </summary>
    public bool Bestaetigen(EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.GebaeudeMeldung? meldung)
    {
        if (meldung is null || !meldung.Bestaetigbar || meldung.Schwere == EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche.Markenart.Fehler
            || string.IsNullOrEmpty(meldung.Kennung))
            return false;
        var sachstand = meldung.Sachstand ?? "";
        if (_bestaetigungen.TryGetValue(meldung.Kennung, out var bisher) && bisher == sachstand) return false;
        _bestaetigungen[meldung.Kennung] = sachstand;
        return true;
    }

    /// <summary>Hebt die Bestätigung mit der Kennung auf; sagt, ob es sie gab.</summary>
    public bool BestaetigungAufheben(string? kennung) =>
        !string.IsNullOrEmpty(kennung) && _bestaetigungen.Remove(kennung);

    /// <summary>Ob die Bestätigungen vom gesicherten Stand abweichen.</summary>
    public bool BestaetigungenGeaendert =>
        _bestaetigungen.Count != _bestaetigungenBasis.Count
        || _bestaetigungen.Any(p => !_bestaetigungenBasis.TryGetValue(p.Key, out var w) || w != p.Value);

    /// <summary>Die Bestätigungen sind gesichert: sie werden der gesicherte Stand.</summary>
    public void BestaetigungenGeschrieben() => _bestaetigungenBasis = new(_bestaetigungen, StringComparer.Ordinal);

    // ── Einzonen-Vorgaben ───────────────────────────────────────────────────

    /// <summary>Die Werte vor und nach der letzten Übernahme der Einzonen-Vorgaben; null ohne.</summary>
    private (Einzonenwerte Vorher, Einzonenwerte Nachher)? _einzonenRuecknahme;

    /// <summary>Warum die Einzonen-Vorgaben nicht greifen (<see cref="Einzonenvorgaben.Sperre"/>).</summary>
    public Einzonensperre Einzonensperre =>
        Einzonenvorgaben.Sperre(Zonen.Count, Stand.KlasseGesetzt, Einzonenvorgabe);

    /// <summary>Ob die letzte Übernahme der Einzonen-Vorgaben zurückgenommen werden kann.</summary>
    public bool KannEinzonenvorgabenZuruecknehmen => _einzonenRuecknahme is not null;

    /// <summary>
    /// Übernimmt die Einzonen-Vorgabe in den Stammsatz (<see cref="Einzonenvorgaben.Anwenden"/>)
    /// und merkt sich die Werte davor; falsch, solange eine Sperre gilt.
    /// </summary>
    public bool EinzonenvorgabenUebernehmen()
    {
        if (Einzonensperre != Einzonensperre.Keine || Einzonenvorgabe is not { } vorgabe) return false;
        var vorher = Einzonenstand();
        var nachher = Einzonenvorgaben.Anwenden(vorher, vorgabe);
        EinzonenstandSetzen(nachher);
        _einzonenRuecknahme = (vorher, nachher);
        return true;
    }

    /// <summary>
    /// Nimmt die letzte Übernahme zurück; von Hand seither geänderte Felder bleiben
    /// (<see cref="Einzonenvorgaben.Zuruecknehmen"/>). Falsch ohne Übernahme.
    /// </summary>
    public bool EinzonenvorgabenZuruecknehmen()
    {
        if (_einzonenRuecknahme is not { } r) return false;
        EinzonenstandSetzen(Einzonenvorgaben.Zuruecknehmen(Einzonenstand(), r.Vorher, r.Nachher));
        _einzonenRuecknahme = null;
        return true;
    }

    private Einzonenwerte Einzonenstand() => new(Stand.UWertAussenwand, Stand.UWertFenster,
        Stand.UWertDachflaeche, Stand.UWertGrundflaeche, Stand.UWertSonstiges, Stand.WbvkFensterWand,
        Stand.WbvkAussenwandKeller, Stand.WbvkWandDach, Stand.Fensterdurchlassgrad, Stand.Bauart);

    private void EinzonenstandSetzen(Einzonenwerte w)
    {
        Stand.UWertAussenwand = w.UAussenwand;
        Stand.UWertFenster = w.UFenster;
        Stand.UWertDachflaeche = w.UDach;
        Stand.UWertGrundflaeche = w.UGrund;
        Stand.UWertSonstiges = w.USonstige;
        Stand.WbvkFensterWand = w.PsiFensterWand;
        Stand.WbvkAussenwandKeller = w.PsiAussenwandKeller;
        Stand.WbvkWandDach = w.PsiWandDach;
        Stand.Fensterdurchlassgrad = w.Fensterdurchlassgrad;
        if (w.Bauart is int bauart) Stand.Bauart = bauart;
    }

    // ── Ableiten, Sichern, Zeilen ───────────────────────────────────────────

    /// <summary>
    /// Trägt die abgeleiteten Werte in den Stammsatz ein, damit der gesicherte Satz sie trägt: die
    /// Baualtersklasse aus dem Baujahr (wenn sie nicht gesetzt ist) und die Fensterfläche Ost und
    /// West zusammen, wenn sie getrennt angegeben ist.
    /// </summary>
    public void Ableiten()
    {
        if (!Stand.KlasseGesetzt && KlasseAusBaujahr is { } klasse) Stand.Baualtersklasse = klasse;
        if (Stand.FensterflaecheOst.HasValue || Stand.FensterflaecheWest.HasValue)
            Stand.FensterflaecheOstWest = SummeOstWest;
    }

    /// <summary>
    /// Der Stand ist gesichert: die Einzonen-Rücknahme entfällt. Die Zonen bleiben geändert, bis sie selbst
    /// geschrieben sind (<see cref="ZonenGeschrieben"/>); der Dialog sichert sie nach dem Gebäude.
    /// </summary>
    public void Geschrieben() => _einzonenRuecknahme = null;

    /// <summary>Der Rechenweg des Gebäudes als Zeile.</summary>
    public string Rechenwegzeile(GebaeudeHuelleTexte texte) =>
        IstVdi6007 ? texte?.RechenwegVdi6007 ?? "" : texte?.RechenwegTagesbilanz ?? "";

    /// <summary>
    /// Der höchste wirksame Heizsollwert des Stammsatzes (<see cref="Gebaeudemodellvorgaben.HoechsterHeizsollwert"/>);
    /// ohne Tagessollwert gilt der Katalogwert der Verwendung, die Ferien zählen mit einem ganz
    /// angegebenen Zeitraum.
    /// </summary>
    public double HoechsterHeizsollwert => Gebaeudemodellvorgaben.HoechsterHeizsollwert(
        Stand.SollTag ?? GebaeudeRegelungSchema.HeizsollwertNeu(Stand.Verwendung),
        Stand.Nachtabsenkung ?? 0, Stand.Wochenendabsenkung ?? 0, Stand.SollFerien ?? 0,
        Enumerable.Range(0, GebaeudeKatalogDaten.FERIENZAHL).Any(i => Stand.FerienBeginnTag[i] is not null
            && Stand.FerienBeginnMonat[i] is not null && Stand.FerienEndeTag[i] is not null && Stand.FerienEndeMonat[i] is not null));

    /// <summary>
    /// Der Platzhalter der Felder Ost und West: ohne getrennte Angaben die gemeinsame Fläche Ost
    /// und West des Satzes, sonst leer.
    /// </summary>
    public string OstWestPlatzhalter(GebaeudeHuelleTexte texte) =>
        !Stand.FensterflaecheOst.HasValue && !Stand.FensterflaecheWest.HasValue && Stand.FensterflaecheOstWest is { } ow
            ? Feld(WindowsFormsApplication1.MyResource.Resource.GEBK_LBL_FF_OSTWEST) + " " + Zahl(ow)
            : "";

    /// <summary>
    /// Die Zeile der Erdreich-Auskunft: der U-Wert gegen Erdreich, aus der Vorgabe oder mit dem
    /// charakteristischen Maß B' gerechnet; ohne Auskunft leer.
    /// </summary>
    public string ErdreichAuskunftZeile(GebaeudeHuelleTexte texte, ErdreichAuskunftDaten? auskunft)
    {
        if (auskunft is null) return "";
        var kultur = CultureInfo.CurrentCulture;
        return auskunft.Vorgabe || auskunft.BStrichM is null
            ? string.Format(kultur, WindowsFormsApplication1.MyResource.Resource.GEBK_ZEILE_ERDREICH_VORGABE, Zahl(auskunft.UgWM2K, 3))
            : string.Format(kultur, WindowsFormsApplication1.MyResource.Resource.GEBK_ZEILE_ERDREICH_RECHNUNG, Zahl(auskunft.UgWM2K, 3), Zahl(auskunft.BStrichM, 2));
    }
}

/// <summary>Die Wahl des Energiestandards nach Listenplatz.</summary>
public sealed partial class GebaeudeArbeitsstand
{
    /// <summary>
    /// Die wählbaren Energiestandards: die Kennungen der Referenzgebäude, zu denen
    /// <see cref="GebaeudeVorgaben"/> Werte trägt, in der Schreibweise ohne Leer- und Trennzeichen.
    /// </summary>
    public static readonly IReadOnlyList<string> ENERGIESTANDARDS =
        ["ENEV2009", "ENEV2014", "ENEV2016", "GEG2020", "GEG2023", "GEG"];

    /// <summary>Der Listenplatz einer Kennung (gleich geschrieben nach <see cref="Energiestandard.Text"/>); -1 ohne Platz.</summary>
    private static int EnergiestandardPlatz(string kennung)
    {
        string text = Energiestandard.Text(kennung);
        for (var i = 0; i < ENERGIESTANDARDS.Count; i++)
            if (string.Equals(Energiestandard.Text(ENERGIESTANDARDS[i]), text, StringComparison.OrdinalIgnoreCase)) return i;
        return -1;
    }

    /// <summary>
    /// Die Einträge der Auswahl: je Listenplatz das Wort des Standards; ein gespeicherter Standard,
    /// den die Liste nicht nennt, steht vorn mit Platz -1 (so bleibt er sichtbar).
    /// </summary>
    public IReadOnlyList<(int, string)> Energiestandardeintraege()
    {
        List<(int, string)> eintraege = [];
        if (EnergiestandardIndex == -1) eintraege.Add((-1, Energiestandard.Text(Stand.Energiestandard)));
        for (var i = 0; i < ENERGIESTANDARDS.Count; i++)
            eintraege.Add((i, Energiestandard.Text(ENERGIESTANDARDS[i])));
        return eintraege;
    }

    /// <summary>Der Listenplatz des Energiestandards; null ohne Angabe, -1 für einen, den die Liste nicht nennt.</summary>
    public int? EnergiestandardIndex =>
        string.IsNullOrWhiteSpace(Stand.Energiestandard) ? null : EnergiestandardPlatz(Stand.Energiestandard);

    /// <summary>Wählt den Energiestandard nach Listenplatz (wie <see cref="Waehlen"/>).</summary>
    public void EnergiestandardWaehlen(int? index) =>
        Stand.Energiestandard = Waehlen(ENERGIESTANDARDS, index, Stand.Energiestandard);
}
