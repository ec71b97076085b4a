using System.Globalization;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Alle Meldungen eines Arbeitsstands (13 G.2.2, 13A.5.1): Regeln, Modellpruefung,
/// U-Abgleich und Zonenhinweise werden bei jeder Aenderung neu gesammelt, nichts zwischengehalten.
/// </summary>
public static class GebaeudeMeldungen
{
    /// <summary>Reihenfolge der Bereiche in der gesammelten Liste.</summary>
    public static readonly IReadOnlyList<string> BEREICHSFOLGE =
        new[] { "uebersicht", "huelle", "nutzung", "anlage", "pruefen", "simulation" };

    /// <summary>Dateiherkuenfte, deren ausgewiesener U-Wert abgeglichen wird.</summary>
    private static readonly HashSet<string> DATEIHERKUENFTE =
        new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "IFC", "GBXML", "SQPROJ" };

    /// <summary>Toleranz des U-Abgleichs: Abweichung des ausgewiesenen U-Wertes
    /// vom berechneten Aufbau-U-Wert beginnt bei 10 % (Nutzer 19.09.2026).</summary>
    public const double U_ABWEICHUNG_SCHWELLE = 0.1;
    /// <summary>Anker der U-Abgleich-Meldungen; eine Kennung je Aufbau.</summary>
    public const string UABGLEICH_PRAEFIX = "huelle:uabgleich:";
    /// <summary>Anfang eines Ankers auf Bauteile der Huelle.</summary>
    public const string BAUTEILANKER_PRAEFIX = "huelle.bauteile.";

    /// <summary>U-Abgleich (Nutzer 19.09.2026): Bauteile mit Dateiherkunft, deren
    /// ausgewiesener U-Wert von ihrem Aufbau abweicht, je Aufbau eine Meldung in der
    /// Huelle. Die Abweichung ist die groesste unter den Bauteilen desselben Aufbaus;
    /// der Sachstand nennt, auf zwei Stellen gerundet, den Aufbau-U-Wert und die
    /// ausgewiesenen Werte (jeden nur einmal). Der Anker fuehrt in die Zeile des
    /// betroffenen Aufbaus.</summary>
    public static IReadOnlyList<GebaeudeMeldung> UAbgleich(GebaeudeArbeitsstand? s)
    {
        var je = new List<GebaeudeMeldung>();
        if (s is null) return je;
        // Only parts that pass TraegtDateiU reach the grouping, so the null-forgiving reads of
        // UWert and UAufbau below always hold.
        var traeger = (from z in s.Zonen from b in z.Bauteile where TraegtDateiU(b) select b).ToList();
        // Kennung und Anker desselben Aufbaus muessen immer gleich bleiben
        // (Sammlung und Pruefganz richten sich danach, agent13A.md 5.1 G.4); je
        // Aufbau eine Gruppe, mit ihm auch der Anker.
        var ci = CultureInfo.CurrentCulture;
        // Groups are ordered by key so the list order does not depend on the order of the zones.
        foreach (var gruppe in traeger.GroupBy(UAbgleichSchluessel).OrderBy(g => g.Key))
        {
            // The group's message shows the part with the largest deviation. On a tie, the first
            // part in zone order wins.
            var groesste = gruppe.OrderByDescending(Abweichung).First();
            // The 1e-12 margin keeps a deviation of exactly 10 % from dropping out through
            // floating-point error; for example, a stated 1.1 against a build-up value of 1.0
            // gives 0.1000000000000001 or 0.0999999999999999.
            if (Abweichung(groesste) < U_ABWEICHUNG_SCHWELLE - 1e-12) continue;
            var u = groesste.UAufbau!.Value;
            var bau = gruppe.Key.ToString(CultureInfo.InvariantCulture);
            // The fact state is the build-up U-value, then the distinct stated values, ordered and
            // joined invariantly, e.g. "0.25|0.28;0.30". A confirmation holds only while this
            // exact text stays the same.
            var sachstand = Rund(u) + "|" + string.Join(";", gruppe
                .Select(b => Rund(b.UWert!.Value)).Distinct().OrderBy(x => x, StringComparer.Ordinal));
            var art0 = groesste.Bauteilart ?? "";
            var benennung = !string.IsNullOrEmpty(groesste.AufbauText)
                ? WindowsFormsApplication1.BauteilaufbauCtrl.BauteilartText(art0) + " – " + groesste.AufbauText
                : WindowsFormsApplication1.BauteilaufbauCtrl.BauteilartText(art0);
            je.Add(new GebaeudeMeldung(UABGLEICH_PRAEFIX + bau, GebaeudebereichDaten.HUELLE,
                Markenart.Hinweis, string.Format(ci,
                    Resource.GEBG_MELD_HUE_UABGLEICH,
                    u.ToString("0.00", ci),
                    (Abweichung(groesste) * 100).ToString("0", ci),
                    groesste.UWert!.Value.ToString("0.00", ci)), benennung,
                Meldungsquelle.Regel, Resource.GEBG_MELD_HUE_UABGLEICH_ERWARTET,
                GebaeudebereichDaten.HuellAnker(art0, gruppe.Key), true)
            { Sachstand = sachstand });
        }
        return je;
    }

    /// <summary>Ein Bauteil mit Aufbau, positivem Aufbau-U-Wert und einem ausgewiesenen
    /// U-Wert aus einer Datei.</summary>
    public static bool TraegtDateiU(BauteilDaten b) => b.MitAufbau && (b.UAufbau ?? 0) > 0
        && b.UWert.HasValue && b.UHerkunft is { } h && DATEIHERKUENFTE.Contains(h);

    /// <summary>Kennung der U-Abgleich-Meldung eines Bauteils (Nutzer 19.09.2026,
    /// agent13A.md 6.1 A.1 A.5 G.3).</summary>
    public static string UAbgleichKennung(BauteilDaten b)
        => UABGLEICH_PRAEFIX + UAbgleichSchluessel(b).ToString(CultureInfo.InvariantCulture);

    /// <summary>Gruppierung und Kennung des U-Abgleichs derselben Bauteile: je Aufbau
    /// eine Meldung und (13 G.3) eine Kennung; ohne Aufbau gruppiert der
    /// Aufbau-Stammkennwert (negativ).</summary>
    private static int UAbgleichSchluessel(BauteilDaten b) => b.IdAufbau ?? -b.IdAufbauStamm ?? 0;

    /// <summary>
    /// This is the relative deviation, e.g. stated 0.30 against build-up 0.25 gives 0.2, which is
    /// 20 %. TraegtDateiU guarantees a positive build-up value, so the division is never by zero.
    /// </summary>
    private static double Abweichung(BauteilDaten b) => Math.Abs(b.UWert!.Value / b.UAufbau!.Value - 1);
    private static string Rund(double u) => Math.Round(u, 2, MidpointRounding.AwayFromZero)
        .ToString("0.00", CultureInfo.InvariantCulture);

    /// <summary>Meldungen aus den offenen Befunden des Arbeitsstands, je Befund eine
    /// (seg-3-kehr, 13A.5.3 S.3). Die Kennung ist "regel:" mit dem Anker des Befunds;
    /// steht kein Anker bereit, eine laufende Nummer.</summary>
    public static IReadOnlyList<GebaeudeMeldung> AusArbeitsstand(IEnumerable<GebaeudePruefbefund> befunde)
    {
        var antwort = new List<GebaeudeMeldung>();
        if (befunde is null) return antwort;
        var nummer = 0;
        foreach (var befund in befunde)
        {
            // Der Geltungsbereich fuehrt der Anker (seg-3-m10, 13A.3 6 G.1): ohne Anker
            // stuenden Befunde der Anlage sonst in der Huelle (v306 Punkt 3).
            var bereich = BereichDesAnkers(befund.Anker) ?? (befund.Bereich switch
            {
                GebaeudePruefbereich.Lueftung or GebaeudePruefbereich.Kaelteanlage => GebaeudebereichDaten.ANLAGE,
                GebaeudePruefbereich.Nutzung or GebaeudePruefbereich.PlanungGebaeude => GebaeudebereichDaten.NUTZUNG,
                _ => GebaeudebereichDaten.HUELLE
            });
            // Without an anchor the key falls back to a running number. That number depends on the
            // order of the findings, so it is not stable across changes.
            var kennung = "regel:" + (befund.Anker.Length > 0 ? befund.Anker : nummer++.ToString(CultureInfo.InvariantCulture));
            antwort.Add(new GebaeudeMeldung(kennung, bereich, Markenart.Fehler, befund.Meldung,
                befund.Feld, Meldungsquelle.Eingabe, Resource.GEBG_MELD_REGEL_ERWARTET, befund.Anker));
        }
        return antwort;
    }

    /// <summary>Der Geltungsbereich eines Arbeitsstand-Ankers (seg-3-m10): das Stueck vor dem
    /// ersten Punkt, wenn es ein bekannter Bereich ist. <c>null</c>, wenn der Anker nichts
    /// weiterhilft.</summary>
    public static string? BereichDesAnkers(string anker)
    {
        if (string.IsNullOrEmpty(anker)) return null;
        var kopf = anker.IndexOf('.');
        var stueck = kopf < 0 ? anker : anker[..kopf];
        return BEREICHSFOLGE.Contains(stueck) ? stueck : null;
    }

    /// <summary>Meldungen aus der Modellpruefung: je nicht-gruenem Befund eine Meldung.
    /// Befunde mit <see cref="Pruefampel.Rot"/> sind bestaendig und tragen ihren Text als
    /// Sachstand. Die Kennung nennt Gruppe, Code, Zone und Bauteil; doppelte Kennungen
    /// werden durchgezaehlt.</summary>
    public static IReadOnlyList<GebaeudeMeldung> AusModellpruefung(ModellpruefungStand? stand)
    {
        var je = new List<GebaeudeMeldung>();
        if (stand is null) return je;
        var vergeben = new HashSet<string>(StringComparer.Ordinal);
        foreach (var gruppe in stand.Gruppen)
            foreach (var befund in gruppe.Befunde)
            {
                if (befund.Ampel == Pruefampel.Gruen) continue;
                var grund = "modell:" + gruppe.Gruppe + ":"
                    + (befund.Code.Length > 0 ? befund.Code : "befund") + ":"
                    + (befund.IdZone?.ToString(CultureInfo.InvariantCulture) ?? "-") + ":"
                    + (befund.IdBauteil?.ToString(CultureInfo.InvariantCulture) ?? "-");
                var kennung = grund;
                var n = 2;
                while (!vergeben.Add(kennung)) kennung = grund + ":" + (n++).ToString(CultureInfo.InvariantCulture);
                // Geltungsbereich und Anker (13A.5.1 A.4, agent13A.md 5.2.6): Bauteilbefunde der
                // Huelle und des Pruefens fuehren zum Bauteil, Zonenbefunde des Pruefens zur Zone;
                // mit einem Anker stehen Befunde des Pruefens in der Huelle.
                var bereich = GebaeudebereichDaten.BereichDerGruppe(gruppe.Gruppe);
                // Part anchors are made only for the envelope and checking areas with a positive
                // part id. Zone anchors are made only for checking findings.
                var anker = bereich is GebaeudebereichDaten.HUELLE or GebaeudebereichDaten.PRUEFEN && befund.IdBauteil is > 0 and int idb
                    ? BauteilAnker(new[] { idb })
                    : befund.IdZone is > 0 and int idz && bereich == GebaeudebereichDaten.PRUEFEN
                        ? ZonenAnker(idz)
                        : "";
                // A checking finding with an anchor is shown in the envelope, because that is
                // where the anchor leads.
                if (anker.Length > 0 && bereich == GebaeudebereichDaten.PRUEFEN) bereich = GebaeudebereichDaten.HUELLE;
                // Only red findings can be confirmed. Their text serves as the fact state, so a
                // changed text makes the confirmation lapse.
                var bestaendig = befund.Ampel == Pruefampel.Rot;
                je.Add(new GebaeudeMeldung(kennung, bereich,
                    Markenart.Hinweis,
                    befund.Text, befund.Ziel is { Length: > 0 } zi ? zi : gruppe.Name,
                    Meldungsquelle.Regel,
                    befund.HatVorschlag ? befund.Vorschlag : Resource.GEBG_MELD_MODELL_ERWARTET, anker, bestaendig)
                {
                    IdZone = befund.IdZone,
                    IdBauteil = befund.IdBauteil,
                    Sachstand = bestaendig ? befund.Text : ""
                });
            }
        return je;
    }

    /// <summary>Der Anker auf Bauteile der Huelle (Nutzer 19.09.2026, agent13A.md 6.1):
    /// <see cref="BAUTEILANKER_PRAEFIX"/> und die positiven Bauteilkennungen, einmal je
    /// Kennung, aufsteigend und durch Komma getrennt.</summary>
    public static string BauteilAnker(IEnumerable<int> ids)
        => BAUTEILANKER_PRAEFIX + string.Join(",", ids.Where(i => i > 0).Distinct().OrderBy(i => i)
            .Select(i => i.ToString(CultureInfo.InvariantCulture)));

    /// <summary>Anker einer Modellpruefung-Meldung an der Zone (seg-3-l14):
    /// "huelle.zone", die Zonenkennung und ".zone".</summary>
    public static string ZonenAnker(int idZone)
        => "huelle.zone" + idZone.ToString(CultureInfo.InvariantCulture) + ".zone";

    /// <summary>Die Bauteile eines Ankers (<see cref="BauteilAnker"/>); leer, wenn der Anker
    /// keiner ist.</summary>
    public static IReadOnlyList<int> BauteileAusAnker(string anker)
    {
        if (string.IsNullOrEmpty(anker) || !anker.StartsWith(BAUTEILANKER_PRAEFIX, StringComparison.Ordinal))
            return Array.Empty<int>();
        var je = new List<int>();
        // Empty pieces, non-numeric pieces and non-positive ids are skipped without error.
        foreach (var stueck in anker[BAUTEILANKER_PRAEFIX.Length..].Split(',', StringSplitOptions.RemoveEmptyEntries))
            if (int.TryParse(stueck, System.Globalization.NumberStyles.Integer, CultureInfo.InvariantCulture, out var id) && id > 0) je.Add(id);
        return je;
    }

    /// <summary>Buendelschluessel (seg-38d, seg-51a): Modellpruefung-Meldungen je Bereich,
    /// Schwere, Gruppe und Code; als Ziel zaehlt der Aufbau des Bauteils, sonst seine
    /// Stammnummer, sonst sein Aufbautext. Andere Meldungen bleiben einzeln.</summary>
    public static string Buendelschluessel(GebaeudeMeldung m, GebaeudeArbeitsstand? s)
    {
        // Messages that are not model-check messages get a key of their own, so they are never
        // bundled.
        if (!(m.Kennung?.StartsWith("modell:", StringComparison.Ordinal) ?? false)) return "einzeln:" + m.Kennung;
        var teile = m.Kennung!.Split(':');
        // The bundle takes group and code from the key. Any zone, part or counter suffix is
        // ignored, so the same finding on different parts can share a bundle.
        var befund = teile.Length >= 3 ? teile[1] + ":" + teile[2] : m.Kennung;
        var ziel = "-";
        if (m.IdBauteil is int idb)
        {
            var g = s?.Zonen.SelectMany(z => z.Bauteile).FirstOrDefault(x => x.Id == idb);
            // A part that is not in the work state is marked with "?" and its id, so it bundles
            // only with itself.
            ziel = g is null ? "?" + idb.ToString(CultureInfo.InvariantCulture)
                : g.IdAufbau is int idp ? "p" + idp.ToString(CultureInfo.InvariantCulture)
                : g.IdAufbauStamm is int k ? "k" + k.ToString(CultureInfo.InvariantCulture)
                : "ohne:" + g.AufbauText;
        }
        return "modell:" + m.Bereich + ":" + (m.Schwere == Markenart.Fehler ? "f" : "h") + ":" + befund + ":" + ziel;
    }

    public static IReadOnlyList<GebaeudeMeldungsbuendel> Buendeln(IEnumerable<GebaeudeMeldung> meldungen, GebaeudeArbeitsstand? s)
    {
        var je = new List<GebaeudeMeldungsbuendel>();
        var verweis = new Dictionary<string, List<GebaeudeMeldung>>(StringComparer.Ordinal);
        foreach (var m in meldungen)
        {
            var key = Buendelschluessel(m, s);
            // Bundles stay in the order their first message appeared, and the messages inside keep
            // their input order.
            if (!verweis.TryGetValue(key, out var gruppe))
            {
                gruppe = new List<GebaeudeMeldung>();
                verweis[key] = gruppe;
                je.Add(new GebaeudeMeldungsbuendel(key, gruppe));
            }
            gruppe.Add(m);
        }
        return je;
    }

    /// <summary>Zonenhinweise als Meldungen der Huelle (Nutzer 18.09.2026):
    /// je Hinweis einmal, ohne Anker; Herkunft Regel.</summary>
    public static IReadOnlyList<GebaeudeMeldung> AusZonenhinweisen(IEnumerable<string>? hinweise)
    {
        var je = new List<GebaeudeMeldung>();
        if (hinweise is null) return je;
        foreach (var h in hinweise.Where(x => !string.IsNullOrWhiteSpace(x)).Distinct(StringComparer.Ordinal))
            je.Add(new GebaeudeMeldung("zonen:" + h, GebaeudebereichDaten.HUELLE, Markenart.Hinweis, h,
                Resource.GEBG_MELD_ZONEN_WO, Meldungsquelle.Regel, Resource.GEBG_MELD_ZONEN_ERWARTET, ""));
        return je;
    }

    /// <summary>
    /// Die gesammelte Liste in der Meldungsliste (13 G.4.3): eine Kennung erscheint einmal,
    /// je Bereich zuerst die Fehler; bestaetigte Meldungen stehen in einer eigenen Liste.
    /// Ist <paramref name="bestaetigbar"/> nicht gesetzt, ist keine Meldung bestaetigbar.
    /// </summary>
    public static GebaeudeMeldungsliste Sammeln(
        IEnumerable<GebaeudePruefbefund>? regeln, ModellpruefungStand? modellpruefung,
        IEnumerable<string>? zonenhinweise, IEnumerable<GebaeudeMeldung>? huelle,
        IEnumerable<GebaeudeMeldung>? bereichsmeldungen, IReadOnlyDictionary<string, string>? bestaetigt,
        bool bestaetigbar = true)
    {
        var kennungen = new HashSet<string>(StringComparer.Ordinal);
        var alle = new List<GebaeudeMeldung>();
        void Aufnehmen(IEnumerable<GebaeudeMeldung>? quelle)
        {
            if (quelle is null) return;
            // The first message with a given key wins, so the call order below sets precedence. A
            // null key counts as the empty key.
            foreach (var m in quelle) if (m is not null && kennungen.Add(m.Kennung ?? ""))
                alle.Add(bestaetigbar || !m.Bestaetigbar ? m : m with { Bestaetigbar = false });
        }
        // Regeln, Bereichsmeldungen und Huelle vor der Modellpruefung, die Zonenhinweise
        // zuletzt; bei gleicher Kennung gilt die erste (13 G.4.3).
        Aufnehmen(AusArbeitsstand(regeln));
        Aufnehmen(bereichsmeldungen);
        Aufnehmen(huelle);
        Aufnehmen(AusModellpruefung(modellpruefung));
        Aufnehmen(AusZonenhinweisen(zonenhinweise));
        // Rot vor Gelb innerhalb des Bereichs sortieren (v305 / v235): je Bereich zuerst die
        // Fehler, danach die uebrigen; stabile Sortierung nach Bereich, Schwere und Reihe.
        var gesammelt = alle.Select((m, i) => (m, i)).OrderBy(x => Rang(x.m.Bereich))
            .ThenBy(x => x.m.Schwere == Markenart.Fehler ? 0 : 1).ThenBy(x => x.i).Select(x => x.m).ToList();
        // Die Ruhe (v306 Punkt 2): nur bestaetigbare Meldungen, die keine Fehler sind, deren Kennung
        // sich im Bestaetigungsstand findet und deren Sachstand nicht veraltet ist.
        var offen = new List<GebaeudeMeldung>();
        var bestaetigtListe = new List<GebaeudeMeldung>();
        foreach (var m in gesammelt)
        {
            // Errors are never set aside. A confirmation counts only if its stored value equals
            // the current fact state, so an empty fact state matches an empty stored value.
            var gilt = bestaetigbar && m.Bestaetigbar && m.Schwere != Markenart.Fehler
                && bestaetigt is not null && bestaetigt.TryGetValue(m.Kennung, out var wert) && wert == (m.Sachstand ?? "");
            (gilt ? bestaetigtListe : offen).Add(m);
        }
        return new GebaeudeMeldungsliste(offen, bestaetigtListe);
    }

    private static int Rang(string? bereich)
    {
        // ToList builds a new list on every call.
        var i = bereich is null ? -1 : BEREICHSFOLGE.ToList().IndexOf(bereich);
        return i < 0 ? BEREICHSFOLGE.Count : i;
    }
}
