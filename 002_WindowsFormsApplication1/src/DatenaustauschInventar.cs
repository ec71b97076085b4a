/*
 * Holds the EPOS data-exchange inventory as two static tables that share one key, the datum number
 * Nr. Alle gives each datum its German description, how it is exchanged with gbXML and the gbXML
 * names it maps to. Ifc gives the same numbers their IFC exchange way and IFC names. Both tables
 * list A1 to G4 in the same order with one row per number, so a row of one pairs with the row of
 * equal Nr in the other. JeGruppe derives a count per section letter from Alle.
 */
namespace WindowsFormsApplication1;

/// <summary>
/// One IFC row: Nr pairs it with the Inventardatum of the same Nr, Weg is its exchange way with
/// IFC, and Elemente holds the IFC names, or EPOS-own names where Weg is NurEpos. A row written
/// with no names gets an empty array from params, not null. Record equality compares the Elemente
/// array by reference, so two rows listing the same names are equal only if they share one array.
/// </summary>
internal sealed record IfcEinstufung(string Nr, Austauschweg Weg, params string[] Elemente);

/// <summary>
/// One inventory datum: Nr is the section letter plus a running number (A1, B24), Datum describes
/// the captured quantity, Gbxml is its exchange way with gbXML and Elemente lists the gbXML
/// elements or attributes it maps to. Several quantities can share one row, as in "Breite, Länge".
/// A row with no names gets an empty Elemente array. As with IfcEinstufung, equality compares
/// Elemente by reference.
/// </summary>
internal sealed record Inventardatum(string Nr, string Datum, Austauschweg Gbxml, params string[] Elemente);

/// Das EPOS-Datenaustausch-Inventar: alle Erfassungselemente des Abschnitts A bis G,
/// je Datum die Zuordnung zum Austausch mit gbXML und mit IFC.
internal static class DatenaustauschInventar
{
    /// <summary>
    /// Being expression-bodied, it regroups Alle and builds a new dictionary on every read. The key
    /// is the first character of Nr, so every Nr must be non-empty. With the current rows it yields
    /// A=10, B=24, C=10, D=10, E=7, F=10, G=4, which adds up to the 75 rows of Alle.
    /// </summary>
    internal static IReadOnlyDictionary<char, int> JeGruppe =>
        Alle.GroupBy(d => d.Nr[0]).ToDictionary(g => g.Key, g => g.Count());

