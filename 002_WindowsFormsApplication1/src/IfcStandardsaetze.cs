/*
 * Maps a room or component of the model onto standard IFC property sets, and sets only values that
 * can be worked out from the given data. Raumsaetze builds a room's sets in a fixed order:
 * occupancy, thermal load, thermal design, then lighting. Each set is kept only if it holds at
 * least one value, and Personenzahl supplies the person count used for the loads. Glasanteil and
 * Optikwerte serve windows and glazing, and every derived number is rounded to STELLEN decimals.
 * DURCHGEREICHT lists the set and property pairs that this class does not fill itself, for
 * checking.
 */
namespace WindowsFormsApplication1;

using System.Collections.Generic;

/// <summary>
/// Baut die standardisierten IFC‑Pset‑Sätze aus den Abbilddaten. Vergeben werden
/// nur Werte, die sich aus den Angaben bestimmen lassen. Die durchgereichten
/// Felder sind hier benannt und zur Prüfung gelistet.
/// </summary>
static class IfcStandardsaetze
{
    // Belegung.
    internal const string BELEGUNG = "Pset_SpaceOccupancyRequirements";
    internal const string BELEGUNG_ART = "OccupancyType";
    internal const string BELEGUNG_ZAHL = "OccupancyNumber";
    /// <summary>
    /// BELEGUNG_SPITZE and BELEGUNG_STUNDEN are not referenced by name in this class; DURCHGEREICHT
    /// repeats their string values as literals.
    /// </summary>
    internal const string BELEGUNG_SPITZE = "OccupancyNumberPeak";
    internal const string BELEGUNG_STUNDEN = "OccupancyTimePerDay";
    internal const string BELEGUNG_FLAECHE = "AreaPerOccupant";

    // Lasten.
    internal const string LAST = "Pset_SpaceThermalLoad";
    internal const string LAST_PERSONEN = "People";
    internal const string LAST_LICHT = "Lighting";
    internal const string LAST_GERAETE = "EquipmentSensible";
    internal const string LAST_GERAETE_LATENT = "EquipmentLatent";
    /// <summary>
    /// Has the same property name as AUSLEGUNG_LUFTWECHSEL, so the two are told apart only by the
    /// set they belong to.
    /// </summary>
    internal const string LAST_LUFTWECHSEL = "AirExchangeRate";

    // Auslegung.
    internal const string AUSLEGUNG = "Pset_SpaceThermalDesign";
    internal const string AUSLEGUNG_HEIZEN = "HeatingDryBulb";
    internal const string AUSLEGUNG_KUEHLEN = "CoolingDryBulb";
    internal const string AUSLEGUNG_LUEFTUNG = "VentilationAirFlowrate";
    internal const string AUSLEGUNG_HEIZLUFT = "HeatingDesignAirflow";
    internal const string AUSLEGUNG_KUEHLLUFT = "CoolingDesignAirflow";
    internal const string AUSLEGUNG_LUFTWECHSEL = "AirExchangeRate";

    // Licht.
    internal const string LICHT = "Pset_SpaceLightingRequirements";
    internal const string LICHT_KUNSTLICHT = "ArtificialLighting";
    internal const string LICHT_BELEUCHTUNGSSTAERKE = "Illuminance";

    // Anforderungen (Sollwerte).
    internal const string SOLLWERTE = "Pset_SpaceThermalRequirements";
    /// <summary>
    /// Raumsaetze builds no SOLLWERTE set; several of these names appear in this class only inside
    /// DURCHGEREICHT.
    /// </summary>
    internal const string SOLL_KUEHLEN = "SpaceTemperatureSummerMax";
    internal const string SOLL_HOECHST = "SpaceTemperatureMax";
    internal const string SOLL_FEUCHTE = "SpaceHumidity";
    internal const string SOLL_NACHTABSENKUNG = "DiscontinuedHeating";
    internal const string SOLL_FREIE_LUEFTUNG = "NaturalVentilation";
    internal const string SOLL_FREIE_LUEFTUNG_RATE = "NaturalVentilationRate";
    internal const string SOLL_MECH_LUEFTUNG = "MechanicalVentilation";
    internal const string SOLL_MECH_LUEFTUNG_RATE = "MechanicalVentilationRate";
    internal const string SOLL_KLIMA = "AirConditioning";

    // Hersteller-Lüftung.
    internal const string HERSTELLER_LUEFTUNGSART = "RoomVentilationType";
    internal const string HERSTELLER_MINDESTLUFTWECHSEL = "RatedMinAirExchangeRate";

