/*
 * Provides a fixed lookup table of water vapour diffusion resistance factors μ for building
 * materials, one immutable BaustoffDampfwert row per material Id, split into three lists: DIN
 * 4108-4 rows, DIN EN ISO 10456 rows, and rows without any norm entry. Static field initializers
 * run in textual order, so JeId is built only after all three lists exist. Moving JeId above them
 * would hand a null list to Concat and make the type initializer fail. ToDictionary requires every
 * Id to be unique across all three lists, so adding a row with an existing Id throws during type
 * initialization and breaks every later access to the class, including Zu. Zu reads JeId only when
 * called and returns null for unknown Ids instead of throwing. For the ISO rows the source text
 * gives the dry value as MueMax and the moist value as MueMin; for example, Id 30 "trocken
 * 200/feucht 50" yields MueMin 50 and MueMax 200.
 */
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Statische Tabelle der Wasserdampf-Diffusionswiderstandszahl (μ) je Baustoff.
///
/// Quelle der Zahlenwerte: DIN 4108-4:2020-11 und DIN EN ISO 10456:2010-05.
/// Dampfdichte Stoffe (Metall, Glas, Keramik, Gussasphalt, Schaumglas) tragen keine μ-Werte und Dampfdicht=ja.
/// </summary>
public static class BaustoffDampfSaattabelle
{
    // --- Quellkonstanten -------------

    public const string QUELLE_TRENNER = "; μ: ";
    /// <summary>
    /// Holds the text "Mue_Min", the same spelling as the MueMin property of BaustoffDampfwert.
    /// Because it is a const, C# copies its value into each compiled caller, so a changed value
    /// reaches other assemblies only after they are rebuilt.
    /// </summary>
    public const string SPALTE_MUE_MIN = "Mue_Min";
    /// <summary>
    /// Holds the text "Mue_Max", matching the MueMax property. Every row with numeric values has
    /// MueMax not below MueMin; for example, Id 54 has 800 and 1000, and Id 53 has 10000 for both.
    /// In every row without numbers, both values are null together.
    /// </summary>
    public const string SPALTE_MUE_MAX = "Mue_Max";
    /// <summary>
    /// Holds the text "Dampfdicht", matching the Dampfdicht property. Every row marked dampfdicht
    /// has null μ values, as with Ids 8, 45, 51, 60 to 63 and 1033 to 1036. The reverse does not
    /// hold: the three OhneNormzeile rows also have null μ but are not dampfdicht, so a missing μ
    /// must not be read as dampfdicht.
    /// </summary>
    public const string SPALTE_DAMPFDICHT = "Dampfdicht";

    /// <summary>Direkter Zugriff auf eine Zeile der Tabelle nach Id. Null bei unbekannter Id.</summary>
    public static BaustoffDampfwert Zu(int id) => JeId.TryGetValue(id, out var d) ? d : null;