    /// <summary>
    /// Rows run section by section, A1 to A10, then B1 to B24, and so on to G4, in the same order
    /// as Ifc. Every OhneElement row names no elements. Element names are not unique across rows:
    /// heatSchedIdRef serves B7, B8 and C1, AirChangesPerHour serves B12 and B13, U-value serves D7
    /// and F1, and Absorptance serves F8 and F9. A lookup by element name can therefore return
    /// several data. NurEpos rows list EPOS-own names, such as Vorheizzeit_H, in place of gbXML
    /// names.
    /// </summary>
    internal static readonly IReadOnlyList<Inventardatum> Alle =
    [
        // datum Gbxml Elemente
        new("A1", "Breite, Länge", Austauschweg.NurGelesen, "Latitude", "Longitude"),
        new("A2", "Klimaregion, Klimazone", Austauschweg.OhneElement),
        new("A3", "Höhe über NN", Austauschweg.OhneElement),
        new("A4", "Nordrichtung", Austauschweg.BeideRichtungen, "CADModelAzimuth"),
        new("A5", "Baujahr, Baualtersklasse", Austauschweg.OhneElement),
        new("A6", "Gebäudeart", Austauschweg.BeideRichtungen, "buildingType"),
        new("A7", "Bauweise, Masseanteil", Austauschweg.OhneElement),
        new("A8", "Wochenendtage", Austauschweg.OhneElement),
        new("A9", "Feiertagsland", Austauschweg.OhneElement),
        new("A10", "Ferien (Perioden FERIEN)", Austauschweg.BeideRichtungen, "YearSchedule", "BeginDate", "EndDate"),

        new("B1", "Bezeichner", Austauschweg.BeideRichtungen, "Name"),
        new("B2", "Nutzfläche", Austauschweg.BeideRichtungen, "Area"),
        new("B3", "Volumen, Raumhöhe", Austauschweg.BeideRichtungen, "Volume"),
        new("B4", "beheizt", Austauschweg.BeideRichtungen, "conditionType"),
        new("B5", "Nutzungsprofil", Austauschweg.NurGelesen, "spaceType"),
        new("B6", "Heizsollwert Tag", Austauschweg.BeideRichtungen, "DesignHeatT"),
        new("B7", "Heizsollwert Nacht", Austauschweg.BeideRichtungen, "heatSchedIdRef"),
        new("B8", "Sollwert Wochenende, Ferien", Austauschweg.BeideRichtungen, "heatSchedIdRef"),
        new("B9", "Kühlsollwert Tag, Nacht", Austauschweg.BeideRichtungen, "DesignCoolT", "coolSchedIdRef"),
        new("B10", "Höchsttemperatur", Austauschweg.NurEpos, "Maximaleraumtemperatur", "Gebaeude_Maximaleraumtemperatur"),
        new("B11", "Heiz- und Kühlleistung höchstens", Austauschweg.NurEpos, "Heizleistung_Max", "Kuehlleistung_Max"),
        new("B12", "Infiltrationsluftwechsel", Austauschweg.BeideRichtungen, "AirChangesPerHour"),
        new("B13", "Nutzerluftwechsel", Austauschweg.BeideRichtungen, "AirChangesPerHour", "airChangesSchedIdRef"),
        new("B14", "Außenluft je Person und je Fläche", Austauschweg.BeideRichtungen, "OAFlowPerPerson"),
        new("B15", "Belegung", Austauschweg.BeideRichtungen, "PeopleNumber"),
        new("B16", "Wärmeabgabe je Person", Austauschweg.BeideRichtungen, "PeopleHeatGain"),
        new("B17", "Geräteleistung", Austauschweg.BeideRichtungen, "EquipPowerPerArea", "equipmentScheduleIdRef"),
        new("B18", "Beleuchtungsleistung", Austauschweg.BeideRichtungen, "LightPowerPerArea", "lightScheduleIdRef"),
        new("B19", "Strahlungsanteil der Heizung", Austauschweg.OhneElement),
        new("B20", "Vorheizzeit", Austauschweg.NurEpos, "Vorheizzeit_H"),
        new("B21", "Übergabe Heizen je Zone", Austauschweg.NurEpos,
            "Uebergabe_Art", "Uebergabe_Exponent", "Uebergabe_Leistung_Nenn", "Auslegung_Vorlauf",
            "Auslegung_Ruecklauf", "Auslegung_Raumtemperatur", "Regler_Proportionalband"),
        new("B22", "Übergabe Kühlen je Zone", Austauschweg.NurEpos,
            "Kuehl_Uebergabe_Art", "Kuehl_Uebergabe_Exponent", "Kuehl_Uebergabe_Leistung_Nenn"),
        new("B23", "Wärmerückgewinnung je Zone", Austauschweg.NurEpos, "Waermerueckgewinnung"),
        new("B24", "Konvektivanteil der inneren Lasten, Regelgröße der Sollwerte (DIN 4108-2 W4), Luftwechsel und Außenabstand der Sommerlüftung (W5)", Austauschweg.OhneElement),

        new("C1", "Kalender Heizsollwert", Austauschweg.BeideRichtungen, "Schedule", "heatSchedIdRef"),
        new("C2", "Kalender Kühlsollwert", Austauschweg.BeideRichtungen, "Schedule", "coolSchedIdRef"),
        new("C3", "Kalender Lüftung", Austauschweg.BeideRichtungen, "Schedule", "airChangesSchedIdRef"),
        new("C4", "Kalender Geräte", Austauschweg.BeideRichtungen, "Schedule", "equipmentScheduleIdRef"),
        new("C5", "Kalender Personen", Austauschweg.BeideRichtungen, "Schedule", "peopleScheduleIdRef"),
        new("C6", "Feiertage", Austauschweg.BeideRichtungen, "dayType"),
        new("C7", "Betriebspause, Heiz- und Kühlperiode", Austauschweg.BeideRichtungen, "YearSchedule", "BeginDate", "EndDate"),
        new("C8", "Zeilenbild", Austauschweg.NurEpos, "Zeile_"),
        new("C9", "benannte Wochen", Austauschweg.NurEpos, "Woche_", "Periodenwoche_", "Feiertagswoche_"),
        new("C10", "Beleuchtungszeitplan", Austauschweg.OhneElement),

        new("D1", "Bauteilart", Austauschweg.BeideRichtungen, "surfaceType"),
        new("D2", "Fläche", Austauschweg.BeideRichtungen, "RectangularGeometry"),
        new("D3", "Neigung", Austauschweg.BeideRichtungen, "Tilt"),
        new("D4", "Azimut", Austauschweg.BeideRichtungen, "Azimuth"),
        new("D5", "Randbedingung", Austauschweg.BeideRichtungen, "AdjacentSpaceId"),
        new("D6", "Nachbarzone, Trennfläche", Austauschweg.BeideRichtungen, "AdjacentSpaceId"),
        new("D7", "U-Wert", Austauschweg.BeideRichtungen, "U-value"),
        new("D8", "ψ·L", Austauschweg.OhneElement),
        new("D9", "Temperaturkorrekturfaktor gegen unbeheizt", Austauschweg.OhneElement),
        new("D10", "Sonnenschutz am Fenster (F_C, Steuerung, Schwelle, Heiztagsregel, Steuerungsart)", Austauschweg.OhneElement),

        new("E1", "Schichtfolge, Dicke", Austauschweg.BeideRichtungen, "LayerId", "Thickness"),
        new("E2", "λ", Austauschweg.BeideRichtungen, "Conductivity"),
        new("E3", "ρ", Austauschweg.BeideRichtungen, "Density"),
        new("E4", "c", Austauschweg.BeideRichtungen, "SpecificHeat"),
        new("E5", "Luftschicht, R der Schicht", Austauschweg.BeideRichtungen, "R-value"),
        new("E6", "inhomogene Abschnitte", Austauschweg.OhneElement),
        new("E7", "Übergangswiderstände", Austauschweg.OhneElement),

        new("F1", "U_w", Austauschweg.BeideRichtungen, "U-value"),
        new("F2", "g-Wert", Austauschweg.BeideRichtungen, "SolarHeatGainCoeff"),
        new("F3", "Rahmenanteil", Austauschweg.OhneElement),
        new("F4", "Verschattung, Sonnenschutz", Austauschweg.OhneElement),
        new("F5", "Lichttransmission", Austauschweg.OhneElement),
        new("F6", "winkelabhängiger g-Wert", Austauschweg.NurGelesen, "SolarHeatGainCoeff"),
        new("F7", "Emissionsgrad der Verglasung", Austauschweg.OhneElement),
        new("F8", "Absorptionsgrad solar der Außenflächen je Bauteil (leer = Vorgabe)", Austauschweg.BeideRichtungen, "Absorptance"),
        new("F9", "langwelliger Emissionsgrad der Außenflächen je Bauteil (leer = Vorgabe)", Austauschweg.BeideRichtungen, "Absorptance"),
        new("F10", "Albedo der Umgebung", Austauschweg.OhneElement),

        new("G1", "Luftströme zwischen Zonen", Austauschweg.NurEpos, "Luftstrom_"),
        new("G2", "Bodenplatte und Randbedingung", Austauschweg.BeideRichtungen, "surfaceType"),
        new("G3", "Umfang P", Austauschweg.NurEpos, "Erdreich_Umfang"),
        new("G4", "wirksamer U-Wert Erdreich, Kellertemperatur", Austauschweg.NurEpos, "Erdreich_U_Wirksam", "Kellertemperatur"),
    ];

