namespace WindowsFormsApplication1 {
    /// <summary>
    /// Ein Leistungsgrenzzeitfenster: die Tage von TagVon bis TagBis (Montag 0 bis Sonntag 6),
    /// in denen von der Anfangsstunde bis vor die Endstunde die Gruppenleistung höchstens
    /// GrenzeKw (kW, nicht negativ) beträgt. Überlappende Fenster: die kleinere Grenze gilt.
    /// </summary>
    public sealed record Leistungsgrenzfenster(int TagVon, int TagBis, int StundeVon,
    int StundeBis, double GrenzeKw) {
        /// <summary>
        /// The hours from StundeVon to StundeBis must form a non-empty range inside one day;
        /// windows running over midnight must be split into two. A limit of 0 kW is allowed and
        /// blocks charging.
        /// </summary>
        public bool Gueltig => TagVon >= 0 && TagVon < 7 && TagBis >= TagVon && TagBis < 7
            && StundeVon >= 0 && StundeVon < LadeFestwerte.STUNDEN_JE_TAG
            && StundeBis > StundeVon && StundeBis <= LadeFestwerte.STUNDEN_JE_TAG
            && !double.IsNaN(GrenzeKw) && !double.IsInfinity(GrenzeKw) && GrenzeKw >= 0.0;
    }
}
