/*
 * Builds the table of KI entries for the profile dialog, keyed by display name, so that each entry
 * can be read, validated and written without the caller knowing where its value lives. Zone
 * entries read and write the details of a given zone through AngabenVon. Building entries always
 * use the shared building data G and ignore the zone they are handed. Visibility and choice
 * callbacks are evaluated lazily against the currently selected zone (Gewaehlte) or G, so their
 * results follow later edits rather than the state at build time.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;

namespace EPOS.UI.Dialoge.Bedarf
{
  public partial class ZapfprofilDialog : ComponentBase, IDisposable
  {
    /// <summary>Ein Feld der Stufenauswahl: Anzeige und Inhalt.</summary>
    private sealed partial record Einwert;

    /// <summary>
    /// Eine Zeile der KI-Angabenfläche: die Stufe, eine
    /// Beschriftung, die Sichtbarkeit, das Auslesen der
    /// gespeicherten Angabe und das Durchreichen der Eingabe.
    /// </summary>
    private sealed record KiAngabe(ZapfprofilStufe Stufe, bool Zone,
      string Beschriftung, Func<string> Sichtbar,
      Func<ZapfprofilZoneDaten, object> Lesen,
      Func<ZapfprofilZoneDaten, object, string> Setzen,
      Func<IReadOnlyList<(int Id, string Bezeichnung)>> Wahl = null);

    /// <summary>
    /// Die KI-Angaben in der Reihenfolge der Abfragen: erst die
    /// Zonenangaben, dann die Gebäudeangaben.
    /// </summary>
    private Dictionary<string, KiAngabe> AngabenSchirm()
    {
      // Entries are stored by indexer, so a repeated name replaces the earlier entry instead of
      // throwing.
      Dictionary<string, KiAngabe> d =
        new Dictionary<string, KiAngabe>();

      // Adapts a reader over zone details into the record's zone-based reader by resolving
      // AngabenVon(z) on each call; Zone is true for these entries.
      void Zone(string name, ZapfprofilStufe stufe, string label,
        Func<ZapfprofilZonenangabenDaten, object> lesen,
        Func<ZapfprofilZoneDaten, object, string> setzen,
        Func<IReadOnlyList<(int Id, string Bezeichnung)>> wahl =
          null,
        Func<string> sichtbar = null)
      {
        // The setter is forwarded unchanged, so its returned string is whatever KiZahl or KiWahl
        // yields for that input.
        d[name] = new KiAngabe(stufe, true, label, sichtbar,
          z => lesen(AngabenVon(z)), (z, w) => setzen(z, w), wahl);
      }

      // Building entries set Zone to false; both reader and setter drop the zone argument and act
      // on G alone.
      void Geb(string name, ZapfprofilStufe stufe, string label,
        Func<ZapfprofilGebaeudeDaten, object> lesen,
        Func<object, string> setzen,
        Func<IReadOnlyList<(int Id, string Bezeichnung)>> wahl =
          null,
        Func<string> sichtbar = null)
      {
        // lesen(G) reads G when called, not when the table is built, so later changes to G are
        // seen.
        d[name] = new KiAngabe(stufe, false, label, sichtbar,
          z => lesen(G), (z, w) => setzen(w), wahl);
      }

      // Returns null when no zone is selected, otherwise the usage type looked up from that zone's
      // IdNutzungsart.
      ZapfprofilNutzungsartDaten GewaehlteNutzungsart()
      {
        ZapfprofilZoneDaten z = Gewaehlte;
        if (z is null) return null;
        return Nutzungsart(z.IdNutzungsart);
      }

      // Zonenangaben

      Zone("Personen je Wohneinheit", ZapfprofilStufe.Mengengeruest,
        "Personen je Wohneinheit", k => k.PersonenJeWe,
        (z, w) => KiZahl(Texte.LabelPersonenJeWe, w,
          (double?)0, null,
          v => Angabe(z, x => x.PersonenJeWe = v, true)));

      // Like the other unbounded numbers here, only 0 is passed as a bound and null as the other.
      Zone("Wohnfläche je Wohneinheit (m²)",
        ZapfprofilStufe.Mengengeruest,
        "Wohnfläche je WE in m²", k => k.WohnflaecheJeWeM2,
        (z, w) => KiZahl(Texte.LabelWohnflaecheJeWe, w,
          (double?)0, null,
          v => Angabe(z, x => x.WohnflaecheJeWeM2 = v, true)));

      // The choice list and the setter's list are the same Topologien, so offered ids match what
      // KiWahl accepts.
      Zone("Topologie (EQ)", ZapfprofilStufe.SiaComStium,
        "Topologie (EQ)", k => k.IdTopologie,
        (z, w) => KiWahl(
          Texte.LabelTopologie, w, Topologien, false,
          id => TopologieSetzen(z, id)),
        () => Topologien);

      // The reader yields a bool while the choice is a JaNein id: id 0 stores false, any other id
      // stores true.
      Zone("Zirkulationsleitung vorhanden",
        ZapfprofilStufe.SiaStunden,
        "Zirkulationsleitung vorhanden",
        k => k.Zirkulation,
        (z, w) => KiWahl(Texte.LabelZirkulationVorhanden, w, JaNein,
          false, id => Angabe(z,
            x => x.Zirkulation = id != 0, true)),
        () => JaNein);

      // The setter builds the calendar list from the zone being written, while the choice callback
      // uses the selected zone; with no selection it offers KeineEintraege.
      Zone("Kalender", ZapfprofilStufe.Gebaeudetechnik,
        "Kalender", k => k.IdKalender,
        (z, w) => KiWahl(Texte.LabelKalender, w,
          Kalenderwahl(Nutzungsart(z.IdNutzungsart), AngabenVon(z)), false,
          id => KalenderSetzen(z, id)),
        () =>
        {
          ZapfprofilZoneDaten z = Gewaehlte;
          if (z is null) return KeineEintraege;
          return Kalenderwahl(GewaehlteNutzungsart(), AngabenVon(z));
        });

      // Passes 0 and 2.0 as the range arguments, the only zone number here with a second bound.
      Zone("Ferienfaktor", ZapfprofilStufe.SiaBedarf,
        "Ferienfaktor", k => k.Ferienfaktor,
        (z, w) => KiZahl(Texte.LabelFerienfaktor, w,
          (double?)0, 2.0,
          v => Angabe(z, x => x.Ferienfaktor = v, true)));

      Zone("Jahresmesswert (kWh bzw. m³)",
        ZapfprofilStufe.SiaBedarf,
        "Jahresmesswert", k => k.JahresmesswertJeJahr,
        (z, w) => KiZahl(Texte.LabelJahresmesswert, w,
          (double?)0, null, v => MesswertSetzen(z, v)));

      Zone("Einheit des Jahresmesswerts",
        ZapfprofilStufe.SiaBedarf,
        "Einheit des Jahresmesswerts",
        k => k.JahresmesswertEinheit,
        (z, w) => KiWahl(Texte.LabelMesswertEinheit, w,
          Messwerteinheiten, false,
          id => MesswertEinheitSetzen(z, id)),
        () => Messwerteinheiten);

      // Only this choice passes true as KiWahl's fourth argument.
      Zone("Bilanzgrenze des Jahresmesswerts",
        ZapfprofilStufe.SiaBedarf,
        "Bilanzgrenze", k => k.JahresmesswertBilanzgrenze,
        (z, w) => KiWahl(Texte.LabelMesswertGrenze, w,
          Bilanzgrenzen, true,
          id => MesswertGrenzeSetzen(z, id)),
        () => Bilanzgrenzen,
        () =>
        {
          // Null when no zone is selected or its unit is not KubikmeterJeJahr; with m³ it returns
          // the NurMit text tying the boundary to the kWh unit.
          ZapfprofilZoneDaten z = Gewaehlte;
          return z is null ||
            AngabenVon(z).JahresmesswertEinheit !=
              ZapfprofilMesswerteinheit.KubikmeterJeJahr
            ? null
            : ZapfprofilKiRegeln.NurMit(Texte.LabelMesswertGrenze,
                Texte.MesswertKwh);
        });

      Zone("Speicherverlust (kWh/a)",
        ZapfprofilStufe.SiaBedarf,
        "Speicherverlust", k => k.SpeicherverlustKwhJeJahr,
        (z, w) => KiZahl(Texte.LabelSpeicherverlust, w,
          (double?)0, null,
          v => Angabe(z, x => x.SpeicherverlustKwhJeJahr = v, true)),
        sichtbar: () =>
        {
          // Unlike the boundary entry, a missing selection falls through to the NurMit text.
          ZapfprofilZoneDaten z = Gewaehlte;
          if (z is not null)
          {
            ZapfprofilZonenangabenDaten k =
              AngabenVon(z);
            // Example: unit kWh with boundary MitSpeicher gives null; unit m³, or any other
            // boundary, gives the text.
            if (k.JahresmesswertEinheit !=
                  ZapfprofilMesswerteinheit.KubikmeterJeJahr &&
                k.JahresmesswertBilanzgrenze ==
                  ZapfprofilBilanzgrenze.MitSpeicher)
              return null;
          }
          return ZapfprofilKiRegeln.NurMit(
            Texte.LabelSpeicherverlust, Texte.GrenzeSpeicher);
        });

      // KeineStufe entries are free text and skip KiZahl, so nothing validates them.
      Zone("Quelle der Jahreswerte", ZapfprofilStufe.KeineStufe,
        "Quelle der Jahreswerte",
        k => k.JahresmesswertQuelle,
        (z, w) =>
        {
          // A non-string value is stored as an empty string, and false is passed to Angabe where
          // the checked entries pass true.
          Angabe(z,
            x => x.JahresmesswertQuelle = w as string ?? "", false);
          // Returns null as the setter's result, the same as an entry with no message.
          return null;
        });

      Zone("Zeitraum der Jahreswerte", ZapfprofilStufe.KeineStufe,
        "Zeitraum der Jahreswerte",
        k => k.JahresmesswertZeitraum,
        (z, w) =>
        {
          // Same handling as the source entry: non-strings become an empty string.
          Angabe(z,
            x => x.JahresmesswertZeitraum = w as string ?? "", false);
          return null;
        });

      Zone("Tagesbedarf (EQ)", ZapfprofilStufe.SiaBedarf,
        "Tagesbedarf (EQ)", k => k.TagesbedarfEqJeTag,
        (z, w) => KiZahl(Texte.LabelTagesbedarf, w,
          (double?)0, null, v => TagesbedarfSetzen(z, v)));

      // Gebäudeangaben

      Geb("Ladeleistung je Gerät (manuell)",
        ZapfprofilStufe.Gebaeudetechnik,
        "Ladeleistung (manuell)", k => k.LadeleistungManuellKwJeGeraet,
        w => KiZahl(Texte.LabelLadeleistungManuell, w, (double?)0,
          null, LadeleistungSetzen));

      // Passes 0 and 24.0 as the range arguments, the same pair as the start of the window.
      Geb("Ladefenster in Stunden", ZapfprofilStufe.SiaComStium,
        "Ladefenster", k => k.LadefensterH,
        w => KiZahl(Texte.LabelLadefenster, w, (double?)0, 24.0,
          v => Gebaeudeangabe(x => x.LadefensterH = v, true)));

      Geb("Beginn des Ladefensters",
        ZapfprofilStufe.SiaComStium,
        "Beginn des Ladefensters",
        k => k.LadefensterBeginnH,
        w => KiZahl(Texte.LabelLadefensterBeginn, w, (double?)0,
          24.0, v => Gebaeudeangabe(x => x.LadefensterBeginnH = v,
            true)));

      // The enum is cast to int? so the reader returns an id comparable with the
      // Zirkulationsmethoden choice list.
      Geb("Zirkulationsmethode", ZapfprofilStufe.Gebaeudetechnik,
        "Zirkulationsmethode",
        k => (int?)k.ZirkMethode,
        w => KiWahl(Texte.LabelZirkMethode, w, Zirkulationsmethoden,
          false, ZirkMethodeSetzen),
        () => Zirkulationsmethoden);

      // Reads G.ZirkMethode each time it is called, so the result follows the method currently
      // stored.
      string NurBeiMethode(ZapfprofilZirkulationsmethode m,
        string label, string methode)
      {
        // Any method other than m, including an unset one, yields the NurMit text; only a match
        // gives null.
        if (G.ZirkMethode != m)
          return ZapfprofilKiRegeln.NurMit(label, methode);
        return null;
      }

      // Length and loss per metre share the Leitungslaenge condition, so both switch together.
      Geb("Leitungslänge", ZapfprofilStufe.Gebaeudetechnik,
        "Leitungslänge", k => k.ZirkLaengeM,
        w => KiZahl(Texte.LabelZirkLaenge, w, (double?)0, null,
          v => Gebaeudeangabe(x => x.ZirkLaengeM = v, true)),
        sichtbar: () => NurBeiMethode(
          ZapfprofilZirkulationsmethode.Leitungslaenge,
          Texte.LabelZirkLaenge, Texte.ZirkMethodeLaenge));

      Geb("Zirkulationsverlust", ZapfprofilStufe.Gebaeudetechnik,
        "Zirkulationsverlust", k => k.ZirkVerlustWJeM,
        w => KiZahl(Texte.LabelZirkVerlust, w, (double?)0, null,
          v => Gebaeudeangabe(x => x.ZirkVerlustWJeM = v, true)),
        sichtbar: () => NurBeiMethode(
          ZapfprofilZirkulationsmethode.Leitungslaenge,
          Texte.LabelZirkVerlust, Texte.ZirkMethodeLaenge));

      // The caller receives the table; every callback inside it still reads Gewaehlte and G
      // lazily.
      return d;
    }
  }
}
