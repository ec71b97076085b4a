/*
 * Copies heating, cooling and ventilation settings from one project building to the other
 * buildings of the same project. Planen goes through the targets and sets aside the source itself,
 * targets without a project copy and targets flagged Tagesbilanz; for each remaining target,
 * Abgleichen pairs heated target zones with heated source zones by usage key, then by name.
 * NichtKopiert lists the source's power values that such a copy leaves out. QuelleLesen and
 * ZieleLesen load the models, Vorschau joins them with Planen, and Schreiben applies one target
 * plan in a single transaction. GebaeudeAnlageSchreiben writes a full system, power fields
 * included, and both writers return an empty string on success and message text otherwise.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using GebaeudeModel = WindowsFormsApplication1.ProjektGebaeudeModel;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Überträgt die Energieerzeuger‑Kopie eines Gebäudes (Gebäudeanlage und Zonenfelder)
    /// von einem Gebäude des Projekts auf Zielgebäude nach einem Merkmal Name und Nutzungsprofil.
    /// </summary>
    public static class GebaeudeAnlageKopie
    {
        /// <summary>
        /// Gebäudefelder der Energieerzeuger‑Kopie, in der Reihenfolge:
        /// Heizkreis aktiv, Übergabe Art, Übergabe Exponent, Auslegung Vorlauf/Rücklauf/Raumtemperatur,
        /// Auslegung Außentemperatur, Heizkurve, Regler Proportionalband, Sollwertprofil sowie die
        /// Kühl‑Übergabecharakteristik und die passiven Parameter.
        /// </summary>
        public static readonly string[] GEBAEUDEFELDER =
        {
            "Heizkreis_Aktiv",
            "Uebergabe_Art", "Uebergabe_Exponent",
            "Auslegung_Vorlauf", "Auslegung_Ruecklauf", "Auslegung_Raumtemperatur",
            "Auslegung_Aussentemperatur",
            "Heizkurve_Aktiv", "Heizkurve_Niveau", "Heizkurve_Steilheit", "Heizkurve_Raumeinfluss",
            "Regler_Proportionalband", "Sollwertprofil",
            "Kuehluebergabe_Aktiv",
            "Kuehl_Uebergabe_Art", "Kuehl_Uebergabe_Exponent",
            "Kuehl_Auslegung_Vorlauf", "Kuehl_Auslegung_Ruecklauf", "Kuehl_Auslegung_Raumtemperatur",
            "Kuehl_Vorlaufgrenze",
            "Kuehlkurve_Aktiv", "Kuehlkurve_Fusspunkt", "Kuehlkurve_Raumeinfluss",
            "Kuehlkurve_Auslegung_Weg", "Kuehlkurve_Auslegung_Aussen",
            "Luftwechselrate", "Luftwechsel_Infiltration", "Luftwechsel_Nutzer",
            "Waermerueckgewinnung"
        };

        /// <summary>Zonenfelder der Energieerzeuger‑Kopie (Übergabe und Auslegung je Zone).</summary>
        public static readonly string[] ZONENFELDER =
        {
            "Uebergabe_Art", "Uebergabe_Exponent",
            "Auslegung_Vorlauf", "Auslegung_Ruecklauf", "Auslegung_Raumtemperatur",
            "Regler_Proportionalband",
            "Kuehl_Uebergabe_Art", "Kuehl_Uebergabe_Exponent"
        };

        /// <summary>Leistungsfelder des Gebäudes, die beim Übertragen nicht kopiert, aber als nicht kopiert ausgewiesen werden.</summary>
        public static readonly string[] NICHT_KOPIERT_GEBAEUDE = { "Uebergabe_Leistung_Nenn", "Kuehl_Uebergabe_Leistung_Nenn", "Kuehlleistung_Max" };
        /// <summary>Leistungsfelder der Zone, die beim Übertragen nicht kopiert werden.</summary>
        public static readonly string[] NICHT_KOPIERT_ZONE = { "Uebergabe_Leistung_Nenn", "Kuehl_Uebergabe_Leistung_Nenn" };

        /// <summary>
        /// Gebäudefelder außerhalb von GEBAEUDEFELDER, die AnlageUebernehmen zusätzlich überträgt:
        /// Kühlung des Gebäudes (Kuehlung_Aktiv), Kühl‑Sollwert (Kuehl_Sollwert) und Heizleistung_Max.
        /// </summary>
        public static readonly string[] NUR_GEZEIGTES_GEBAEUDE = { "Kuehlung_Aktiv", "Kuehl_Sollwert", "Heizleistung_Max" };

        /// <summary>Alle in AnlageUebernehmen übertragenen Gebäudefelder.</summary>
        public static readonly string[] ANLAGEFELDER = GEBAEUDEFELDER.Concat(NICHT_KOPIERT_GEBAEUDE).Concat(NUR_GEZEIGTES_GEBAEUDE).ToArray();

        /// <summary>Zonenanlage samt Leistungswerten für die Zielzone.</summary>
        private const string ZONE_ANLAGE_SETZEN =
            "UPDATE \"Tab_Zone\" SET \"Uebergabe_Art\" = ?, \"Uebergabe_Exponent\" = ?, "
          + "\"Auslegung_Vorlauf\" = ?, \"Auslegung_Ruecklauf\" = ?, \"Auslegung_Raumtemperatur\" = ?, "
          + "\"Regler_Proportionalband\" = ?, \"Kuehl_Uebergabe_Art\" = ?, \"Kuehl_Uebergabe_Exponent\" = ?, "
          + "\"Uebergabe_Leistung_Nenn\" = ?, \"Kuehl_Uebergabe_Leistung_Nenn\" = ? "
          + "WHERE \"ID\" = ? AND \"ID_Gebaeude\" = ?";
        /// <summary>
        /// Same update as ZONE_ANLAGE_SETZEN without the two power columns. Its ten unnamed ?
        /// placeholders are filled by position from the array that Zonenwerte builds, so that array
        /// must follow this SET order, with the zone ID and the building ID last. Because of the
        /// ID_Gebaeude condition, a zone that belongs to another building matches no row, and
        /// Schreiben treats that as a failure.
        /// </summary>
        private const string ZONE_SETZEN =
            "UPDATE \"Tab_Zone\" SET \"Uebergabe_Art\" = ?, \"Uebergabe_Exponent\" = ?, "
          + "\"Auslegung_Vorlauf\" = ?, \"Auslegung_Ruecklauf\" = ?, \"Auslegung_Raumtemperatur\" = ?, "
          + "\"Regler_Proportionalband\" = ?, \"Kuehl_Uebergabe_Art\" = ?, \"Kuehl_Uebergabe_Exponent\" = ? "
          + "WHERE \"ID\" = ? AND \"ID_Gebaeude\" = ?";

        /// <summary>Zielgebäude des Energieausweisprojekts, samt Projektkopie.</summary>
        private const string ZIELE_LESEN =
            "SELECT p.\"ID\" AS \"IdZ\", g.\"ID\" AS \"IdG\", g.\"Gebaeudename\", g.\"Gebaeude_Modell\" "
          + "FROM \"Z_ProjektGebaeude\" p LEFT JOIN \"Tab_Gebaeude\" g ON g.\"ID_ProjektGebaeude\" = p.\"ID\" "
          + "WHERE p.\"ID_Projekt\" = ? ORDER BY p.\"ID\", g.\"ID\"";

        /// <summary>Erstellt den nach Gebäuden und Zonen gegliederten Übertragungsplan.</summary>
        /// <param name="quelle">Die Quellanlage.</param>
        /// <param name="ziele">Die übrigen Gebäude des Energieausweisprojekts; die Quell‑ID wird ausgenommen.</param>
        public static Uebertragungsplan Planen(Anlagequelle quelle, IEnumerable<Anlageziel> ziele)
        {
            // A null source throws, while a null target sequence is treated as empty.
            if (quelle == null)
            {
                throw new ArgumentNullException("quelle");
            }
            List<Zielgebaeudeplan> gebaeude = new List<Zielgebaeudeplan>();
            List<GebaeudeAusgeschlossen> ausgeschlossen = new List<GebaeudeAusgeschlossen>();
            foreach (Anlageziel ziel in ziele ?? Enumerable.Empty<Anlageziel>())
            {
                // Null entries and the source itself (same IdZ) are dropped without being listed
                // as excluded.
                if (ziel == null || ziel.IdZ == quelle.IdZ)
                {
                    continue;
                }
                // The missing project copy is checked first, so a target that has no copy and is
                // also flagged Tagesbilanz is listed once, as OhneProjektkopie.
                if (!ziel.HatProjektkopie)
                {
                    ausgeschlossen.Add(new GebaeudeAusgeschlossen(ziel.IdZ, ziel.Name ?? "", Gebaeudeausschluss.OhneProjektkopie));
                }
                else if (ziel.Tagesbilanz)
                {
                    ausgeschlossen.Add(new GebaeudeAusgeschlossen(ziel.IdZ, ziel.Name ?? "", Gebaeudeausschluss.Tagesbilanz));
                }
                else
                {
                    // The source zones are passed unfiltered; Abgleichen itself keeps only the
                    // heated ones.
                    gebaeude.Add(Abgleichen(quelle.Zonen, ziel));
                }
            }
            // The list of fields that are not copied comes from the source alone and is the same
            // for every target.
            return new Uebertragungsplan(quelle.IdZ, gebaeude, ausgeschlossen, NichtKopiert(quelle));
        }

        /// <summary>Gleicht die beheizten Quellzonen mit den beheizten Zielzonen des Ziels ab.</summary>
        /// <remarks>Erst die Nutzung, bei mehreren Treffern zusätzlich der Name; ohne Nutzung der Name allein. Mehrdeutiges bleibt übersprungen.</remarks>
        public static Zielgebaeudeplan Abgleichen(IReadOnlyList<Anlagezone> quelle, Anlageziel ziel)
        {
            if (ziel == null)
            {
                throw new ArgumentNullException("ziel");
            }
            // Only heated source zones that have a ZoneModel can be matched; the list is built
            // once and reused for every target zone.
            List<Anlagezone> eigene = (quelle ?? Array.Empty<Anlagezone>()).Where(q => q?.Zone != null && q.Zone.IstBeheizt).ToList();
            List<Zonenpaar> paare = new List<Zonenpaar>();
            List<ZoneUebersprungen> uebersprungen = new List<ZoneUebersprungen>();
            foreach (Anlagezone zielzone in ziel.Zonen ?? Array.Empty<Anlagezone>())
            {
                // Target entries without a ZoneModel disappear without a skip record.
                if (zielzone == null || zielzone.Zone == null)
                {
                    continue;
                }
                string name = zielzone.Zone.Bezeichner ?? "";
                if (!zielzone.Zone.IstBeheizt)
                {
                    uebersprungen.Add(new ZoneUebersprungen(zielzone.Zone.ID, name, Zonenuebersprung.Unbeheizt));
                    continue;
                }
                // Both keys are trimmed and upper-cased with the invariant culture, and a blank
                // value becomes null, so a missing usage or name never matches another missing
                // one.
                string nutzung = Schluessel(zielzone.Nutzung);
                string bezeichner = Schluessel(zielzone.Zone.Bezeichner);
                // Erst die Nutzung, bei mehreren Treffern zusätzlich der Name; ohne Nutzung der Name allein.
                List<Anlagezone> treffer;
                bool nurName;
                // Example: source zones "Nord" and "Süd" both have usage "Büro", and the target
                // zone has usage "büro" and name "süd ". The usage gives two hits, the name
                // narrows them to "Süd", and the pair is made with nurName true. Without a target
                // name the list empties and the zone is skipped as Mehrdeutig.
                if (nutzung != null)
                {
                    treffer = eigene.Where(q => Schluessel(q.Nutzung) == nutzung).ToList();
                    nurName = false;
                    // A single usage hit is paired directly whatever the names are; zero hits fall
                    // through to OhneGegenstueck below.
                    if (treffer.Count > 1)
                    {
                        treffer = bezeichner == null ? new List<Anlagezone>() : treffer.Where(q => Schluessel(q.Zone.Bezeichner) == bezeichner).ToList();
                        nurName = true;
                        if (treffer.Count != 1)
                        {
                            uebersprungen.Add(new ZoneUebersprungen(zielzone.Zone.ID, name, Zonenuebersprung.Mehrdeutig));
                            continue;
                        }
                    }
                }
                else
                {
                    // Without a target usage, all heated source zones are compared by name alone,
                    // whatever their own usage; zero hits fall through, one hit is paired.
                    treffer = bezeichner == null ? new List<Anlagezone>() : eigene.Where(q => Schluessel(q.Zone.Bezeichner) == bezeichner).ToList();
                    nurName = true;
                    if (treffer.Count > 1)
                    {
                        uebersprungen.Add(new ZoneUebersprungen(zielzone.Zone.ID, name, Zonenuebersprung.Mehrdeutig));
                        continue;
                    }
                }
                // Only zero or exactly one hit reaches this point, so treffer[0] is the unique
                // match.
                if (treffer.Count == 0)
                {
                    uebersprungen.Add(new ZoneUebersprungen(zielzone.Zone.ID, name, Zonenuebersprung.OhneGegenstueck));
                }
                else
                {
                    ZoneModel zone = treffer[0].Zone;
                    // The fifth argument is true when the source zone has no transfer values of
                    // its own. nurName is true whenever the name decided the match, including the
                    // case where the usage first gave several hits.
                    paare.Add(new Zonenpaar(zone.ID, zone.Bezeichner ?? "", zielzone.Zone.ID, name, !HatEigeneUebergabe(zone), nurName));
                }
            }
            return new Zielgebaeudeplan(ziel.IdZ, ziel.IdGebaeude, ziel.Name ?? "", paare, uebersprungen);
        }

        /// <summary>Der nicht kopierbare Bestand der Quelle.</summary>
        public static IReadOnlyList<NichtKopiertesFeld> NichtKopiert(Anlagequelle quelle)
        {
            // Building entries carry a null zone name and zone entries carry the zone's name; a
            // field appears only when it has a value.
            List<NichtKopiertesFeld> ergebnis = new List<NichtKopiertesFeld>();
            GebaeudeModel g = quelle?.Gebaeude;
            if (g != null)
            {
                if (g.Uebergabe_Leistung_Nenn.HasValue)
                {
                    double wert = g.Uebergabe_Leistung_Nenn.Value;
                    // The label comes from NICHT_KOPIERT_GEBAEUDE by index, so reordering that
                    // array would mislabel these entries.
                    ergebnis.Add(new NichtKopiertesFeld(null, NICHT_KOPIERT_GEBAEUDE[0], wert));
                }
                if (g.Kuehl_Uebergabe_Leistung_Nenn.HasValue)
                {
                    double wert = g.Kuehl_Uebergabe_Leistung_Nenn.Value;
                    ergebnis.Add(new NichtKopiertesFeld(null, NICHT_KOPIERT_GEBAEUDE[1], wert));
                }
                if (g.Kuehlleistung_Max.HasValue)
                {
                    double wert = g.Kuehlleistung_Max.Value;
                    ergebnis.Add(new NichtKopiertesFeld(null, NICHT_KOPIERT_GEBAEUDE[2], wert));
                }
            }
            foreach (Anlagezone az in quelle?.Zonen ?? Array.Empty<Anlagezone>())
            {
                // Same heated filter as Abgleichen, so only zones that can be paired report their
                // power values.
                if (az?.Zone == null || !az.Zone.IstBeheizt)
                {
                    continue;
                }
                if (az.Zone.Uebergabe_Leistung_Nenn.HasValue)
                {
                    double wert = az.Zone.Uebergabe_Leistung_Nenn.Value;
                    // Labels come by index from NICHT_KOPIERT_ZONE, in the same way as the
                    // building fields above.
                    ergebnis.Add(new NichtKopiertesFeld(az.Zone.Bezeichner ?? "", NICHT_KOPIERT_ZONE[0], wert));
                }
                if (az.Zone.Kuehl_Uebergabe_Leistung_Nenn.HasValue)
                {
                    double wert = az.Zone.Kuehl_Uebergabe_Leistung_Nenn.Value;
                    ergebnis.Add(new NichtKopiertesFeld(az.Zone.Bezeichner ?? "", NICHT_KOPIERT_ZONE[1], wert));
                }
            }
            return ergebnis;
        }

        /// <summary>Ob die Zone eigene Übergabewerte statt derer des Gebäudes hat.</summary>
        public static bool HatEigeneUebergabe(ZoneModel z)
        {
            // Any one of ten fields counts, including the two power fields that ZoneUebernehmen
            // does not copy. For example, a zone that only has Kuehl_Uebergabe_Leistung_Nenn set
            // returns true.
            return z != null && (z.Uebergabe_Art != null || z.Uebergabe_Exponent.HasValue || z.Uebergabe_Leistung_Nenn.HasValue
                || z.Auslegung_Vorlauf.HasValue || z.Auslegung_Ruecklauf.HasValue || z.Auslegung_Raumtemperatur.HasValue
                || z.Regler_Proportionalband.HasValue || z.Kuehl_Uebergabe_Art != null || z.Kuehl_Uebergabe_Exponent.HasValue
                || z.Kuehl_Uebergabe_Leistung_Nenn.HasValue);
        }

        /// <summary>Kopiert die reinen Energieerzeuger‑Felder der Quelle in eine vorhandene Zielzeile.</summary>
        /// <remarks>
        /// Übernommen werden die GEBAEUDEFELDER. Die Leistungsfelder bleiben am Ziel.
        /// </remarks>
        public static void GebaeudeUebernehmen(GebaeudeModel quelle, GebaeudeModel ziel)
        {
            // A null on either side does nothing and reports nothing.
            if (quelle == null || ziel == null)
            {
                return;
            }
            // These 29 assignments match GEBAEUDEFELDER one for one, so a field added to that
            // array also needs a line here. Values are taken as they are, so an empty source value
            // replaces a value set at the target.
            ziel.Heizkreis_Aktiv = quelle.Heizkreis_Aktiv;
            ziel.Uebergabe_Art = quelle.Uebergabe_Art;
            ziel.Uebergabe_Exponent = quelle.Uebergabe_Exponent;
            ziel.Auslegung_Vorlauf = quelle.Auslegung_Vorlauf;
            ziel.Auslegung_Ruecklauf = quelle.Auslegung_Ruecklauf;
            ziel.Auslegung_Raumtemperatur = quelle.Auslegung_Raumtemperatur;
            ziel.Auslegung_Aussentemperatur = quelle.Auslegung_Aussentemperatur;
            ziel.Heizkurve_Aktiv = quelle.Heizkurve_Aktiv;
            ziel.Heizkurve_Niveau = quelle.Heizkurve_Niveau;
            ziel.Heizkurve_Steilheit = quelle.Heizkurve_Steilheit;
            ziel.Heizkurve_Raumeinfluss = quelle.Heizkurve_Raumeinfluss;
            ziel.Regler_Proportionalband = quelle.Regler_Proportionalband;
            ziel.Sollwertprofil = quelle.Sollwertprofil;
            ziel.Kuehluebergabe_Aktiv = quelle.Kuehluebergabe_Aktiv;
            ziel.Kuehl_Uebergabe_Art = quelle.Kuehl_Uebergabe_Art;
            ziel.Kuehl_Uebergabe_Exponent = quelle.Kuehl_Uebergabe_Exponent;
            ziel.Kuehl_Auslegung_Vorlauf = quelle.Kuehl_Auslegung_Vorlauf;
            ziel.Kuehl_Auslegung_Ruecklauf = quelle.Kuehl_Auslegung_Ruecklauf;
            ziel.Kuehl_Auslegung_Raumtemperatur = quelle.Kuehl_Auslegung_Raumtemperatur;
            ziel.Kuehl_Vorlaufgrenze = quelle.Kuehl_Vorlaufgrenze;
            ziel.Kuehlkurve_Aktiv = quelle.Kuehlkurve_Aktiv;
            ziel.Kuehlkurve_Fusspunkt = quelle.Kuehlkurve_Fusspunkt;
            ziel.Kuehlkurve_Raumeinfluss = quelle.Kuehlkurve_Raumeinfluss;
            ziel.Kuehlkurve_Auslegung_Weg = quelle.Kuehlkurve_Auslegung_Weg;
            ziel.Kuehlkurve_Auslegung_Aussen = quelle.Kuehlkurve_Auslegung_Aussen;
            ziel.Luftwechselrate = quelle.Luftwechselrate;
            ziel.Luftwechsel_Infiltration = quelle.Luftwechsel_Infiltration;
            ziel.Luftwechsel_Nutzer = quelle.Luftwechsel_Nutzer;
            ziel.Waermerueckgewinnung = quelle.Waermerueckgewinnung;
        }

        /// <summary>Kopiert die Übergabewerte einer Quellzone in die Zielzone.</summary>
        public static void ZoneUebernehmen(ZoneModel quelle, ZoneModel ziel)
        {
            if (quelle == null || ziel == null)
            {
                return;
            }
            // These eight assignments mirror ZONENFELDER and the SET list of ZONE_SETZEN. The
            // method only changes the model and writes nothing to the database.
            ziel.Uebergabe_Art = quelle.Uebergabe_Art;
            ziel.Uebergabe_Exponent = quelle.Uebergabe_Exponent;
            ziel.Auslegung_Vorlauf = quelle.Auslegung_Vorlauf;
            ziel.Auslegung_Ruecklauf = quelle.Auslegung_Ruecklauf;
            ziel.Auslegung_Raumtemperatur = quelle.Auslegung_Raumtemperatur;
            ziel.Regler_Proportionalband = quelle.Regler_Proportionalband;
            ziel.Kuehl_Uebergabe_Art = quelle.Kuehl_Uebergabe_Art;
            ziel.Kuehl_Uebergabe_Exponent = quelle.Kuehl_Uebergabe_Exponent;
        }

        /// <summary>Vergleichbare Form eines Zonennamens oder einer Nutzung.</summary>
        private static string Schluessel(String text)
        {
            // Example: "  Büro " becomes "BÜRO", while "   " and null both become null.
            String wert = (text == null) ? null : text.Trim();
            return (wert == null || wert.Length == 0) ? null : wert.ToUpperInvariant();
        }

        /// <summary>Stellt eine Quelle aus vorhandenen Modellen zusammen.</summary>
        public static Anlagequelle Quelle(int idZ, int idGebaeude, string name, GebaeudeModel gebaeude, IEnumerable<ZoneModel> zonen)
        {
            // A null name becomes "", a null building becomes a new empty GebaeudeModel, and null
            // zones are dropped. Each zone's usage is resolved once here.
            return new Anlagequelle(idZ, idGebaeude, name ?? "", gebaeude ?? new GebaeudeModel(),
                (zonen ?? Enumerable.Empty<ZoneModel>()).Where(z => z != null).Select(z => new Anlagezone(z, Nutzung(z))).ToList());
        }

        /// <summary>Die Quelle des Projektgebäudes.</summary>
        /// <returns>Null ohne Projektkopie.</returns>
        public static Anlagequelle QuelleLesen(int idZ)
        {
            // An ID of zero or less means there is no building row, and the method then returns
            // null without reading anything.
            int idGebaeude = GebaeudeBedarfCtrl.TabGebaeudeId(idZ);
            GebaeudeModel gebaeude = (idGebaeude > 0) ? GebaeudeStammCtrl.LiesProjektkopie(idGebaeude) : null;
            if (gebaeude == null)
            {
                return null;
            }
            // The zones are read by the building ID of the project copy, not by the project
            // building ID.
            return Quelle(idZ, idGebaeude, gebaeude.Gebaeudename, gebaeude,
                new GebaeudeZonenCtrl().LesenJeGebaeude(idGebaeude));
        }

        /// <summary>Die Zielgebäude desselben Projekts, samt Projektkopie.</summary>
        public static IReadOnlyList<Anlageziel> ZieleLesen(int idProjekt, int idZQuelle, IReadOnlyCollection<int> nur = null)
        {
            List<Anlageziel> ergebnis = new List<Anlageziel>();
            // The LEFT JOIN yields one row per project building and linked building row. A project
            // building without a building row comes with a null IdG, and one with several linked
            // buildings comes several times.
            DataTable tabelle = DataRepository.GetDataTable(ZIELE_LESEN, new DbParam("@p", idProjekt));
            if (tabelle == null)
            {
                return ergebnis;
            }
            // Only the first row per IdZ is used; because of the ORDER BY, that is the row with
            // the lowest building ID.
            HashSet<int> gesehen = new HashSet<int>();
            GebaeudeZonenCtrl zonenCtrl = new GebaeudeZonenCtrl();
            foreach (DataRow zeile in tabelle.Rows)
            {
                int idZ = Convert.ToInt32(zeile["IdZ"], System.Globalization.CultureInfo.InvariantCulture);
                // The source is left out here already, and Planen leaves it out again.
                if (idZ == idZQuelle || !gesehen.Add(idZ))
                {
                    continue;
                }
                // A null or empty filter keeps all targets.
                if (nur != null && nur.Count > 0 && !nur.Contains(idZ))
                {
                    continue;
                }
                // A missing building row gives ID 0, and that target then gets an empty zone list.
                int idGebaeude = zeile["IdG"] is DBNull ? 0 : Convert.ToInt32(zeile["IdG"], System.Globalization.CultureInfo.InvariantCulture);
                string name = zeile["Gebaeudename"] is DBNull ? "" : Convert.ToString(zeile["Gebaeudename"], System.Globalization.CultureInfo.InvariantCulture);
                string modell = zeile["Gebaeude_Modell"] is DBNull ? null : Convert.ToString(zeile["Gebaeude_Modell"], System.Globalization.CultureInfo.InvariantCulture);
                // One zone controller serves all targets. Unlike Quelle, this path does not filter
                // null zones.
                IReadOnlyList<Anlagezone> zonen = idGebaeude <= 0
                    ? Array.Empty<Anlagezone>()
                    : zonenCtrl.LesenJeGebaeude(idGebaeude).Select(z => new Anlagezone(z, Nutzung(z))).ToList();
                ergebnis.Add(new Anlageziel(idZ, idGebaeude, name, modell, zonen));
            }
            return ergebnis;
        }

        /// <summary>Plant eine Übertragung von der Quelle aus auf die übrigen Gebäude des Projekts.</summary>
        public static Uebertragungsplan Vorschau(int idProjekt, Anlagequelle quelle, IReadOnlyCollection<int> ziele = null)
        {
            // With a null source, ZieleLesen still runs with source ID 0, and Planen then throws
            // ArgumentNullException.
            return Planen(quelle, ZieleLesen(idProjekt, (quelle == null) ? 0 : quelle.IdZ, ziele));
        }

        /// <summary>Vorgabe der Nutzung einer Zone; ohne diese wird die Nutzungsart der Zone verwendet.</summary>
        private static string Nutzung(ZoneModel z)
        {
            // A set profile wins and is trimmed. Otherwise the zone is looked up by ID, and zones
            // with an ID of zero or less get null, which Abgleichen treats as having no usage, so
            // they match by name.
            if (!String.IsNullOrWhiteSpace(z.Nutzungsprofil))
            {
                return z.Nutzungsprofil.Trim();
            }
            return (z.ID <= 0) ? null : ZonenplanCtrl.Zonennutzung(z.ID);
        }

        /// <summary>Überträgt die Gebäudeanlage und die Zonenwerte der zugeordneten Zonen auf das Zielgebäude.</summary>
        public static string Schreiben(int idProjekt, Anlagequelle quelle, Zielgebaeudeplan ziel)
        {
            // Problems are returned as message text rather than thrown; an empty string means
            // success.
            if (quelle == null || ziel == null)
            {
                return MyResource.Resource.GEBZ_MSG_GEBAEUDE;
            }
            if (ziel.IdGebaeude <= 0)
            {
                return String.Format(CultureInfo.CurrentCulture, MyResource.Resource.GBB_ANL_KOPIE_OHNE_KOPIE, ziel.Name);
            }
            // The target's project copy is read fresh from the database rather than taken from the
            // plan, and its Gebaeude_Modell is checked again with Gebaeuderechenweg.IstVdi6007
            // before anything is written.
            GebaeudeModel gebaeude = GebaeudeStammCtrl.LiesProjektkopie(ziel.IdGebaeude);
            if (gebaeude == null)
            {
                return String.Format(CultureInfo.CurrentCulture, MyResource.Resource.GBB_ANL_KOPIE_OHNE_KOPIE, ziel.Name);
            }
            if (!Gebaeuderechenweg.IstVdi6007(gebaeude.Gebaeude_Modell))
            {
                return String.Format(CultureInfo.CurrentCulture, MyResource.Resource.GBB_ANL_KOPIE_TAGESBILANZ, gebaeude.Gebaeudename);
            }
            // Source zones are indexed by ID; if an ID repeats, the first zone wins, so
            // ToDictionary does not throw.
            Dictionary<int, ZoneModel> nachId = (quelle.Zonen ?? Array.Empty<Anlagezone>())
                .Where(q => q?.Zone != null).GroupBy(q => q.Zone.ID).ToDictionary(g => g.Key, g => g.First().Zone);
            // Only GEBAEUDEFELDER are overlaid on the loaded row, so the target keeps its own
            // power values and every other column.
            GebaeudeUebernehmen(quelle.Gebaeude, gebaeude);
            // The building overwrite and all zone updates share one transaction, so a failure
            // anywhere leaves the target as it was.
            using (DbVorgang vorgang = DataRepository.Vorgang())
            using (Vorgangsklammer.Halter klammer = Vorgangsklammer.Setzen(vorgang))
            {
                try
                {
                    if (!GebaeudeStammCtrl.ProjektkopieUeberschreiben(ziel.IdGebaeude, idProjekt, gebaeude))
                    {
                        vorgang.Rollback();
                        return MyResource.Resource.GEBZ_MSG_GEBAEUDE;
                    }
                    foreach (Zonenpaar paar in ziel.Paare)
                    {
                        ZoneModel quelleZone;
                        // A pair fails if its source zone ID is unknown, or if the update changes
                        // anything other than exactly one row, for example when the zone is
                        // missing or belongs to another building. The first failure rolls back
                        // everything, including the building row.
                        if (!nachId.TryGetValue(paar.IdQuelle, out quelleZone)
                         || vorgang.Ausfuehren(ZONE_SETZEN, Zonenwerte(quelleZone, paar.IdZiel, ziel.IdGebaeude)) != 1)
                        {
                            vorgang.Rollback();
                            return String.Format(CultureInfo.CurrentCulture, MyResource.Resource.GBB_ANL_KOPIE_ZONE, paar.Ziel, ziel.Name);
                        }
                    }
                    // The commit happens only after every pair has been written.
                    vorgang.Commit();
                }
                catch (Exception ex)
                {
                    // An exception also rolls back, and its message becomes the return value.
                    vorgang.Rollback();
                    return ex.Message;
                }
            }
            // The project is marked as changed only after a successful commit.
            MerkmalUebernahmeCtrl.MarkiereProjektGeaendert(idProjekt);
            return "";
        }

        /// <summary>Kopiert alle Energieerzeuger‑Felder inkl. Leistungswerte in die Zielzeile.</summary>
        public static void AnlageUebernehmen(GebaeudeModel quelle, GebaeudeModel ziel)
        {
            if (quelle == null || ziel == null)
            {
                return;
            }
            // Together with the six lines below, this copies exactly the fields in ANLAGEFELDER:
            // GEBAEUDEFELDER, NICHT_KOPIERT_GEBAEUDE and NUR_GEZEIGTES_GEBAEUDE.
            GebaeudeUebernehmen(quelle, ziel);
            ziel.Uebergabe_Leistung_Nenn = quelle.Uebergabe_Leistung_Nenn;
            ziel.Kuehl_Uebergabe_Leistung_Nenn = quelle.Kuehl_Uebergabe_Leistung_Nenn;
            ziel.Kuehlleistung_Max = quelle.Kuehlleistung_Max;
            ziel.Kuehlung_Aktiv = quelle.Kuehlung_Aktiv;
            ziel.Kuehl_Sollwert = quelle.Kuehl_Sollwert;
            ziel.Heizleistung_Max = quelle.Heizleistung_Max;
        }

        /// <summary>Speichert die komplette Anlage (Gebäudefelder + Zonenanlagen) ins Zielgebäude.</summary>
        public static string GebaeudeAnlageSchreiben(int idProjekt, int idGebaeude, GebaeudeModel gebaeude, IEnumerable<ZoneModel> zonen)
        {
            if (gebaeude == null || idGebaeude <= 0)
            {
                return MyResource.Resource.GEBZ_MSG_GEBAEUDE;
            }
            // The stored row is loaded first and the system fields are laid over it, so every
            // other column keeps its stored value.
            GebaeudeModel aktuell = GebaeudeStammCtrl.LiesProjektkopie(idGebaeude);
            if (aktuell == null)
            {
                return MyResource.Resource.GEBZ_MSG_GEBAEUDE;
            }
            AnlageUebernehmen(gebaeude, aktuell);
            using (DbVorgang vorgang = DataRepository.Vorgang())
            using (Vorgangsklammer.Halter klammer = Vorgangsklammer.Setzen(vorgang))
            {
                try
                {
                    if (!GebaeudeStammCtrl.ProjektkopieUeberschreiben(idGebaeude, idProjekt, aktuell))
                    {
                        vorgang.Rollback();
                        return MyResource.Resource.GEBZ_MSG_GEBAEUDE;
                    }
                    // Zones that are null or have no positive ID are skipped silently. The IDs
                    // come from the given models themselves, so each zone must belong to
                    // idGebaeude, or the update matches no row.
                    foreach (ZoneModel zone in (zonen ?? Enumerable.Empty<ZoneModel>()).Where(z => z != null && z.ID > 0))
                    {
                        // Unlike Schreiben, this writes the zone power fields as well.
                        if (vorgang.Ausfuehren(ZONE_ANLAGE_SETZEN, Anlagewerte(zone, idGebaeude)) != 1)
                        {
                            vorgang.Rollback();
                            return String.Format(CultureInfo.CurrentCulture, MyResource.Resource.GBB_ANL_KOPIE_ZONE, zone.Bezeichner, aktuell.Gebaeudename);
                        }
                    }
                    vorgang.Commit();
                }
                catch (Exception ex)
                {
                    vorgang.Rollback();
                    return ex.Message;
                }
            }
            MerkmalUebernahmeCtrl.MarkiereProjektGeaendert(idProjekt);
            return "";
        }

        /// <summary>Zonenanlage eines Zielgebäudes.</summary>
        private static DbParam[] Anlagewerte(ZoneModel z, int idGebaeude)
        {
            // The array order must match the ten SET columns of ZONE_ANLAGE_SETZEN followed by the
            // zone ID and the building ID, because the ? placeholders bind by position.
            return new[]
            {
                BaustoffCtrl.Text("@ua", z.Uebergabe_Art), BaustoffCtrl.Zahl("@ue", z.Uebergabe_Exponent),
                BaustoffCtrl.Zahl("@av", z.Auslegung_Vorlauf), BaustoffCtrl.Zahl("@ar", z.Auslegung_Ruecklauf), BaustoffCtrl.Zahl("@at", z.Auslegung_Raumtemperatur),
                BaustoffCtrl.Zahl("@xp", z.Regler_Proportionalband),
                BaustoffCtrl.Text("@kua", z.Kuehl_Uebergabe_Art), BaustoffCtrl.Zahl("@kue", z.Kuehl_Uebergabe_Exponent),
                BaustoffCtrl.Zahl("@un", z.Uebergabe_Leistung_Nenn), BaustoffCtrl.Zahl("@kun", z.Kuehl_Uebergabe_Leistung_Nenn),
                new DbParam("@z", z.ID), new DbParam("@g", idGebaeude)
            };
        }

        /// <summary>Parameter der kopierbaren Zonenfelder für die Zielzone.</summary>
        private static DbParam[] Zonenwerte(ZoneModel q, int idZone, int idGebaeude)
        {
            // Values come from the source zone q, while the row is chosen by the target zone's ID
            // and building ID, which moves the source settings onto the paired target zone.
            return new[]
            {
                BaustoffCtrl.Text("@ua", q.Uebergabe_Art), BaustoffCtrl.Zahl("@ue", q.Uebergabe_Exponent),
                BaustoffCtrl.Zahl("@av", q.Auslegung_Vorlauf), BaustoffCtrl.Zahl("@ar", q.Auslegung_Ruecklauf), BaustoffCtrl.Zahl("@at", q.Auslegung_Raumtemperatur),
                BaustoffCtrl.Zahl("@xp", q.Regler_Proportionalband),
                BaustoffCtrl.Text("@kua", q.Kuehl_Uebergabe_Art), BaustoffCtrl.Zahl("@kue", q.Kuehl_Uebergabe_Exponent),
                new DbParam("@z", idZone), new DbParam("@g", idGebaeude)
            };
        }
    }
}
