/*
 * Defines the fixed set of chart color roles as static instances, each carrying a key name, a
 * display name and a built-in opaque default color. The private constructor means the static
 * fields are the only roles. Farbpalette keys its dictionary by these instances, and since the
 * class does not override Equals, it looks them up by reference. GRUPPEN lists the roles that the
 * settings can change: Farbpalette builds its defaults from UNBENANNT plus every role in it, and
 * Diagrammfarben.Rolle finds roles for saved text only by searching it. UNBENANNT stays outside
 * the groups, so it cannot be set from saved text, but it is the fallback color for unknown roles.
 */
namespace WindowsFormsApplication1.Zeichnung;

/// <summary>
/// Die Rolle einer Farbe im Diagramm (Bedarf, Wärmepumpe, Raster ...). Die Farbe selbst steht in der
/// <see cref="Farbpalette"/>; die Rolle trägt ihren Namen, ihren Anzeigenamen und ihre eingebaute Farbe.
/// </summary>
public sealed class Farbrolle
{
    /// <summary>
    /// Only the static fields below call this, so the set of roles is closed. Two roles are never
    /// equal unless they are the same field, even when their name and color match.
    /// </summary>
    private Farbrolle(string name, string anzeigename, Farbe vorgabe)
    {
        // Name is the key in saved text such as "BEDARF=#C0392B". Diagrammfarben.Werte splits
        // entries at ';' and at line breaks, and cuts the key at the first '=', so a name holding
        // any of these characters could never be read back. Renaming a role leaves its old saved
        // entries unmatched; Farbpalette.AusText then drops them and keeps the default.
        Name = name;
        // Display names need not be unique. HEIZWAERME and GEB_HEIZWAERME both show "Heizwärme",
        // and GEB_SPEICHER and GEB_P_SPEICHER both show "Speicherung", so only Name identifies a
        // role.
        Anzeigename = anzeigename;
        // Every role here is built from three channels, so its default alpha is the record default
        // of 255. Farbpalette.AusText reuses this alpha for saved colors. For example,
        // "bedarf=#ff0000" is uppercased by Werte, matched to BEDARF ignoring case, and read by
        // Lies as Farbe(255, 0, 0, 255).
        Vorgabe = vorgabe;
    }

    /// <summary>Der feste Name der Rolle, zugleich ihr Schlüssel in den gespeicherten Farben.</summary>
    public string Name { get; }

    /// <summary>Der Name der Rolle für die Oberfläche.</summary>
    internal string Anzeigename { get; }

    /// <summary>Die eingebaute Farbe (Hausfarbe).</summary>
    internal Farbe Vorgabe { get; }

    /// <summary>
    /// Returning Name makes a role appear by its key wherever it is formatted as a string, the same
    /// key used in saved colors.
    /// </summary>
    public override string ToString() => Name;

    /// <summary>Für Reihen ohne eigene Rolle.</summary>
    public static readonly Farbrolle UNBENANNT = new("UNBENANNT", "Unbenannt", new Farbe(128, 128, 128));

