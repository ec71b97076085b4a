using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EPOS.UI.Dialoge.Admin;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Solarthermie;
using EPOS.UI.Dialoge.Waermepumpe;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Katalogverwaltungen der Erzeuger aus dem Menüband (Form_Heizkessel_Admin,
    /// Form_BHKWAdmin, Form_SolarKollektorenAdmin, Form_PufferSp_Admin; Form_WP: der Stammdialog
    /// der Wärmepumpe): der Katalogbrowser
    /// (<see cref="KatalogBrowserDialog"/>) über der Stammtabelle des <see cref="Geraeteprofil"/>.
    /// Die Detailfelder des <see cref="KatalogBrowserProfil"/> stehen, soweit die Stammtabelle eine
    /// Spalte dafür hat; ein ausgelieferter Satz (<c>ReadOnly</c>) wird weder geschrieben noch
    /// gelöscht. Jede Art bringt ihren Katalogeditor mit (Heizkessel und BHKW in <c>kesselbhkweditoren</c>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Katalogverwaltungen der Menüziele: Art des Browsers und Profil der Stammtabelle.</summary>
        private static readonly IReadOnlyDictionary<string, (KatalogBrowserArt Art, Geraeteprofil Profil)> ERZEUGERKATALOGE =
            new Dictionary<string, (KatalogBrowserArt, Geraeteprofil)>(StringComparer.Ordinal)
            {
                ["Form_Heizkessel_Admin"] = (KatalogBrowserArt.Heizkessel, Geraeteprofil.Heizkessel),
                ["Form_BHKWAdmin"] = (KatalogBrowserArt.Bhkw, Geraeteprofil.Bhkw),
                ["Form_SolarKollektorenAdmin"] = (KatalogBrowserArt.Solarkollektoren, Geraeteprofil.Solarkollektoren),
                ["Form_PufferSp_Admin"] = (KatalogBrowserArt.Pufferspeicher, Geraeteprofil.Pufferspeicher),
            };

        /// <summary>
        /// Die Gaben des Katalogbrowsers zum Menüziel; <c>null</c> für ein anderes Ziel oder ohne
        /// die Stammtabelle.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? ErzeugerKatalogGaben(string maske)
        {
            if (maske == null || !ERZEUGERKATALOGE.TryGetValue(maske, out var k) || !DataRepository.TabelleVorhanden(k.Profil.Stammtabelle)) return null;
            string tabelle = k.Profil.Stammtabelle;
            var gaben = new Dictionary<string, object?>
            {
                [nameof(KatalogBrowserDialog.Art)] = k.Art,
                [nameof(KatalogBrowserDialog.Wege)] = new KatalogBrowserWege
                {
                    Katalogzeilen = () => Erzeugerzeilen(k.Art, tabelle),
                    Detail = Katalogfelderweg(k.Art, k.Profil),
                    Existiert = name => Ganz(DataRepository.ExecuteScalar($"SELECT COUNT(*) FROM \"{tabelle}\" WHERE \"Bezeichner\" = ?", new DbParam("@name", name ?? ""))) > 0,
                    Loeschen = name => Erzeugersatz(tabelle, name, () => DataRepository.ExecuteNonQuery($"DELETE FROM \"{tabelle}\" WHERE \"Bezeichner\" = ?", new DbParam("@name", name)),
                        Resource.ADM_MSG_GELOESCHT),
                    Speichern = KatalogfelderSpeicherweg(k.Profil),
                    Duplizieren = (id, name) => ModulDuplizieren(tabelle, id, name),
                },
            };
            // Jede Art bringt ihren Katalogeditor mit („Neu…“ und Bearbeiten).
            Func<string, bool, IReadOnlyDictionary<string, object?>>? editor = k.Art switch
            {
                KatalogBrowserArt.Solarkollektoren => SolarkollektorKatalogGaben,
                KatalogBrowserArt.Pufferspeicher => (name, neu) => Puffereditor(name, neu).ToDictionary(g => g.Key, g => (object?)g.Value),
                KatalogBrowserArt.Heizkessel => Heizkesseleditor,
                KatalogBrowserArt.Bhkw => Bhkweditor,
                _ => null,
            };
            if (editor == null) return gaben;
            Type dialog = k.Art switch
            {
                KatalogBrowserArt.Solarkollektoren => typeof(SolarkollektorKatalogDialog),
                KatalogBrowserArt.Heizkessel => typeof(HeizkesselKatalogDialog),
                KatalogBrowserArt.Bhkw => typeof(BhkwKatalogDialog),
                _ => typeof(PufferSpKatalogDialog),
            };
            gaben[nameof(KatalogBrowserDialog.EditorGaben)] = (Func<string, bool, Action<string>, IReadOnlyDictionary<string, object>>)((name, neu, fertig) =>
            {
                var e = editor(name, neu).ToDictionary(g => g.Key, g => g.Value!);
                e["Geschlossen"] = EventCallback.Factory.Create<string?>(e, n => fertig(n!));
                return e;
            });
            gaben[nameof(KatalogBrowserDialog.EditorInhalt)] = (RenderFragment<IReadOnlyDictionary<string, object>>)(e => baum =>
            {
                baum.OpenComponent(0, dialog);
                baum.AddMultipleAttributes(1, e);
                baum.CloseComponent();
            });
            return gaben;
        }

        /// <summary>
        /// Die Gaben der Wärmepumpen-Stammdaten (Form_WP): der Stammdialog über <c>Tab_WP_STAMM</c> mit
        /// den Katalogwegen, die die Wärmepumpenseite des Assistenten für „Neu“ gibt
        /// (<see cref="WaermepumpenKonfigGaben"/>), hier ohne Projekt und ohne sofortigen Neusatz;
        /// <c>null</c> ohne die Stammtabelle.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? WaermepumpeStammGaben()
        {
            if (!DataRepository.TabelleVorhanden(WPCtrl.TABLE_STAMM)) return null;
            var katalog = new Dictionary<string, object>
            {
                [nameof(WaermepumpenDialog.Zeilen)] = new List<WaermepumpeAnlageDaten>(),
                // Der Stammdialog führt die Wahl über den Bezeichner, wie sein Löschen und Schutz.
                [nameof(WaermepumpenDialog.Katalog)] = (Func<IReadOnlyList<Katalogfilterzeile>>)(() =>
                    WaermepumpenKatalog().Select(z => { z.Schluessel = z.Bezeichner; return z; }).ToList()),
            };
            List<WaermepumpeAnlageDaten>? zeilen = null;
            var neu = ((Func<IReadOnlyDictionary<string, object>>)WaermepumpenKonfigGaben(katalog, 0, ref zeilen)[nameof(WaermepumpenDialog.NeuGaben)])();
            return neu.Where(g => g.Key != nameof(WaermepumpeStammDialog.NeuBeimStart)).ToDictionary(g => g.Key, g => (object?)g.Value);
        }

        /// <summary>
        /// Die Gaben der Programmeinstellungen (EINSTELLUNGEN): der Satz aus den Einstellungen
        /// (<see cref="EinstellungenLesen"/>) mit den Farbrollen der Diagramme und dem KI-Schalter;
        /// die Ordner wählt die Dateiwahl des Programms. Speichern schreibt jeden Wert in die
        /// Einstellungen (<see cref="EinstellungenSchreiben"/>), Standardwerte gibt
        /// <see cref="EinstellungenVorgabe"/>.
        /// </summary>
        public IReadOnlyDictionary<string, object?>? EinstellungenGaben()
        {
            return new Dictionary<string, object?>
            {
                [nameof(EinstellungenDialog.Satz)] = EinstellungenLesen(),
                [nameof(EinstellungenDialog.Farbrollen)] = Farbrollen(),
                [nameof(EinstellungenDialog.KiAbgeschaltet)] = Dienste.Einstellungen.LiesZahl(EinstellungenCtrl.SCHLUESSEL_KI_ABGESCHALTET, 0) == 1,
                [nameof(EinstellungenDialog.OrdnerWaehler)] = (Func<string, Task<string>>)(titel => Dienste.Datei.OrdnerWaehlen(titel)),
                [nameof(EinstellungenDialog.Speichern)] = (Func<Einstellungensatz, bool, Task<SpeicherBefund>>)((satz, kiAus) =>
                    Task.FromResult(EinstellungenSchreiben(satz, kiAus))),
                [nameof(EinstellungenDialog.Zuruecksetzen)] = (Func<Task<Einstellungensatz>>)(() => Task.FromResult(EinstellungenVorgabe())),
            };
        }

        /// <summary>Die Sätze der Stammtabelle mit Hersteller und den Spalten des Filterprofils der Art.</summary>
        private static IReadOnlyList<Katalogfilterzeile> Erzeugerzeilen(KatalogBrowserArt art, string tabelle)
        {
            DataTable t = DataRepository.GetDataTable($"SELECT * FROM \"{tabelle}\" ORDER BY \"Bezeichner\", \"ID\"");
            object? Spalte(DataRow r, string name) => t.Columns.Contains(name) ? r[name] : null;
            var zeilen = new List<Katalogfilterzeile>();
            foreach (DataRow r in t.Rows)
            {
                string name = Text(r["Bezeichner"]);
                // Der Browser führt die Wahl über den Bezeichner.
                var z = new Katalogfilterzeile(Ganz(r["ID"]), name) { Schluessel = name, Geschuetzt = Ganz(Spalte(r, "ReadOnly")) != 0 }
                    .MitText("HERSTELLER", Text(Spalte(r, "Firma") ?? Spalte(r, "Hersteller")));
                zeilen.Add(art switch
                {
                    KatalogBrowserArt.Heizkessel => z.MitText("BRENNSTOFF", Brennstofftext(Spalte(r, "Brennstoff"))).MitZahl("NENNLEISTUNG", Zahl(Spalte(r, "Ptherm")), 1),
                    KatalogBrowserArt.Bhkw => z.MitText("BRENNSTOFF", Brennstofftext(Spalte(r, "Brennstoff")))
                        .MitZahl("LEISTUNG_EL", Zahl(Spalte(r, "Pel")), 1).MitZahl("LEISTUNG_TH", Zahl(Spalte(r, "Ptherm")), 1),
                    KatalogBrowserArt.Solarkollektoren => z.MitZahl("FLAECHE", Zahl(Spalte(r, "Aperturflaeche")), 2),
                    _ => z.MitZahl("VOLUMEN", Zahl(Spalte(r, "Gesamtvolumen")), 0),
                });
            }
            return zeilen;
        }

        /// <summary>
        /// Die Detailfelder des Satzes, je Feld des Browserprofils, dem das Geräteprofil eine Spalte
        /// der Stammtabelle zuordnet; leer ohne Satz.
        /// </summary>
        private static IReadOnlyList<BrowserFeldwert> Erzeugerfelder(KatalogBrowserArt art, Geraeteprofil profil, string name)
        {
            DataTable t = DataRepository.GetDataTable($"SELECT * FROM \"{profil.Stammtabelle}\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("@name", name ?? ""));
            return Erzeugerfelder(art, profil, t);
        }

        /// <summary>Die Detailfelder der ersten Zeile von <paramref name="t"/> (Stammtabelle oder Projektkopie); leer ohne Zeile.</summary>
        private static IReadOnlyList<BrowserFeldwert> Erzeugerfelder(KatalogBrowserArt art, Geraeteprofil profil, DataTable t)
        {
            if (t.Rows.Count == 0) return Array.Empty<BrowserFeldwert>();
            DataRow r = t.Rows[0];
            var felder = new List<BrowserFeldwert>();
            foreach (var f in KatalogBrowserProfil.Finde(art, null).Detailfelder)
            {
                string? spalte = Erzeugerspalte(profil, t, f.Schluessel);
                if (spalte == null) continue;
                // Der Brennstoff steht als Nummer seiner Art; das Blatt zeigt und wählt ihn mit Namen wie der Editor.
                var feld = new BrowserFeldwert { Schluessel = f.Schluessel, Bezeichnung = f.Feldname, Art = f.Art, Einheit = f.Einheit, Editierbar = f.Editierbar,
                    Optionen = f.Schluessel == "BRENNSTOFF" ? Brennstoffarten().Select(b => (b.Item1.ToString(CultureInfo.InvariantCulture), b.Item2)).ToList() : [] };
                object wert = r[spalte];
                BrowserFeldwertWandler.Setzen(feld, wert is DBNull ? null : f.Art == BrowserFeldArt.Schalter ? Ganz(wert) != 0 : wert);
                felder.Add(feld);
            }
            return felder;
        }

        /// <summary>Die Spalte der Stammtabelle zum Feldschlüssel; <c>null</c>, wenn die Tabelle keine hat.</summary>
        private static string? Erzeugerspalte(Geraeteprofil profil, DataTable t, string schluessel) =>
            t.Columns.Cast<DataColumn>().Select(c => c.ColumnName).FirstOrDefault(c =>
                schluessel == "BEZEICHNER" ? c == "Bezeichner" : profil.Feldschluessel.TryGetValue(c, out var s) && s == schluessel);

        /// <summary>Schreibt die bearbeitbaren Felder mit einer Spalte in den Satz.</summary>
        private static void ErzeugerfelderSchreiben(Geraeteprofil profil, string name, IReadOnlyList<BrowserFeldwert> felder)
        {
            DataTable t = DataRepository.GetDataTable($"SELECT * FROM \"{profil.Stammtabelle}\" LIMIT 0");
            var werte = felder.Where(f => f.Editierbar).Select(f => (Spalte: Erzeugerspalte(profil, t, f.Schluessel), Wert: BrowserFeldwertWandler.Lesen(f)))
                .Where(w => w.Spalte != null && w.Spalte != "Bezeichner").ToList();
            if (werte.Count == 0) return;
            DataRepository.ExecuteNonQuery($"UPDATE \"{profil.Stammtabelle}\" SET " + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\" = ?")) + " WHERE \"Bezeichner\" = ?",
                werte.Select((w, i) => new DbParam("@w" + i, w.Wert is bool b ? (b ? 1 : 0) : w.Wert ?? DBNull.Value)).Append(new DbParam("@name", name)).ToArray());
        }

        /// <summary>
        /// Führt die Handlung am Satz aus, wenn es ihn gibt und er nicht ausgeliefert ist; sonst die
        /// Ablehnung.
        /// </summary>
        private static KatalogSpeicherErgebnis Erzeugersatz(string tabelle, string name, Action handlung, string meldung)
        {
            object? gesperrt = DataRepository.ExecuteScalar($"SELECT COALESCE(\"ReadOnly\", 0) FROM \"{tabelle}\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("@name", name ?? ""));
            if (gesperrt == null || gesperrt is DBNull || Ganz(gesperrt) != 0)
                return new KatalogSpeicherErgebnis(false, Resource.ADM_SPEICHERN_GESPERRT, name ?? "");
            handlung();
            return new KatalogSpeicherErgebnis(true, meldung, name ?? "");
        }
    }
}
