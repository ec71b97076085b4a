/*
 * An immutable hourly value for one refrigeration machine, holding cooling, compressor, auxiliary
 * and extra energy, capacity, state flags and compressor starts. The public constructors fill the
 * raw measurements. MitRueckkuehlung, Reihenstunde and Integriertstunde each return a new instance
 * built from an existing one with some values replaced. These copies carry over StartsAnteil,
 * StartsKopplungAnteil and R744, while the other init properties are set only through object
 * initializers.
 */
namespace WindowsFormsApplication1 {

  /// <summary>
  /// Wert einer Kältemaschine nach Gerätelogik (DK-00102 §2).
  /// </summary>
  public readonly struct KaeltemaschinenStunde {
    /// <summary>
    /// Total cooling in kWh, which VerdichterKaelteKwh reduces by TeilFreiKwh.
    /// </summary>
    public readonly double KaelteKwh;
    public readonly double VerdichterKwh;
    public readonly double HilfsstromKwh;
    public readonly double KapazitaetKw;
    public readonly bool FreieKuehlung;
    /// <summary>Kälte am Verdampfer-Physikgrenzwert gecappt (DK-00101 §3.1).</summary>
    public readonly bool Randwert;
    /// <summary>Takt-Stillstand (=1) nach den Verdichter-Betriebsstunden (Formelübersicht §8).</summary>
    public readonly bool Takt;
    public readonly double MehrstromKwh;
    /// <summary>Verdichter-Starts dieser Stunde — Zählerstand minus Vorstunde
    /// (DK-00102 §2.9, Zähler "Count of Starts Compressor").
    /// </summary>
    public readonly int Starts;
    public readonly double Lastgrad;
    public readonly bool Extrapoliert;
    public readonly int Laufend;

    /// <summary>
    /// Init-only, so it can be set only in an object initializer or a constructor.
    /// </summary>
    public double StartsAnteil { get; init; }
    public double StartsKopplungAnteil { get; init; }
    public bool JeMaschine { get; init; }
    /// <summary>Entkoppelte Zusatzmaschinen nach der Balancing-Zuordnung: Boundary-Starts >
    /// Quellen-Starts (DK-00101-041/042/045).</summary>
    public int ZusatzMaschinen { get; init; }
    /// <summary>Enthalpiesprung der Verbundkältemaschine (DK-00101 §6).</summary>
    public SorptionsLaufstunde Sorption { get; init; }
    /// <summary>R744-Sektorwerte je Brutto-Betriebsstunde (laufend); null ohne
    /// R744-Prozess.</summary>
    public R744Stundenwert? R744 { get; init; }

    /// <summary>Kältemaschinen mit eigenem hydraulischen Rückkühlwerk (DK-00105 §1.1).</summary>
    public readonly bool MitRueckkuehlwerk;
    /// <summary>
    /// Stays default unless a copy built by MitRueckkuehlung or Reihenstunde supplies it.
    /// </summary>
    public readonly RueckkuehlwerkStunde Rueckkuehlung;

    /// <summary>
    /// Shorthand for the basic hour: extra energy, starts, load level and Laufend become 0,
    /// Extrapoliert becomes false, and TeilFreiKwh stays 0.
    /// </summary>
    public KaeltemaschinenStunde(double kaelte, double verdichter, double hilfs, double kapazitaet,
                                 bool frei, bool rand, bool takt)
      : this(kaelte, verdichter, hilfs, kapazitaet, frei, rand, takt, 0d, 0, 0d, false, 0) { }

    /// <summary>Boundary-Kältemenge der Teilfrei-Stunde (DK-00101 §5.2).</summary>
    public readonly double TeilFreiKwh;

    /// <summary>Focus-Strom-Durchreichung (DK-00102-126): Register-Integrate des
    /// COP_nach_Stunden-Blocks.</summary>
    public double FkIntegriertKwh { get; init; }
    public double FkIntegriertStromKwh { get; init; }

    /// <summary>
    /// Assigns only the readonly measurement fields. TeilFreiKwh, MitRueckkuehlwerk and
    /// Rueckkuehlung are set only by the private copy constructors.
    /// </summary>
    public KaeltemaschinenStunde(double kaelte, double verdichter, double hilfs, double kapazitaet,
                                 bool frei, bool rand, bool takt, double mehrstrom, int starts,
                                 double lastgrad, bool extrapoliert, int laufend) {
      KaelteKwh = kaelte;
      VerdichterKwh = verdichter;
      HilfsstromKwh = hilfs;
      KapazitaetKw = kapazitaet;
      FreieKuehlung = frei;
      Randwert = rand;
      Takt = takt;
      MehrstromKwh = mehrstrom;
      Starts = starts;
      Lastgrad = lastgrad;
      Extrapoliert = extrapoliert;
      Laufend = laufend;
    }

    /// <summary>
    /// Keeps every measurement of s but replaces the auxiliary energy and sets MitRueckkuehlwerk.
    /// TeilFreiKwh is not passed on, so the copy has 0.
    /// </summary>
    private KaeltemaschinenStunde(KaeltemaschinenStunde s, double hilfs, RueckkuehlwerkStunde r)
      : this(s.KaelteKwh, s.VerdichterKwh, hilfs, s.KapazitaetKw, s.FreieKuehlung, s.Randwert,
             s.Takt, s.MehrstromKwh, s.Starts, s.Lastgrad, s.Extrapoliert, s.Laufend) {
      MitRueckkuehlwerk = true;
      Rueckkuehlung = r;
      StartsAnteil = s.StartsAnteil;
      StartsKopplungAnteil = s.StartsKopplungAnteil;
      R744 = s.R744;
    }

    /// <summary>Eigenes Rückkühlwerk (DK-00105 §1.1).</summary>
    public KaeltemaschinenStunde MitRueckkuehlung(double hilfs, RueckkuehlwerkStunde r) {
      // Returns a new value and leaves this instance unchanged, as the struct is readonly.
      return new KaeltemaschinenStunde(this, hilfs, r);
    }

    /// <summary>Verdichterkälte: Kälte ohne den Teilfrei-Anteil.</summary>
    public double VerdichterKaelteKwh {
      // For example, 100 kWh of cooling with 30 kWh partial free cooling gives 70 kWh. Without a
      // copy from Reihenstunde or Integriertstunde, TeilFreiKwh is 0 and the result equals
      // KaelteKwh.
      get { return KaelteKwh - TeilFreiKwh; }
    }

    /// <summary>Wechselstromleistung der Anlage: Verdichter- + Hilfsstrom.</summary>
    public double StromKwh { get { return VerdichterKwh + HilfsstromKwh; } }

    /// <summary>
    /// Fixes MitRueckkuehlwerk to true for the Reihenstunde path.
    /// </summary>
    private KaeltemaschinenStunde(KaeltemaschinenStunde v, double kaelte, double verdichter,
                                  double hilfs, double kapazitaet, bool frei, double teilFrei,
                                  RueckkuehlwerkStunde r)
      : this(v, kaelte, verdichter, hilfs, kapazitaet, frei, teilFrei, r, true) { }

    /// <summary>
    /// The energy, capacity and free-cooling values come from the arguments. Randwert, Takt, extra
    /// energy, starts, load level, Extrapoliert and Laufend are taken from v.
    /// </summary>
    private KaeltemaschinenStunde(KaeltemaschinenStunde v, double kaelte, double verdichter,
                                  double hilfs, double kapazitaet, bool frei, double teilFrei,
                                  RueckkuehlwerkStunde r, bool mitRueckkuehlwerk)
      : this(kaelte, verdichter, hilfs, kapazitaet, frei, v.Randwert, v.Takt, v.MehrstromKwh,
             v.Starts, v.Lastgrad, v.Extrapoliert, v.Laufend) {
      TeilFreiKwh = teilFrei;
      MitRueckkuehlwerk = mitRueckkuehlwerk;
      Rueckkuehlung = r;
      StartsAnteil = v.StartsAnteil;
      StartsKopplungAnteil = v.StartsKopplungAnteil;
      R744 = v.R744;
    }

    /// <summary>
    /// The result is always marked with its own recooling unit, with r as its hour.
    /// </summary>
    internal static KaeltemaschinenStunde Reihenstunde(KaeltemaschinenStunde v, double kaelte,
                           double verdichter, double hilfs, double kapazitaet, bool frei, double teilFrei,
                           RueckkuehlwerkStunde r) {
      return new KaeltemaschinenStunde(v, kaelte, verdichter, hilfs, kapazitaet, frei,
                                       teilFrei, r);
    }

    /// <summary>
    /// The register values are set by the initializer after the constructor runs. MitRueckkuehlwerk
    /// is false and Rueckkuehlung is default.
    /// </summary>
    internal static KaeltemaschinenStunde Integriertstunde(KaeltemaschinenStunde v, double kaelte,
                             double verdichter, double hilfs, double kapazitaet, bool frei, double teilFrei,
                             double registerKwh, double registerStromKwh) {
      // RUECKKUEHLWERK: die Teilfrei-Differenz enthält keinen Extra-Lüftungsweg (DK-00105 §6
      // Punkt 6) — entkoppelt mit 0.
      return new KaeltemaschinenStunde(v, kaelte, verdichter, hilfs, kapazitaet, frei, teilFrei,
                                       default, mitRueckkuehlwerk: false) {
        FkIntegriertKwh = registerKwh,
        FkIntegriertStromKwh = registerStromKwh,
      };
    }
  }
}
