/*
 * Proposes water-vapour resistance values (Mue_Min/Mue_Max) for a project material by trying three
 * catalog lookups in turn. It also finds catalog duplicates of a material, copies a material into
 * a new catalog entry, and lists the build-ups whose layers use a project material. Each public
 * method creates its own BaustoffCtrl or queries DataRepository directly, so no state is shared
 * between calls. In MueAusKatalog a candidate only counts when HatMue finds at least one of the
 * two values; otherwise the search falls through to the next step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Nacharbeiten der Stoffanlage: die Wasserdampf-Zahlen eines Katalogstoffs auf einem
    /// Projektstoff vorschlagen, und den Projektstoff als neuen Katalogbaustoff anlegen.
    /// Angelegt wird ueber den regulaeren <see cref="BaustoffCtrl.KatalogAnlegen"/>.
    /// </summary>
    public static class BaustoffNachzug
    {
        /// <summary>Die drei Wege, wie ein Katalogstoff ermittelt wird</summary>
        public const string WEG_RUECKVERWEIS = "RUECKVERWEIS";
        public const string WEG_NAME = "NAME";
        public const string WEG_SYNONYM = "SYNONYM";

        /// <summary>
        /// Die Wasserdampf-Zahlen aus dem Katalog des Projektstoffs.
        /// Rueckverweis zuerst, danach der Name, zuletzt die Synonyme.
        /// </summary>
        public static MueVorschlag MueAusKatalog(int idProjektbaustoff)
        {
            BaustoffCtrl ctrl = new BaustoffCtrl();
            BaustoffModel projekt = ctrl.LesenProjektsatz(idProjektbaustoff);
            // An unknown project id returns null before any lookup is tried.
            if (projekt == null) return null;

            // The back-reference step runs only when that schema is readable. A referenced catalog
            // record that is missing or has no Mue values does not end the search; it falls
            // through to the name match.
            if (BauteilkatalogRueckverweisSchema.Lesbar())
            {
                int? id = BauteilkatalogRueckverweisSchema.Lesen("Tab_Baustoff", idProjektbaustoff);
                if (id != null)
                {
                    BaustoffModel k = ctrl.LesenKatalogsatz(id.Value);
                    if (k != null && HatMue(k))
                        return Vorschlag(k, WEG_RUECKVERWEIS);
                }
            }

            string name = Bauteilkatalogpruefung.NameNorm(projekt.Bezeichner);
            // A name that normalizes to null or empty returns null, so an empty name is never
            // compared against catalog names or synonyms.
            if (string.IsNullOrEmpty(name)) return null;

            // The whole catalog is read once and reused both for the name match and for resolving
            // the material ids of synonyms.
            List<BaustoffModel> alle = ctrl.LesenKatalog(null, null);

            // The first entry in the order LesenKatalog returns wins if it has Mue values and the
            // same normalized name.
            BaustoffModel treffer = alle.FirstOrDefault(x => HatMue(x)
                                                          && Bauteilkatalogpruefung.NameNorm(x.Bezeichner) == name);
            if (treffer != null) return Vorschlag(treffer, WEG_NAME);

            // Without the synonym table the third step is skipped and the result is null.
            if (!DataRepository.TabelleVorhanden("Tab_Baustoffsynonym_STAMM")) return null;

            DataTable syn = DataRepository.GetDataTable(
                "SELECT \"Materialname\", \"ID_Baustoff\" FROM \"Tab_Baustoffsynonym_STAMM\" ORDER BY \"ID\"");
            // A null table counts as no rows. Rows are scanned in ID order, so the earliest
            // matching synonym whose catalog material has Mue values wins.
            foreach (DataRow r in syn?.Rows.Cast<DataRow>() ?? Enumerable.Empty<DataRow>())
            {
                if (Bauteilkatalogpruefung.NameNorm(Convert.ToString(r[0], System.Globalization.CultureInfo.InvariantCulture)) != name) continue;
                if (r[1] == DBNull.Value) continue;
                int id = Convert.ToInt32(r[1], System.Globalization.CultureInfo.InvariantCulture);
                // A synonym pointing to a material absent from the catalog list, or one without
                // Mue values, is skipped and the scan goes on.
                BaustoffModel k = alle.FirstOrDefault(x => x.ID == id);
                if (k != null && HatMue(k)) return Vorschlag(k, WEG_SYNONYM);
            }
            return null;
        }

        /// <summary>
        /// Reads a numeric extra value from the material's Zusatz by column name; a null model is
        /// passed on as a null Zusatz.
        /// </summary>
        private static double? Mue(BaustoffModel m, string spalte) => Bauteilkatalog.Zahl(m?.Zusatz, spalte);

        /// <summary>
        /// Either bound is enough: a material with only Mue_Max still counts as having Mue values.
        /// </summary>
        private static bool HatMue(BaustoffModel m) => Mue(m, "Mue_Min") != null || Mue(m, "Mue_Max") != null;

        private static MueVorschlag Vorschlag(BaustoffModel k, string weg)
            => new MueVorschlag(k.ID, k.Bezeichner ?? "", Mue(k, "Mue_Min"), Mue(k, "Mue_Max"), weg);

        /// <summary>
        /// Die Dubletten eines Stoffs im Katalog - wenn der Anwender ausserhalb der Stoffanlage schon
        /// denselben Stoff unter anderem Namen angelegt hat, soll er DAS nehmen, statt einen zweiten
        /// zu erzeugen. Gleiche Gruppe und dieselben Stoffwerte.
        /// </summary>
        public static IReadOnlyList<BaustoffModel> Dubletten(int id, bool katalog)
        {
            BaustoffCtrl ctrl = new BaustoffCtrl();
            BaustoffModel s = katalog
                ? ctrl.LesenKatalogsatz(id)
                : ctrl.LesenProjektsatz(id);
            if (s == null) return Array.Empty<BaustoffModel>();

            string gruppe = Gruppenschluessel(s);
            // A catalog source is excluded from its own duplicates, while a project source is
            // compared with every catalog entry. Editable entries (ReadOnly false sorts as 0) come
            // before read-only ones, then by name in the current culture.
            return ctrl.LesenKatalog(null, null)
                        .Where(k => !(katalog && k.ID == id)
                                 && Gruppenschluessel(k) == gruppe
                                 && Bauteilkatalogbereinigung.StoffGleich(s, k))
                        .OrderBy(k => k.ReadOnly ? 1 : 0)
                        .ThenBy(k => k.Bezeichner, StringComparer.CurrentCulture)
                        .ToList();
        }

        private static string Gruppenschluessel(BaustoffModel s)
        {
            // Takes the first non-null of: the group code, the code derived from the group text,
            // or the normalized group text. Two materials are grouped together only if this chain
            // yields the same string for both.
            return s.GruppeCode
                ?? Bauteilkatalog.GruppeAusStoffgruppe(s.Gruppe)
                ?? Bauteilkatalogpruefung.NameNorm(s.Gruppe);
        }

        /// <summary>
        /// Den Projektstoff als NEUEN Katalogbaustoff anlegen - mit einem neuen Namen, denn der
        /// Projektstoff traegt seinen Namen schon. Den Rest uebernimmt
        /// <see cref="BaustoffCtrl.KatalogAnlegen"/>.
        /// </summary>
        public static BaustoffCtrl.Ergebnis AlsKatalogbaustoff(int id, bool katalog,
                                                               double? lambda, double? rho, double? cp,
                                                               double? mueMin, double? mueMax, string name)
        {
            BaustoffCtrl ctrl = new BaustoffCtrl();
            BaustoffModel s = katalog
                ? ctrl.LesenKatalogsatz(id)
                : ctrl.LesenProjektsatz(id);
            // A missing source returns an error result and creates nothing.
            if (s == null) return BaustoffCtrl.Ergebnis.Fehler(MyResource.Resource.BST_SYN_STOFF_FEHLT);

            // The record just read serves as the template. Its ID and project link are cleared and
            // it is made editable with no origin, so the copy does not carry the source's
            // identity.
            s.ID = 0;
            s.ID_Projekt = null;
            // A null name becomes an empty string; leading and trailing blanks are dropped.
            s.Bezeichner = (name ?? "").Trim();
            s.ReadOnly = false;
            s.Herkunft = null;
            /* die geaenderten Stoffwerte */
            s.Lambda = lambda;
            // Lambda, rho and cp replace the source values exactly as passed, so a null clears a
            // value instead of keeping the old one.
            s.Rho = rho;
            s.Cp = cp;

            // Mue values follow the same rule inside Zusatz: a value is written, while a null
            // removes the key so the source's value is not copied.
            if (mueMin != null) s.Zusatz["Mue_Min"] = mueMin.Value; else s.Zusatz.Remove("Mue_Min");
            if (mueMax != null) s.Zusatz["Mue_Max"] = mueMax.Value; else s.Zusatz.Remove("Mue_Max");

            return ctrl.KatalogAnlegen(s);
        }

        /// <summary>
        /// Die Bauteile, die diesen Projektstoff verwenden - damit man weiss, was sich mit der
        /// Wasserdampf-Zahl aendert, ehe man sie ueberschreibt.
        /// </summary>
        public static IReadOnlyList<Verwendungszeile> Verwendung(int idProjektbaustoff)
        {
            // Returns one row per layer that uses the material: build-up ID, build-up name, layer
            // position and the number of Bauteile using that build-up. A build-up that uses the
            // material in two layers yields two rows.
            DataTable t = DataRepository.GetDataTable(
                "SELECT a.\"ID\", a.\"Bezeichner\", s.\"Reihenfolge\", "
              + "(SELECT COUNT(*) FROM \"Tab_Bauteil\" b WHERE b.\"ID_Aufbau\" = a.\"ID\") "
              + "FROM \"Tab_Bauteilschicht\" s "
              + "INNER JOIN \"Tab_Bauteilaufbau\" a ON a.\"ID\" = s.\"ID_Aufbau\" "
              + "WHERE s.\"ID_Baustoff\" = ? ORDER BY a.\"Bezeichner\", s.\"Reihenfolge\"",
                new DbParam("@s", idProjektbaustoff));
            // A null table gives an empty list; a missing layer position becomes 0 and a null name
            // becomes "".
            return (t?.Rows.Cast<DataRow>() ?? Enumerable.Empty<DataRow>())
                   .Select(r => new Verwendungszeile(Convert.ToInt32(r[0], System.Globalization.CultureInfo.InvariantCulture),
                                                     Convert.ToString(r[1], System.Globalization.CultureInfo.InvariantCulture) ?? "",
                                                     r[2] == DBNull.Value ? 0 : Convert.ToInt32(r[2], System.Globalization.CultureInfo.InvariantCulture),
                                                     Convert.ToInt32(r[3], System.Globalization.CultureInfo.InvariantCulture)))
                   .ToList();
        }

        /// <param name="Weg">RUECKVERWEIS, NAME oder SYNONYM</param>
        public sealed record MueVorschlag(int IdKatalog, string Name,
                                          double? MueMin, double? MueMax, string Weg);

        public sealed record Verwendungszeile(int IdAufbau, string Aufbau, int Schicht, int Bauteile);
    }
}
