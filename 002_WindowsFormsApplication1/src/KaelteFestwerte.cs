namespace WindowsFormsApplication1
{
    /// <summary>
    /// Feste Vorgaben der Kälte-Wärme-Kopplung. <c>null</c> bedeutet: keine feste Grenze;
    /// dann begrenzt allein das Gerät oder die Eingabe.
    /// </summary>
    public static class KaelteFestwerte
    {
        /// <summary>Höchster Hochdruck der R744-Wärmerückgewinnung in bar.</summary>
        public static readonly double? KOPPLUNG_WRG_HOCHDRUCK_MAX_BAR = null;

        /// <summary>Höchste Leistung der R744-Wärmerückgewinnung in kW.</summary>
        public static readonly double? KOPPLUNG_WRG_LEISTUNG_MAX_KW = null;
    }
}
