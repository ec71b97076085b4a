namespace WindowsFormsApplication1
{
    /// <summary>Datenblattpunkt einer R744-Wärmepumpe.</summary>
    public readonly record struct WaermepumpeR744Datenblattpunkt(
        double QuelleC,
        double VorlaufC,
        double RuecklaufC,
        double HeizleistungKw,
        double Cop);
}
