using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Waermepumpe;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die übrigen Wege der Anlagenfelder einer Wärmepumpe (<see cref="WaermepumpeAnlageFelder"/>) und des
    /// Stammdialogs (<see cref="WaermepumpeStammDialog.GesperrtDurch"/>): die Vorlaufstufen der Projektkennlinie, die Kennlinienbilder der Anlage
    /// (die des Projekts, ohne sie die des Katalogsatzes mit dem Angebot, sie zu übernehmen), das
    /// Übernehmen der Katalogkennlinien, der Katalogsatz der Kopie, die Prüfung von Vor- und Rücklauf,
    /// der Rücklauf aus der Spreizung des Puffers, den die Anlage lädt, und die Projekteinstellung
    /// „Extrapolation der WP-Kennlinie erlauben“ (<c>Tab_Einstellungen.WP_Extrapolation</c>, Schritt 362),
    /// mit der die Simulation die Kennlinie über ihre Vorlaufstufen hinaus fortsetzt.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Ergänzt die Gaben der Anlagenfelder einer Zeile um diese Wege.</summary>
        private static Dictionary<string, object> WaermepumpeAnlagenwege(Dictionary<string, object> gaben, int idProjekt, WaermepumpeAnlageDaten z)
        {
            gaben[nameof(WaermepumpeAnlageFelder.Bilder)] = (Func<int, KennlinienBilder>)(id => WaermepumpeAnlageBilder(idProjekt, id));
            gaben[nameof(WaermepumpeAnlageFelder.Vorlaeufe)] = (Func<int, IReadOnlyList<int>>)(id =>
                WaermepumpenKennlinien(KENNLINIEN_PROJEKT, id, idProjekt).Select(k => k.Vorlauf).Distinct().OrderBy(v => v).ToList());
            gaben[nameof(WaermepumpeAnlageFelder.KennlinienUebernehmen)] = (Func<int, int>)(id => WaermepumpeKennlinienNachholen(idProjekt, id));
            gaben[nameof(WaermepumpeAnlageFelder.Stammdaten)] = (Func<int, WaermepumpeStammDaten>)(id =>
                WaermepumpenSatz(WPCtrl.TABLE_STAMM, WaermepumpenStammDerKopie(idProjekt, id, WaermepumpenSatz(WPCtrl.TABLE, id, idProjekt)?.Name ?? ""), 0)!);
            gaben[nameof(WaermepumpeAnlageFelder.TemperaturenPruefen)] = (Func<int?, int?, string>)((vorlauf, ruecklauf) =>
                WaermepumpeTemperaturenPruefen(idProjekt, z.IdWp, vorlauf, ruecklauf)!);
            gaben[nameof(WaermepumpeAnlageFelder.RuecklaufVorbelegen)] = (Action<WaermepumpeAnlageDaten>)(d => WaermepumpeRuecklaufVorbelegen(idProjekt, d));
            gaben[nameof(WaermepumpeAnlageFelder.ExtrapolationErlaubt)] = KonfigurationCtrl.WpExtrapolationLesen(idProjekt);
            gaben[nameof(WaermepumpeAnlageFelder.ExtrapolationSchreiben)] = (Func<bool, bool>)(wert => KonfigurationCtrl.WpExtrapolationSchreiben(idProjekt, wert));
            // Ohne eigenen Rücklauf geht der aus der Spreizung des Puffers vor, solange keiner eingetragen wird.
            if (z.Ruecklauf == null) WaermepumpeRuecklaufVorbelegen(idProjekt, z);
            return gaben;
        }

        /// <summary>
        /// Die Kennlinienbilder der Anlage: die der Projektkopie; ohne sie die des Katalogsatzes der Kopie,
        /// nachholbar, wenn dieser Punkte hat (Heizen) und die Kühlkennlinie ebenso.
        /// </summary>
        private static KennlinienBilder WaermepumpeAnlageBilder(int idProjekt, int idWp)
        {
            KennlinienBilder projekt = WaermepumpenBilder(idWp, false, idProjekt);
            bool kuehlNachholbar = false;
            int idStamm = WaermepumpenStammDerKopie(idProjekt, idWp, WaermepumpenSatz(WPCtrl.TABLE, idWp, idProjekt)?.Name ?? "");
            if (idStamm > 0 && DataRepository.TabelleVorhanden(KENNLINIEN_KUEHLUNG) && DataRepository.TabelleVorhanden(KENNLINIEN_KUEHLUNG_STAMM))
                kuehlNachholbar = KennlinienpunkteZahl(KENNLINIEN_KUEHLUNG, idWp, idProjekt) == 0 && KennlinienpunkteZahl(KENNLINIEN_KUEHLUNG_STAMM, idStamm, 0) > 0;
            if (projekt.Cop != null || projekt.Leistung != null)
                return projekt with { Herkunft = Kennlinienherkunft.Projekt, KuehlNachholbar = kuehlNachholbar };
            if (idStamm <= 0) return KennlinienBilder.Leer;
            KennlinienBilder katalog = WaermepumpenBilder(idStamm, false);
            return katalog.Herkunft == Kennlinienherkunft.Ohne ? KennlinienBilder.Leer with { KuehlNachholbar = kuehlNachholbar }
                : katalog with { Nachholbar = true, KuehlNachholbar = kuehlNachholbar };
        }

        /// <summary>Die Zahl der Kennlinienpunkte einer Wärmepumpe (im Projekt nur die ihrer Kopie).</summary>
        private static int KennlinienpunkteZahl(string tabelle, int idWp, int idProjekt) =>
            Ganz(DataRepository.ExecuteScalar("SELECT COUNT(*) FROM \"" + tabelle + "\" WHERE \"ID_WP\" = ?" + (idProjekt > 0 ? " AND \"ID_Projekt\" = ?" : ""),
                idProjekt > 0 ? new[] { new DbParam("?", idWp), new DbParam("?", idProjekt) } : new[] { new DbParam("?", idWp) }));

        /// <summary>
        /// Kopiert die Wärme- und Kühlkennlinien des Katalogsatzes der Kopie in die Projektkopie, je Art nur,
        /// wenn die Kopie dort keine Punkte hat; die Zahl der übernommenen Punkte (0 ohne Katalogsatz oder ohne Punkte).
        /// </summary>
        private static int WaermepumpeKennlinienNachholen(int idProjekt, int idWp)
        {
            WaermepumpeStammDaten? kopie = WaermepumpenSatz(WPCtrl.TABLE, idWp, idProjekt);
            if (kopie == null) return 0;
            int idStamm = WaermepumpenStammDerKopie(idProjekt, idWp, kopie.Name);
            if (idStamm <= 0) return 0;
            int zahl = 0;
            using DbVorgang v = DataRepository.Vorgang();
            foreach (var (projekt, stamm, werte) in new[] { (KENNLINIEN_PROJEKT, KENNLINIEN_STAMM, "\"COP\", \"Ptherm\""),
                         (KENNLINIEN_KUEHLUNG, KENNLINIEN_KUEHLUNG_STAMM, "\"EER\", \"Pkaelte\"") })
            {
                if (!DataRepository.TabelleVorhanden(projekt) || !DataRepository.TabelleVorhanden(stamm) || KennlinienpunkteZahl(projekt, idWp, idProjekt) > 0) continue;
                zahl += v.Ausfuehren("INSERT INTO \"" + projekt + "\" (\"ID_WP\", \"ID_Projekt\", \"Vorlauf\", \"Temperatur\", " + werte + ") SELECT ?, ?, \"Vorlauf\", \"Temperatur\", "
                    + werte + " FROM \"" + stamm + "\" WHERE \"ID_WP\" = ? ORDER BY \"ID\"", new DbParam("?", idWp), new DbParam("?", idProjekt), new DbParam("?", idStamm));
            }
            v.Commit();
            return zahl;
        }

        /// <summary>
        /// Prüft Vor- und Rücklauf der Anlage: der Vorlauf ist gesetzt, der Rücklauf liegt unter ihm, und
        /// ohne erlaubte Extrapolation liegt der Vorlauf im Bereich der Vorlaufstufen der Projektkennlinie
        /// (wie die Simulation sie wählt). <c>null</c>, wenn alles passt, sonst der Grund.
        /// </summary>
        private static string? WaermepumpeTemperaturenPruefen(int idProjekt, int idWp, int? vorlauf, int? ruecklauf)
        {
            var k = CultureInfo.CurrentCulture;
            if (vorlauf == null) return string.Format(k, "{0}: {1}", Resource.WPA_LBL_VORLAUF, Resource.WPKL_MSG_KEIN_VORLAUF);
            if (ruecklauf != null && ruecklauf >= vorlauf)
                return string.Format(k, "{0} {1} °C ≥ {2} {3} °C", Resource.WPA_LBL_RUECKLAUF, ruecklauf, Resource.WPA_LBL_VORLAUF, vorlauf);
            if (KonfigurationCtrl.WpExtrapolationLesen(idProjekt)) return null;
            var stufen = WaermepumpenKennlinien(KENNLINIEN_PROJEKT, idWp, idProjekt).Select(p => p.Vorlauf).Distinct().ToList();
            if (stufen.Count == 0 || (vorlauf >= stufen.Min() && vorlauf <= stufen.Max())) return null;
            return string.Format(k, "{0} ({1} °C; {2}–{3} °C)", Resource.WPA_MSG_VORLAUF_MAX_BEREICH, vorlauf, stufen.Min(), stufen.Max());
        }

        /// <summary>
        /// Belegt den Rücklauf aus dem Vorlauf und der Spreizung (Vorlauf − Rücklauf) des Puffers vor, den die
        /// Anlage lädt (<c>Z_AnlageSenke</c>); die Herleitung nennt den Puffer. Ohne Vorlauf, ohne einen solchen
        /// Puffer oder ohne seine Spreizung bleibt der Rücklauf leer.
        /// </summary>
        private static void WaermepumpeRuecklaufVorbelegen(int idProjekt, WaermepumpeAnlageDaten d)
        {
            if (d.Vorlauf == null || d.IdWp <= 0 || !DataRepository.TabelleVorhanden("Z_AnlageSenke")) return;
            DataTable t = DataRepository.GetDataTable("SELECT p.\"Bezeichner\", p.\"Vorlauf\", p.\"Ruecklauf\" FROM \"Tab_Energieanlagen\" a "
                + "JOIN \"Z_AnlageSenke\" z ON z.\"ID_Anlage\" = a.\"ID\" JOIN \"Tab_Pufferspeicher\" p ON p.\"ID\" = z.\"ID_Puffer\" WHERE a.\"ID_Projekt\" = ? AND a.\"ID_WP\" = ? ORDER BY z.\"ID\" LIMIT 1",
                new DbParam("?", idProjekt), new DbParam("?", d.IdWp));
            if (t.Rows.Count == 0 || Zahl(t.Rows[0][1]) is not double pv || Zahl(t.Rows[0][2]) is not double pr || pv <= pr) return;
            int spreizung = (int)Math.Round(pv - pr, MidpointRounding.AwayFromZero);
            d.Ruecklauf = d.Vorlauf.Value - spreizung;
            d.RuecklaufHerleitung = string.Format(CultureInfo.CurrentCulture, "{0} {1} − {2} K ({3})", Resource.WPA_LBL_RUECKLAUF, d.Vorlauf.Value, spreizung, Text(t.Rows[0][0]));
        }

        /// <summary>Der Name eines Projekts, das eine Kopie des Katalogsatzes <paramref name="name"/> führt; <c>null</c> ohne eines.</summary>
        private static string? WaermepumpeGesperrtDurch(string name)
        {
            object w = DataRepository.ExecuteScalar("SELECT p.\"Projektname\" FROM \"Tab_WP\" k JOIN \"Tab_WP_STAMM\" s ON s.\"ID\" = k.\"ID_Stamm\" "
                + "JOIN \"Tab_Projekt\" p ON p.\"ID\" = k.\"ID_Projekt\" WHERE s.\"Bezeichner\" = ? ORDER BY p.\"Projektname\" LIMIT 1", new DbParam("?", name ?? ""));
            return w == null || w is DBNull ? null : Text(w);
        }
    }
}