    /// <summary>Werte nach DIN 4108-4:2020-11, Tab. 1 und Tab. 2</summary>
    public static readonly IReadOnlyList<BaustoffDampfwert> Din4108 = new[]
    {
        // Putze und Mörtel (1.1)
        new BaustoffDampfwert(  1, 15,35, false, "KALKPUTZ",            "DIN 4108-4:2020-11, Tab. 1, Z. 1.1.1"),
        new BaustoffDampfwert(  2,  4,10, false, "GIPSPUTZ",            "DIN 4108-4:2020-11, Tab. 1, Z. 1.1.2"),
        new BaustoffDampfwert(  3, 15,20, false, "KALKPUTZ",            "DIN 4108-4:2020-11, Tab. 1, Z. 1.1.4"),
        new BaustoffDampfwert(  4, 15,35, false, "ZEMENTPUTZ",          "DIN 4108-4:2020-11, Tab. 1, Z. 1.1.1"),

        // Estriche (1.3)
        new BaustoffDampfwert(  5, 15,35, false, "ZEMENTESTRICH",       "DIN 4108-4:2020-11, Tab. 1, Z. 1.3.2"),
        new BaustoffDampfwert(  6, 15,35, false, "CALCIUMSULFATESTRICH","DIN 4108-4:2020-11, Tab. 1, Z. 1.3.3"),
        new BaustoffDampfwert(  7, 15,35, false, "CALCIUMSULFATESTRICH","DIN 4108-4:2020-11, Tab. 1, Z. 1.3.4"),
        new BaustoffDampfwert(  8, null,null, true, "GUSSASPHALT",       "DIN 4108-4:2020-11, Tab. 1, Z. 1.3.1, Fn. d"),

        // Beton (2.2)
        new BaustoffDampfwert( 12, 70,150, false, "LEICHTBETON",         "DIN 4108-4:2020-11, Tab. 1, Z. 2.2"),

        // Ziegel (4.1)
        new BaustoffDampfwert( 13,  5,10, false, "ZIEGEL",               "DIN 4108-4:2020-11, Tab. 1, Z. 4.1.2"),
        new BaustoffDampfwert( 14, 50,100, false, "ZIEGEL",              "DIN 4108-4:2020-11, Tab. 1, Z. 4.1.1"),
        new BaustoffDampfwert( 15,  5,10, false, "ZIEGEL",               "DIN 4108-4:2020-11, Tab. 1, Z. 4.1.2"),
        new BaustoffDampfwert( 16,  5,10, false, "ZIEGEL",               "DIN 4108-4:2020-11, Tab. 1, Z. 4.1.3"),
        new BaustoffDampfwert( 17,  5,10, false, "ZIEGEL",               "DIN 4108-4:2020-11, Tab. 1, Z. 4.1.4"),

        // Kalksandstein (4.2)
        new BaustoffDampfwert( 18,  5,10, false, "KALKSANDSTEIN",        "DIN 4108-4:2020-11, Tab. 1, Z. 4.2"),
        new BaustoffDampfwert( 19, 15,25, false, "KALKSANDSTEIN",        "DIN 4108-4:2020-11, Tab. 1, Z. 4.2"),
        new BaustoffDampfwert( 20, 15,25, false, "KALKSANDSTEIN",        "DIN 4108-4:2020-11, Tab. 1, Z. 4.2"),
        new BaustoffDampfwert( 21, 15,25, false, "KALKSANDSTEIN",        "DIN 4108-4:2020-11, Tab. 1, Z. 4.2"),

        // Porenbeton (4.3)
        new BaustoffDampfwert( 22,  5,10, false, "PORENBETON",           "DIN 4108-4:2020-11, Tab. 1, Z. 4.3"),
        new BaustoffDampfwert( 23,  5,10, false, "PORENBETON",           "DIN 4108-4:2020-11, Tab. 1, Z. 4.3"),
        new BaustoffDampfwert( 24,  5,10, false, "PORENBETON",           "DIN 4108-4:2020-11, Tab. 1, Z. 4.3"),
        new BaustoffDampfwert( 25,  5,10, false, "PORENBETON",           "DIN 4108-4:2020-11, Tab. 1, Z. 4.3"),

        // Leichtbeton-Steine (4.4.1)
        new BaustoffDampfwert( 26,  5,10, false, "LEICHTBETONSTEIN",    "DIN 4108-4:2020-11, Tab. 1, Z. 4.4.1"),

        // Mineralwolle (5.1)
        new BaustoffDampfwert( 35,  1, 1, false, "MINERALWOLLE",        "DIN 4108-4:2020-11, Tab. 2, Z. 5.1"),
        new BaustoffDampfwert( 36,  1, 1, false, "MINERALWOLLE",        "DIN 4108-4:2020-11, Tab. 2, Z. 5.1"),
        new BaustoffDampfwert( 37,  1, 1, false, "MINERALWOLLE",        "DIN 4108-4:2020-11, Tab. 2, Z. 5.1"),

        // Polystyrol-Dämmstoffe (5.2, 5.3)
        new BaustoffDampfwert( 38, 20,100, false, "POLYSTYROL",        "DIN 4108-4:2020-11, Tab. 2, Z. 5.2"),
        new BaustoffDampfwert( 39, 20,100, false, "POLYSTYROL",        "DIN 4108-4:2020-11, Tab. 2, Z. 5.2"),
        new BaustoffDampfwert( 40, 20,100, false, "POLYSTYROL",        "DIN 4108-4:2020-11, Tab. 2, Z. 5.2"),
        new BaustoffDampfwert( 41, 80,250, false, "POLYSTYROL",        "DIN 4108-4:2020-11, Tab. 2, Z. 5.3"),

        // Polyurethan-Dämmstoffe (5.4)
        new BaustoffDampfwert( 42, 40,200, false, "POLYURETHAN",       "DIN 4108-4:2020-11, Tab. 2, Z. 5.4"),

        // Naturfaserdämmstoffe (5.7–5.10)
        new BaustoffDampfwert( 43,  3, 5, false, "HOLZFASER",           "DIN 4108-4:2020-11, Tab. 2, Z. 5.10"),
        new BaustoffDampfwert( 47,  2, 5, false, "DAEMMSTOFF_SONSTIGE", "DIN 4108-4:2020-11, Tab. 2, Z. 5.7.1"),

        // Gipsplatten (3.3, 3.4)
        new BaustoffDampfwert( 48,  4,10, false, "GIPSPLATTE",          "DIN 4108-4:2020-11, Tab. 1, Z. 3.4"),
        new BaustoffDampfwert( 49,  4,10, false, "GIPSPLATTE",          "DIN 4108-4:2020-11, Tab. 1, Z. 3.3"),

        // Bitumenbahnen (7.3)
        new BaustoffDampfwert( 56, 20000,20000, false, "BITUMEN",        "DIN 4108-4:2020-11, Tab. 1, Z. 7.3.1"),

        // Porenbeton, Leichtbetonsteine, Kalksandstein, Ziegel
        new BaustoffDampfwert(1001, 5,10, false, "PORENBETON",              "DIN 4108-4:2020-11, Tab. 1, Z. 4.3"),
        new BaustoffDampfwert(1002, 5,10, false, "PORENBETON",              "DIN 4108-4:2020-11, Tab. 1, Z. 4.3"),
        new BaustoffDampfwert(1003, 5,10, false,"PORENBETON",              "DIN 4108-4:2020-11, Tab. 1, Z. 4.3"),
        new BaustoffDampfwert(1004, 5,10, false,"LEICHTBETONSTEIN",        "DIN 4108-4:2020-11, Tab. 1, Z. 4.4.3"),
        new BaustoffDampfwert(1005, 5,10, false,"LEICHTBETONSTEIN",        "DIN 4108-4:2020-11, Tab. 1, Z. 4.4.3"),
        new BaustoffDampfwert(1006, 5,10, false,"LEICHTBETONSTEIN",        "DIN 4108-4:2020-11, Tab. 1, Z. 4.4.3"),
        new BaustoffDampfwert(1007, 5,10, false,"KALKSANDSTEIN",           "DIN 4108-4:2020-11, Tab. 1, Z. 4.2"),
        new BaustoffDampfwert(1008, 15,25, false,"KALKSANDSTEIN",          "DIN 4108-4:2020-11, Tab. 1, Z. 4.2"),
        new BaustoffDampfwert(1009, 15,25, false,"KALKSANDSTEIN",          "DIN 4108-4:2020-11, Tab. 1, Z. 4.2"),
        new BaustoffDampfwert(1010, 5,10, false,"LEICHTBETONSTEIN",        "DIN 4108-4:2020-11, Tab. 1, Z. 4.4.3"),
        new BaustoffDampfwert(1011, 5,10, false,"LEICHTBETONSTEIN",        "DIN 4108-4:2020-11, Tab. 1, Z. 4.4.3"),
        new BaustoffDampfwert(1012, 5,10, false, "ZIEGEL",                 "DIN 4108-4:2020-11, Tab. 1, Z. 4.1.3"),
        new BaustoffDampfwert(1013, 5,10, false, "ZIEGEL",                 "DIN 4108-4:2020-11, Tab. 1, Z. 4.1.3"),
        new BaustoffDampfwert(1014, 5,10, false, "ZIEGEL",                 "DIN 4108-4:2020-11, Tab. 1, Z. 4.1.3"),
        new BaustoffDampfwert(1015, 5,10, false, "ZIEGEL",                 "DIN 4108-4:2020-11, Tab. 1, Z. 4.1.3"),
        new BaustoffDampfwert(1016, 5,10, false, "ZIEGEL",                 "DIN 4108-4:2020-11, Tab. 1, Z. 4.1.2"),
        new BaustoffDampfwert(1017, 5,10, false, "ZIEGEL",                 "DIN 4108-4:2020-11, Tab. 1, Z. 4.1.3"),
        new BaustoffDampfwert(1018, 5,10, false, "ZIEGEL",                  "DIN 4108-4:2020-11, Tab. 1, Z. 4.1.3"),
        new BaustoffDampfwert(1019, 5,10, false, "ZIEGEL",                  "DIN 4108-4:2020-11, Tab. 1, Z. 4.1.3"),
        new BaustoffDampfwert(1020, 5,10, false, "ZIEGEL",                 "DIN 4108-4:2020-11, Tab. 1, Z. 4.1.3"),
        new BaustoffDampfwert(1021, 5,10, false, "ZIEGEL",                 "DIN 4108-4:2020-11, Tab. 1, Z. 4.1.3"),
        new BaustoffDampfwert(1022, 5,10, false, "ZIEGEL",                 "DIN 4108-4:2020-11, Tab. 1, Z. 4.1.3"),
        new BaustoffDampfwert(1023, 5,10, false, "ZIEGEL",                  "DIN 4108-4:2020-11, Tab. 1, Z. 4.1.3"),
        new BaustoffDampfwert(1024, 15,25, false,"KALKSANDSTEIN",          "DIN 4108-4:2020-11, Tab. 1, Z. 4.2"),
        new BaustoffDampfwert(1025, 15,25, false,"KALKSANDSTEIN",          "DIN 4108-4:2020-11, Tab. 1, Z. 4.2"),
        new BaustoffDampfwert(1026, 5,10, false,"PORENBETON",              "DIN 4108-4:2020-11, Tab. 1, Z. 4.3"),
        new BaustoffDampfwert(1027, 5,10, false,"PORENBETON",              "DIN 4108-4:2020-11, Tab. 1, Z. 4.3"),
        new BaustoffDampfwert(1028, 5,10, false,"PORENBETON",              "DIN 4108-4:2020-11, Tab. 1, Z. 4.3"),
        new BaustoffDampfwert(1029, 5,10, false,"PORENBETON",              "DIN 4108-4:2020-11, Tab. 1, Z. 4.3"),

        // Dämmstoffe
        new BaustoffDampfwert(1030, 80,250, false, "POLYSTYROL",          "DIN 4108-4:2020-11, Tab. 2, Z. 5.3"),
        new BaustoffDampfwert(1031, 80,250, false, "POLYSTYROL",          "DIN 4108-4:2020-11, Tab. 2, Z. 5.3"),
        new BaustoffDampfwert(1032, 80,250, false, "POLYSTYROL",          "DIN 4108-4:2020-11, Tab. 2, Z. 5.3"),
        new BaustoffDampfwert(1037, 3, 5, false, "HOLZFASER",              "DIN 4108-4:2020-11, Tab. 2, Z. 5.10"),
        new BaustoffDampfwert(1038, 3, 5, false, "HOLZFASER",              "DIN 4108-4:2020-11, Tab. 2, Z. 5.10"),
        new BaustoffDampfwert(1039, 3, 5, false, "HOLZFASER",              "DIN 4108-4:2020-11, Tab. 2, Z. 5.10"),
        new BaustoffDampfwert(1040, 3, 5, false, "HOLZFASER",              "DIN 4108-4:2020-11, Tab. 2, Z. 5.10"),
        new BaustoffDampfwert(1041, 10,60,false,"DAEMMSTOFF_SONSTIGE",    "DIN 4108-4:2020-11, Tab. 2, Z. 5.5"),
        new BaustoffDampfwert(1042, 1, 1, false, "MINERALWOLLE",           "DIN 4108-4:2020-11, Tab. 2, Z. 5.1"),
        new BaustoffDampfwert(1043, 1, 1, false, "MINERALWOLLE",           "DIN 4108-4:2020-11, Tab. 2, Z. 5.1"),
        new BaustoffDampfwert(1044, 1, 1, false, "MINERALWOLLE",           "DIN 4108-4:2020-11, Tab. 2, Z. 5.1"),
        new BaustoffDampfwert(1045, 1, 1, false, "MINERALWOLLE",           "DIN 4108-4:2020-11, Tab. 2, Z. 5.1"),
        new BaustoffDampfwert(1046, 1, 1, false, "MINERALWOLLE",           "DIN 4108-4:2020-11, Tab. 2, Z. 5.1"),
        new BaustoffDampfwert(1047, 3, 5, false, "HOLZFASER",              "DIN 4108-4:2020-11, Tab. 2, Z. 5.10"),
        new BaustoffDampfwert(1048, 3, 5, false, "HOLZFASER",              "DIN 4108-4:2020-11, Tab. 2, Z. 5.10"),
        new BaustoffDampfwert(1049, 3, 5, false, "HOLZFASER",              "DIN 4108-4:2020-11, Tab. 2, Z. 5.10"),
        new BaustoffDampfwert(1050, 20,100, false, "POLYSTYROL",          "DIN 4108-4:2020-11, Tab. 2, Z. 5.2"),
        new BaustoffDampfwert(1051, 20,100, false, "POLYSTYROL",          "DIN 4108-4:2020-11, Tab. 2, Z. 5.2"),

        // Gipsplatten
        new BaustoffDampfwert(1056, 4,10, false, "GIPSPLATTE",             "DIN 4108-4:2020-11, Tab. 1, Z. 3.3"),
        new BaustoffDampfwert(1058, 4,10, false, "GIPSPLATTE",             "DIN 4108-4:2020-11, Tab. 1, Z. 3.3"),
        new BaustoffDampfwert(1059, 4,10, false, "GIPSPLATTE",             "DIN 4108-4:2020-11, Tab. 1, Z. 3.4"),
        new BaustoffDampfwert(1060, 4,10, false, "GIPSPLATTE",             "DIN 4108-4:2020-11, Tab. 1, Z. 3.4"),
        new BaustoffDampfwert(1061, 4,10, false, "GIPSPLATTE",             "DIN 4108-4:2020-11, Tab. 1, Z. 3.4"),
        new BaustoffDampfwert(1062, 4,10, false, "GIPSPLATTE",             "DIN 4108-4:2020-11, Tab. 1, Z. 3.4"),
        new BaustoffDampfwert(1063, 4,10, false, "GIPSPLATTE",             "DIN 4108-4:2020-11, Tab. 1, Z. 3.4"),
        new BaustoffDampfwert(1064, 4,10, false, "GIPSPLATTE",             "DIN 4108-4:2020-11, Tab. 1, Z. 3.3"),

        // Dämmputze (5.11)
        new BaustoffDampfwert(1066, 5,20, false,"DAEMMPUTZ",               "DIN 4108-4:2020-11, Tab. 2, Z. 5.11"),
        new BaustoffDampfwert(1067, 5,20, false, "DAEMMPUTZ",              "DIN 4108-4:2020-11, Tab. 2, Z. 5.11"),
    };

