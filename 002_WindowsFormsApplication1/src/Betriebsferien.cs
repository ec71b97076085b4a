namespace WindowsFormsApplication1
{
    /// <summary>
    /// Zeitraum builds a new Ferienzeitraum on every read, from unchecked Von and Bis.
    /// </summary>
    public sealed record Betriebsferien(string Name, int Von, int Bis)
    {
        /// <summary>
        /// Wandelt den [Von, Bis]-Zeitraum in ein Ferienzeitraum-Objekt um.
        /// </summary>
        public Ferienzeitraum Zeitraum => new Ferienzeitraum(Von, Bis);
    }
}
