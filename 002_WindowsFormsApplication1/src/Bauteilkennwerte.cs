namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kennwerte eines Bauteils, auf die sich eine <see cref="Bezugsperiodenwahl"/> bezieht.
    /// Kein Aufrufer liest bisher eines ihrer Felder.
    /// </summary>
    internal sealed class Bauteilkennwerte
    {
    }
}
