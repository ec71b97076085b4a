using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using EPOS.UI.Dienste;
using EPOS.UI.Dialoge.Admin;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Projektpakete des Projekttransfers (.wpx). Der erste Stand nennt nur Endung, Kopf
    /// (<see cref="Paketkopf"/>) und Schemastand, kein Format: ein Paket ist hier ein ZIP mit dem
    /// Kopf <see cref="PAKET_KOPF"/> (Quellprojekt, Id in der Quelle, Exportdatum, Schemastand,
    /// Varianten, Stamm, Tabellen) und je Tabelle einer JSON-Datei <c>&lt;Tabelle&gt;.json</c>
    /// mit Spalten und Zeilen: <c>Tab_Projekt</c> mit der Zeile des Projekts und jede Projekt- und
    /// Kindtabelle (<see cref="Projekttabellen"/>) mit seinen Zeilen, Eltern vor Kindern. Ist das Projekt eine Variante
    /// (<c>Tab_Projektvariante</c>), nennt der Kopf ihren Stamm (<c>StammQuelle</c>) und ihren
    /// <c>Bezeichner</c>; die Einfuhr bindet sie an den Stamm, wenn er in der Ziel-Datenbank steht.
    /// Die mitgeführten Varianten eines Stammes (<c>Varianten</c>: ihre Namen; <c>Variantenteile</c>:
    /// je Bezeichner und Tabellen) liegen in <c>Varianten/&lt;n&gt;/&lt;Tabelle&gt;.json</c>. Die
    /// Energieträger, die die Zeilen der Projekte nennen, liegen mit ihren Katalogpreisen in
    /// <see cref="TRAEGER_ORDNER"/> (<see cref="TraegerSchreiben"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Der Kopf im Paket.</summary>
        internal const string PAKET_KOPF = "paket.json";

        /// <summary>Der Ordner der Energieträger im Paket: <c>energy_carrier</c> und ihre Katalogpreise <c>energy_price</c>.</summary>
        private const string TRAEGER_ORDNER = "Traeger/";

        /// <summary>Der Dateifilter der Paketwahl (wie der Dialog ihn zeigt).</summary>
        private const string PAKET_FILTER = "WP-Projekt (*.wpx)|*.wpx";

        /// <summary>Ein Paket zum Einlesen aus der Dateiwahl des Programms; leer ohne Wahl.</summary>
        private static async Task<string> PaketZumLesen() => await Dienste.Datei.Oeffnen(Resource.PTR_MSG_IMPORT_TITEL, PAKET_FILTER, Dienste.Einstellungen.Lies(nameof(Einstellungensatz.DbImportPfad))) ?? "";

        /// <summary>Der Speicherort eines Pakets aus der Dateiwahl des Programms, mit dem vorgeschlagenen Dateinamen; leer ohne Wahl.</summary>
        private static async Task<string> PaketZumSchreiben(string vorschlag) => await Dienste.Datei.Speichern(Resource.PTR_MSG_EXPORT_TITEL, PAKET_FILTER, vorschlag, Dienste.Einstellungen.Lies(nameof(Einstellungensatz.DbExportPfad))) ?? "";

        /// <summary>Der Kopf des Pakets als Vorschau; ein unlesbares Paket mit seinem Grund.</summary>
        internal static PaketVorschau Paketvorschau(string pfad)
        {
            try
            {
                using ZipArchive zip = ZipFile.OpenRead(pfad);
                Paketkopf k = Kopf(zip, pfad, out _, out _, out _);
                return new PaketVorschau(k.Quellprojekt, k.Exportdatum, k.Schemastand, k.Varianten, k.StammQuelle);
            }
            catch (Exception e) when (Lesefehler(e))
            {
                return PaketVorschau.Unlesbar(string.Format(Resource.TRANSFER_PAKET_UNLESBAR_GRUND, e.Message));
            }
        }

        /// <summary>
        /// Schreibt das Projekt <paramref name="projekt"/> als Paket nach <paramref name="pfad"/>
        /// und meldet je Tabelle den Stand. <c>false</c>, wenn das Projekt fehlt oder das Schreiben
        /// scheitert (das Paket entsteht im Speicher, die Datei wird in einem Zug geschrieben). Von
        /// den <paramref name="varianten"/> gehen die mit, die an das Projekt als Stamm gebunden
        /// sind, je im Ordner <c>Varianten/&lt;n&gt;/</c>; bei einer Variante nennt der Kopf Stamm
        /// und Bezeichner (<see cref="Bindung"/>).
        /// </summary>
        internal static bool PaketExportieren(string projekt, IReadOnlyList<string> varianten, string pfad, IProgress<string> melder)
        {
            if (string.IsNullOrEmpty(pfad)) return false;
            using DbVorgang v = DataRepository.Vorgang();
            DataTable kopf = v.Lese("SELECT * FROM \"Tab_Projekt\" WHERE \"Projektname\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", (projekt ?? "").Trim()));
            if (kopf.Rows.Count == 0) return false;
            int id = Ganz(kopf.Rows[0]["ID"]);
            var (stammQuelle, bezeichner) = Bindung(v, id);
            var projekte = new List<int> { id };
            using var puffer = new MemoryStream();
            using (var zip = new ZipArchive(puffer, ZipArchiveMode.Create, true))
            {
                List<string> tabellen = ProjektSchreiben(v, zip, "", kopf, melder);
                var namen = new JsonArray();
                var teile = new JsonArray();
                foreach (string variante in Bindungstabelle(v) ? varianten ?? Array.Empty<string>() : Array.Empty<string>())
                {
                    DataTable vk = v.Lese("SELECT p.* FROM \"Tab_Projekt\" p INNER JOIN \"Tab_Projektvariante\" b ON b.\"ID_Projekt\" = p.\"ID\" "
                        + "WHERE p.\"Projektname\" = ? AND b.\"ID_Stamm\" = ? ORDER BY p.\"ID\" LIMIT 1", new DbParam("?", (variante ?? "").Trim()), new DbParam("?", id));
                    if (vk.Rows.Count == 0) continue;
                    List<string> vt = ProjektSchreiben(v, zip, Variantenordner(teile.Count), vk, melder);
                    projekte.Add(Ganz(vk.Rows[0]["ID"]));
                    teile.Add(new JsonObject
                    {
                        ["Bezeichner"] = Bindung(v, Ganz(vk.Rows[0]["ID"])).Bezeichner,
                        ["Tabellen"] = new JsonArray(vt.Select(t => (JsonNode?)JsonValue.Create(t)).ToArray()),
                    });
                    namen.Add(Text(vk.Rows[0]["Projektname"]));
                }
                TraegerSchreiben(v, zip, projekte);
                var kopfJson = new JsonObject
                {
                    ["Quellprojekt"] = Text(kopf.Rows[0]["Projektname"]),
                    ["QuellId"] = id,
                    ["Exportdatum"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture),
                    ["Schemastand"] = Paketanhebung.SCHEMAVERSION,
                    ["Varianten"] = namen,
                    ["StammQuelle"] = stammQuelle,
                    ["Bezeichner"] = bezeichner,
                    ["Tabellen"] = new JsonArray(tabellen.Select(t => (JsonNode?)JsonValue.Create(t)).ToArray()),
                    ["Variantenteile"] = teile,
                };
                using Stream s = zip.CreateEntry(PAKET_KOPF).Open();
                using var w = new Utf8JsonWriter(s, new JsonWriterOptions { Indented = true });
                kopfJson.WriteTo(w);
            }
            try
            {
                File.WriteAllBytes(pfad, puffer.ToArray());
                return true;
            }
            catch (Exception e) when (e is IOException or UnauthorizedAccessException or ArgumentException or NotSupportedException)
            {
                return false;
            }
        }

        /// <summary>Der Ordner der <paramref name="n"/>-ten mitgeführten Variante im Paket.</summary>
        private static string Variantenordner(int n) => "Varianten/" + n.ToString(CultureInfo.InvariantCulture) + "/";

        /// <summary>
        /// Schreibt ein Projekt ins Paket unter <paramref name="ordner"/>: seine Zeile
        /// <paramref name="kopf"/> und die Zeilen seiner Projekttabellen; gibt die geschriebenen Tabellen.
        /// </summary>
        private static List<string> ProjektSchreiben(DbVorgang v, ZipArchive zip, string ordner, DataTable kopf, IProgress<string> melder)
        {
            int id = Ganz(kopf.Rows[0]["ID"]);
            var tabellen = new List<string> { ProjektCtrl.TABLE };
            TabelleSchreiben(zip, ordner + ProjektCtrl.TABLE, kopf);
            foreach (Projekttabelle t in Projekttabellen(v))
            {
                melder?.Report(string.Format(Resource.PTR_STATUS_TABELLE, t.Name));
                DataTable zeilen = v.Lese("SELECT * FROM " + Kennung(t.Name) + " WHERE " + t.Bedingung + " ORDER BY \"ID\"", new DbParam("?", id));
                if (zeilen.Rows.Count == 0) continue;
                TabelleSchreiben(zip, ordner + t.Name, zeilen);
                tabellen.Add(t.Name);
            }
            return tabellen;
        }

        /// <summary>
        /// Ob die Spalte einen Energieträger (<c>energy_carrier</c>) nennt: ihr Fremdschlüssel zeigt
        /// dorthin, sonst heißt sie <c>carrier_id</c> oder <c>ID_Energieträger</c> oder endet auf
        /// <c>ID_Carrier</c> oder <c>CarrierId</c> (etwa <c>Antrieb_ID_Carrier</c>, <c>Kuehl_CarrierId</c>).
        /// </summary>
        private static bool Traegerspalte(string spalte, Dictionary<string, string> fremd) =>
            fremd.TryGetValue(spalte, out string? f) ? Gleich(f, "energy_carrier")
                : Gleich(spalte, "carrier_id") || Gleich(spalte, "ID_Energieträger")
                  || spalte.EndsWith("ID_Carrier", StringComparison.OrdinalIgnoreCase) || spalte.EndsWith("CarrierId", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Schreibt die Energieträger, die die Zeilen der <paramref name="projekte"/> nennen
        /// (<see cref="Traegerspalte"/>), mit ihren Katalogpreisen (<c>energy_price</c> ohne Projekt)
        /// nach <see cref="TRAEGER_ORDNER"/>; nennen sie keinen, nichts.
        /// </summary>
        private static void TraegerSchreiben(DbVorgang v, ZipArchive zip, List<int> projekte)
        {
            var ids = new HashSet<long>();
            List<Projekttabelle> tabellen = Projekttabellen(v);
            foreach (int p in projekte)
                foreach (Projekttabelle t in tabellen)
                    foreach (string sp in t.Spalten.Where(sp => Traegerspalte(sp, t.Fremd)))
                        foreach (DataRow r in v.Lese("SELECT DISTINCT " + Kennung(sp) + " FROM " + Kennung(t.Name) + " WHERE " + t.Bedingung, new DbParam("?", p)).Rows)
                            if (Ganz(r[0]) > 0) ids.Add(Ganz(r[0]));
            if (ids.Count == 0) return;
            string liste = string.Join(", ", ids.Select(_ => "?"));
            TabelleSchreiben(zip, TRAEGER_ORDNER + "energy_carrier", v.Lese("SELECT * FROM \"energy_carrier\" WHERE \"id\" IN (" + liste + ") ORDER BY \"id\"",
                ids.Select(i => new DbParam("?", i)).ToArray()));
            TabelleSchreiben(zip, TRAEGER_ORDNER + "energy_price", v.Lese("SELECT * FROM \"energy_price\" WHERE \"ID_Projekt\" IS NULL AND \"carrier_id\" IN (" + liste + ") ORDER BY \"ID\"",
                ids.Select(i => new DbParam("?", i)).ToArray()));
        }

        /// <summary>
        /// Die Energieträger des Pakets (<see cref="TRAEGER_ORDNER"/>) in der Ziel-Datenbank: je Id der
        /// Quelle der Träger gleichen Namens, sonst der Träger, neu angelegt mit seinen Katalogpreisen.
        /// Ein Paket ohne Träger (älter) gibt keine Zuordnung, seine Zeilen behalten ihre Ids.
        /// </summary>
        private static Dictionary<long, long> TraegerZuordnen(DbVorgang v, Dictionary<string, (List<string> Spalten, List<object[]> Zeilen)> katalog)
        {
            var zuordnung = new Dictionary<long, long>();
            if (!katalog.TryGetValue("energy_carrier", out var traeger)) return zuordnung;
            int idSpalte = traeger.Spalten.FindIndex(sp => Gleich(sp, "id"));
            int nameSpalte = traeger.Spalten.FindIndex(sp => Gleich(sp, "name"));
            if (idSpalte < 0 || nameSpalte < 0) throw new InvalidDataException(Resource.TRANSFER_PAKET_UNGUELTIG);
            foreach (object[] zeile in traeger.Zeilen)
            {
                if (zeile[idSpalte] is not long alt) throw new InvalidDataException(Resource.TRANSFER_PAKET_UNGUELTIG);
                object vorhanden = v.Skalar("SELECT \"id\" FROM \"energy_carrier\" WHERE \"name\" = ? ORDER BY \"id\" LIMIT 1", new DbParam("?", zeile[nameSpalte]));
                if (vorhanden is not null and not DBNull)
                {
                    zuordnung[alt] = Convert.ToInt64(vorhanden, CultureInfo.InvariantCulture);
                    continue;
                }
                long neu = ZeileEinfuegen(v, "energy_carrier", traeger.Spalten, zeile, "name", zeile[nameSpalte]);
                zuordnung[alt] = neu;
                if (!katalog.TryGetValue("energy_price", out var preise)) continue;
                int traegerSpalte = preise.Spalten.FindIndex(sp => Gleich(sp, "carrier_id"));
                foreach (object[] preis in preise.Zeilen.Where(z => traegerSpalte >= 0 && z[traegerSpalte] is long c && c == alt))
                    ZeileEinfuegen(v, "energy_price", preise.Spalten, preis, "carrier_id", neu);
            }
            return zuordnung;
        }

        /// <summary>
        /// Die Zeile mit ihren Trägerspalten (<see cref="Traegerspalte"/>) auf den Trägern der
        /// Ziel-Datenbank (<paramref name="traeger"/>, <see cref="TraegerZuordnen"/>); ohne Zuordnung die Zeile selbst.
        /// </summary>
        private static object[] TraegerUmhaengen(object[] zeile, List<string> spalten, Dictionary<string, string> fremd, Dictionary<long, long> traeger)
        {
            if (traeger.Count == 0) return zeile;
            object[] neu = (object[])zeile.Clone();
            for (int k = 0; k < spalten.Count; k++)
                if (neu[k] is long alt && traeger.TryGetValue(alt, out long ziel) && Traegerspalte(spalten[k], fremd)) neu[k] = ziel;
            return neu;
        }

        /// <summary>
        /// Liest das Paket <paramref name="pfad"/> als neues Projekt ein, in einem Vorgang (alles
        /// oder nichts): die Zeile in <c>Tab_Projekt</c> unter <paramref name="name"/> (leer: das
        /// Quellprojekt) und die Zeilen der Projekttabellen mit neuen Ids; danach zeigen die Verweise
        /// auf die eingelesenen Zeilen (<see cref="Verweisziel"/>), Werte ohne eingelesene Zeile
        /// (Katalog) bleiben. Ist der Name vergeben, je nach <paramref name="modus"/> ein freier
        /// Name „Name (n)“, das vorhandene Projekt ersetzt oder kein Import. Ein Paket aus einem
        /// neueren Schemastand, ein unlesbares oder eines mit einer Tabelle, die hier keine
        /// Projekttabelle ist, schreibt nichts. Die Trägerspalten der Zeilen zeigen auf den
        /// gleichnamigen Energieträger der Ziel-Datenbank, ein fehlender kommt mit seinen
        /// Katalogpreisen aus dem Paket (<see cref="TraegerZuordnen"/>). Nennt der Kopf einen Stamm (eine Variante) und steht
        /// ein Projekt dieses Namens in der Ziel-Datenbank, wird das neue Projekt als Variante mit
        /// dem Bezeichner des Kopfs an ihn gebunden, sonst ist es ein Stamm. Mitgeführte Varianten
        /// kommen als „Name - Bezeichner“ (vergeben: mit freier Nummer) an das neue Projekt gebunden.
        /// </summary>
        internal static ImportErgebnis PaketImportieren(string pfad, string name, ProjektExportImportCtrl.BeiVorhandenem modus, IProgress<string> melder)
        {
            Paketkopf kopf;
            string bezeichner;
            var inhalt = new Dictionary<string, (List<string> Spalten, List<object[]> Zeilen)>(StringComparer.OrdinalIgnoreCase);
            var teile = new List<(string Bezeichner, Dictionary<string, (List<string> Spalten, List<object[]> Zeilen)> Inhalt)>();
            var katalog = new Dictionary<string, (List<string> Spalten, List<object[]> Zeilen)>(StringComparer.OrdinalIgnoreCase);
            try
            {
                using ZipArchive zip = ZipFile.OpenRead(pfad);
                kopf = Kopf(zip, pfad, out List<string> tabellenImPaket, out bezeichner, out var variantenteile);
                foreach (string t in tabellenImPaket)
                    inhalt[t] = TabelleLesen(zip, t);
                for (int n = 0; n < variantenteile.Count; n++)
                {
                    var d = new Dictionary<string, (List<string> Spalten, List<object[]> Zeilen)>(StringComparer.OrdinalIgnoreCase);
                    foreach (string t in variantenteile[n].Tabellen)
                        d[t] = TabelleLesen(zip, Variantenordner(n) + t);
                    teile.Add((variantenteile[n].Bezeichner, d));
                }
                foreach (string t in new[] { "energy_carrier", "energy_price" })
                    if (zip.GetEntry(TRAEGER_ORDNER + t + ".json") != null) katalog[t] = TabelleLesen(zip, TRAEGER_ORDNER + t);
            }
            catch (Exception e) when (Lesefehler(e))
            {
                return ImportErgebnis.Gescheitert(string.Format(Resource.TRANSFER_PAKET_UNLESBAR_GRUND, e.Message));
            }
            if (kopf.Schemastand > Paketanhebung.SCHEMAVERSION)
                return ImportErgebnis.Gescheitert(string.Format(Resource.TRANSFER_PAKET_SCHEMA, kopf.Schemastand, Paketanhebung.SCHEMAVERSION));
            if (teile.Select(t => t.Inhalt).Prepend(inhalt).Any(d => !d.TryGetValue(ProjektCtrl.TABLE, out var z) || z.Zeilen.Count != 1)
                || teile.Any(t => t.Bezeichner.Trim().Length == 0))
                return ImportErgebnis.Gescheitert(Resource.TRANSFER_PAKET_UNGUELTIG);

            string ziel = string.IsNullOrWhiteSpace(name) ? kopf.Quellprojekt.Trim() : name.Trim();
            if (ziel.Length == 0) return ImportErgebnis.Gescheitert(Resource.TRANSFER_PAKET_UNGUELTIG);
            try
            {
                using DbVorgang v = DataRepository.Vorgang();
                var tabellen = Projekttabellen(v).ToDictionary(t => t.Name, StringComparer.OrdinalIgnoreCase);
                if (teile.Select(t => t.Inhalt).Prepend(inhalt).SelectMany(d => d.Keys).Any(t => !Gleich(t, ProjektCtrl.TABLE) && !tabellen.ContainsKey(t)))
                    return ImportErgebnis.Gescheitert(Resource.TRANSFER_PAKET_UNGUELTIG);

                var bericht = new List<string>();
                object vorhanden = v.Skalar("SELECT \"ID\" FROM \"Tab_Projekt\" WHERE \"Projektname\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", ziel));
                if (vorhanden is not null and not DBNull)
                {
                    if (modus == ProjektExportImportCtrl.BeiVorhandenem.Abbrechen)
                        return ImportErgebnis.Gescheitert(string.Format(Resource.TRANSFER_PROJEKT_VORHANDEN, ziel));
                    if (modus == ProjektExportImportCtrl.BeiVorhandenem.Ueberschreiben)
                    {
                        // Das vorhandene Projekt mit den Zeilen seiner Projekttabellen entfernen, Kinder vor Eltern.
                        foreach (Projekttabelle t in tabellen.Values.Reverse())
                            v.Ausfuehren("DELETE FROM " + Kennung(t.Name) + " WHERE " + t.Bedingung, new DbParam("?", vorhanden));
                        v.Ausfuehren("DELETE FROM \"Tab_Projekt\" WHERE \"ID\" = ?", new DbParam("?", vorhanden));
                        if (Bindungstabelle(v))
                            v.Ausfuehren("DELETE FROM \"Tab_Projektvariante\" WHERE \"ID_Projekt\" = ?", new DbParam("?", vorhanden));
                        bericht.Add(string.Format(Resource.TRANSFER_SCHRITT_PROJEKT_ENTFERNEN, ziel));
                    }
                    else ziel = FreierName(v, ziel);
                }

                Dictionary<long, long> traeger = TraegerZuordnen(v, katalog);
                int idNeu = ProjektEinlesen(v, inhalt, ziel, tabellen, traeger, melder, bericht);
                if (kopf.StammQuelle.Length > 0 && Bindungstabelle(v)
                    && v.Skalar("SELECT \"ID\" FROM \"Tab_Projekt\" WHERE \"Projektname\" = ? AND \"ID\" <> ? ORDER BY \"ID\" LIMIT 1",
                        new DbParam("?", kopf.StammQuelle.Trim()), new DbParam("?", idNeu)) is object stamm and not DBNull)
                    v.Ausfuehren("INSERT INTO \"Tab_Projektvariante\" (\"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\") VALUES (?, ?, ?)",
                        new DbParam("?", idNeu), new DbParam("?", stamm), new DbParam("?", bezeichner));

                // Die mitgeführten Varianten als eigene Projekte, gebunden an das neue Projekt.
                foreach (var teil in teile)
                {
                    if (!Bindungstabelle(v)) return ImportErgebnis.Gescheitert(Resource.TRANSFER_PAKET_UNGUELTIG);
                    int idVariante = ProjektEinlesen(v, teil.Inhalt, FreierName(v, Variantenname(ziel, teil.Bezeichner)), tabellen, traeger, melder, bericht);
                    v.Ausfuehren("INSERT INTO \"Tab_Projektvariante\" (\"ID_Projekt\", \"ID_Stamm\", \"Bezeichner\") VALUES (?, ?, ?)",
                        new DbParam("?", idVariante), new DbParam("?", idNeu), new DbParam("?", teil.Bezeichner.Trim()));
                }
                v.Commit();
                bericht.Insert(0, string.Format(Resource.TRANSFER_PROJEKT_IMPORTIERT, ziel));
                return new ImportErgebnis(idNeu, "", bericht);
            }
            catch (Exception e) when (e is Microsoft.Data.Sqlite.SqliteException or InvalidCastException or FormatException or InvalidDataException)
            {
                return ImportErgebnis.Gescheitert(string.Format(Resource.TRANSFER_PAKET_UNLESBAR_GRUND, e.Message));
            }
        }

        /// <summary>Der Name, wenn er frei ist, sonst der erste freie „Name (n)“ ab n = 2.</summary>
        private static string FreierName(DbVorgang v, string basis)
        {
            string ziel = basis;
            for (int n = 2; Ganz(v.Skalar("SELECT COUNT(*) FROM \"Tab_Projekt\" WHERE \"Projektname\" = ?", new DbParam("?", ziel))) > 0; n++)
                ziel = basis + " (" + n.ToString(CultureInfo.InvariantCulture) + ")";
            return ziel;
        }

        /// <summary>
        /// Legt ein Projekt des Pakets unter dem Namen <paramref name="ziel"/> an: die Zeile in
        /// <c>Tab_Projekt</c> und die Zeilen der Projekttabellen mit neuen Ids (Kindzeilen an ihren
        /// eingelesenen Elternzeilen, ihre Trägerspalten auf den Trägern <paramref name="traeger"/>,
        /// <see cref="TraegerUmhaengen"/>), danach die Verweise und die Klimaregion des Projekts auf die
        /// eingelesenen Zeilen umgeschrieben. Gibt die neue Id; eine Zeile ohne ganze <c>ID</c> oder
        /// ohne eingelesene Elternzeile wirft.
        /// </summary>
        private static int ProjektEinlesen(DbVorgang v, Dictionary<string, (List<string> Spalten, List<object[]> Zeilen)> inhalt, string ziel,
            Dictionary<string, Projekttabelle> tabellen, Dictionary<long, long> traeger, IProgress<string> melder, List<string> bericht)
        {
            var projektzeile = inhalt[ProjektCtrl.TABLE];
            int idNeu = (int)ZeileEinfuegen(v, ProjektCtrl.TABLE, projektzeile.Spalten, projektzeile.Zeilen[0], "Projektname", ziel);

            // Die Zeilen einlesen, Eltern vor Kindern: die Projektspalte zeigt auf das neue Projekt (einer
            // Kindzeile auf die eingelesene Elternzeile), die Ids vergibt die Datenbank.
            var neueIds = new Dictionary<string, Dictionary<long, long>>(StringComparer.OrdinalIgnoreCase);
            foreach (Projekttabelle t in tabellen.Values)
            {
                if (!inhalt.TryGetValue(t.Name, out var daten)) continue;
                melder?.Report(string.Format(Resource.PTR_STATUS_TABELLE, t.Name));
                int idSpalte = daten.Spalten.FindIndex(sp => Gleich(sp, "ID"));
                int elternSpalte = daten.Spalten.FindIndex(sp => Gleich(sp, t.Projektspalte));
                if (idSpalte < 0) throw new InvalidDataException(Resource.TRANSFER_PAKET_UNGUELTIG);
                var ids = new Dictionary<long, long>();
                foreach (object[] zeile in daten.Zeilen)
                {
                    if (zeile[idSpalte] is not long alt) throw new InvalidDataException(Resource.TRANSFER_PAKET_UNGUELTIG);
                    long eltern = idNeu;
                    if (t.Eltern != null && (elternSpalte < 0 || zeile[elternSpalte] is not long e || !neueIds.TryGetValue(t.Eltern, out var elternIds)
                        || !elternIds.TryGetValue(e, out eltern)))
                        throw new InvalidDataException(Resource.TRANSFER_PAKET_UNGUELTIG);
                    ids[alt] = ZeileEinfuegen(v, t.Name, daten.Spalten, TraegerUmhaengen(zeile, daten.Spalten, t.Fremd, traeger), t.Projektspalte, eltern);
                }
                neueIds[t.Name] = ids;
                bericht.Add(t.Name + ": " + ids.Count.ToString(CultureInfo.InvariantCulture));
            }

            // Die Verweise der neuen Zeilen auf die eingelesenen Zeilen umschreiben.
            foreach (var (tabelle, ids) in neueIds)
            {
                Projekttabelle t = tabellen[tabelle];
                var daten = inhalt[tabelle];
                int idSpalte = daten.Spalten.FindIndex(sp => Gleich(sp, "ID"));
                var verweise = new List<(int Stelle, string Spalte, Dictionary<long, long> Ids)>();
                for (int k = 0; k < daten.Spalten.Count; k++)
                    if (!Gleich(daten.Spalten[k], t.Projektspalte) && k != idSpalte
                        && Verweisziel(daten.Spalten[k], t.Fremd, neueIds.ContainsKey) is string z && neueIds[z].Count > 0)
                        verweise.Add((k, daten.Spalten[k], neueIds[z]));
                if (verweise.Count == 0) continue;
                foreach (object[] zeile in daten.Zeilen)
                {
                    var setzen = new List<string>();
                    var werte = new List<DbParam>();
                    foreach (var w in verweise)
                    {
                        if (zeile[w.Stelle] is long alt && w.Ids.TryGetValue(alt, out long neu))
                        {
                            setzen.Add(Kennung(w.Spalte) + " = ?");
                            werte.Add(new DbParam("?", neu));
                        }
                    }
                    if (setzen.Count == 0 || zeile[idSpalte] is not long altId) continue;
                    werte.Add(new DbParam("?", ids[altId]));
                    v.Ausfuehren("UPDATE " + Kennung(t.Name) + " SET " + string.Join(", ", setzen) + " WHERE \"ID\" = ?", werte.ToArray());
                }
            }
            KlimaregionUmhaengen(v, idNeu, neueIds);
            return idNeu;
        }

        /// <summary>
        /// Fügt eine Zeile des Pakets ohne ihre Id ein, die Spalte <paramref name="setzeSpalte"/>
        /// mit <paramref name="setzeWert"/>, und gibt die neue Id.
        /// </summary>
        private static long ZeileEinfuegen(DbVorgang v, string tabelle, List<string> spalten, object[] zeile, string setzeSpalte, object setzeWert)
        {
            var namen = new List<string> { Kennung(setzeSpalte) };
            var werte = new List<DbParam> { new DbParam("?", setzeWert) };
            for (int k = 0; k < spalten.Count; k++)
            {
                if (Gleich(spalten[k], "ID") || Gleich(spalten[k], setzeSpalte)) continue;
                namen.Add(Kennung(spalten[k]));
                werte.Add(new DbParam("?", zeile[k]));
            }
            v.Ausfuehren("INSERT INTO " + Kennung(tabelle) + " (" + string.Join(", ", namen) + ") VALUES ("
                + string.Join(", ", namen.Select(_ => "?")) + ")", werte.ToArray());
            return Convert.ToInt64(v.Skalar("SELECT last_insert_rowid()"), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Stamm und Bezeichner, wenn das Projekt eine Variante ist (<c>Tab_Projektvariante</c>),
        /// sonst leer.
        /// </summary>
        private static (string Stamm, string Bezeichner) Bindung(DbVorgang v, int idProjekt)
        {
            if (!Bindungstabelle(v)) return ("", "");
            DataTable b = v.Lese("SELECT s.\"Projektname\", b.\"Bezeichner\" FROM \"Tab_Projektvariante\" b "
                + "INNER JOIN \"Tab_Projekt\" s ON s.\"ID\" = b.\"ID_Stamm\" WHERE b.\"ID_Projekt\" = ?", new DbParam("?", idProjekt));
            return b.Rows.Count == 0 ? ("", "") : (Text(b.Rows[0][0]), Text(b.Rows[0][1]));
        }

        /// <summary>Ob die Datenbank die Bindungen der Varianten führt (ältere nicht).</summary>
        private static bool Bindungstabelle(DbVorgang v) =>
            Ganz(v.Skalar("SELECT COUNT(*) FROM sqlite_master WHERE \"type\" = 'table' AND \"name\" = ?", new DbParam("?", TAB_PROJEKTVARIANTE))) > 0;

        /// <summary>
        /// Der Kopf des Pakets, seine Tabellen, der Bezeichner einer Variante und die mitgeführten
        /// Varianten (Bezeichner, Tabellen); ein Lesefehler wirft.
        /// </summary>
        private static Paketkopf Kopf(ZipArchive zip, string pfad, out List<string> tabellen, out string bezeichner,
            out List<(string Bezeichner, List<string> Tabellen)> variantenteile)
        {
            ZipArchiveEntry eintrag = zip.GetEntry(PAKET_KOPF) ?? throw new InvalidDataException(Resource.PTR_MSG_KEIN_PAKET);
            using Stream s = eintrag.Open();
            JsonNode k = JsonNode.Parse(s) ?? throw new InvalidDataException(Resource.PTR_MSG_KEIN_PAKET);
            List<string> Liste(JsonNode? knoten, string feld) => (knoten?[feld] as JsonArray ?? new JsonArray()).Select(n => n?.GetValue<string>() ?? "").ToList();
            tabellen = Liste(k, "Tabellen");
            variantenteile = (k["Variantenteile"] as JsonArray ?? new JsonArray())
                .Select(t => (t?["Bezeichner"]?.GetValue<string>() ?? "", Liste(t, "Tabellen"))).ToList();
            bezeichner = k["Bezeichner"]?.GetValue<string>() ?? "";
            return new Paketkopf(pfad, k["Quellprojekt"]?.GetValue<string>() ?? "", k["Exportdatum"]?.GetValue<string>() ?? "",
                k["Schemastand"]?.GetValue<int>() ?? 0, k["QuellId"]?.GetValue<int>() ?? 0, Liste(k, "Varianten"),
                k["StammQuelle"]?.GetValue<string>() ?? "", "");
        }

        /// <summary>Ob der Fehler vom Lesen eines Pakets kommt (Datei, ZIP, JSON, Werte).</summary>
        private static bool Lesefehler(Exception e) => e is IOException or InvalidDataException or JsonException or UnauthorizedAccessException
            or ArgumentException or FormatException or InvalidOperationException or KeyNotFoundException;

        /// <summary>
        /// Schreibt die Tabelle als <c>{"Spalten": [...], "Zeilen": [[...], ...]}</c>: Zahlen als
        /// Zahlen (Gleitkommazahlen immer mit Punkt oder Exponent), Texte als Texte, Bytes als
        /// <c>{"Bytes": "Base64"}</c>.
        /// </summary>
        private static void TabelleSchreiben(ZipArchive zip, string tabelle, DataTable dt)
        {
            using Stream s = zip.CreateEntry(tabelle + ".json").Open();
            using var w = new Utf8JsonWriter(s);
            w.WriteStartObject();
            w.WriteStartArray("Spalten");
            foreach (DataColumn c in dt.Columns) w.WriteStringValue(c.ColumnName);
            w.WriteEndArray();
            w.WriteStartArray("Zeilen");
            foreach (DataRow r in dt.Rows)
            {
                w.WriteStartArray();
                foreach (object wert in r.ItemArray)
                {
                    switch (wert)
                    {
                        case null or DBNull: w.WriteNullValue(); break;
                        case long l: w.WriteNumberValue(l); break;
                        case double d:
                            string zahl = d.ToString("R", CultureInfo.InvariantCulture);
                            w.WriteRawValue(zahl.IndexOfAny(new[] { '.', 'E', 'e' }) < 0 ? zahl + ".0" : zahl);
                            break;
                        case byte[] b:
                            w.WriteStartObject();
                            w.WriteBase64String("Bytes", b);
                            w.WriteEndObject();
                            break;
                        default: w.WriteStringValue(Convert.ToString(wert, CultureInfo.InvariantCulture)); break;
                    }
                }
                w.WriteEndArray();
            }
            w.WriteEndArray();
            w.WriteEndObject();
        }

        /// <summary>Liest eine Tabelle des Pakets (<see cref="TabelleSchreiben"/>); ein fehlender oder fehlerhafter Eintrag wirft.</summary>
        private static (List<string> Spalten, List<object[]> Zeilen) TabelleLesen(ZipArchive zip, string tabelle)
        {
            ZipArchiveEntry eintrag = zip.GetEntry(tabelle + ".json") ?? throw new InvalidDataException(tabelle);
            using Stream s = eintrag.Open();
            using JsonDocument doc = JsonDocument.Parse(s);
            List<string> spalten = doc.RootElement.GetProperty("Spalten").EnumerateArray().Select(e => e.GetString() ?? "").ToList();
            var zeilen = new List<object[]>();
            foreach (JsonElement zeile in doc.RootElement.GetProperty("Zeilen").EnumerateArray())
            {
                object[] werte = zeile.EnumerateArray().Select(Wert).ToArray();
                if (werte.Length != spalten.Count) throw new InvalidDataException(tabelle);
                zeilen.Add(werte);
            }
            return (spalten, zeilen);
        }

        /// <summary>Ein Wert des Pakets: null, Text, ganze Zahl, Gleitkommazahl oder Bytes.</summary>
        private static object Wert(JsonElement e) => e.ValueKind switch
        {
            JsonValueKind.Null => DBNull.Value,
            JsonValueKind.String => e.GetString()!,
            JsonValueKind.Number => e.GetRawText().IndexOfAny(new[] { '.', 'E', 'e' }) < 0 ? (object)e.GetInt64() : e.GetDouble(),
            JsonValueKind.Object => e.GetProperty("Bytes").GetBytesFromBase64(),
            _ => throw new InvalidDataException(e.GetRawText()),
        };
    }
}
