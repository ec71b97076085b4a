/*
 * Builds a fixed catalogue of eleven cooling-demand templates with IDs 7 to 17, and seeds those up
 * to ID 16 into a head table and a weekly-profile table through DataRepository. Each template gets
 * a 168-hour weekly profile and twelve monthly values, built either from hour bands and month
 * factors or from the measured tables further down. Vollstaendig only checks the database, while
 * Ausfuehren writes any missing head or profile row with ReadOnly = 1, using one transaction per
 * template. Both look up rows by name and leave a template alone when a row with that name has no
 * ReadOnly flag. The catalogue is built in a static initializer that depends on the measured
 * arrays being assigned first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Formmodelle der Kaelteseite; die Vorlagen mit den IDs 7-16 werden als Saat geschrieben.
    /// Fehlt zu einer Vorlage Kopf oder Typ, wird das Fehlende mit ReadOnly = 1 geschrieben, mit der Vorlagen-ID,
    /// sofern sie frei ist; die Kaelteart wird mit beschrieben, sofern die Kopftab-Spalte da ist.
    /// </summary>
    public static class KaeltevorlagenSaat
    {
        /// <summary>Vermerk der Formmodelle mit Richtwerten.</summary>
        public const string VERMERK = "Formmodell mit Richtwerten, keine Messung; nur sensible Kaelte; Jahresmenge 100 MWh, im Projekt über die Jahressumme skalieren.";

        /// <summary>Vermerk der gemessenen Buerovorlage.</summary>
        public const string VERMERK_BUERO_GEMESSEN = "Wochengang gemessen: Median von 108 Bürogebäuden, " +
            "Building Data Genome Project 2 v1.0 (Miller et al. 2020, CC BY 4.0, Zenodo 10.5281/zenodo.3887306); " +
            "Monatswerte Richtwert; nur sensible Kaelte; Jahresmenge 100 MWh, im Projekt über die Jahressumme skalieren.";

        /// <summary>Vermerk der gemessenen Hochschulvorlage.</summary>
        public const string VERMERK_HOCHSCHULE_GEMESSEN = "Wochengang gemessen: Median von 126 Gebäuden der " +
            "Gruppe Schule/Hochschule (überwiegend Hochschulbauten), Building Data Genome Project 2 v1.0 " +
            "(Miller et al. 2020, CC BY 4.0, Zenodo 10.5281/zenodo.3887306); Monatswerte aus dem Median-Witterungsanteil " +
            "derselben Gebäude, Klimaregion Stuttgart; nur sensible Kaelte; Jahresmenge 100 MWh, im Projekt über " +
            "die Jahressumme skalieren.";

        /// <summary>Vermerk der gemessenen Laborvorlage.</summary>
        public const string VERMERK_LABOR_GEMESSEN = "Wochengang gemessen: Median von 53 Laborgebäuden an " +
            "Hochschulen, Building Data Genome Project 2 v1.0 (Miller et al. 2020, CC BY 4.0, Zenodo " +
            "10.5281/zenodo.3887306); Monatswerte aus dem Median-Witterungsanteil derselben Gebäude, Klimaregion " +
            "Stuttgart; nur sensible Kaelte; Jahresmenge 100 MWh, im Projekt über die Jahressumme skalieren.";

        /// <summary>Vermerk der gemessenen Krankenhausvorlage.</summary>
        public const string VERMERK_KRANKENHAUS_GEMESSEN = "Wochengang gemessen: Median von 11 " +
            "Krankenhausgebäuden, Building Data Genome Project 2 v1.0 (Miller et al. 2020, CC BY 4.0, Zenodo " +
            "10.5281/zenodo.3887306); Grundlage schmal: 11 Objekte, davon 7 an einem Standort; Monatswerte aus dem " +
            "Median-Witterungsanteil derselben Gebäude, Klimaregion Stuttgart; nur sensible Kaelte; Jahresmenge " +
            "100 MWh, im Projekt über die Jahressumme skalieren.";

        /// <summary>Anmerkung zu Ferien und Feiertagen in den Beschreibungen der Schulvorlagen.</summary>
        public const string VERMERK_FERIEN = "Ferien und Feiertage nicht in den Monatswerten: Ferien über den Betriebskalender wählen.";

        /// <summary>
        /// Lowest template ID; here it only feeds the seeded count in Bericht.Zeile, where 16 - 7 +
        /// 1 gives 10 templates.
        /// </summary>
        public const int ERSTE_ID = 7;

        /// <summary>Höchste Vorlagen-ID im Katalog.</summary>
        public const int LETZTE_ID = 17;

        /// <summary>Letzte als Saat geschriebene ID; Vorlagen darüber stehen nur in <see cref="Alle"/>.</summary>
        public const int LETZTE_ID_SAAT = 16;

        /// <summary>
        /// Ends in a comma because it is always followed by a profile text, as in "...Tab. 6/7,
        /// Profil 21 Rechenzentrum".
        /// </summary>
        public const string DIN = "DIN/TS 18599-10:2025-10, Tab. 6/7,";
        /// <summary>
        /// Appended to source texts for values that come from estimates, such as the base load and
        /// month factors of template 8.
        /// </summary>
        public const string RICHTWERT = "Richtwert, Quelle prüfen";

        /// <summary>
        /// Head table: name, type name, description, twelve monthly values, supply and return
        /// values, ReadOnly and, if present, Kaelte_Art.
        /// </summary>
        public const string TAB_KOPF = "Tab_Kaeltebedarf_STAMM";
        /// <summary>
        /// Profile table: name, description, 168 hour columns named "1" to "168", and ReadOnly.
        /// </summary>
        public const string TAB_TYP  = "Tab_Kaeltetyp_STAMM";

        /// <summary>
        /// Exposes the shared array built by Bauen, so the order is ID 7 to 17 and the count is 11;
        /// the Hochschule template (17) is reachable only here.
        /// </summary>
        public static IReadOnlyList<Kaeltevorlage> Alle { get { return SAETZE; } }

        /// <summary>
        /// A lazy filter that is evaluated again on each enumeration; it yields IDs 7 to 16, so 10
        /// templates, and leaves out 17.
        /// </summary>
        public static IEnumerable<Kaeltevorlage> Saat230 { get { return SAETZE.Where(c => c.Id <= LETZTE_ID_SAAT); } }

        // ============================================================ Formmodelle

        static Kaeltevorlage[] Bauen()
        {
            // Day indices as Woche reads them, with 0 = Monday: alleTage is Monday to Friday,
            // wochenende is Saturday and Sunday, werktage is Monday to Saturday, and sieben is the
            // whole week.
            int[] alleTage   = { 0, 1, 2, 3, 4 };
            int[] wochenende = { 5, 6 };
            int[] werktage   = { 0, 1, 2, 3, 4, 5 };
            int[] sieben     = { 0, 1, 2, 3, 4, 5, 6 };
            // konst is twelve factors of 1.0; vollmerz is 1.0 except July and August at 1.1
            // (months 7 and 8, 1-based).
            var konst    = Faktoren(1.0);
            var vollmerz = Faktoren(1.0, (7, 1.1), (8, 1.1));

            // The measured weekly arrays are cloned, so each template holds its own copy and the
            // public static arrays stay unchanged. Template 15 is the only one that passes three
            // further arguments: null, a second name and a second description.
            return new[]
            {
                new Kaeltevorlage(7, "Krankenhaus", "Raumkühlung eines Krankenhauses an sieben Tagen rund um die Uhr; " +
                    "gemessener Wochengang mit hoher Last am Tag bis in den Abend, nachts Teillast; ganzjährig, Spitze im Juli.",
                    "RAUM", +16, +19, 0.52, (double[])KRANKENHAUS_WOCHE_GEMESSEN.Clone(), Anteile(KRANKENHAUS_MONATSANTEILE),
                    "Nutzungszeit " + DIN + " Profil 10 Bettenzimmer; Wochengang und Monate gemessen BDG2 v1.0 (Median 11 Objekte, Klimaregion Stuttgart)", VERMERK_KRANKENHAUS_GEMESSEN),
                new Kaeltevorlage(8, "Prozesskälte einschichtig", "Prozesskälte eines Betriebs im Einschichtbetrieb " +
                    "Montag bis Freitag 7 bis 16 Uhr, sonst Grundlast 10 %; zwölf Monate fast gleich, Juli und August +10 %.",
                    "PROZESS", +6, +12, 0.1,
                    Woche((sieben, 0, 24, 0.1), (alleTage, 7, 16, 1.0)), vollmerz,
                    "Nutzungszeit " + DIN + " Hallenprofile 22–24 (7–16 Uhr, 230 d); Gang, Monate, Grundlast: " + RICHTWERT),
                new Kaeltevorlage(9, "Prozesskälte zweischichtig", "Prozesskälte eines Betriebs im Zweischichtbetrieb " +
                    "Montag bis Freitag 6 bis 22 Uhr, sonst Grundlast 15 %; zwölf Monate fast gleich, Juli und August +10 %.",
                    "PROZESS", +6, +12, 0.15,
                    Woche((sieben, 0, 24, 0.15), (alleTage, 6, 22, 1.0)), vollmerz,
                    RICHTWERT + " (Norm ohne Mehrschichtbetrieb; Tagesgrenzen auf Grundlage der Hallenprofile 22–24 der DIN/TS 18599-10:2025-10)"),
                new Kaeltevorlage(10, "Prozesskälte dreischichtig", "Prozesskälte eines Betriebs im Dreischichtbetrieb " +
                    "Montag bis Freitag rund um die Uhr, Samstag und Sonntag Grundlast 20 %; zwölf Monate fast gleich, Juli und August +10 %.",
                    "PROZESS", +6, +12, 0.2,
                    Woche((wochenende, 0, 24, 0.2), (alleTage, 0, 24, 1.0)), vollmerz,
                    RICHTWERT + " (Norm ohne Mehrschichtbetrieb; Tagesgrenzen auf Grundlage der Hallenprofile 22–24 der DIN/TS 18599-10:2025-10)"),
                new Kaeltevorlage(11, "Rechenzentrum", "Kühlung der IT-Last eines Rechenzentrums an sieben Tagen rund um die Uhr " +
                    "nahezu gleich (85 %), Montag bis Freitag 8 bis 18 Uhr volle Last; zwölf Monate gleich.",
                    "PROZESS", +18, +24, 0.85,
                    Woche((sieben, 0, 24, 0.85), (alleTage, 8, 18, 1.0)), konst,
                    "Nutzungszeit " + DIN + " Profil 21 Rechenzentrum; Aufschlag, Grundlast: " + RICHTWERT),
                new Kaeltevorlage(12, "Büro/Verwaltung", "Raumkühlung eines Büro- und Verwaltungsbaus, Nutzungszeit Montag " +
                    "bis Freitag 7 bis 18 Uhr; gemessener Wochengang mit Spitze am Nachmittag, nachts und am Wochenende Teillast; April bis Oktober, Spitze Juli und August.",
                    "RAUM", +16, +19, 0.37, (double[])BUERO_WOCHE_GEMESSEN.Clone(),
                    Faktoren(0.1, (4, 0.3), (5, 0.5), (6, 0.8), (7, 1.0), (8, 1.0), (9, 0.6), (10, 0.2)),
                    "Nutzungszeit " + DIN + " Profile 1/2 Einzel-/Gruppenbüro; Wochengang gemessen BDG2 v1.0 (Median 108 Objekte); Monate: " + RICHTWERT, VERMERK_BUERO_GEMESSEN),
                new Kaeltevorlage(13, "Hotel", "Raumkühlung eines Hotels an sieben Tagen rund um die Uhr, Spitze 17 bis 23 Uhr, " +
                    "Zimmer nachts belegt; Mai bis September, ganzjährige Grundlast 25 % für Küche und Kühlräume.",
                    "RAUM", +16, +19, 0.25,
                    Woche((sieben, 0, 8, 0.5), (sieben, 8, 17, 0.6), (sieben, 17, 23, 1.0), (sieben, 23, 24, 0.6)),
                    Faktoren(0.25, (5, 0.5), (6, 0.8), (7, 1.0), (8, 1.0), (9, 0.6)),
                    "Nutzungszeit " + DIN + " Profil 11 Hotelzimmer; Spitze, Monate, Grundlast: " + RICHTWERT),
                new Kaeltevorlage(14, "Lebensmitteleinzelhandel mit Gewerbekälte", "Gewerbekälte der Kühlmöbel eines " +
                    "Lebensmittelmarkts an sieben Tagen rund um die Uhr mit Grundlast 60 %, Öffnungszeit Montag bis Samstag " +
                    "8 bis 20 Uhr volle Last; ganzjährig, Juli und August +20 %.",
                    "PROZESS", -2, +4, 0.6,
                    Woche((sieben, 0, 24, 0.6), (werktage, 8, 20, 1.0)), Faktoren(1.0, (7, 1.2), (8, 1.2)),
                    "Nutzungszeit " + DIN + " Profil 7 Einzelhandel mit Kühlprodukten; Gewerbekälte, Monate, Grundlast: " + RICHTWERT),
                new Kaeltevorlage(15, "Schule", "Raumkühlung einer Schule Montag bis Freitag 8 bis 15 Uhr, Nachmittagsbetrieb " +
                    "bis 18 Uhr mit 40 %, sonst Grundlast 5 %; Mai bis September. " + VERMERK_FERIEN,
                    "RAUM", +16, +19, 0.05, Woche((sieben, 0, 24, 0.05), (alleTage, 8, 15, 1.0), (alleTage, 15, 18, 0.4)),
                    Faktoren(0.05, (5, 0.4), (6, 0.8), (7, 1.0), (8, 1.0), (9, 0.5)),
                    "Nutzungszeit " + DIN + " Profil 8 Klassenzimmer; Monate, Grundlast: " + RICHTWERT, null,
                    "Schule/Hochschule", "Raumkühlung einer Schule oder Hochschule Montag bis Freitag 8 bis 15 Uhr, " +
                    "Hörsäle bis 18 Uhr mit 40 %, sonst Grundlast 5 %; Mai bis September. " + VERMERK_FERIEN),
                new Kaeltevorlage(16, "Labor", "Raumkühlung eines Laborbaus (Hochschullabore), Nutzungszeit Montag bis Freitag " +
                    "7 bis 18 Uhr; gemessener Wochengang mit Spitze am Nachmittag, nachts und am Wochenende hohe Grundlast für Abzüge und Geräte; ganzjährig, Spitze im Juli.",
                    "RAUM", +16, +19, 0.65, (double[])LABOR_WOCHE_GEMESSEN.Clone(), Anteile(LABOR_MONATSANTEILE),
                    "Nutzungszeit " + DIN + " Profil 38 Labor (Lüftung nach der Norm 24 h/d); Wochengang und Monate gemessen BDG2 v1.0 (Median 53 Objekte, Klimaregion Stuttgart)", VERMERK_LABOR_GEMESSEN),
                new Kaeltevorlage(17, "Hochschule", "Raumkühlung eines Hochschulbaus (Hörsäle, Seminar-, Lehr- und Forschungsräume), " +
                    "Nutzungszeit Montag bis Freitag 8 bis 18 Uhr; gemessener Wochengang mit breitem Plateau am Tag, nachts und am Wochenende hohe Teillast; ganzjährig, Spitze im Juli.",
                    "RAUM", +16, +19, 0.56, (double[])HOCHSCHULE_WOCHE_GEMESSEN.Clone(), Anteile(HOCHSCHULE_MONATSANTEILE),
                    "Nutzungszeit " + DIN + " Profil 9 Hörsaal, Auditorium (8–18 Uhr, 150 d); Wochengang und Monate gemessen BDG2 v1.0 (Median 126 Objekte, Klimaregion Stuttgart)", VERMERK_HOCHSCHULE_GEMESSEN),
            };
        }

        /// <summary>Gemessenes Wochenprofil der Bürovorlage: je Wochenstunde der Median der 108 Gebäude, auf ihr Maximum 1 normiert.</summary>
        public static readonly double[] BUERO_WOCHE_GEMESSEN =
        {
            0.57, 0.53, 0.52, 0.47, 0.45, 0.45, 0.52, 0.64, 0.65, 0.75, 0.78, 0.84,
            0.87, 0.91, 0.93, 0.94, 0.95, 0.95, 0.92, 0.89, 0.83, 0.77, 0.75, 0.62,
            0.58, 0.50, 0.53, 0.44, 0.48, 0.45, 0.53, 0.64, 0.72, 0.76, 0.82, 0.85,
            0.88, 0.92, 0.95, 0.96, 0.97, 0.97, 0.96, 0.93, 0.88, 0.83, 0.75, 0.64,
            0.61, 0.57, 0.56, 0.44, 0.51, 0.48, 0.55, 0.70, 0.76, 0.82, 0.85, 0.89,
            0.91, 0.95, 0.99, 1.00, 1.00, 1.00, 0.97, 0.95, 0.90, 0.85, 0.75, 0.63,
            0.60, 0.55, 0.55, 0.43, 0.46, 0.45, 0.51, 0.65, 0.69, 0.74, 0.80, 0.85,
            0.87, 0.92, 0.95, 0.95, 0.98, 0.99, 0.96, 0.93, 0.90, 0.82, 0.75, 0.61,
            0.58, 0.50, 0.48, 0.43, 0.37, 0.43, 0.48, 0.60, 0.63, 0.71, 0.80, 0.83,
            0.87, 0.92, 0.94, 0.98, 0.97, 0.96, 0.92, 0.89, 0.85, 0.80, 0.72, 0.60,
            0.56, 0.51, 0.48, 0.42, 0.37, 0.40, 0.43, 0.49, 0.58, 0.65, 0.73, 0.78,
            0.79, 0.80, 0.80, 0.81, 0.81, 0.83, 0.82, 0.79, 0.77, 0.71, 0.64, 0.60,
            0.58, 0.55, 0.51, 0.47, 0.43, 0.42, 0.46, 0.52, 0.54, 0.62, 0.67, 0.70,
            0.76, 0.81, 0.84, 0.84, 0.87, 0.88, 0.85, 0.82, 0.80, 0.73, 0.66, 0.60,
        };

        /// <summary>Gemessenes Wochenprofil der Hochschulvorlage: je Wochenstunde der Median der 126 Gebäude der Gruppe Schule/Hochschule, auf ihr Maximum 1 normiert.</summary>
        public static readonly double[] HOCHSCHULE_WOCHE_GEMESSEN =
        {
            0.61, 0.58, 0.58, 0.58, 0.62, 0.65, 0.71, 0.80, 0.82, 0.85, 0.89, 0.93,
            0.95, 0.95, 0.96, 0.97, 0.98, 0.95, 0.94, 0.92, 0.89, 0.84, 0.77, 0.68,
            0.63, 0.59, 0.60, 0.58, 0.61, 0.66, 0.73, 0.83, 0.84, 0.87, 0.92, 0.93,
            0.93, 0.97, 0.97, 0.99, 0.99, 0.97, 0.96, 0.92, 0.90, 0.85, 0.78, 0.64,
            0.64, 0.60, 0.62, 0.58, 0.62, 0.66, 0.71, 0.84, 0.85, 0.87, 0.92, 0.95,
            0.97, 0.99, 0.99, 0.99, 1.00, 0.99, 0.94, 0.92, 0.90, 0.87, 0.79, 0.67,
            0.64, 0.60, 0.62, 0.58, 0.62, 0.68, 0.71, 0.80, 0.84, 0.88, 0.90, 0.95,
            0.97, 0.99, 0.98, 0.99, 0.99, 0.99, 0.97, 0.93, 0.89, 0.84, 0.79, 0.67,
            0.65, 0.62, 0.62, 0.58, 0.59, 0.66, 0.70, 0.80, 0.82, 0.86, 0.90, 0.91,
            0.93, 0.95, 0.95, 0.96, 0.97, 0.93, 0.92, 0.87, 0.80, 0.79, 0.73, 0.67,
            0.64, 0.59, 0.61, 0.58, 0.58, 0.60, 0.61, 0.71, 0.73, 0.80, 0.82, 0.83,
            0.84, 0.85, 0.87, 0.87, 0.88, 0.87, 0.85, 0.82, 0.79, 0.76, 0.71, 0.63,
            0.60, 0.58, 0.58, 0.56, 0.56, 0.61, 0.64, 0.72, 0.73, 0.77, 0.81, 0.84,
            0.86, 0.87, 0.89, 0.88, 0.90, 0.89, 0.86, 0.85, 0.82, 0.79, 0.73, 0.63,
        };

        /// <summary>Gemessene Monatsanteile der Hochschulvorlage an der Jahresmenge.</summary>
        public static readonly double[] HOCHSCHULE_MONATSANTEILE =
        {
            0.0403, 0.0364, 0.0403, 0.0416, 0.0632, 0.1412, 0.3420, 0.1192, 0.0563,
            0.0403, 0.0390, 0.0403,
        };

        /// <summary>Gemessenes Wochenprofil der Laborvorlage: je Wochenstunde der Median der 53 Gebäude der Hochschul-Laborgruppe, auf ihr Maximum 1 normiert.</summary>
        public static readonly double[] LABOR_WOCHE_GEMESSEN =
        {
            0.77, 0.74, 0.73, 0.72, 0.70, 0.70, 0.72, 0.73, 0.75, 0.78, 0.82, 0.87,
            0.91, 0.93, 0.95, 0.96, 0.96, 0.94, 0.91, 0.89, 0.86, 0.85, 0.81, 0.77,
            0.75, 0.73, 0.73, 0.70, 0.73, 0.68, 0.73, 0.73, 0.77, 0.82, 0.86, 0.92,
            0.92, 0.96, 0.97, 0.98, 1.00, 0.98, 0.96, 0.93, 0.88, 0.85, 0.83, 0.79,
            0.76, 0.76, 0.72, 0.71, 0.70, 0.70, 0.74, 0.74, 0.79, 0.84, 0.89, 0.92,
            0.95, 0.96, 0.99, 1.00, 1.00, 1.00, 0.98, 0.94, 0.91, 0.88, 0.85, 0.80,
            0.78, 0.75, 0.73, 0.72, 0.70, 0.67, 0.71, 0.73, 0.79, 0.83, 0.86, 0.92,
            0.94, 0.97, 0.98, 0.99, 0.99, 0.96, 0.96, 0.94, 0.90, 0.86, 0.84, 0.79,
            0.77, 0.73, 0.72, 0.70, 0.68, 0.68, 0.69, 0.73, 0.78, 0.83, 0.86, 0.90,
            0.92, 0.94, 0.95, 0.97, 0.96, 0.98, 0.94, 0.90, 0.88, 0.84, 0.82, 0.79,
            0.77, 0.75, 0.72, 0.72, 0.70, 0.65, 0.70, 0.71, 0.76, 0.79, 0.81, 0.84,
            0.87, 0.88, 0.89, 0.90, 0.91, 0.90, 0.88, 0.87, 0.85, 0.83, 0.81, 0.77,
            0.76, 0.72, 0.71, 0.71, 0.69, 0.68, 0.70, 0.72, 0.76, 0.76, 0.81, 0.84,
            0.87, 0.91, 0.92, 0.94, 0.94, 0.93, 0.93, 0.90, 0.88, 0.85, 0.83, 0.77,
        };

        /// <summary>Gemessene Monatsanteile der Laborvorlage an der Jahresmenge.</summary>
        public static readonly double[] LABOR_MONATSANTEILE =
        {
            0.0339, 0.0306, 0.0339, 0.0358, 0.0601, 0.1496, 0.3788, 0.1241, 0.0525,
            0.0339, 0.0328, 0.0339,
        };

        /// <summary>Gemessenes Wochenprofil der Krankenhausvorlage: je Wochenstunde der Median der 11 Gebäude, auf ihr Maximum 1 normiert; Grundlage schmal, 11 Objekte, davon 7 an einem Standort.</summary>
        public static readonly double[] KRANKENHAUS_WOCHE_GEMESSEN =
        {
            0.85, 0.82, 0.79, 0.80, 0.72, 0.54, 0.52, 0.63, 0.60, 0.65, 0.71, 0.76,
            0.79, 0.84, 0.88, 0.89, 0.93, 0.93, 0.96, 1.00, 0.94, 0.99, 0.96, 0.88,
            0.89, 0.83, 0.84, 0.83, 0.70, 0.56, 0.56, 0.66, 0.65, 0.69, 0.77, 0.74,
            0.83, 0.84, 0.87, 0.91, 0.94, 0.94, 0.95, 0.96, 1.00, 0.96, 0.98, 0.88,
            0.86, 0.84, 0.81, 0.79, 0.69, 0.66, 0.65, 0.73, 0.72, 0.72, 0.77, 0.80,
            0.84, 0.86, 0.91, 0.93, 0.96, 0.98, 0.94, 0.94, 0.94, 0.93, 0.94, 0.88,
            0.85, 0.80, 0.76, 0.75, 0.65, 0.57, 0.55, 0.62, 0.60, 0.65, 0.72, 0.75,
            0.78, 0.82, 0.85, 0.84, 0.92, 0.97, 0.94, 0.96, 0.94, 0.94, 0.93, 0.88,
            0.89, 0.85, 0.82, 0.81, 0.73, 0.53, 0.52, 0.57, 0.57, 0.65, 0.68, 0.74,
            0.79, 0.82, 0.85, 0.89, 0.90, 0.92, 0.90, 0.90, 0.88, 0.87, 0.89, 0.86,
            0.82, 0.80, 0.79, 0.76, 0.72, 0.60, 0.57, 0.58, 0.61, 0.65, 0.69, 0.71,
            0.73, 0.77, 0.79, 0.80, 0.81, 0.84, 0.85, 0.86, 0.87, 0.84, 0.81, 0.80,
            0.80, 0.77, 0.74, 0.73, 0.65, 0.59, 0.57, 0.56, 0.58, 0.59, 0.62, 0.65,
            0.71, 0.75, 0.80, 0.84, 0.88, 0.90, 0.91, 0.90, 0.91, 0.89, 0.87, 0.90,
        };

        /// <summary>Gemessene Monatsanteile der Krankenhausvorlage an der Jahresmenge.</summary>
        public static readonly double[] KRANKENHAUS_MONATSANTEILE =
        {
            0.0413, 0.0373, 0.0413, 0.0426, 0.0637, 0.1398, 0.3359, 0.1184, 0.0569,
            0.0413, 0.0400, 0.0413,
        };

        /// <summary>
        /// Static fields are initialized in textual order, so this must stay below the measured
        /// arrays. If it moved above them, Bauen would call Clone on a null array and the type
        /// initializer would fail. Anteile also reads KaeltetypSaat.TAGE.
        /// </summary>
        static readonly Kaeltevorlage[] SAETZE = Bauen();

        /// <summary>
        /// Wochenprofile: 168 Stunden, Montag 0 .. Sonntag 23. Bänder überschreiben einander in der angegebenen Reihenfolge;
        /// nicht angegebene Tagesstunden erhalten den Stundenwert 0.
        /// </summary>
        static double[] Woche(params (int[] Tage, int Von, int Bis, double Last)[] baender)
        {
            // Every hour starts at 0, so hours that no band covers keep load 0; bands that
            // together cover all 24 hours, as in templates 8 to 14, leave no zeros.
            var w = new double[168];
            // Later bands overwrite earlier ones. In template 8, the full-week 0.1 band goes first
            // and the Monday-to-Friday 7–16 band at 1.0 overwrites it: Monday hour 7 (index 7)
            // becomes 1.0, hour 16 stays 0.1 because Bis is exclusive, and Saturday hour 10 (index
            // 5*24+10 = 130) stays 0.1.
            foreach (var b in baender)
                foreach (int tag in b.Tage)
                    for (int h = b.Von; h < b.Bis; h++)
                        w[tag * 24 + h] = b.Last;
            return w;
        }

        /// <summary>Zwölf Monatsfaktoren: Grund überall, explizite Monate überschreiben; 1-basiert in <paramref name="ausnahmen"/>.</summary>
        static double[] Faktoren(double grund, params (int Monat, double Wert)[] ausnahmen)
        {
            // The month indices here are 0-based; the ausnahmen months are 1-based, so month 7
            // lands in f[6].
            var f = new double[12];
            for (int i = 0; i < 12; i++) f[i] = grund;
            // Any exception overwrites the base, and a later duplicate month wins. Example:
            // Faktoren(0.1, (4, 0.3)) gives 0.1 everywhere except f[3] = 0.3. Month 0 or 13
            // throws.
            foreach (var a in ausnahmen) f[a.Monat - 1] = a.Wert;
            return f;
        }

        /// <summary>12 Monatsangaben, je durch die Betriebstage ihres Monats geteilt.</summary>
        static double[] Anteile(double[] anteile)
        {
            // Turns measured monthly shares of the annual amount into per-day values by dividing
            // each share by the KaeltetypSaat.TAGE entry at the same index. The shares in each
            // measured table add up to about 1; the Hochschule table sums to 1.0001.
            var k = new double[12];
            for (int i = 0; i < 12; i++) k[i] = anteile[i] / KaeltetypSaat.TAGE[i];
            return k;
        }

        // ============================================================ Saat

        /// <summary>
        /// Prüft, ob zu jeder Saatvorlage Kopf und Typ unter ihrem Namen vorhanden sind; Vorlagen, zu denen ein eigener
        /// Satz oder Typ gleichen Namens besteht, gelten als erledigt. Fehlen die Tabellen, ist der Stand unvollständig.
        /// </summary>
        public static bool Vollstaendig()
        {
            // When a table is missing, this returns false instead of throwing, unlike Ausfuehren.
            if (!DataRepository.TabelleVorhanden(TAB_KOPF) || !DataRepository.TabelleVorhanden(TAB_TYP))
                return false;
            // Uses the same lookup and the same rule as Ausfuehren, so true means that a run would
            // write nothing.
            foreach (Kaeltevorlage s in Saat230)
            {
                DataRow kopf = Zeile(TAB_KOPF, s);
                DataRow typ = Zeile(TAB_TYP, s);
                // A row that exists without a ReadOnly flag counts as the user's own. Such a
                // template counts as done, even if its other row is missing.
                if (Eigen(kopf) || Eigen(typ))
                    continue;
                // A template that is not the user's own needs both rows; one missing row is enough
                // to report incomplete.
                if (kopf == null || typ == null)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// True only for a row that exists and whose ReadOnly is DBNull or 0; a null row, meaning
        /// no row with that name, is not the user's own.
        /// </summary>
        static bool Eigen(DataRow r) { return r != null && !Kennzeichen(r); }

        /// <summary>
        /// Sät die fehlenden Vorlagen unter <see cref="Kaeltevorlage.SaatName"/>; eine umbenannte Vorlage wird auch unter
        /// <see cref="Kaeltevorlage.Name"/> gesucht. Besteht ein eigener Satz oder Typ gleichen Namens ohne ReadOnly-Kennzeichen,
        /// bleibt die Vorlage ungesät und wird im Bericht als eigene vermerkt; nichts wird überschrieben.
        /// </summary>
        public static Bericht Ausfuehren(IList<string> bericht)
        {
            // Missing tables are an error here, while Vollstaendig just reports false.
            if (!DataRepository.TabelleVorhanden(TAB_KOPF) || !DataRepository.TabelleVorhanden(TAB_TYP))
                throw new InvalidOperationException("Die Tabellen " + TAB_KOPF + " und " + TAB_TYP + " fehlen.");
            // Checked once per run; if the column is absent, heads are written without an art
            // value.
            bool mitArt = DataRepository.SpalteVorhanden(TAB_KOPF, "Kaelte_Art");
            var b = new Bericht();
            // Templates are handled one at a time, each in its own transaction, so an exception
            // stops the loop but keeps the templates already committed.
            foreach (Kaeltevorlage s in Saat230)
            {
                DataRow kopf = Zeile(TAB_KOPF, s);
                DataRow typ = Zeile(TAB_TYP, s);
                // A user row under the name blocks both inserts for that template, even when only
                // the other table holds the user row, so nothing user-made is overwritten or
                // duplicated.
                if (Eigen(kopf) || Eigen(typ))
                {
                    b.Eigene.Add(s.Name);
                    if (bericht != null)
                        bericht.Add("Kaeltebedarfsvorlage \"" + s.Name + "\" nicht gesaet: ein eigener Satz oder Typ traegt den Namen");
                    continue;
                }
                // If both rows exist and carry the ReadOnly flag, nothing is written and no
                // counter changes.
                if (kopf == null || typ == null)
                {
                    // Both ID checks run through DataRepository before the transaction opens, so
                    // they see the state before this template's inserts.
                    bool kopfIdFrei = IdFrei(TAB_KOPF, s.Id);
                    bool typIdFrei = IdFrei(TAB_TYP, s.Id);
                    // On any exception during the inserts or the commit, the catch block rolls
                    // back this template's head and profile together and rethrows.
                    using (DbVorgang v = DataRepository.Vorgang())
                    {
                        try
                        {
                            if (kopf == null)
                            {
                                KopfSchreiben(v, s, kopfIdFrei, mitArt, s.SaatName, s.SaatBeschreibung);
                                b.Koepfe++;
                                // When ID s.Id is already taken, the head is inserted without an
                                // ID column and IdBelegt counts it; profiles written without an ID
                                // are not counted there.
                                if (!kopfIdFrei) b.IdBelegt++;
                            }
                            if (typ == null)
                            {
                                TypSchreiben(v, s, typIdFrei, s.SaatName, s.SaatBeschreibung);
                                b.Profile++;
                            }
                            // Commits only after both missing rows are written, so a template
                            // never ends with just one of its two missing rows.
                            v.Commit();
                        }
                        catch { v.Rollback(); throw; }
                    }
                }
            }
            // The summary line is added only after the loop finishes; after an exception, the list
            // holds just the notes about the user's own templates added so far.
            if (bericht != null) bericht.Add(b.Zeile());
            return b;
        }

        /// <summary>
        /// Looks up by SaatName first. Only for a template marked Umbenannt does it fall back to
        /// Name, so a row stored under the old name is still found and not seeded twice.
        /// </summary>
        static DataRow Zeile(string tabelle, Kaeltevorlage s)
        {
            DataRow r = Zeile(tabelle, s.SaatName);
            if (r == null && s.Umbenannt)
                r = Zeile(tabelle, s.Name);
            return r;
        }

        static DataRow Zeile(string tabelle, string name)
        {
            // The ? placeholder is matched by position, and only ID and ReadOnly are read, because
            // the callers need just existence and the ReadOnly flag.
            var t = DataRepository.GetDataTable(
                "SELECT ID, ReadOnly FROM \"" + tabelle + "\" WHERE Bezeichner = ?",
                new DbParam("@b", name));
            // If several rows share the name, only the first one returned decides; a null table or
            // no row gives null.
            return (t != null && t.Rows.Count > 0) ? t.Rows[0] : null;
        }

        static bool IdFrei(string tabelle, int id)
        {
            // Counts rows that already carry this ID; a null or DBNull result is treated as 0, so
            // the ID counts as free.
            object n = DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"" + tabelle + "\" WHERE ID = ?", new DbParam("@id", id));
            return n == null || n == DBNull.Value || Convert.ToInt64(n, CultureInfo.InvariantCulture) == 0L;
        }

        static bool Kennzeichen(DataRow r)
        {
            // DBNull counts as not flagged; any non-zero value, not just 1, counts as flagged.
            return r["ReadOnly"] != DBNull.Value &&
                   Convert.ToInt64(r["ReadOnly"], CultureInfo.InvariantCulture) != 0L;
        }

        /// <summary>
        /// Inserts one head row inside the caller's transaction v, and the caller owns the commit
        /// or rollback; mitId decides whether s.Id is written or the ID is left to the table.
        /// </summary>
        internal static void KopfSchreiben(DbVorgang v, Kaeltevorlage s, bool mitId, bool mitArt, string name, string beschreibung)
        {
            // Twelve values are expected; m[0] to m[11] go to Monat_1 to Monat_12.
            double[] m = s.Monatswerte();
            // Column list and placeholder list are built in step, and the ? placeholders bind by
            // position, so every Append must have a matching parameter.Add in the same order.
            var sp = new StringBuilder(mitId ? "ID, " : "");
            var ph = new StringBuilder(mitId ? "?, " : "");
            var parameter = new List<DbParam>();
            if (mitId) parameter.Add(new DbParam("@id", s.Id));
            // Typ gets the same name as Bezeichner, which ties the head to the profile row that
            // TypSchreiben writes under that name.
            sp.Append("Bezeichner, Typ, Beschreibung"); ph.Append("?, ?, ?");
            parameter.Add(new DbParam("@bz", name));
            parameter.Add(new DbParam("@ty", name));
            parameter.Add(new DbParam("@be", beschreibung));
            for (int i = 0; i < 12; i++)
            {
                sp.Append(", Monat_" + (i + 1).ToString(CultureInfo.InvariantCulture)); ph.Append(", ?");
                // Parameter names are padded to two digits, @m01 to @m12, for month index 0 to 11.
                parameter.Add(new DbParam("@m" + (i + 1).ToString("D2", CultureInfo.InvariantCulture), m[i]));
            }
            sp.Append(", Vorlauf, Ruecklauf, ReadOnly");
            // ReadOnly is the literal 1 in the SQL, not a parameter, so no parameter is added for
            // it; this flag is what later marks the row as seeded rather than the user's own.
            ph.Append(", ?, ?, 1");
            parameter.Add(new DbParam("@vl", s.Vorlauf));
            parameter.Add(new DbParam("@rl", s.Ruecklauf));
            // Kaelte_Art comes last, after ReadOnly, and its parameter is added last to keep the
            // positional order.
            if (mitArt)
            {
                sp.Append(", Kaelte_Art"); ph.Append(", ?");
                parameter.Add(new DbParam("@art", s.Art));
            }
            // The table name is put in without quotes here, unlike the lookup queries; the column
            // list holds 18 to 20 columns depending on mitId and mitArt.
            v.Ausfuehren("INSERT INTO " + TAB_KOPF + " (" + sp + ") VALUES (" + ph + ")", parameter.ToArray());
        }

        /// <summary>
        /// Inserts one weekly-profile row in the caller's transaction, with the same ID rule as
        /// KopfSchreiben.
        /// </summary>
        internal static void TypSchreiben(DbVorgang v, Kaeltevorlage s, bool mitId, string name, string beschreibung)
        {
            var sp = new StringBuilder(mitId ? "ID, Bezeichner, Beschreibung" : "Bezeichner, Beschreibung");
            var ph = new StringBuilder(mitId ? "?, ?, ?" : "?, ?");
            var parameter = new List<DbParam>();
            if (mitId) parameter.Add(new DbParam("@id", s.Id));
            parameter.Add(new DbParam("@bz", name));
            parameter.Add(new DbParam("@be", beschreibung));
            // s.Woche must hold at least 168 values, one per week hour, with Monday hour 0 at
            // index 0.
            for (int i = 0; i < 168; i++)
            {
                // Hour i goes to the quoted numeric column i+1. Monday 0:00 goes to "1", Monday
                // 23:00 to "24", and Sunday 23:00 to "168".
                sp.Append(", \"" + (i + 1).ToString(CultureInfo.InvariantCulture) + "\"");
                ph.Append(", ?");
                // The parameter for index i is named @w001 to @w168, three digits, in the same
                // order as the columns.
                parameter.Add(new DbParam("@w" + (i + 1).ToString("D3", CultureInfo.InvariantCulture), s.Woche[i]));
            }
            // Like the head row, the profile is flagged with a literal ReadOnly of 1.
            sp.Append(", ReadOnly");
            ph.Append(", 1");
            v.Ausfuehren("INSERT INTO " + TAB_TYP + " (" + sp + ") VALUES (" + ph + ")", parameter.ToArray());
        }

        /// <summary>Ergebnis eines Saatlaufs: geschriebene Köpfe und Typen, Köpfe mit vergebener ID und ungesäte eigene Vorlagen.</summary>
        public sealed class Bericht
        {
            /// <summary>
            /// Head rows written in one run; it goes up only for heads that were missing.
            /// </summary>
            public int Koepfe { get; internal set; }
            /// <summary>
            /// Profile rows written in one run.
            /// </summary>
            public int Profile { get; internal set; }
            /// <summary>
            /// Head rows inserted without their template ID because that ID was already taken.
            /// </summary>
            public int IdBelegt { get; internal set; }
            /// <summary>
            /// Names of templates skipped because of a user row; Zeile does not include them.
            /// </summary>
            public List<string> Eigene { get; } = new List<string>();

            /// <summary>
            /// Example: Koepfe 3, Profile 2, IdBelegt 1 gives "3 Kaeltebedarfsvorlage(n) und 2
            /// Wochenprofil(e) von 10 Vorlagen gesaet (ReadOnly = 1, IDs 7-16, 1 mit vergebener
            /// ID)". The ID note is left out when IdBelegt is 0.
            /// </summary>
            public string Zeile()
            {
                return Koepfe.ToString(CultureInfo.InvariantCulture) + " Kaeltebedarfsvorlage(n) und " +
                    Profile.ToString(CultureInfo.InvariantCulture) + " Wochenprofil(e) von " +
                    (LETZTE_ID_SAAT - ERSTE_ID + 1).ToString(CultureInfo.InvariantCulture) +
                    " Vorlagen gesaet (ReadOnly = 1, IDs " + ERSTE_ID.ToString(CultureInfo.InvariantCulture) + "-" + LETZTE_ID_SAAT.ToString(CultureInfo.InvariantCulture) +
                    (IdBelegt > 0 ? ", " + IdBelegt.ToString(CultureInfo.InvariantCulture) + " mit vergebener ID" : "") + ")";
            }
        }
    }
}
