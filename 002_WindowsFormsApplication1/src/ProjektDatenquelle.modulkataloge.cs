using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Standards;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Modulkataloge aus dem Menüband (Form_AdminPV, Form_AdminWechselrichter,
    /// Form_AdminStromspeicher): der <see cref="ModulKatalogDialog"/> über der Stammtabelle. Ein
    /// Feld des <see cref="ModulKatalogProfil"/> steht, wenn die Stammtabelle eine Spalte dafür hat
    /// (über <see cref="Geraeteprofil.Feldschluessel"/> oder gleichnamig); ein ausgelieferter Satz
    /// (<c>ReadOnly</c>) wird weder geschrieben noch gelöscht. Dazu die Gebäudeverwaltung
    /// (Form_Gebaeude_Admin, <see cref="GebaeudeAdminDialog"/>) über <c>Tab_Gebaeude_STAMM</c>, mit
    /// dem Katalogeditor zum Anlegen und für die Zonen eines Satzes.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Spalten des Wechselrichterkatalogs: <c>Wirkungsgrad</c> hält η euro, einen Anteil wie die Felder des Blatts
        /// (als einen Wirkungsgrad des Geräts kennt der Kern nur den gewichteten Mittelwert
        /// <see cref="WechselrichterKennlinie.EuroWirkungsgrad"/>); für η max und die Teillastwerte hat die Tabelle keine Spalte.
        /// </summary>
        private static readonly Geraeteprofil WECHSELRICHTERSPALTEN = new()
        {
            Stammtabelle = "Tab_Wechselrichter_STAMM",
            Feldschluessel = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                ["Firma"] = "FIRMA", ["P_AC_Nenn"] = "P_AC_NENN", ["Wirkungsgrad"] = "ETA_EURO",
            },
        };

        /// <summary>Die Modulkataloge der Menüziele: Art, Stammtabelle und Spaltenkarte (oder keine).</summary>
        private static readonly IReadOnlyDictionary<string, (ModulKatalogArt Art, string Tabelle, Geraeteprofil? Profil)> MODULKATALOGE =
            new Dictionary<string, (ModulKatalogArt, string, Geraeteprofil?)>(StringComparer.Ordinal)
            {
                ["Form_AdminPV"] = (ModulKatalogArt.Photovoltaik, Geraeteprofil.Photovoltaik.Stammtabelle, Geraeteprofil.Photovoltaik),
                ["Form_AdminWechselrichter"] = (ModulKatalogArt.Wechselrichter, "Tab_Wechselrichter_STAMM", WECHSELRICHTERSPALTEN),
                ["Form_AdminStromspeicher"] = (ModulKatalogArt.Stromspeicher, Geraeteprofil.Stromspeicher.Stammtabelle, Geraeteprofil.Stromspeicher),
            };

        /// <summary>Die Gaben des Modulkatalogs zum Menüziel; <c>null</c> für ein anderes Ziel oder ohne die Stammtabelle.</summary>
        public IReadOnlyDictionary<string, object?>? ModulKatalogGaben(string maske)
        {
            if (maske == null || !MODULKATALOGE.TryGetValue(maske, out var k) || !DataRepository.TabelleVorhanden(k.Tabelle)) return null;
            string tabelle = k.Tabelle;
            return new Dictionary<string, object?>
            {
                [nameof(ModulKatalogDialog.Art)] = k.Art,
                // Das Blatt bietet nur die Felder an, für die die Stammtabelle eine Spalte hat; ein Wert ohne Spalte ginge verloren.
                [nameof(ModulKatalogDialog.ProfilVorgabe)] = Modulprofil(k.Art, tabelle, k.Profil),
                [nameof(ModulKatalogDialog.Wege)] = new ModulKatalogWege
                {
                    Katalogzeilen = () => Modulzeilen(k.Art, tabelle),
                    Detail = name => Modulfelder(k.Art, tabelle, k.Profil, name),
                    Speichern = (felder, neu, alt) => ModulSpeichern(k.Art, tabelle, k.Profil, felder, neu, alt),
                    Loeschen = name => Erzeugersatz(tabelle, name, () => DataRepository.ExecuteNonQuery($"DELETE FROM \"{tabelle}\" WHERE \"Bezeichner\" = ?", new DbParam("@name", name)),
                        Resource.ADM_MSG_GELOESCHT),
                    Duplizieren = (id, name) => ModulDuplizieren(tabelle, id, name),
                    ModulImportGaben = k.Art == ModulKatalogArt.Photovoltaik ? PvModulImportGaben : null,
                    KatalogImportGaben = k.Art == ModulKatalogArt.Stromspeicher ? StromspeicherKatalogImportGaben : null,
                },
            };
        }

        /// <summary>Das Profil der Art mit den Feldern, denen die Stammtabelle eine Spalte gibt.</summary>
        private static ModulKatalogProfil Modulprofil(ModulKatalogArt art, string tabelle, Geraeteprofil? profil)
        {
            DataTable t = DataRepository.GetDataTable($"SELECT * FROM \"{tabelle}\" LIMIT 0");
            return ModulKatalogProfil.Finde(art, null).MitFeldern(f => Modulspalte(t, profil, f.Schluessel) != null);
        }

        /// <summary>Die Sätze der Stammtabelle mit Hersteller und den Spalten des Filterprofils der Art.</summary>
        private static IReadOnlyList<Katalogfilterzeile> Modulzeilen(ModulKatalogArt art, string tabelle)
        {
            DataTable t = DataRepository.GetDataTable($"SELECT * FROM \"{tabelle}\" ORDER BY \"Bezeichner\", \"ID\"");
            object? Spalte(DataRow r, string name) => t.Columns.Contains(name) ? r[name] : null;
            return t.Rows.Cast<DataRow>().Select(r =>
            {
                string name = Text(r["Bezeichner"]);
                var z = new Katalogfilterzeile(Ganz(r["ID"]), name) { Schluessel = name, Geschuetzt = Ganz(Spalte(r, "ReadOnly")) != 0 }
                    .MitText("BEZEICHNER", name).MitText("HERSTELLER", Text(Spalte(r, "Firma")));
                return art switch
                {
                    ModulKatalogArt.Photovoltaik => z.MitZahl("NENNLEISTUNG", Zahl(Spalte(r, "Leistung")), 0),
                    ModulKatalogArt.Wechselrichter => z.MitZahl("NENNLEISTUNG", Zahl(Spalte(r, "P_AC_Nenn")), 1),
                    _ => z.MitText("TYP", Text(Spalte(r, "Typ"))).MitZahl("KAPAZITAET", Zahl(Spalte(r, "Energie")), 1).MitZahl("LEISTUNG", Zahl(Spalte(r, "Leistung")), 1),
                };
            }).ToList();
        }

        /// <summary>Die Spalte der Stammtabelle zum Feldschlüssel des Modulprofils; <c>null</c>, wenn die Tabelle keine hat.</summary>
        private static string? Modulspalte(DataTable t, Geraeteprofil? profil, string schluessel) =>
            t.Columns.Cast<DataColumn>().Select(c => c.ColumnName).FirstOrDefault(c => schluessel == "BEZEICHNER" ? c == "Bezeichner"
                : profil != null && profil.Feldschluessel.TryGetValue(c, out var s) ? s == schluessel
                : string.Equals(c, schluessel, StringComparison.OrdinalIgnoreCase));

        /// <summary>Die Felder des Satzes, je Feld des Modulprofils mit einer Spalte; leer ohne Satz.</summary>
        private static IReadOnlyList<ModulFeldwert> Modulfelder(ModulKatalogArt art, string tabelle, Geraeteprofil? profil, string name)
        {
            DataTable t = DataRepository.GetDataTable($"SELECT * FROM \"{tabelle}\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("@name", name ?? ""));
            return Modulfelder(art, profil, t);
        }

        /// <summary>Die Felder der ersten Zeile von <paramref name="t"/> (Modulkatalog oder Projektkopie); leer ohne Zeile.</summary>
        private static IReadOnlyList<ModulFeldwert> Modulfelder(ModulKatalogArt art, Geraeteprofil? profil, DataTable t)
        {
            if (t.Rows.Count == 0) return Array.Empty<ModulFeldwert>();
            DataRow r = t.Rows[0];
            var felder = new List<ModulFeldwert>();
            foreach (var f in ModulKatalogProfil.Finde(art, null).Felder)
            {
                string? spalte = Modulspalte(t, profil, f.Schluessel);
                if (spalte == null) continue;
                object wert = r[spalte];
                felder.Add(new ModulFeldwert
                {
                    Schluessel = f.Schluessel,
                    Bezeichnung = f.Bezeichnung,
                    Einheit = f.Einheit,
                    Art = f.Art,
                    LeerErlaubt = f.LeerErlaubt,
                    Gesperrt = f.Gesperrt,
                    Gruppe = f.Gruppe,
                    Optionen = f.Optionen,
                    Wert = wert is DBNull ? "" : f.Art is BrowserFeldArt.Zahl or BrowserFeldArt.Ganzzahl
                        ? Convert.ToDouble(wert, CultureInfo.InvariantCulture).ToString(CultureInfo.CurrentCulture) : Text(wert),
                });
            }
            return felder;
        }

        /// <summary>
        /// Schreibt die Felder mit einer Spalte: als neuen eigenen Satz oder in den Satz unter dem
        /// alten Namen (nicht in einen ausgelieferten). Ein Name, den ein anderer Satz trägt, wird
        /// abgelehnt.
        /// </summary>
        private static KatalogSpeicherErgebnis ModulSpeichern(ModulKatalogArt art, string tabelle, Geraeteprofil? profil, IReadOnlyList<ModulFeldwert> felder, bool neu, string alt)
        {
            DataTable t = DataRepository.GetDataTable($"SELECT * FROM \"{tabelle}\" LIMIT 0");
            var werte = felder.Where(f => !f.Gesperrt).Select(f => (Spalte: Modulspalte(t, profil, f.Schluessel), Feld: f)).Where(w => w.Spalte != null)
                .Select(w => (w.Spalte, Wert: w.Feld.Art is BrowserFeldArt.Zahl or BrowserFeldArt.Ganzzahl
                    ? Zahlen.ZahlParsen(w.Feld.Wert, out double z) ? z : (object)DBNull.Value
                    : w.Feld.Wert?.Trim() ?? "")).ToList();
            string name = werte.Where(w => w.Spalte == "Bezeichner").Select(w => (string)w.Wert).FirstOrDefault() ?? alt ?? "";
            if (name.Length == 0) return new KatalogSpeicherErgebnis(false, Resource.BTYP_MSG_NAME_LEER, alt ?? "");
            if ((neu || name != alt) && Ganz(DataRepository.ExecuteScalar($"SELECT COUNT(*) FROM \"{tabelle}\" WHERE \"Bezeichner\" = ?", new DbParam("@name", name))) > 0)
                return new KatalogSpeicherErgebnis(false, Resource.PSP_MELDUNG_NAME_EXISTIERT, alt ?? "");
            var parameter = werte.Select((w, i) => new DbParam("@w" + i, w.Wert)).ToList();
            string meldung = string.Format(CultureInfo.CurrentCulture, Resource.KAT_MSG_KATALOGSATZ_GESPEICHERT, name);
            if (neu)
            {
                DataRepository.ExecuteNonQuery($"INSERT INTO \"{tabelle}\" (" + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\"")) + ", \"ReadOnly\") VALUES ("
                    + string.Join(", ", werte.Select(_ => "?")) + ", 0)", parameter.ToArray());
                return new KatalogSpeicherErgebnis(true, meldung, name);
            }
            var ergebnis = Erzeugersatz(tabelle, alt, () => DataRepository.ExecuteNonQuery($"UPDATE \"{tabelle}\" SET " + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\" = ?"))
                + " WHERE \"Bezeichner\" = ?", parameter.Append(new DbParam("@alt", alt)).ToArray()), meldung);
            return ergebnis.Ok ? ergebnis with { Name = name } : ergebnis;
        }

        /// <summary>Legt eine eigene Kopie des Satzes unter dem neuen Namen an; ohne Quelle oder mit belegtem Namen abgelehnt.</summary>
        private static KatalogSpeicherErgebnis ModulDuplizieren(string tabelle, int id, string name)
        {
            name = name?.Trim() ?? "";
            if (name.Length == 0) return new KatalogSpeicherErgebnis(false, Resource.BTYP_MSG_NAME_LEER, name);
            if (Ganz(DataRepository.ExecuteScalar($"SELECT COUNT(*) FROM \"{tabelle}\" WHERE \"Bezeichner\" = ?", new DbParam("@name", name))) > 0)
                return new KatalogSpeicherErgebnis(false, Resource.PSP_MELDUNG_NAME_EXISTIERT, name);
            // Die Kopie ist ein eigener Satz: ohne Schutz und ohne die Kennung des ausgelieferten Katalogs.
            var spalten = DataRepository.GetDataTable($"SELECT * FROM \"{tabelle}\" LIMIT 0").Columns.Cast<DataColumn>().Select(c => c.ColumnName)
                .Where(c => c is not ("ID" or "Bezeichner" or "ReadOnly" or "Katalog_Schluessel" or "Katalog_Pruefsumme")).Select(c => "\"" + c + "\"").ToList();
            string liste = spalten.Count == 0 ? "" : ", " + string.Join(", ", spalten);
            int n = DataRepository.ExecuteNonQuery($"INSERT INTO \"{tabelle}\" (\"Bezeichner\", \"ReadOnly\"{liste}) SELECT ?, 0{liste} FROM \"{tabelle}\" WHERE \"ID\" = ?",
                new DbParam("@name", name), new DbParam("@id", id));
            return n > 0 ? new KatalogSpeicherErgebnis(true, "", name) : new KatalogSpeicherErgebnis(false, Resource.FLOTTE_UEBERNAHME_FEHLER, name);
        }

        /// <summary>
        /// Die Gaben der Gebäudeverwaltung über dem Gebäudekatalog: Liste, Stammblatt (Kenndaten und
        /// Feldsatz der Katalogzeile), Speichern, Löschen (nicht ausgeliefert), Duplizieren, Namensprüfung,
        /// Gebäudearten, Baualtersklassen, Gebäudetypen (<see cref="GebaeudetypGaben"/>) und Konditionierung. <c>null</c> ohne <c>Tab_Gebaeude_STAMM</c>.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? GebaeudeAdminGaben()
        {
            if (!DataRepository.TabelleVorhanden(GebaeudeStammCtrl.TABLE)) return null;
            return new Dictionary<string, object?>
            {
                // Die Verwaltung führt die Wahl über den Gebäudenamen (wie der Schreibweg).
                [nameof(GebaeudeAdminDialog.Katalogzeilen)] = (Func<IReadOnlyList<Katalogfilterzeile>>)(() =>
                    GebaeudeKatalogkalender.Katalogfilterzeilen().Select(z => { z.Schluessel = z.Bezeichner; return z; }).ToList()),
                [nameof(GebaeudeAdminDialog.Katalogprofil)] = Katalogfilterprofil.FuerGebaeude(s => Resource.ResourceManager.GetString(s) ?? s),
                [nameof(GebaeudeAdminDialog.Satz)] = (Func<string, GebaeudeStammblattDaten?>)Gebaeudestammblatt,
                [nameof(GebaeudeAdminDialog.Gebaeudearten)] = (Func<IReadOnlyList<string>>)Gebaeudearten,
                [nameof(GebaeudeAdminDialog.Gebaeudetypen)] = (Func<IReadOnlyList<string>>)Gebaeudetypnamen,
                [nameof(GebaeudeAdminDialog.Baualtersklassen)] = Baualtersklassen(),
                [nameof(GebaeudeAdminDialog.GebaeudetypGaben)] = (Func<IReadOnlyDictionary<string, object?>>)(() => GebaeudetypGaben()!),
                [nameof(GebaeudeAdminDialog.Speichern)] = GebaeudeSpeichernWeg(0, 0),
                [nameof(GebaeudeAdminDialog.Loeschen)] = (Func<string, bool>)GebaeudeKatalogLoeschen,
                [nameof(GebaeudeAdminDialog.Duplizieren)] = (Func<int, string, KatalogSpeicherErgebnis>)GebaeudeDuplizieren,
                [nameof(GebaeudeAdminDialog.Loeschsperre)] = (Func<string, string?>)(name => GebaeudeKatalogLoeschsperre(name) is { Length: > 0 } g ? g : null),
                [nameof(GebaeudeAdminDialog.Exists)] = (Func<string, bool>)(name => Ganz(DataRepository.ExecuteScalar(
                    "SELECT COUNT(*) FROM \"Tab_Gebaeude_STAMM\" WHERE \"Gebaeudename\" = ? COLLATE NOCASE", new DbParam("?", name ?? ""))) > 0),
                [nameof(GebaeudeAdminDialog.Konditionierung)] = Konditionierungdatenweg.Weg(0),
                // Neu und Zonen öffnen den Katalogeditor wie die Gebäudeseite des Assistenten, ohne Projekt.
                [nameof(GebaeudeAdminDialog.KatalogGaben)] = (Func<IReadOnlyDictionary<string, object?>>)(() => GebaeudeKatalogeditor("")),
                [nameof(GebaeudeAdminDialog.ZonenGaben)] = (Func<string, IReadOnlyDictionary<string, object?>>)GebaeudeKatalogeditor,
            };
        }

        /// <summary>
        /// Die Gaben des Katalogeditors (<see cref="GebaeudeKatalogDialog"/>) zum Katalogsatz mit dem
        /// Namen, ohne Namen zum Anlegen eines neuen.
        /// </summary>
        private static IReadOnlyDictionary<string, object?> GebaeudeKatalogeditor(string name) => new Dictionary<string, object?>
        {
            [nameof(GebaeudeKatalogDialog.Modus)] = string.IsNullOrEmpty(name) ? GebaeudeKatalogModus.Neu : GebaeudeKatalogModus.Katalog,
            [nameof(GebaeudeKatalogDialog.IdProjekt)] = 0,
            [nameof(GebaeudeKatalogDialog.Daten)] = GebaeudeSatz(GebaeudeStammCtrl.TABLE, Katalogsatz(name)),
            [nameof(GebaeudeKatalogDialog.Konditionierung)] = Konditionierungdatenweg.Weg(0),
            [nameof(GebaeudeKatalogDialog.Speichern)] = GebaeudeSpeichernWeg(0, 0),
            [nameof(GebaeudeKatalogDialog.Zonen)] = KatalogZonenweg(name),
            [nameof(GebaeudeKatalogDialog.Gebaeudearten)] = (Func<IReadOnlyList<string>>)Gebaeudearten,
            [nameof(GebaeudeKatalogDialog.Baualtersklassen)] = Baualtersklassen(),
            [nameof(GebaeudeKatalogDialog.Gebaeudetypen)] = (Func<IReadOnlyList<string>>)Gebaeudetypnamen,
        };

        /// <summary>
        /// Das Stammblatt des Katalogsatzes mit dem Namen, mit seinen Zonen aus <c>Tab_Zone_STAMM</c>
        /// (<see cref="KatalogZonenweg"/>, je Zone Name und Nutzfläche); <c>null</c> ohne Satz.
        /// </summary>
        private static GebaeudeStammblattDaten? Gebaeudestammblatt(string name)
        {
            GebaeudeKatalogDaten satz = Katalogsatz(name);
            if (satz.Id <= 0) return null;
            satz = GebaeudeSatz(GebaeudeStammCtrl.TABLE, satz);
            IReadOnlyList<ZoneDaten> zonen = KatalogZonenweg(name).Zonen;
            return new GebaeudeStammblattDaten
            {
                Zonen = zonen.Select(z => new Stammblattwert(z.Bezeichner, GebaeudeArbeitsstand.Zahl(z.Nutzflaeche), z.Nutzflaeche is null ? "" : "m²")).ToList(),
                Zonensaetze = zonen,
                Typ = satz.Typ ?? "",
                Gebaeudeart = satz.Gebaeudeart ?? "",
                Beschreibung = satz.Beschreibung ?? "",
                Wohnflaeche = Nutzflaeche(satz, zonen),
                HgesWK = Hges(satz, zonen),
                Rechenweg = Gebaeuderechenweg.Wirksam(satz.Rechenweg),
                Auslieferung = Ganz(DataRepository.ExecuteScalar("SELECT \"ReadOnly\" FROM \"Tab_Gebaeude_STAMM\" WHERE \"ID\" = ?", new DbParam("?", satz.Id))) != 0,
                Feldsatz = satz,
            };
        }
    }
}
