namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Typ eines Jahrestags: was an ihm gilt.
    /// </summary>
    public sealed record Tagtyptag(
        int Tag,
        int Monat,
        int TagImMonat,
        int Wochentag,
        Tagtyp Art,
        string Quelle,
        int? Rang,
        string Feiertagsregel,
        Kalenderangabe Angabe,
        Zuordnungsschluessel Schluessel,
        bool Wirksam,
        bool Brueckentag)
    {
        /// <summary>
        /// Für einen Ausnahmetag: das, was er ist — Aus, WieSamstag, WieSonntag, Andere.
        /// </summary>
        public Ausnahmeart Ausnahme => Art switch
        {
            Tagtyp.Ausnahme => Angabe?.Art == Angabeart.Aus                                           ? Ausnahmeart.Aus
                             : Angabe is { Art: Angabeart.WieWochentag, WieWochentag: 6 }             ? Ausnahmeart.WieSamstag
                             : Angabe is { Art: Angabeart.WieWochentag, WieWochentag: 7 }             ? Ausnahmeart.WieSonntag
                             :                                                                          Ausnahmeart.Andere,
            _ => Ausnahmeart.Keine,
        };
    }
}
