namespace WindowsFormsApplication1
{
    /// <summary>Ein Luftstrom zwischen zwei Zonen eines Gebäudes (Volumenstrom in m³/h).</summary>
    public class ZonenluftstromModel
    {
        public int ID_ZoneA { get; set; }
        public int ID_ZoneB { get; set; }
        public double Volumenstrom { get; set; }
    }
}
