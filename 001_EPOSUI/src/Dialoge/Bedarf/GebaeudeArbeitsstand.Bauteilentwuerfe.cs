using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Bauteilentwürfe des Arbeitsstands: ein im Bauteilfenster bearbeitetes Bauteil wird mit den
/// dabei gelesenen und neu angelegten Aufbauten und den geänderten Baustoffen übernommen; die neuen
/// Aufbauten und die Baustoffe bleiben vorgemerkt, bis sie mit dem Gebäude geschrieben werden. Jede
/// Übernahme ist ein Schritt, der sich zurücknehmen lässt.
/// </summary>
public sealed partial class GebaeudeArbeitsstand
{
    /// <summary>Ein Stand vor einer Übernahme: die Bauteile jeder Zone (als Kopien) und die Vormerkungen.</summary>
    private sealed record Entwurfsschritt(List<(ZoneDaten Zone, List<BauteilDaten> Bauteile)> Bauteile,
        Dictionary<int, BauteilaufbauDaten> Aufbauten, Dictionary<int, BauteilaufbauDaten> NeueAufbauten,
        Dictionary<(int, bool), BaustoffkennwerteDaten> Baustoffe);

    private readonly Stack<Entwurfsschritt> _entwurfsschritte = new();
    private Dictionary<int, BauteilaufbauDaten> _entwurfAufbauten = new();
    private Dictionary<int, BauteilaufbauDaten> _entwurfNeueAufbauten = new();
    private Dictionary<(int, bool), BaustoffkennwerteDaten> _entwurfBaustoffe = new();

    /// <summary>Ob neue Aufbauten oder Baustoffe zum Schreiben vorgemerkt sind.</summary>
    public bool HatBauteilentwuerfe => _entwurfNeueAufbauten.Count > 0 || _entwurfBaustoffe.Count > 0;

    /// <summary>Ob eine Übernahme eines Bauteilentwurfs zurückgenommen werden kann.</summary>
    public bool KannBauteilentwurfZuruecknehmen => _entwurfsschritte.Count > 0;

    /// <summary>Der vorgemerkte Baustoff (Nummer, aus dem Katalog); null, wenn keiner vorgemerkt ist.</summary>
    public BaustoffkennwerteDaten? Baustoffentwurf(int id, bool katalog) =>
        _entwurfBaustoffe.GetValueOrDefault((id, katalog));

