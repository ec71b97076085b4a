using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Import;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Weg „fehlende Bauteile“ der Importmaske (<see cref="GebaeudeEinfuhr"/>): die Flächen der
    /// gelesenen Datei (<see cref="GebaeudeBauteilflaechen.Bilden"/>) ohne Bauteil je Zone des Plans,
    /// wie <see cref="Flaechenluecken.AusGespeichert(IReadOnlyList{Bauteilflaechenzeile}, IReadOnlyDictionary{int, string})"/>
    /// sie nach der Aufnahme aus <c>Tab_Bauteilflaeche</c> bildet. Anlegen und Rücknahme gehen als
    /// Bauteilanlage an den Stand der Maske; die Aufnahme legt die vorgemerkten Bauteile an der
    /// Projektkopie an und bindet ihre Flächen (<see cref="FehlendeBauteileCtrl.Anlegen"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        private sealed partial class Einfuhrzusatz
        {
            /// <summary>Die letzte Anfrage der Maske an die Zuordnung (Planschritte, Bauteilanlagen); <c>null</c> vor der ersten.</summary>
            public GebaeudeZuordnungsanfrage? Anfrage;
        }

        /// <summary>Der Weg der Maske; jede Anlage und Rücknahme meldet er über <paramref name="anlage"/>.</summary>
        private static FehlendeBauteileWeg EinfuhrFehlendeBauteile(Func<GebaeudeAbbild?> abbild, Einfuhrzusatz zusatz, Action<GebaeudeBauteilanlage> anlage)
        {
            int lesestand = 0, angelegt = 0;
            FehlendeBauteileAusgang Schritt(GebaeudeBauteilanlage? a, int zaehler)
            {
                anlage(a!);
                angelegt += zaehler;
                lesestand++;
                return new FehlendeBauteileAusgang(true, "");
            }
            return new FehlendeBauteileWeg
            {
                Lesen = () => abbild()?.Gebaeude.ElementAtOrDefault(zusatz.Index) is { } g ? EinfuhrFehlendeBauteileStand(abbild()!, g, zusatz) : null,
                Anlegen = liste => Schritt(new GebaeudeBauteilanlage(liste), 1),
                Zuruecknehmen = () => angelegt > 0 ? Schritt(null, -1) : new FehlendeBauteileAusgang(false, ""),
                KannZuruecknehmen = () => angelegt > 0,
                Lesestand = () => lesestand,
            };
        }

        /// <summary>
        /// Die Flächen der Datei ohne Bauteil, je Raum in der Zone seines Plans (Nummer der Editorzone);
        /// was eine Bauteilanlage der Maske schon trägt, fehlt.
        /// </summary>
        private static FehlendeBauteileStand EinfuhrFehlendeBauteileStand(GebaeudeAbbild abbild, AbbildGebaeude g, Einfuhrzusatz zusatz)
        {
            (GebaeudeZonenplanDaten plan, IReadOnlyList<int> ids) = EinfuhrZonenplan(g, zusatz.Anfrage?.Planschritte);
            var zoneJeRaum = new Dictionary<string, int>(StringComparer.Ordinal);
            for (int i = 0; i < plan.Zonen.Count; i++)
                foreach (GebaeudePlanraumDaten r in plan.Zonen[i].Raumliste) zoneJeRaum.TryAdd(r.Kennung, ids[i]);
            IReadOnlyList<Bauteilflaechenzeile> flaechen = GebaeudeBauteilflaechen.Bilden(g, abbild.NordwinkelWirksamGrad ?? 0d, Array.Empty<Raumgrundriss>()).Flaechen;
            var idJeKennung = flaechen.Select((f, i) => (f.Quellkennung, Id: i + 1)).Where(x => x.Quellkennung != null)
                .GroupBy(x => x.Quellkennung).ToDictionary(x => x.Key, x => x.First().Id, StringComparer.Ordinal);
            var zeilen = flaechen.Select((f, i) => f with
            {
                ID = i + 1,
                IdZone = f.Raumkennung != null && zoneJeRaum.TryGetValue(f.Raumkennung, out int z) ? z : null,
                IdElternflaeche = f.Elternkennung != null && idJeKennung.TryGetValue(f.Elternkennung, out int e) ? e : null,
            }).ToList();
            var getragen = Getragen(zusatz.Anfrage?.Bauteilanlagen);
            return FehlendeBauteileStandBilden(Flaechenluecken.AusGespeichert(zeilen).Where(l => l.Quellkennung == null || !getragen.Contains(l.Quellkennung)),
                plan.Zonen.Select((p, i) => (p.Name, Id: ids[i])).ToDictionary(x => x.Id, x => x.Name));
        }

        /// <summary>Die Quellkennungen der Flächen, die die Bauteilanlagen tragen.</summary>
        private static HashSet<string> Getragen(IEnumerable<GebaeudeBauteilanlage>? anlagen) =>
            new((anlagen ?? []).SelectMany(a => a.Vorbelegungen).SelectMany(v => (v.Quellkennungen ?? []).Prepend(v.Quellkennung)).OfType<string>(), StringComparer.Ordinal);

        /// <summary>
        /// Legt nach der Aufnahme die Bauteilanlagen der Maske an der Projektkopie an: jede Vorbelegung in
        /// der Zone ihrer gespeicherten Fläche und mit deren Flächen. Gibt die Zeile unverändert weiter.
        /// </summary>
        private static GebaeudeProjektZeile? EinfuhrBauteileAnlegen(GebaeudeProjektZeile? zeile, Einfuhrzusatz zusatz)
        {
            if (zeile == null || zeile.IdZ <= 0 || zusatz.Anfrage?.Bauteilanlagen is not { Count: > 0 } anlagen) return zeile;
            var gespeichert = Flaechenluecken.AusGespeichert(zeile.IdZ).Where(l => l.Quellkennung != null)
                .GroupBy(l => l.Quellkennung).ToDictionary(l => l.Key, l => l.First(), StringComparer.Ordinal);
            var liste = new List<Bauteilvorbelegung>();
            foreach (Bauteilvorbelegung v in anlagen.SelectMany(a => a.Vorbelegungen))
            {
                var luecken = Getragen([new GebaeudeBauteilanlage([v])]).Select(k => gespeichert.GetValueOrDefault(k)).OfType<Flaechenluecke>().ToList();
                if (luecken.FirstOrDefault(l => l.IdZone != null) is not { IdZone: int idZone } erste) continue;
                liste.Add(v with { IdZone = idZone, IdNachbarzone = erste.IdNachbarzone, IdFlaechen = luecken.SelectMany(l => l.IdFlaechen).ToList() });
            }
            new FehlendeBauteileCtrl(zeile.IdZ).Anlegen(liste);
            return zeile;
        }
    }
}
