using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Zelle der Wochentagsverteilung: ein Wert, "aus" oder leer,
    /// mit optionalem Zeitraum und optionalen Bedingungen.
    /// </summary>
    public sealed class Matrixzelle
    {
        private Matrixzelle(bool belegt, bool aus, double wert, int? von, int? bis,
            double? bedingtK, bool? heizsollwertBedingung = null)
        {
            Belegt = belegt;
            Aus    = aus;
            Wert   = wert;
            Von    = von;
            Bis    = bis;
            BedingtK = bedingtK;
            HeizsollwertBedingung = heizsollwertBedingung;
        }

        public bool    Belegt { get; }
        public bool    Aus    { get; }
        public double  Wert   { get; }
        /// <summary>Beginn des Zeitraums; null = offen.</summary>
        public int? Von { get; }
        /// <summary>Ende des Zeitraums; null = offen.</summary>
        public int? Bis { get; }
        /// <summary>Bedingung K der Zelle; null = keine Bedingung.</summary>
        public double? BedingtK { get; }
        /// <summary>Heizsollwert-Bedingung der Zelle; null = nicht angegeben.</summary>
        public bool? HeizsollwertBedingung { get; }

        public static Matrixzelle AusWert(double wert, int? von = null, int? bis = null,
            double? bedingtK = null, bool? heizsollwertBedingung = null) =>
            double.IsFinite(wert)
                ? new Matrixzelle(true,  false, wert,       von, bis, bedingtK, heizsollwertBedingung)
                : new Matrixzelle(false, false, double.NaN, von, bis, bedingtK, heizsollwertBedingung);

        public static Matrixzelle Abgeschaltet(int? von = null, int? bis = null, double? bedingtK = null, bool? heizsollwertBedingung = null) =>
            new(true, true, double.NaN, von, bis, bedingtK, heizsollwertBedingung);

        /// <summary>Eine Zelle mit Zeitraum, aber ohne Wert.</summary>
        public static Matrixzelle NurZeiten(int? von, int? bis, double? bedingtK = null, bool? heizsollwertBedingung = null) =>
            new(false, false, double.NaN, von, bis, bedingtK, heizsollwertBedingung);

        /// <summary>Die leere Zelle.</summary>
        public static Matrixzelle Leer { get; } = new(false, false, double.NaN, null, null, null, null);

        /// <summary>
        /// Diese Zelle, ergänzt um die darüberliegende: was diese Zelle nicht trägt,
        /// kommt von darüber — der Wert, der Zeitraum und die Bedingungen.
        /// </summary>
        public Matrixzelle Erben(Matrixzelle? darueber)
        {
            // Without a level above, the same instance comes back unchanged.
            if (darueber is null) return this;
            bool    belegt = Belegt || darueber.Belegt;
            // Belegt decides value and Aus together. An occupied cell keeps both even over a value
            // above, so an "aus" cell over 21 stays "aus". An unoccupied cell takes both from
            // above.
            bool    aus    = Belegt ? Aus  : darueber.Aus;
            double  wert   = Belegt ? Wert : darueber.Wert;
            return new Matrixzelle(belegt, aus, wert,
                Von ?? darueber.Von, Bis ?? darueber.Bis,
                BedingtK ?? darueber.BedingtK,
                HeizsollwertBedingung ?? darueber.HeizsollwertBedingung);
        }

        public override string ToString()
        {
            // An unoccupied cell shows "—". G6 in invariant culture turns 21.1234567 into
            // "21.1235".
            string wert  = !Belegt ? "—" : (Aus ? "aus" : Wert.ToString("G6", CultureInfo.InvariantCulture));
            // The range appears once either end is set, with an open end shown as "—": Von 6
            // without Bis shows " [6…—]".
            string zeit  = (Von is null && Bis is null) ? string.Empty : $" [{Z(Von)}…{Z(Bis)}]";
            return wert + zeit;
        }

        private static string Z(int? n) =>
            !n.HasValue ? "—" : n.Value.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Eine Spalte der Wochentagsverteilung: Nennwert und die Verteilungszeilen einer Größe.
    /// </summary>
    public sealed class Matrixspalte
    {
        public Matrixspalte(Konditionierungsgroesse groesse, Matrixzelle nennwert, Matrixzelle tag,
            Matrixzelle nacht, Matrixzelle wochenende, Matrixzelle ferien, Matrixzelle saison)
        {
            Groesse    = groesse;
            // Missing cells become Leer, so Zeile and Erben never meet a null cell.
            Nennwert   = nennwert   ?? Matrixzelle.Leer;
            Tag        = tag        ?? Matrixzelle.Leer;
            Nacht      = nacht      ?? Matrixzelle.Leer;
            Wochenende = wochenende ?? Matrixzelle.Leer;
            Ferien     = ferien     ?? Matrixzelle.Leer;
            Saison     = saison     ?? Matrixzelle.Leer;
        }

        public Konditionierungsgroesse Groesse    { get; }

        public Matrixzelle Nennwert { get; }
        public Matrixzelle Tag        { get; }
        public Matrixzelle Nacht      { get; }
        public Matrixzelle Wochenende { get; }
        public Matrixzelle Ferien     { get; }
        public Matrixzelle Saison     { get; }

        /// <summary>Die Zelle zu einem Zeilenkennwort; null bei unbekanntem Kennwort.</summary>
        public Matrixzelle? Zeile(string kennwort) => kennwort switch
        {
            "NENNWERT"    => Nennwert,
            "TAG"         => Tag,
            "NACHT"       => Nacht,
            "WOCHENENDE"  => Wochenende,
            "FERIEN"      => Ferien,
            "SAISON"      => Saison,
            _             => null,
        };

        /// <summary>
        /// Diese Spalte, ergänzt um die darüberliegende (zellweise). Der Nennwert
        /// vererbt mit.
        /// </summary>
        public Matrixspalte Erben(Matrixspalte? darueber) => darueber is null ? this :
            new Matrixspalte(Groesse, Nennwert.Erben(darueber.Nennwert), Tag.Erben(darueber.Tag),
                Nacht.Erben(darueber.Nacht), Wochenende.Erben(darueber.Wochenende),
                Ferien.Erben(darueber.Ferien), Saison.Erben(darueber.Saison));

        /// <summary>
        /// Diese Spalte trägt Neues — mindestens eine Zelle, die nicht schon im Bestand ist
        /// und nicht völlig leer ist. <paramref name="istBestand"/> nennt, was der Bestand
        /// schon hat (oder null, wenn es keinen gibt).
        /// </summary>
        public bool TraegtNeues(Func<Matrixzelle, bool>? istBestand)
        {
            foreach (string kennwort in DbWerte.KOND_ZEILEN)
            {
                Matrixzelle? zelle = Zeile(kennwort);
                // Keywords that Zeile does not know give null and are skipped.
                if (zelle is null) continue;
                if (istBestand != null && istBestand(zelle)) continue;   // ganz in Bestand → vererbt
                // An "aus" cell is occupied and so counts as new. Only a cell with no value, no
                // range and no conditions is skipped.
                if (!zelle.Belegt && zelle.Von is null && zelle.Bis is null && zelle.BedingtK is null
                    && zelle.HeizsollwertBedingung is null) continue;          // leer → ausgelassen
                return true;
            }
            // This is also false when every row is either inherited or empty.
            return false;
        }
    }
}