    // Eigene Merkmale ohne IFC‑Pset.
    internal const string PELLABEX_AUSSENLUFT_PERSON = "AussenluftJePerson";
    internal const string PELLABEX_WAERME_PERSON = "WaermeJePersonW";
    internal const string PELLABEX_INFILTRATION = "LuftwechselInfiltration";
    internal const string PELLABEX_PERSONEN = "Personen";
    internal const string PELLABEX_GERAETE = "GeraeteWm2";
    internal const string PELLABEX_LICHT = "LichtWm2";
    internal const string PELLABEX_WAERMEBRUECKE = "WaermebrueckeUA";
    internal const string PELLABEX_ABSORPTION = "AbsorptionsgradSolar";
    internal const string PELLABEX_EMISSION = "Emissionsgrad";
    internal const string PELLABEX_WIDERSTAND = "Waermedurchlasswiderstand";
    internal const string PELLABEX_GEBAEUDEART = "Gebaeudeart";

    // Bauteil Fenster (Rahmen‑/Glasanteil).
    internal const string FENSTER = "Pset_WindowCommon";
    internal const string FENSTER_GLASANTEIL = "GlazingAreaFraction";

    // Verglasung.
    internal const string VERGLASUNG = "Pset_DoorWindowGlazingType";
    internal const string VERGLASUNG_U = "ThermalTransmittance";
    internal const string VERGLASUNG_U_WINTER = "ThermalTransmittanceWinter";
    internal const string VERGLASUNG_LICHT = "VisibleLightTransmittance";

    // Optik.
    internal const string OPTIK = "Pset_MaterialOptical";
    /// <summary>
    /// Optikwerte builds a new list on each call with fixed values, reflectance 0.4 and emissivity
    /// 0.9, whatever the glazing is.
    /// </summary>
    internal const string OPTIK_REFLEXION = "SolarReflectanceFront";
    internal const string OPTIK_EMISSION = "ThermalIrEmissivityFront";
    internal const double OPTIK_TOLERANZ = 0.005;                        // 0,5 Prozentpunkte

    // Nachkommastellen gerundeter Werte.
    internal const int STELLEN = 6;

    /// <summary>
    /// Personenzahl: aus der Angabe, sonst aus Fläche je Person.
    /// </summary>
    /// <param name="r">Raum des Abbilds.</param>
    /// <returns>Personenzahl oder leer.</returns>
    internal static double? Personenzahl(AbbildRaum r)
    {
        // An explicit count wins even if it is zero or disagrees with area per person.
        if (r.Personen is double p) return p;
        // Fallback divides floor area by area per person, e.g. 50 m² and 10 m² per person give 5;
        // both must be positive, so a zero is never a divisor and a missing input gives null. The
        // result is not rounded and can be fractional, e.g. 50 / 15 ≈ 3.33.
        if (r.FlaecheJePersonM2 is double fp && fp > 0 && r.FlaecheM2 is double fl && fl > 0)
            return fl / fp;
        return null;
    }

