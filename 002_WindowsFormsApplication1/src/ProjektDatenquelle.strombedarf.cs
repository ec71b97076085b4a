using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Strombedarf des Projekts mit seinen Ladeprofilen (Kachel „Form_Stromverbraucher“ des Reiters
    /// Strombedarf): der Bedarfsdialog der Art <see cref="BedarfsArt.Stromverbraucher"/> in der
    /// Ladeprofil-Sicht außerhalb des Assistenten. Der Katalog zeigt die Stromverbraucher mit Ladeprofil
    /// (<see cref="LadeprofilCtrl.Ladekoepfe"/>), „Neu“ und der Stift pflegen die Ladevorlagen, der
    /// Profil-Knopf öffnet die Ladeprofileingabe der Projektkopie (<see cref="LadeprofilCtrl"/>), eine mit
    /// anderen Zuordnungen geteilte Kopie wird vor dem Speichern abgetrennt
    /// (<see cref="BedarfKatalogabweichungCtrl.InhaltSchreibenMitAbtrennung"/>), und die
    /// Eigenverbrauchssimulation öffnet die Simulation des Projekts. Dazu für jede Bedarfsseite die
    /// Ferien eines Gebäudes an der Zuordnung (<c>ID_Gebaeude_Ferien</c>, Schritt 268).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Gaben des Strombedarfsdialogs zum Projekt (Ladeprofil-Sicht, OK speichert die Liste);
        /// <c>null</c> ohne gespeichertes Projekt.
        /// </summary>
        public IReadOnlyDictionary<string, object>? StrombedarfGaben(int idProjekt)
        {
            if (idProjekt <= 0 || !DataRepository.DatenbankVorhanden()) return null;
            const BedarfsArt art = BedarfsArt.Stromverbraucher;
            var zeilen = Bedarfszeilen(art, idProjekt);
            var gaben = new Dictionary<string, object>(BedarfsseiteGaben(art, idProjekt, zeilen, () => { }))
            {
                [nameof(BedarfsProfileDialog.Wizard)] = false,
                [nameof(BedarfsProfileDialog.Stromsicht)] = Stromsicht.Ladeprofil,
                // Die Eigenverbrauchssimulation rechnet das Projekt im Lauf der Simulation.
                [nameof(BedarfsProfileDialog.SimulationOeffnen)] = (Action)(() => Dienste.Navigation.OeffneMaske("SIMULATION", "schritt=2")),
            };
            if (!LadeprofilCtrl.SchemaVorhanden()) return gaben;
            foreach (BedarfsProfilZeile z in zeilen) Ladestand(z, idProjekt);

            // Der Katalog zeigt die Stromverbraucher mit Ladeprofil; die Menge wird vor jedem Lesen erneuert.
            HashSet<int> koepfe = LadeprofilCtrl.Ladekoepfe(true);
            gaben[nameof(BedarfsProfileDialog.KatalogauswahlAuffrischen)] = (Action)(() => koepfe = LadeprofilCtrl.Ladekoepfe(true));
            gaben[nameof(BedarfsProfileDialog.Katalogauswahl)] = (Func<Katalogfilterzeile, bool>)(k => koepfe.Contains(k.Id));
            gaben[nameof(BedarfsProfileDialog.LadeprofilKatalogGaben)] = (Func<string, IReadOnlyDictionary<string, object>>)(name =>
                LadeprofilKatalogblatt(string.IsNullOrEmpty(name) ? 0 : LadeprofilCtrl.KatalogId(name)));
            gaben[nameof(BedarfsProfileDialog.LadeprofilGaben)] = (Func<int, IReadOnlyDictionary<string, object?>>)(id => LadeprofilProjektblatt(idProjekt, id));
            gaben[nameof(BedarfsProfileDialog.LadeprofilProjektzeile)] = (Func<int, BedarfsProfilZeile?>)(id => LadeprofilProjektzeile(idProjekt, id));
            gaben[nameof(BedarfsProfileDialog.KopieAbtrennen)] = (Func<BedarfsProfilZeile, int>)(z =>
                BedarfKatalogabweichungCtrl.InhaltSchreibenMitAbtrennung(art, z.IdStamm, idProjekt, z.IdZ, true, null!, false));
            gaben[nameof(BedarfsProfileDialog.RueckwegWege)] = LadeRueckwegWege();
            if (gaben.TryGetValue(nameof(BedarfsProfileDialog.Aufnehmen), out object? a) && a is Func<string, BedarfsProfilZeile> aufnehmen)
                gaben[nameof(BedarfsProfileDialog.Aufnehmen)] = (Func<string, BedarfsProfilZeile>)(name => LadeprofilAufnehmen(idProjekt, aufnehmen(name)));
            return gaben;
        }

        /// <summary>Vermerkt an der Zeile, ob ihre Projektkopie ein Ladeprofil trägt, und die Zuordnungen der Kopie.</summary>
        private static BedarfsProfilZeile Ladestand(BedarfsProfilZeile z, int idProjekt)
        {
            z.Ladeprofil = LadeprofilCtrl.IstLadeprofil(z.IdStamm, false);
            z.ZuordnungenDerKopie = BedarfKatalogabweichungCtrl.ZuordnungenDerKopie(BedarfsArt.Stromverbraucher, z.IdStamm, idProjekt);
            return z;
        }

        /// <summary>
        /// Ein aus dem Katalog aufgenommener Stromverbraucher bringt das Ladeprofil seines Katalogsatzes in
        /// die Projektkopie mit; die Summe der Zuordnung ist dann die des Ladeprofils.
        /// </summary>
        private static BedarfsProfilZeile LadeprofilAufnehmen(int idProjekt, BedarfsProfilZeile z)
        {
            int idStamm = Ganz(DataRepository.ExecuteScalar("SELECT \"ID_Stamm\" FROM \"Tab_Stromverbraucher\" WHERE \"ID\" = ?", new DbParam("?", z.IdStamm)));
            if (idStamm > 0 && LadeprofilCtrl.IstLadeprofil(idStamm, true))
            {
                using (DbVorgang v = DataRepository.Vorgang())
                {
                    LadeprofilCtrl.AusStammKopieren(v, idStamm, z.IdStamm);
                    v.Commit();
                }
                if (LadeprofilCtrl.SummeAktualisieren(z.IdStamm) is { Ok: true, Summe: double kwh }) z.Summe = Energieeinheit.KWh.NachMWh(kwh);
            }
            return Ladestand(z, idProjekt);
        }

        /// <summary>Die Zeile der Projektliste zum Stromverbraucher <paramref name="idSv"/> (erste Zuordnung); <c>null</c> ohne.</summary>
        private static BedarfsProfilZeile? LadeprofilProjektzeile(int idProjekt, int idSv)
        {
            int idZ = Ganz(DataRepository.ExecuteScalar("SELECT \"ID\" FROM \"Z_Projekt_Stromverbraucher\" WHERE \"ID_Projekt\" = ? AND \"ID_Stromverbraucher\" = ? ORDER BY \"ID\" LIMIT 1",
                new DbParam("?", idProjekt), new DbParam("?", idSv)));
            if (idZ <= 0) return null;
            BedarfsProfilZeile? z = Bedarfszeilen(BedarfsArt.Stromverbraucher, idProjekt, idZ).FirstOrDefault();
            return z == null ? null : Ladestand(z, idProjekt);
        }

        /// <summary>
        /// Die Gaben der Ladeprofileingabe an der Projektkopie <paramref name="idSv"/>; 0 legt einen neuen
        /// Stromverbraucher mit Ladeprofil im Projekt an (<see cref="LadeprofilCtrl.Anlegen"/>). Prüfen,
        /// Vorschau und Summe rechnen mit den Quellen und dem Kalender des Projekts; Vorlagen und „Als
        /// Vorlage speichern“ gehen an den Katalog.
        /// </summary>
        private static IReadOnlyDictionary<string, object?> LadeprofilProjektblatt(int idProjekt, int idSv)
        {
            var gaben = new Dictionary<string, object?>(LadeprofilKatalogblatt(idSv))
            {
                [nameof(LadeprofilDialog.Oeffnen)] = (Func<int, LadeprofilSatz>)(id =>
                {
                    if (LadeprofilCtrl.Laden(id, false) is not LadeprofilModel m) return new LadeprofilSatz();
                    var kopf = LadeprofilCtrl.Kopf(id, false);
                    LadeprofilSatz s = Ladesatz(m, new LadeprofilSatz());
                    s.IdStromverbraucher = id;
                    s.Bezeichnung = kopf?.Bezeichner ?? "";
                    s.Beschreibung = kopf?.Beschreibung ?? "";
                    // Der Reiter Kalender zeigt den Kalender der ersten Zuordnung, mit dem Lauf und Vorschau rechnen.
                    if (Z_ProjektStromverbraucherCtrl.LiesProjekt(idProjekt).FirstOrDefault(z => z.m_ID_Stromverbraucher == id)?.ID_Betriebskalender is int idKal
                        && BetriebskalenderCtrl.Lies(idKal) is Betriebskalender k)
                        (s.KalenderId, s.KalenderName, s.FeiertagWieSonntag, s.FerienWieSonntag) = (k.ID, k.Bezeichner ?? "", k.FeiertagWieSonntag, k.FerienWieSonntag);
                    return s;
                }),
                [nameof(LadeprofilDialog.Speichern)] = (Func<LadeprofilSatz, Ladespeicherdaten>)(s =>
                {
                    LadeprofilModel m = Lademodell(s);
                    if (s.IdStromverbraucher <= 0)
                        return Ladedaten(LadeprofilCtrl.Anlegen(idProjekt, s.Bezeichnung ?? "", m, s.Beschreibung), (s.Bezeichnung ?? "").Trim());
                    // Der Kopf wird nur geschrieben, wenn Name oder Beschreibung sich geändert haben: eine
                    // abgetrennte Kopie trägt noch den Namen ihres Ursprungs.
                    var kopf = LadeprofilCtrl.Kopf(s.IdStromverbraucher, false);
                    bool kopfNeu = kopf == null || kopf.Value.Bezeichner != (s.Bezeichnung ?? "").Trim() || kopf.Value.Beschreibung != (s.Beschreibung ?? "");
                    return Ladedaten(LadeprofilCtrl.Speichern(s.IdStromverbraucher, false, m, kopfNeu ? s.Bezeichnung : null, s.Beschreibung),
                        (s.Bezeichnung ?? "").Trim());
                }),
                [nameof(LadeprofilDialog.Pruefen)] = (Func<LadeprofilSatz, IReadOnlyList<Ladepruefbefund>>)(s =>
                    LadeprofilCtrl.Pruefen(Lademodell(s), idProjekt).Select(Ladebefundtext).ToList()),
                [nameof(LadeprofilDialog.Vorschau)] = (Func<LadeprofilSatz, LadeVorschau>)(s =>
                {
                    LadeprofilModel m = Lademodell(s);
                    Ladevorschau v = LadeprofilCtrl.Vorschau(m, idProjekt);
                    return new LadeVorschau(v.JahressummeKwh, v.JahressummeKwh * m.Wirkungsgrad, v.FahrenergieJeWocheKwh,
                        v.WochengangSofortKw.DefaultIfEmpty(0).Max(), v.AnkuenfteJeWoche, v.WochengangSofortKw);
                }),
                [nameof(LadeprofilDialog.Projektquellen)] = (Func<LadeProjektquellen>)(() =>
                {
                    Ladequellen q = LadeprofilCtrl.Projektquellen(idProjekt);
                    return new LadeProjektquellen(q.HatPv, q.HatBhkw);
                }),
                [nameof(LadeprofilDialog.SummeAnwenden)] = (Func<LadeprofilSatz, double, LadeSummeergebnis>)((s, kwh) =>
                {
                    LadeprofilModel m = Lademodell(s);
                    Ladebefund? b = LadeprofilCtrl.SummeAnwenden(m, idProjekt, kwh);
                    return b == null ? new LadeSummeergebnis(Ladesatz(m, s.Kopie()), null!) : new LadeSummeergebnis(null!, Ladebefundtext(b));
                }),
            };
            return gaben;
        }

        /// <summary>
        /// Die Ferien eines Gebäudes an den Zuordnungen der Art: die Gebäude des Projekts zur Wahl, die
        /// gespeicherte Wahl an den Zeilen, ihre Prüfung beim OK und ihr Schreiben mit der Liste. Ohne die
        /// Spalte <c>ID_Gebaeude_Ferien</c> (Schritt 268) bleibt die Wahl verborgen.
        /// </summary>
        private static void GebaeudeferienGaben(BedarfsArt art, int idProjekt, List<BedarfsProfilZeile> zeilen, Dictionary<string, object> gaben)
        {
            var (_, _, zuordnung, _) = BedarfStammCtrl.ProjektTabellen(art);
            if (idProjekt <= 0 || !BetriebskalenderGebaeudeferienSchema.SpalteVorhanden(zuordnung)) return;
            string spalte = BetriebskalenderGebaeudeferienSchema.SPALTE;
            var gespeichert = DataRepository.GetDataTable("SELECT \"ID\", \"" + spalte + "\" FROM \"" + zuordnung + "\" WHERE \"ID_Projekt\" = ?",
                new DbParam("?", idProjekt)).Rows.Cast<DataRow>().ToDictionary(r => Ganz(r[0]), r => r[1] is DBNull ? (int?)null : Ganz(r[1]));
            foreach (BedarfsProfilZeile z in zeilen)
                if (gespeichert.TryGetValue(z.IdZ, out int? g)) z.GebaeudeFerienId = g;
            gaben[nameof(BedarfsProfileDialog.FerienGebaeude)] = BetriebskalenderGebaeudeCtrl.Quellen(idProjekt)
                .Select(q => new FeriengebaeudeEintrag((int)q.IdGebaeude, q.Bezeichner, q.Ferien.Count)).ToList();
            gaben[nameof(BedarfsProfileDialog.GebaeudeferienPruefen)] = (Func<int?, int?, string>)((kalender, gebaeude) => Gebaeudeferienpruefung(idProjekt, kalender, gebaeude));
            if (gaben.TryGetValue(nameof(BedarfsProfileDialog.Speichern), out object? s) && s is Func<string> speichern)
                gaben[nameof(BedarfsProfileDialog.Speichern)] = (Func<string>)(() =>
                {
                    string fehler = speichern();
                    if (fehler.Length > 0) return fehler;
                    using DbVorgang v = DataRepository.Vorgang();
                    foreach (BedarfsProfilZeile z in zeilen)
                        v.Ausfuehren("UPDATE \"" + zuordnung + "\" SET \"" + spalte + "\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                            new DbParam("?", (object?)z.GebaeudeFerienId ?? DBNull.Value), new DbParam("?", z.IdZ), new DbParam("?", idProjekt));
                    v.Commit();
                    return "";
                });
        }

        /// <summary>
        /// Ob die Ferien des Gebäudes an einer Zuordnung gelten dürfen: nur mit einem Betriebskalender und nur
        /// für ein Gebäude dieses Projekts; leer, wenn zulässig oder kein Gebäude gewählt ist.
        /// </summary>
        internal static string Gebaeudeferienpruefung(int idProjekt, int? kalender, int? gebaeude)
        {
            if (gebaeude is not int idGebaeude || idGebaeude <= 0) return "";
            if (kalender is not > 0) return Resource.BKAL_MSG_GEBFERIEN_OHNE_KALENDER;
            return Gebaeudeferien.Lesen(idProjekt, idGebaeude) == null ? Resource.BKAL_MSG_GEBFERIEN_FREMD : "";
        }
    }
}
