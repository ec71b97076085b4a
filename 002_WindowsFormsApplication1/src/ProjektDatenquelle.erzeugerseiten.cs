using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die gemeinsamen Gaben der Erzeugerseiten des Projekts (BHKW, Heizkessel, Photovoltaik,
    /// Stromspeicher, Solarkollektoren, Pufferspeicher, Wärmepumpe): die Felder eines Katalogsatzes
    /// wie im Stammblatt des Menüs (<see cref="Erzeugerfelder"/>, bei den Modulkatalogen
    /// <see cref="Modulfelder"/>) mit ihrem Schreibweg, die Werte einer Projektkopie zum Vergleich,
    /// die Kostensumme einer Anlage aus den Kostenpositionen (wie die Kostenseite), die Kopie eines
    /// Katalogsatzes ins Projekt mit allen Spalten, die beide Tabellen haben (Schritt 361), und die
    /// Kennlinienbilder der Katalogeditoren von BHKW und Heizkessel.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Spalten, die eine Projektkopie nicht aus dem Katalogsatz nimmt.</summary>
        private static readonly HashSet<string> KOPIE_OHNE = new(StringComparer.OrdinalIgnoreCase)
        {
            "ID", "ID_Projekt", "ID_Stamm", "ReadOnly", "Katalog_Schluessel", "Katalog_Pruefsumme",
        };

        /// <summary>
        /// Kopiert den Katalogsatz <paramref name="idStamm"/> aus <paramref name="stamm"/> nach
        /// <paramref name="projekt"/>: jede Spalte, die beide Tabellen haben, dazu <c>ID_Projekt</c>
        /// und <c>ID_Stamm</c>. Die Id der Kopie; 0 ohne den Katalogsatz.
        /// </summary>
        private static int Stammkopie(DbVorgang v, string stamm, string projekt, int idProjekt, int idStamm)
        {
            List<string> Spalten(string tabelle) => v.Lese("SELECT \"name\" FROM pragma_table_info(?)", new DbParam("?", tabelle)).Rows
                .Cast<DataRow>().Select(r => Text(r[0])).ToList();
            var imProjekt = new HashSet<string>(Spalten(projekt), StringComparer.OrdinalIgnoreCase);
            var spalten = Spalten(stamm).Where(c => imProjekt.Contains(c) && !KOPIE_OHNE.Contains(c)).Select(c => "\"" + c + "\"").ToList();
            string liste = spalten.Count == 0 ? "" : ", " + string.Join(", ", spalten);
            if (v.Ausfuehren($"INSERT INTO \"{projekt}\" (\"ID_Projekt\", \"ID_Stamm\"{liste}) SELECT ?, \"ID\"{liste} FROM \"{stamm}\" WHERE \"ID\" = ?",
                    new DbParam("?", idProjekt), new DbParam("?", idStamm)) == 0) return 0;
            return Ganz(v.Skalar("SELECT last_insert_rowid()"));
        }

        /// <summary>Die Felder des Katalogsatzes nach seinem Namen, wie sie das Stammblatt des Katalogbrowsers zeigt.</summary>
        private static Func<string, IReadOnlyList<BrowserFeldwert>> Katalogfelderweg(KatalogBrowserArt art, Geraeteprofil profil) =>
            name => Erzeugerfelder(art, profil, name);

        /// <summary>
        /// Schreibt die Felder in den Katalogsatz (nicht in einen ausgelieferten), wie das Stammblatt des
        /// Katalogbrowsers; beim BHKW folgt der Gesamtwirkungsgrad den beiden Teilen (<see cref="BhkwSummeNachziehen"/>),
        /// beim Puffer die Spalte der Verluste, die sein Katalogeditor liest.
        /// </summary>
        private static Func<string, IReadOnlyList<BrowserFeldwert>, KatalogSpeicherErgebnis> KatalogfelderSpeicherweg(Geraeteprofil profil) =>
            (name, felder) => Erzeugersatz(profil.Stammtabelle, name, () =>
                {
                    ErzeugerfelderSchreiben(profil, name, felder);
                    if (ReferenceEquals(profil, Geraeteprofil.Bhkw)) BhkwSummeNachziehen(profil.Stammtabelle, "Bezeichner", name);
                    // Der Katalogeditor des Puffers liest die Verluste aus Betriebsbereitschaftverlust.
                    if (ReferenceEquals(profil, Geraeteprofil.Pufferspeicher) && DataRepository.SpalteVorhanden(profil.Stammtabelle, "Bereitschaftsverluste"))
                        DataRepository.ExecuteNonQuery("UPDATE \"Tab_Pufferspeicher_STAMM\" SET \"Betriebsbereitschaftverlust\" = \"Bereitschaftsverluste\" WHERE \"Bezeichner\" = ?",
                            new DbParam("?", name));
                },
                string.Format(CultureInfo.CurrentCulture, Resource.KAT_MSG_KATALOGSATZ_GESPEICHERT, name));

        /// <summary>
        /// Setzt den Gesamtwirkungsgrad der Zeile (<paramref name="spalte"/> = <paramref name="schluessel"/>)
        /// auf die Summe ihres elektrischen und thermischen Teils (<see cref="BhkwWirkungsgrad.Gesamt"/>);
        /// fehlen beide Teile, bleibt er.
        /// </summary>
        private static void BhkwSummeNachziehen(string tabelle, string spalte, object schluessel)
        {
            if (!DataRepository.SpalteVorhanden(tabelle, "Wirkungsgrad_el")) return;
            foreach (DataRow r in DataRepository.GetDataTable($"SELECT \"ID\", \"Wirkungsgrad_el\", \"Wirkungsgrad_th\" FROM \"{tabelle}\" WHERE \"{spalte}\" = ?",
                         new DbParam("?", schluessel)).Rows)
                if (BhkwWirkungsgrad.Gesamt(Zahl(r[1]), Zahl(r[2])) is double gesamt)
                    DataRepository.ExecuteNonQuery($"UPDATE \"{tabelle}\" SET \"Wirkungsgrad\" = ? WHERE \"ID\" = ?", new DbParam("?", gesamt), new DbParam("?", Ganz(r[0])));
        }

        /// <summary>
        /// Die Felder eines Satzes der Modulkataloge (PV-Modul, Stromspeicher) als Felder des Blatts:
        /// die Felder des <see cref="ModulKatalogProfil"/> mit einer Spalte; der Name und gesperrte
        /// Felder sind nicht bearbeitbar.
        /// </summary>
        private static Func<string, IReadOnlyList<BrowserFeldwert>> Modulfelderweg(ModulKatalogArt art, Geraeteprofil profil) =>
            name => Modulblatt(Modulfelder(art, profil.Stammtabelle, profil, name));

        /// <summary>Die Felder des Modulprofils als Felder des Blatts; der Name und gesperrte Felder sind nicht bearbeitbar.</summary>
        private static IReadOnlyList<BrowserFeldwert> Modulblatt(IReadOnlyList<ModulFeldwert> felder) =>
            felder.Select(f => new BrowserFeldwert
            {
                Schluessel = f.Schluessel, Bezeichnung = f.Bezeichnung, Art = f.Art, Einheit = f.Einheit, Wert = f.Wert,
                Optionen = f.Optionen.Select(o => (o.Schluessel, o.Ding)).ToList(),
                Editierbar = !f.Gesperrt && f.Schluessel != "BEZEICHNER",
            }).ToList();

        /// <summary>Schreibt die Felder des Blatts in den Satz des Modulkatalogs unter seinem Namen (<see cref="ModulSpeichern"/>).</summary>
        private static Func<string, IReadOnlyList<BrowserFeldwert>, KatalogSpeicherErgebnis> ModulfelderSpeicherweg(ModulKatalogArt art, Geraeteprofil profil) =>
            (name, felder) => ModulSpeichern(art, profil.Stammtabelle, profil, felder.Select(f => new ModulFeldwert
            {
                Schluessel = f.Schluessel, Bezeichnung = f.Bezeichnung, Art = f.Art, Einheit = f.Einheit, Wert = f.Wert, Gesperrt = !f.Editierbar,
            }).ToList(), false, name);

        /// <summary>
        /// Investition (ohne Zuschüsse) und Betriebskosten je Jahr der Anlage (<c>Tab_Energieanlagen.ID</c>)
        /// aus den Kostenpositionen des Projekts, wie die Kostenseite sie je Anlage summiert.
        /// </summary>
        private static Func<int, (double, double)> Anlagenkosten(int idProjekt) =>
            idAnlage => Summen(KostenpostenLesen(idProjekt).Where(p => p.IdAnlage == idAnlage));

        /// <summary>Die Anlage des Projekts zur Wärmepumpenkopie <paramref name="idWp"/> (<c>Tab_Energieanlagen.ID_WP</c>); 0 ohne sie.</summary>
        private static int WaermepumpenAnlage(int idProjekt, int idWp) => idWp <= 0 ? 0 : Ganz(DataRepository.ExecuteScalar(
            "SELECT \"ID\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"ID_WP\" = ? ORDER BY \"ID\" LIMIT 1",
            new DbParam("?", idProjekt), new DbParam("?", idWp)));

        /// <summary>
        /// Die Werte einer Zeile der Tabelle (nach <paramref name="spalte"/>) als Vergleichsparameter: je
        /// Spalte, der das Geräteprofil einen Feldschlüssel oder eine Beschriftung gibt, ihre Beschriftung
        /// und ihr Wert (Zahlen mit 15 Stellen in der Kultur der Anzeige); leer ohne Zeile.
        /// </summary>
        private static IReadOnlyList<Parameterwert> Geraeteparameter(Geraeteprofil profil, string tabelle, string spalte, object schluessel)
        {
            DataTable t = DataRepository.GetDataTable($"SELECT * FROM \"{tabelle}\" WHERE \"{spalte}\" = ? ORDER BY \"ID\" LIMIT 1", new DbParam("?", schluessel));
            if (t.Rows.Count == 0) return Array.Empty<Parameterwert>();
            DataRow r = t.Rows[0];
            var werte = new List<Parameterwert>();
            foreach (DataColumn c in t.Columns)
            {
                string name = c.ColumnName;
                bool belegt = profil.Feldschluessel.Count > 0 ? profil.Feldschluessel.ContainsKey(name) : profil.Anzeige?.Invoke(name) != null;
                if (!belegt || profil.Ausschluss.Contains(name)) continue;
                object w = profil.Normieren?.Invoke(name, r[name]) ?? r[name];
                string text = w is DBNull or null ? "" : w is double d ? d.ToString("G15", CultureInfo.CurrentCulture) : Convert.ToString(w, CultureInfo.CurrentCulture) ?? "";
                werte.Add(new Parameterwert(new ParameterEintrag(name, profil.AnzeigeZu(name), "", Array.Empty<Verwendung>(), tabelle), text));
            }
            return werte;
        }

        /// <summary>Die Vergleichsparameter der Projektkopie mit der Id (<see cref="Geraeteparameter"/>).</summary>
        private static Func<int, IReadOnlyList<Parameterwert>> Projektparameterweg(Geraeteprofil profil) =>
            id => Geraeteparameter(profil, profil.Projekttabelle, "ID", id);

        /// <summary>Die Vergleichsparameter des Katalogsatzes mit dem Namen (<see cref="Geraeteparameter"/>).</summary>
        private static Func<string, IReadOnlyList<Parameterwert>> Katalogparameterweg(Geraeteprofil profil) =>
            name => Geraeteparameter(profil, profil.Stammtabelle, "Bezeichner", name ?? "");

        /// <summary>
        /// Ergänzt die Kopie eines Katalogpuffers um Beschreibung und Bereitschaftsverluste des
        /// Katalogsatzes (Schritt 361); die Verluste des Katalogs stehen in <c>Bereitschaftsverluste</c>
        /// oder, wie der Katalogeditor sie schreibt, in <c>Betriebsbereitschaftverlust</c>.
        /// </summary>
        private static void PufferkopieErgaenzen(int idPuffer, int idStamm)
        {
            if (!DataRepository.SpalteVorhanden("Tab_Pufferspeicher_STAMM", "Bereitschaftsverluste") || !DataRepository.SpalteVorhanden("Tab_Pufferspeicher", "Beschreibung")) return;
            DataRepository.ExecuteNonQuery("UPDATE \"Tab_Pufferspeicher\" SET \"Beschreibung\" = (SELECT s.\"Beschreibung\" FROM \"Tab_Pufferspeicher_STAMM\" s WHERE s.\"ID\" = ?), "
                + "\"Bereitschaftsverluste\" = COALESCE((SELECT COALESCE(s.\"Bereitschaftsverluste\", s.\"Betriebsbereitschaftverlust\") FROM \"Tab_Pufferspeicher_STAMM\" s WHERE s.\"ID\" = ?), \"Bereitschaftsverluste\") "
                + "WHERE \"ID\" = ?", new DbParam("?", idStamm), new DbParam("?", idStamm), new DbParam("?", idPuffer));
        }

        /// <summary>
        /// Die Zeile eines Puffers beschriftet nach seiner Projektkopie: Speicherart, Kurzzeichen und
        /// Titel der Nutzung und die Warnung, wenn die Nutzung nicht zur Speicherart passt
        /// (<see cref="Speicherart.ProjektkopieLesen"/>).
        /// </summary>
        private static void PufferzeileBeschriften(ErzeugerZeile z)
        {
            var a = Speicherart.ProjektkopieLesen(z.GeraetId);
            z.Speicherart = a.Typ;
            z.Nutzungskurz = a.Kurz;
            z.NutzungTitel = a.Titel;
            z.Speicherartwarnung = a.Warnung;
        }

        /// <summary>
        /// Was das Entfernen eines Puffers sperrt: eine Anlage des Projekts, die ihn als Wärmequelle
        /// führt (<c>Tab_Energieanlagen.WQ_ID_Puffer</c>; das Entfernen löst nur Senken und Verbund);
        /// leer, wenn nichts sperrt.
        /// </summary>
        private static string PufferEntfernensperre(int idProjekt, ErzeugerZeile z)
        {
            if (!DataRepository.SpalteVorhanden("Tab_Energieanlagen", "WQ_ID_Puffer")) return "";
            var anlagen = DataRepository.GetDataTable("SELECT \"Bezeichner\" FROM \"Tab_Energieanlagen\" WHERE \"ID_Projekt\" = ? AND \"WQ_ID_Puffer\" = ? ORDER BY \"ID\"",
                new DbParam("?", idProjekt), new DbParam("?", z.GeraetId)).Rows.Cast<DataRow>().Select(r => Text(r[0])).ToList();
            return anlagen.Count == 0 ? "" : string.Format(CultureInfo.CurrentCulture, Resource.PSPVW_ENTFERNEN_QUELLE, z.Bezeichner, string.Join(", ", anlagen));
        }

        /// <summary>
        /// Die Frage vor dem Aufnehmen eines Katalogpuffers, den das Projekt schon als Kopie führt
        /// (<c>ID_Stamm</c>): die Namen dieser Kopien; leer, wenn es keine gibt.
        /// </summary>
        private static string PufferDublettenfrage(int idProjekt, int idStamm) => string.Join(", ", DataRepository.GetDataTable(
                "SELECT \"Bezeichner\" FROM \"Tab_Pufferspeicher\" WHERE \"ID_Projekt\" = ? AND \"ID_Stamm\" = ? ORDER BY \"ID\"",
                new DbParam("?", idProjekt), new DbParam("?", idStamm)).Rows.Cast<DataRow>().Select(r => Text(r[0])));

        /// <summary>
        /// Vor dem Erneuern einer Pufferkopie aus dem Katalog: leer, wenn ihr Katalogsatz (<c>ID_Stamm</c>)
        /// noch besteht, sonst die Meldung, dass das Erneuern nicht geht.
        /// </summary>
        private static string PufferErneuernPruefen(int idProjekt, int idPuffer) => Ganz(DataRepository.ExecuteScalar(
                "SELECT COUNT(*) FROM \"Tab_Pufferspeicher\" p JOIN \"Tab_Pufferspeicher_STAMM\" s ON s.\"ID\" = p.\"ID_Stamm\" WHERE p.\"ID\" = ? AND p.\"ID_Projekt\" = ?",
                new DbParam("?", idPuffer), new DbParam("?", idProjekt))) > 0 ? "" : Resource.KATAB_MSG_ERNEUERN_FEHLER;

        /// <summary>Die Lastpunkte der Kennlinienbilder in Prozent der Nennleistung.</summary>
        private static double[] Lastpunkte(double von) => Enumerable.Range(0, 11).Select(i => von + (100 - von) * i / 10.0).ToArray();

        /// <summary>
        /// Der Wirkungsgrad am Lastpunkt <paramref name="last"/> [%]: linear zwischen dem Wert bei
        /// <paramref name="teillast"/> % und dem Nennwert; ohne Teillastwert der Nennwert.
        /// </summary>
        internal static double Kennlinienwert(double nenn, double? teil, double teillast, double last) =>
            teil is double t ? t + (nenn - t) * (last - teillast) / (100 - teillast) : nenn;

        /// <summary>
        /// Das Kennlinienbild des BHKW-Editors: elektrischer, thermischer und Gesamtwirkungsgrad über der
        /// elektrischen Last von 50 bis 100 %, zwischen den Werten bei halber Last (ohne sie wie Volllast)
        /// und bei Volllast; ohne beide Teilwirkungsgrade kein Bild.
        /// </summary>
        internal static Zeichenmodell? BhkwKennlinienbild(BhkwKatalogDaten d)
        {
            if (d?.WirkungsgradEl is not double el || d.WirkungsgradTh is not double th) return null;
            double[] x = Lastpunkte(50);
            double[] etaEl = x.Select(l => Kesselkennlinie.WirkungsgradAlsFaktor(Kennlinienwert(el, d.WirkungsgradEl50, 50, l))).ToArray();
            double[] etaTh = x.Select(l => Kesselkennlinie.WirkungsgradAlsFaktor(Kennlinienwert(th, d.WirkungsgradTh50, 50, l))).ToArray();
            var reihen = new List<ChartRenderer.Reihe>
            {
                new(Resource.BHKWK_LBL_WIRKUNGSGRAD_EL, etaEl, Farbrolle.STROM_BHKW),
                new(Resource.BHKWK_LBL_WIRKUNGSGRAD_TH, etaTh, Farbrolle.WAERME_BHKW),
                new(Resource.BHKWK_LBL_WIRKUNGSGRAD, etaEl.Zip(etaTh, (a, b) => a + b).ToArray(), Farbrolle.BRENNSTOFF),
            };
            return ChartRenderer.SummenlinieModell("", reihen, x, 10, 0.1, "%", "η");
        }

        /// <summary>
        /// Das Kennlinienbild des Kesseleditors: der Wirkungsgrad über der Last von 30 bis 100 %, zwischen
        /// dem Teillastwert bei 30 % und dem Nennwirkungsgrad zum Brennstoff (<see cref="Kesselkennlinie.Nennwirkungsgrad"/>);
        /// ohne Nennwirkungsgrad kein Bild.
        /// </summary>
        internal static Zeichenmodell? KesselKennlinienbild(HeizkesselKatalogDaten d)
        {
            if (d == null) return null;
            // Der Editor nimmt Faktoren, beim Brennwertkessel auch über 1 (1,05); erst ein Wert über 2 steht in Prozent.
            static double Faktor(double w) => Kesselkennlinie.WirkungsgradAlsFaktor(w);
            double nenn = Kesselkennlinie.Nennwirkungsgrad(Faktor(d.Wirkungsgrad_Gas ?? 0), Faktor(d.Wirkungsgrad_Oel ?? 0), d.Brennstoff ?? 0);
            if (!(nenn > 0)) return null;
            double? teil = d.Wirkungsgrad_Teillast30 is double t ? Faktor(t) : null;
            double[] x = Lastpunkte(30);
            var reihe = new ChartRenderer.Reihe(Resource.BHKWK_LBL_WIRKUNGSGRAD, x.Select(l => Kennlinienwert(nenn, teil, 30, l)).ToArray(), Farbrolle.WAERME_KESSEL);
            return ChartRenderer.SummenlinieModell("", new[] { reihe }, x, 10, 0.1, "%", "η");
        }
    }
}
