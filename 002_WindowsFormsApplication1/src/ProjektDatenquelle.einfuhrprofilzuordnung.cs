/*
 * Builds the profile-assignment view of the import mask from the rooms of a read file. Each room
 * gets a finding from Raumprofilzuordnung.Zuordnen, and a profile the user chose by hand overrides
 * it. Rooms are grouped into bundles by room type and name stem, and each bundle takes the most
 * open state held by any of its rooms. Rooms in state OFFEN or OHNE are listed and counted, and
 * any such room turns the traffic light yellow. The catalogue tree offers each category that has
 * at least one profile.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Import;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Profilzuordnung der Importmaske zum Zonenplan (<see cref="GebaeudeZonenplanDaten.Profilzuordnung"/>):
    /// die Räume der Datei in Bündeln gleichartiger Räume (Raumart und Namensstamm, Schlüssel wie
    /// <see cref="Raumprofilbuendel.Schluessel"/>), je Raum der Befund von <see cref="Raumprofilzuordnung.Zuordnen"/>
    /// (Format GBXML): ein Katalogprofil aus dem Raumtyp der Datei ist eindeutig, eines aus Raumart oder Name ein
    /// Vorschlag, mehrere Kandidaten offen, keiner ohne; ein Profil aus den Planschritten gilt als von Hand.
    /// Offene Räume (offen und ohne) werden gelistet und stellen die Ampel auf Gelb; die Kategorien des
    /// Katalogs mit ihren Profilen stehen zur Wahl.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die Stände eines Bündels, der offenste zuerst.</summary>
        private static readonly string[] PROFILSTAENDE = ["OFFEN", "OHNE", "VORSCHLAG", "EINDEUTIG", "HAND"];

        /// <summary>
        /// The keys of hand are room identifiers (Kennung) and its values are profile keys; an
        /// entry takes precedence over any finding for that room.
        /// </summary>
        private static GebaeudeProfilzuordnungDaten EinfuhrProfilzuordnung(IReadOnlyList<AbbildRaum> raeume, IReadOnlyDictionary<string, string> hand, Raumnutzungsvorbelegung v)
        {
            // Every room is evaluated the same way: as non-residential, with format "GBXML" and
            // null as the last argument.
            var befunde = raeume.Select(r => Raumprofilzuordnung.Zuordnen(r, Gebaeudeartbefund.Nichtwohnen, v, "GBXML", null)).ToList();
            // A key counts as in the catalogue only if Raumprofilschluessel.Profil returns a
            // profile that is not flagged NichtImKatalog. A null key or a null result fails.
            bool ImKatalog(string? s) => Raumprofilschluessel.Profil(v, s) is { NichtImKatalog: false };
            // The hand choice comes first. Otherwise the suggestion is used, but only if it is in
            // the catalogue; otherwise the result is null.
            string? Profil(Raumprofilbefund b) => hand.GetValueOrDefault(b.Raum!.Kennung) ?? (ImKatalog(b.Vorschlag) ? b.Vorschlag : null);
            // A hand choice always gives HAND. A catalogue suggestion gives EINDEUTIG when it
            // comes from the file's own room type (EigeneAngabe), otherwise VORSCHLAG. OFFEN
            // counts all candidates, including ones that Kandidaten later filters out, so an open
            // room can show an empty candidate list.
            string Stand(Raumprofilbefund b) => hand.ContainsKey(b.Raum!.Kennung) ? "HAND"
                : ImKatalog(b.Vorschlag) ? (b.EigeneAngabe ? "EINDEUTIG" : "VORSCHLAG") : b.Kandidaten.Count > 0 ? "OFFEN" : "OHNE";
            string Text(string? s) => s == null ? "" : Raumprofilschluessel.Anzeigename(v, s);
            string Standtext(string s) => Raumprofilzuordnung.Ressource("GIMP_PZ_STAND_" + s) ?? s;
            // A room without an area counts as 0. The sum is shown with one decimal place in the
            // current culture.
            string Flaeche(IEnumerable<Raumprofilbefund> b) => b.Sum(x => x.Raum!.FlaecheM2 ?? 0d).ToString("N1", CultureInfo.CurrentCulture);
            List<GebaeudeZonenregelDaten> Kandidaten(Raumprofilbefund b) => b.Kandidaten.Where(ImKatalog).Select(k => new GebaeudeZonenregelDaten(k, Text(k))).ToList();
            // The separator U+001F keeps keys distinct: room type "A" with stem "BC" and room type
            // "AB" with stem "C" form different bundles.
            var buendel = befunde.GroupBy(b => b.Raumart + '\u001F' + b.Namensstamm).Select(g =>
            {
                // If some rooms have no profile, null is one of the distinct values.
                var profile = g.Select(Profil).Distinct().ToList();
                // Takes the first state in PROFILSTAENDE that any room holds. Example: rooms in
                // EINDEUTIG and OFFEN give OFFEN. Stand always returns one of the five values, so
                // First finds a match in every non-empty group.
                string stand = PROFILSTAENDE.First(s => g.Any(b => Stand(b) == s));
                // The bundle is Gemischt when it has more than one distinct profile, with null
                // counting as one. Profil is set only when exactly one non-null profile remains.
                // Reason and candidates are taken from the first room.
                return new GebaeudeProfilbuendelDaten
                {
                    Schluessel = g.Key, Anzeigename = g.First().Namensstamm.Length > 0 ? g.First().Namensstamm : g.First().Raum!.Name ?? g.Key,
                    Raumart = g.First().Raumart, Raeume = g.Select(b => b.Raum!.Kennung).ToList(), Flaeche = Flaeche(g),
                    Stand = stand, StandText = Standtext(stand), Gemischt = profile.Count > 1, Profil = profile is [{ } p] ? p : null,
                    ProfilText = profile is [{ } q] ? Text(q) : "", Begruendung = g.First().Begruendungstext, Kandidaten = Kandidaten(g.First()),
                    Raumzeilen = g.Select(b => new GebaeudeProfilraumDaten(b.Raum!.Kennung, b.Raum.Name ?? b.Raum.Kennung, Flaeche([b]), Stand(b), Standtext(Stand(b)), Text(Profil(b)))).ToList(),
                    Beheizt = g.Any(b => b.Raum!.Beheizt),
                };
            }).ToList();
            // Holds room findings, not bundles.
            var offen = befunde.Where(b => Stand(b) is "OFFEN" or "OHNE").ToList();
            // Counts bundles per state. The counter text therefore pairs bundle counts for
            // EINDEUTIG and VORSCHLAG with the number of open rooms.
            int Zahl(string s) => buendel.Count(b => b.Stand == s);
            // Catalogue node ids carry the prefix "K:" for categories and "P:" for profiles;
            // profiles also carry "#" plus their id.
            return new GebaeudeProfilzuordnungDaten
            {
                Buendel = buendel,
                Katalog = RaumnutzungKategorien().Select(k => new GebaeudeProfilknotenDaten("K:" + k.Id.ToString(CultureInfo.InvariantCulture), k.Bezeichner,
                    RaumnutzungProfile(k.Id).Select(p => new GebaeudeProfilknotenDaten("P:" + p.Id.ToString(CultureInfo.InvariantCulture),
                        (p.Nummer == null ? "" : p.Nummer + " ") + p.Bezeichner, [], "#" + p.Id.ToString(CultureInfo.InvariantCulture), "", "#" + p.Id.ToString(CultureInfo.InvariantCulture))).ToList()))
                    .Where(k => k.Kinder.Count > 0).ToList(),
                Eindeutig = Zahl("EINDEUTIG"), Vorschlag = Zahl("VORSCHLAG"), Rueckfrage = Zahl("OFFEN"), Ohne = Zahl("OHNE"), Hand = Zahl("HAND"),
                OffeneBuendel = buendel.Count(b => b.Offen),
                OffeneRaeume = offen.Count,
                OffeneRaumzeilen = offen.Select(b => new GebaeudeProfiloffenDaten
                {
                    Kennung = b.Raum!.Kennung, Name = b.Raum.Name ?? b.Raum.Kennung, Geschoss = b.Raum.GeschossName ?? b.Raum.GeschossKennung ?? "",
                    Stand = Stand(b), Kandidaten = Kandidaten(b),
                }).ToList(),
                OffeneMitVorschlag = offen.Count(b => Kandidaten(b).Count > 0),
                Zaehlertext = Raumprofilzuordnung.Ressource("GIMP_PZ_ZAEHLER", Zahl("EINDEUTIG").ToString(CultureInfo.CurrentCulture),
                    Zahl("VORSCHLAG").ToString(CultureInfo.CurrentCulture), offen.Count.ToString(CultureInfo.CurrentCulture)) ?? "",
                Ampel = offen.Count > 0 ? "GELB" : "GRUEN",
                Ampeltext = offen.Count > 0 ? Raumprofilzuordnung.Ressource("GIMP_PZ_AMPEL_RUECKFRAGE", offen.Count.ToString(CultureInfo.CurrentCulture)) ?? "" : "",
                Dateizonen = befunde.Where(b => b.Raum!.ZonenKennung != null).GroupBy(b => b.Raum!.ZonenKennung).Select(g => new GebaeudeProfilhinweisDaten
                {
                    Schluessel = g.Key, Name = g.First().Raum!.ZonenName ?? g.Key, Raeume = g.Select(b => b.Raum!.Kennung).ToList(), Flaeche = Flaeche(g),
                    Profil = g.Select(Profil).Distinct().ToList() is [{ } p] ? p : null, ProfilText = g.Select(Profil).Distinct().ToList() is [{ } q] ? Text(q) : "",
                }).ToList(),
                Restraeume = offen.Where(b => Stand(b) == "OHNE").Select(b => new GebaeudeProfilhinweisDaten
                {
                    Schluessel = b.Raum!.Kennung, Name = b.Raum.Name ?? b.Raum.Kennung, Raeume = [b.Raum.Kennung], Flaeche = Flaeche([b]),
                }).ToList(),
            };
        }
    }
}
