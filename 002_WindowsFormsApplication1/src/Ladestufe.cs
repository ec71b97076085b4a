using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Ein Kalender, wie die Ladestufe ihn für einen Lauf braucht.</summary>
    public sealed record Ladekalender
    {
        /// <summary>
        /// Der Lauf ohne Kalender.
        /// </summary>
        public static Ladekalender Ohne { get; } = new Ladekalender(null, false, false);

        /// <summary>
        /// Null day types are allowed; the Ohne calendar uses them.
        /// </summary>
        public Ladekalender(byte[] Tagesarten,
                            bool FeiertagWieSonntag,
                            bool FerienWieSonntag)
        {
            // The day-type array is held by reference, and record equality on it compares
            // references, not contents.
            this.Tagesarten           = Tagesarten;
            this.FeiertagWieSonntag   = FeiertagWieSonntag;
            this.FerienWieSonntag     = FerienWieSonntag;
        }

        public byte[] Tagesarten { get; init; }
        public bool   FeiertagWieSonntag { get; init; }
        public bool   FerienWieSonntag { get; init; }

        public void Deconstruct(out byte[] Tagesarten, out bool FeiertagWieSonntag, out bool FerienWieSonntag)
        {
            Tagesarten         = this.Tagesarten;
            FeiertagWieSonntag = this.FeiertagWieSonntag;
            FerienWieSonntag   = this.FerienWieSonntag;
        }
    }

    /// <summary>Eine Ladegruppe, wie der Durchgang sie kennt: die Eingabe und ihr Kalender.</summary>
    public sealed record LadegruppeImLauf
    {
        public LadegruppeImLauf(Ladegruppe Gruppe, Ladekalender Kalender)
        {
            this.Gruppe   = Gruppe;
            this.Kalender = Kalender;
        }

        public Ladegruppe  Gruppe   { get; init; }
        public Ladekalender Kalender { get; init; }

        public void Deconstruct(out Ladegruppe Gruppe, out Ladekalender Kalender)
        {
            Gruppe   = this.Gruppe;
            Kalender = this.Kalender;
        }
    }

    /// <summary>
    /// Was der Durchgang der Ladestufe reicht: der erste Wochentag und die Gruppen
    /// mit ihren Kalendern.
    /// </summary>
    public sealed record Ladeeingang
    {
        public Ladeeingang(int W0, IReadOnlyList<LadegruppeImLauf> Gruppen)
        {
            this.W0       = W0;
            this.Gruppen  = Gruppen;
        }

        /// <summary>
        /// Der erste Wochentag des Laufs, mit dem die Fahrpläne gebaut werden.
        /// </summary>
        public int W0 { get; init; }

        /// <summary>Die Ladegruppen des Laufs.</summary>
        public IReadOnlyList<LadegruppeImLauf> Gruppen { get; init; }

        public void Deconstruct(out int W0, out IReadOnlyList<LadegruppeImLauf> Gruppen)
        {
            W0      = this.W0;
            Gruppen = this.Gruppen;
        }
    }

    /// <summary>
    /// Die Ladestufe eines Laufs: baut aus den Ladegruppen und ihren Kalendern
    /// die Fahrpläne und rechnet die Ladeleistung.
    /// </summary>
    public sealed class Ladestufe
    {
        private readonly Ladeeingang _eingang;

        /// <summary>Das Ergebnis der letzten Rechnung.</summary>
        public LadeErgebnis Ergebnis { get; private set; }

        /// <summary>Die Ladegruppen — was der Durchgang genutzt hat.</summary>
        public IReadOnlyList<LadegruppeImLauf> Gruppen => _eingang.Gruppen;

        /// <summary>
        /// Die Ladestufe eines Projekts, mit der Eingabe aus <see cref="GruppenQuelle"/>.
        /// </summary>
        public static Ladestufe Fuer(int idProjekt)
            => Aus(GruppenQuelle?.Invoke(idProjekt));

        /// <summary>
        /// Die Ladestufe zu einem Ladeeingang. <b>Keine Gruppen, keine Ladestufe:</b>
        /// ein leerer Eingang löste sonst einen Lauf aus, der nichts zu tun hätte.
        /// </summary>
        public static Ladestufe Aus(Ladeeingang eingang)
        {
            // A null input, null group list or empty list gives null instead of a stage, so
            // callers must check for null.
            if (eingang?.Gruppen == null || eingang.Gruppen.Count == 0) return null;

            foreach (var g in eingang.Gruppen)
            {
                // Each entry must carry its group, because Rechnen dereferences it without a
                // check; a null calendar is allowed.
                if (g?.Gruppe == null)
                    throw new ArgumentException("Ladegruppe ohne Eingabe.", nameof(eingang));
            }

            return new Ladestufe(eingang);
        }

        /// <summary>
        /// <b>Die Rechnung über alle Viertelstunden des Jahres</b>; gibt die
        /// Ladeleistung je Viertelstunde zurück.
        /// </summary>
        /// <param name="pvKw">Was die Anlage <i>erzeugt</i> — je Viertelstunde des Jahres.</param>
        /// <param name="lastKw">Was der Verbrauch abnimmt — je Viertelstunde des Jahres.</param>
        public double[] Rechnen(double[] pvKw, double[] lastKw)
        {
            // The lists stay index-aligned: entry i of fahrplaene is built from entry i of
            // gruppen.
            var gruppen     = new List<Ladegruppe>(_eingang.Gruppen.Count);
            var fahrplaene  = new List<Ladefahrplan>(_eingang.Gruppen.Count);

            foreach (var g in _eingang.Gruppen)
            {
                // A missing calendar falls back to the run without a calendar instead of failing.
                var kal = g.Kalender ?? Ladekalender.Ohne;

                gruppen.Add(g.Gruppe);
                fahrplaene.Add(
                    Ladefahrplan.Bauen(g.Gruppe,
                                      kal.Tagesarten,
                                      _eingang.W0,
                                      kal.FeiertagWieSonntag,
                                      kal.FerienWieSonntag));
            }

            // Uses the static Netzplan as it stands at call time, so changing it affects every
            // stage computed afterwards.
            Ergebnis = Ladegruppenrechnung.Rechnen(gruppen, fahrplaene, pvKw, lastKw, Netzplan);
            return Ergebnis.LeistungKw;
        }


        /// <summary>
        /// Ein Ladeeingang ohne Gruppen — als Quelle gesetzt, fällt die Ladestufe weg.
        /// </summary>
        public static Ladeeingang KeineGruppen(int idProjekt)
            => new(0, Array.Empty<LadegruppeImLauf>());

        /// <summary>
        /// Die Vorgabe der Quelle: die Gruppen des Projekts aus
        /// <see cref="LadeprofilCtrl.GruppenDesProjekts"/>.
        /// </summary>
        public static Ladeeingang Vorgabe(int idProjekt)
            => LadeprofilCtrl.GruppenDesProjekts(idProjekt);

        /// <summary>
        /// Woher die Ladestufe ihre Eingabe nimmt; ohne Setzen die
        /// <see cref="Vorgabe"/>.
        /// </summary>
        public static Func<int, Ladeeingang> GruppenQuelle { get; set; } = Vorgabe;

        /// <summary>
        /// Der Netzplan, den die Rechnung nutzt; ohne Setzen der Netzanteil
        /// des Vorgabe-Ladeplans.
        /// </summary>
        public static Netzplan Netzplan { get; set; } = new Netzplan(Ladeplan.Vorgabe.Netzanteil);

        /// <summary>
        /// Private so instances come only through Aus, which checks the input first.
        /// </summary>
        private Ladestufe(Ladeeingang eingang) => _eingang = eingang;
    }
}
