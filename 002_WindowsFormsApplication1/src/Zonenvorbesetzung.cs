using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>Die aus der Raumnutzung abgeleitete Vorbelegung des Zonenplans.
///
/// <para>Der Zonenplan trägt je Zone ein Raumnutzungsprofil und dessen Herkunft. Die
/// Vorbelegung setzt beides aus der Gebäudeart oder aus einer Dinnummer, aber nur dort, wo der
/// Benutzer noch nichts eingerichtet hat (Zone trägt weder Profil noch Herkunft).</para>
/// </summary>
internal static class Zonenvorbesetzung
{
    /// <summary>Kennung der Vorgabequelle, wenn das Profil über die Dinnummer gefunden
    /// wurde.</summary>
    internal const string VORGABE_DIN = "VORGABE_DIN_NUMMER";

    /// <summary>Kennung der Vorgabequelle, wenn das Profil über die Gebäudeart gefunden
    /// wurde.</summary>
    internal const string VORGABE_GEBAEUDEART = "VORGABE_GEBAEUDEART";

    /// <summary>
    /// Gebäudeart → Kennung des Raumtyps, den die Vorlage für die Zone verwendet.
    ///
    /// <para>Wo für eine Gebäudeart nichts steht, wird die Vorbelegung beendet, statt eine
    /// andere Art zu raten.</para>
    /// </summary>
    internal static readonly IReadOnlyDictionary<string, string> KENNUNG_JE_GEBAEUDEART =
        new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["Einfamilienhaus"] = "WOHNEN",
            ["Mehrfamilienhaus"] = "WOHNEN",
            ["kleines Mehrfamilienhaus"] = "WOHNEN",
            ["grosses Mehrfamilienhaus"] = "WOHNEN",
            ["Reiheneckhaus"] = "WOHNEN",
            ["Reihenmittelhaus"] = "WOHNEN",
            ["Wohnblock"] = "WOHNEN",
            ["Schule"] = "SCHULE",
            ["Verwaltung"] = "BUERO",
            ["Verwaltungsgebäude"] = "BUERO",
        };

    /// <summary>Kennung des Raumtyps, den die Gebäudeart-Vorlage für die Zone verwendet.
    /// <c>null</c>, wenn die Gebäudeart nicht belegt ist.</summary>
    internal static string KennungAusGebaeudeart(string gebaeudeart)
        => string.IsNullOrEmpty(gebaeudeart?.Trim()) ? null
            : KENNUNG_JE_GEBAEUDEART.TryGetValue(gebaeudeart.Trim(), out var kennung) ? kennung : null;

    /// <summary>Profil aus der Gebäudeart, aufgelöst über den Katalog der Vorbelegung
    /// (ersatzweise die Vorgabe).</summary>
    internal static Planprofil AusGebaeudeart(Raumnutzungsvorbelegung vorbelegung, string gebaeudeart)
        => (vorbelegung ?? Raumnutzungsvorbelegung.Vorgabe).AusKennung(KennungAusGebaeudeart(gebaeudeart));

    /// <summary>
    /// Profil und Vorgabequelle: Ist eine Dinnummer angegeben und steht ihr Profil im Katalog,
    /// wird dieses verwendet. Sonst gilt das Profil aus der Gebäudeart; fehlt auch das, sind
    /// beide Werte <c>null</c>.
    /// </summary>
    internal static (Planprofil profil, Profilquelle quelle) Vorgabe(
        Raumnutzungsvorbelegung vorbelegung, int? dinNummer, string gebaeudeart)
    {
        // A null Vorbelegung falls back to the default catalog, so both lookups below use the same
        // catalog.
        var katalog = vorbelegung ?? Raumnutzungsvorbelegung.Vorgabe;
        // A DIN number wins only if its profile is in the catalog; otherwise the building type
        // decides.
        if (dinNummer.HasValue && katalog.AusDinNummer(dinNummer) is { NichtImKatalog: false } je)
            return (je, new Profilquelle(VORGABE_DIN, dinNummer.Value.ToString(
                System.Globalization.CultureInfo.InvariantCulture)));
        // A building type of " schule " still finds "SCHULE", because the lookup trims and ignores
        // case; the source records it trimmed.
        var nachArt = AusGebaeudeart(katalog, gebaeudeart);
        return nachArt != null
            ? (nachArt, new Profilquelle(VORGABE_GEBAEUDEART, gebaeudeart.Trim()))
            : (null, null);
    }

    /// <summary>Legt allen beheizten Zonen mit Räumen, die noch weder Profil noch Herkunft
    /// tragen, das Profil aus der Gebäudeart auf. Liefert die Anzahl der belegten Zonen;
    /// <c>0</c>, wenn die Gebäudeart nicht belegt ist oder der Katalog kein Profil dazu
    /// kennt.</summary>
    internal static int Anwenden(Zonenplan plan, string gebaeudeart)
    {
        // Stops before the balance is computed when the building type has no entry in the table.
        if (plan == null || KennungAusGebaeudeart(gebaeudeart) == null) return 0;
        // No DIN number is passed, so only the building type can supply the profile.
        var (profil, quelle) = Vorgabe(plan.Vorbelegung, null, gebaeudeart);
        if (profil == null) return 0;

        // Belegt werden nur Zonen, die laut Bilanz beheizt sind und Räume haben.
        var berechenbar = plan.Bilanz().ToDictionary(
            z => z.Schluessel, z => z.Beheizt.GetValueOrDefault() && z.Raeume > 0, StringComparer.Ordinal);

        // Eine Zone mit eingerichtetem Datum — Profil oder Herkunft gesetzt — bleibt unberührt.
        var belegt = 0;
        foreach (var zone in plan.Zonen)
        {
            // Zones already set by the user stay untouched, so a second call on the same plan
            // returns 0.
            if (zone.Profil != null || zone.Quelle != null) continue;
            // A zone that has no entry in the balance is skipped like an unheated one.
            if (!berechenbar.TryGetValue(zone.Schluessel, out var ausgerechnet) || !ausgerechnet)
                continue;
            // Every assigned zone gets the same profile and source instance.
            zone.Profil = profil;
            zone.Quelle = quelle;
            belegt++;
        }
        return belegt;
    }

    /// <summary>Ob die Quelle aus der Vorbelegung stammt (Dinnummer oder Gebäudeart).</summary>
    internal static bool IstVorgabe(Profilquelle quelle) => quelle != null
                                                            && (quelle.Art == VORGABE_DIN || quelle.Art == VORGABE_GEBAEUDEART);

    /// <summary>Die für eine Sollwert-Größe wirksame Besetzung.
    ///
    /// <list type="bullet">
    ///   <item>Heiz- und Kühlsollwert einer unbeheizten Zone gelten als unbeheizt.</item>
    ///   <item>Sonst gehen Ganglinie vor Dateiwert vor Profilwert; ohne diese gilt der
    ///     Gebäudewert.</item>
    /// </list></summary>
    internal static Zonenbesetzung Wirksam(
        Konditionierungsgroesse groesse, bool beheizt, bool ganglinie, bool dateiwert, bool profilwert)
    {
        // Being unheated overrides only the heating and cooling setpoints; every other quantity
        // follows the order below.
        if (!beheizt && (groesse == Konditionierungsgroesse.Heizsoll || groesse == Konditionierungsgroesse.Kuehlsoll))
            return Zonenbesetzung.Unbeheizt;
        if (ganglinie)
            return Zonenbesetzung.Ganglinie;
        if (dateiwert)
            return Zonenbesetzung.Datei;
        return profilwert ? Zonenbesetzung.Profil : Zonenbesetzung.Gebaeude;
    }

    /// <summary>Die wirksame Besetzung je Sollwert-Größe.</summary>
    internal static IReadOnlyList<(Konditionierungsgroesse groesse, Zonenbesetzung besetzung)> JeGroesse(
        Zonenkonditionierung datei, Raumnutzungsprofil profil, bool beheizt)
    {
        // The profile generator runs once here instead of once per quantity.
        var ohneProfilwert = new HashSet<Konditionierungsgroesse>(OhneKennwert(profil));
        var ZonenlinienEintraege = new List<(Konditionierungsgroesse groesse, Zonenbesetzung besetzung)>();
        // Produces exactly one entry per quantity, in the order of Konditionierungsgroessen.Alle.
        foreach (var g in Konditionierungsgroessen.Alle)
        {
            var geladen = datei?.Groessen.FirstOrDefault(x => x.Groesse == g);
            // An entry with origin Keine counts as no file value, and the check also makes the
            // geladen accesses below non-null.
            var dateiwert = geladen is { Herkunft: not Konditionierungsherkunft.Vorlage };
            // A calendar makes the quantity a time curve; otherwise it needs at least one default
            // to count as a file value.
            ZonenlinienEintraege.Add((g, Wirksam(g, beheizt,
                dateiwert && geladen.Kalender != null, dateiwert && geladen.Vorgaben.Count > 0,
                profil != null && !ohneProfilwert.Contains(g))));
        }
        return ZonenlinienEintraege;
    }

    /// <summary>Die Sollwert-Größen, für die das Raumnutzungsprofil keinen Wert trägt. Leer,
    /// wenn kein Profil angegeben ist.</summary>
    internal static IReadOnlyList<Konditionierungsgroesse> OhneKennwert(Raumnutzungsprofil profil)
        => profil == null
            ? Array.Empty<Konditionierungsgroesse>()
            : Raumnutzungsgenerator.Erzeugen(profil)
                .Where(g => g.Weg == Raumnutzungsweg.Keiner)
                .Select(g => g.Groesse)
                .ToList();
}
