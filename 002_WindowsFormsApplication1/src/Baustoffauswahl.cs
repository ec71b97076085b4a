using System.Resources;

namespace WindowsFormsApplication1
{
    /// <summary>Min/Max-Grenzenpaar eines Wertebands (z. B. Lambda).</summary>
    public readonly record struct Wertband(double Min, double Max)
    {
        /// <summary>true, wenn der Wert in die Grenzen fällt — null gilt als nicht anwendbar (immer Treffer).</summary>
        public bool Enthaelt(double? wert) => wert == null || (wert >= Min && wert <= Max);
    }

    /// <summary>
    /// Eintrag einer Baustoffgruppe mit optionalen Wertbändern für Lambda, Rho und Cp.
    /// <see cref="Ressource"/> ist ein Schlüssel im lokalisierten
    /// <c>MyResource.Resource</c>; fehlt ein passender Text, wird <see cref="Wert"/> angezeigt.
    /// </summary>
    public sealed record Baustoffgruppe(string Wert, string Ressource,
        Wertband? Lambda, Wertband? Rho, Wertband? Cp)
    {
        /// <summary>Anzeigename der Baustoffgruppe im aktuellen UI-Culture.</summary>
        public string Anzeigename
        {
            get
            {
                string aus_resourcen = null;
                // A missing resource set is swallowed so that the display still shows a name
                // instead of failing.
                try { aus_resourcen = WindowsFormsApplication1.MyResource.Resource.ResourceManager.GetString(Ressource); }
                catch (MissingManifestResourceException)
                {
                }
                // A null or empty resource text falls back to Wert.
                return !string.IsNullOrEmpty(aus_resourcen) ? aus_resourcen : Wert;
            }
        }
    }
}
