using System;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Prüfung der Bauteilkataloge für die Bauteilaufbau-Verwaltung: der Lauf von
    /// <see cref="Bauteilkatalogpruefung.Pruefen"/> über Baustoffe und Aufbauten des Katalogs, je Regel
    /// mit Treffern, Grundmenge, Ampel und den betroffenen Sätzen.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Prüfliste der Bauteilkataloge, wie sie die Aufbauverwaltung zeigt.</summary>
        private static KatalogpruefungDaten Bauteilkatalogpruefliste()
        {
            Katalogpruefergebnis e = Bauteilkatalogpruefung.Pruefen();
            static string Ampel(Pruefampel a) => a switch { Pruefampel.Rot => "ROT", Pruefampel.Gelb => "GELB", _ => "GRUEN" };
            static string Bereich(Katalogsatzart a) => a == Katalogsatzart.Baustoff ? Resource.BKP_BEREICH_BAUSTOFF : Resource.BKP_BEREICH_AUFBAU;
            return new KatalogpruefungDaten(
                Resource.BKP_KOPF,
                Textmit(Resource.BKP_UEBERSICHT, e.Baustoffe, e.Aufbauten, e.Schichten, e.Fehler),
                e.Regeln.Select(r => new KatalogpruefregelDaten(r.Code, Bereich(r.Bereich), r.Titel, r.Treffer, r.Grundmenge, Ampel(r.Ampel),
                    r.Saetze.Select(s => new KatalogpruefsatzDaten(s.Art.ToString().ToUpperInvariant(), s.Id, s.Name ?? "", Ampel(s.Ampel), s.Text ?? "")).ToList())).ToList());
        }
    }
}
