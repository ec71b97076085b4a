/*
 * Builds the hourly cooling supply from three parts: generator capacities queried through
 * IKaelteerzeugerkapazitaet, storage discharge read from the buffers' state of charge, and a
 * priority process load subtracted from them. Kaelteangebotsfunktion.Angebot pools everything,
 * while AngebotZugeordnet routes each generator and store through a Kaelteschrankenzuordnung built
 * by Aus, so open process demand is met first and the remainder becomes room cooling. Both tally
 * each generator's shortfall between capacity and available power per Verfuegbarkeitsgrund and
 * report the largest as the limiting reason. Results are packed into Kaeltestundenangebot, whose
 * usable power is never negative.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{

  // ------------------------------------------------------------------
  //  Kältebereitstellungsangebot
  //
  //  Angebot = Erzeuger + nutzbare Speicherentladung − Vorrang (Prozesskälte).
  // ------------------------------------------------------------------

  /// Verfügbares Kaltwasser einer Stunde je Erzeuger am angefragten Kühl-Vorlauf.
  internal interface IKaelteerzeugerkapazitaet
  {
    /// Bezeichner des Erzeugers.
    string Bezeichner { get; }

    /// Abfrage am angegebenen Kühl-Vorlauf.
    Erzeugerangebot Abfragen(int stunde, double kuehlVorlaufC);

    /// Abfrage an einem anzusteuernden Sollwert (NaN = wie Abfragen).
    Erzeugerangebot AbfragenAmVorlauf(int stunde, double kuehlVorlaufC) { return Abfragen(stunde, kuehlVorlaufC); }
  }

  /// Kältemaschine als Kälteerzeuger. Kapazität aus der stündlichen Maschinenleistung,
  /// gewichtet mit dem Fahrplanfaktor der Stunde.
  internal sealed class KaeltemaschineKapazitaet : IKaelteerzeugerkapazitaet
  {
    /// <summary>
    /// Energy argument handed to Maschine.Stunde in both queries; only the KapazitaetKw of the
    /// result is read.
    /// </summary>
    const double UNBEGRENZT_KWH = 1.0e12;
    private readonly Kaelteerzeuger _e;

    internal KaeltemaschineKapazitaet(Kaelteerzeuger erzeuger)
    {
      _e = erzeuger ?? throw new ArgumentNullException(nameof(erzeuger));
      // Rejected here because both queries dereference Maschine on every call.
      if (_e.Maschine == null)
        throw new ArgumentException("Der Kälteerzeuger ist keine Kältemaschine.", nameof(erzeuger));
    }

    public string Bezeichner => _e.Bezeichner;

    public Erzeugerangebot Abfragen(int stunde, double kuehlVorlaufC)
    {
      // NaN, zero, negative or infinite capacity becomes 0 before the hourly schedule factor
      // scales it, e.g. 120 kW with factor 0.5 gives 60 kW.
      double kap = _e.Maschine.Stunde(stunde, UNBEGRENZT_KWH, _e.Maschine.Kaltwassertemperatur).KapazitaetKw;
      if (!(kap > 0) || double.IsInfinity(kap)) kap = 0;
      kap *= _e.FahrplanfaktorDerStunde(stunde);
      // Capacity and available power are equal, so this generator never adds to the shortfall
      // tally and its reason stays KeineBegrenzung.
      return new Erzeugerangebot(kap, kap, Verfuegbarkeitsgrund.KeineBegrenzung,
        kap > 0, kuehlVorlaufC, false, double.NaN);
    }

    /// Kapazität mit dem Kaltwasser am angefragten Vorlauf; NaN fällt auf Abfragen zurück.
    public Erzeugerangebot AbfragenAmVorlauf(int stunde, double kuehlVorlaufC)
    { if (double.IsNaN(kuehlVorlaufC)) return Abfragen(stunde, kuehlVorlaufC);
      // Same path as Abfragen, except the chilled water temperature is derived from the requested
      // supply temperature instead of the machine's own setting.
      double kap = _e.Maschine.Stunde(stunde, UNBEGRENZT_KWH, _e.Maschine.KaltwasserAmVorlauf(kuehlVorlaufC)).KapazitaetKw;
      if (!(kap > 0) || double.IsInfinity(kap)) kap = 0;
      kap *= _e.FahrplanfaktorDerStunde(stunde);
      return new Erzeugerangebot(kap, kap, Verfuegbarkeitsgrund.KeineBegrenzung,
        kap > 0, kuehlVorlaufC, false, double.NaN); }
  }

  /// Nutzbare Kälteentladung der Pufferspeicher (liest die Zustände, schreibt nichts).
  /// Nutzbar = SOC am Stundenbeginn, begrenzt auf die Entladeleistung.
  internal sealed class Kaeltespeicherleser : ISpeicherangebot
  {
    private readonly SimulationPufferspeicher[] _speicher;

    internal Kaeltespeicherleser(IEnumerable<SimulationPufferspeicher> speicher)
    {
      // A null sequence yields no stores and null entries are dropped, so Vorhanden is false only
      // when no real store was given.
      _speicher = (speicher ?? Enumerable.Empty<SimulationPufferspeicher>()).Where(s => s != null).ToArray();
    }

    internal IReadOnlyList<SimulationPufferspeicher> Speicher => _speicher;

    public bool Vorhanden => _speicher.Length > 0;

    public double EntnehmbarKwh(int stunde)
    {
      // Sums the per-store values from EntnehmbarAmStundenbeginn; only positive contributions are
      // added, so the result is at least 0.
      double summe = 0;
      foreach (var sp in _speicher)
      {
        double e = EntnehmbarAmStundenbeginn(sp);
        if (e > 0) summe += e;
      }
      return summe;
    }

    /// Kälteenergie eines Speichers am Stundenbeginn (SOC), begrenzt auf die Entladeleistung.
    internal static double EntnehmbarAmStundenbeginn(SimulationPufferspeicher sp)
    {
      // Stores with no positive capacity, including NaN, offer nothing.
      if (sp == null || !(sp.Q_max > 0)) return 0;
      double soc = sp.SOC;
      // A positive discharge limit caps the SOC, e.g. SOC 50 with limit 30 gives 30; a limit of 0
      // or below leaves the SOC uncapped.
      double e = sp.EntladeleistungMax > 0 ? Math.Min(soc, sp.EntladeleistungMax) : soc;
      return e > 0 ? e : 0;
    }
  }

  /// Ergebnis der Kälteangebotsfunktion für eine Stunde: Erzeuger, Speicher, Vorrang,
  /// nutzbare Leistung, Kühl-Vorlauf und Grund.
  internal readonly struct Kaeltestundenangebot
  {
    /// Grundform: Leistung = Erzeuger + Speicher − Vorrang, gedeckelt auf 0.
    internal Kaeltestundenangebot(double erzeugerKw, double speicherKw, double vorrangKw,
                                  double kuehlVorlaufC, Verfuegbarkeitsgrund grund)
    {
      ErzeugerKw = erzeugerKw;
      SpeicherKw = speicherKw;
      VorrangKw = vorrangKw;
      KuehlVorlaufC = kuehlVorlaufC;
      Grund = grund;
      // E.g. 100 + 20 − 150 = −30 is stored as 0; a NaN sum also ends as 0.
      double leistung = erzeugerKw + speicherKw - vorrangKw;
      LeistungKw = leistung > 0 ? leistung : 0.0;
    }

    /// Bereits berechnete nutzbare Leistung, gedeckelt auf 0.
    internal Kaeltestundenangebot(double erzeugerKw, double speicherKw, double vorrangKw,
                                  double leistungKw,
                                  double kuehlVorlaufC, Verfuegbarkeitsgrund grund)
    {
      ErzeugerKw = erzeugerKw;
      SpeicherKw = speicherKw;
      VorrangKw = vorrangKw;
      KuehlVorlaufC = kuehlVorlaufC;
      Grund = grund;
      // Unlike the first constructor, LeistungKw need not equal generators plus storage minus
      // priority load; AngebotZugeordnet passes its room share here.
      LeistungKw = leistungKw > 0 ? leistungKw : 0.0;
    }

    /// Verfügbare Leistung der Erzeuger.
    internal double ErzeugerKw { get; }

    /// Nutzbare Speicherentladung.
    internal double SpeicherKw { get; }

    /// Vorrangverbraucher (Prozesskälte).
    internal double VorrangKw { get; }

    /// Gedeckelte nutzbare Leistung, nie negativ.
    internal double LeistungKw { get; }

    /// Kühl-Vorlauf in °C.
    internal double KuehlVorlaufC { get; }

    /// Überwiegender Grund der Leistungsbegrenzung.
    internal Verfuegbarkeitsgrund Grund { get; }

    internal Anlagenverfuegbarkeit AlsVerfuegbarkeit() => new(LeistungKw, KuehlVorlaufC, Grund);
  }

  /// Die Kälteangebotsfunktion: Summe der Erzeuger-Kapazitäten + Speicherentladung,
  /// vermindert um die Vorrangverbraucher.
  internal static class Kaelteangebotsfunktion
  {
    internal static Kaeltestundenangebot Angebot(int stunde, double kuehlVorlaufC,
                                          IReadOnlyList<IKaelteerzeugerkapazitaet> erzeuger,
                                          ISpeicherangebot speicher, double prozesskaelteKw)
      => Angebot(stunde, kuehlVorlaufC, erzeuger, speicher, prozesskaelteKw, false);

    /// amVorlauf: Erzeuger am angefragten Vorlauf abfragen.
    internal static Kaeltestundenangebot Angebot(int stunde, double kuehlVorlaufC,
                                          IReadOnlyList<IKaelteerzeugerkapazitaet> erzeuger,
                                          ISpeicherangebot speicher, double prozesskaelteKw,
                                          bool amVorlauf)
    {
      // Missing or empty storage contributes 0, and the check below also turns NaN or negative
      // values into 0.
      double speicherKaelte = speicher != null && speicher.Vorhanden
                              ? speicher.EntnehmbarKwh(stunde)
                              : 0.0;
      if (!(speicherKaelte > 0)) speicherKaelte = 0.0;

      // Negative, NaN or infinite process load is treated as no priority load.
      double vorrangKw = prozesskaelteKw > 0 && !double.IsInfinity(prozesskaelteKw)
        ? prozesskaelteKw : 0.0;
      // Without generators and storage the result carries KeinErzeuger, keeps the priority load,
      // and its usable power is 0.
      if ((erzeuger == null || erzeuger.Count == 0) && !(speicher != null && speicher.Vorhanden))
        return new Kaeltestundenangebot(0.0, 0.0, vorrangKw, kuehlVorlaufC,
          Verfuegbarkeitsgrund.KeinErzeuger);

      // The tally is indexed by (int)Grund, so the enum values must run from 0 to n−1.
      int n = Enum.GetValues(typeof(Verfuegbarkeitsgrund)).Length;
      var anteil = new double[n];
      double erzeugerKw = 0;
      if (erzeuger != null)
        foreach (var e in erzeuger)
        { var a = amVorlauf ? e.AbfragenAmVorlauf(stunde, kuehlVorlaufC) : e.Abfragen(stunde, kuehlVorlaufC);
          erzeugerKw += a.VerfuegbarKw;
          // Shortfall is capacity minus available power; only positive amounts are credited to the
          // reason the generator reported.
          double kurzfall = a.KapazitaetKw - a.VerfuegbarKw;
          if (kurzfall > 0) anteil[(int)a.Grund] += kurzfall; }
      int grundcode = 0; double max = 0d;
      // Index 0 is never chosen by the tally and is the result when no shortfall exists; strict >
      // keeps the lower index on ties, e.g. 10 kW under 2 and 10 kW under 3 gives 2.
      for (int i = 1; i < n; i++) if (anteil[i] > max) { max = anteil[i]; grundcode = i; }

      return new Kaeltestundenangebot(erzeugerKw, speicherKaelte, vorrangKw, kuehlVorlaufC, (Verfuegbarkeitsgrund)grundcode);
    }

    /// Zugeordnete Kälteschranken: jeder Erzeuger liefert nur an seine Schranke
    /// (Raum/Prozess/geteilt/keine). Geteilte Erzeuger und ungebundene Speicher
    /// decken zuerst den offenen Prozessbedarf, der Rest steht der Raumkälte zur Verfügung.
    internal static Kaeltestundenangebot AngebotZugeordnet(int stunde, double kuehlVorlaufC, bool amVorlauf,
                                                    IReadOnlyList<IKaelteerzeugerkapazitaet> erzeuger,
                                                    IReadOnlyList<double> speicherKw,
                                                    double prozesskaelteKw,
                                                    Kaelteschrankenzuordnung z)
    {
      if (z == null) throw new ArgumentNullException(nameof(z));
      double prozessKw = prozesskaelteKw > 0 && !double.IsInfinity(prozesskaelteKw)
        ? prozesskaelteKw : 0.0;
      int nSpeicher = speicherKw != null ? speicherKw.Count : 0;
      if ((erzeuger == null || erzeuger.Count == 0) && nSpeicher == 0)
        return new Kaeltestundenangebot(0.0, 0.0, prozessKw, kuehlVorlaufC,
          Verfuegbarkeitsgrund.KeinErzeuger);

      // NaN when there is no process supply-temperature series or the hour lies outside it, which
      // switches off the extra process query below.
      double prozessVorlauf = z.ProzessVorlaufC(stunde);
      int n = Enum.GetValues(typeof(Verfuegbarkeitsgrund)).Length;
      var anteil = new double[n];
      double raumZwang = 0, prozessZwang = 0, gemischt = 0;
      if (erzeuger != null)
        for (int i = 0; i < erzeuger.Count; i++)
        {
          // Generators without an entry or marked Keine are skipped entirely, adding neither
          // supply nor shortfall.
          var art = i < z.Art.Length ? z.Art[i] : Kaelteschrankenart.Keine;
          if (art == Kaelteschrankenart.Keine) continue;
          var e = erzeuger[i];
          var a = amVorlauf ? e.AbfragenAmVorlauf(stunde, kuehlVorlaufC) : e.Abfragen(stunde, kuehlVorlaufC);
          double verf = a.VerfuegbarKw;
          // With a known process supply temperature, process-only generators, and shared ones
          // while process demand is positive, are queried there as well.
          bool prioritaetVerbraucherSchranke = !double.IsNaN(prozessVorlauf)
                             && (art == Kaelteschrankenart.Prozess
                              || (art == Kaelteschrankenart.Geteilt && prozessKw > 0));
          // Die Prozesslast hält ihren Vorlauf: der kleinere Erzeugerbeitrag gewinnt,
          // mit dessen Kapazität.
          if (prioritaetVerbraucherSchranke)
          { var ap = e.AbfragenAmVorlauf(stunde, prozessVorlauf);
            if (ap.VerfuegbarKw < verf) { verf = ap.VerfuegbarKw; a = ap; } }
          double anteilZeit = z.Kopplungszeitanteil(i, stunde);           // Kopplung: Zeitanteil je Stunde
          // A coupling share removes that fraction of the hour, e.g. 0.25 leaves 75 %; a share of
          // 1 or more leaves nothing.
          if (anteilZeit > 0) verf *= (anteilZeit >= 1 ? 0 : 1 - anteilZeit);
          if (!(verf > 0) || double.IsInfinity(verf)) verf = 0;
          // Shortfall is measured against the chosen query's capacity, so power lost to coupling
          // is also credited to that query's reason.
          double kurzfall = a.KapazitaetKw - verf;
          if (kurzfall > 0) anteil[(int)a.Grund] += kurzfall;
          // Available power is pooled by assignment: room-only, process-only, or shared.
          if (art == Kaelteschrankenart.Raum) raumZwang += verf;
          else if (art == Kaelteschrankenart.Prozess) prozessZwang += verf;
          else gemischt += verf;
        }

      double spRaumZwang = 0, spZeitLoad = 0, spGesamt = 0;
      for (int s = 0; s < nSpeicher; s++)
      {
        // Bound stores give the process at most their hourly bound need, e.g. 40 kW available and
        // 25 kW bound gives 25 kW, and the other 15 kW counts only in spGesamt; unbound stores
        // join the pool that may serve either side.
        double sk = speicherKw[s];
        if (!(sk > 0) || double.IsInfinity(sk)) sk = 0;
        spGesamt += sk;
        if (s < z.SpeicherGebunden.Length && z.SpeicherGebunden[s])
        { double bed = z.GebundenKw(s, stunde); spZeitLoad += bed < sk ? bed : sk; }
        else spRaumZwang += sk;
      }

      // Worked example: process 100 kW, process-only generators 30 and bound storage 20 leave 50
      // open; shared 40 plus unbound storage 30 gives 70, so 20 remains, and room-only generators
      // 60 make a room share of 80.
      double prozessElement = prozessKw - prozessZwang - spZeitLoad;
      if (!(prozessElement > 0)) prozessElement = 0;
      double kannProzess = gemischt + spRaumZwang - prozessElement;           // nach Deckung des offenen Prozessbedarfs verbleibend
      double raumportal = raumZwang + (kannProzess > 0 ? kannProzess : 0);   // Raumkälte: eigene Erzeuger + verbleibender Rest
      int grundcode = 0; double max = 0d;
      for (int i = 1; i < n; i++) if (anteil[i] > max) { max = anteil[i]; grundcode = i; }
      // LeistungKw here is the room share, not generators plus storage minus process load;
      // SpeicherKw reports all storage and VorrangKw the process demand.
      return new Kaeltestundenangebot(raumZwang + prozessZwang + gemischt, spGesamt, prozessKw,
                                      raumportal, kuehlVorlaufC, (Verfuegbarkeitsgrund)grundcode);
    }
  }

  /// Zuordnung der Erzeuger und Speicher zu den Kälteschranken für die stündliche
  /// Kälteangebotsfunktion. Fehlende Einträge gelten als keine Schranke bzw. ungebunden;
  /// fehlende Zeitreihen als konstant 0.
  internal sealed class Kaelteschrankenzuordnung
  {
    /// <summary>
    /// Arrays default to empty so the lookups treat short or missing rows as no assignment or zero;
    /// ProzessVorlauf may stay null.
    /// </summary>
    internal Kaelteschrankenart[] Art = Array.Empty<Kaelteschrankenart>();
    internal double[][] Kopplung = Array.Empty<double[]>();
    internal bool[] SpeicherGebunden = Array.Empty<bool>();
    internal double[][] Gebunden = Array.Empty<double[]>();
    internal double[] ProzessVorlauf;

    internal double Kopplungszeitanteil(int erzeuger, int stunde)
    {
      // Missing generator rows or hours give 0, as do negative and NaN shares.
      double[] zeile = erzeuger < Kopplung.Length ? Kopplung[erzeuger] : null;
      double a = zeile != null && stunde < zeile.Length ? zeile[stunde] : 0.0;
      return a > 0 ? a : 0.0;
    }

    internal double GebundenKw(int speicher, int stunde)
    {
      double[] zeile = speicher < Gebunden.Length ? Gebunden[speicher] : null;
      double a = zeile != null && stunde < zeile.Length ? zeile[stunde] : 0.0;
      // Same lookup as Kopplungszeitanteil, but infinite values also become 0.
      return a > 0 && !double.IsInfinity(a) ? a : 0.0;
    }

    internal double ProzessVorlaufC(int stunde)
    { if (ProzessVorlauf == null || stunde < 0 || stunde >= ProzessVorlauf.Length) return double.NaN;
      return ProzessVorlauf[stunde]; }

    internal static Kaelteschrankenzuordnung Aus(Kaeltekaskade kaskade)
    {
      // Returns null when there is no cascade or no assignment; AngebotZugeordnet throws on a null
      // assignment, so callers must check.
      Kaeltezuordnung z = kaskade != null ? kaskade.Zuordnung : null;
      if (z == null) return null;
      // Art and Kopplung are sized to the cascade's generator count; SpeicherGebunden is cloned,
      // whereas the hourly bound and process series are shared by reference.
      int e = kaskade.Erzeuger?.Count ?? 0;
      var o = new Kaelteschrankenzuordnung
      { Art = new Kaelteschrankenart[e],
        Kopplung = new double[e][],
        SpeicherGebunden = (bool[])z.SpeicherGebunden.Clone(),
        Gebunden = kaskade.Gebunden_stuendlich ?? Array.Empty<double[]>(),
        ProzessVorlauf = kaskade.ProzessVorlauf_stuendlich };
      for (int i = 0; i < e; i++)
      {
        var r = i < z.Erzeuger.Length ? z.Erzeuger[i] : null;
        // Checked in this order: missing → Keine, shared → Geteilt, then room before process,
        // otherwise Geteilt.
        o.Art[i] = r == null ? Kaelteschrankenart.Keine
                 : r.Geteilt ? Kaelteschrankenart.Geteilt
                 : r.ExklusivRaum ? Kaelteschrankenart.Raum
                 : r.ExklusivProzess ? Kaelteschrankenart.Prozess
                 : Kaelteschrankenart.Geteilt;
        // A null generator entry leaves its coupling row null, which Kopplungszeitanteil reads as
        // 0.
        o.Kopplung[i] = kaskade.Erzeuger[i]?.Kopplungszeitanteil;      // Zeitanteil je Stunde
      }
      return o;
    }
  }
}
