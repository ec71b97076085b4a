namespace WindowsFormsApplication1
{
    //dateiuebergreifender record für eine Zuordnung
    public sealed record Zuordnungsangabe
    (Zuordnungswirkung Wirkung,
     string Profil = null,
     int Wochentag = 7,
     double Wert = 0.0) //Wert bei Wert
    {
        //die sinnfällig benannten Fabrikmethoden

        public static Zuordnungsangabe Abgeschaltet { get; } = new(Zuordnungswirkung.Aus);
        /// <summary>
        /// Profil may be null here just like the default; nothing is checked.
        /// </summary>
        public static Zuordnungsangabe Profilwoche( string name ) => new(Zuordnungswirkung.Wochenprofil, name);
        /// <summary>
        /// Takes the record default Wochentag = 7, so this instance means "as weekday 7";
        /// AlsWochentag(7) yields an equal record by value.
        /// </summary>
        public static Zuordnungsangabe WieSonntag { get; } = new(Zuordnungswirkung.WieWochentag);
        public static Zuordnungsangabe AlsWochentag( int wochentag ) => new(Zuordnungswirkung.WieWochentag, Wochentag: wochentag);
        public static Zuordnungsangabe AlsWert( double wert ) => new(Zuordnungswirkung.Wert, Wert: wert);
    }

    //dateiuebergreifender record für ein Wochenprofil, angereichert
    public sealed record Wochenprofil
    ( Konditionierungsgroesse Groesse,
      int? Rang,
      string Name,
      double[] Werte,
      long? IdWoche = null)
    {
        /// <summary>
        /// A week counts as the standard week only when it has neither a rank nor an Id; a named
        /// week (IdWoche set) is therefore never the standard week.
        /// </summary>
        public bool IstStandardwoche => Rang is null && IdWoche is null ;
        public bool IstBenannt => IdWoche is not null;
    }

    //dateiuebergreifender record für die Anwendung eines Wochenprofils,
    // angereichert um die errechnete Profilstufe und die Id des Wochenprofils
    public sealed record Profilort
    (Konditionierungsort Ort,
     int? Rang = null,
     long? IdWoche = null)
    {
    }
}