    /// <summary>
    /// Ob der Aufbau zum Bauteil passt: ein bekannter Aufbau (gelesen oder neu angelegt) muss für
    /// dieselbe Bauteilart gelten; ein unbekannter Aufbau oder eine fehlende Art wird nicht beanstandet.
    /// </summary>
    public bool EntwurfSchluessig(int idAufbau, BauteilDaten bauteil)
    {
        ArgumentNullException.ThrowIfNull(bauteil);
        if (EntwurfsaufbauMitId(idAufbau) is not { } aufbau) return true;
        if (string.IsNullOrWhiteSpace(aufbau.Bauteilart) || string.IsNullOrWhiteSpace(bauteil.Bauteilart)) return true;
        return string.Equals(aufbau.Bauteilart.Trim(), bauteil.Bauteilart.Trim(), StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Übernimmt ein im Bauteilfenster bearbeitetes Bauteil in seine Zone: auf seinem Platz
    /// (<see cref="BauteilEntwurfsvorgang.Platz"/> ab 0 in der bisherigen Zone) oder, neu
    /// (Platz kleiner 0) bzw. in eine andere Zone verschoben, ans Ende der Zone. Die Aufbauten und
    /// Baustoffe des Vorgangs werden vorgemerkt; der U-Wert des zugeordneten Aufbaus wird, soweit
    /// <paramref name="uAmBauteil"/> ihn rechnet, am Bauteil eingetragen. False, wenn die Zone oder
    /// der Platz nicht besteht; dann bleibt alles, wie es war.
    /// </summary>
    public bool BauteilentwurfUebernehmen(BauteilEntwurfsvorgang vorgang, Func<BauteilaufbauDaten, BauteilDaten, double?>? uAmBauteil)
    {
        ArgumentNullException.ThrowIfNull(vorgang);
        if (ZoneMitId(vorgang.IdZone) is not { } ziel) return false;
        ZoneDaten? bisher = null;
        if (vorgang.Platz >= 0)
        {
            bisher = ZoneMitId(vorgang.IdZoneBisher);
            if (bisher is null || vorgang.Platz >= bisher.Bauteile.Count) return false;
        }
        _entwurfsschritte.Push(new Entwurfsschritt(Zonen.Select(z => (z, z.Bauteile.Select(b => b.Kopie()).ToList())).ToList(),
            new(_entwurfAufbauten), new(_entwurfNeueAufbauten), new(_entwurfBaustoffe)));
        foreach (var a in vorgang.Aufbauten) _entwurfAufbauten[a.Id] = a;
        foreach (var a in vorgang.NeueAufbauten ?? []) _entwurfNeueAufbauten[a.Id] = a;
        foreach (var b in vorgang.Baustoffe) _entwurfBaustoffe[(b.Id, b.Katalog)] = b;
        var bauteil = vorgang.Bauteil;
        if (bauteil.IdAufbau is int id && EntwurfsaufbauMitId(id) is { } aufbau)
        {
            bauteil.AufbauText = aufbau.Bezeichner;
            if (uAmBauteil?.Invoke(aufbau, bauteil) is double u) bauteil.UAufbau = u;
        }
        if (bisher is not null && ReferenceEquals(bisher, ziel))
        {
            ziel.Bauteile[vorgang.Platz] = bauteil;
            return true;
        }
        bisher?.Bauteile.RemoveAt(vorgang.Platz);
        ziel.Bauteile.Add(bauteil);
        return true;
    }

    /// <summary>
    /// Nimmt die letzte Übernahme zurück: die Bauteile der Zonen und die Vormerkungen wie davor (die
    /// Zonen selbst bleiben dieselben); false ohne Übernahme.
    /// </summary>
    public bool BauteilentwurfZuruecknehmen()
    {
        if (!_entwurfsschritte.TryPop(out var schritt)) return false;
        foreach (var (zone, bauteile) in schritt.Bauteile) zone.Bauteile = bauteile;
        _entwurfAufbauten = schritt.Aufbauten;
        _entwurfNeueAufbauten = schritt.NeueAufbauten;
        _entwurfBaustoffe = schritt.Baustoffe;
        return true;
    }

    /// <summary>
    /// Schreibt die vorgemerkten Entwürfe: erst die Baustoffe, dann die neuen Aufbauten; die Bauteile
    /// eines neuen Aufbaus erhalten dessen geschriebene Nummer. Geschriebenes fällt aus den
    /// Vormerkungen. Null, wenn alles geschrieben ist, sonst der erste Fehler (Art, Name, Meldung);
    /// ohne Schreibweg für vorgemerkte Entwürfe ebenfalls ein Fehler.
    /// </summary>
    public BauteilentwurfFehler? BauteilentwuerfeSchreiben(Func<BaustoffkennwerteDaten, BauteileditorErgebnisDaten>? baustoff,
        Func<BauteilaufbauDaten, BauteileditorErgebnisDaten>? aufbau)
    {
        foreach (var (schluessel, b) in _entwurfBaustoffe.ToList())
        {
            var name = b.Id.ToString(System.Globalization.CultureInfo.CurrentCulture);
            if (baustoff is null) return new BauteilentwurfFehler(Resource.BTA_LBL_BAUSTOFF, name, Resource.KVUE_ZUSATZ_NICHT_SCHREIBBAR);
            var e = baustoff(b);
            if (!e.Ok) return new BauteilentwurfFehler(Resource.BTA_LBL_BAUSTOFF, name, e.Meldung ?? "");
            _entwurfBaustoffe.Remove(schluessel);
        }
        foreach (var (alt, a) in _entwurfNeueAufbauten.ToList())
        {
            if (aufbau is null) return new BauteilentwurfFehler(Resource.BTE_LBL_AUFBAU, a.Bezeichner, Resource.KVUE_ZUSATZ_NICHT_SCHREIBBAR);
            var e = aufbau(a);
            if (!e.Ok) return new BauteilentwurfFehler(Resource.BTE_LBL_AUFBAU, a.Bezeichner, e.Meldung ?? "");
            _entwurfNeueAufbauten.Remove(alt);
            if (e.IdAufbau is int neu && neu != alt)
                foreach (var b in Zonen.SelectMany(z => z.Bauteile).Where(b => b.IdAufbau == alt))
                    b.IdAufbau = neu;
        }
        _entwurfsschritte.Clear();
        return null;
    }

    /// <summary>Der Aufbau mit der Nummer unter den Entwürfen: ein neu angelegter vor einem gelesenen.</summary>
    private BauteilaufbauDaten? EntwurfsaufbauMitId(int id) =>
        _entwurfNeueAufbauten.GetValueOrDefault(id) ?? _entwurfAufbauten.GetValueOrDefault(id);
}
