namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Preisszenario, unter dem ein Energieträger in der Szenarioabdeckung und im
    /// Trägerpreissatz geführt wird. Die Aufrufer legen es nur an und reichen es weiter.
    /// </summary>
    public sealed class TraegerpreisSzenario
    {
    }
}
