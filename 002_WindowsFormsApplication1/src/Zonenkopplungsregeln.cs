using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1;

/// <summary>Die Regeln, die Zonen eines Gebäudes miteinander koppeln.</summary>
internal static class Zonenkopplungsregeln
{
    /// <summary>Ab dieser Abweichung zwischen oberer und unterer Hüllfläche gilt eine Zone als senkrecht offen.</summary>
    internal const double SENKRECHT_OFFEN_AB = 0.1;

    /// <summary>
    /// Die waagerechten Flächen einer Zone in m²: nach oben (Dach, Decke) und nach unten
    /// (Bodenplatte, Boden) abschließende Hüllflächen und alle waagerechten Flächen zusammen,
    /// auch die innen liegenden.
    /// </summary>
    internal sealed record Huellbilanz(double Oben, double Unten, double Waagerecht)
    {
        /// <summary>Der Unterschied zwischen oben und unten, bezogen auf die größere Seite (0 … 1).</summary>
        public double AbweichungSenkrecht => Math.Max(Oben, Unten) is var m && m > 0 ? Math.Abs(Oben - Unten) / m : 0.0;
    }

    /// <summary>
    /// Die Hüllbilanz der Zone an <paramref name="index"/>: ihre eigenen Bauteile nach ihrer Neigung
    /// (ohne Angabe die der Bauteilart; unter 60° nach oben, über 120° nach unten), dazu gespiegelt
    /// die Bauteile anderer Zonen, die sie als Nachbarzone nennen, solange die Zone zu dieser
    /// Nachbarzone selbst kein Bauteil führt. Bauteile an der Randbedingung INNEN zählen nur zu den
    /// waagerechten Flächen.
    /// </summary>
    internal static Huellbilanz Bilanz(IList<ZoneModel> zonen, int index)
    {
        ZoneModel zone = zonen[index];
        double oben = 0, unten = 0, innen = 0;
        var eigeneNachbarn = new HashSet<int>();
        foreach (BauteilModel b in zone.Bauteile ?? new List<BauteilModel>())
        {
            if (b == null || !(b.Flaeche > 0)) continue;
            if (b.ID_Nachbarzone is int n) eigeneNachbarn.Add(n);
            bool? richtung = Richtung(b, false);
            if (richtung == null) continue;
            if (string.Equals((b.Randbedingung ?? "").Trim(), "INNEN", StringComparison.Ordinal)) innen += b.Flaeche;
            else if (richtung.Value) oben += b.Flaeche;
            else unten += b.Flaeche;
        }
        foreach (ZoneModel nachbar in zonen)
        {
            if (nachbar == null || nachbar.ID == zone.ID || eigeneNachbarn.Contains(nachbar.ID)) continue;
            foreach (BauteilModel b in nachbar.Bauteile ?? new List<BauteilModel>())
            {
                if (b == null || b.ID_Nachbarzone != zone.ID || !(b.Flaeche > 0)) continue;
                bool? richtung = Richtung(b, true);
                if (richtung == true) oben += b.Flaeche;
                else if (richtung == false) unten += b.Flaeche;
            }
        }
        return new Huellbilanz(oben, unten, oben + unten + innen);
    }

    /// <summary>Ob die obere und die untere Hüllfläche um mindestens <see cref="SENKRECHT_OFFEN_AB"/> auseinanderliegen.</summary>
    internal static bool SenkrechtOffen(Huellbilanz bilanz) => bilanz.AbweichungSenkrecht >= SENKRECHT_OFFEN_AB - 1e-12;

    /// <summary>Der Listenplatz der Zone mit der Id; -1 ohne sie.</summary>
    internal static int Index(IList<ZoneModel> zonen, int id)
    {
        for (int i = 0; i < zonen.Count; i++)
            if (zonen[i] != null && zonen[i].ID == id) return i;
        return -1;
    }

    /// <summary>
    /// Nach oben (true), nach unten (false) oder senkrecht (null); gespiegelt für die Sicht der
    /// Nachbarzone.
    /// </summary>
    private static bool? Richtung(BauteilModel b, bool gespiegelt)
    {
        double neigung = b.Neigung ?? GebaeudeZonenCtrl.NeigungVorgabe(b.Bauteilart);
        if (gespiegelt) neigung = 180 - neigung;
        double cos = Math.Cos(neigung * Math.PI / 180);
        return cos > 0.5 ? true : cos < -0.5 ? false : null;
    }

    /// <summary>Ein Luftstrom zwischen zwei Zonen (Volumenstrom in m³/h).</summary>
    internal sealed record Luftstromangabe(int IdZoneA, int IdZoneB, double Volumenstrom);

    /// <summary>
    /// Prüft die Luftströme gegen die Zonen des Gebäudes: jeder Strom verbindet zwei verschiedene
    /// bekannte Zonen und trägt einen endlichen Volumenstrom über 0. Die Meldung nennt den ersten
    /// Strom mit Einwand (von 1 an gezählt); <c>null</c> heißt ohne Einwand.
    /// </summary>
    internal static string? LuftstroemePruefen(IReadOnlyList<(int Id, string Bezeichner)> zonen, IEnumerable<Luftstromangabe> stroeme)
    {
        var bekannt = new HashSet<int>((zonen ?? Array.Empty<(int, string)>()).Select(z => z.Id));
        int nummer = 0;
        foreach (Luftstromangabe s in stroeme ?? Enumerable.Empty<Luftstromangabe>())
        {
            nummer++;
            if (s.IdZoneA == s.IdZoneB || !bekannt.Contains(s.IdZoneA) || !bekannt.Contains(s.IdZoneB))
                return string.Format(CultureInfo.CurrentCulture, Resource.SIMENG_G6_LUFTSTROM_ZONE, nummer);
            if (!(s.Volumenstrom > 0) || double.IsInfinity(s.Volumenstrom))
                return string.Format(CultureInfo.CurrentCulture, Resource.SIMENG_G6_LUFTSTROM_WERT, nummer, s.Volumenstrom);
        }
        return null;
    }
}
