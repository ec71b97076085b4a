/*
 * Holds a construction's identifier and typical values, and resolves its U-value for a given
 * component. Without a component or model, or with NurU set, the stored U is returned; otherwise
 * the value is computed from the model once per key and cached.
 */
namespace WindowsFormsApplication1 {
    using System.Globalization;

    /// <summary>
    /// Kennung eines Aufbaus: Bezeichner plus die dafür
    /// typischen Werte — Wärmedurchgangskoeffizient und Wärmespeicherfähigkeit.
    /// U wird für den Bauteilkontext am Modell berechnet und nach Bauteil gemerkt.
    /// </summary>
    internal sealed record Aufbaukennung(
        int Id,
        string Bezeichner,
        string Bauteilart,
        bool Ungeeignet,
        double? U,
        double? Kapazitaet,
        bool SchichtOhneStoffwert,
        int Folge,
        string Klasse = null,
        IReadOnlyCollection<string> Typgruppen = null,
        bool Ersatz = false,
        BauteilaufbauModel Modell = null,
        bool NurU = false) {

        private readonly Dictionary<string, double?> _jeBauteil = new(StringComparer.Ordinal);

        internal double? UAm(BauteilModel b) {
            if (b == null || Modell == null || NurU)
                return U;
            // The key joins component type, boundary condition and slope rounded to one decimal in
            // invariant culture, so slopes 30.04 and 29.96 both give "30"; a missing slope leaves
            // the last segment empty.
            var schluessel = $"{b.Bauteilart}|{b.Randbedingung}|{(b.Neigung.HasValue ? Math.Round(b.Neigung.Value, 1).ToString(CultureInfo.InvariantCulture) : "")}";
            if (_jeBauteil.TryGetValue(schluessel, out var vorhanden))
                return vorhanden;
            try {
                var s = BauteilaufbauCtrl.KennwerteAmBauteil(Modell, b.Bauteilart, b.Randbedingung, b.Neigung, false);
                return _jeBauteil[schluessel] = s.U_WM2K;
            } catch (Exception) {
                return _jeBauteil[schluessel] = null;
            }
        }
    }
}
