namespace WindowsFormsApplication1 {

    /// <summary>
    /// Ein einzelner Konstruktor-/Zapfprofil-Datensatz: eine Verbraucherzeile (Bedarfstag) oder
    /// ein Zapfzeitraum (Zapfprofil). Jedes Feld ist einzeln optional.
    /// </summary>
    /// <param name="BeginnH">Beginn [h].</param>
    /// <param name="EndeH">Ende [h].</param>
    /// <param name="Regel">Freier Normbezug.</param>
    /// <param name="Anzahl">Anzahl Einheiten, z. B. Personen oder Nutzeinheiten.</param>
    /// <param name="VolumenL">Bezugsmenge [l].</param>
    /// <param name="ZapftemperaturC">Nutztemperatur [°C].</param>
    /// <param name="Verbraucher">Verbrauchergruppe bzw. Verbraucher.</param>
    internal sealed record KonstruktorzeileStand(
        double? BeginnH,
        double? EndeH,
        string? Regel,
        double? Anzahl,
        double? VolumenL,
        double? ZapftemperaturC,
        string? Verbraucher);

    /// <summary>
    /// Bezug des aktuellen Zeitschritts aus dem Zapfprofil.
    /// </summary>
    /// <param name="TagGefunden">Ist ein Tag im Zapfprofil zugeordnet?</param>
    /// <param name="Bezugsmenge">Bezugsmenge [l] des aktuellen Zeitschritts.</param>
    /// <param name="Bezugsart">Art des Bezugs.</param>
    internal sealed record KonstruktorBezugStand(bool TagGefunden, double? Bezugsmenge, ZapfBezugsart? Bezugsart)
    {
        /// <summary>Bezug und Art sind nur gemeinsam belastbar.</summary>
        public bool Vollstaendig => Bezugsmenge is > 0 && Bezugsart is not null;
    }

    /// <summary>
    /// Anzeigewerte des Zapfprofils, also Anzeigetemperatur und Schwelle.
    /// </summary>
    internal sealed record ZapfAnzeige(double? AnzeigetemperaturC, double? SchwelleKw);

    /// <summary>
    /// Persistierte Konstruktor-/Zapfprofil-Daten.
    /// </summary>
    /// <param name="Weg">Brauchwasserweg aus der Speicherzeile.</param>
    /// <param name="Projekt">Kopf des gespeicherten Projekts.</param>
    internal sealed record ZapfprofilStand(
        BrauchwasserWeg Weg,
        IReadOnlyList<ZonenStand> Zonen,
        ProjektStand Projekt)
    {
        /// <summary>
        /// Optional draft catalogue row, null unless set. Init-only members are not constructor
        /// parameters and not deconstructed, but record equality still compares them.
        /// </summary>
        public BedarfstagKatalogzeile? BedarfstagEntwurf { get; init; }

        /// <summary>
        /// Defaults to an empty array, so a state built without rows enumerates nothing instead of
        /// holding null. Record equality compares this list by reference, so two states with equal
        /// rows in different lists are not equal.
        /// </summary>
        public IReadOnlyList<KonstruktorzeileStand> Konstruktorzeilen { get; init; } = new KonstruktorzeileStand[0];

        /// <summary>
        /// Null when no demand was derived for the step. Check Vollstaendig before using the
        /// amount: an amount of 0 or a missing kind counts as incomplete.
        /// </summary>
        public KonstruktorBezugStand? KonstruktorBezug { get; init; }

        /// <summary>
        /// Null when there are no display values; each value inside may be null on its own.
        /// </summary>
        public ZapfAnzeige? Anzeige { get; init; }
    }
}
