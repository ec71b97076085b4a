using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Rückweg einer Gerätekopie des Projekts in den Katalog, für alle Geräte gleich über ihr
    /// <see cref="Geraeteprofil"/>: die Kopie (<see cref="Geraeteprofil.Projekttabelle"/>) kennt ihren
    /// Ursprung (<c>ID_Stamm</c>) im Katalog (<see cref="Geraeteprofil.Stammtabelle"/>); ein
    /// ausgelieferter Ursprung (<c>ReadOnly</c>) wird nicht überschrieben. Geschrieben werden die
    /// Spalten, die beide Tabellen haben (ohne Nummern, Sperre und Katalogkennung), dazu die
    /// Kindtabellen des Profils.
    /// </summary>
    public static class GeraeteRueckwegCtrl
    {
        /// <summary>Die Spalten, die der Rückweg nicht aus der Kopie in den Katalog schreibt.</summary>
        private static readonly HashSet<string> OHNE = new(StringComparer.OrdinalIgnoreCase)
        {
            "ID", "ID_Projekt", "ID_Stamm", "ReadOnly", "Bezeichner", "Katalog_Schluessel", "Katalog_Pruefsumme",
        };

        /// <summary>
        /// Die Vorschau zu den Kopien des Projekts: je Kopie ihr Ursprung, ob er überschrieben werden
        /// darf, und ein freier Name für einen neuen Katalogsatz. Kopien, die das Projekt nicht führt,
        /// fehlen. Lesend.
        /// </summary>
        public static IReadOnlyList<Rueckwegzeile> Vorschau(Geraeteprofil profil, int idProjekt, IReadOnlyList<int> idsKopie)
        {
            var zeilen = new List<Rueckwegzeile>();
            if (profil == null || idsKopie == null || !Tabellen(profil)) return zeilen;
            // Schon vorgeschlagene Namen gelten als vergeben: zwei gleichnamige Kopien bekommen verschiedene Vorschläge.
            var vergeben = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (int id in idsKopie.Distinct())
            {
                string? name = Kopiename(profil, idProjekt, id, (s, p) => DataRepository.GetDataTable(s, p));
                if (name == null) continue;
                string vorschlag = Namensvorschlag(name, n => NameBelegt(profil, n) || vergeben.Contains(n));
                vergeben.Add(vorschlag);
                var u = Ursprung(profil, id, (s, p) => DataRepository.GetDataTable(s, p));
                zeilen.Add(new Rueckwegzeile(id, name, u.Id, u.Name, u.Absage, vorschlag));
            }
            return zeilen;
        }

        /// <summary>Ist der Name (ohne Rand, ohne Rücksicht auf Groß und Klein) im Katalog des Geräts vergeben?</summary>
        public static bool NameBelegt(Geraeteprofil profil, string name)
        {
            string n = (name ?? "").Trim();
            if (profil == null || n.Length == 0 || !DataRepository.TabelleVorhanden(profil.Stammtabelle)) return false;
            return Ganz(DataRepository.ExecuteScalar($"SELECT COUNT(*) FROM \"{profil.Stammtabelle}\" WHERE TRIM(\"Bezeichner\") = ? COLLATE NOCASE",
                new DbParam("?", n))) > 0;
        }

        /// <summary>
        /// Schreibt die Kopien in den Katalog: über ihren Ursprung oder als neuer Satz unter dem Namen,
        /// auf den die Kopie danach zeigt. Alle Aufträge werden vorab geprüft; der erste abgelehnte
        /// bricht das Ganze ab. Geschrieben wird in einem Vorgang.
        /// </summary>
        public static Geraeterueckwegergebnis Uebernehmen(Geraeteprofil profil, int idProjekt, IReadOnlyList<Rueckwegauftrag> auftraege)
        {
            static Geraeterueckwegergebnis Absage(int id, string kopie, Rueckwegabsage a, string text) =>
                new(false, a, id, Array.Empty<string>(), string.Format(CultureInfo.CurrentCulture, text, kopie));
            if (profil == null || !Tabellen(profil) || auftraege == null || auftraege.Count == 0)
                return Absage(0, "", Rueckwegabsage.ProjektOhneSatz, Resource.KATRUECK_ABSAGE_KEINE_KOPIE);

            var gehalten = new List<(int IdKopie, bool Ueber, int IdStamm, string Name)>();
            var namen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var ziele = new HashSet<int>();
            foreach (Rueckwegauftrag a in auftraege)
            {
                int id = a?.IdKopie ?? 0;
                string? kopie = Kopiename(profil, idProjekt, id, (s, p) => DataRepository.GetDataTable(s, p));
                if (kopie == null) return Absage(id, "", Rueckwegabsage.ProjektOhneSatz, Resource.KATRUECK_ABSAGE_KEINE_KOPIE);
                if (a!.Art == Rueckwegart.Ueberschreiben)
                {
                    var u = Ursprung(profil, id, (s, p) => DataRepository.GetDataTable(s, p));
                    if (u.Absage != Rueckwegabsage.Keine) return Absage(id, kopie, u.Absage, Absagetext(u.Absage));
                    // Jeden Ursprung überschreibt höchstens eine Kopie.
                    if (!ziele.Add(u.Id!.Value)) return Absage(id, kopie, Rueckwegabsage.NameBelegt, Resource.KATRUECK_ABSAGE_NAME_BELEGT);
                    gehalten.Add((id, true, u.Id.Value, u.Name));
                    continue;
                }
                string name = (a.Name ?? "").Trim();
                if (name.Length == 0) return Absage(id, kopie, Rueckwegabsage.Keine, Resource.KATRUECK_ABSAGE_NAME_LEER);
                if (NameBelegt(profil, name) || !namen.Add(name)) return Absage(id, kopie, Rueckwegabsage.NameBelegt, Resource.KATRUECK_ABSAGE_NAME_BELEGT);
                gehalten.Add((id, false, 0, name));
            }

            var spalten = GeraetekatalogabweichungCtrl.Gemeinsam(profil.Projekttabelle, profil.Stammtabelle, s => !OHNE.Contains(s) && !Ausgeschlossen(profil, s));
            using (DbVorgang v = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var (idKopie, ueber, idStamm, name) in gehalten)
                    {
                        int ziel = idStamm;
                        if (ueber)
                        {
                            // Der Ursprung wird im Vorgang erneut geprüft.
                            var u = Ursprung(profil, idKopie, (s, p) => v.Lese(s, p));
                            if (u.Absage != Rueckwegabsage.Keine)
                            {
                                v.Rollback();
                                return Absage(idKopie, name, u.Absage, Absagetext(u.Absage));
                            }
                            if (spalten.Count > 0)
                                v.Ausfuehren($"UPDATE \"{profil.Stammtabelle}\" SET {string.Join(", ", spalten.Select(s => $"\"{s}\" = k.\"{s}\""))} "
                                    + $"FROM (SELECT * FROM \"{profil.Projekttabelle}\" WHERE \"ID\" = ?) AS k WHERE \"{profil.Stammtabelle}\".\"ID\" = ?",
                                    new DbParam("?", idKopie), new DbParam("?", idStamm));
                        }
                        else
                        {
                            string liste = string.Concat(spalten.Select(s => ", \"" + s + "\""));
                            ziel = v.EinfuegenUndId($"INSERT INTO \"{profil.Stammtabelle}\" (\"Bezeichner\", \"ReadOnly\"{liste}) "
                                + $"SELECT ?, 0{liste} FROM \"{profil.Projekttabelle}\" WHERE \"ID\" = ?",
                                new DbParam("?", name), new DbParam("?", idKopie));
                            // Die Kopie zeigt danach auf ihren neuen Katalogsatz.
                            v.Ausfuehren($"UPDATE \"{profil.Projekttabelle}\" SET \"ID_Stamm\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                                new DbParam("?", ziel), new DbParam("?", idKopie), new DbParam("?", idProjekt));
                        }
                        foreach (Geraetekindprofil kind in profil.Kinder ?? Array.Empty<Geraetekindprofil>())
                            KindSchreiben(v, kind, idKopie, ziel);
                    }
                    v.Commit();
                }
                catch { v.Rollback(); throw; }
            }
            var geschrieben = gehalten.Select(g => g.Name).ToList();
            string meldung = geschrieben.Count == 1
                ? string.Format(CultureInfo.CurrentCulture, Resource.KATRUECK_MSG_UEBERNOMMEN_1, geschrieben[0])
                : string.Format(CultureInfo.CurrentCulture, Resource.KATRUECK_MSG_UEBERNOMMEN, geschrieben.Count);
            return new Geraeterueckwegergebnis(true, Rueckwegabsage.Keine, 0, geschrieben, meldung);
        }

        /// <summary>Der Text einer Absage am Ursprung.</summary>
        public static string Absagetext(Rueckwegabsage a) => a switch
        {
            Rueckwegabsage.UrsprungGesperrt => Resource.KATRUECK_ABSAGE_GESPERRT,
            Rueckwegabsage.UrsprungFehlt => Resource.KATRUECK_ABSAGE_URSPRUNG_FEHLT,
            Rueckwegabsage.UrsprungUnbekannt => Resource.KATRUECK_ABSAGE_URSPRUNG_UNBEKANNT,
            Rueckwegabsage.UrsprungProfilFehlt => Resource.KATRUECK_ABSAGE_KEIN_LADEPROFIL,
            Rueckwegabsage.NameBelegt => Resource.KATRUECK_ABSAGE_NAME_BELEGT,
            Rueckwegabsage.ProjektOhneSatz => Resource.KATRUECK_ABSAGE_KEINE_KOPIE,
            _ => Resource.KATRUECK_ABSAGE_FEHLER,
        };

        /// <summary>Ein freier Name: der Name selbst, sonst mit Zusatz, sonst mit Zusatz und laufender Nummer.</summary>
        private static string Namensvorschlag(string name, Func<string, bool> belegt)
        {
            bool Frei(string n) => n.Length > 0 && !belegt(n);
            string wurzel = (name ?? "").Trim();
            if (Frei(wurzel)) return wurzel;
            string a = string.Format(Resource.Culture, Resource.KATRUECK_NAME_ZUSATZ, wurzel);
            if (Frei(a)) return a;
            for (int n = 2; n < 1000; n++)
            {
                string kandidat = string.Format(Resource.Culture, Resource.KATRUECK_NAME_ZUSATZ_N, wurzel, n.ToString(CultureInfo.InvariantCulture));
                if (Frei(kandidat)) return kandidat;
            }
            return a;
        }

        /// <summary>Der Name der Kopie im Projekt; <c>null</c>, wenn das Projekt sie nicht führt.</summary>
        private static string? Kopiename(Geraeteprofil profil, int idProjekt, int id, Func<string, DbParam[], DataTable> lese)
        {
            if (id <= 0) return null;
            DataTable t = lese($"SELECT \"Bezeichner\" FROM \"{profil.Projekttabelle}\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                new[] { new DbParam("?", id), new DbParam("?", idProjekt) });
            return t == null || t.Rows.Count == 0 ? null : Convert.ToString(t.Rows[0][0], CultureInfo.InvariantCulture) ?? "";
        }

        /// <summary>Der Ursprung der Kopie im Katalog und ob er überschrieben werden darf.</summary>
        private static (Rueckwegabsage Absage, int? Id, string Name) Ursprung(Geraeteprofil profil, int idKopie, Func<string, DbParam[], DataTable> lese)
        {
            DataTable k = lese($"SELECT \"ID_Stamm\" FROM \"{profil.Projekttabelle}\" WHERE \"ID\" = ?", new[] { new DbParam("?", idKopie) });
            if (k == null || k.Rows.Count == 0 || k.Rows[0][0] == DBNull.Value || Ganz(k.Rows[0][0]) <= 0)
                return (Rueckwegabsage.UrsprungUnbekannt, null, "");
            int idStamm = Ganz(k.Rows[0][0]);
            DataTable s = lese($"SELECT \"Bezeichner\", COALESCE(\"ReadOnly\", 0) FROM \"{profil.Stammtabelle}\" WHERE \"ID\" = ?",
                new[] { new DbParam("?", idStamm) });
            if (s == null || s.Rows.Count == 0) return (Rueckwegabsage.UrsprungFehlt, idStamm, "");
            string name = Convert.ToString(s.Rows[0][0], CultureInfo.InvariantCulture) ?? "";
            // Ausgelieferte Katalogsätze werden nicht überschrieben.
            return (Ganz(s.Rows[0][1]) != 0 ? Rueckwegabsage.UrsprungGesperrt : Rueckwegabsage.Keine, idStamm, name);
        }

        /// <summary>
        /// Die Zeilen einer Kindtabelle des Katalogsatzes folgen der Kopie ganz: die alten gehen, die
        /// der Kopie kommen mit den Spalten, die beide Kindtabellen haben.
        /// </summary>
        private static void KindSchreiben(DbVorgang v, Geraetekindprofil kind, int idKopie, int idStamm)
        {
            if (!DataRepository.TabelleVorhanden(kind.Projekttabelle) || !DataRepository.TabelleVorhanden(kind.Stammtabelle)) return;
            var spalten = GeraetekatalogabweichungCtrl.Gemeinsam(kind.Projekttabelle, kind.Stammtabelle,
                s => !OHNE.Contains(s) && !string.Equals(s, kind.Bezug, StringComparison.OrdinalIgnoreCase));
            v.Ausfuehren($"DELETE FROM \"{kind.Stammtabelle}\" WHERE \"{kind.Bezug}\" = ?", new DbParam("?", idStamm));
            string liste = string.Concat(spalten.Select(s => ", \"" + s + "\""));
            v.Ausfuehren($"INSERT INTO \"{kind.Stammtabelle}\" (\"{kind.Bezug}\"{liste}) SELECT ?{liste} FROM \"{kind.Projekttabelle}\" WHERE \"{kind.Bezug}\" = ? ORDER BY \"ID\"",
                new DbParam("?", idStamm), new DbParam("?", idKopie));
        }

        /// <summary>Spalten, die das Profil auslässt (bei der Wärmepumpe „Kuehlbetrieb“), und Querschnittsspalten.</summary>
        private static bool Ausgeschlossen(Geraeteprofil profil, string spalte) =>
            profil.Ausschluss?.Contains(spalte, StringComparer.OrdinalIgnoreCase) == true
            || GeraetekatalogabweichungCtrl.AUSSCHLUSS_VORSILBEN.Any(v => spalte.StartsWith(v, StringComparison.OrdinalIgnoreCase));

        /// <summary>Haben Kopie und Katalog ihre Tabellen und die Kopie ihre Ursprungsspalte?</summary>
        private static bool Tabellen(Geraeteprofil profil) =>
            DataRepository.TabelleVorhanden(profil.Projekttabelle) && DataRepository.TabelleVorhanden(profil.Stammtabelle)
            && DataRepository.SpalteVorhanden(profil.Projekttabelle, "ID_Stamm");

        private static int Ganz(object? o) =>
            o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Das Ergebnis des Rückwegs der Gerätekopien: ob geschrieben wurde, die Absage und die Kopie,
    /// an der er scheiterte, die Namen der geschriebenen Katalogsätze und die Meldung.
    /// </summary>
    public sealed record Geraeterueckwegergebnis(bool Ok, Rueckwegabsage Absage, int IdKopieAbgelehnt,
        IReadOnlyList<string> Namen, string Meldung);
}
