using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Der Lückenstand eines Modells: Flächen ohne Bauteil (außen und innen), Bauteile ohne
/// Aufbau, Räume ohne Zone und beheizte Zonen ohne Nutzungsprofil, dazu die gespeicherten
/// und die in einer Datei vorliegenden Flächen.
/// </summary>
public sealed record Lueckenstand(
    int FlaechenOhneBauteil,
    double FlaechenOhneBauteilM2,
    int BauteileOhneAufbau,
    int RaeumeOhneZone,
    int ZonenOhneProfil,
    int GespeicherteFlaechen,
    int? Dateiflaechen)
{
    /// <summary>Anzahl der Flächen ohne Bauteil der Innenhülle.</summary>
    public int InnenflaechenOhneBauteil { get; init; }

    /// <summary>Quadratmeter der Flächen aus <see cref="InnenflaechenOhneBauteil"/>.</summary>
    public double InnenflaechenOhneBauteilM2 { get; init; }

    /// <summary>
    /// The outer envelope counts as complete even while inner surfaces, constructions, rooms or
    /// zones are still open.
    /// </summary>
    public bool HuelleVollstaendig => FlaechenOhneBauteil == 0;

    /// <summary>
    /// Inner surfaces without a component are left out of this total; they are only reachable
    /// through Zahl and InnenflaechenOhneBauteil.
    /// </summary>
    public int Summe => FlaechenOhneBauteil + BauteileOhneAufbau + RaeumeOhneZone + ZonenOhneProfil;

    public IReadOnlyList<int> IdBauteileOhneAufbau { get; init; } = System.Array.Empty<int>();
    public IReadOnlyList<int> IdRaeumeOhneZone { get; init; } = System.Array.Empty<int>();
    public IReadOnlyList<int> IdZonenOhneProfil { get; init; } = System.Array.Empty<int>();

    /// <summary>Die Flächen ohne Bauteil mit ihrer Einordnung aus <see cref="Flaechenluecken"/>.</summary>
    internal IReadOnlyList<Flaechenluecke> Flaechen { get; init; } = System.Array.Empty<Flaechenluecke>();

    /// <summary>Der leere Stand.</summary>
    public static Lueckenstand Leer { get; } = new(0, 0d, 0, 0, 0, 0, null);

    /// <summary>Die Zählung zu einer Lückenart.</summary>
    public int Zahl(Lueckenart art) => art switch
    {
        Lueckenart.FlaecheOhneBauteil => FlaechenOhneBauteil,
        Lueckenart.BauteilOhneAufbau => BauteileOhneAufbau,
        Lueckenart.RaumOhneZone => RaeumeOhneZone,
        Lueckenart.InnenflaecheOhneBauteil => InnenflaechenOhneBauteil,
        _ => ZonenOhneProfil,
    };

    /// <summary>Die Flächen, die die Datei über die gespeicherten hinaus enthält; 0 ohne Datei.</summary>
    public int DateiMehr => Dateiflaechen is { } d && d > GespeicherteFlaechen ? d - GespeicherteFlaechen : 0;

    /// <summary>Liest den Modellstand, die Bauteilflächen, die Raumgrundrisse und die Aufbauten
    /// des Projekts und baut daraus den Bestand.</summary>
    public static Lueckenstand Lesen(int idGebaeude, int? dateiflaechen = null)
    {
        // Ids of zero or below mean no stored building, so nothing is read.
        if (idGebaeude <= 0) return Leer;
        var s = new ModellpruefungCtrl(idGebaeude).Lesen();
        // A missing check state yields the empty result rather than partial counts.
        if (s == null) return Leer;
        List<Bauteilflaechenzeile> zeilen;
        // A failed read counts as no stored surfaces, so GespeicherteFlaechen becomes 0 instead of
        // the whole result failing.
        try { zeilen = GebaeudeImportCtrl.LesenBauteilflaechenDesGebaeudes(idGebaeude); }
        catch (Exception) { zeilen = new(); }
        List<Raumgrundriss> raeume;
        try { raeume = new GebaeudeImportCtrl().LesenRaumgrundrisse(idGebaeude); }
        catch (Exception) { raeume = new(); }
        // Null here differs from an empty dictionary: it marks that the constructions could not be
        // read, and is passed on as such to the component classification.
        Dictionary<int, BauteilaufbauModel>? aufbauten;
        try
        {
            aufbauten = new Dictionary<int, BauteilaufbauModel>();
            foreach (var aufbau in new BauteilaufbauCtrl().LesenJeProjekt(s.IdProjekt))
                aufbauten[aufbau.ID] = aufbau;
        }
        catch (Exception) { aufbauten = null; }
        // The file surface count passes through unchanged; DateiMehr compares it with the stored
        // rows later.
        return Bilden(s, zeilen, raeume, aufbauten, dateiflaechen);
    }

    /// <summary>Baut den Bestand aus dem gelesenen Modellstand, den Bauteilflächen, den
    /// Raumgrundrissen und den Aufbauten.</summary>
    internal static Lueckenstand Bilden(
        Modellpruefstand s,
        IReadOnlyList<Bauteilflaechenzeile> zeilen,
        IReadOnlyList<Raumgrundriss> raeume,
        IReadOnlyDictionary<int, BauteilaufbauModel>? aufbauten,
        int? dateiflaechen)
    {
        // The rank decides the split: P1 entries count as surfaces without a component, P2 entries
        // as inner surfaces without one.
        var eigenhaendig = Flaechenluecken.AusGespeichert(zeilen ?? System.Array.Empty<Bauteilflaechenzeile>());
        var orphan = eigenhaendig.Where(f => f.Rang == Lueckenrang.P1).ToList();
        var innearn = eigenhaendig.Where(f => f.Rang == Lueckenrang.P2).ToList();
        var zonenbereiche = s?.Zonen ?? new List<ZoneModel>();
        // Components with zero or negative area are skipped, so empty placeholders never count as
        // lacking a construction.
        var aufbauOo = zonenbereiche
            .SelectMany(z => z?.Bauteile ?? new List<BauteilModel>())
            .Where(b => b is not null && b.Flaeche > 0)
            .Where(b => Bauteilzuordnung.Stufe(b, aufbauten) is Bauteilzuordnungsstufe.InnereK or Bauteilzuordnungsstufe.InnereE)
            .Select(b => b.ID)
            .ToList();
        // A room with no ID is listed as 0, so several such rooms show up as duplicate zeros in
        // IdRaeumeOhneZone.
        var raeumeOo = (raeume ?? Array.Empty<Raumgrundriss>())
            .Where(r => r is not null && !r.IdZone.HasValue)
            .Select(r => r.ID ?? 0)
            .ToList();
        // Unheated zones are never counted, even without a profile.
        var profilOo = (s?.Zonen ?? new List<ZoneModel>())
            .Where(z => z is not null)
            .Where(z => z.IstBeheizt && Profilplausibilitaet.OhneProfil(z.Nutzungsprofil))
            .Select(z => z.ID)
            .ToList();

        // Areas are rounded to six decimals so that summing many small floating-point areas gives
        // a stable total, e.g. 12.3000000001 becomes 12.3.
        return new Lueckenstand(
            FlaechenOhneBauteil: orphan.Count,
            FlaechenOhneBauteilM2: Math.Round(orphan.Sum(f => f.FlaecheM2), 6),
            BauteileOhneAufbau: aufbauOo.Count,
            RaeumeOhneZone: raeumeOo.Count,
            ZonenOhneProfil: profilOo.Count,
            GespeicherteFlaechen: zeilen?.Count ?? 0,
            Dateiflaechen: dateiflaechen)
        {
            // The ID lists are the same lists whose counts fill the constructor, so each count
            // always matches its list.
            IdBauteileOhneAufbau = aufbauOo,
            IdRaeumeOhneZone = raeumeOo,
            IdZonenOhneProfil = profilOo,
            Flaechen = eigenhaendig,
            InnenflaechenOhneBauteil = innearn.Count,
            InnenflaechenOhneBauteilM2 = Math.Round(innearn.Sum(f => f.FlaecheM2), 6),
        };
    }
}