    // Energieflüsse
    public static readonly Farbrolle BEDARF = new("BEDARF", "Bedarf", new Farbe(192, 57, 43));
    /// <summary>
    /// The order of these fields does not set the order in the settings; that comes from the group
    /// lists in GRUPPEN. A role declared here but left out of every group gets no entry in
    /// Farbpalette, cannot be found by Diagrammfarben.Rolle, and paints in the UNBENANNT color.
    /// </summary>
    public static readonly Farbrolle REST = new("REST", "Restbedarf", new Farbe(127, 140, 141));
    public static readonly Farbrolle VERBRAUCH_GESAMT = new("VERBRAUCH_GESAMT", "Gesamtverbrauch", new Farbe(52, 73, 94));
    /// <summary>
    /// Roles may share a default color, as HEIZWAERME and GEB_HEIZWAERME do. The palette stores one
    /// color per role instance, so a saved color for one of them leaves the other at its default.
    /// </summary>
    public static readonly Farbrolle HEIZWAERME = new("HEIZWAERME", "Heizwärme", new Farbe(231, 76, 60));
    public static readonly Farbrolle WARMWASSER = new("WARMWASSER", "Warmwasser", new Farbe(46, 134, 193));
    public static readonly Farbrolle PROZESSWAERME = new("PROZESSWAERME", "Prozesswärme", new Farbe(160, 64, 0));
    public static readonly Farbrolle WAERME = new("WAERME", "Wärme", new Farbe(230, 126, 34));
    public static readonly Farbrolle WAERME_WP = new("WAERME_WP", "Wärme Wärmepumpe", new Farbe(39, 174, 96));
    public static readonly Farbrolle WAERME_BHKW = new("WAERME_BHKW", "Wärme BHKW", new Farbe(142, 68, 173));
    public static readonly Farbrolle WAERME_KESSEL = new("WAERME_KESSEL", "Wärme Kessel", new Farbe(211, 84, 0));
    public static readonly Farbrolle WAERME_SOLAR = new("WAERME_SOLAR", "Solarwärme", new Farbe(241, 196, 15));
    public static readonly Farbrolle UMWELTWAERME = new("UMWELTWAERME", "Umweltwärme", new Farbe(26, 188, 156));
    public static readonly Farbrolle HEIZSTAB = new("HEIZSTAB", "Heizstab", new Farbe(232, 67, 147));
    public static readonly Farbrolle STROM = new("STROM", "Strom", new Farbe(41, 128, 185));
    public static readonly Farbrolle STROM_PV = new("STROM_PV", "PV-Strom", new Farbe(243, 156, 18));
    public static readonly Farbrolle STROM_BHKW = new("STROM_BHKW", "BHKW-Strom", new Farbe(155, 89, 182));
    public static readonly Farbrolle STROM_SPEICHER = new("STROM_SPEICHER", "Stromspeicher", new Farbe(22, 160, 133));
    public static readonly Farbrolle UEBERSCHUSS = new("UEBERSCHUSS", "Überschuss", new Farbe(149, 165, 166));
    public static readonly Farbrolle UNGEDECKT = new("UNGEDECKT", "Ungedeckt", new Farbe(227, 26, 28));
    public static readonly Farbrolle VERLUST = new("VERLUST", "Verlust", new Farbe(189, 195, 199));
    public static readonly Farbrolle BRENNSTOFF = new("BRENNSTOFF", "Brennstoff", new Farbe(110, 44, 0));
    public static readonly Farbrolle KAELTE = new("KAELTE", "Kälte", new Farbe(52, 152, 219));
    public static readonly Farbrolle KAELTE_DEZENTRAL = new("KAELTE_DEZENTRAL", "Kälte dezentral", new Farbe(133, 193, 233));
    public static readonly Farbrolle SPEICHERLADUNG = new("SPEICHERLADUNG", "Speicherladung", new Farbe(72, 201, 176));
    /// <summary>
    /// AUSSENTEMPERATUR, QUELLTEMPERATUR, SONNENWINKEL and KOSTENPROFIL also belong to the
    /// "energie" group, so the settings list them together with the energy flows.
    /// </summary>
    public static readonly Farbrolle AUSSENTEMPERATUR = new("AUSSENTEMPERATUR", "Außentemperatur", new Farbe(93, 109, 126));
    public static readonly Farbrolle QUELLTEMPERATUR = new("QUELLTEMPERATUR", "Quellentemperatur", new Farbe(17, 122, 101));
    public static readonly Farbrolle SONNENWINKEL = new("SONNENWINKEL", "Sonnenwinkel", new Farbe(245, 176, 65));
    public static readonly Farbrolle KOSTENPROFIL = new("KOSTENPROFIL", "Kostenprofil", new Farbe(125, 60, 152));

