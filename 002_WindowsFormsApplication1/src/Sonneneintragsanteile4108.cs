namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Anteilszeilen, die Verzichtszeilen und der Herkunftsvermerk eines Sonneneintrags.
    /// </summary>
    public sealed class Sonneneintragsanteile4108
    {
        /// <param name="anteile">die Anteilszeilen; null ergibt eine leere Liste</param>
        /// <param name="verzicht">die Verzichtszeilen; null ergibt eine leere Liste</param>
        /// <param name="herkunft">Herkunftsvermerk; null ergibt eine leere Zeichenkette</param>
        public Sonneneintragsanteile4108(System.Collections.Generic.IEnumerable<Sonneneintragsanteilzeile> anteile, System.Collections.Generic.IEnumerable<Sonneneintragsverzichtszeile> verzicht, string herkunft)
        {
            // ToList enumerates the source once and keeps its own copy, so later changes to the
            // caller's sequence do not alter these rows.
            Anteile = System.Linq.Enumerable.ToList(anteile ?? System.Linq.Enumerable.Empty<Sonneneintragsanteilzeile>());
            // A null argument becomes an empty list, so Verzicht is never null and
            // VerzichtVorhanden can rely on Count.
            Verzicht = System.Linq.Enumerable.ToList(verzicht ?? System.Linq.Enumerable.Empty<Sonneneintragsverzichtszeile>());
            // Callers can use Herkunft without a null check, because a missing note becomes an
            // empty string.
            Herkunft = herkunft ?? "";
        }

        public System.Collections.Generic.IReadOnlyList<Sonneneintragsanteilzeile> Anteile { get; }

        public System.Collections.Generic.IReadOnlyList<Sonneneintragsverzichtszeile> Verzicht { get; }

        public string Herkunft { get; }

        /// <summary>Leere Belegung ohne Anteile, Verzicht und Herkunft.</summary>
        public static readonly Sonneneintragsanteile4108 Hinterlegt =
            new Sonneneintragsanteile4108(null, null, "");

        /// <summary>Beide Anteile S1 und S2 sind vorhanden.</summary>
        public bool AnteileVorhanden =>
            System.Linq.Enumerable.Any(Anteile, z => z.Anteil == Sonneneintragsanteil.S1)
            && System.Linq.Enumerable.Any(Anteile, z => z.Anteil == Sonneneintragsanteil.S2);

        /// <summary>
        /// True as soon as any waiver row exists; the rows' contents are not checked here.
        /// </summary>
        public bool VerzichtVorhanden => Verzicht.Count > 0;
    }
}
