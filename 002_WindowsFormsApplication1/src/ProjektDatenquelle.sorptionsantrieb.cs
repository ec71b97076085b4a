using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Gaben des Sorptionsantriebs einer Kältemaschinen-Anlage (<see cref="SorptionAnlageGaben"/>, Gruppe
    /// <see cref="SorptionAntriebGruppe"/>) aus <see cref="KaeltemaschineSorptionCtrl"/>: die Antriebsträger des
    /// Projekts (ohne Strom) und welche davon Brennstoffe sind, die Antriebsquellen (Kessel als solche), die
    /// Antriebspuffer und die Abwärme- und Temperaturprofile des Projekts, dazu die Prüfungen am Satz der
    /// Maske: Puffer, Abwärmeprofile, direkter Antrieb und die NH3-Hinweise des Geräts.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        private static SorptionAnlageGaben SorptionAntriebGaben(int idProjekt)
        {
            var traeger = KaeltemaschineSorptionCtrl.AntriebstraegerDesProjekts(idProjekt).Select(t => (t.Key, t.Value)).ToList();
            // Der Satz der Maske als Antrieb des Kerns: Weg 0 extern, 1 gekoppelt (Reihenfolge der Wege der Maske).
            SorptionsanlageModel Anlage(KaeltemaschineAnlageDaten d) => new()
            {
                AnlagenId = d.AnlagenId,
                IdProjekt = idProjekt,
                Antrieb_Weg = d.SorptionWeg switch { 0 => SorptionsantriebSchema.WEG_EXTERN, 1 => SorptionsantriebSchema.WEG_GEKOPPELT, _ => null },
                Antrieb_ID_Carrier = d.SorptionTraegerId,
                Antrieb_Vorlauf_C = d.SorptionVorlauf,
                Antrieb_Leistung_Max_kW = d.SorptionLeistungMax,
                Antrieb_Fuehrung = d.SorptionWaermegefuehrt ? SorptionsantriebSchema.FUEHRUNG_WAERME : SorptionsantriebSchema.FUEHRUNG_KAELTE,
                Freigabe_Aussen_C = d.SorptionFreigabe,
                Antrieb_ID_Quellprofil = d.SorptionAbwaermeProfilId,
                Antrieb_ID_Quellprofil_Temp = d.SorptionTemperaturProfilId,
            };
            KaeltemaschineModel? Geraet(KaeltemaschineAnlageDaten d) =>
                d.GeraetId is int g ? KaeltemaschineCtrl.LadenStill(g) : d.StammId > 0 ? KaeltemaschineStammCtrl.Laden(d.StammId) : null;
            return new SorptionAnlageGaben(traeger, KaeltemaschineSorptionCtrl.QuellKandidaten(idProjekt)
                .Select(k => new SorptionQuellwahl(k.AnlagenId, k.Name, k.QuellTyp == 10)).ToList())
            {
                Puffer = KaeltemaschineSorptionCtrl.AntriebspufferKandidaten(idProjekt).Select(p => (p.Wert, p.Bezeichner)).ToList(),
                BrennstoffTraeger = traeger.Where(t => KaeltemaschineSorptionCtrl.IstBrennstoffKategorie(EnergietraegerRueckfall.Kategorie(t.Key)))
                    .Select(t => t.Key).ToList(),
                Profile = kw => DataRepository.GetDataTable("SELECT \"ID\", \"Bezeichner\", \"Einheit\" FROM \"Tab_Quellprofil\" WHERE \"ID_Projekt\" = ? ORDER BY \"Bezeichner\", \"ID\"",
                        new DbParam("?", idProjekt)).Rows.Cast<DataRow>()
                    .Where(r => kw ? DbWerte.IstQuellprofilEinheitKw(Text(r[2])) : DbWerte.IstQuellprofilEinheitGrad(Text(r[2])))
                    .Select(r => (Ganz(r[0]), Text(r[1]))).ToList(),
                PufferPruefung = d => d.SorptionPufferId is int p ? KaeltemaschineSorptionCtrl.PufferPruefen(p) : null!,
                AbwaermeMeldung = d => (KaeltemaschineSorptionCtrl.AbwaermePruefen(Anlage(d)), KaeltemaschineSorptionCtrl.AbwaermeHinweis(Anlage(d))),
                DirektMeldung = d => (KaeltemaschineSorptionCtrl.DirektTraegerPruefen(Anlage(d), Geraet(d)), KaeltemaschineSorptionCtrl.DirektHinweis(Anlage(d), Geraet(d))),
                Nh3Meldung = d => KaeltemaschineSorptionCtrl.Nh3Hinweis(Geraet(d)) is string h ? new[] { h } : Array.Empty<string>(),
            };
        }
    }
}