    // Reihen
    public static readonly Farbrolle SERIE_1 = new("SERIE_1", "Reihe 1", new Farbe(31, 119, 180));
    /// <summary>
    /// The eight series roles form the "reihen" group in this order. Diagrammfarben.Hex turns the
    /// default of SERIE_1 into "#1F77B4" (31 = 1F, 119 = 77, 180 = B4).
    /// </summary>
    public static readonly Farbrolle SERIE_2 = new("SERIE_2", "Reihe 2", new Farbe(255, 127, 14));
    public static readonly Farbrolle SERIE_3 = new("SERIE_3", "Reihe 3", new Farbe(44, 160, 44));
    public static readonly Farbrolle SERIE_4 = new("SERIE_4", "Reihe 4", new Farbe(214, 39, 40));
    public static readonly Farbrolle SERIE_5 = new("SERIE_5", "Reihe 5", new Farbe(148, 103, 189));
    public static readonly Farbrolle SERIE_6 = new("SERIE_6", "Reihe 6", new Farbe(140, 86, 75));
    public static readonly Farbrolle SERIE_7 = new("SERIE_7", "Reihe 7", new Farbe(227, 119, 194));
    public static readonly Farbrolle SERIE_8 = new("SERIE_8", "Reihe 8", new Farbe(23, 190, 207));

    // Speicher
    public static readonly Farbrolle SPEICHER_1 = new("SPEICHER_1", "Speicher 1", new Farbe(14, 102, 85));
    /// <summary>
    /// SPEICHER_2 repeats the default of UMWELTWAERME, and SPEICHER_5 repeats that of GEB_INTERN.
    /// They still stay independent keys in the palette, so each can be recolored on its own.
    /// </summary>
    public static readonly Farbrolle SPEICHER_2 = new("SPEICHER_2", "Speicher 2", new Farbe(26, 188, 156));
    public static readonly Farbrolle SPEICHER_3 = new("SPEICHER_3", "Speicher 3", new Farbe(93, 173, 226));
    public static readonly Farbrolle SPEICHER_4 = new("SPEICHER_4", "Speicher 4", new Farbe(175, 122, 197));
    public static readonly Farbrolle SPEICHER_5 = new("SPEICHER_5", "Speicher 5", new Farbe(240, 178, 122));
    public static readonly Farbrolle SPEICHER_6 = new("SPEICHER_6", "Speicher 6", new Farbe(166, 172, 175));

    // Gebäudebilanz
    public static readonly Farbrolle GEB_HEIZWAERME = new("GEB_HEIZWAERME", "Heizwärme", new Farbe(231, 76, 60));
    public static readonly Farbrolle GEB_KUEHLUNG = new("GEB_KUEHLUNG", "Kühlung", new Farbe(52, 152, 219));
    public static readonly Farbrolle GEB_TRANSMISSION = new("GEB_TRANSMISSION", "Transmission", new Farbe(160, 64, 0));
    public static readonly Farbrolle GEB_LUEFTUNG = new("GEB_LUEFTUNG", "Lüftung", new Farbe(93, 173, 226));
    public static readonly Farbrolle GEB_SOLAR = new("GEB_SOLAR", "Solare Gewinne", new Farbe(244, 208, 63));
    public static readonly Farbrolle GEB_INTERN = new("GEB_INTERN", "Innere Gewinne", new Farbe(240, 178, 122));
    public static readonly Farbrolle GEB_SPEICHER = new("GEB_SPEICHER", "Speicherung", new Farbe(170, 183, 184));
    public static readonly Farbrolle GEB_NETTO = new("GEB_NETTO", "Netto", new Farbe(44, 62, 80));
    public static readonly Farbrolle GEB_TEMPERATUR = new("GEB_TEMPERATUR", "Raumtemperatur", new Farbe(136, 78, 160));
    public static readonly Farbrolle GEB_UEBERTEMPERATUR = new("GEB_UEBERTEMPERATUR", "Übertemperatur", new Farbe(203, 67, 53));
    public static readonly Farbrolle GEB_NACHTAUSKUEHLUNG = new("GEB_NACHTAUSKUEHLUNG", "Nachtauskühlung", new Farbe(31, 97, 141));
    /// <summary>
    /// The three over-temperature bands are separate roles. GEB_STUFE_UEBER_4 starts with the same
    /// color as GEB_UEBERTEMPERATUR, so both look alike until one of them is changed in the
    /// settings.
    /// </summary>
    public static readonly Farbrolle GEB_STUFE_0_2 = new("GEB_STUFE_0_2", "Übertemperatur 0–2 K", new Farbe(249, 231, 159));
    public static readonly Farbrolle GEB_STUFE_2_4 = new("GEB_STUFE_2_4", "Übertemperatur 2–4 K", new Farbe(245, 176, 65));
    public static readonly Farbrolle GEB_STUFE_UEBER_4 = new("GEB_STUFE_UEBER_4", "Übertemperatur über 4 K", new Farbe(203, 67, 53));

