/*
 * Fills the input dictionary of the chiller-plant dialog under member names of
 * KaeltemaschineAnlageDialog, mostly with delegates that capture the project id, so the dialog
 * later calls back into KuehlerzeugerKatalogCtrl, the cooling sequence and the heat-pump helpers.
 * Only the catalog profile and the master-data entry are worked out at once; every other entry
 * runs when the dialog invokes it. Rows of project heat pumps join catalog values with a blocking
 * reason from the cooling sequence. The plant fields come from the copy's first plant, and a
 * closure writes them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Waermepumpe;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Wärmepumpen im Kühlbetrieb in der Kältemaschinen-Anlage (<see cref="KaeltemaschineAnlageDialog"/>):
    /// der gemeinsame Katalog der Kälteerzeuger, die Wärmepumpen des Projekts mit Kühlleistung, EER und
    /// Rang, die Übernahme eines Katalogsatzes und ihr Zurücknehmen (<see cref="KuehlerzeugerKatalogCtrl"/>),
    /// die Anlagenfelder einer Wärmepumpe wie auf der Simulationsseite, das Blatt und das Schloss ihres Katalogsatzes.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Trägt die Wege der Wärmepumpen im Kühlbetrieb in die Gaben der Anlage ein.</summary>
        private void KuehlWaermepumpenEintragen(Dictionary<string, object?> gaben, int idProjekt)
        {
            // Casting the method group to Func means the dialog fetches the catalog rows anew on
            // each call.
            gaben[nameof(KaeltemaschineAnlageDialog.Katalogzeilen)] = (Func<IReadOnlyList<Katalogfilterzeile>>)KuehlerzeugerKatalogCtrl.Katalogzeilen;
            // The resource lookup falls back to the key itself when ResourceManager returns null,
            // so a missing text shows its key.
            gaben[nameof(KaeltemaschineAnlageDialog.Katalogprofil)] = KuehlerzeugerKatalogCtrl.Profil(s => MyResource.Resource.ResourceManager.GetString(s) ?? s);
            // The rows are rebuilt on each call, so after a takeover or a rollback the dialog sees
            // the current list.
            gaben[nameof(KaeltemaschineAnlageDialog.KuehlWaermepumpen)] = (Func<IReadOnlyList<KuehlWaermepumpeZeile>>)(() => KuehlWaermepumpenzeilen(idProjekt));
            gaben[nameof(KaeltemaschineAnlageDialog.WaermepumpeKopien)] = (Func<IReadOnlyList<string>>)(() => KuehlerzeugerKatalogCtrl.ProjektkopienNamen(idProjekt));
            // The whole Uebernahme object is handed on as the sixth argument; it is the marker
            // that the rollback entry below receives back.
            gaben[nameof(KaeltemaschineAnlageDialog.WaermepumpeUebernehmen)] = (Func<int, KuehlWpUebernahme>)(stamm =>
            {
                KuehlerzeugerKatalogCtrl.Uebernahme u = KuehlerzeugerKatalogCtrl.WaermepumpeUebernehmen(idProjekt, stamm);
                return new KuehlWpUebernahme(u.Ok, u.IdWp, u.Bezeichner, u.SchonImProjekt, u.Meldung, u, u.Hinweis);
            });
            // Because of the `as` cast, any marker that is not an Uebernahme reaches
            // UebernahmeZuruecknehmen as null.
            gaben[nameof(KaeltemaschineAnlageDialog.WpUebernahmeZuruecknehmen)] = (Action<object>)(merker =>
                KuehlerzeugerKatalogCtrl.UebernahmeZuruecknehmen(idProjekt, merker as KuehlerzeugerKatalogCtrl.Uebernahme));
            gaben[nameof(KaeltemaschineAnlageDialog.WpKuehlbetriebSetzen)] = (Func<int, bool, string>)((idWp, an) =>
                KuehlerzeugerKatalogCtrl.KuehlbetriebSetzen(idProjekt, idWp, an));
            // The null-forgiving operator passes on the null returned for a heat pump without a
            // plant, despite the non-nullable type.
            gaben[nameof(KaeltemaschineAnlageDialog.WaermepumpeAnlageGaben)] = (Func<int, WaermepumpeAnlagegaben>)(idWp => KuehlWaermepumpeAnlagegaben(idProjekt, idWp)!);
            // The master-data entry is added only when WaermepumpeStammGaben yields a dictionary;
            // its delegates are cast out by member name, and Speichern is always called with false
            // as the second argument.
            if (WaermepumpeStammGaben() is { } stamm)
                gaben[nameof(KaeltemaschineAnlageDialog.WaermepumpeStammGaben)] = new WaermepumpeStammgaben(
                    (Func<int, WaermepumpeStammDaten?>)stamm[nameof(WaermepumpeStammDialog.Satz)]!,
                    satz => ((Func<WaermepumpeStammDaten, bool, KatalogSpeicherErgebnis>)stamm[nameof(WaermepumpeStammDialog.Speichern)]!)(satz, false),
                    (Func<int, bool, KennlinienBilder>)stamm[nameof(WaermepumpeStammDialog.Bilder)]!,
                    (Func<int, bool>)stamm[nameof(WaermepumpeStammDialog.HatKuehlung)]!,
                    stamm[nameof(WaermepumpeStammDialog.R744Gaben)] as WaermepumpeR744Gaben,
                    (Func<int, bool, IReadOnlyList<KennlinienZeile>>)stamm[nameof(WaermepumpeStammDialog.Kennlinien)]!,
                    (Func<int, bool, IReadOnlyList<KennlinienZeile>, bool>)stamm[nameof(WaermepumpeStammDialog.KennlinienAbgleichen)]!);
            // Locking counts as done only if Setzen reports at least one changed row in the
            // heat-pump master table; otherwise the dialog gets the unchanged message.
            gaben[nameof(KaeltemaschineAnlageDialog.SchlossWaermepumpe)] = new Schlossweg((zeilen, sperren) =>
                Auslieferungskennzeichen.Setzen(WPCtrl.TABLE_STAMM, zeilen.Select(z => z.Id).ToList(), sperren).Geaendert > 0
                    ? new Schlossausgang(true, "", "") : new Schlossausgang(false, "", MyResource.Resource.ADM_SCHLOSS_UNVERAENDERT));
        }

        /// <summary>
        /// Die Wärmepumpen des Projekts in der Kältefolge (<see cref="KuehlerzeugerKatalogCtrl.ProjektWaermepumpen"/>):
        /// Kühlleistung und EER beim Bezugspunkt ihrer Projektkopie, als Zulässigkeit der Sperrgrund ihrer ersten Anlage.
        /// </summary>
        private static IReadOnlyList<KuehlWaermepumpeZeile> KuehlWaermepumpenzeilen(int idProjekt)
        {
            // Maps each plant id to the first non-empty blocking reason among its generators;
            // plants without a reason get no key.
            Dictionary<int, string> sperrgruende = Kaeltefolge.Lesen(idProjekt).Erzeuger
                .Where(e => !string.IsNullOrEmpty(e.Sperrgrund)).GroupBy(e => e.AnlagenId).ToDictionary(g => g.Key, g => g.First().Sperrgrund);
            // A heat pump takes the reason of the first of its plants that has one, or "" if none
            // does. For example, with AnlagenIds [7, 9] and only plant 9 having reason X, the row
            // gets X. A null Kennwert leaves cooling capacity and EER null.
            return KuehlerzeugerKatalogCtrl.ProjektWaermepumpen(idProjekt).Select(w => new KuehlWaermepumpeZeile(
                w.IdWp, w.IdStamm, w.Bezeichner, w.Firma, w.Bauart, w.AnlagenIds.Count, w.Rang,
                w.Kennwert?.KuehlleistungKw, w.Kennwert?.Eer, w.KuehlVorlauf, w.Kuehltraeger, w.EigenerZaehler,
                w.AnlagenIds.Select(a => sperrgruende.GetValueOrDefault(a)).FirstOrDefault(s => s != null) ?? "")).ToList();
        }

        /// <summary>
        /// Die Anlagenfelder der ersten Anlage einer Wärmepumpe mit Kühlbetrieb und Kopplung, wie sie die
        /// Simulationsseite lädt und schreibt (<see cref="WaermepumpeKonfigurationMitKopplung"/>); <c>null</c> ohne Anlage.
        /// </summary>
        private static WaermepumpeAnlagegaben? KuehlWaermepumpeAnlagegaben(int idProjekt, int idWp)
        {
            // FirstOrDefault yields 0 when the copy has no plant, and the check on the next line
            // catches that.
            int idAnlage = KuehlerzeugerKatalogCtrl.AnlagenDerKopie(idProjekt, idWp).FirstOrDefault();
            if (idAnlage <= 0 || WaermepumpeKonfigurationMitKopplung(idProjekt, idAnlage) is not { } d) return null;
            // The fields are built on the same configuration object d that the save closure writes
            // back.
            var felder = WaermepumpeAnlagenwege(new Dictionary<string, object>
            {
                [nameof(WaermepumpeAnlageFelder.Daten)] = d,
                [nameof(WaermepumpeAnlageFelder.Traegerkatalog)] = WaermepumpeTraegerkatalog(),
                [nameof(WaermepumpeAnlageFelder.Kuehlung)] = WaermepumpeKuehlGabenLesen(idProjekt),
                [nameof(WaermepumpeAnlageFelder.Kopplung)] = WaermepumpeKopplungGabenLesen(idProjekt, idAnlage),
            }, idProjekt, d);
            // The save closure returns "" on success and otherwise the message of the write
            // result.
            return new WaermepumpeAnlagegaben(idAnlage, d.Bezeichner, felder, () =>
            {
                var e = WaermepumpeKonfigurationMitKopplungSchreiben(idProjekt, idAnlage, d);
                return e.Ok ? "" : e.Meldung;
            });
        }
    }
}
