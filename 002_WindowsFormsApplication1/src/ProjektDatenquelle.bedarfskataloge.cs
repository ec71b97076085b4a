/*
 * Builds the set of values and callbacks that a demand catalog opened from the menu hands to its
 * admin dialog, keyed by the dialog's member names. The menu target picks the demand kind, and the
 * kind picks the catalog's head table. Rows are looked up by their Bezeichner, and every read,
 * save, duplicate and delete callback works against that same table. The callbacks run later, each
 * time the dialog calls them, so they read the current table contents rather than a snapshot.
 * Shared catalog parts, the load profile for electricity consumers, and the lock entries are added
 * at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Erzeuger;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Bedarfskataloge aus dem Menü (Form_Brauchwasser_Admin, Form_Prozesswaerme_Admin,
    /// Form_Kaeltebedarf_Admin, Form_Stromverbraucher_Admin): der <see cref="BedarfAdminDialog"/> über
    /// der Kopftabelle des Katalogs (<see cref="BedarfStammCtrl.KopfTabelle"/>), die auch die
    /// Bedarfsseiten des Projekts lesen, mit Typ, Beschreibung und Monatswerten, Titel und Knopftexten
    /// der Art; die Typen aus dem Typkatalog der Art. Katalogprofil, „Neu“ (Typstamm) und das Typprofil
    /// teilt der Katalog mit der Bedarfsseite (<c>BedarfskatalogErgaenzen</c>). Ein ausgelieferter Satz
    /// (<c>ReadOnly</c>) wird weder geschrieben noch gelöscht.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Bedarfsart je Menüziel.</summary>
        private static readonly IReadOnlyDictionary<string, BedarfsArt> BEDARFSKATALOGE = new Dictionary<string, BedarfsArt>(StringComparer.Ordinal)
        {
            ["Form_Brauchwasser_Admin"] = BedarfsArt.Brauchwasser,
            ["Form_Prozesswaerme_Admin"] = BedarfsArt.Prozesswaerme,
            ["Form_Kaeltebedarf_Admin"] = BedarfsArt.Kaelte,
            ["Form_Stromverbraucher_Admin"] = BedarfsArt.Stromverbraucher,
        };

        /// <summary>Die Spalten der zwölf Monatswerte.</summary>
        private static readonly string[] MONATSSPALTEN = Enumerable.Range(1, 12).Select(m => "Monat_" + m.ToString(CultureInfo.InvariantCulture)).ToArray();

        /// <summary>Die Gaben des Bedarfskatalogs zum Menüziel; <c>null</c> für ein anderes Ziel oder ohne die Kopftabelle.</summary>
        public IReadOnlyDictionary<string, object?>? BedarfAdminGaben(string ziel)
        {
            // A null target or one missing from the ordinal map returns null, so the caller can
            // tell this is not a demand catalog; the map is case-sensitive, so the target text
            // must match exactly.
            if (ziel == null || !BEDARFSKATALOGE.TryGetValue(ziel, out BedarfsArt art)) return null;
            string stamm = BedarfStammCtrl.KopfTabelle(art);
            // Without the head table there is nothing to show or edit, so the result is null, the
            // same as for an unknown target.
            if (!DataRepository.TabelleVorhanden(stamm)) return null;
            // Die Summe, die das Aufnehmen ins Projekt vor den Monatswerten liest, folgt ihnen.
            bool summe = DataRepository.SpalteVorhanden(stamm, "Summe");
            // When several rows share a name, ordering by ID with LIMIT 1 picks the oldest, so
            // every callback that goes through this lookup acts on that same row.
            DataRow? Satz(string name)
            {
                DataTable t = DataRepository.GetDataTable($"SELECT * FROM \"{stamm}\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("@name", name ?? ""));
                return t.Rows.Count == 0 ? null : t.Rows[0];
            }
            // Returns null only when no row has the name; otherwise it always returns twelve
            // values.
            double[]? Monate(string name)
            {
                DataRow? r = Satz(name);
                // A missing month column or an empty value counts as 0. For example, if Monat_3 is
                // empty, index 2 is 0, and twelve values of 1.25 with that gap give a year sum of
                // 13.75, shown with one decimal in the current culture.
                return r == null ? null : MONATSSPALTEN.Select(s => r.Table.Columns.Contains(s) ? Zahl(r[s]) ?? 0d : 0d).ToArray();
            }
            // Each callback reads the table at the moment the dialog calls it, so edits made
            // between calls are always seen.
            var gaben = new Dictionary<string, object>
            {
                [nameof(BedarfAdminDialog.Art)] = art,
                [nameof(BedarfAdminDialog.TitelText)] = Bedarfstext("BADM_TITEL_", art, true),
                [nameof(BedarfAdminDialog.LabelKatalog)] = Bedarfstext("BADM_LBL_KATALOG_", art, true),
                [nameof(BedarfAdminDialog.LabelJahressumme)] = Bedarfstext("BADM_LBL_JAHRESSUMME_", art, true),
                // Die Monatswerte stehen in MWh (die Simulation nimmt die Summe mal 1000 kWh), auch beim Strom.
                [nameof(BedarfAdminDialog.EinheitText)] = Resource.BADM_EINHEIT_WAERME,
                [nameof(BedarfAdminDialog.BtnNeuText)] = Bedarfstext("BADM_BTN_NEU_", art, true),
                [nameof(BedarfAdminDialog.BtnAendernText)] = Bedarfstext("BADM_BTN_AENDERN_", art, true),
                [nameof(BedarfAdminDialog.BtnLoeschenText)] = Bedarfstext("BADM_BTN_LOESCHEN_", art, true),
                [nameof(BedarfAdminDialog.BtnTypAendernText)] = Bedarfstext("BADM_BTN_TYP_", art, true),
                [nameof(BedarfAdminDialog.MeldungKeineWahl)] = Bedarfstext("BADM_MSG_KEINE_WAHL_", art, true),
                [nameof(BedarfAdminDialog.Katalogzeilen)] = (Func<IReadOnlyList<Katalogfilterzeile>>)(() =>
                    DataRepository.GetDataTable($"SELECT * FROM \"{stamm}\" ORDER BY \"Bezeichner\", \"ID\"").Rows.Cast<DataRow>()
                        .Select(r => new Katalogfilterzeile(Ganz(r["ID"]), Text(r["Bezeichner"]))
                        {
                            Schluessel = Text(r["Bezeichner"]),
                            Geschuetzt = r.Table.Columns.Contains("ReadOnly") && Ganz(r["ReadOnly"]) != 0,
                        }.MitText("BEZEICHNER", Text(r["Bezeichner"])).MitText("TYP", r.Table.Columns.Contains("Typ") ? Text(r["Typ"]) : "")).ToList()),
                [nameof(BedarfAdminDialog.Kopf)] = (Func<string, (string Beschreibung, string Typ)?>)(name =>
                    Satz(name) is DataRow r ? (Text(r["Beschreibung"]), r.Table.Columns.Contains("Typ") ? Text(r["Typ"]) : "") : null),
                [nameof(BedarfAdminDialog.Monatswerte)] = (Func<string, double[]?>)Monate,
                [nameof(BedarfAdminDialog.Jahressumme)] = (Func<string, string?>)(name =>
                    Monate(name) is double[] m ? m.Sum().ToString("N1", CultureInfo.CurrentCulture) : null),
                [nameof(BedarfAdminDialog.Typen)] = (Func<IReadOnlyList<string>>)(() => Bedarfstypen(art)),
                [nameof(BedarfAdminDialog.Exists)] = (Func<string, bool>)(name => Satz(name) != null),
                [nameof(BedarfAdminDialog.Speichern)] = (Func<string, string, string, double[], KatalogSpeicherErgebnis>)((name, typ, beschreibung, werte) =>
                    Erzeugersatz(stamm, name, () => DataRepository.ExecuteNonQuery(
                        $"UPDATE \"{stamm}\" SET \"Typ\" = ?, \"Beschreibung\" = ?, " + string.Join(", ", MONATSSPALTEN.Select(s => "\"" + s + "\" = ?"))
                            + (summe ? ", \"Summe\" = ?" : "") + " WHERE \"Bezeichner\" = ?",
                        new[] { new DbParam("@typ", typ ?? ""), new DbParam("@beschreibung", beschreibung ?? "") }
                            .Concat(MONATSSPALTEN.Select((s, i) => new DbParam("@m" + i, werte != null && i < werte.Length ? werte[i] : 0d)))
                            .Concat(summe ? new[] { new DbParam("@summe", werte?.Take(12).Sum() ?? 0d) } : Array.Empty<DbParam>())
                            .Append(new DbParam("@name", name)).ToArray()),
                        string.Format(CultureInfo.CurrentCulture, Resource.KAT_MSG_KATALOGSATZ_GESPEICHERT, name))),
                // Die Kopie eines Satzes ist ein eigener Satz; ein Stromverbraucher nimmt sein Ladeprofil mit.
                [nameof(BedarfAdminDialog.Duplizieren)] = (Func<int, string, KatalogSpeicherErgebnis>)((id, name) =>
                {
                    // The base copy comes first; if it fails, or the kind is not an electricity
                    // consumer, its result goes back to the dialog as is.
                    KatalogSpeicherErgebnis e = ModulDuplizieren(stamm, id, name);
                    if (!e.Ok || art != BedarfsArt.Stromverbraucher) return e;
                    // The new row's ID is taken as the highest ID under the name the copy result
                    // reports, which is then the target for the load profile.
                    int kopie = Ganz(DataRepository.ExecuteScalar($"SELECT MAX(\"ID\") FROM \"{stamm}\" WHERE \"Bezeichner\" = ?", new DbParam("@name", e.Name)));
                    // The load profile goes from the source ID to the copy's ID; if that copy
                    // fails, the dialog gets a failure with the copy's name.
                    return LadeprofilCtrl.KatalogprofilKopieren(id, kopie) ? e : new KatalogSpeicherErgebnis(false, Resource.FLOTTE_UEBERNAHME_FEHLER, e.Name);
                }),
                [nameof(BedarfAdminDialog.Loeschen)] = (Func<string, BedarfLoeschAusgang>)(name =>
                {
                    // An unknown name ends as a failure before any delete is sent.
                    DataRow? r = Satz(name);
                    if (r == null) return BedarfLoeschAusgang.Fehlgeschlagen;
                    // A delivered row is reported as write-protected, which is a different outcome
                    // from a plain failure.
                    if (r.Table.Columns.Contains("ReadOnly") && Ganz(r["ReadOnly"]) != 0) return BedarfLoeschAusgang.Schreibgeschuetzt;
                    // The delete checks ReadOnly again, and an empty ReadOnly counts as unlocked;
                    // if no row is affected, the result is a failure.
                    return DataRepository.ExecuteNonQuery($"DELETE FROM \"{stamm}\" WHERE \"Bezeichner\" = ? AND COALESCE(\"ReadOnly\", 0) = 0", new DbParam("@name", name)) > 0
                        ? BedarfLoeschAusgang.Geloescht : BedarfLoeschAusgang.Fehlgeschlagen;
                }),
            };
            // These entries are added after the base set, so any key they share replaces the base
            // entry; the type master and type profile entries appear only when their tables exist.
            BedarfskatalogErgaenzen(art, gaben);
            // Only electricity consumer catalogs carry load profiles, so only they get these
            // entries.
            if (art == BedarfsArt.Stromverbraucher) LadeprofilKatalogErgaenzen(gaben);
            // The lock entries come last, once the dictionary holds everything else.
            BedarfskatalogSchlossErgaenzen(art, stamm, gaben);
            return gaben;
        }
    }
}
