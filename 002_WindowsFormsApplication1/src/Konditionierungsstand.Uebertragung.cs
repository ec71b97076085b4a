using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Konditionierungsstand einer Ebene. Dieser Teil trägt die Herkunft der Kalender und die
    /// Namen der Ferien, setzt einzelne Vorgaben und Ferien, baut einen Stand aus gespeicherten
    /// Zeilen und vergleicht zwei Stände nach ihrem Inhalt.
    /// </summary>
    public sealed partial class Konditionierungsstand
    {
        private IReadOnlyDictionary<Konditionierungsgroesse, Kalenderherkunft> HerkunftJeGroesse { get; init; }
            = new Dictionary<Konditionierungsgroesse, Kalenderherkunft>();

        private Matrixeingang _bestand = new Matrixeingang();

        /// <summary>
        /// Was die Ebene neben ihrer Matrix angibt (Ferienzeiträume, Kühlung, Gesamtangabe der
        /// Lüftung), als Kopie: eine Änderung geht nur über <see cref="MitBestand"/>.
        /// </summary>
        public Matrixeingang Bestand => _bestand.Kopie();

        /// <summary>Dieser Stand mit dem Bestand, wie <paramref name="aendern"/> ihn an einer Kopie ändert.</summary>
        public Konditionierungsstand MitBestand(Action<Matrixeingang> aendern)
        {
            if (aendern == null) throw new ArgumentNullException(nameof(aendern));
            var b = _bestand.Kopie();
            aendern(b);
            var neu = Kopie(_vorgaben, _kalender, Ferienliste, HerkunftJeGroesse, Feriennamen);
            neu._bestand = b;
            return neu;
        }

        /// <summary>Dieser Stand mit einer Kopie des Bestands <paramref name="bestand"/>; ohne ihn ein leerer.</summary>
        public Konditionierungsstand MitBestand(Matrixeingang bestand)
        {
            var neu = Kopie(_vorgaben, _kalender, Ferienliste, HerkunftJeGroesse, Feriennamen);
            neu._bestand = bestand?.Kopie() ?? new Matrixeingang();
            return neu;
        }

        /// <summary>Die Namen der Ferien der Ebene; ohne Namen leer.</summary>
        public IReadOnlyList<string> Feriennamen { get; private init; } = Array.Empty<string>();

        /// <summary>
        /// Ob eine Zelle etwas trägt: einen Wert, „aus“, einen Zeitraum oder eine Bedingung.
        /// Ohne Zelle nichts.
        /// </summary>
        public static bool Traegt(Matrixzelle zelle) =>
            zelle != null && (zelle.Belegt || zelle.Von != null || zelle.Bis != null
                || zelle.BedingtK != null || zelle.HeizsollwertBedingung != null);

        /// <summary>Woher der Kalender einer Größe stammt; ohne Angabe <see cref="Kalenderherkunft.Keine"/>.</summary>
        public Kalenderherkunft Herkunft(Konditionierungsgroesse groesse) =>
            HerkunftJeGroesse.TryGetValue(groesse, out var h) ? h : Kalenderherkunft.Keine;

        /// <summary>
        /// Dieser Stand mit dem Kalender einer Größe und seiner Herkunft; <c>null</c> als Kalender
        /// entfernt beide. Die Größe des Kalenders muss die genannte sein.
        /// </summary>
        public Konditionierungsstand MitKalender(Konditionierungsgroesse groesse, Konditionierungskalender kalender,
            Kalenderherkunft herkunft)
        {
            if (kalender != null && kalender.Groesse != groesse)
                throw new ArgumentException("Der Kalender gehört zu einer anderen Größe.", nameof(kalender));
            var neu = _kalender.ToDictionary(e => e.Key, e => e.Value);
            var woher = HerkunftJeGroesse.ToDictionary(e => e.Key, e => e.Value);
            if (kalender == null)
            {
                neu.Remove(groesse);
                woher.Remove(groesse);
            }
            else
            {
                neu[groesse] = kalender;
                woher[groesse] = herkunft ?? Kalenderherkunft.Keine;
            }
            return Kopie(_vorgaben, neu, Ferienliste, woher, Feriennamen);
        }

        /// <summary>
        /// Dieser Stand mit der Zelle einer Zeile (<see cref="DbWerte.KOND_ZEILEN"/>) für eine
        /// Größe; <c>null</c> leert die Zelle. Eine unbekannte Zeile gilt nicht.
        /// </summary>
        public Konditionierungsstand MitVorgabe(Konditionierungsgroesse groesse, string zeile, Matrixzelle zelle)
        {
            int stelle = Zeilenindex(zeile);
            if (stelle < 0)
                throw new ArgumentException("Die Zeile " + zeile + " gibt es nicht.", nameof(zeile));
            var zellen = DbWerte.KOND_ZEILEN.Select(z => Vorgabe(groesse, z)).ToArray();
            zellen[stelle] = zelle ?? Matrixzelle.Leer;
            var neu = _vorgaben.ToDictionary(e => e.Key, e => e.Value);
            neu[groesse] = new Matrixspalte(groesse, zellen[0], zellen[1], zellen[2], zellen[3], zellen[4], zellen[5]);
            return Kopie(neu, _kalender, Ferienliste, HerkunftJeGroesse, Feriennamen);
        }

        /// <summary>
        /// Dieser Stand mit den Ferienzeiträumen (ohne: keine). Eine Ferienregel muss ein Zeitraum
        /// sein, kein Feiertag.
        /// </summary>
        public Konditionierungsstand MitFerienliste(IEnumerable<Kalenderregel> ferienliste)
        {
            var ferien = (ferienliste ?? Enumerable.Empty<Kalenderregel>()).ToList();
            if (ferien.Any(r => r == null || r.IstFeiertag))
                throw new ArgumentException("Ferien sind Zeiträume.", nameof(ferienliste));
            return Kopie(_vorgaben, _kalender, ferien, HerkunftJeGroesse, Feriennamen);
        }

        /// <summary>Dieser Stand mit den Namen der Ferien (ohne: keine; leere Namen bleiben leer).</summary>
        public Konditionierungsstand MitFeriennamen(IEnumerable<string> namen) =>
            Kopie(_vorgaben, _kalender, Ferienliste, HerkunftJeGroesse,
                (namen ?? Enumerable.Empty<string>()).Select(n => n ?? "").ToArray());

        /// <summary>
        /// Ein Stand aus gespeicherten Vorgabezeilen, ohne Kalender, mit den Ferienzeiträumen.
        /// Zeilen mit unbekannter Größe oder unbekanntem Zeilenkennwort fallen weg; trägt eine
        /// Zelle mehrere Zeilen, gilt die letzte. Eine Zeile „aus“ ist abgeschaltet, eine mit
        /// endlichem Wert trägt ihn, jede andere nur ihren Zeitraum und ihre Bedingungen.
        /// </summary>
        public static Konditionierungsstand Aus(Kalendereigentuemer eigentuemer, IEnumerable<Kalenderregel> ferienliste,
            IEnumerable<Vorgabezeile> zeilen)
        {
            var stand = Leer(eigentuemer, ferienliste);
            foreach (var v in zeilen ?? Enumerable.Empty<Vorgabezeile>())
            {
                if (v == null || !Konditionierungsgroessen.AusKennwort(v.Groesse, out var g) || Zeilenindex(v.Zeile) < 0)
                    continue;
                Matrixzelle zelle = v.Aus
                    ? Matrixzelle.Abgeschaltet(v.Von, v.Bis, v.BedingtK, v.HeizsollwertBedingung)
                    : v.Wert is double w && double.IsFinite(w)
                        ? Matrixzelle.AusWert(w, v.Von, v.Bis, v.BedingtK, v.HeizsollwertBedingung)
                        : Matrixzelle.NurZeiten(v.Von, v.Bis, v.BedingtK, v.HeizsollwertBedingung);
                stand = stand.MitVorgabe(g, v.Zeile, zelle);
            }
            return stand;
        }

        /// <summary>
        /// Ob der andere Stand dasselbe trägt: je Größe dieselben Zellen, Kalender und
        /// Herkunft; mit <paramref name="mitFerien"/> auch dieselbe Ferienliste, dieselben
        /// Feriennamen und dieselben Ferienzeiträume des Bestands. Der Eigentümer zählt nicht.
        /// </summary>
        public bool Gleich(Konditionierungsstand anderer, bool mitFerien)
        {
            if (anderer == null) return false;
            foreach (var g in Konditionierungsgroessen.Alle)
            {
                if (!DbWerte.KOND_ZEILEN.All(z => Kalendervergleich.ZelleGleich(Vorgabe(g, z), anderer.Vorgabe(g, z)))
                    || !Kalendervergleich.KalenderGleich(Kalender(g), anderer.Kalender(g))
                    || !Herkunft(g).Equals(anderer.Herkunft(g)))
                    return false;
            }
            if (!mitFerien) return true;
            return Ferienliste.Count == anderer.Ferienliste.Count
                && Ferienliste.Zip(anderer.Ferienliste, Kalendervergleich.RegelGleich).All(x => x)
                && Feriennamen.SequenceEqual(anderer.Feriennamen, StringComparer.Ordinal)
                && _bestand.Ferienbeginn.SequenceEqual(anderer._bestand.Ferienbeginn)
                && _bestand.Ferienende.SequenceEqual(anderer._bestand.Ferienende);
        }

        private Konditionierungsstand Kopie(IReadOnlyDictionary<Konditionierungsgroesse, Matrixspalte> vorgaben,
            IReadOnlyDictionary<Konditionierungsgroesse, Konditionierungskalender> kalender, IReadOnlyList<Kalenderregel> ferienliste,
            IReadOnlyDictionary<Konditionierungsgroesse, Kalenderherkunft> herkunft, IReadOnlyList<string> feriennamen) =>
            new Konditionierungsstand(Eigentuemer, vorgaben, kalender, ferienliste)
            {
                Wochen = Wochen,
                HerkunftJeGroesse = herkunft,
                Feriennamen = feriennamen,
                _bestand = _bestand,
            };
    }
}
