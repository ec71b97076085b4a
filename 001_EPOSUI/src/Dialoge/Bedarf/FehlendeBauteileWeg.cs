/*
 * Keeps track of which surfaces without a component have already been created or attached, and
 * hands the actual work to injected delegates, so it needs no UI. Every successful action goes
 * through Schritt. Schritt pushes the action's remember-keys onto a stack, adds them to the shared
 * Angelegte set under a lock, and raises NachSchritt. Ruecknahme pops the top entry and releases
 * its keys again. Counting and grouping read a FehlendeBauteileStand and skip rows whose key is in
 * Angelegte, so created rows drop out of later views. Silent creation is attempted at most once
 * and can be undone only while its step is still on top of the stack.
 */
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>UI-freier Weg der Fehlteile-Anlage.</summary>
public sealed class FehlendeBauteileWeg
{
    /// <summary>Mindestfläche je Zeile für das Still-Anlegen in m².</summary>
    public const double STILL_FLAECHE_MIN_M2 = 1.0;

    /// <summary>Merkschlüssel je anzulegender Vorbelegung während eines Gruppen-Anlegens. Gruppe mit einer Vorbelegung: die Gruppe als Ganzes.</summary>
    public IReadOnlyList<IReadOnlyList<string>> Anlegeschluessel { get; private set; } = Array.Empty<IReadOnlyList<string>>();

    /// <summary>
    /// The group count always comes from the normal-rank collection groups, even when the gap table
    /// supplies the other counters.
    /// </summary>
    public Lueckenzaehler Zaehler(FehlendeBauteileStand stand)
    {
        var stellen = Sammelgruppen(stand, Lueckenrang.Normal).Count;
        // Liegt die Lückentabelle der Datei vor, kommen die Zähler direkt aus ihr.
        if (Lueckenstand() is { } hs) return new(hs.FlaechenOhneBauteil, hs.FlaechenOhneBauteilM2, stellen, hs.DateiMehr) { Innenflaechen = hs.InnenflaechenOhneBauteil };
        // A null stand counts as no rows, so every counter except the group count becomes 0.
        var offen = (stand?.Flaechen ?? Array.Empty<FlaecheOhneBauteilZeile>()).Where(f => !IstAngelegt(f)).ToList();
        var normal = offen.Where(f => f.Rang == Lueckenrang.Normal).ToList();
        // A row without a preset adds 0 m². Rounding to six places turns a sum such as 0.1 + 0.2
        // into 0.3 instead of 0.30000000000000004.
        return new(normal.Count, Math.Round(normal.Sum(f => f.Vorbelegung?.Flaeche ?? 0.0), 6), stellen, 0)
        { Innenflaechen = offen.Count(f => f.Rang == Lueckenrang.Bollwerk) };
    }

    /// <summary>Anhängen einer Zeile als Anlegen mit gesetztem IdAnhaengen statt über <see cref="Anhaengen"/>.</summary>
    public bool AnhaengenUeberAnlegen { get; init; }

    /// <summary>Wird nach jedem erfolgreichen Schritt und jeder erfolgreichen Rücknahme aufgerufen.</summary>
    public Action? NachSchritt { get; init; }

    /// <summary>Stabiler Schlüssel einer offenen Zeile für das Angelegt-Merken: Raum und Dreiecke,
    /// ohne Dreiecke die Quellkennung der Vorbelegung.</summary>
    public static string Merkschluessel(FlaecheOhneBauteilZeile f) =>
        f.Dreiecke.Count > 0 || string.IsNullOrEmpty(f.Vorbelegung?.Quellkennung)
            ? $"{f.Raumkennung}|{string.Join(",", f.Dreiecke)}"
            : f.Raumkennung + "|#" + f.Vorbelegung!.Quellkennung;

    public bool IstAngelegt(FlaecheOhneBauteilZeile f)
    {
        // The lock is taken on the set instance itself, which can be supplied through init and
        // shared with other code.
        lock (Angelegte) return Angelegte.Contains(Merkschluessel(f));
    }

    /// <summary>Legt die ganze Liste in einem Schritt an.</summary>
    public FehlendeBauteileAusgang LueckenAnlegen(IReadOnlyList<Bauteilvorbelegung> liste) =>
        Schritt(() => Anlegen(liste));

