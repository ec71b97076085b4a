using WindowsFormsApplication1;

namespace EPOS.UI.Bausteine;

public static partial class Katalogladung
{
    /// <summary>
    /// Die Vergleichsparameter als abgeschirmter Weg: ein Fehler geht an <paramref name="melden"/>,
    /// der Satz hat dann keine Werte. Ohne Weg keiner.
    /// </summary>
    public static Func<string, IReadOnlyList<Parameterwert>>? Vergleichsgabe(
        Func<string, IReadOnlyList<Parameterwert>>? vergleichsparameter, Action<string> melden)
    {
        if (vergleichsparameter is null) return null;
        return bezeichner =>
        {
            try { return vergleichsparameter(bezeichner) ?? Array.Empty<Parameterwert>(); }
            catch (Exception ex)
            {
                melden?.Invoke(Text(SATZ_NICHT_GELESEN, bezeichner, ex));
                return Array.Empty<Parameterwert>();
            }
        };
    }

}
