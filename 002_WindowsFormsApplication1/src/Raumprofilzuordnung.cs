using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>Die Zuordnung der Raumnutzungsprofile zu Räumen und Zonen und ihre Texte.</summary>
    internal static partial class Raumprofilzuordnung
    {
        /// <summary>
        /// Der Ressourcentext zum Schlüssel, mit den Werten in seinen Platzhaltern;
        /// <c>null</c>, wenn die Ressourcen den Schlüssel nicht führen.
        /// </summary>
        internal static string Ressource(string schluessel, params string[] werte)
        {
            string muster = string.IsNullOrEmpty(schluessel) ? null : Resource.ResourceManager.GetString(schluessel, Resource.Culture);
            if (muster == null || werte == null || werte.Length == 0) return muster;
            try { return string.Format(CultureInfo.CurrentCulture, muster, werte); }
            catch (FormatException) { return muster; }
        }

        /// <summary>Die Gründe einer Zuordnung als Kurzform: ihre Texte, durch Semikolon getrennt; ohne Gründe leer.</summary>
        internal static string Begruendungstext(IEnumerable<Raumprofilgrund> gruende) =>
            gruende == null ? "" : string.Join("; ", gruende.Where(g => g != null).Select(g => g.Text));

        /// <summary>
        /// Der Vorschlag je Kandidatenmenge eines Raums (Schlüssel in Tafelreihenfolge, mit „/“
        /// verbunden), wo die Menge mehrdeutig ist, aber eine Nutzung überwiegt.
        /// </summary>
        internal static readonly IReadOnlyDictionary<string, string> VORSCHLAG_JE_KANDIDATENMENGE =
            new Dictionary<string, string>(StringComparer.Ordinal)
            {
                // Küche in Nichtwohngebäuden vor Vorbereitung/Lager
                ["14/15"] = "14",
                // Kantine vor Restaurant
                ["12/13"] = "12",
                // Halle mittelschwerer Arbeit zwischen schwerer und leichter
                ["22/23/24"] = "23",
                // Einzelhandel ohne Kühlprodukte
                ["6/7"] = "6",
                ["8/9"] = "8",
            };

        /// <summary>
        /// Der Vorschlag je Kandidatenmenge für eine Zone: die des Raums und dazu die Büromengen, die
        /// ein einzelner Raum nur über seine Fläche entscheidet.
        /// </summary>
        internal static readonly IReadOnlyDictionary<string, string> VORSCHLAG_ZONE_JE_KANDIDATENMENGE =
            new Dictionary<string, string>(VORSCHLAG_JE_KANDIDATENMENGE, StringComparer.Ordinal)
            {
                ["1/2/3"] = "1",
                ["1/2"] = "1",
            };

        /// <summary>
        /// Ordnet einem Raum sein Raumnutzungsprofil zu: ein gelernter Schlüssel zu seinem Namensstamm
        /// geht vor, dann ein Raumtyp, den die Vorbelegung direkt kennt (eigene Angabe), dann die
        /// Kandidaten der Raumart, sonst die seines Namens. Die Gebäudeart klärt die Wohnnutzung
        /// <c>W</c>: im Wohngebäude bleibt nur sie (als dessen Wohnprofil), sonst entfällt sie.
        /// Ein einziger Kandidat wird Vorschlag, mehrere bleiben offen.
        /// </summary>
        internal static Raumprofilbefund Zuordnen(AbbildRaum r, Gebaeudeartbefund art, Raumnutzungsvorbelegung v,
            string format, IReadOnlyDictionary<string, string> gelernt)
        {
            art ??= Gebaeudeartbefund.Nichtwohnen;
            v ??= Raumnutzungsvorbelegung.Vorgabe;
            Raumartangabe angabe = Raumartquelle.Lesen(format, r);
            // The long name stands in when the room has no name of its own.
            string stamm = GebaeudeZonierung.Nutzung(string.IsNullOrWhiteSpace(r?.Name) ? r?.Langname : r.Name);
            string raumart = angabe.Vorhanden ? angabe.Wert : "";

            if (gelernt != null && stamm.Length > 0 && gelernt.TryGetValue(stamm, out string gemerkt) && !string.IsNullOrEmpty(gemerkt))
                return new Raumprofilbefund
                {
                    Raum = r, Raumart = raumart, Namensstamm = stamm, Vorschlag = gemerkt, Stand = Raumprofilstand.Vorschlag,
                    Raumartquelle = angabe.Quelle, Gemerkt = true, Kandidaten = new[] { gemerkt },
                    Begruendung = new[] { new Raumprofilgrund("GELERNT", new[] { stamm }) }
                };

            // A room type that the preset resolves to a catalogue profile is the file's own statement.
            if (!string.IsNullOrWhiteSpace(r?.Raumtyp)
                && v.Aufloesen("HOTTCAD_RAUMTYP", r.Raumtyp) is { NichtImKatalog: false } eigen
                && Raumprofilschluessel.AusProfil(v, eigen) is string schluessel)
                return new Raumprofilbefund
                {
                    Raum = r, Raumart = raumart, Namensstamm = stamm, Vorschlag = schluessel, Stand = Raumprofilstand.Vorschlag,
                    Raumartquelle = angabe.Quelle, EigeneAngabe = true, Kandidaten = new[] { schluessel },
                    Begruendung = new[] { new Raumprofilgrund("DATEI", new[] { r.Raumtyp.Trim() }) }
                };

            var gruende = new List<Raumprofilgrund>();
            IReadOnlyList<string> kandidaten;
            if (angabe.Kandidaten.Count > 0)
            {
                kandidaten = angabe.Kandidaten;
                // IFC room type codes have no text of their own and share the general one.
                gruende.Add(new Raumprofilgrund(angabe.Quelle == Raumartquelle.IFC_RAUMTYP ? "RAUMART" : angabe.Quelle, new[] { angabe.Wert }));
            }
            else
            {
                kandidaten = Raumnamentafel.Kandidaten(stamm);
                if (kandidaten.Count > 0) gruende.Add(new Raumprofilgrund("NAME", new[] { stamm }));
            }

            var liste = kandidaten.ToList();
            if (liste.Contains(Raumprofilschluessel.WOHNEN))
            {
                if (art.Wohngebaeude)
                {
                    // In a residential building the residential use wins; its profile follows the
                    // building's unique residential profile, else it stays the general key W.
                    string wohn = art.WohnprofilEindeutig && art.Wohnprofil != null ? art.Wohnprofil : Raumprofilschluessel.WOHNEN;
                    liste = new List<string> { wohn };
                    gruende.Add(new Raumprofilgrund("WOHNGEBAEUDE", new[] { wohn }));
                }
                else if (liste.Count > 1)
                {
                    liste.Remove(Raumprofilschluessel.WOHNEN);
                    gruende.Add(new Raumprofilgrund("NICHTWOHN", Array.Empty<string>()));
                }
            }

            return new Raumprofilbefund
            {
                Raum = r, Raumart = raumart, Namensstamm = stamm,
                Vorschlag = liste.Count == 1 ? liste[0] : null,
                Stand = liste.Count == 1 ? Raumprofilstand.Vorschlag : Raumprofilstand.Offen,
                Raumartquelle = angabe.Quelle,
                Kandidaten = liste, Begruendung = gruende
            };
        }

        /// <summary>
        /// Der mehrheitliche Vorschlag der Befunde nach Raumfläche (ohne Flächenangabe je Raum nach
        /// Anzahl): Schlüssel, sein Anteil in Prozent und die Anzahl seiner Räume. Ohne Vorschlag mit
        /// mehr als der Hälfte ist der Schlüssel <c>null</c>.
        /// </summary>
        internal static (string Schluessel, int Prozent, int Anzahl) Mehrheit(IEnumerable<Raumprofilbefund> befunde)
        {
            var liste = (befunde ?? Enumerable.Empty<Raumprofilbefund>()).Where(b => b != null).ToList();
            if (liste.Count == 0) return (null, 0, 0);
            // Areas weigh only if every room has a positive one; otherwise each room counts once.
            bool nachFlaeche = liste.All(b => b.Raum?.FlaecheM2 is > 0);
            double Gewicht(Raumprofilbefund b) => nachFlaeche ? b.Raum.FlaecheM2.Value : 1.0;
            double gesamt = liste.Sum(Gewicht);
            // Rooms without a proposal count in the total but form no group of their own.
            var beste = liste.Where(b => b.Vorschlag != null)
                .GroupBy(b => b.Vorschlag, StringComparer.Ordinal)
                .Select(g => (Schluessel: g.Key, Gewicht: g.Sum(Gewicht), Anzahl: g.Count()))
                .OrderByDescending(x => x.Gewicht).ThenBy(x => x.Schluessel, StringComparer.Ordinal)
                .FirstOrDefault();
            if (beste.Schluessel == null) return (null, 0, 0);
            int prozent = (int)Math.Round(100.0 * beste.Gewicht / gesamt, MidpointRounding.AwayFromZero);
            // Exactly half is no majority.
            return beste.Gewicht * 2 > gesamt ? (beste.Schluessel, prozent, beste.Anzahl) : (null, prozent, beste.Anzahl);
        }
    }
}
