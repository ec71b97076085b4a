using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>Die Zuordnung eingelesener Normwerte zu den Nutzungsprofilen.</summary>
    public static class RaumnutzungNormwerte
    {
        /// <summary>
        /// Der Schlüssel einer Profilnummer: ohne Leerraum, eine ganze Zahl ohne führende Nullen
        /// (<c>" 07 "</c> wie <c>"7"</c>), sonst der Text in Großbuchstaben; <c>null</c> ohne Nummer.
        /// </summary>
        public static string Nummernschluessel(string nummer)
        {
            string n = nummer?.Trim();
            if (string.IsNullOrEmpty(n)) return null;
            return int.TryParse(n, NumberStyles.None, CultureInfo.InvariantCulture, out int zahl)
                ? zahl.ToString(CultureInfo.InvariantCulture)
                : n.ToUpperInvariant();
        }
    }
}