    // Gebäudeposten
    public static readonly Farbrolle GEB_P_TRANS_AUSSENWAND = new("GEB_P_TRANS_AUSSENWAND", "Transmission Außenwand", new Farbe(160, 64, 0));
    /// <summary>
    /// Each building item has its own role in the "gebaeudeposten" group, twenty in all. Several
    /// borrow the defaults of building-balance roles; for example, GEB_P_TRANS_AUSSENWAND shares
    /// the color of GEB_TRANSMISSION.
    /// </summary>
    public static readonly Farbrolle GEB_P_TRANS_DACH = new("GEB_P_TRANS_DACH", "Transmission Dach", new Farbe(202, 111, 30));
    public static readonly Farbrolle GEB_P_TRANS_FENSTER = new("GEB_P_TRANS_FENSTER", "Transmission Fenster", new Farbe(93, 173, 226));
    public static readonly Farbrolle GEB_P_TRANS_ERDREICH = new("GEB_P_TRANS_ERDREICH", "Transmission Erdreich", new Farbe(110, 44, 0));
    public static readonly Farbrolle GEB_P_TRANS_SONSTIGES = new("GEB_P_TRANS_SONSTIGES", "Transmission sonstige", new Farbe(185, 119, 14));
    public static readonly Farbrolle GEB_P_WAERMEBRUECKEN = new("GEB_P_WAERMEBRUECKEN", "Wärmebrücken", new Farbe(123, 36, 28));
    public static readonly Farbrolle GEB_P_LUEFTUNG_GRUND = new("GEB_P_LUEFTUNG_GRUND", "Grundlüftung", new Farbe(133, 193, 233));
    public static readonly Farbrolle GEB_P_LUEFTUNG_KALENDER = new("GEB_P_LUEFTUNG_KALENDER", "Lüftung nach Kalender", new Farbe(46, 134, 193));
    public static readonly Farbrolle GEB_P_LUEFTUNG_SOMMERNACHT = new("GEB_P_LUEFTUNG_SOMMERNACHT", "Sommernachtlüftung", new Farbe(27, 79, 114));
    public static readonly Farbrolle GEB_P_LUEFTUNG_ZONEN = new("GEB_P_LUEFTUNG_ZONEN", "Lüftung zwischen Zonen", new Farbe(118, 215, 196));
    public static readonly Farbrolle GEB_P_NACHBARZONEN = new("GEB_P_NACHBARZONEN", "Nachbarzonen", new Farbe(72, 201, 176));
    public static readonly Farbrolle GEB_P_PERSONEN = new("GEB_P_PERSONEN", "Personen", new Farbe(240, 178, 122));
    public static readonly Farbrolle GEB_P_GERAETE = new("GEB_P_GERAETE", "Geräte", new Farbe(229, 152, 102));
    public static readonly Farbrolle GEB_P_INNERE_KONSTANT = new("GEB_P_INNERE_KONSTANT", "Innere Lasten konstant", new Farbe(214, 137, 16));
    public static readonly Farbrolle GEB_P_SOLAR_NORD = new("GEB_P_SOLAR_NORD", "Solar Nord", new Farbe(252, 243, 207));
    public static readonly Farbrolle GEB_P_SOLAR_OST = new("GEB_P_SOLAR_OST", "Solar Ost", new Farbe(249, 231, 159));
    public static readonly Farbrolle GEB_P_SOLAR_SUED = new("GEB_P_SOLAR_SUED", "Solar Süd", new Farbe(244, 208, 63));
    public static readonly Farbrolle GEB_P_SOLAR_WEST = new("GEB_P_SOLAR_WEST", "Solar West", new Farbe(212, 172, 13));
    public static readonly Farbrolle GEB_P_SOLAR_HORIZONTAL = new("GEB_P_SOLAR_HORIZONTAL", "Solar horizontal", new Farbe(183, 149, 11));
    public static readonly Farbrolle GEB_P_SPEICHER = new("GEB_P_SPEICHER", "Speicherung", new Farbe(170, 183, 184));

