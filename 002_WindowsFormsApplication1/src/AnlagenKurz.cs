namespace WindowsFormsApplication1
{
    /// <summary>
    /// Anlagendaten ohne projektgebundene Eigenschaften
    /// </summary>
    public sealed class AnlagenKurz
    {
        /// <summary>
        /// Bezeichner starts as an empty string, so it is never null on creation.
        /// </summary>
        public int ID;
        public string Bezeichner = "";
    }
}
