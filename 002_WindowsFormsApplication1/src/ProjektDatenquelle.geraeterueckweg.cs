using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;
using Resource = WindowsFormsApplication1.MyResource.Resource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Rückweg in den Katalog an den Geräteseiten des Projekts (BHKW, Heizkessel, Photovoltaik,
    /// Stromspeicher, Solarkollektoren, Wärmepumpe, Pufferspeicher) über den gemeinsamen Weg des Kerns
    /// (<see cref="GeraeteRueckwegCtrl"/>), und an den Ladeprofilen des Strombedarfs über
    /// <see cref="LadeprofilCtrl"/>: die Wege der Maske „Rückweg in den Katalog“ (<see cref="Rueckwegwege"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Die Wege des Rückwegs der Gerätekopien des Projekts zum <paramref name="profil"/>: die
        /// Vorschau mit Sperrgrund und Namensvorschlag, die Namensprüfung im Katalog und das Schreiben.
        /// </summary>
        internal static Rueckwegwege GeraeteRueckwegWege(Geraeteprofil profil, int idProjekt) => new()
        {
            Vorschau = ids => GeraeteRueckwegCtrl.Vorschau(profil, idProjekt, ids).Select(Geraetevorschlag).ToList(),
            NameBelegt = name => GeraeteRueckwegCtrl.NameBelegt(profil, name),
            Uebernehmen = wahlen =>
            {
                Geraeterueckwegergebnis e = GeraeteRueckwegCtrl.Uebernehmen(profil, idProjekt, Rueckwegauftraege(wahlen));
                return new KatalogSpeicherErgebnis(e.Ok, e.Meldung, e.Namen.Count == 1 ? e.Namen[0] : "");
            },
        };

        /// <summary>
        /// Die Wege des Rückwegs der Ladeprofile des Strombedarfs (<see cref="LadeprofilCtrl.RueckwegVorschau"/>,
        /// <see cref="LadeprofilCtrl.RueckwegNameBelegt"/>, <see cref="LadeprofilCtrl.AusProjektUebernehmen(IReadOnlyList{Rueckwegauftrag})"/>).
        /// </summary>
        internal static Rueckwegwege LadeRueckwegWege() => new()
        {
            Vorschau = ids => LadeprofilCtrl.RueckwegVorschau(ids).Select(z => new Rueckwegvorschlag(z.IdKopie, z.NameKopie,
                z.NameUrsprung, Rueckwegsperrung(z.Ueberschreiben), z.Namensvorschlag)).ToList(),
            NameBelegt = LadeprofilCtrl.RueckwegNameBelegt,
            Uebernehmen = wahlen =>
            {
                var e = LadeprofilCtrl.AusProjektUebernehmen(Rueckwegauftraege(wahlen));
                if (e.Ok)
                {
                    IReadOnlyList<string> namen = e.Namen ?? Array.Empty<string>();
                    return new KatalogSpeicherErgebnis(true, namen.Count == 1
                        ? string.Format(CultureInfo.CurrentCulture, Resource.KATRUECK_MSG_UEBERNOMMEN_1, namen[0])
                        : string.Format(CultureInfo.CurrentCulture, Resource.KATRUECK_MSG_UEBERNOMMEN, namen.Count), namen.Count == 1 ? namen[0] : "");
                }
                // Eine Absage am Ursprung hat ihren Text; sonst die Befunde der Prüfung.
                string meldung = e.Absage != Rueckwegabsage.Keine
                    ? GeraeteRueckwegCtrl.Absagetext(e.Absage)
                    : string.Join(" ", new[] { Resource.LAD_RUECKWEG_ABGELEHNT }.Concat(e.Befunde.Select(b => Ladebefundtext(b).Text)));
                return new KatalogSpeicherErgebnis(false, meldung, "");
            },
        };

        /// <summary>Die Wahlen der Maske als Aufträge des Kerns.</summary>
        private static IReadOnlyList<Rueckwegauftrag> Rueckwegauftraege(IReadOnlyList<Rueckwegwahl> wahlen) =>
            (wahlen ?? Array.Empty<Rueckwegwahl>()).Select(w => new Rueckwegauftrag(w.Id,
                w.Ueberschreiben ? Rueckwegart.Ueberschreiben : Rueckwegart.Neu, w.Name ?? "")).ToList();

        /// <summary>Eine Zeile der Vorschau des Kerns als Vorschlag der Maske.</summary>
        private static Rueckwegvorschlag Geraetevorschlag(Rueckwegzeile z) =>
            new(z.Id, z.NameKopie, z.NameUrsprung, Rueckwegsperrung(z.Ueberschreiben), z.Namensvorschlag);

        /// <summary>Die Absage des Kerns als Sperre der Maske.</summary>
        private static Rueckwegsperre Rueckwegsperrung(Rueckwegabsage a) => a switch
        {
            Rueckwegabsage.Keine => Rueckwegsperre.Keine,
            Rueckwegabsage.UrsprungGesperrt => Rueckwegsperre.Gesperrt,
            Rueckwegabsage.UrsprungFehlt => Rueckwegsperre.UrsprungFehlt,
            Rueckwegabsage.UrsprungProfilFehlt => Rueckwegsperre.KeinLadeprofil,
            _ => Rueckwegsperre.UrsprungUnbekannt,
        };
    }
}
