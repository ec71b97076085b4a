/*
 * Turns the loads and schedules read from gbXML or IFC mapped rooms into one conditioning record
 * per zone, and fills zone load fields and profile checks from the same rooms. Bilden runs each
 * quantity through Groesse, which weighs rooms into parts: persons, equipment plus light,
 * ventilation, and heating and cooling setpoints. Gueltig screens the parts' plans, and Kalender
 * turns them into a 365-day calendar by mixing week profiles between section boundaries, clamping,
 * picking a main week and writing the remaining periods as date rules. One Zaehler and one message
 * list travel through every step, so condensations, discarded plans and caps are collected per
 * zone and summed up in a single summary message. Lastfelder and Profilabgleich work separately,
 * on the same rooms or on the finished record.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using SpeicherEngine;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1 {

  /// <summary>
  /// Bildet aus den gbXML-/IFC-Lasten der Abbildräume die Konditionierung je Zone: Nennwerte, Kalender aus den
  /// Zeitplänen mit Feiertags- und Zeitraumregeln sowie den Abgleich mit dem Raumnutzungsprofil.
  /// </summary>
  internal static class GbxmlKonditionierung {

    /// <summary>
    /// Matches section names that mark holidays or vacations; an exception period whose name
    /// matches gets the FERIEN rule type instead of ZEITRAUM.
    /// </summary>
    private static readonly Regex FERIEN = new Regex("ferien|urlaub|holiday|vacation",
      RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
    /// <summary>
    /// Prefix shared by every message key raised here.
    /// </summary>
    private const string P = "IMP_GBXML_PROT_";
    /// <summary>
    /// Relative tolerance for Profilabgleich: a measured value must differ from the profile value
    /// by more than 5 % of the profile value before a hint is raised.
    /// </summary>
    internal const double ABWEICHUNG_HINWEIS = 0.05;

    /// <summary>Die Konditionierung je Zone aus den gelesenen Abbildräumen; <c>null</c>, wenn keiner
    /// gbXML-Lasten trägt.</summary>
    internal static Zonenkonditionierung? Bilden(string zone, IEnumerable<AbbildRaum> raeume,
      double? flaecheM2, double? volumenM3) {
      // Only rooms carrying gbXML loads take part; a null room sequence counts as empty.
      List<AbbildRaum> alle = (raeume ?? Enumerable.Empty<AbbildRaum>()).Where(static r => r.GbxmlLasten != null).ToList();
      if (alle.Count == 0) return null;
      string z = zone ?? "";
      List<PruefMeldung> meldungen = [];
      Zaehler zaehler = new Zaehler();
      List<Groessenkonditionierung> ergebnis = [];
      foreach (Konditionierungsgroesse g in Konditionierungsgroessen.Alle) {
        // A quantity for which Groesse finds nothing still gets an entry marked as template
        // origin, so the list holds one entry per quantity.
        ergebnis.Add(Groesse(g, z, alle, flaecheM2, volumenM3, zaehler, meldungen) ?? new Groessenkonditionierung {
          Groesse = g, Herkunft = Konditionierungsherkunft.Vorlage,
        });
      }
      // If no quantity came from the file, the zone has nothing of its own and the result is null,
      // the same as with no rooms.
      if (!ergebnis.Any(static x => x.Herkunft != Konditionierungsherkunft.Vorlage)) return null;
      // Per room, counts the file values plus each of occupancy, equipment and light that is set;
      // used only for the summary message.
      int werteGesamt = alle.Sum(r => r.GbxmlLasten!.Werte + new double?[]
        { r.Personen ?? r.FlaecheJePersonM2, r.GeraeteWm2, r.LichtWm2 }.Count(w => w != null));
      int plaeneGesamt = alle.SelectMany(r => r.GbxmlLasten!.Plaene).Distinct().Count();
      // Plans already rejected while reading are added to the shared set here; plans that Gueltig
      // already added are not counted twice.
      foreach (GbxmlZeitplan p in alle.SelectMany(r => r.GbxmlLasten!.Plaene).Where(static p => p.Verworfen != null))
        zaehler.Verworfen.Add(p);
      // File-derived entries are relabelled as IFC origin only when every room came from IFC; a
      // mix of sources keeps the gbXML label.
      if (alle.All(static r => r.GbxmlLasten!.AusIfc)) {
        ergebnis = ergebnis.Select(static x => x.Herkunft == Konditionierungsherkunft.GbxmlDatei
          ? new Groessenkonditionierung {
              Groesse = x.Groesse, Herkunft = Konditionierungsherkunft.IfcDatei,
              Kalender = x.Kalender, KalenderBeleg = x.KalenderBeleg, Vorgaben = x.Vorgaben,
              Begrenzt = x.Begrenzt, NennwertDatei = x.NennwertDatei,
              BemerkungText = Resource.IMP_IFC_STANDARD_HERKUNFT,
            } : x).ToList();
      }
      Zonenkonditionierung ergbnis = new Zonenkonditionierung {
        Zone = z, Groessen = ergebnis, AusIfcStandard = alle.All(static r => r.GbxmlLasten!.AusIfc),
      };
      // The summary message comes first, followed by the per-quantity messages collected during
      // the run.
      ergbnis.Meldungen.Add(new PruefMeldung(PruefStufe.Info, P + "ZONE_LASTEN",
        z, Ganz(werteGesamt), Ganz(plaeneGesamt), Ganz(zaehler.Verdichtet), Ganz(zaehler.Verworfen.Count)));
      ergbnis.Meldungen.AddRange(meldungen);
      return ergbnis;
    }

    /// <summary>Die gemeinsame Kette für Nennwert, Plan und Abgleich; verworfene Pläne wirken wie ein
    /// konstanter Wert ohne Plan, und wenn gar kein brauchbarer Nennwert bleibt, <c>null</c>.</summary>
    private static Groessenkonditionierung? Groesse(Konditionierungsgroesse g, string zone,
      List<AbbildRaum> raeume, double? flaecheM2, double? volumenM3, Zaehler z, List<PruefMeldung> meldungen) {
      switch (g) {
        case Konditionierungsgroesse.Personen: {
          // Personen = Wärme je Person: Pläne sind Personenzahlen, sonst aus Fläche je Person
          List<Teil> teile = [];
          foreach (AbbildRaum r in raeume) {
            // Occupancy is the explicit person count, else floor area divided by area per person;
            // for example, 40 m² at 10 m² per person gives 4.
            double? menge = r.Personen ?? (r.FlaecheM2 > 0 && r.FlaecheJePersonM2 > 0
              ? r.FlaecheM2 / r.FlaecheJePersonM2 : null);
            double? watt = r.GbxmlLasten!.WaermeJePersonW;
            // Latent heat per person is reported and then ignored, so that room falls back to 70 W
            // per person.
            if (watt != null && string.Equals(r.GbxmlLasten.WaermeArt, "Latent", StringComparison.OrdinalIgnoreCase)) {
              meldungen.Add(new PruefMeldung(PruefStufe.Info, P + "WAERME_LATENT", zone,
                r.Name ?? r.Kennung, Zahl(watt.Value)));
              watt = null;
            }
            // The part's weight is total person heat in W, for example 4 persons × 70 W = 280 W;
            // rooms without positive occupancy add no part.
            if (menge > 0) teile.Add(new Teil(menge.Value * (watt ?? 70.0),
              r.GbxmlLasten.PersonenPlan));
          }
          return Anteilsgroesse(g, zone, teile, z, meldungen);
        }
        case Konditionierungsgroesse.Geraete: {
          // Eigenwärme plus Lichtleistung, gewichtet nach der Raumfläche
          List<Teil> teile = [];
          // Rooms without positive area are skipped. Equipment and light of one room become two
          // separate parts, each with its own plan; for example, 5 W/m² on 40 m² gives a 200 W
          // part.
          foreach (AbbildRaum r in raeume.Where(static x => x.FlaecheM2 > 0)) {
            if (r.GeraeteWm2 > 0) teile.Add(new Teil(r.GeraeteWm2.Value * r.FlaecheM2!.Value,
              r.GbxmlLasten!.GeraetePlan));
            if (r.LichtWm2 > 0) teile.Add(new Teil(r.LichtWm2.Value * r.FlaecheM2!.Value,
              r.GbxmlLasten!.LichtPlan));
          }
          return Anteilsgroesse(g, zone, teile, z, meldungen);
        }
        case Konditionierungsgroesse.Lueftung:
          return Lueftung(zone, raeume, volumenM3, z, meldungen);
      }
      // Heiz- und Kühlsoll: Nennwert als flächengewichteter Mittelwert der gemessenen Sollwerte
      bool heizen = g == Konditionierungsgroesse.Heizsoll;
      // Only rooms with a plan for this setpoint become parts. Each is weighted by its area, or by
      // 1 when it lacks a positive area.
      List<Teil> plaene = raeume.Where(r => (heizen ? r.GbxmlLasten!.HeizPlan : r.GbxmlLasten!.KuehlPlan) != null)
        .Select(r => new Teil(r.FlaecheM2 is > 0 ? r.FlaecheM2.Value : 1.0,
          heizen ? r.GbxmlLasten!.HeizPlan : r.GbxmlLasten!.KuehlPlan)).ToList();
      List<AbbildRaum> messend = raeume.Where(r => (heizen ? r.SollHeizenC : r.SollKuehlenC) != null).ToList();
      // Area-weighted mean of the stated setpoints, rounded to one decimal. For example, 20 °C on
      // 30 m² and 22 °C on 10 m² give 820 / 40 = 20.5 °C, which is then clamped to the quantity's
      // range.
      double? nennwert = messend.Count == 0 ? null : Math.Round(
        messend.Sum(r => (heizen ? r.SollHeizenC!.Value : r.SollKuehlenC!.Value)
          * (r.FlaecheM2 is > 0 ? r.FlaecheM2.Value : 1.0)) / messend.Sum(r => r.FlaecheM2 is > 0 ? r.FlaecheM2.Value : 1.0), 1);
      nennwert = nennwert == null ? null : Math.Clamp(nennwert.Value,
        Konditionierungsgroessen.Min(g), Konditionierungsgroessen.Max(g));
      // Passing true keeps only parts with a usable temperature plan. The calendar gets no nominal
      // value; the setpoint goes into the TAG default instead.
      Konditionierungskalender? k = Kalender(g, zone, Gueltig(plaene, true, g, zone, z, meldungen), null, z, meldungen);
      List<Vorgabebeleg> vorgaben = [];
      if (nennwert != null) vorgaben.Add(new Vorgabebeleg("TAG", Matrixzelle.AusWert(nennwert.Value), null));
      // Null only when there is neither a usable plan nor any stated setpoint.
      return k == null && vorgaben.Count == 0 ? null : Ergebnis(g, k, vorgaben, null, plaene);
    }

    /// <summary>Summe der Teile als Nennwert; ohne wirkenden Plan ein Wert ohne Kalender, sonst der Kalender
    /// aus den Plänen; für Personen und Geräte.</summary>
    private static Groessenkonditionierung? Anteilsgroesse(Konditionierungsgroesse g, string zone,
      List<Teil> teile, Zaehler z, List<PruefMeldung> meldungen) {
      if (teile.Count == 0) return null;
      // Nominal value in W: the sum of part weights, rounded to one decimal.
      double anteil = Math.Round(teile.Sum(static t => t.Gewicht), 1);
      if (anteil <= 0) return null;
      List<Teil> gueltig = Gueltig(teile, false, g, zone, z, meldungen);
      // When every plan was discarded, or none existed, the sum stands as a plain file value
      // without calendar.
      if (!gueltig.Any(static t => t.Plan != null)) {
        meldungen.Add(new PruefMeldung(PruefStufe.Info, P + "NENNWERT_OHNE_PLAN", zone,
          Groessentext(g), Zahl(anteil)));
        return new Groessenkonditionierung { Groesse = g, Herkunft = Konditionierungsherkunft.GbxmlDatei,
          NennwertDatei = anteil, BemerkungText = Bemerkung([]) };
      }
      if (gueltig.Any(static t => t.Plan == null)) meldungen.Add(new PruefMeldung(PruefStufe.Info,
        P + "PLAN_TEILWEISE", zone, Groessentext(g)));
      // The calendar holds fractions (factor 1) with the summed value as its nominal; the file
      // value is set only when no calendar results. The remark uses the parts before screening, so
      // names of discarded plans appear as well.
      Konditionierungskalender? k = Kalender(g, zone, gueltig, anteil, z, meldungen);
      return Ergebnis(g, k, [], k == null ? anteil : null, teile);
    }

    private static Groessenkonditionierung Lueftung(string zone, List<AbbildRaum> raeume, double? volumenM3,
      Zaehler z, List<PruefMeldung> meldungen) {
      // Without a positive zone volume no air change rate can be formed; null! returns null
      // through the non-nullable signature.
      if (!(volumenM3 > 0)) return null!;
      List<Teil> teile = [];
      bool personen = false;
      foreach (AbbildRaum r in raeume) {
        GbxmlRaumlasten l = r.GbxmlLasten!;
        double volumen = r.VolumenM3 is > 0 ? r.VolumenM3.Value : 0;
        double m3h = 0;
        // A zone air change rate is applied to the room volume when both are positive. Otherwise
        // outdoor air per person and per floor area are added, both in m³/h.
        if (l.ZonenLuftwechselJeH > 0 && volumen > 0) m3h = l.ZonenLuftwechselJeH.Value * volumen;
        else {
          double? menge = r.Personen ?? (r.FlaecheM2 > 0 && r.FlaecheJePersonM2 > 0 ? r.FlaecheM2 / r.FlaecheJePersonM2 : null);
          // Records that person-based outdoor air went into the value, for the info message below.
          if (l.AussenluftJePersonM3h > 0 && menge > 0) { m3h += l.AussenluftJePersonM3h.Value * menge.Value; personen = true; }
          if (l.AussenluftJeFlaecheM3hM2 > 0 && r.FlaecheM2 > 0) m3h += l.AussenluftJeFlaecheM3hM2.Value * r.FlaecheM2.Value;
        }
        if (m3h > 0) teile.Add(new Teil(m3h, l.LueftungPlan));
      }
      if (teile.Count == 0) return null!;
      // Total airflow divided by zone volume gives air changes per hour, rounded to three
      // decimals; for example, 100 m³/h into 200 m³ is 0.5.
      double anteil = Math.Round(teile.Sum(static t => t.Gewicht) / volumenM3.Value, 3);
      // Rates above 100 per hour are capped at 100 and reported as one capped value.
      if (anteil > 100) {
        meldungen.Add(new PruefMeldung(PruefStufe.Einschraenkung, P + "WERTE_BEGRENZT",
          zone, Groessentext(Konditionierungsgroesse.Lueftung), "1"));
        z.Verdichtet++;
        anteil = 100;
      }
      if (personen) meldungen.Add(new PruefMeldung(PruefStufe.Info, P + "AUSSENLUFT_PERSON",
        zone, Zahl(anteil)));
      // The rate is always kept as the TAG default, with or without a calendar.
      List<Vorgabebeleg> vorgaben = [new Vorgabebeleg("TAG", Matrixzelle.AusWert(anteil), null)];
      List<Teil> gueltig = Gueltig(teile, false, Konditionierungsgroesse.Lueftung, zone, z, meldungen);
      Konditionierungskalender? k = null;
      if (gueltig.Any(static t => t.Plan != null)) {
        if (gueltig.Any(static t => t.Plan == null)) meldungen.Add(new PruefMeldung(PruefStufe.Info,
          P + "PLAN_TEILWEISE", zone, Groessentext(Konditionierungsgroesse.Lueftung)));
        // The rate is passed as factor, so plan fractions in the calendar are scaled to air
        // changes per hour; the calendar itself carries no nominal value.
        k = Kalender(Konditionierungsgroesse.Lueftung, zone, gueltig, null, z, meldungen, anteil);
      }
      return Ergebnis(Konditionierungsgroesse.Lueftung, k, vorgaben, null, teile);
    }

    /// <summary>
    /// Every file-derived result gets gbXML origin here; Bilden relabels them as IFC afterwards
    /// when all rooms came from IFC.
    /// </summary>
    private static Groessenkonditionierung Ergebnis(Konditionierungsgroesse g, Konditionierungskalender? kalender,
      List<Vorgabebeleg> vorgaben, double? nennwert, List<Teil> teile) => new() {
        Groesse = g, Herkunft = Konditionierungsherkunft.GbxmlDatei,
        Kalender = kalender, Vorgaben = vorgaben, NennwertDatei = nennwert,
        BemerkungText = Bemerkung(teile),
      };

    /// <summary>Die Kalender-Bemerkung: Herkunftstext plus Plannamen (abgeschnitten auf 200).</summary>
    private static string Bemerkung(IEnumerable<Teil> teile) {
      string text = Resource.IMP_GBXML_KOND_HERKUNFT;
      string namen = string.Join(", ", teile.Where(static x => x.Plan != null).Select(static x => x.Plan!.Anzeige).Distinct());
      if (namen.Length > 0) text += " · " + namen;
      // Cutting at 200 characters can split a plan name in the middle.
      return text.Length <= 200 ? text : text[..200];
    }

    /// <summary>Pläne, die in der jeweiligen Rolle nicht verwendbar sind, verwerfen; in diesem Fall wirkt der
    /// konstante Nennwert je Raum ohne Plan (Übernahmeregel).</summary>
    private static List<Teil> Gueltig(List<Teil> teile, bool temperatur, Konditionierungsgroesse g,
      string zone, Zaehler z, List<PruefMeldung> meldungen) {
      List<Teil> ergebnis = [];
      foreach (Teil t in teile) {
        GbxmlZeitplan? p = t.Plan;
        // Parts without a plan pass through unchanged.
        if (p == null) { ergebnis.Add(t); continue; }
        // A plan rejected during reading is recorded, and the part is kept at its constant value.
        if (p.Verworfen != null) { z.Verworfen.Add(p); ergebnis.Add(t with { Plan = null }); continue; }
        // Heating and cooling need temperature plans, the other quantities fraction plans. A
        // mismatching plan is reported only the first time it enters the shared set.
        if (temperatur ? !p.IstTemperatur : !p.IstAnteil) {
          if (z.Verworfen.Add(p)) meldungen.Add(new PruefMeldung(PruefStufe.Einschraenkung, P + "PLAN_ART",
            zone, p.Anzeige, p.Typ ?? "", Groessentext(g)));
          ergebnis.Add(t with { Plan = null });
          continue;
        }
        ergebnis.Add(t);
      }
      // A setpoint part without a plan has no value to contribute, so it is removed. Fraction
      // parts stay and count as 1 in the mix.
      return temperatur ? ergebnis.Where(static t => t.Plan != null).ToList() : ergebnis;
    }

    /// <summary>Aus den Jahresabschnitten der Pläne ein Kalender über 365 Tage; <c>null</c>, wenn kein Plan
    /// wirkt. Abschnittsweise über die Grenzen aller Abschnitte gemischt, identisch aufeinanderfolgende
    /// Perioden verschmolzen.</summary>
    private static Konditionierungskalender? Kalender(Konditionierungsgroesse g, string zone, List<Teil> teile,
      double? nennwert, Zaehler z, List<PruefMeldung> meldungen, double faktor = 1.0) {
      if (!teile.Any(static t => t.Plan != null) || teile.Sum(static t => t.Gewicht) <= 0) return null;
      bool temperatur = g == Konditionierungsgroesse.Heizsoll || g == Konditionierungsgroesse.Kuehlsoll;
      // Different plans across the parts are mixed into one, which counts as a condensation.
      if (teile.Where(static t => t.Plan != null).Select(static t => t.Plan).Distinct().Count() > 1) {
        z.Verdichtet++;
        meldungen.Add(new PruefMeldung(PruefStufe.Info, P + "VERDICHTET_RAEUME", zone, Groessentext(g),
          string.Join(", ", teile.Where(static t => t.Plan != null).Select(static t => t.Plan!.Anzeige).Distinct())));
      }
      // Tage ohne Abschnitt zählen
      int luecken = 0;
      // Gap days are counted per plan and the largest count is reported, not the union across
      // plans.
      foreach (GbxmlZeitplan p in teile.Where(static t => t.Plan != null).Select(static t => t.Plan).Distinct()!)
        luecken = Math.Max(luecken, Enumerable.Range(1, 365)
          .Count(d => !p.Abschnitte.Any(a => a.Enthaelt(d))));
      if (luecken > 0) {
        z.Verdichtet++;
        meldungen.Add(new PruefMeldung(PruefStufe.Info, P + "TAGE_OHNE_ABSCHNITT", zone,
          Groessentext(g), Ganz(luecken)));
      }
      // Boundaries are the first day of every section and the day after every section end, so no
      // plan changes section between two neighbouring boundaries. For example, sections 1–90 and
      // 91–365 give boundaries {1, 91}.
      SortedSet<int> grenzen = [1];
      foreach (GbxmlJahresabschnitt a in teile.Where(static t => t.Plan != null).SelectMany(static t => t.Plan!.Abschnitte)) {
        grenzen.Add(a.Beginn);
        if (a.Ende < 365) grenzen.Add(a.Ende + 1);
      }
      List<int> g0 = grenzen.ToList();
      List<Intervall> perioden = [];
      int gekappt = 0;
      for (int i = 0; i < g0.Count; i++) {
        // Each period runs to the day before the next boundary; the last one runs to day 365.
        int beginn = g0[i], ende = i + 1 < g0.Count ? g0[i + 1] - 1 : 365;
        // The mix is taken at the period's first day and holds for the whole period, because no
        // section starts or ends inside it.
        double[] w = Mischen(teile, beginn, temperatur, faktor);
        gekappt += Begrenzen(g, w);
        // The period name is the first non-blank name among the sections in force on its first
        // day, in part order.
        string? name = teile.Where(static t => t.Plan != null).Select(t => Abschnitt(t.Plan!, beginn)?.Name)
          .FirstOrDefault(static n => !string.IsNullOrWhiteSpace(n));
        // Neighbouring periods merge only if both week values and name match, so equal values
        // under different names stay separate.
        if (perioden.Count > 0 && Gleich(perioden[^1].Woche, w) && perioden[^1].Name == name)
          perioden[^1] = perioden[^1] with { Ende = ende };
        else perioden.Add(new Intervall(beginn, ende, w, name));
      }
      if (gekappt > 0) {
        z.Verdichtet++;
        meldungen.Add(new PruefMeldung(PruefStufe.Einschraenkung, P + "WERTE_BEGRENZT",
          zone, Groessentext(g), Ganz(gekappt)));
      }
      // Hauptperiode: Summe der aufeinanderfolgenden Tage; nur Abweichungen werden ausgeschrieben
      double[] haupt = perioden.GroupBy(static x => Schluessel(x.Woche))
        .OrderByDescending(static gr => gr.Sum(static x => x.Ende - x.Beginn + 1)).First().First().Woche;
      // Periods equal to the main week are dropped whatever their name, so their names do not
      // appear as rules.
      List<Intervall> ausnahmen = perioden.Where(x => !Gleich(x.Woche, haupt)).ToList();
      // Feiertage: Tagesprofil der Feiertage aus den Plänen
      double[]? feiertag = Feiertag(teile, temperatur, faktor, zone, g, z, meldungen);
      // The holiday profile is clamped like the weeks, but its changes are not added to the capped
      // count.
      if (feiertag != null) Begrenzen(g, feiertag);
      // Höchstens 64 Regeln einschließlich der Feiertage; die kürzesten Ausnahmen entfallen
      int maximum = 64 - (feiertag != null ? DbWerte.KOND_FEIERTAGE.Count : 0);
      if (ausnahmen.Count > maximum) {
        // Sorting by length drops the shortest periods first; equal lengths keep day order because
        // OrderBy is stable.
        List<Intervall> entfallend = ausnahmen.OrderBy(static x => x.Ende - x.Beginn)
          .Take(ausnahmen.Count - maximum).ToList();
        ausnahmen = ausnahmen.Except(entfallend).ToList();
        z.Verdichtet++;
        meldungen.Add(new PruefMeldung(PruefStufe.Einschraenkung, P + "PLAN_PERIODEN", zone,
          Groessentext(g), Ganz(entfallend.Count), Ganz(maximum)));
      }
      List<Kalenderregel> regeln = [];
      if (feiertag != null) {
        double[] b = new double[168];
        // The 24-hour holiday profile is repeated for all seven days to form a 168-hour week.
        for (int d = 0; d < 7; d++) Array.Copy(feiertag, 0, b, d * 24, 24);
        for (int i = 0; i < DbWerte.KOND_FEIERTAGE.Count; i++)
          regeln.Add(Kalenderregel.Feiertag(100 + i, KonditionierungsvorlagenSaattabelle.FEIERTAGSNAMEN[i],
            DbWerte.KOND_FEIERTAGE[i], Angabe(b)));
      }
      HashSet<string> namen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
      // Period rules use ids from 310 upward, in period order.
      int id = 310;
      foreach (Intervall x in ausnahmen) {
        // A period carries no load if every hour is off, or, for fraction quantities, zero or
        // below. For fraction quantities such a period becomes a switched-off BETRIEBSPAUSE rule.
        bool ohneLast = x.Woche.All(v => double.IsNaN(v) || (!temperatur && v <= 0));
        string name = ohneLast && !temperatur ? "BETRIEBSPAUSE"
          : (x.Name != null && FERIEN.IsMatch(x.Name) ? "FERIEN" : "ZEITRAUM");
        // The label is the trimmed section name, or a default text, cut to 76 characters.
        string bez = Kuerzen(string.IsNullOrWhiteSpace(x.Name) ? Resource.IMP_GBXML_KOND_ABSCHNITT : x.Name.Trim(), 76);
        string b = bez;
        // Duplicate labels, compared case-insensitively, get " 2", " 3" and so on until they are
        // unique.
        for (int i = 2; !namen.Add(b); i++) b = bez + " " + Ganz(i);
        regeln.Add(Kalenderregel.Zeitraum(id++, name, b, x.Beginn, x.Ende,
          ohneLast && !temperatur ? Kalenderangabe.Abgeschaltet : Angabe(x.Woche)));
      }
      // The main week is the calendar's base entry; the rules describe deviations from it.
      return new Konditionierungskalender(g, Angabe(haupt), nennwert, regeln);
    }

    /// <summary>Gewichtete Mischung der Wochenprofile aller Teile für einen Tag; Temperaturen als Mittelwert,
    /// der Rest multipliziert mit <paramref name="faktor"/>; ein Teil ohne Plan mit 1, ein Plan ohne Abschnitt
    /// des Tages mit seinem Hauptabschnitt.</summary>
    private static double[] Mischen(List<Teil> teile, int tag, bool temperatur, double faktor) {
      double[] w = new double[168];
      double gesamt = teile.Sum(static t => t.Gewicht);
      foreach (Teil t in teile) {
        // A plan with no section for the day falls back to its longest section.
        double[]? p = t.Plan == null ? null : (Abschnitt(t.Plan, tag) ?? Hauptabschnitt(t.Plan)).Woche.Woche();
        // A part without a plan adds its full weight, as fraction 1. A NaN hour in any plan makes
        // that mixed hour NaN.
        for (int i = 0; i < w.Length; i++) w[i] += t.Gewicht * (p == null ? 1 : p[i]);
      }
      // Divides by the total weight. For example, a 200 W part at 0.5 plus a 100 W planless part
      // gives (100 + 100) / 300 ≈ 0.6667. For setpoints this is a weighted mean, with no factor
      // applied.
      for (int i = 0; i < w.Length; i++) w[i] = Math.Round(w[i] / gesamt * (temperatur ? 1 : faktor), 4);
      return w;
    }

    /// <summary>Feiertag: gewichtete Mischung des Feiertagsprofils der Pläne, die eins tragen (die
    /// übrigen hilfsweise mit ihrem Sonntag); <c>null</c>, wenn kein Plan ein Feiertagsprofil trägt.</summary>
    private static double[]? Feiertag(List<Teil> teile, bool temperatur, double faktor, string zone,
      Konditionierungsgroesse g, Zaehler z, List<PruefMeldung> meldungen) {
      List<Teil> wirkend = teile.Where(static t => t.Plan != null).ToList();
      // The holiday profile exists only if at least one effective plan's main section carries one.
      if (!wirkend.Any(static t => Hauptabschnitt(t.Plan!).Woche.Feiertag != null)) return null;
      if (wirkend.Any(static t => Hauptabschnitt(t.Plan!).Woche.Feiertag == null)) {
        z.Verdichtet++;
        meldungen.Add(new PruefMeldung(PruefStufe.Info, P + "FEIERTAG_SONNTAG",
          zone, Groessentext(g)));
      }
      double[] w = new double[24];
      // Planless parts count in the total and add 1 per hour, as in Mischen.
      double gesamt = teile.Sum(static t => t.Gewicht);
      foreach (Teil t in teile) {
        GbxmlWochenplan? wo = t.Plan == null ? null : Hauptabschnitt(t.Plan).Woche;
        // A plan without its own holiday profile uses day 6 of its main week.
        double[]? tagw = wo == null ? null : wo.Feiertag ?? wo.Tag(6);
        for (int i = 0; i < w.Length; i++) w[i] += t.Gewicht * (tagw == null ? 1 : tagw[i]);
      }
      for (int i = 0; i < w.Length; i++) w[i] = Math.Round(w[i] / gesamt * (temperatur ? 1 : faktor), 4);
      return w;
    }

    /// <summary>Abschnitt eines Tages in der Reihenfolge der Datei (spätere Definition gewinnt).</summary>
    private static GbxmlJahresabschnitt? Abschnitt(GbxmlZeitplan p, int tag)
      => p.Abschnitte.LastOrDefault(a => a.Enthaelt(tag));

    /// <summary>
    /// Longest section by day count; on ties the earlier section wins. Aggregate without a seed
    /// throws on a plan with no sections.
    /// </summary>
    private static GbxmlJahresabschnitt Hauptabschnitt(GbxmlZeitplan p)
      => p.Abschnitte.Aggregate((a, b) => b.Tage > a.Tage ? b : a);

    /// <summary>Werte auf die Spanne der Größe begrenzen; Heizsoll unter dem Minimum und Kühlsoll über dem
    /// Maximum werden abgeschaltet; Anzahl der geänderten Werte.</summary>
    private static int Begrenzen(Konditionierungsgroesse g, double[] w) {
      int n = 0;
      double lo = Konditionierungsgroessen.Min(g), hi = Konditionierungsgroessen.Max(g);
      for (int i = 0; i < w.Length; i++) {
        double v = w[i];
        if (double.IsNaN(v)) continue;
        // Heating below the minimum and cooling above the maximum become NaN, meaning off, rather
        // than the bound; every other value is clamped.
        double s = g == Konditionierungsgroesse.Heizsoll && v < lo ? double.NaN
          : g == Konditionierungsgroesse.Kuehlsoll && v > hi ? double.NaN
          : Math.Clamp(v, lo, hi);
        // Equals treats NaN as equal to NaN, so hours that are already off are not counted again.
        if (!s.Equals(v)) { w[i] = s; n++; }
      }
      return n;
    }

    /// <summary>
    /// All NaN gives switched off, one repeated value gives a constant, and anything else gives the
    /// full week profile.
    /// </summary>
    private static Kalenderangabe Angabe(double[] w)
      => w.All(double.IsNaN) ? Kalenderangabe.Abgeschaltet
        : w.All(v => v.Equals(w[0])) ? Kalenderangabe.AusWert(w[0]) : Kalenderangabe.AusWoche(w);

    /// <summary>
    /// Uses Equals instead of ==, so NaN hours compare equal and switched-off periods can merge.
    /// </summary>
    private static bool Gleich(double[] a, double[] b)
      => a.Length == b.Length && a.Zip(b, (x, y) => x.Equals(y)).All(static e => e);

    /// <summary>
    /// The round-trip format keeps full precision, so only identical weeks share a key.
    /// </summary>
    private static string Schluessel(double[] w)
      => string.Join(";", w.Select(static v => v.ToString("R", CultureInfo.InvariantCulture)));

    /// <summary>Zonenlasten aus den Abbildräumen vorbelegen: Licht als Flächenmittel der gesetzten Werte (wo
    /// keiner bestimmt ist, bleibt der bestehende Wert), Wärme und Außenluft je Person als personengewichtetes
    /// Mittel.</summary>
    internal static void Lastfelder(ZoneModel? zone, IEnumerable<AbbildRaum> raeume, double? flaecheM2) {
      if (zone == null) return;
      List<AbbildRaum> alle = (raeume ?? Enumerable.Empty<AbbildRaum>()).Where(static r => r.GbxmlLasten != null).ToList();
      if (alle.Count == 0) return;
      // Uses the given zone area, else the sum of the positive room areas.
      double flaeche = flaecheM2 is > 0 ? flaecheM2.Value
        : alle.Sum(static r => r.FlaecheM2 is > 0 ? r.FlaecheM2.Value : 0);
      List<AbbildRaum> mitLicht = alle.Where(static r => r.LichtWm2 >= 0 && r.FlaecheM2 > 0).ToList();
      // Divides by the zone area rather than the lit rooms' area, so rooms without a light value
      // count as 0 W/m². For example, 10 W/m² on 30 m² in a 60 m² zone gives 5 W/m².
      if (mitLicht.Count > 0 && flaeche > 0) zone.Licht_W_m2 = Math.Round(
        mitLicht.Sum(static r => r.LichtWm2!.Value * r.FlaecheM2!.Value) / flaeche, 3);
      // Always assigned, even to null when no room has a non-latent value.
      zone.Personen_Waerme_W = JePerson(alle, static r =>
        string.Equals(r.GbxmlLasten!.WaermeArt, "Latent", StringComparison.OrdinalIgnoreCase) ? null
        : r.GbxmlLasten!.WaermeJePersonW);
      zone.Aussenluft_Person = JePerson(alle, static r => r.GbxmlLasten!.AussenluftJePersonM3h);
    }

    private static double? JePerson(List<AbbildRaum> raeume, Func<AbbildRaum, double?> wert) {
      // Person count per room, as in Groesse, or 0 when it cannot be derived.
      List<(double Wert, double Personen)> mitWert = raeume.Where(r => wert(r) >= 0).Select(r => (wert(r)!.Value,
        r.Personen ?? (r.FlaecheM2 > 0 && r.FlaecheJePersonM2 > 0 ? r.FlaecheM2!.Value / r.FlaecheJePersonM2!.Value : 0)))
        .ToList();
      if (mitWert.Count == 0) return null;
      double personen = mitWert.Sum(static t => t.Personen);
      // For example, 100 W for 2 persons and 80 W for 6 gives 680 / 8 = 85 W. With no persons at
      // all, the plain average is used.
      return Math.Round(personen > 0 ? mitWert.Sum(static t => t.Wert * t.Personen) / personen
        : mitWert.Average(static t => t.Wert), 3);
    }

    /// <summary>Vergleicht die gebildeten Nennwerte der gbXML-/IFC-Lasten einer Zone mit den Profilkennwerten;
    /// Abweichung über die Toleranz → Hinweis, Wertunterschiede sind keine Fehler.</summary>
    internal static List<PruefMeldung> Profilabgleich(Zonenkonditionierung k, Raumnutzungsprofil profil,
      double? flaecheM2) {
      List<PruefMeldung> meldungen = [];
      // Returns an empty list when an input is missing, the area is not positive, or the record
      // did not come from a gbXML or IFC file.
      if (k == null || profil == null || !(flaecheM2 > 0) || !(k.AusGbxml || k.AusIfcStandard)) return meldungen;
      double flaeche = flaecheM2.Value;
      void Vergleich(Konditionierungsgroesse g, double? profilwert) {
        Groessenkonditionierung? x = k.Groessen.FirstOrDefault(x => x.Groesse == g
          && (x.Herkunft == Konditionierungsherkunft.GbxmlDatei || x.Herkunft == Konditionierungsherkunft.IfcDatei));
        // Prefers the calendar's nominal value over the plain file value.
        double? gemessen = x?.Kalender?.Nennwert ?? x?.NennwertDatei;
        if (!(gemessen > 0) || !(profilwert > 0)) return;
        // For example, a profile value of 700 W allows 35 W; a measured 750 W differs by 50 W and
        // raises a hint.
        if (Math.Abs(gemessen.Value - profilwert.Value) > ABWEICHUNG_HINWEIS * profilwert.Value)
          meldungen.Add(new PruefMeldung(PruefStufe.Info, P + "PROFIL_ABWEICHUNG",
            k.Zone, Groessentext(g), Zahl(gemessen.Value), profil.Bezeichner ?? "", Zahl(Math.Round(profilwert.Value, 1))));
      }
      // Profile heat: area / area per person × heat per person, with 70 W as default; 100 m² at 10
      // m² per person gives 700 W.
      Vergleich(Konditionierungsgroesse.Personen, profil.Personen_Flaeche > 0
        ? flaeche / profil.Personen_Flaeche * (profil.Personen_Waerme ?? 70.0) : null);
      // Profile equipment: W/m² times zone area.
      Vergleich(Konditionierungsgroesse.Geraete, profil.Geraete_Leistung > 0
        ? profil.Geraete_Leistung.Value * flaeche : null);
      return meldungen;
    }

    private static string Groessentext(Konditionierungsgroesse g) => Konditionierungsgroessen.Kennwort(g);

    private static string Kuerzen(string s, int max) => s.Length > max ? s[..max] : s;

    /// <summary>
    /// Up to three decimals, without trailing zeros, in invariant culture.
    /// </summary>
    private static string Zahl(double w) => w.ToString("0.###", CultureInfo.InvariantCulture);

    private static string Ganz(int w) => w.ToString(CultureInfo.InvariantCulture);

    /// <remarks><see cref="Verdichtet"/> zählt die Zusammenfassungen und Kappungen; <see cref="Verworfen"/>
    /// sammelt die Pläne, die in einer Rolle nicht verwendbar sind (Meldung EINSCHRÄNKUNG), je Plan nur
    /// einmal.</remarks>
    private sealed class Zaehler {
      /// <summary>
      /// Shared across all quantities of one zone and reported in Bilden's summary message.
      /// </summary>
      public int Verdichtet;
      /// <summary>
      /// Being a set, it lets Gueltig report each mismatching plan only once.
      /// </summary>
      public readonly HashSet<GbxmlZeitplan> Verworfen = [];
    }

    /// <remarks><see cref="Gewicht"/> teilt den Raumanteil an der Zone mit einer Größe; <see cref="Plan"/> ist
    /// dessen Tagesprofil-Quelle, <c>null</c> heißt konstanter Nennwert je Raum ohne Plan.</remarks>
    private sealed record Teil(double Gewicht, GbxmlZeitplan? Plan);

    /// <remarks>Tage 1–365; Verschmelzung über Woche plus Abschnittsname, die Bezeichnungen kommen für
    /// Zeiträume aller wirkenden Pläne in Betracht.</remarks>
    private sealed record Intervall(int Beginn, int Ende, double[] Woche, string? Name);
  }
}