    /// <summary>Gruppen je Art: die offenen Flächen mit Vorbelegung, sonst die Hüllenlücken des Stands.</summary>
    public IReadOnlyList<FehlbtGruppe> Gruppen(FehlendeBauteileStand stand)
    {
        if (stand is null) return Array.Empty<FehlbtGruppe>();
        // Rows without a preset, or already created, are dropped before grouping.
        var liste = stand.Flaechen.Where(f => f.Vorbelegung is not null && !IstAngelegt(f)).ToList();
        if (liste.Count > 0)
            return liste.GroupBy(f => f.Art, StringComparer.Ordinal)
                .Select(g => new FehlbtGruppe(g.Key,
                    g.Select(f => f.Vorbelegung!).ToList(), g.Select(Merkschluessel).ToList())).ToList();
        // This fallback is reached only when no open row has a preset. Its groups carry no
        // remember-keys, so taking them marks nothing as created.
        return stand.Luecken.GroupBy(z => z.Art, StringComparer.Ordinal)
            .Select(g => new FehlbtGruppe(g.Key,
                g.Select(z => z.Vorbelegung).ToList(), Array.Empty<string>())).ToList();
    }

    public FehlendeBauteileAusgang GruppeUebernehmen(FehlbtGruppe g)
    {
        // If even one key is already created, the whole group is refused.
        lock (Angelegte) if (g.Merkschluessel.Any(Angelegte.Contains))
                return new(false, MyResource.Resource.FBT_SB_SPERRE_ANGELEGT);
        return g.Anzahl == 0 ? new(false, MyResource.Resource.FBT_MSG_KEINE_AUSWAHL)
            : Schritt(() => Anlegen(g.Vorbelegungen), g.Merkschluessel.ToArray());
    }