    /// <summary>Werte nach DIN EN ISO 10456:2010-05, Tab. 3–4</summary>
    public static readonly IReadOnlyList<BaustoffDampfwert> Iso10456 = new[]
    {
        // Normalbeton / Stahlbeton (Tab. 3)
        new BaustoffDampfwert(  9, 80,130, false, "NORMALBETON",          "DIN EN ISO 10456:2010-05, Tab. 3, Beton hohe Rohdichte 2400/2,00 (trocken 130/feucht 80)"),
        new BaustoffDampfwert( 10, 80,130, false, "STAHLBETON",           "DIN EN ISO 10456:2010-05, Tab. 3, Beton armiert 2 % 2400/2,5 (trocken 130/feucht 80)"),
        new BaustoffDampfwert( 11, 80,130, false, "STAHLBETON",           "DIN EN ISO 10456:2010-05, Tab. 3, Beton armiert 1 % 2300/2,3 (trocken 130/feucht 80)"),

        // Natursteine (Tab. 3)
        new BaustoffDampfwert( 27, 30,40, false, "NATURSTEIN",             "DIN EN ISO 10456:2010-05, Tab. 3, Sandstein (Quarzit) 2600/2,3 (trocken 40/feucht 30)"),
        new BaustoffDampfwert( 28, 40,50, false, "NATURSTEIN",             "DIN EN ISO 10456:2010-05, Tab. 3, Kalkstein mittelhart 2000/1,4 (trocken 50/feucht 40)"),

        // Nutzholz / Vollholz (Tab. 3)
        new BaustoffDampfwert( 29, 20,50, false, "VOLLHOLZ",               "DIN EN ISO 10456:2010-05, Tab. 3, Nutzholz 500/0,13 (trocken 50/feucht 20)"),
        new BaustoffDampfwert( 30, 50,200,false, "VOLLHOLZ",               "DIN EN ISO 10456:2010-05, Tab. 3, Nutzholz 700/0,18 (trocken 200/feucht 50)"),

        // Sperrholz (Tab. 3)
        new BaustoffDampfwert( 31, 70,200,false, "HOLZWERKSTOFF",          "DIN EN ISO 10456:2010-05, Tab. 3, Sperrholz 500/0,13 (trocken 200/feucht 70)"),

        // OSB-Platten (Tab. 3)
        new BaustoffDampfwert( 32, 30,50, false, "HOLZWERKSTOFF",          "DIN EN ISO 10456:2010-05, Tab. 3, OSB-Platten 650/0,13 (trocken 50/feucht 30)"),

        // Spanplatten (Tab. 3)
        new BaustoffDampfwert( 33, 15,50, false, "HOLZWERKSTOFF",          "DIN EN ISO 10456:2010-05, Tab. 3, Spanplatten 600/0,14 (trocken 50/feucht 15)"),

        // Holzfaserplatten (inkl. MDF) (Tab. 3)
        new BaustoffDampfwert( 34, 20,30, false, "HOLZWERKSTOFF",          "DIN EN ISO 10456:2010-05, Tab. 3, Holzfaserplatten inkl. MDF 800/0,18 (trocken 30/feucht 20)"),

        // Lose Zellulosefasern (Tab. 4)
        new BaustoffDampfwert( 44,  2, 2, false, "NATURFASER",             "DIN EN ISO 10456:2010-05, Tab. 4, Lose Zellulosefasern 20-60 (trocken 2/feucht 2)"),

        // Schaumglas (Tab. 4)
        new BaustoffDampfwert( 45, null,null, true, "SCHAUMGLAS",          "DIN EN ISO 10456:2010-05, Tab. 4, Schaumglas"),

        // expandierte Silikate (Tab. 4)
        new BaustoffDampfwert( 46,  2, 2, false, "DAEMMSTOFF_SONSTIGE",    "DIN EN ISO 10456:2010-05, Tab. 4, Blähperlite-Schüttung 30-150 (trocken 2/feucht 2)"),

        // zementgebundene Spanplatten (Tab. 3)
        new BaustoffDampfwert( 50, 30,50, false, "ZEMENTPLATTE",           "DIN EN ISO 10456:2010-05, Tab. 3, zementgebundene Spanplatten 1200/0,23 (trocken 50/feucht 30)"),

        // Keramik (Tab. 3)
        new BaustoffDampfwert( 51, null,null, true, "KERAMIK",             "DIN EN ISO 10456:2010-05, Tab. 3, Platten"),

        // Parkett (Tab. 3)
        new BaustoffDampfwert( 52, 50,200,false, "PARKETT",                "DIN EN ISO 10456:2010-05, Tab. 3, Nutzholz 700/0,18 (trocken 200/feucht 50)"),

        // feste Kunststoffe als Bodenbelag (Tab. 3)
        new BaustoffDampfwert( 53, 10000,10000,false,"KUNSTSTOFFBELAG",    "DIN EN ISO 10456:2010-05, Tab. 3, Fußbodenbelag Kunststoff 1700/0,25 (trocken 10000/feucht 10000)"),
        new BaustoffDampfwert( 54, 800,1000,false,"KUNSTSTOFFBELAG",       "DIN EN ISO 10456:2010-05, Tab. 3, Linoleum 1200/0,17 (trocken 1000/feucht 800)"),

        // Textilbelag (Tab. 3)
        new BaustoffDampfwert( 55, 5,5, false, "TEXTILBELAG",              "DIN EN ISO 10456:2010-05, Tab. 3, Teppich/Teppichböden 200/0,06 (trocken 5/feucht 5)"),

        // Kunststoffbahnen (Tab. 3)
        new BaustoffDampfwert( 57, 100000,100000,false,"KUNSTSTOFFBAHN",   "DIN EN ISO 10456:2010-05, Tab. 3, PVC-P 40 % Weichmacher 1200/0,14 (trocken 100000/feucht 100000)"),
        new BaustoffDampfwert( 58, 6000,6000,false,"KUNSTSTOFFBAHN",       "DIN EN ISO 10456:2010-05, Tab. 3, EPDM 1150/0,25 (trocken 6000/feucht 6000)"),
        new BaustoffDampfwert( 59, 100000,100000,false,"DAMPFBREMSE",      "DIN EN ISO 10456:2010-05, Tab. 3, PE niedrige Rohdichte 920/0,33 (trocken 100000/feucht 100000)"),

        // dampfdicht: Metalle, Glas (Tab. 3)
        new BaustoffDampfwert( 60, null,null, true, "STAHL",               "DIN EN ISO 10456:2010-05, Tab. 3, Stahl"),
        new BaustoffDampfwert( 61, null,null, true, "ALUMINIUM",           "DIN EN ISO 10456:2010-05, Tab. 3, Aluminiumlegierungen"),
        new BaustoffDampfwert( 62, null,null, true,  null,                  "DIN EN ISO 10456:2010-05, Tab. 3, Zink"),
        new BaustoffDampfwert( 63, null,null, true, "GLAS",                "DIN EN ISO 10456:2010-05, Tab. 3, Natronglas"),

        // bindige Böden/nichtbindige Böden
        new BaustoffDampfwert( 64, 50,50, false, "BINDIG",                "DIN EN ISO 10456:2010-05, Tab. 3, Ton, Schlick, Schlamm 1200-1800/1,5 (trocken 50/feucht 50)"),
        new BaustoffDampfwert( 65, 50,50, false, "NICHTBINDIG",           "DIN EN ISO 10456:2010-05, Tab. 3, Sand und Kies 1700-2200/2,0 (trocken 50/feucht 50)"),

        // Schaumglas (Tab. 4)
        new BaustoffDampfwert(1033, null,null, true, "SCHAUMGLAS",         "DIN EN ISO 10456:2010-05, Tab. 4, Schaumglas"),
        new BaustoffDampfwert(1034, null,null, true, "SCHAUMGLAS",         "DIN EN ISO 10456:2010-05, Tab. 4, Schaumglas"),
        new BaustoffDampfwert(1035, null,null, true, "SCHAUMGLAS",         "DIN EN ISO 10456:2010-05, Tab. 4, Schaumglas"),
        new BaustoffDampfwert(1036, null,null, true, "SCHAUMGLAS",         "DIN EN ISO 10456:2010-05, Tab. 4, Schaumglas"),

        // sonstige Platten (Tab. 3)
        new BaustoffDampfwert( 1054,30,50,false, "PLATTE_SONSTIGE",        "DIN EN ISO 10456:2010-05, Tab. 3, OSB-Platten 650/0,13 (trocken 50/feucht 30)"),
        new BaustoffDampfwert( 1055,12,20,false, "PLATTE_SONSTIGE",        "DIN EN ISO 10456:2010-05, Tab. 3, Holzfaserplatten 600/0,14 (trocken 20/feucht 12)"),
        new BaustoffDampfwert( 1065,30,50,false, "PLATTE_SONSTIGE",        "DIN EN ISO 10456:2010-05, Tab. 3, OSB-Platten 650/0,13 (trocken 50/feucht 30)"),
    };

    /// <summary>Baustoffe ohne numerische Normzeile: keine μ-Werte und keine Quellenangabe</summary>
    public static readonly IReadOnlyList<BaustoffDampfwert> OhneNormzeile = new[]
    {
        new BaustoffDampfwert( 1052,null,null,false,"MINERALWOLLE",        null),
        new BaustoffDampfwert( 1053,null,null,false,"DAEMMSTOFF_SONSTIGE",  null),
        new BaustoffDampfwert( 1057,null,null,false,"ZEMENTPLATTE",        null),
    };

    /// <summary>Index über alle Tabellenzeilen nach Id.</summary>
    public static readonly IReadOnlyDictionary<int,BaustoffDampfwert> JeId =
        Din4108.Concat(Iso10456).Concat(OhneNormzeile).ToDictionary(d => d.Id);
}
