/*
 * Works out, for each building field, where its value comes from (hand entry, file, default,
 * inherited by zones, or no effect) and how many zones actually use it. Bilden fills a dictionary
 * through its local Setze helper. Without VDI 6007 it stops early with fixed origins. With VDI
 * 6007 and zones present, it runs each zone through Zonenvorgaben.Bilden and classifies that
 * zone's components with Gruppe. The counts gathered this way decide the origin and display of the
 * four calculation fields.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Ein Bauteilmerkmal aus IFC: Bauteilart, Randbedingung, Zuordnung und ob ein Aufbau vorhanden ist.
/// Der <c>Aufbau</c> wird hier nur als vorhanden/nicht als Schicht benötigt.
/// </summary>
public sealed record Bauteilmerkmal(string Bauteilart, string Randbedingung,
                                    string TrennflaecheZuordnung,
                                    bool MitAufbau,
                                    bool MitGWert);

/// <summary>Die Bauteilmerkmale einer Zone; fehlende Bauteile gelten als leere Liste.</summary>
public sealed record Zonenmerkmale(Zoneneingaben Eingaben,
                                   IReadOnlyList<Bauteilmerkmal> Bauteile);

/// <summary>
/// Zonenzahl is the zone count in VDI 6007 mode and 0 otherwise, because Setze takes it unchanged
/// from Bilden.
/// </summary>
public sealed record Feldauskunft(Gebaeudefeld Feld,
                                  Feldherkunft Herkunft,
                                  Feldanzeige Anzeige,
                                  int Anzahl,
                                  int Zonenzahl)
{
    /// <summary>
    /// Evaluated on each access from the same five fields that make up Einordnung.
    /// </summary>
    public bool IstBeschreibend => Gebaeudefeldherkunft.IstBeschreibend(Feld);
}

/// <summary>
/// Bestimmt für jedes Gebäudefeld, woher sein Wert stammt und wie viele Zonen ihn tatsächlich verwenden.
/// </summary>
public static class Gebaeudefeldherkunft
{
    /// <summary>
    /// The six fields that feed the calculation, as opposed to the five descriptive fields in
    /// Einordnung.
    /// </summary>
    public static readonly IReadOnlyList<Gebaeudefeld> Rechengroessen = new[]
    {
        Gebaeudefeld.Bauweise, Gebaeudefeld.Nutzflaeche, Gebaeudefeld.FlaecheJeNutzer,
        Gebaeudefeld.Fensterdurchlassgrad, Gebaeudefeld.Raumhoehe, Gebaeudefeld.Luftwechselrate
    };

    public static readonly IReadOnlyList<Gebaeudefeld> Einordnung = new[]
    {
        Gebaeudefeld.Gebaeudeart, Gebaeudefeld.Baualtersklasse, Gebaeudefeld.Baujahr,
        Gebaeudefeld.Verwendung, Gebaeudefeld.Energiestandard
    };

    /// <summary>Gebäudefelder, die ein Verfahren beschreibt, kein Rechenwert.</summary>
    public static bool IstBeschreibend(Gebaeudefeld feld) => feld is
        Gebaeudefeld.Gebaeudeart or Gebaeudefeld.Baualtersklasse or Gebaeudefeld.Baujahr or
        Gebaeudefeld.Verwendung or Gebaeudefeld.Energiestandard;

    public static IReadOnlyDictionary<Gebaeudefeld, Feldauskunft> Bilden(
        Gebaeudevorgaben gebaeude,
        bool istVdi6007,
        IReadOnlyList<Zonenmerkmale> zonen,
        double? flaecheJeNutzer = null,
        IReadOnlyCollection<Gebaeudefeld>? ausDatei = null)
    {
        // Null zones are tolerated, but there is nothing to substitute for a missing building.
        if (gebaeude is null) throw new ArgumentNullException(nameof(gebaeude));
        zonen ??= Array.Empty<Zonenmerkmale>();
        // Null entries in zonen are counted here even though the loop skips them, so the zone
        // total passed to Zonenvorgaben.Bilden includes them.
        int zonenzahl = istVdi6007 ? zonen.Count : 0;
        var feldauskunft = new Dictionary<Gebaeudefeld, Feldauskunft>();

        // Einordnung: beschreibend, ohne Wirkung auf die Rechnung
        foreach (var feld in Einordnung) Setze(feld, Feldherkunft.Wirkungslos);

        Setze(Gebaeudefeld.Nutzflaeche, Feldherkunft.Hand);
        // Both a null and a 0 value count as not entered, so the default applies.
        Setze(Gebaeudefeld.FlaecheJeNutzer, flaecheJeNutzer is { } fj && fj != 0
            ? Feldherkunft.Hand
            : Feldherkunft.Vorgabe);

        // The plain method treats the four calculation fields as entered by hand, and Setze turns
        // them into Datei if they were read from the file.
        if (!istVdi6007)
        {
            Setze(Gebaeudefeld.Bauweise, Feldherkunft.Hand);
            Setze(Gebaeudefeld.Fensterdurchlassgrad, Feldherkunft.Hand);
            Setze(Gebaeudefeld.Raumhoehe, Feldherkunft.Hand);
            Setze(Gebaeudefeld.Luftwechselrate, Feldherkunft.Hand);
            return feldauskunft;
        }

        if (zonenzahl == 0)
        {
            // Ohne Zonen keine Bezugsebene: Rückfallwert aus der Vorgabe, ist er leer, bleibt das Feld wirkungslos
            Setze(Gebaeudefeld.Bauweise, Feldherkunft.Hand);
            Setze(Gebaeudefeld.Fensterdurchlassgrad, Feldherkunft.Hand);
            Setze(Gebaeudefeld.Raumhoehe, Feldherkunft.Hand);
            // Here the building-level rates decide the result: a rate that was entered means Hand,
            // a default means Vorgabe, and anything else means the field has no effect.
            Gebaeudemodellvorgaben.WirksamerLuftwechsel(gebaeude.Luftwechselrate,
                gebaeude.LuftwechselInfiltration, gebaeude.LuftwechselNutzer, out var LwAus);
            var LwHerkunft = LwAus switch
            {
                Luftwechselherkunft.Luftwechselrate => Feldherkunft.Hand,
                Luftwechselherkunft.Vorgabe => Feldherkunft.Vorgabe,
                _ => Feldherkunft.Wirkungslos
            };
            Setze(Gebaeudefeld.Luftwechselrate, LwHerkunft);
            return feldauskunft;
        }

        // Zonenzahl > 0: pro Zone die am Gebäude wirksamen Werte
        int raumhoehe = 0, luftwechsel = 0, luftwechselVorgabe = 0, fenster = 0, bauweise = 0;
        foreach (var zone in zonen)
        {
            if (zone is null) continue;
            // A zone without inputs is treated like one with empty default inputs.
            var vg = zone.Eingaben ?? new Zoneneingaben();
            var zw = Zonenvorgaben.Bilden(vg, gebaeude, zonenzahl);

            // Raumhöhe: zählt, wo das Volumen aus der Raumhöhe des Gebäudes abgeleitet wird
            if (zw.Volumen.Herkunft == Vorgabeherkunft.Abgeleitet
                && zw.Raumhoehe.Herkunft == Vorgabeherkunft.Gebaeude)
                raumhoehe++;
            // Luftwechselrate
            Gebaeudemodellvorgaben.WirksamerLuftwechsel(gebaeude.Luftwechselrate,
                zw.LuftwechselInfiltration.Wert, zw.LuftwechselNutzer.Wert, out var zoneLw);
            // A zone counts either toward the entered rate or toward the default, never toward
            // both.
            if (zoneLw == Luftwechselherkunft.Luftwechselrate) luftwechsel++;
            else if (zoneLw == Luftwechselherkunft.Vorgabe) luftwechselVorgabe++;

            // Fensterdurchlassgrad und Bauweise aus den Bauteilen dieser Zone
            bool hatAW = false, awGewertet = false, hatRest = false;
            foreach (var bt in zone.Bauteile ?? Array.Empty<Bauteilmerkmal>())
            {
                if (bt is null) continue;
                switch (Gruppe(bt))
                {
                    case Bauteilgruppe.Fenster:
                        // Counted per window without a g-value rather than per zone: two such
                        // windows in one zone add 2.
                        if (!bt.MitGWert) fenster++;
                        break;
                    case Bauteilgruppe.Innen:
                        hatRest |= bt.MitAufbau;
                        break;
                    default:
                        hatAW = true;
                        awGewertet |= bt.MitAufbau;
                        break;
                }
            }
            // A zone can add up to 2 here. For example, a zone with one outer wall without a
            // structure and no interior components with a structure passes both conditions.
            if (hatAW && !awGewertet) bauweise++;
            if (!hatRest) bauweise++;
        }

        // Only the room height is displayed as a field when zones inherit it; otherwise the
        // fallback is displayed.
        Setze(Gebaeudefeld.Raumhoehe,
            raumhoehe > 0 ? Feldherkunft.Geerbt : Feldherkunft.Wirkungslos,
            raumhoehe > 0 ? Feldanzeige.Feld : Feldanzeige.Rueckfall, raumhoehe);

        var LwResult = luftwechsel + luftwechselVorgabe;
        // A single zone that uses the default is enough to make the origin Vorgabe. Example:
        // counts of 3 and 1 give Vorgabe with a count of 4.
        Setze(Gebaeudefeld.Luftwechselrate,
            LwResult == 0 ? Feldherkunft.Wirkungslos : luftwechselVorgabe > 0 ? Feldherkunft.Vorgabe : Feldherkunft.Geerbt,
            LwResult == 0 ? Feldanzeige.Rueckfall : Feldanzeige.Feld, LwResult);

        // The window transmittance and the construction type are always displayed as fallback,
        // even when zones use them.
        Setze(Gebaeudefeld.Fensterdurchlassgrad,
            fenster > 0 ? Feldherkunft.Geerbt : Feldherkunft.Wirkungslos,
            Feldanzeige.Rueckfall, fenster);

        Setze(Gebaeudefeld.Bauweise,
            bauweise > 0 ? Feldherkunft.Geerbt : Feldherkunft.Wirkungslos,
            Feldanzeige.Rueckfall, bauweise);

        return feldauskunft;

        // Only a Hand origin can become Datei; Vorgabe, Geerbt and Wirkungslos are stored
        // unchanged.
        void Setze(Gebaeudefeld f, Feldherkunft h,
            Feldanzeige a = Feldanzeige.Feld, int n = 0)
        {
            if (h == Feldherkunft.Hand && ausDatei is not null && Enthaelt(ausDatei, f))
                h = Feldherkunft.Datei;
            feldauskunft[f] = new Feldauskunft(f, h, a, n, zonenzahl);
        }
    }

    /// <summary>
    /// Transparency is checked first, so a window with an interior boundary condition still counts
    /// as a window.
    /// </summary>
    private static Bauteilgruppe Gruppe(Bauteilmerkmal b)
    {
        // Fenster erkennt die Bauteilart als transparent
        if (Bauteilzuordnung.IstTransparent(b.Bauteilart)) return Bauteilgruppe.Fenster;
        // Innen: Randbedingung innen, oder an eine Zone grenzend ohne Zuordnung als Außenwand
        var rand = GebaeudeZonenabbildung.RandAusZeile(b.Bauteilart, b.Randbedingung);
        if (rand == Bauteilrand.Innen) return Bauteilgruppe.Innen;
        // The comparison is ordinal, so "aw" or a null assignment on a component bordering a zone
        // makes it an interior component.
        if (rand == Bauteilrand.Zone
            && !string.Equals(b.TrennflaecheZuordnung, "AW", StringComparison.Ordinal))
            return Bauteilgruppe.Innen;
        return Bauteilgruppe.Aussen;
    }

    /// <summary>
    /// A linear search, so any collection type can be passed without relying on a set lookup.
    /// </summary>
    private static bool Enthaelt(IReadOnlyCollection<Gebaeudefeld> menge, Gebaeudefeld f)
    {
        foreach (var e in menge) if (e == f) return true;
        return false;
    }
}