    /// <summary>Sammelgruppen der offenen Flächen eines Rangs; gleichlautende Anzeigen werden um die Zone ergänzt.</summary>
    public IReadOnlyList<FehlbtSammelgruppe> Sammelgruppen(FehlendeBauteileStand stand, Lueckenrang rang = Lueckenrang.Normal)
    {
        if (stand is null) return Array.Empty<FehlbtSammelgruppe>();
        // The grouping below returns positions into this filtered list, so its order must not
        // change between here and the lookup of g.Stellen.
        var offen = stand.Flaechen.Where(f => f.Vorbelegung is not null && f.Rang == rang && !IstAngelegt(f)).ToList();
        var roh = FehlendeBauteileCtrl.Gruppen(offen.Select(f => (f.Vorbelegung!, f.Aehnlichkeit)).ToList())
            .Select(g =>
            {
                var zeilen = g.Stellen.Select(i => offen[i]).ToList();
                var vorschlag = g.Vorschlag;
                // Without a suggestion, the group is accepted as a copy.
                var stufe = vorschlag?.Annahme ?? Annahmeart.Kopie;
                // The model id is passed only if a suggestion exists and its stage is not Keine.
                var vor = FehlendeBauteileCtrl.Gruppenvorbelegungen(zeilen.Select(z => z.Vorbelegung!).ToList(), stufe,
                    vorschlag?.IdZuschlag, vorschlag is null || vorschlag.Stufe == Aehnlichkeitsstufe.Keine ? null : vorschlag.IdVorbild);
                // The first non-blank zone among the group's rows is used; otherwise the zone is
                // empty.
                var zone = zeilen.Select(z => z.Zone).FirstOrDefault(z => !string.IsNullOrWhiteSpace(z)) ?? "";
                return (g, zeilen, vorschlag, vor, zone);
            }).ToList();
        return roh.Select(r =>
        {
            var ohne = r.g.Schluessel.Text();
            // The count includes the group itself, so > 1 means another group has the same plain
            // text. Example: two "Wand" groups in zones A and B both get the zone added. A group
            // with an empty zone keeps its plain text.
            var anzeige = r.zone.Length > 0 && roh.Count(x => x.g.Schluessel.Text() == ohne) > 1
                ? r.g.Schluessel.Text(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    MyResource.Resource.FBT_GRP_ZONE, r.zone))
                : ohne;
            return new FehlbtSammelgruppe(r.g.Schluessel.Schluessel, anzeige, r.zeilen, r.g.FlaecheM2, r.vorschlag, r.vor);
        }).ToList();
    }

    public FehlendeBauteileAusgang GruppenUebernehmen(IReadOnlyList<FehlbtSammelgruppe> gruppen)
    {
        // A null list counts as empty, and groups with zero entries are ignored.
        var gewaehlt = (gruppen ?? Array.Empty<FehlbtSammelgruppe>()).Where(g => g.Anzahl > 0).ToList();
        var merk = gewaehlt.SelectMany(g => g.Merkschluessel).ToArray();
        // The check covers every selected group before anything is created, so either all groups
        // go ahead or none does.
        lock (Angelegte) if (merk.Any(Angelegte.Contains))
                return new(false, MyResource.Resource.FBT_SB_SPERRE_ANGELEGT);
        if (gewaehlt.Count == 0) return new(false, MyResource.Resource.FBT_MSG_KEINE_AUSWAHL);
        var vorbelegungen = new List<Bauteilvorbelegung>();
        var schluessel = new List<IReadOnlyList<string>>();
        foreach (var g in gewaehlt)
        {
            vorbelegungen.AddRange(g.Vorbelegungen);
            // Example: a group with one preset and keys [a, b] adds one entry [a, b]. A group with
            // two presets and keys [c, d] adds [c] and [d].
            if (g.Vorbelegungen.Count == 1) schluessel.Add(g.Merkschluessel);
            else schluessel.AddRange(g.Merkschluessel.Select(k => (IReadOnlyList<string>)new[] { k }));
        }
        Anlegeschluessel = schluessel;
        // Anlegeschluessel is only set for the duration of the Anlegen call; finally clears it
        // even if the delegate throws.
        try { return Schritt(() => Anlegen(vorbelegungen), merk); }
        finally { Anlegeschluessel = Array.Empty<IReadOnlyList<string>>(); }
    }

    /// <summary>Übernimmt die in der Sammelzuordnung gewählten Gruppen beider Ränge.</summary>
    public FehlendeBauteileAusgang GruppenUebernehmen(EPOS.UI.Bausteine.SammelzuordnungErgebnis wahl, FehlendeBauteileStand stand)
    {
        // Group names are matched ordinally against Schluessel in both ranks. A null selection
        // matches nothing and ends with the no-selection message.
        var gewaehlt = new HashSet<string>((wahl?.Zuordnungen ?? Array.Empty<EPOS.UI.Bausteine.Sammelwahl>()).Select(z => z.Gruppe), StringComparer.Ordinal);
        return GruppenUebernehmen((IReadOnlyList<FehlbtSammelgruppe>)(Sammelgruppen(stand).Concat(Sammelgruppen(stand, Lueckenrang.Bollwerk))
            .Where(g => gewaehlt.Contains(g.Schluessel)).ToList()));
    }

    public FehlendeBauteileAusgang FlaecheAnlegen(FlaecheOhneBauteilZeile f)
    {
        if (IstAngelegt(f)) return new(false, MyResource.Resource.FBT_SB_SPERRE_ANGELEGT);
        var v = f.Vorbelegung;
        if (v is null) return new(false, MyResource.Resource.FBT_SB_SPERRE_ZONE);
        // The preset is created alone, and the row's key blocks a second creation.
        return Schritt(() => Anlegen([v]), Merkschluessel(f));
    }

    /// <summary>Hängt eine Zeile an das Bauteil <paramref name="idBauteil"/> an.</summary>
    public FehlendeBauteileAusgang FlaecheAnhaengen(FlaecheOhneBauteilZeile f, int idBauteil)
    {
        if (IstAngelegt(f)) return new(false, MyResource.Resource.FBT_SB_SPERRE_ANGELEGT);
        // In this mode any non-zero id is accepted. The record copy sets the target and clears the
        // model id.
        if (AnhaengenUeberAnlegen && f.Vorbelegung is { } vi && idBauteil != 0)
            return Schritt(() => Anlegen([vi with { IdAnhaengen = idBauteil, IdVorbild = null }]), Merkschluessel(f));
        var v = f.Vorbelegung;
        // The direct attach path needs a preset and a positive component id.
        if (v is null || idBauteil <= 0) return new(false, MyResource.Resource.FBT_MSG_KEIN_ZIEL);
        // Only the row's area goes to Anhaengen.
        return Schritt(() => Anhaengen(idBauteil, v.Flaeche), Merkschluessel(f));
    }

    public FehlendeBauteileAusgang Ruecknahme()
    {
        var ok = Zuruecknehmen();
        // Die Merkschlüssel des zurückgenommenen Schritts werden wieder freigegeben.
        var stillOben = _still.Count > 0 && _schritte.Count == _stillTiefe;
        // Keys are released only after a successful undo. If the stack is empty, nothing is
        // released.
        if (ok.Ok && _schritte.TryPop(out var merk))
        {
            lock (Angelegte) foreach (var m in merk) Angelegte.Remove(m);
            if (stillOben) { _still.Clear(); _stillBauteile = 0; _stillTiefe = -1; }
        }
        if (ok.Ok) NachSchritt?.Invoke();
        return ok;
    }

    /// <summary>
    /// Holds one key list per successful step, with the newest on top.
    /// </summary>
    private readonly System.Collections.Generic.Stack<IReadOnlyList<string>> _schritte = new();

    /// <summary>Die Lückentabelle der Datei; null, wenn keine vorliegt.</summary>
    public Func<Lueckenstand?> Lueckenstand { init; get; } = () => null;

    // --- Still-Anlegen: die eindeutig vorgeschlagenen Gruppen ohne Rückfrage anlegen, höchstens einmal. ---
    private readonly System.Collections.Generic.HashSet<string> _still = new(StringComparer.Ordinal);
    public bool StillVersucht { get; private set; }
    /// <summary>
    /// Counts the components created silently, as computed in StillAnlegen.
    /// </summary>
    private int _stillBauteile;
    /// <summary>
    /// Stack depth right after the silent step; -1 when no silent step is active.
    /// </summary>
    private int _stillTiefe = -1;

    public int StillAngelegt => _still.Count == 0 ? 0 : _stillBauteile;
    public bool IstStillAngelegt(FlaecheOhneBauteilZeile f) => _still.Contains(Merkschluessel(f));

    /// <summary>Die Still-Gruppen eines Stands: eindeutig vorgeschlagene Gruppen, deren Zeilen alle normal und mindestens <see cref="STILL_FLAECHE_MIN_M2"/> groß sind.</summary>
    public IReadOnlyList<FehlbtSammelgruppe> StillGruppen(FehlendeBauteileStand stand)
        => Sammelgruppen(stand, Lueckenrang.Normal)
            .Where(g => g.Vorschlag?.Stufe == Aehnlichkeitsstufe.Sicher && g.Zeilen.All(z => z.Rang == Lueckenrang.Normal && (z.Vorbelegung?.Flaeche ?? 0) >= STILL_FLAECHE_MIN_M2)).ToList();

    /// <summary>Still-Anlegen des gelesenen Stands; nur beim ersten Aufruf.</summary>
    public FehlendeBauteileAusgang? StillAnlegen()
    {
        if (StillVersucht) return null;
        // The flag is set before reading, so a failed or empty attempt is never repeated.
        StillVersucht = true;
        var gruppen = StillGruppen(Lesen());
        if (gruppen.Count == 0) return null;
        var erg = GruppenUebernehmen(gruppen);
        if (!erg.Ok) return erg;
        foreach (var k in gruppen.SelectMany(g => g.Merkschluessel)) _still.Add(k);
        // Only presets without an attach target count as new components. Example: three presets,
        // one with IdAnhaengen, gives 2. If all attach, all of them are counted.
        _stillBauteile = gruppen.Sum(g => g.Vorbelegungen.Count(v => !v.IdAnhaengen.HasValue));
        if (_stillBauteile == 0) _stillBauteile = gruppen.Sum(g => g.Vorbelegungen.Count);
        // Recorded after GruppenUebernehmen has pushed its step, so it equals the depth with the
        // silent step on top.
        _stillTiefe = _schritte.Count;
        return erg;
    }

    /// <summary>Rücknahme nur, solange dem Still-Anlegen kein weiterer Schritt gefolgt ist.</summary>
    public bool KannStillZuruecknehmen => _still.Count > 0 && _schritte.Count == _stillTiefe;

    /// <summary>Rücknahme des Still-Anlegens.</summary>
    public FehlendeBauteileAusgang StillZuruecknehmen()
    {
        if (_still.Count == 0) return new(false, MyResource.Resource.MP_MSG_KEINE_RUECKNAHME);
        // Blocked once any later step has been pushed above the silent one.
        if (!KannStillZuruecknehmen) return new(false, MyResource.Resource.FBT_STILL_SPERRE);
        var ok = Ruecknahme();
        // Ruecknahme has already reset this state when the silent step was on top. Resetting it
        // here again keeps the state consistent either way.
        if (ok.Ok) { _still.Clear(); _stillBauteile = 0; _stillTiefe = -1; }
        return ok;
    }

    private FehlendeBauteileAusgang Schritt(Func<FehlendeBauteileAusgang> schritt, params string[] schluessel)
    {
        var ok = schritt();
        // A failed step pushes nothing and marks nothing.
        if (!ok.Ok) return ok;
        // The key array is pushed even when it is empty, as in LueckenAnlegen, so each recorded
        // step gets one stack entry for Ruecknahme to pop.
        _schritte.Push(schluessel);
        lock (Angelegte) foreach (var k in schluessel) Angelegte.Add(k);
        NachSchritt?.Invoke();
        return ok;
    }

    /// <summary>
    /// The default delegates read nothing and report failure with an empty message. An instance
    /// that is not configured therefore creates, attaches and undoes nothing.
    /// </summary>
    public Func<FehlendeBauteileStand?> Lesen { get; init; } = () => null;
    public Func<IReadOnlyList<Bauteilvorbelegung>, FehlendeBauteileAusgang> Anlegen { get; init; } = _ => new(false, "");
    public Func<int, double, FehlendeBauteileAusgang> Anhaengen { get; init; } = (_, _) => new(false, "");
    public Func<FehlendeBauteileAusgang> Zuruecknehmen { get; init; } = () => new(false, "");
    public Func<bool> KannZuruecknehmen { get; init; } = () => false;
    public Func<int> Lesestand { get; init; } = () => 0;

    /// <summary>
    /// Keys are compared ordinally. The set may be shared with other code, so access to it here is
    /// locked.
    /// </summary>
    public ISet<string> Angelegte { get; init; } = new HashSet<string>(StringComparer.Ordinal);
}
