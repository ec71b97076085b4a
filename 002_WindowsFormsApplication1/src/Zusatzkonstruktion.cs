/*
 * Picks an existing build-up from a candidate list to stand in for a component. Waehlen first
 * filters candidates by suitability, component kind, construction and boundary condition. It then
 * computes each candidate's U-value and ranks the remaining ones by class fit, relative distance
 * to the target, origin, name and Id. Ersatz turns a hit that carries a model into a detached copy
 * through AlsErsatz; otherwise Rueckfall builds a type build-up instead. Lieferant takes its
 * candidates from a list set by Mit, falling back to the catalog. Disposing the handle from Mit
 * restores the previous list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
namespace WindowsFormsApplication1
{

/// <summary>Ergebnis der Aufbauwahl: gewählter Kandidat, sein U-Wert, der Ziel-U-Wert und der relative Abstand.</summary>
internal sealed record Aufbauwahltreffer(Aufbaukandidat Kandidat, double U, double UZiel, double Abstand, bool InToleranz, string Begruendung);

/// <summary>
/// Wahl eines vorhandenen Aufbaus aus dem Katalog (<c>AufbauzuordnungCtrl.Katalog</c>) für ein Bauteil
/// nach Bauteilart, Bauweise, Randbedingung, Baualtersklasse und Ziel-U-Wert.
/// </summary>
internal static class Aufbauwahl
{
    /// <summary>
    /// Relative U-value tolerance of 15 %. The private limit below is a hair larger, so a distance
    /// that lands on 0.15 with floating-point noise still counts as within.
    /// </summary>
    internal const double TOLERANZ_U = 0.15;

    private const double Toleranzgrenze = 0.150000000001;

    /// <summary>
    /// AsyncLocal keeps the list per asynchronous flow, so concurrent runs each see their own list.
    /// </summary>
    private static readonly AsyncLocal<IReadOnlyList<Aufbaukandidat>> _vorgabe = new AsyncLocal<IReadOnlyList<Aufbaukandidat>>();

    /// <summary>Setzt für den laufenden Ablauf eine Kandidatenliste; das Entsorgen stellt die vorige wieder her.</summary>
    internal static IDisposable Mit(IReadOnlyList<Aufbaukandidat> kandidaten)
    {
        // The previous value is kept so nested scopes restore in order. A null argument becomes an
        // empty list, which makes Lieferant return nothing instead of the catalog.
        var alt = _vorgabe.Value;
        _vorgabe.Value = kandidaten ?? Array.Empty<Aufbaukandidat>();
        return new Rueckstellung(() => _vorgabe.Value = alt);
    }

    /// <summary>
    /// Lower ranks sort first in Waehlen: project entries 0, own or manual 1, imported 2, anything
    /// else 3.
    /// </summary>
    internal static int Herkunftsrang(Aufbaukandidat k)
    {
        if (k.Projekt)
        {
            return 0;
        }

        if (k.Herkunft == "EIGEN" || k.Herkunft == "MANUELL")
        {
            return 1;
        }

        if (k.Herkunft == "IMPORT")
        {
            return 2;
        }

        return 3;
    }

    /// <summary>
    /// Any boundary not listed, such as an adjacent zone, maps to ZONE.
    /// </summary>
    internal static string RandCode(Bauteilrand rand) => rand switch
    {
        Bauteilrand.Aussenluft => "AUSSENLUFT",
        Bauteilrand.Erdreich => "ERDREICH",
        Bauteilrand.Unbeheizt => "UNBEHEIZT",
        _ => "ZONE",
    };

    internal static string Bauweise(Bauteilart art, double neigung, string bauart, bool holz)
    {
        // The && binds tighter than ||, so a floor slab is always horizontal and a ceiling only
        // from tilt 90. Example: a ceiling at 90 with holz and bauart MASSIV is horizontal, so the
        // result is MASSIV, not LEICHT.
        bool waagerecht = art == Bauteilart.Bodenplatte || art == Bauteilart.Decke && neigung >= 90d;
        if (string.Equals(bauart, "LEICHT", StringComparison.Ordinal) || holz && art != Bauteilart.Tuer && !waagerecht)
        {
            return "LEICHT";
        }

        // Any other non-empty bauart gives MASSIV. An empty one gives null, which Waehlen treats
        // as no construction filter.
        if (!string.IsNullOrEmpty(bauart))
        {
            return "MASSIV";
        }

        return null;
    }

    /// <summary>Liegt die Klasse in der Spanne des Kandidaten? <c>null</c>, wenn der Kandidat keine Spanne trägt.</summary>
    internal static bool? InSpanne(Aufbaukandidat k, char klasse)
    {
        char? von = Buchstabe(k.KlasseVon);
        char? bis = Buchstabe(k.KlasseBis);
        if (!von.HasValue && !bis.HasValue)
        {
            return null;
        }

        char gross = char.ToUpperInvariant(klasse);
        // A missing end leaves that side open. With KlasseVon "c" and no KlasseBis, class 'e'
        // gives true and class 'b' gives false.
        return (!von.HasValue || gross >= von.Value) && (!bis.HasValue || gross <= bis.Value);
    }

    private static char? Buchstabe(string s)
    {
        if (!string.IsNullOrWhiteSpace(s))
        {
            // Only the first character after trimming counts, uppercased.
            return char.ToUpperInvariant(s.Trim()[0]);
        }

        return null;
    }

    /// <summary>
    /// This fallback boundary is used by Waehlen only when no filtered candidate has the exact
    /// code. Unheated maps to outside air, and so do walls against ground.
    /// </summary>
    private static string Nachbarrand(Bauteilart art, Bauteilrand rand)
    {
        if (rand == Bauteilrand.Unbeheizt)
        {
            return "AUSSENLUFT";
        }

        if (rand == Bauteilrand.Erdreich && (art == Bauteilart.Aussenwand || art == Bauteilart.Innenwand))
        {
            return "AUSSENLUFT";
        }

        return null;
    }

    internal static bool Geeignet(Aufbaukandidat k)
    {
        // A usable candidate has no unsuitable flag, at least one layer, and is not a type
        // build-up itself.
        return k != null && !k.Ungeeignet && k.Schichten > 0 && string.IsNullOrEmpty(k.Typaufbau);
    }

    internal static Aufbauwahltreffer Waehlen(IEnumerable<Aufbaukandidat> kandidaten, Bauteilart art, Bauteilrand rand, double neigung, string bauart, char? klasse, double uZiel, bool holz, bool immerNaechster, Func<Aufbaukandidat, double?> uAm = null)
    {
        // The negated comparison also rejects a NaN target. Windows and curtain walls are never
        // matched.
        if (kandidaten == null || !(uZiel > 0d) || art == Bauteilart.Fenster || art == Bauteilart.Vorhangfassade)
        {
            return null;
        }

        string artCode = BauteilaufbauCtrlArt(art);
        string bauweise = Bauweise(art, neigung, bauart, holz);
        // Candidates without a kind or construction pass either filter.
        var passend = kandidaten
            .Where(k => Geeignet(k)
                && (k.Bauteilart == null || string.Equals(k.Bauteilart, artCode, StringComparison.Ordinal))
                && (bauweise == null || string.IsNullOrEmpty(k.Bauweise) || string.Equals(k.Bauweise, bauweise, StringComparison.Ordinal)))
            .ToList();

        string randCode = RandCode(rand);
        var raender = new HashSet<string>(StringComparer.Ordinal) { randCode };
        // The neighbour boundary is added only when no exact match exists, so exact and neighbour
        // candidates never compete.
        if (!passend.Any(k => string.Equals(k.Randbedingung, randCode, StringComparison.Ordinal)))
        {
            string nachbar = Nachbarrand(art, rand);
            if (nachbar != null)
            {
                raender.Add(nachbar);
            }
        }

        // By default, candidates with a model are recalculated for this tilt and boundary, and the
        // rest use their stored U.
        uAm ??= k => k.Modell != null ? Ersatzaufbau.U(k.Modell, neigung, rand) : k.U;

        var treffer = new List<(Aufbaukandidat Kandidat, double U, double Abstand, int Klassenrang)>();
        foreach (var k in passend)
        {
            // A candidate with no boundary set passes for any boundary.
            if (!string.IsNullOrEmpty(k.Randbedingung) && !raender.Contains(k.Randbedingung))
            {
                continue;
            }

            double? u = uAm(k);
            if (!u.HasValue || !(u.Value > 0d))
            {
                continue;
            }

            // Example: U 0.28 against target 0.24 gives 0.04 / 0.24 ≈ 0.167. That is over the
            // limit, so the candidate is dropped unless immerNaechster is set.
            double abstand = Math.Abs(u.Value - uZiel) / uZiel;
            if (!immerNaechster && abstand > Toleranzgrenze)
            {
                continue;
            }

            int klassenrang = 0;
            if (klasse.HasValue)
            {
                bool? inSpanne = InSpanne(k, klasse.Value);
                // Rank 0 means inside the span, 1 no span given, 2 outside. Without a class, all
                // candidates rank 0.
                klassenrang = inSpanne == true ? 0 : inSpanne == null ? 1 : 2;
            }

            treffer.Add((k, u.Value, abstand, klassenrang));
        }

        if (treffer.Count == 0)
        {
            return null;
        }

        // Distance is rounded to nine places so float noise cannot outweigh the origin rank. A
        // null name sorts as empty, and Id settles any remaining tie.
        var bester = treffer
            .OrderBy(x => x.Klassenrang)
            .ThenBy(x => Math.Round(x.Abstand, 9))
            .ThenBy(x => Herkunftsrang(x.Kandidat))
            .ThenBy(x => x.Kandidat.Bezeichner ?? "", StringComparer.Ordinal)
            .ThenBy(x => x.Kandidat.Id)
            .First();
        // InToleranz uses the same limit, so with immerNaechster a returned hit may carry false.
        return new Aufbauwahltreffer(bester.Kandidat, bester.U, uZiel, bester.Abstand, bester.Abstand <= Toleranzgrenze,
            Begruendung(bester.Kandidat, klasse, bester.U, uZiel, bester.Abstand));
    }

    private static string BauteilaufbauCtrlArt(Bauteilart art) => art switch
    {
        Bauteilart.Aussenwand => "AUSSENWAND",
        Bauteilart.Innenwand => "INNENWAND",
        Bauteilart.Dach => "DACH",
        Bauteilart.Decke => "DECKE",
        Bauteilart.Bodenplatte => "BODENPLATTE",
        Bauteilart.Tuer => "TUER",
        _ => "SONSTIGES",
    };

    /// <summary>
    /// Chooses among four resource texts: no class, class inside the span, class outside it, or a
    /// candidate without a span. U-values are shown to three decimals and the distance as a whole
    /// percent, so 0.167 appears as 17.
    /// </summary>
    internal static string Begruendung(Aufbaukandidat k, char? klasse, double u, double uZiel, double abstand)
    {
        var kultur = CultureInfo.CurrentCulture;
        string spanne = Spannentext(k);
        string klassentext;
        if (!klasse.HasValue)
        {
            klassentext = MyResource.Resource.IMP_AUFBAUWAHL_KLASSE_KEINE;
        }
        else if (spanne != null)
        {
            klassentext = InSpanne(k, klasse.Value).GetValueOrDefault()
                ? string.Format(kultur, MyResource.Resource.IMP_AUFBAUWAHL_KLASSE, spanne, klasse.Value)
                : string.Format(kultur, MyResource.Resource.IMP_AUFBAUWAHL_KLASSE_FREMD, spanne, klasse.Value);
        }
        else
        {
            klassentext = string.Format(kultur, MyResource.Resource.IMP_AUFBAUWAHL_KLASSE_OHNE, klasse.Value);
        }

        return string.Format(kultur, MyResource.Resource.IMP_AUFBAUWAHL_GEWAEHLT,
            k.Bezeichner,
            klassentext,
            Math.Round(u, 3).ToString("0.###", kultur),
            Math.Round(uZiel, 3).ToString("0.###", kultur),
            Math.Round(100d * abstand, 0).ToString("0", kultur));
    }

    private static string Spannentext(Aufbaukandidat k)
    {
        char? von = Buchstabe(k.KlasseVon);
        char? bis = Buchstabe(k.KlasseBis);
        if (!von.HasValue && !bis.HasValue)
        {
            return null;
        }

        // Equal ends give a single letter. Open ends are shown as A or M, so from C with no end
        // reads C–M.
        if (von == bis)
        {
            return von.ToString();
        }

        return (von?.ToString() ?? "A") + "–" + (bis?.ToString() ?? "M");
    }

    internal static Ersatzergebnis Rueckfall(Bauteilart art, Bauteilrand rand, double neigung, string bauart, char? klasse, double uZiel, bool holz, bool nachNeigung)
    {
        // Lightweight interior walls against unheated space use a fixed type seed. When the light
        // construction came only from holz rather than an explicit LEICHT, the result is flagged
        // TypNachHolzhinweis.
        if (art == Bauteilart.Innenwand && rand == Bauteilrand.Unbeheizt && Bauweise(art, neigung, bauart, holz) == "LEICHT")
        {
            var ergebnis = Ersatzaufbau.Abgleichen(TypaufbauSaattabelle.Zu("IW_UNBEHEIZT_LEICHT"), rand, neigung, uZiel);
            if (ergebnis == null || !holz || string.Equals(bauart, "LEICHT", StringComparison.Ordinal))
            {
                return ergebnis;
            }

            return ergebnis with { Vermerk = ergebnis.Vermerk | Ersatzvermerk.TypNachHolzhinweis };
        }

        return Ersatzaufbau.Bilden(art, rand, neigung, bauart, klasse, uZiel, holz, nachNeigung);
    }

    internal static Ersatzergebnis Ersatz(IEnumerable<Aufbaukandidat> kandidaten, Bauteilart art, Bauteilrand rand, double neigung, string bauart, char? klasse, double uZiel, bool holz, bool nachNeigung)
    {
        // The immerNaechster choice comes from the stored settings.
        return Ersatz(kandidaten, art, rand, neigung, bauart, klasse, uZiel, holz, nachNeigung, EinstellungenCtrl.AufbauwahlImmerNaechsterLesen());
    }

    internal static Ersatzergebnis Ersatz(IEnumerable<Aufbaukandidat> kandidaten, Bauteilart art, Bauteilrand rand, double neigung, string bauart, char? klasse, double uZiel, bool holz, bool nachNeigung, bool immerNaechster)
    {
        var treffer = Waehlen(kandidaten, art, rand, neigung, bauart, klasse, uZiel, holz, immerNaechster);
        // A hit without a model cannot become a build-up, so it falls back exactly like no hit at
        // all.
        if (treffer != null && treffer.Kandidat.Modell != null)
        {
            return AlsErsatz(treffer);
        }

        return Rueckfall(art, rand, neigung, bauart, klasse, uZiel, holz, nachNeigung);
    }

    internal static Ersatzergebnis AlsErsatz(Aufbauwahltreffer t)
    {
        // Works on the result of Kopie, then clears the project link, read-only flag and type
        // link, and marks the origin KATALOG.
        var modell = t.Kandidat.Modell.Kopie();
        modell.ID_Projekt = null;
        modell.ReadOnly = false;
        modell.Typaufbau = null;
        modell.Herkunft = "KATALOG";
        // The seed carries only the kind and name, thickness matching via Daemmdicke, and no
        // layers.
        var saat = new TypaufbauSaat(null, t.Kandidat.Bauteilart, t.Kandidat.Bezeichner ?? "", null, Typabgleich.Daemmdicke, 0, Array.Empty<TypaufbauSchicht>());
        return new Ersatzergebnis(saat, modell, t.UZiel, t.U, saat.Abgleich, null, null, Ersatzvermerk.AusKatalog)
        {
            Katalog = t.Kandidat,
            Begruendung = t.Begruendung,
        };
    }

    /// <summary>Die gesetzte Kandidatenliste, sonst der Katalog; schlägt dessen Laden fehl, eine leere Liste.</summary>
    internal static IReadOnlyList<Aufbaukandidat> Lieferant()
    {
        var vorgabe = _vorgabe.Value;
        // A set list wins even when it is empty.
        if (vorgabe != null)
        {
            return vorgabe;
        }

        try
        {
            return AufbauzuordnungCtrl.Katalog();
        }
        catch (Exception ex) when (ex is not OutOfMemoryException)
        {
            return Array.Empty<Aufbaukandidat>();
        }
    }

    private sealed class Rueckstellung : IDisposable
    {
        private Action _zurueck;

        internal Rueckstellung(Action zurueck)
        {
            _zurueck = zurueck;
        }

        public void Dispose()
        {
            _zurueck?.Invoke();
            // Clearing the action makes any further Dispose calls do nothing.
            _zurueck = null;
        }
    }
}
}
