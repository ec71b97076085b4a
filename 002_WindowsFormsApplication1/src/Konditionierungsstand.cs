using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Konditionierungsstand einer Ebene (einer Zone oder einer Vorlage): je Größe die
    /// Vorgaben der Wochentagsverteilung (<see cref="Matrixspalte"/>) und ihr Kalender, dazu die
    /// Ferienzeiträume der Ebene, die für alle Größen gelten. Der Stand ist unveränderlich; jede
    /// Änderung liefert einen neuen.
    /// </summary>
    public sealed partial class Konditionierungsstand
    {
        private readonly IReadOnlyDictionary<Konditionierungsgroesse, Matrixspalte> _vorgaben;
        private readonly IReadOnlyDictionary<Konditionierungsgroesse, Konditionierungskalender> _kalender;

        private Konditionierungsstand(Kalendereigentuemer eigentuemer,
            IReadOnlyDictionary<Konditionierungsgroesse, Matrixspalte> vorgaben,
            IReadOnlyDictionary<Konditionierungsgroesse, Konditionierungskalender> kalender,
            IReadOnlyList<Kalenderregel> ferienliste)
        {
            Eigentuemer = eigentuemer;
            _vorgaben = vorgaben;
            _kalender = kalender;
            Ferienliste = ferienliste;
        }

        /// <summary>Wem der Stand gehört: einer Zone oder einer Vorlage.</summary>
        public Kalendereigentuemer Eigentuemer { get; }

        /// <summary>Die Ferienzeiträume der Ebene; sie gelten für alle Größen.</summary>
        public IReadOnlyList<Kalenderregel> Ferienliste { get; }

        /// <summary>
        /// Ein Stand ohne Vorgaben und Kalender, mit den gegebenen Ferienzeiträumen (ohne: keine).
        /// Eine Ferienregel muss ein Zeitraum sein, kein Feiertag.
        /// </summary>
        public static Konditionierungsstand Leer(Kalendereigentuemer eigentuemer, IEnumerable<Kalenderregel> ferienliste)
        {
            var ferien = (ferienliste ?? Enumerable.Empty<Kalenderregel>()).ToList();
            if (ferien.Any(r => r == null || r.IstFeiertag))
                throw new ArgumentException("Ferien sind Zeiträume.", nameof(ferienliste));
            return new Konditionierungsstand(eigentuemer,
                new Dictionary<Konditionierungsgroesse, Matrixspalte>(),
                new Dictionary<Konditionierungsgroesse, Konditionierungskalender>(), ferien);
        }

        /// <summary>Der Kalender einer Größe; <c>null</c>, wo die Ebene keinen eigenen trägt.</summary>
        public Konditionierungskalender Kalender(Konditionierungsgroesse groesse) =>
            _kalender.TryGetValue(groesse, out var k) ? k : null;

        /// <summary>
        /// Die Vorgabe einer Zeile (<see cref="DbWerte.KOND_ZEILEN"/>) für eine Größe; ohne Spalte
        /// oder bei unbekannter Zeile die leere Zelle.
        /// </summary>
        public Matrixzelle Vorgabe(Konditionierungsgroesse groesse, string zeile) =>
            _vorgaben.TryGetValue(groesse, out var spalte) ? spalte.Zeile(zeile) ?? Matrixzelle.Leer : Matrixzelle.Leer;

        /// <summary>
        /// Dieser Stand mit dem Kalender einer Größe; <c>null</c> entfernt ihn. Die Größe des
        /// Kalenders muss die genannte sein.
        /// </summary>
        public Konditionierungsstand MitKalender(Konditionierungsgroesse groesse, Konditionierungskalender kalender)
        {
            if (kalender != null && kalender.Groesse != groesse)
                throw new ArgumentException("Der Kalender gehört zu einer anderen Größe.", nameof(kalender));
            var neu = _kalender.ToDictionary(e => e.Key, e => e.Value);
            if (kalender == null) neu.Remove(groesse);
            else neu[groesse] = kalender;
            return new Konditionierungsstand(Eigentuemer, _vorgaben, neu, Ferienliste) { Wochen = Wochen };
        }
    }
}