    /// <summary>
    /// Alle Sätze eines Raums als (Pset‑Name, Liste der Werte).
    /// </summary>
    /// <param name="r">Raum des Abbilds.</param>
    /// <returns>Sätze mit Werten.</returns>
    internal static List<(string Pset, List<IfcSatzwert> Werte)> Raumsaetze(AbbildRaum r)
    {
        // A null room gives an empty list.
        var aus = new List<(string Pset, List<IfcSatzwert> Werte)>();
        if (r is null) return aus;

        // Belegung.
        var belegung = new List<IfcSatzwert>();
        // OccupancyNumber uses only the explicit count, not the one derived by Personenzahl, so a
        // room with only area data gets AreaPerOccupant but no occupancy number.
        if (r.Personen is double p)
            belegung.Add(new(BELEGUNG_ZAHL, IfcSatzwertart.Zahl, p));
        if (r.FlaecheJePersonM2 is double fp && fp > 0)
            belegung.Add(new(BELEGUNG_FLAECHE, IfcSatzwertart.Zahl, r.FlaecheJePersonM2));
        Hinzu(aus, BELEGUNG, belegung);

        // Lasten: nur für beheizte Räume.
        var last = new List<IfcSatzwert>();
        double? personen = Personenzahl(r);
        double? waermePerson = r.GbxmlLasten?.WaermeJePersonW;
        // People load is persons × heat per person, e.g. 5 × 100 W = 500 W, rounded to STELLEN
        // decimals. It is skipped when GbxmlLasten or either factor is missing, or when the heat
        // kind is "Latent" in any casing; a null WaermeArt counts as not equal, so the value is
        // still set.
        if (personen is double np && waermePerson is double wp
            && !string.Equals(r.GbxmlLasten?.WaermeArt, "Latent",
                System.StringComparison.OrdinalIgnoreCase))
            last.Add(new(LAST_PERSONEN, IfcSatzwertart.Leistung,
                System.Math.Round(np * wp, STELLEN)));
        // Lighting and equipment loads scale W/m² by floor area, e.g. 8 W/m² × 25 m² = 200 W;
        // without a positive area the entry is left out.
        if (r.LichtWm2 is double lw && r.FlaecheM2 is double fl2 && fl2 > 0)
            last.Add(new(LAST_LICHT, IfcSatzwertart.Leistung,
                System.Math.Round(lw * fl2, STELLEN)));
        if (r.GeraeteWm2 is double gw && r.FlaecheM2 is double fl3 && fl3 > 0)
            last.Add(new(LAST_GERAETE, IfcSatzwertart.Leistung,
                System.Math.Round(gw * fl3, STELLEN)));
        // Loads are computed for every room, but the set is kept only for heated rooms.
        if (r.Beheizt) Hinzu(aus, LAST, last);

        // Auslegung.
        var aus1 = new List<IfcSatzwert>();
        // Design temperatures are passed on as given, without rounding.
        if (r.SollHeizenC is double sh)
            aus1.Add(new(AUSLEGUNG_HEIZEN, IfcSatzwertart.Temperatur, r.SollHeizenC));
        if (r.SollKuehlenC is double sk)
            aus1.Add(new(AUSLEGUNG_KUEHLEN, IfcSatzwertart.Temperatur, r.SollKuehlenC));
        Hinzu(aus, AUSLEGUNG, aus1);

        // Licht: Kunstlicht, sobald eine Lichtlast angegeben ist.
        if (r.LichtWm2 is double) Hinzu(aus, LICHT,
            new List<IfcSatzwert> { new(LICHT_KUNSTLICHT, IfcSatzwertart.Bool, null, null,
                r.LichtWm2 > 0, null), });
        // The lighting set above is added for any given LichtWm2, including 0, in which case
        // ArtificialLighting is false.
        return aus;
    }

    /// <summary>
    /// Glasanteil = 1 − Rahmenanteil.
    /// </summary>
    /// <param name="b">Bauteil des Abbilds.</param>
    /// <returns>Glasanteil oder leer.</returns>
    internal static double? Glasanteil(AbbildBauteil b)
    {
        // A null component, a missing frame fraction or one outside 0..1 gives null; e.g. a frame
        // fraction of 0.25 gives glass 0.75, and a frame fraction of 1 gives 0.
        if (b?.Rahmenanteil is not double ra || ra < 0 || ra > 1) return null;
        return System.Math.Round(1 - ra, STELLEN);
    }

    /// <summary>
    /// Optische Standardwerte für eine Verglasung.
    /// </summary>
    /// <returns>Optikwerte.</returns>
    internal static List<IfcSatzwert> Optikwerte() => new()
    {
        new(OPTIK_REFLEXION, IfcSatzwertart.Zahl,
            System.Math.Round(0.4, STELLEN)),
        new(OPTIK_EMISSION, IfcSatzwertart.Zahl, 0.9),
    };

    /// <summary>
    /// Shared by Raumsaetze for every set, so a set with no values is dropped rather than added
    /// empty.
    /// </summary>
    private static void Hinzu(List<(string, List<IfcSatzwert>)> aus, string satz,
        List<IfcSatzwert> werte)
    {
        if (werte.Count > 0) aus.Add((satz, werte));
    }

    /// <summary>
    /// Durchgereichte, nicht selbst belegte Felder (Prüfung).
    /// </summary>
    internal static readonly IReadOnlyList<(string Pset, string Name)> DURCHGEREICHT =
        new[]
        {
            (BELEGUNG, BELEGUNG_ART), (BELEGUNG, "OccupancyNumberPeak"),
            (BELEGUNG, "OccupancyTimePerDay"),
            (LAST, LAST_GERAETE_LATENT), (LAST, LAST_LUFTWECHSEL),
            (AUSLEGUNG, AUSLEGUNG_HEIZLUFT), (AUSLEGUNG, AUSLEGUNG_KUEHLLUFT),
            (AUSLEGUNG, AUSLEGUNG_LUFTWECHSEL),
            (LICHT, LICHT_BELEUCHTUNGSSTAERKE),
            (SOLLWERTE, SOLL_HOECHST), (SOLLWERTE, SOLL_FEUCHTE),
            (SOLLWERTE, SOLL_FREIE_LUEFTUNG), (SOLLWERTE, SOLL_MECH_LUEFTUNG),
            (SOLLWERTE, SOLL_KLIMA),
        };
}
