/*
 * Builds the user-facing texts for building plant settings and keeps, for each building work
 * state, the project-level plant coupling stage and heat-up setting with their loaded baseline.
 * AnlageProjektArbeitsstand is attached to a GebaeudeArbeitsstand through a weak table. Laden sets
 * the baseline once, edits replace Konfig with modified copies, and the change flags compare
 * Konfig against Geladen. AnlageSchreibweg uses those flags to build the confirmation question,
 * then writes through a caller-supplied callback and, on success, makes Konfig the new baseline.
 * AnlageKopplungsstufen turns the stage codes in Waermeuebergabevorgaben.Stufen into names,
 * explanations and list indexes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche
{
    public static class AnlageKopietexte
    {
        /// <summary>
        /// The question part and the usage note are always included, while the three list parts
        /// appear only for non-empty lists; all parts are joined with single spaces.
        /// </summary>
        public static string Vorschau(Uebertragungsplan plan)
        {
            CultureInfo kultur = CultureInfo.CurrentCulture;
            List<string> teile = new List<string>();
            teile.Add(string.Format(kultur, MyResource.Resource.GBB_ANL_KOPIE_FRAGE,
                plan.Ziele.Count, plan.Zonen));
            if (plan.OhneGegenstueck.Count > 0)
            {
                teile.Add(string.Format(kultur, MyResource.Resource.GBB_ANL_KOPIE_FRAGE_OHNE,
                    string.Join(", ", plan.OhneGegenstueck)));
            }
            // Each entry renders as "Zone › Feld 12.35 kW" in the current culture, or without the
            // zone prefix when the zone is null or empty. The query is lazy and is only evaluated
            // by the Join below.
            IEnumerable<string> nichtKopiert = plan.NichtKopiert.Select(f =>
                (string.IsNullOrEmpty(f.Zone) ? "" : f.Zone + " › ") + f.Feld + " " + f.Wert.ToString("0.##", kultur) + " kW");
            if (plan.NichtKopiert.Count > 0)
            {
                teile.Add(string.Format(kultur, MyResource.Resource.GBB_ANL_KOPIE_FRAGE_NICHT,
                    string.Join(", ", nichtKopiert)));
            }
            teile.Add(MyResource.Resource.GBB_ANL_KOPIE_FRAGE_NUTZUNG);
            if (plan.Ausgeschlossen.Count > 0)
            {
                teile.Add(string.Format(kultur, MyResource.Resource.GBB_ANL_KOPIE_FRAGE_AUSGESCHLOSSEN,
                    string.Join(", ", plan.Ausgeschlossen.Select(a => a.Name + " (" + (a.Grund == Gebaeudeausschluss.Tagesbilanz
                        ? MyResource.Resource.GBB_ANL_KOPIE_GRUND_TAGESBILANZ
                        : MyResource.Resource.GBB_ANL_KOPIE_GRUND_OHNE_KOPIE) + ")"))));
            }
            return string.Join(" ", teile);
        }
    }

    public sealed record GebaeudeAnlageKurzstand(string Kurzfassung, GebaeudebereichMarke Marke);

    public sealed record GebaeudeProjektkonfiguration
    {
        public string Stufe { get; init; }
        public Aufheizvorgabe Aufheizen { get; init; } = Aufheizvorgabe.Aus;
        public bool AlleTagesbilanz { get; init; }
        /// <summary>
        /// True only for a non-empty stage other than "AUS".
        /// </summary>
        public bool Koppelt => !string.IsNullOrEmpty(Stufe) && Stufe != "AUS";
    }

    public sealed class AnlageProjektArbeitsstand
    {
        /// <summary>
        /// The table does not keep a building state alive, so its project state goes away together
        /// with its key.
        /// </summary>
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<GebaeudeArbeitsstand, AnlageProjektArbeitsstand>
            STAENDE = new System.Runtime.CompilerServices.ConditionalWeakTable<GebaeudeArbeitsstand, AnlageProjektArbeitsstand>();

        public static AnlageProjektArbeitsstand Zu(GebaeudeArbeitsstand stand)
        {
            // Repeated calls with the same building state return the same instance, created on
            // first use.
            return STAENDE.GetValue(stand, _ => new AnlageProjektArbeitsstand());
        }

        public GebaeudeProjektkonfiguration Konfig { get; set; } = new GebaeudeProjektkonfiguration();
        public GebaeudeProjektkonfiguration Geladen { get; private set; }

        /// <summary>
        /// Normal treats null, "" and "AUS" as the same value, so switching between them is not a
        /// change. Before Laden, Geladen is null and nothing counts as changed.
        /// </summary>
        public bool StufeGeaendert => Geladen is not null && Normal(Konfig.Stufe) != Normal(Geladen.Stufe);
        public bool AufheizenGeaendert => Geladen is not null && !Konfig.Aufheizen.Equals(Geladen.Aufheizen);
        public bool Geaendert => StufeGeaendert || AufheizenGeaendert;

        public void Laden(GebaeudeProjektkonfiguration konfig)
        {
            // Only the first call takes effect, and later calls leave both Konfig and Geladen
            // untouched, so edits made since loading remain.
            if (Geladen is not null) return;
            Geladen = konfig;
            Konfig = konfig;
        }

        public void StufeSetzen(string stufe)
        {
            // The stored stage is normalized, so "AUS" or "" is kept as null.
            Konfig = Konfig with { Stufe = Normal(stufe) };
        }

        public void AufheizenSchalten(bool an)
        {
            Aufheizvorgabe bisher = Konfig.Aufheizen;
            // If the requested state already holds, Konfig keeps the same instance and no change
            // is recorded.
            if (bisher.An == an) return;
            // Switching off rebuilds the setting with every value but the flag carried over,
            // including Vorheizen, so a later switch-on can reuse the same values.
            Konfig = Konfig with
            {
                Aufheizen = an
                    ? bisher.Eingeschaltet()
                    : new Aufheizvorgabe(false, bisher.Bemessung, bisher.AbzugK, bisher.Reserve,
                        bisher.Art, bisher.AufschlagH, bisher.AufschlagProzent).MitVorheizen(bisher.Vorheizen)
            };
        }

        /// <summary>
        /// Once this runs, Geaendert is false until the next edit.
        /// </summary>
        public void Geschrieben() => Geladen = Konfig;

        private static string Normal(string stufe) => string.IsNullOrEmpty(stufe) || stufe == "AUS" ? null : stufe;
    }

    public sealed class AnlageProjektgaben
    {
        public required AnlageProjektArbeitsstand Arbeit { get; init; }
        public string Sperre { get; init; }
        public FahrplanKarteDaten Fahrplan { get; init; }
        public Func<string, string> ErzeugerOeffnen { get; init; }
    }

    public static class AnlageKopplungsstufen
    {
        /// <summary>
        /// Null, "AUS" and any unknown code all map to the off name.
        /// </summary>
        public static string Name(string stufe) => stufe switch
        {
            "AK1" => MyResource.Resource.SIMKONF_ANLAGENKOPPLUNG_AK1,
            "AK2" => MyResource.Resource.SIMKONF_ANLAGENKOPPLUNG_AK2,
            "AK3" => MyResource.Resource.SIMKONF_ANLAGENKOPPLUNG_AK3,
            _ => MyResource.Resource.SIMKONF_ANLAGENKOPPLUNG_AUS
        };

        public static string Herleitung(string stufe)
        {
            // A stage that is not built gets the generic not-built text with its name instead of
            // its own explanation.
            if (!Waermeuebergabevorgaben.StufeGebaut(stufe))
                return string.Format(CultureInfo.CurrentCulture,
                    MyResource.Resource.SIMKONF_HRL_ANLAGENKOPPLUNG_NICHT_GEBAUT, Name(stufe));
            return stufe switch
            {
                "AK1" => MyResource.Resource.SIMKONF_HRL_ANLAGENKOPPLUNG_AK1,
                "AK2" => MyResource.Resource.SIMKONF_HRL_ANLAGENKOPPLUNG_AK2,
                "AK3" => MyResource.Resource.AK3_SIMKONF_HRL_ANLAGENKOPPLUNG,
                _ => MyResource.Resource.SIMKONF_HRL_ANLAGENKOPPLUNG_AUS
            };
        }

        /// <summary>
        /// Index is the position in Stufen. Stages that are not built are still listed, with a
        /// suffix, and Gesperrt returns exactly those positions so a list can disable them.
        /// </summary>
        public static IReadOnlyList<(int Index, string Name)> Eintraege
        {
            get
            {
                List<(int Index, string Name)> liste = new List<(int Index, string Name)>();
                for (int i = 0; i < Waermeuebergabevorgaben.Stufen.Count; i++)
                {
                    string s = Waermeuebergabevorgaben.Stufen[i];
                    string name = Name(s);
                    if (!Waermeuebergabevorgaben.StufeGebaut(s))
                        name = name + " — " + MyResource.Resource.SIMKONF_ANLAGENKOPPLUNG_NICHT_VERFUEGBAR;
                    liste.Add((i, name));
                }
                return liste;
            }
        }

        public static IReadOnlyCollection<int> Gesperrt
        {
            get
            {
                return Enumerable.Range(0, Waermeuebergabevorgaben.Stufen.Count)
                    .Where(i => !Waermeuebergabevorgaben.StufeGebaut(Waermeuebergabevorgaben.Stufen[i])).ToList();
            }
        }

        /// <summary>
        /// An unknown or null code returns 0, which is the same result as the first stage.
        /// </summary>
        public static int Index(string stufe)
        {
            for (int i = 0; i < Waermeuebergabevorgaben.Stufen.Count; i++)
                if (string.Equals(Waermeuebergabevorgaben.Stufen[i], stufe, StringComparison.Ordinal)) return i;
            return 0;
        }

        /// <summary>
        /// Null, negative or out-of-range indexes give null.
        /// </summary>
        public static string AusIndex(int? index)
        {
            return index is int i && i >= 0 && i < Waermeuebergabevorgaben.Stufen.Count
                ? Waermeuebergabevorgaben.Stufen[i] : null;
        }

        public static string Aufheizzeile(Aufheizvorgabe v)
        {
            if (!v.An) return MyResource.Resource.GBB_ANL_AUFH_AUS;
            CultureInfo kultur = CultureInfo.CurrentCulture;
            Vorheizvorgabe vor = v.Vorheizen;
            string verfahren = vor.Verfahren switch
            {
                Aufheizverfahren.Sollwertrampe => MyResource.Resource.SIMKONF_AUFH_VERFAHREN_RAMPE,
                Aufheizverfahren.Vorgabe => MyResource.Resource.SIMKONF_AUFH_VERFAHREN_VORGABE,
                _ => MyResource.Resource.SIMKONF_AUFH_VERFAHREN_BERECHNET
            };
            // The ramp method returns early, without the tolerance and accuracy values.
            if (vor.Verfahren == Aufheizverfahren.Sollwertrampe)
                return string.Format(kultur, MyResource.Resource.GBB_ANL_AUFH_KURZ_RAMPE, verfahren);
            // A missing tolerance defaults to 20. For example, with the percentage type it shows
            // "20 %", and 12.34 with the kW type shows "12.3 kW".
            double toleranz = vor.ToleranzWert ?? 20;
            string toleranzText = vor.Toleranzart == Vorheiztoleranzart.Prozentual
                ? toleranz.ToString("0.#", kultur) + " %"
                : toleranz.ToString("0.#", kultur) + " kW";
            double genauigkeit = vor.GenauigkeitK ?? 1;
            string zeile = string.Format(kultur, MyResource.Resource.GBB_ANL_AUFH_KURZ,
                verfahren, toleranzText, genauigkeit.ToString("0.#", kultur));
            // The overshoot suffix is appended only when fast heat-up is in effect.
            if (vor.SchnellaufheizungWirksam)
                zeile += " · " + string.Format(kultur, MyResource.Resource.GBB_ANL_AUFH_UEBERHOEHUNG,
                    vor.UeberhoehungWirksamK.ToString("0.#", kultur));
            return zeile;
        }
    }

    public sealed class AnlageSchreibweg
    {
        public bool ProjektteilVorgemerkt { get; private set; }

        public static bool BrauchtRueckfrage(AnlageProjektArbeitsstand a, Func<int, GebaeudeProjektkonfiguration, string> schreiben)
        {
            // A question is only needed when a writer exists and the stage or heat-up differs from
            // the loaded baseline.
            return schreiben is not null && a.Geaendert;
        }

        public static string Fragetext(AnlageProjektArbeitsstand a)
        {
            CultureInfo kultur = CultureInfo.CurrentCulture;
            List<string> teile = new List<string>();
            if (a.StufeGeaendert)
            {
                // The first argument is the new stage name and the second is the loaded one. A
                // null loaded stage shows as the off name.
                teile.Add(string.Format(kultur, MyResource.Resource.GBB_ANL_FRAGE_KOPPLUNG,
                    AnlageKopplungsstufen.Name(a.Konfig.Stufe), AnlageKopplungsstufen.Name(a.Geladen?.Stufe)));
            }
            if (a.AufheizenGeaendert)
            {
                teile.Add(a.Konfig.Aufheizen.An
                    ? MyResource.Resource.GBB_ANL_FRAGE_AUFH_AN
                    : MyResource.Resource.GBB_ANL_FRAGE_AUFH_AUS);
            }
            // The changed parts are joined with the "and" resource text. If nothing changed, the
            // joined text is empty.
            return string.Format(kultur, MyResource.Resource.GBB_ANL_FRAGE,
                string.Join(MyResource.Resource.GBB_ANL_FRAGE_UND, teile));
        }

        public void Vormerken(bool ja) => ProjektteilVorgemerkt = ja;

        public string Projektteil(int idProjekt, AnlageProjektArbeitsstand a, Func<int, GebaeudeProjektkonfiguration, string> schreiben)
        {
            // The mark is cleared before writing, so each Vormerken(true) allows at most one write
            // attempt, even when that attempt fails.
            if (!ProjektteilVorgemerkt) return "";
            ProjektteilVorgemerkt = false;
            // A missing writer, or a null result from it, becomes "" and counts as success, so the
            // baseline is updated in both cases.
            string fehler = schreiben?.Invoke(idProjekt, a.Konfig);
            if (fehler is null) fehler = "";
            if (fehler.Length == 0) a.Geschrieben();
            return fehler;
        }

        /// <summary>
        /// The steps run in order and stop at the first false. The optional zwischen and danach
        /// steps count as passed when they are null, so the project part is written only after the
        /// building step, and zwischen if given, have succeeded.
        /// </summary>
        public static bool Schritte(Func<bool> gebaeude, Func<bool> zwischen, Func<bool> projektteil,
            Func<bool> danach = null)
        {
            if (!gebaeude()) return false;
            if (zwischen is not null && !zwischen()) return false;
            if (!projektteil()) return false;
            return danach is null || danach();
        }
    }

    public sealed record AnlageZeile(string Schluessel, ZoneDaten Zone)
    {
        /// <summary>
        /// A row without a zone stands for the whole building.
        /// </summary>
        public bool IstGebaeude => Zone is null;
    }

}
