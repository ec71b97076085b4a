using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Import;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Zonenplan und Nutzung des Gebäudeimports (<see cref="GebaeudeEinfuhr"/>): die Zonen der gbXML-Datei
    /// (<c>zoneIdRef</c> der Räume; ein Raum ohne Zone ist seine eigene) bilden den Plan, auf den die
    /// Planschritte der Maske und des Katalogeditors gespielt werden; aus ihm entstehen die Zonen des
    /// Editors, jede mit dem Schlüssel ihrer Planzone; die Aufnahme übernimmt ihre Profile mit den Kalendern.
    /// Die Projektdatei schlägt das Profil der einen Zone aus der mehrheitlichen Nutzung ihrer Räume vor,
    /// das die Aufnahme setzt, solange es gewählt ist.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Der Anfang des Schlüssels einer im Plan angelegten Zone.</summary>
        private const string PLANZONE_NEU = "NEU:";

        private sealed partial class Einfuhrzusatz
        {
            /// <summary>Das Profil, das die Projektdatei der einen Zone vorschlägt; <c>null</c> ohne.</summary>
            public Planprofil? Einzonenprofil;
            /// <summary>Ob die Aufnahme das vorgeschlagene Profil setzt (der Haken der Maske).</summary>
            public bool EinzonenprofilSetzen = true;
            /// <summary>Die Planschritte des zuletzt gemeldeten Ergebnisses.</summary>
            public IReadOnlyList<GebaeudePlanschritt>? Planschritte;
            /// <summary>Ob das zuletzt gemeldete Ergebnis die Bauteile als eigene Zone nimmt.</summary>
            public bool AlsZone;
        }

        /// <summary>
        /// Der Zonenplan des Gebäudes nach den Schritten: ANLEGEN, LOESCHEN (die Räume werden frei),
        /// ZUORDNEN, AUFHEBEN, UMBENENNEN, NUTZUNG, PROFIL und PROFIL_ZURUECK (je Raum) und HAKEN; andere Arten ändern ihn
        /// nicht. Das Profil einer Zone ist das ihrer Räume aus den Schritten, sonst die mehrheitliche
        /// Nutzung ihrer Räume nach ihrem Raumtyp. Daneben je Planzone die Nummer ihrer Editorzone
        /// (negativ, fest je Schlüssel).
        /// </summary>
        private static (GebaeudeZonenplanDaten Plan, IReadOnlyList<int> Ids) EinfuhrZonenplan(AbbildGebaeude g, IReadOnlyList<GebaeudePlanschritt>? schritte)
        {
            var raeume = g.Raeume.GroupBy(r => r.Kennung).Select(r => r.First()).ToList();
            var zone = raeume.ToDictionary(r => r.Kennung, r => r.ZonenKennung ?? r.Kennung);
            var beheizt = raeume.ToDictionary(r => r.Kennung, r => r.Beheizt);
            var profil = new Dictionary<string, string>(StringComparer.Ordinal);
            var nutzung = new Dictionary<string, string>(StringComparer.Ordinal);
            var zonen = new List<(string Schluessel, string Name)>();
            foreach (AbbildRaum r in raeume)
                if (zonen.All(z => z.Schluessel != zone[r.Kennung]))
                    zonen.Add((zone[r.Kennung], r.ZonenKennung == null ? r.Name : r.ZonenName ?? r.ZonenKennung));
            var alle = zonen.Select(z => z.Schluessel).ToList();
            foreach (GebaeudePlanschritt s in schritte ?? [])
            {
                var betroffen = (s.Raeume ?? []).Where(zone.ContainsKey).ToList();
                int stelle = zonen.FindIndex(z => z.Schluessel == s.Zone);
                switch (s.Art)
                {
                    case "ANLEGEN":
                        string neu = PLANZONE_NEU + alle.Count;
                        alle.Add(neu);
                        zonen.Add((neu, s.Name ?? neu));
                        betroffen.ForEach(r => zone[r] = neu);
                        break;
                    case "LOESCHEN":
                        zonen.RemoveAll(z => (s.Zielzonen ?? []).Contains(z.Schluessel));
                        foreach (string r in zone.Keys.Where(r => (s.Zielzonen ?? []).Contains(zone[r])).ToList()) zone[r] = "";
                        break;
                    case "ZUORDNEN" when stelle >= 0:
                        betroffen.ForEach(r => zone[r] = s.Zone!);
                        break;
                    case "AUFHEBEN":
                        betroffen.ForEach(r => zone[r] = "");
                        break;
                    case "UMBENENNEN" when stelle >= 0 && !string.IsNullOrWhiteSpace(s.Name):
                        zonen[stelle] = (s.Zone!, s.Name.Trim());
                        break;
                    case "NUTZUNG" when stelle >= 0:
                        nutzung[s.Zone!] = s.Nutzung ?? "";
                        break;
                    case "PROFIL" when !string.IsNullOrEmpty(s.Nutzung):
                        betroffen.ForEach(r => profil[r] = s.Nutzung);
                        break;
                    case "PROFIL_ZURUECK":
                        betroffen.ForEach(r => profil.Remove(r));
                        break;
                    case "HAKEN":
                        betroffen.ForEach(r => beheizt[r] = s.Beheizt);
                        break;
                }
            }
            Raumnutzungsvorbelegung v = Raumnutzungsvorbelegung.Lesen();
            GebaeudePlanraumDaten Raum(AbbildRaum r) => new(r.Kennung, r.Name ?? r.Kennung)
            {
                Flaeche = r.FlaecheM2 ?? 0d, Beheizt = beheizt[r.Kennung], BeheiztLautDatei = r.Beheizt, Geschoss = r.GeschossKennung ?? "",
            };
            var plan = new GebaeudeZonenplanDaten
            {
                Zonen = zonen.Select(z =>
                {
                    var eigene = raeume.Where(r => zone[r.Kennung] == z.Schluessel).ToList();
                    var gewaehlt = eigene.Select(r => profil.GetValueOrDefault(r.Kennung)).Distinct().ToList();
                    Planprofil? zonenprofil = gewaehlt is [{ } eines] ? Raumprofilschluessel.Profil(v, eines) : Modellvorschlagsregeln.ProfilAusRaeumen(v, eigene, "GBXML")?.Item1;
                    return new GebaeudePlanzoneDaten(z.Schluessel, z.Name)
                    {
                        Raumliste = eigene.Select(Raum).ToList(),
                        Beheizt = eigene.Count == 0 ? null : eigene.All(r => beheizt[r.Kennung]) ? true : eigene.Any(r => beheizt[r.Kennung]) ? null : false,
                        Nutzung = nutzung.GetValueOrDefault(z.Schluessel) ?? (eigene.Select(r => r.Raumtyp ?? "").Distinct().ToList() is [var typ] ? typ : ""),
                        Profiltext = zonenprofil is { NichtImKatalog: false } p ? p.Name : "",
                        Ansichtsschluessel = z.Schluessel,
                    };
                }).ToList(),
                NichtZugeordnet = raeume.Where(r => zone[r.Kennung] == "").Select(Raum).ToList(),
                Profilzuordnung = EinfuhrProfilzuordnung(raeume, profil, v),
                Platziert = raeume.Count(r => zone[r.Kennung] != ""),
                // Keine Zone trägt eine Geschossebene: GESCHOSS teilt den Plan hier nicht.
                Einzonig = true,
            };
            return (plan, plan.Zonen.Select(z => -1 - alle.IndexOf(z.Schluessel)).ToList());
        }

        /// <summary>Merkt, was die Aufnahme vom gemeldeten Ergebnis braucht (Planschritte, „als Zone“); gibt die Planschritte.</summary>
        private static IReadOnlyList<GebaeudePlanschritt>? EinfuhrErgebnisMerken(Einfuhrzusatz zusatz, GebaeudeImportErgebnis e)
        {
            zusatz.AlsZone = e.AlsZone;
            return zusatz.Planschritte = e.Planschritte;
        }

        /// <summary>Die Zonierung der Maske: der Plan nach den Schritten der Anfrage.</summary>
        private static GebaeudeZonierungDaten EinfuhrZonierung(AbbildGebaeude g, IReadOnlyList<GebaeudePlanschritt>? schritte)
        {
            GebaeudeZonenplanDaten plan = EinfuhrZonenplan(g, schritte).Plan;
            return new GebaeudeZonierungDaten { Plan = plan, Einzonig = plan.Zonen.Count == 1 };
        }

        /// <summary>
        /// Die Zonen des Katalogeditors aus dem Plan: je Planzone Name, Summe der Flächen und Volumen
        /// ihrer Räume, die Höhe daraus, beheizt, wenn ein Raum es ist, und das Profil der Zone; dazu der
        /// Schlüssel, unter dem eine Editorzone im Plan geführt ist.
        /// </summary>
        private static List<ZoneDaten> EinfuhrZonen(AbbildGebaeude g, IReadOnlyList<GebaeudePlanschritt>? schritte, out Func<int, string?> schluessel)
        {
            (GebaeudeZonenplanDaten plan, IReadOnlyList<int> ids) = EinfuhrZonenplan(g, schritte);
            schluessel = id => ids.ToList().IndexOf(id) is int i and >= 0 ? plan.Zonen[i].Schluessel : null;
            return plan.Zonen.Select((z, i) =>
            {
                var eigene = g.Raeume.Where(r => z.Raumliste.Any(x => x.Kennung == r.Kennung)).ToList();
                double? flaeche = eigene.Sum(r => r.FlaecheM2) is > 0 and double f ? f : null;
                double? volumen = eigene.Sum(r => r.VolumenM3 ?? r.FlaecheM2 * r.RechenhoeheM) is > 0 and double vol ? vol : null;
                return new ZoneDaten
                {
                    Id = ids[i], Bezeichner = z.Name, Nutzflaeche = flaeche, Volumen = volumen, Raumhoehe = eigene.Count == 1 ? eigene[0].RechenhoeheM : volumen / flaeche,
                    IstBeheizt = z.Beheizt != false, Nutzungsprofil = z.Profiltext.Length > 0 ? z.Profiltext : null,
                };
            }).ToList();
        }

        /// <summary>Je Raum der Name seiner Zone im Plan nach den Schritten; ein freier Raum fehlt.</summary>
        private static Dictionary<string, string> EinfuhrRaumzonen(AbbildGebaeude g, IReadOnlyList<GebaeudePlanschritt>? schritte) =>
            EinfuhrZonenplan(g, schritte).Plan.Zonen.SelectMany(z => z.Raumliste.Select(r => (r.Kennung, z.Name)))
                .GroupBy(x => x.Kennung).ToDictionary(x => x.Key, x => x.First().Name);

        /// <summary>
        /// Der Vorschlag der Projektdatei für die eine Zone: das Katalogprofil der mehrheitlichen Nutzung
        /// ihrer Räume (<see cref="Modellvorschlagsregeln.ProfilAusRaeumen"/> nach Raumtyp, sonst Name); leer ohne.
        /// </summary>
        private static string EinfuhrEinzonenvorschlag(Einfuhrzusatz zusatz, AbbildGebaeude gegen)
        {
            zusatz.Einzonenprofil = Modellvorschlagsregeln.ProfilAusRaeumen(Raumnutzungsvorbelegung.Lesen(), gegen.Raeume, "GBXML")?.Item1;
            return zusatz.Einzonenprofil?.Name ?? "";
        }

        /// <summary>
        /// Setzt nach der Aufnahme das vorgeschlagene Profil der Projektdatei auf jede Zone des neuen
        /// Projektgebäudes, die noch keines trägt (<see cref="ZonenplanCtrl.ProjektdateiUebernehmen"/>),
        /// wenn der Haken gesetzt ist und die Maske den Vorschlag zeigt (eine Zone im Plan, oder die
        /// Bauteile nicht als eigene Zone). Gibt die Zeile unverändert weiter.
        /// </summary>
        private static GebaeudeProjektZeile? EinfuhrEinzonenprofil(GebaeudeProjektZeile? zeile, GebaeudeAbbild? abbild, Einfuhrzusatz zusatz)
        {
            if (zeile is { IdZ: > 0 } && zusatz.EinzonenprofilSetzen && zusatz.Projektdatei is { Gelesen: true } && zusatz.Einzonenprofil is { } profil
                && (!zusatz.AlsZone || abbild?.Gebaeude.ElementAtOrDefault(zusatz.Index) is { } g && EinfuhrZonenplan(g, zusatz.Planschritte).Plan.Zonen.Count == 1))
                ZonenplanCtrl.ProjektdateiUebernehmen(zeile.IdZ, null, null, profil, null, null, null, false);
            return zeile;
        }

        /// <summary>
        /// Übernimmt nach der Aufnahme das Profil jeder Zone des neuen Projektgebäudes, das der Katalog
        /// führt (aus dem Plan oder der Wahl im Editor), mit seinen Kalendern
        /// (<see cref="ZonenplanCtrl.NutzungUebernehmen"/>; vorhandene Kalender bleiben), danach die Kalender,
        /// die die Lasten und Zeitpläne der Räume der Zone in der Datei ergeben (<see cref="GbxmlKonditionierung.Bilden"/>;
        /// sie ersetzen die des Profils derselben Größe). Gibt die Zeile weiter.
        /// </summary>
        private static GebaeudeProjektZeile? EinfuhrZonenprofile(GebaeudeProjektZeile? zeile, GebaeudeAbbild? abbild, Einfuhrzusatz zusatz)
        {
            if (zeile is not { IdZ: > 0 }) return zeile;
            Raumnutzungsvorbelegung v = Raumnutzungsvorbelegung.Lesen();
            AbbildGebaeude? g = abbild?.Gebaeude.ElementAtOrDefault(zusatz.Index);
            var raumzonen = g == null ? [] : EinfuhrRaumzonen(g, zusatz.Planschritte);
            foreach (ZoneDaten z in GebaeudeZonenweg(zeile.IdZ).Zonen)
            {
                if (v.AusText(z.Nutzungsprofil) is { NichtImKatalog: false } profil)
                    ZonenplanCtrl.NutzungUebernehmen(zeile.IdZ, z.Id, profil, z.Nutzflaeche, z.Raumhoehe, false, null, false);
                if (GbxmlKonditionierung.Bilden(z.Bezeichner, g?.Raeume.Where(r => raumzonen.GetValueOrDefault(r.Kennung) == z.Bezeichner) ?? [], z.Nutzflaeche, z.Volumen) is { } k)
                    ZonenplanCtrl.ProjektdateiUebernehmen(zeile.IdZ, z.Id, k, null, null, null, null, false);
            }
            return zeile;
        }
    }
}