    // Gebäudezeitreihen
    public static readonly Farbrolle GEB_ZR_RAUM = new("GEB_ZR_RAUM", "Raumlufttemperatur", new Farbe(136, 78, 160));
    /// <summary>
    /// GEB_ZR_RAUM starts with the same color as GEB_TEMPERATUR, and GEB_ZR_HEIZSOLL with that of
    /// HEIZWAERME. Changing one in the settings does not carry over to the other.
    /// </summary>
    public static readonly Farbrolle GEB_ZR_OPERATIV = new("GEB_ZR_OPERATIV", "Operative Temperatur", new Farbe(195, 155, 211));
    public static readonly Farbrolle GEB_ZR_STRAHLUNG = new("GEB_ZR_STRAHLUNG", "Strahlungstemperatur", new Farbe(229, 152, 102));
    public static readonly Farbrolle GEB_ZR_HEIZSOLL = new("GEB_ZR_HEIZSOLL", "Heizsollwert", new Farbe(231, 76, 60));
    public static readonly Farbrolle GEB_ZR_KUEHLSOLL = new("GEB_ZR_KUEHLSOLL", "Kühlsollwert", new Farbe(52, 152, 219));
    public static readonly Farbrolle GEB_ZR_VORLAUF = new("GEB_ZR_VORLAUF", "Vorlauftemperatur Heizen", new Farbe(192, 57, 43));
    public static readonly Farbrolle GEB_ZR_RUECKLAUF = new("GEB_ZR_RUECKLAUF", "Rücklauftemperatur Heizen", new Farbe(241, 148, 138));
    public static readonly Farbrolle GEB_ZR_KUEHLVORLAUF = new("GEB_ZR_KUEHLVORLAUF", "Vorlauftemperatur Kühlen", new Farbe(31, 97, 141));
    public static readonly Farbrolle GEB_ZR_KUEHLRUECKLAUF = new("GEB_ZR_KUEHLRUECKLAUF", "Rücklauftemperatur Kühlen", new Farbe(127, 179, 213));
    public static readonly Farbrolle GEB_ZR_HEIZ_ANFORDERUNG = new("GEB_ZR_HEIZ_ANFORDERUNG", "Heizanforderung", new Farbe(236, 112, 99));
    public static readonly Farbrolle GEB_ZR_HEIZ_VERFUEGBAR = new("GEB_ZR_HEIZ_VERFUEGBAR", "Heizung verfügbar", new Farbe(250, 219, 216));
    public static readonly Farbrolle GEB_ZR_KUEHL_ANFORDERUNG = new("GEB_ZR_KUEHL_ANFORDERUNG", "Kühlanforderung", new Farbe(93, 173, 226));
    public static readonly Farbrolle GEB_ZR_KUEHL_VERFUEGBAR = new("GEB_ZR_KUEHL_VERFUEGBAR", "Kühlung verfügbar", new Farbe(214, 234, 248));

    // Darstellung
    public static readonly Farbrolle HINTERGRUND = new("HINTERGRUND", "Hintergrund", new Farbe(255, 255, 255));
    /// <summary>
    /// The presentation roles are ordinary members of the "darstellung" group, so they can be set
    /// from saved text like any series role.
    /// </summary>
    public static readonly Farbrolle ACHSE = new("ACHSE", "Achsen und Beschriftung", new Farbe(51, 51, 51));
    public static readonly Farbrolle RASTER = new("RASTER", "Raster", new Farbe(213, 216, 220));
    public static readonly Farbrolle RASTER_SCHLECHT = new("RASTER_SCHLECHT", "Raster ungünstig", new Farbe(245, 183, 177));
    public static readonly Farbrolle LEGENDENRAHMEN = new("LEGENDENRAHMEN", "Legendenrahmen", new Farbe(86, 101, 115));
    /// <summary>
    /// Static fields are initialized in the order they are written, and GRUPPEN comes after every
    /// role. A role added below GRUPPEN would still be null when the group lists are built.
    /// Farbpalette.Eingebaut would then fail when it adds a null dictionary key, and
    /// Diagrammfarben.Rolle would fail when it reads that role's Name.
    /// </summary>
    public static readonly Farbrolle KNOTEN = new("KNOTEN", "Knoten", new Farbe(93, 109, 126));

