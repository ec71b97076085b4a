/*
 * Computes heat output over electricity input, adding a heating rod's energy to both sides; a
 * denominator that is zero, negative or NaN yields null.
 */
namespace WindowsFormsApplication1
{
  public static class Jahresarbeitszahl
  {
    public static double? MitHeizstab(double waermeWp, double stromWp, double heizstab)
    {
      double nenner = stromWp + heizstab;
      if (!(nenner > 0)) return null;
      return (waermeWp + heizstab) / nenner;
    }

    public static double? Waermepumpe(double waermeWp, double stromWp)
    {
      return MitHeizstab(waermeWp, stromWp, 0.0);
    }
  }
}
