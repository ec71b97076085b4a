using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben der Stromspeicherseite des Projektassistenten (Seite 10, <see cref="StromspeicherDialog"/>):
    /// die Stromspeicheranlagen des Projekts (<c>Tab_Energieanlagen</c> mit ihrer Projektkopie in
    /// <c>Tab_Stromspeicher</c>, Anlagentyp und Verweis nach <see cref="KomponentenUebernahmeCtrl.Leseplan"/>),
    /// der Katalog aus <c>Tab_Stromspeicher_STAMM</c>, das Aufnehmen (Projektkopie und Anlage), das
    /// Entfernen (<see cref="WizardCtrl.Del_Projekt_ID_Waermeerzeuger"/>) und Lesen und Speichern der
    /// Felder einer Projektkopie. Energieträger bleiben aus; den Rückweg in den Katalog gibt der gemeinsame
    /// Weg der Geräte (ProjektDatenquelle.geraeterueckweg.cs), Abweichung und Satzbearbeitung ProjektDatenquelle.katalogabweichung.cs.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Stromspeicherseite des Assistenten; <c>null</c> ohne gespeichertes Projekt oder ohne
        /// <c>Tab_Stromspeicher</c>.
        /// </summary>
        internal static IReadOnlyDictionary<string, object>? StromspeicherSeiteGaben(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden("Tab_Stromspeicher")) return null;
            var profil = Katalogfilterprofil.Finde(Anlagenart.Stromspeicher, s => Resource.ResourceManager.GetString(s) ?? s);
            return new Dictionary<string, object>
            {
                [nameof(StromspeicherDialog.Wizard)] = true,
                [nameof(StromspeicherDialog.Zeilen)] = Stromspeicherzeilen(idProjekt),
                [nameof(StromspeicherDialog.Katalogprofil)] = profil,
                [nameof(StromspeicherDialog.Katalogzeilen)] = (Func<IReadOnlyList<Katalogfilterzeile>>)Speicherkatalog,
                [nameof(StromspeicherDialog.KatalogDetail)] = (Func<string, ErzeugerDetail>)(name =>
                    Speicherdetail(profil, "SELECT \"Bezeichner\", \"Firma\", \"Energie\", \"Leistung\" FROM \"Tab_Stromspeicher_STAMM\" WHERE \"Bezeichner\" = ? ORDER BY \"ID\" LIMIT 1",
                        new DbParam("?", name ?? ""))),
                [nameof(StromspeicherDialog.ProjektDetail)] = (Func<ErzeugerZeile, ErzeugerDetail>)(z =>
                    Speicherdetail(profil, "SELECT \"Bezeichner\", \"Firma\", \"Energie\", \"Leistung\" FROM \"Tab_Stromspeicher\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                        new DbParam("?", z.GeraetId), new DbParam("?", idProjekt))),
                [nameof(StromspeicherDialog.Aufnehmen)] = (Func<int, AufnahmeErgebnis>)(idStamm => SpeicherAufnehmen(idProjekt, idStamm)),
                [nameof(StromspeicherDialog.Entfernen)] = (Action<ErzeugerZeile>)(z => SpeicherEntfernen(idProjekt, z)),
                [nameof(StromspeicherDialog.SummeKapazitaet)] = (Func<string>)(() =>
                    (Zahl(DataRepository.ExecuteScalar("SELECT SUM(s.\"Energie\" * COALESCE(a.\"Anzahl\", 1)) FROM \"Tab_Energieanlagen\" a JOIN \"Tab_Stromspeicher\" s ON s.\"ID\" = a.\"ID_SP\" "
                        + "WHERE a.\"ID_Projekt\" = ? AND a.\"ID_Type\" = ?", new DbParam("?", idProjekt), new DbParam("?", SpeicherTyp()))) ?? 0)
                    .ToString("0.##", CultureInfo.CurrentCulture)),
                // Das Blatt der Kopie zeigt alle Felder des Modulkatalogs, wie das des Katalogspeichers.
                [nameof(StromspeicherDialog.ProjektsatzWege)] = Projektsatzwege(ModulKatalogArt.Stromspeicher, Geraeteprofil.Stromspeicher, idProjekt),
                // Das Blatt eines Katalogspeichers zeigt und schreibt die Felder des Modulkatalogs.
                [nameof(StromspeicherDialog.Katalogfelder)] = Modulfelderweg(ModulKatalogArt.Stromspeicher, Geraeteprofil.Stromspeicher),
                [nameof(StromspeicherDialog.KatalogfelderSpeichern)] = ModulfelderSpeicherweg(ModulKatalogArt.Stromspeicher, Geraeteprofil.Stromspeicher),
                [nameof(StromspeicherDialog.Kostensumme)] = (Func<ErzeugerZeile, (double, double)>)(z => Anlagenkosten(idProjekt)(z.Id)),
                [nameof(StromspeicherDialog.KatalogabweichungWege)] = Geraeteabweichungswege(Geraeteprofil.Stromspeicher, idProjekt),
                [nameof(StromspeicherDialog.KatalogsatzWege)] = Modulsatzwege(ModulKatalogArt.Stromspeicher, Geraeteprofil.Stromspeicher),
                [nameof(StromspeicherDialog.RueckwegWege)] = GeraeteRueckwegWege(Geraeteprofil.Stromspeicher, idProjekt),
                // Der Vergleich stellt Katalogsatz und Projektkopie Feld für Feld nebeneinander, wie beim Heizkessel.
                [nameof(StromspeicherDialog.Vergleichsparameter)] = Katalogparameterweg(Geraeteprofil.Stromspeicher),
                [nameof(StromspeicherDialog.VergleichsparameterProjekt)] = Projektparameterweg(Geraeteprofil.Stromspeicher),
            };
        }

        /// <summary>Der Anlagentyp der Stromspeicher in <c>Tab_Energieanlagen</c>.</summary>
        private static int SpeicherTyp() => KomponentenUebernahmeCtrl.Leseplan("Stromspeicher").AnlagenTypen[0];

        /// <summary>Die Stromspeicheranlagen des Projekts als Zeilen; mit <paramref name="nurAnlage"/> nur diese.</summary>
        private static List<ErzeugerZeile> Stromspeicherzeilen(int idProjekt, int nurAnlage = 0)
        {
            var werte = new List<DbParam> { new DbParam("?", idProjekt), new DbParam("?", SpeicherTyp()) };
            if (nurAnlage > 0) werte.Add(new DbParam("?", nurAnlage));
            return DataRepository.GetDataTable("SELECT a.\"ID\", a.\"ID_SP\", a.\"Bezeichner\", s.\"Bezeichner\", a.\"ID_Carrier\" FROM \"Tab_Energieanlagen\" a "
                    + "LEFT JOIN \"Tab_Stromspeicher\" s ON s.\"ID\" = a.\"ID_SP\" WHERE a.\"ID_Projekt\" = ? AND a.\"ID_Type\" = ?"
                    + (nurAnlage > 0 ? " AND a.\"ID\" = ?" : "") + " ORDER BY a.\"ID\"", werte.ToArray())
                .Rows.Cast<DataRow>().Select(r => new ErzeugerZeile
                {
                    Id = Ganz(r[0]),
                    GeraetId = Ganz(r[1]),
                    Schluessel = Ganz(r[0]),
                    Bezeichner = Text(r[2]).Length > 0 ? Text(r[2]) : Text(r[3]),
                    CarrierId = Ganz(r[4]),
                }).ToList();
        }

        /// <summary>Die Detailseite eines Speichersatzes (Bezeichner, Firma, Energie, Leistung); leer ohne Satz.</summary>
        private static ErzeugerDetail Speicherdetail(Katalogfilterprofil profil, string sql, params DbParam[] werte)
        {
            DataTable t = DataRepository.GetDataTable(sql, werte);
            if (t.Rows.Count == 0) return new ErzeugerDetail("", "", Array.Empty<(string, string)>());
            DataRow r = t.Rows[0];
            double? kapazitaet = Zahl(r[2]), leistung = Zahl(r[3]);
            var felder = new List<(string, string)>
            {
                (Spaltentitel(profil, "HERSTELLER"), Text(r[1])),
                (Spaltentitel(profil, "KAPAZITAET"), kapazitaet?.ToString(CultureInfo.CurrentCulture) ?? ""),
                (Spaltentitel(profil, "LEISTUNG"), leistung?.ToString(CultureInfo.CurrentCulture) ?? ""),
            };
            return new ErzeugerDetail(Text(r[0]), "", felder, null, new ErzeugerKennwerte { KapazitaetKwh = kapazitaet, LeistungKw = leistung });
        }

        /// <summary>Der Kopftext der Katalogspalte; ihr Schlüssel, wenn das Profil sie nicht führt.</summary>
        private static string Spaltentitel(Katalogfilterprofil profil, string schluessel) =>
            profil.Spalten.FirstOrDefault(s => s.Schluessel == schluessel)?.Kopftext ?? schluessel;

        /// <summary>
        /// Nimmt den Katalogsatz in das Projekt: seine Kopie in <c>Tab_Stromspeicher</c> und eine
        /// Anlage darauf, in einem Vorgang; ohne Stromträger bekommt das Projekt den des Katalogs
        /// (<see cref="StromtraegerZuordnen"/>). Ohne Katalogsatz ein Fehler. Die Kosten stehen seit Schritt 229
        /// in der Satzvorlage; die Kopie findet die des Katalogs über <c>ID_Stamm</c>.
        /// </summary>
        private static AufnahmeErgebnis SpeicherAufnehmen(int idProjekt, int idStamm)
        {
            DataTable t = DataRepository.GetDataTable("SELECT \"Bezeichner\" FROM \"Tab_Stromspeicher_STAMM\" WHERE \"ID\" = ?", new DbParam("?", idStamm));
            if (t.Rows.Count == 0) throw new InvalidOperationException(Resource.FLOTTE_UEBERNAHME_FEHLER);
            DataRow r = t.Rows[0];
            int anlage;
            using (DbVorgang v = DataRepository.Vorgang())
            {
                // Die Kopie trägt jede Spalte des Katalogspeichers, die auch die Projekttabelle hat.
                int speicher = Stammkopie(v, "Tab_Stromspeicher_STAMM", "Tab_Stromspeicher", idProjekt, idStamm);
                anlage = v.EinfuegenUndId("INSERT INTO \"Tab_Energieanlagen\" (\"ID_Projekt\", \"ID_Type\", \"Bezeichner\", \"Anzahl\", \"ID_SP\") VALUES (?, ?, ?, 1, ?)",
                    new DbParam("?", idProjekt), new DbParam("?", SpeicherTyp()), new DbParam("?", r[0]), new DbParam("?", speicher));
                v.Commit();
            }
            StromtraegerZuordnen(idProjekt);
            return new AufnahmeErgebnis(Stromspeicherzeilen(idProjekt, anlage).First());
        }

        /// <summary>Nimmt die Anlage aus dem Projekt; ihre Projektkopie geht mit, wenn keine andere Anlage sie nutzt.</summary>
        private static void SpeicherEntfernen(int idProjekt, ErzeugerZeile z)
        {
            if (!AnlageEntfernen(idProjekt, z.Id)) throw new InvalidOperationException(z.Bezeichner);
            KopieOhneAnlageLoeschen(idProjekt, "Tab_Stromspeicher", "ID_SP", z.GeraetId);
        }

        /// <summary>
        /// Schreibt die Felder <paramref name="spalten"/> der Projektkopien des Projekts in <paramref name="tabelle"/> in einem Vorgang; eine Zahl, die sich
        /// nicht lesen lässt, schreibt nichts und nennt das Feld.
        /// </summary>
        private static KatalogSpeicherErgebnis ProjektfelderSchreiben(string tabelle, IReadOnlyCollection<string> spalten, int idProjekt, IReadOnlyList<(int Id, IReadOnlyList<BrowserFeldwert> Felder)> saetze)
        {
            using DbVorgang v = DataRepository.Vorgang();
            string name = "";
            foreach (var (id, felder) in saetze)
            {
                var werte = new List<DbParam>();
                var zuweisungen = new List<string>();
                foreach (BrowserFeldwert f in felder.Where(f => spalten.Contains(f.Schluessel)))
                {
                    object? wert = BrowserFeldwertWandler.Lesen(f);
                    if (f.Art == BrowserFeldArt.Zahl && wert is string) return new KatalogSpeicherErgebnis(false, f.Feldname, name);
                    zuweisungen.Add("\"" + f.Schluessel + "\" = ?");
                    werte.Add(new DbParam("?", wert ?? DBNull.Value));
                    if (f.Schluessel == "Bezeichner") name = f.Wert;
                }
                if (zuweisungen.Count == 0) continue;
                werte.Add(new DbParam("?", id));
                werte.Add(new DbParam("?", idProjekt));
                v.Ausfuehren("UPDATE \"" + tabelle + "\" SET " + string.Join(", ", zuweisungen) + " WHERE \"ID\" = ? AND \"ID_Projekt\" = ?", werte.ToArray());
            }
            v.Commit();
            return new KatalogSpeicherErgebnis(true, "", name);
        }
    }
}