    /// <summary>Die einstellbaren Rollen in Gruppen, in der Reihenfolge der Einstellungen.</summary>
    internal static readonly IReadOnlyList<Rollengruppe> GRUPPEN =
    [
        new("energie", () => "Energieflüsse", [BEDARF, REST, VERBRAUCH_GESAMT, HEIZWAERME, WARMWASSER, PROZESSWAERME, WAERME, WAERME_WP, WAERME_BHKW, WAERME_KESSEL, WAERME_SOLAR, UMWELTWAERME, HEIZSTAB, STROM, STROM_PV, STROM_BHKW, STROM_SPEICHER, UEBERSCHUSS, UNGEDECKT, VERLUST, BRENNSTOFF, KAELTE, KAELTE_DEZENTRAL, SPEICHERLADUNG, AUSSENTEMPERATUR, QUELLTEMPERATUR, SONNENWINKEL, KOSTENPROFIL]),
        new("reihen", () => "Reihen", [SERIE_1, SERIE_2, SERIE_3, SERIE_4, SERIE_5, SERIE_6, SERIE_7, SERIE_8]),
        new("speicher", () => "Speicher", [SPEICHER_1, SPEICHER_2, SPEICHER_3, SPEICHER_4, SPEICHER_5, SPEICHER_6]),
        new("gebaeude", () => "Gebäudebilanz", [GEB_HEIZWAERME, GEB_KUEHLUNG, GEB_TRANSMISSION, GEB_LUEFTUNG, GEB_SOLAR, GEB_INTERN, GEB_SPEICHER, GEB_NETTO, GEB_TEMPERATUR, GEB_UEBERTEMPERATUR, GEB_NACHTAUSKUEHLUNG, GEB_STUFE_0_2, GEB_STUFE_2_4, GEB_STUFE_UEBER_4]),
        new("gebaeudeposten", () => "Gebäudeposten", [GEB_P_TRANS_AUSSENWAND, GEB_P_TRANS_DACH, GEB_P_TRANS_FENSTER, GEB_P_TRANS_ERDREICH, GEB_P_TRANS_SONSTIGES, GEB_P_WAERMEBRUECKEN, GEB_P_LUEFTUNG_GRUND, GEB_P_LUEFTUNG_KALENDER, GEB_P_LUEFTUNG_SOMMERNACHT, GEB_P_LUEFTUNG_ZONEN, GEB_P_NACHBARZONEN, GEB_P_PERSONEN, GEB_P_GERAETE, GEB_P_INNERE_KONSTANT, GEB_P_SOLAR_NORD, GEB_P_SOLAR_OST, GEB_P_SOLAR_SUED, GEB_P_SOLAR_WEST, GEB_P_SOLAR_HORIZONTAL, GEB_P_SPEICHER]),
        new("gebaeudezeitreihen", () => "Gebäudezeitreihen", [GEB_ZR_RAUM, GEB_ZR_OPERATIV, GEB_ZR_STRAHLUNG, GEB_ZR_HEIZSOLL, GEB_ZR_KUEHLSOLL, GEB_ZR_VORLAUF, GEB_ZR_RUECKLAUF, GEB_ZR_KUEHLVORLAUF, GEB_ZR_KUEHLRUECKLAUF, GEB_ZR_HEIZ_ANFORDERUNG, GEB_ZR_HEIZ_VERFUEGBAR, GEB_ZR_KUEHL_ANFORDERUNG, GEB_ZR_KUEHL_VERFUEGBAR]),
        new("darstellung", () => "Darstellung", [HINTERGRUND, ACHSE, RASTER, RASTER_SCHLECHT, LEGENDENRAHMEN, KNOTEN]),
    ];
}
