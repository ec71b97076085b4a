using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Projekt;
using EPOS.UI.Dienste;
using EPOS.UI.Seiten.Assistent;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Projektmasken „Als Variante speichern“, „Speichern unter“ und „Projekte
    /// exportieren und importieren“: die Projektliste aus <c>Tab_Projekt</c> und die Lese- und
    /// Prüfwege, die der Kern dafür hat, und für „Speichern unter“ die tiefe Kopie eines Projekts
    /// (<see cref="ProjektKopieren"/>), die auch „Als Variante speichern“ kopiert (ProjektDatenquelle.varianten.cs).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// „Als Variante speichern“ zum Projekt <paramref name="idProjekt"/>: sein Stammprojekt
        /// (<see cref="VariantenStamm"/>), die Projekte als Quellen und der Name der Variante;
        /// <c>null</c>, wenn das Projekt nicht besteht.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? ProjektVarianteGaben(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden(ProjektCtrl.TABLE)) return null;
            var stamm = new ProjektCtrl();
            stamm.ReadSingle(idProjekt);
            if (stamm.rows == 0) return null;
            return new Dictionary<string, object?>
            {
                ["StammName"] = VariantenStamm(idProjekt)?.Name ?? stamm.m_szProjektname,
                ["Zielname"] = (Func<string, string>)(b => Variantenname(VariantenStamm(idProjekt)?.Name ?? stamm.m_szProjektname, b)),
                ["Zeilen"] = Projektkoepfe(),
            };
        }

        /// <summary>
        /// „Speichern unter“: die Projekte, die Kopffelder eines Quellprojekts und die Prüfung von
        /// Quelle und neuem Namen (<see cref="ProjektCtrl"/>).
        /// </summary>
        public IReadOnlyDictionary<string, object?>? ProjektKopieGaben()
        {
            if (!DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden(ProjektCtrl.TABLE)) return null;
            return new Dictionary<string, object?>
            {
                ["Zeilen"] = Projektkoepfe(),
                ["Quellfelder"] = (Func<string, ProjektKopfDaten?>)Kopffelder,
                ["Pruefen"] = (Func<string, string, DuplizierBefund>)KopiePruefen,
                ["Duplizieren"] = (Func<string, string, IProgress<KopierStand>, CancellationToken, Task<int>>)((quelle, ziel, stand, abbruch) =>
                    Task.Run(() => ProjektKopieren(quelle, ziel, stand, abbruch))),
                ["Verwaltungsfelder"] = (Func<string, string, string, string, VerwaltungsfelderErgebnis>)Verwaltungsfelder,
            };
        }

        /// <summary>
        /// „Projekte exportieren und importieren“: die Projekte, die Sicherung der Datenbank vor
        /// dem Import (<see cref="Datenbanksicherung"/>) und die Wege der Projektpakete (.projektpakete.cs, Sammelimport .sammelimport.cs).
        /// </summary>
        public ProjektTransferDaten? TransferDaten()
        {
            if (!DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden(ProjektCtrl.TABLE)) return null;
            return new ProjektTransferDaten
            {
                Projekte = Projektkoepfe(),
                SicherungAnlegen = () => Datenbanksicherung.KopieNebenDatenbank(DataRepository.GetDBPath(), TRANSFER_ZWECK),
                PaketLesen = PaketZumLesen,
                PaketSchreiben = PaketZumSchreiben,
                ZielordnerWaehlen = PaketordnerWaehlen,
                ExportierenMehrere = PaketeExportieren,
                Vorschau = Paketvorschau,
                Exportieren = PaketExportieren,
                Importieren = PaketImportieren,
                PaketeLesen = PaketeZumLesen,
                ImportierenMehrere = PaketeImportieren,
                BerichtSchreiben = ImportberichtSchreiben,
            };
        }

        /// <summary>Der Zweck im Dateinamen der Sicherung vor einem Import.</summary>
        internal const string TRANSFER_ZWECK = "Projektimport";

        /// <summary>
        /// Prüft Quelle und Ziel einer Projektkopie: der neue Name darf nicht leer und nicht
        /// vergeben sein, die Quelle muss bestehen (Namen genau verglichen, Ränder abgeschnitten).
        /// </summary>
        internal static DuplizierBefund KopiePruefen(string quelle, string ziel)
        {
            string neu = (ziel ?? "").Trim();
            if (neu.Length == 0) return DuplizierBefund.NamenLeer;
            var p = new ProjektCtrl();
            p.ReadSingle((quelle ?? "").Trim());
            if (p.rows == 0) return DuplizierBefund.QuelleFehlt;
            p.ReadSingle(neu);
            return p.rows > 0 ? DuplizierBefund.ZielExistiert : DuplizierBefund.Ok;
        }

        /// <summary>
        /// Die Kopffelder des Projekts mit dem Namen: Beschreibung, Kunde, Bearbeiter, Klimaregion (die
        /// des Katalogs) und die Daten; <c>null</c>, wenn es nicht besteht.
        /// </summary>
        internal static ProjektKopfDaten? Kopffelder(string projektname)
        {
            if (string.IsNullOrEmpty(projektname)) return null;
            ProjektKopfDaten? kopf = Kopf(DataRepository.GetDataTable(
                "SELECT \"Projektname\", \"ID_Klimaregion\", \"Beschreibung\", \"Bearbeiter\", \"Erstellt\", \"Geaendert\"" + KundeSpalte + " "
                + "FROM \"Tab_Projekt\" WHERE \"Projektname\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("?", projektname)));
            // Die Kopffelder wählen die Region aus dem Katalog: die Zeile des Projekts nennt ihren Katalogsatz.
            if (kopf != null) kopf.IdKlimaregion = KlimaregionStamm(kopf.IdKlimaregion);
            return kopf;
        }

        /// <summary>
        /// Der Projektkopf aus der ersten Zeile (Name, Klimaregion, Beschreibung, Bearbeiter, Erstellt,
        /// Geändert, Kunde, wo gelesen); ohne Zeile <c>null</c>.
        /// </summary>
        private static ProjektKopfDaten? Kopf(DataTable dt)
        {
            if (dt.Rows.Count == 0) return null;
            DataRow r = dt.Rows[0];
            var kopf = new ProjektKopfDaten
            {
                Name = Text(r[0]),
                NameAenderbar = false,
                IdKlimaregion = Ganz(r[1]),
                Beschreibung = Text(r[2]),
                Bearbeiter = Text(r[3]),
                Kunde = dt.Columns.Count > 6 ? Text(r[6]) : "",
            };
            if (Datum(r[4]) is DateTime erstellt) kopf.Erstelldatum = erstellt;
            if (Datum(r[5]) is DateTime geaendert) kopf.Aenderungsdatum = geaendert;
            return kopf;
        }

        /// <summary>
        /// Die Projekte als Kopfzeilen nach Namen, mit Beschreibung, letzter Änderung, Klimazone und
        /// Ausstattung und Kunde, bei einer Variante mit Stamm und Bezeichner (<see cref="Variantenbindungen"/>).
        /// </summary>
        internal static IReadOnlyList<ProjektKopfZeile> Projektkoepfe()
        {
            var zeilen = new List<ProjektKopfZeile>();
            var bindungen = Variantenbindungen();
            DataTable dt = DataRepository.GetDataTable(
                "SELECT \"ID\", \"Projektname\", \"Beschreibung\", \"Geaendert\"" + KundeSpalte + " FROM \"Tab_Projekt\" ORDER BY \"Projektname\", \"ID\"");
            foreach (DataRow r in dt.Rows)
            {
                int id = Ganz(r[0]);
                var b = bindungen.GetValueOrDefault(id);
                zeilen.Add(new ProjektKopfZeile(id, Text(r[1]), dt.Columns.Count > 4 ? Text(r[4]) : "", Text(r[2]), Datum(r[3]),
                    StartseiteCtrl.ProjektKlimazone(id), Ausstattung(id), b.StammId, b.StammName ?? "", b.Bezeichner ?? ""));
            }
            return zeilen;
        }

        /// <summary>
        /// Verweisspalten, deren Name nicht der Tabelle folgt, mit der Tabelle, auf die sie zeigen
        /// (so verbunden in den Abfragen der Anlagen, etwa <see cref="Projektmerkmal"/>).
        /// </summary>
        private static readonly Dictionary<string, string> VERWEISKUERZEL = new(StringComparer.OrdinalIgnoreCase)
        {
            ["ID_SP"] = "Tab_Stromspeicher",
            ["ID_Kessel"] = "Tab_Heizkessel",
            ["ID_PUFFER"] = "Tab_Pufferspeicher",
            ["ID_Solar"] = "Tab_Solarkollektoren",
            ["ID_Anlage"] = "Tab_Energieanlagen",
            ["ID_Z"] = "Tab_Waermebedarf",
            ["ID_ZoneA"] = "Tab_Zone",
            ["ID_ZoneB"] = "Tab_Zone",
            ["ID_Nachbarzone"] = "Tab_Zone",
            ["ID_Energieanlage"] = "Tab_Energieanlagen",
            ["ID_Kalender"] = "Tab_Konditionierungskalender",
        };

        /// <summary>
        /// Kopiert das Projekt <paramref name="quelle"/> unter dem Namen <paramref name="ziel"/> in
        /// einem Vorgang (alles oder nichts): die Zeile in <c>Tab_Projekt</c> und die Zeilen jeder
        /// Projekttabelle und ihrer Kindtabellen (<see cref="Projekttabellen"/>) mit neuen Ids, die
        /// Kindzeilen an den kopierten Elternzeilen. Danach zeigen die Verweise der neuen Zeilen und
        /// die Klimaregion des Projekts auf die kopierten Zeilen (<see cref="Verweisziel"/>); Werte
        /// ohne kopierte Zeile (Katalog, Stamm) bleiben. Meldet je Tabelle den Stand. Liefert die Id der Kopie,
        /// 0, wenn die Prüfung (<see cref="KopiePruefen"/>) sie ablehnt.
        /// </summary>
        internal static int ProjektKopieren(string quelle, string ziel, IProgress<KopierStand>? stand, CancellationToken abbruch)
        {
            if (KopiePruefen(quelle, ziel) != DuplizierBefund.Ok) return 0;
            using DbVorgang v = DataRepository.Vorgang();
            int idAlt = Ganz(v.Skalar("SELECT \"ID\" FROM \"Tab_Projekt\" WHERE \"Projektname\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("?", quelle.Trim())));
            string kopf = string.Concat(Tabellenspalten(v, ProjektCtrl.TABLE)
                .Where(sp => !Gleich(sp, "ID") && !Gleich(sp, "Projektname")).Select(sp => ", " + Kennung(sp)));
            int idNeu = v.EinfuegenUndId("INSERT INTO \"Tab_Projekt\" (\"Projektname\"" + kopf + ") SELECT ?" + kopf
                + " FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", ziel.Trim()), new DbParam("?", idAlt));
            // Die Kopie ist ein neues Projekt: angelegt und geändert jetzt.
            string jetzt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            v.Ausfuehren("UPDATE \"Tab_Projekt\" SET \"Erstellt\" = ?, \"Geaendert\" = ? WHERE \"ID\" = ?",
                new DbParam("?", jetzt), new DbParam("?", jetzt), new DbParam("?", idNeu));

            List<Projekttabelle> tabellen = Projekttabellen(v);

            // Die Zeilen kopieren: die Projektspalte zeigt auf die Kopie (einer Kindzeile auf die kopierte
            // Elternzeile), die Ids vergibt die Datenbank. Verweise auf schon kopierte Tabellen zeigen gleich beim
            // Einfügen auf die Kopien: eine eindeutige Verweisspalte (so ID_Kaeltemaschine der Sorptionszeile) hielte
            // sonst die Zeile des Quellprojekts doppelt.
            var neueIds = new Dictionary<string, Dictionary<long, long>>(StringComparer.OrdinalIgnoreCase);
            var frueh = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < tabellen.Count; i++)
            {
                abbruch.ThrowIfCancellationRequested();
                var t = tabellen[i];
                stand?.Report(new KopierStand(i, tabellen.Count, t.Name));
                List<string> vorn = frueh[t.Name] = t.Spalten.Where(sp => !Gleich(sp, "ID") && !Gleich(sp, t.Projektspalte)
                    && Verweisziel(sp, t.Fremd, neueIds.ContainsKey) != null).ToList();
                string rest = string.Concat(t.Spalten.Where(sp => !Gleich(sp, "ID") && !Gleich(sp, t.Projektspalte) && !vorn.Contains(sp)).Select(sp => ", " + Kennung(sp)));
                string einfuegen = "INSERT INTO " + Kennung(t.Name) + " (" + Kennung(t.Projektspalte) + string.Concat(vorn.Select(sp => ", " + Kennung(sp))) + rest
                    + ") SELECT ?" + string.Concat(vorn.Select(_ => ", ?")) + rest + " FROM " + Kennung(t.Name) + " WHERE \"ID\" = ?";
                var ids = new Dictionary<long, long>();
                foreach (DataRow r in v.Lese("SELECT \"ID\", " + Kennung(t.Projektspalte) + string.Concat(vorn.Select(sp => ", " + Kennung(sp))) + " FROM " + Kennung(t.Name)
                    + " WHERE " + t.Bedingung + " ORDER BY \"ID\"", new DbParam("?", idAlt)).Rows)
                {
                    long alt = Convert.ToInt64(r[0], CultureInfo.InvariantCulture);
                    long eltern = t.Eltern == null ? idNeu : neueIds[t.Eltern][Convert.ToInt64(r[1], CultureInfo.InvariantCulture)];
                    var werte = new List<DbParam> { new("?", eltern) };
                    for (int k = 0; k < vorn.Count; k++)
                        werte.Add(new DbParam("?", r[2 + k] is long a && neueIds[Verweisziel(vorn[k], t.Fremd, neueIds.ContainsKey)!].TryGetValue(a, out long n) ? n : r[2 + k]));
                    werte.Add(new DbParam("?", alt));
                    ids[alt] = v.EinfuegenUndId(einfuegen, werte.ToArray());
                }
                neueIds[t.Name] = ids;
            }

            // Die übrigen Verweise der neuen Zeilen (auf später kopierte Tabellen) auf die Kopien umschreiben, Zeile für Zeile.
            foreach (var t in tabellen)
            {
                var verweise = new List<(string Spalte, Dictionary<long, long> Ids)>();
                foreach (string sp in t.Spalten)
                    if (!Gleich(sp, t.Projektspalte) && !frueh[t.Name].Contains(sp) && Verweisziel(sp, t.Fremd, neueIds.ContainsKey) is string z && neueIds[z].Count > 0)
                        verweise.Add((sp, neueIds[z]));
                if (verweise.Count == 0) continue;
                string lesen = "SELECT " + string.Join(", ", verweise.Select(w => Kennung(w.Spalte))) + " FROM " + Kennung(t.Name) + " WHERE \"ID\" = ?";
                foreach (long id in neueIds[t.Name].Values)
                {
                    abbruch.ThrowIfCancellationRequested();
                    DataRow r = v.Lese(lesen, new DbParam("?", id)).Rows[0];
                    var setzen = new List<string>();
                    var werte = new List<DbParam>();
                    for (int k = 0; k < verweise.Count; k++)
                    {
                        if (r[k] is long alt && verweise[k].Ids.TryGetValue(alt, out long neu))
                        {
                            setzen.Add(Kennung(verweise[k].Spalte) + " = ?");
                            werte.Add(new DbParam("?", neu));
                        }
                    }
                    if (setzen.Count == 0) continue;
                    werte.Add(new DbParam("?", id));
                    v.Ausfuehren("UPDATE " + Kennung(t.Name) + " SET " + string.Join(", ", setzen) + " WHERE \"ID\" = ?", werte.ToArray());
                }
            }
            KlimaregionUmhaengen(v, idNeu, neueIds);
            abbruch.ThrowIfCancellationRequested();
            v.Commit();
            stand?.Report(new KopierStand(tabellen.Count, tabellen.Count, ""));
            return idNeu;
        }

        /// <summary>
        /// Eine Projekttabelle mit ihren Spalten, der Projektspalte und den Fremdschlüsseln; bei einer
        /// Kindtabelle die Elterntabelle, auf die ihre Projektspalte zeigt. <see cref="Bedingung"/> wählt
        /// die Zeilen eines Projekts (ein Parameter: seine Id).
        /// </summary>
        private sealed record Projekttabelle(string Name, List<string> Spalten, string Projektspalte, Dictionary<string, string> Fremd,
            string? Eltern, string Bedingung);

        /// <summary>
        /// Die Projekttabellen außer <c>Tab_Projekt</c> nach Namen: Spalten <c>ID</c> und die Projektspalte
        /// (<see cref="Projektspalte"/>), gelesen aus dem Schema; danach die Kindtabellen (Spalte <c>ID</c>,
        /// kein Katalog <c>_STAMM</c>), deren Spalte auf eine schon genannte Tabelle zeigt, so die Zonen
        /// am Gebäude, die Stunden an der Klimaregion und die Stundenwerte <c>…Daten</c> (<c>ID_Ganglinie</c>)
        /// an ihrem Gang; Eltern stehen vor ihren Kindern. <c>Tab_Applikation</c> merkt nur das zuletzt
        /// geöffnete Projekt und gehört keinem.
        /// </summary>
        private static List<Projekttabelle> Projekttabellen(DbVorgang v)
        {
            var tabellen = new List<Projekttabelle>();
            var kinder = new List<(string Name, List<string> Spalten, Dictionary<string, string> Fremd)>();
            foreach (DataRow r in v.Lese("SELECT \"name\" FROM sqlite_master WHERE \"type\" = 'table' AND \"name\" NOT LIKE 'sqlite%' ORDER BY \"name\"").Rows)
            {
                string t = Text(r[0]);
                if (Gleich(t, ProjektCtrl.TABLE) || Gleich(t, ApplikationCtrl.TABLE)) continue;
                List<string> spalten = Tabellenspalten(v, t);
                if (!spalten.Any(sp => Gleich(sp, "ID"))) continue;
                var fremd = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (DataRow f in v.Lese("SELECT \"from\", \"table\", \"to\" FROM pragma_foreign_key_list(?)", new DbParam("?", t)).Rows)
                    if (f[2] is DBNull || Gleich(Text(f[2]), "ID")) fremd[Text(f[0])] = Text(f[1]);
                if (Projektspalte(spalten, fremd) is string projektspalte)
                    tabellen.Add(new Projekttabelle(t, spalten, projektspalte, fremd, null, Kennung(projektspalte) + " = ?"));
                else if (!t.EndsWith("_STAMM", StringComparison.OrdinalIgnoreCase)) kinder.Add((t, spalten, fremd));
            }
            for (bool weiter = true; weiter;)
            {
                weiter = false;
                foreach (var k in kinder.ToList())
                {
                    var bekannt = tabellen.ToDictionary(t => t.Name, StringComparer.OrdinalIgnoreCase);
                    // Zuerst die Fremdschlüssel, dann die Spalten in ihrer Reihenfolge.
                    foreach (string sp in k.Fremd.Keys.Concat(k.Spalten).Where(sp => !Gleich(sp, "ID")))
                    {
                        string? e = Verweisziel(sp, k.Fremd, bekannt.ContainsKey);
                        if (e == null && Gleich(sp, "ID_Ganglinie") && k.Name.EndsWith("Daten", StringComparison.OrdinalIgnoreCase)
                            && bekannt.ContainsKey(k.Name[..^5])) e = k.Name[..^5];
                        if (e == null) continue;
                        Projekttabelle eltern = bekannt[e];
                        tabellen.Add(new Projekttabelle(k.Name, k.Spalten, sp, k.Fremd, eltern.Name,
                            Kennung(sp) + " IN (SELECT \"ID\" FROM " + Kennung(eltern.Name) + " WHERE " + eltern.Bedingung + ")"));
                        kinder.Remove(k);
                        weiter = true;
                        break;
                    }
                }
            }
            return tabellen;
        }

        /// <summary>Die Spalte, die eine Zeile einem Projekt zuordnet: <c>ID_Projekt</c>, <c>ProjektID</c> (Kostenzeilen) oder ein Fremdschlüssel auf <c>Tab_Projekt</c>.</summary>
        private static string? Projektspalte(List<string> spalten, Dictionary<string, string> fremd) =>
            spalten.FirstOrDefault(sp => Gleich(sp, "ID_Projekt")) ?? spalten.FirstOrDefault(sp => Gleich(sp, "ProjektID"))
            ?? fremd.Where(f => Gleich(f.Value, ProjektCtrl.TABLE)).Select(f => f.Key).FirstOrDefault();

        /// <summary>
        /// Die Klimaregion des neuen Projekts <paramref name="idNeu"/> ist ihre kopierte oder
        /// eingelesene Zeile (<paramref name="neueIds"/>); ohne solche bleibt sie.
        /// </summary>
        private static void KlimaregionUmhaengen(DbVorgang v, int idNeu, Dictionary<string, Dictionary<long, long>> neueIds)
        {
            if (!neueIds.TryGetValue("Tab_Klimaregion", out var regionen) || regionen.Count == 0) return;
            long regionAlt = Convert.ToInt64(v.Skalar("SELECT IFNULL(\"ID_Klimaregion\", 0) FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", idNeu)), CultureInfo.InvariantCulture);
            if (regionen.TryGetValue(regionAlt, out long regionNeu))
                v.Ausfuehren("UPDATE \"Tab_Projekt\" SET \"ID_Klimaregion\" = ? WHERE \"ID\" = ?", new DbParam("?", regionNeu), new DbParam("?", idNeu));
        }

        /// <summary>
        /// Die Tabelle, auf die die Spalte zeigt, sofern <paramref name="gefuehrt"/> sie nennt: die ihres
        /// Fremdschlüssels, sonst zu <c>ID_X</c> die Tabelle <c>Tab_X</c> oder <c>Z_X</c> oder die ihres
        /// Kürzels (<see cref="VERWEISKUERZEL"/>); <c>null</c>, wenn keine genannte Tabelle passt.
        /// </summary>
        private static string? Verweisziel(string spalte, Dictionary<string, string> fremd, Func<string, bool> gefuehrt)
        {
            var namen = new List<string>();
            if (fremd.TryGetValue(spalte, out string? f)) namen.Add(f);
            else if (spalte.StartsWith("ID_", StringComparison.OrdinalIgnoreCase))
            {
                namen.Add("Tab_" + spalte.Substring(3));
                namen.Add("Z_" + spalte.Substring(3));
                if (VERWEISKUERZEL.TryGetValue(spalte, out string? k)) namen.Add(k);
            }
            return namen.FirstOrDefault(gefuehrt);
        }

        /// <summary>Die Spalten der Tabelle in ihrer Reihenfolge.</summary>
        private static List<string> Tabellenspalten(DbVorgang v, string tabelle) =>
            v.Lese("SELECT \"name\" FROM pragma_table_info(?) ORDER BY \"cid\"", new DbParam("?", tabelle)).Rows
                .Cast<DataRow>().Select(r => Text(r[0])).ToList();

        /// <summary>Der Name als SQL-Bezeichner in Anführungszeichen.</summary>
        private static string Kennung(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

        /// <summary>Gleiche Namen ohne Rücksicht auf Groß- und Kleinschreibung, wie SQLite sie vergleicht.</summary>
        private static bool Gleich(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Schreibt Beschreibung, Kunde und Bearbeiter zur Kopie mit dem Namen <paramref name="projektname"/>.
        /// </summary>
        internal static VerwaltungsfelderErgebnis Verwaltungsfelder(string projektname, string beschreibung, string kunde, string bearbeiter)
        {
            try
            {
                int n = DataRepository.ExecuteNonQuery("UPDATE \"Tab_Projekt\" SET \"Beschreibung\" = ?, \"Bearbeiter\" = ? WHERE \"Projektname\" = ?",
                    new DbParam("?", beschreibung ?? ""), new DbParam("?", bearbeiter ?? ""), new DbParam("?", (projektname ?? "").Trim()));
                if (n > 0 && KundeSpalte.Length > 0)
                    DataRepository.ExecuteNonQuery("UPDATE \"Tab_Projekt\" SET \"Kunde\" = ? WHERE \"Projektname\" = ?",
                        new DbParam("?", kunde ?? ""), new DbParam("?", (projektname ?? "").Trim()));
                return new VerwaltungsfelderErgebnis(n > 0 ? VerwaltungsfelderBefund.Geschrieben : VerwaltungsfelderBefund.ZielFehlt, "");
            }
            catch (Exception e)
            {
                return new VerwaltungsfelderErgebnis(VerwaltungsfelderBefund.SchreibenFehlgeschlagen, e.Message);
            }
        }

        /// <summary>Ein Zeitpunkt, wie <see cref="MerkmalUebernahmeCtrl"/> ihn schreibt; leer oder unlesbar: <c>null</c>.</summary>
        private static DateTime? Datum(object w)
        {
            if (w is DateTime d) return d;
            return DateTime.TryParse(Text(w), CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime t) ? t : null;
        }
    }
}