    /// <summary>
    /// These one-letter aliases for Austauschweg values keep the Ifc rows short. Being constants,
    /// they are fixed before any static field is set, so declaring them after Alle and before Ifc
    /// does not change initialization.
    /// </summary>
    private const Austauschweg B = Austauschweg.BeideRichtungen;
    private const Austauschweg L = Austauschweg.NurGelesen;
    private const Austauschweg S = Austauschweg.NurGeschrieben;
    private const Austauschweg O = Austauschweg.OhneElement;
    private const Austauschweg E = Austauschweg.NurEpos;

    /// <summary>
    /// Has one row per Nr of Alle, in the same order, so index i of both lists holds the same
    /// datum. The IFC way often differs from the gbXML way. For example, A6 is BeideRichtungen with
    /// buildingType for gbXML but E with Gebaeudeart for IFC. F5 is OhneElement for gbXML but L
    /// with VisibleLightTransmittance here. IFC names repeat across rows too: SpaceTemperature for
    /// B4 and B6, IfcRelSpaceBoundary for D3, D4 and D6, ThermalTransmittance for D7 and F1, and
    /// Woche for B8 and C1 to C5. Both tables are lists, not dictionaries, so finding a row by Nr
    /// means searching the list.
    /// </summary>
    internal static readonly IReadOnlyList<IfcEinstufung> Ifc =
    [
        // Weg Elemente
        new("A1", B, "IfcSite.RefLatitude", "IfcSite.RefLongitude"),
        new("A2", O),
        new("A3", O),
        new("A4", B, "IfcGeometricRepresentationContext.TrueNorth"),
        new("A5", B, "YearOfConstruction"),
        new("A6", E, "Gebaeudeart"),
        new("A7", O),
        new("A8", O),
        new("A9", O),
        new("A10", E, "Periode_"),

        new("B1", B, "IfcSpace.Name"),
        new("B2", B, "NetFloorArea"),
        new("B3", B, "NetVolume", "Height"),
        new("B4", B, "SpaceTemperature"),
        new("B5", E, "Nutzung", "DinNummer"),
        new("B6", B, "SpaceTemperature", "HeatingDryBulb"),
        new("B7", E, "Heizsollwert_Nacht"),
        new("B8", E, "Woche"),
        new("B9", B, "SpaceTemperatureSummerMax", "CoolingDryBulb"),
        new("B10", E, "Maximaleraumtemperatur", "Gebaeude_Maximaleraumtemperatur"),
        new("B11", E, "Heizleistung_Max", "Kuehlleistung_Max"),
        new("B12", E, "LuftwechselInfiltration"),
        new("B13", B, "NaturalVentilationRate"),
        new("B14", E, "AussenluftJePerson"),
        new("B15", B, "OccupancyNumber"),
        new("B16", B, "People"),
        new("B17", B, "EquipmentSensible"),
        new("B18", B, "Lighting", "ArtificialLighting"),
        new("B19", O),
        new("B20", E, "Vorheizzeit_H"),
        new("B21", E, "Uebergabe_Art", "Uebergabe_Exponent", "Uebergabe_Leistung_Nenn", "Auslegung_Vorlauf",
            "Auslegung_Ruecklauf", "Auslegung_Raumtemperatur", "Regler_Proportionalband"),
        new("B22", E, "Kuehl_Uebergabe_Art", "Kuehl_Uebergabe_Exponent", "Kuehl_Uebergabe_Leistung_Nenn"),
        new("B23", E, "Waermerueckgewinnung"),
        new("B24", O),

        new("C1", E, "Woche"),
        new("C2", E, "Woche"),
        new("C3", E, "Woche"),
        new("C4", E, "Nennwert_W", "Woche"),
        new("C5", E, "Nennwert_W", "Woche"),
        new("C6", E, "Periode_"),
        new("C7", E, "Periode_"),
        new("C8", E, "Zeile_"),
        new("C9", E, "Woche_", "Periodenwoche_", "Feiertagswoche_"),
        new("C10", O),

        new("D1", B, "IfcWall", "IfcSlab", "IfcWindow"),
        new("D2", B, "GrossArea"),
        new("D3", B, "IfcRelSpaceBoundary"),
        new("D4", B, "IfcRelSpaceBoundary"),
        new("D5", B, "IsExternal"),
        new("D6", B, "IfcRelSpaceBoundary"),
        new("D7", B, "ThermalTransmittance"),
        new("D8", E, "WaermebrueckeUA"),
        new("D9", O),
        new("D10", O),

        new("E1", B, "IfcMaterialLayerSet", "IfcMaterialLayer.LayerThickness"),
        new("E2", B, "ThermalConductivity"),
        new("E3", B, "MassDensity"),
        new("E4", B, "SpecificHeatCapacity"),
        new("E5", E, "Waermedurchlasswiderstand"),
        new("E6", O),
        new("E7", O),

        new("F1", B, "ThermalTransmittance"),
        new("F2", B, "SolarHeatGainTransmittance"),
        new("F3", B, "GlazingAreaFraction"),
        new("F4", O),
        new("F5", L, "VisibleLightTransmittance"),
        new("F6", O),
        new("F7", O),
        new("F8", E, "AbsorptionsgradSolar"),
        new("F9", E, "Emissionsgrad"),
        new("F10", O),

        new("G1", E, "Luftstrom_"),
        new("G2", B, "IfcSlab", "IsExternal"),
        new("G3", E, "Erdreich_Umfang"),
        new("G4", E, "Erdreich_U_Wirksam", "Kellertemperatur"),
    ];
}
