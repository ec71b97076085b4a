using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;
using EPOS.UI.Dialoge.Simulation;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben des Sorptionsantriebs einer Kältemaschinen-Anlage (<see cref="SorptionAnlageGaben"/>, Gruppe
    /// <see cref="SorptionAntriebGruppe"/>) aus <see cref="KaeltemaschineSorptionCtrl"/>: die Antriebsträger des
    /// Projekts (ohne Strom) und welche davon Brennstoffe sind, die Antriebsquellen (Kessel als solche), die
    /// Antriebspuffer und die Abwärme- und Temperaturprofile des Projekts mit ihrem Profildialog, dazu die Prüfungen am Satz der
    /// Maske: Puffer, Abwärmeprofile, direkter Antrieb und die NH3-Hinweise des Geräts.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Der Satz der Maske als Antrieb des Kerns: Weg 0 extern, 1 gekoppelt, Bindung 0 Raum, 1 Prozess
        /// (Reihenfolge der Wege und Bindungen der Maske).
        /// </summary>
        private static SorptionsanlageModel SorptionsanlageAus(KaeltemaschineAnlageDaten d, int idProjekt) => new()
        {
            AnlagenId = d.AnlagenId,
            IdProjekt = idProjekt,
            Antrieb_Weg = d.SorptionWeg switch { 0 => SorptionsantriebSchema.WEG_EXTERN, 1 => SorptionsantriebSchema.WEG_GEKOPPELT, _ => null },
            Antrieb_ID_Carrier = d.SorptionTraegerId,
            Antrieb_Vorlauf_C = d.SorptionVorlauf,
            Antrieb_Leistung_Max_kW = d.SorptionLeistungMax,
            Antrieb_Fuehrung = d.SorptionWaermegefuehrt ? SorptionsantriebSchema.FUEHRUNG_WAERME : SorptionsantriebSchema.FUEHRUNG_KAELTE,
            Freigabe_Aussen_C = d.SorptionFreigabe,
            Kaelte_Art_Bindung = d.SorptionBindung is int b && b >= 0 && b < SorptionsantriebSchema.BINDUNGEN.Count ? SorptionsantriebSchema.BINDUNGEN[b] : null,
            Antrieb_ID_Quellprofil = d.SorptionAbwaermeProfilId,
            Antrieb_ID_Quellprofil_Temp = d.SorptionTemperaturProfilId,
        };

        /// <summary>Liest den gespeicherten Sorptionsantrieb einer Sorptionsanlage in den Satz der Maske.</summary>
        private static void SorptionAntriebLesen(KaeltemaschineAnlageDaten d)
        {
            if (d.Geraet?.Sorption != true || KaeltemaschineSorptionCtrl.AnlageLaden(d.AnlagenId) is not { } a) return;
            d.SorptionWeg = a.Antrieb_Weg?.Trim() switch { SorptionsantriebSchema.WEG_EXTERN => 0, SorptionsantriebSchema.WEG_GEKOPPELT => 1, _ => null };
            d.SorptionTraegerId = a.Antrieb_ID_Carrier;
            d.SorptionVorlauf = a.Antrieb_Vorlauf_C;
            d.SorptionLeistungMax = a.Antrieb_Leistung_Max_kW;
            d.SorptionWaermegefuehrt = a.Antrieb_Fuehrung?.Trim() == SorptionsantriebSchema.FUEHRUNG_WAERME;
            d.SorptionFreigabe = a.Freigabe_Aussen_C;
            int bindung = SorptionsantriebSchema.BINDUNGEN.ToList().IndexOf(a.Kaelte_Art_Bindung?.Trim() ?? "");
            d.SorptionBindung = bindung >= 0 ? bindung : null;
            d.SorptionAbwaermeProfilId = a.Antrieb_ID_Quellprofil;
            d.SorptionTemperaturProfilId = a.Antrieb_ID_Quellprofil_Temp;
            d.SorptionQuellen = KaeltemaschineSorptionCtrl.QuellenLesen(d.AnlagenId).Select(q => q.QuellAnlageId).ToList();
            d.SorptionQuellenGelesen = d.SorptionQuellen.ToList();
            (d.SorptionPufferId, IReadOnlyList<int> lader) = KaeltemaschineSorptionCtrl.AntriebspufferRoh(d.AnlagenId);
            d.SorptionPufferLader = lader.ToList();
        }

        /// <summary>
        /// Schreibt den Sorptionsantrieb einer Sorptionsanlage mit gewähltem Weg
        /// (<see cref="KaeltemaschineSorptionCtrl.AnlageSpeichern"/>); <c>null</c> bei Erfolg, sonst der Befund.
        /// </summary>
        private static string? SorptionAntriebSchreiben(int idProjekt, KaeltemaschineAnlageDaten d)
        {
            if (d.Geraet?.Sorption != true || d.SorptionWeg == null) return null;
            // Die Prüfungen vor dem Schreiben der Quellen, die der Anlage mit den Quellen der Maske:
            // eine abgelehnte Speicherung lässt die Senkenzeilen der Quellen, wie sie waren.
            if (d.SorptionPufferId is int p && KaeltemaschineSorptionCtrl.AntriebspufferVorpruefen(idProjekt, p, d.SorptionPufferLader) is string befund) return befund;
            SorptionsanlageModel anlage = SorptionsanlageAus(d, idProjekt);
            KaeltemaschineAnlageModel? kopf = KaeltemaschineAnlageCtrl.Laden(d.AnlagenId);
            KaeltemaschineModel? geraet = kopf?.IdKaeltemaschine is int g ? KaeltemaschineCtrl.Laden(g) : null;
            var quellen = KaeltemaschineSorptionCtrl.QuellKandidaten(idProjekt).Where(k => d.SorptionQuellen.Contains(k.AnlagenId))
                .Select(k => new SorptionsAntriebsquelle(0, k.AnlagenId, k.QuellTyp, k.Name, 0)).ToList();
            if (kopf != null && (KaeltemaschineSorptionCtrl.AnlagePruefen(anlage, geraet, quellen, kopf.KopplungAktiv, KonfigurationCtrl.AnlagenkopplungLesen(idProjekt))
                    ?? KaeltemaschineSorptionCtrl.AbwaermePruefen(anlage) ?? KaeltemaschineSorptionCtrl.DirektTraegerPruefen(anlage, geraet)) is string pruefung)
                return pruefung;
            // Dann die Quellen des gekoppelten Wegs; AnlageSpeichern liest sie für seine Prüfung und Hinweise.
            var alt = KaeltemaschineSorptionCtrl.QuellenLesen(d.AnlagenId).Select(q => q.QuellAnlageId).ToList();
            foreach (int q in alt.Except(d.SorptionQuellen)) KaeltemaschineSorptionCtrl.QuelleLoeschen(q, d.AnlagenId);
            foreach (int q in d.SorptionQuellen.Except(alt))
                if (KaeltemaschineSorptionCtrl.QuelleAnlegen(q, d.AnlagenId) is { Ok: false } f) return f.Meldung;
            // Der Antriebspuffer nach den Quellen (seine Lader sind Quellen); die alten Quellen geben ihre Ladung frei.
            if (KaeltemaschineSorptionCtrl.AntriebspufferSchreiben(d.AnlagenId, d.SorptionPufferId, d.SorptionPufferLader, alt) is string fehler) return fehler;
            SorptionsErgebnis e = KaeltemaschineSorptionCtrl.AnlageSpeichern(anlage);
            return e.Ok ? null : e.Meldung;
        }

        private static SorptionAnlageGaben SorptionAntriebGaben(int idProjekt)
        {
            var traeger = KaeltemaschineSorptionCtrl.AntriebstraegerDesProjekts(idProjekt).Select(t => (t.Key, t.Value)).ToList();
            SorptionsanlageModel Anlage(KaeltemaschineAnlageDaten d) => SorptionsanlageAus(d, idProjekt);
            List<(int, string)> Profile(bool kw) => DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"Einheit\" FROM \"Tab_Quellprofil\" WHERE \"ID_Projekt\" = ? ORDER BY \"Bezeichner\", \"ID\"",
                    new DbParam("?", idProjekt)).Rows.Cast<DataRow>()
                .Where(r => kw ? DbWerte.IstQuellprofilEinheitKw(Text(r[2])) : DbWerte.IstQuellprofilEinheitGrad(Text(r[2])))
                .Select(r => (Ganz(r[0]), Text(r[1]))).ToList();
            KaeltemaschineModel? Geraet(KaeltemaschineAnlageDaten d) =>
                d.GeraetId is int g ? KaeltemaschineCtrl.LadenStill(g) : d.StammId > 0 ? KaeltemaschineStammCtrl.Laden(d.StammId) : null;
            return new SorptionAnlageGaben(traeger, KaeltemaschineSorptionCtrl.QuellKandidaten(idProjekt)
                .Select(k => new SorptionQuellwahl(k.AnlagenId, k.Name, k.QuellTyp == 10)).ToList())
            {
                Puffer = KaeltemaschineSorptionCtrl.AntriebspufferKandidaten(idProjekt).Select(p => (p.Wert, p.Bezeichner)).ToList(),
                BrennstoffTraeger = traeger.Where(t => KaeltemaschineSorptionCtrl.IstBrennstoffKategorie(EnergietraegerRueckfall.Kategorie(t.Key)))
                    .Select(t => t.Key).ToList(),
                Profile = Profile,
                // Der Quellprofildialog der Wärmepumpenquelle; ein neues Profil trägt die Einheit der Richtung (kW oder °C).
                QuellprofilGaben = (kw, idProfil) => QuellprofilDialogGaben(idProjekt, new QuellprofilDaten { IdQuellprofil = idProfil },
                    Profile(kw).Select(p => new QuellprofilZeile(p.Item1, p.Item2)).ToList(), kw ? "kW" : "°C"),
                PufferPruefung = d => d.SorptionPufferId is int p ? KaeltemaschineSorptionCtrl.AntriebspufferVorpruefen(idProjekt, p, d.SorptionPufferLader) : null!,
                AbwaermeMeldung = d => (KaeltemaschineSorptionCtrl.AbwaermePruefen(Anlage(d)), KaeltemaschineSorptionCtrl.AbwaermeHinweis(Anlage(d))),
                DirektMeldung = d => (KaeltemaschineSorptionCtrl.DirektTraegerPruefen(Anlage(d), Geraet(d)), KaeltemaschineSorptionCtrl.DirektHinweis(Anlage(d), Geraet(d))),
                Nh3Meldung = d => KaeltemaschineSorptionCtrl.Nh3Hinweis(Geraet(d)) is string h ? new[] { h } : Array.Empty<string>(),
            };
        }
    }
}
