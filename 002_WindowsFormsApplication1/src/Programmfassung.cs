/*
 * Finds the running program's version string by trying the informational version attribute, then
 * the file's product version, then the fixed fallback.
 */
namespace WindowsFormsApplication1
{
    /// <summary>Die laufende Fassung des Programms, maschinenlesbar, den
    /// Angaben der Baugruppe entnommen.</summary>
    internal static class Programmfassung
    {
        /// <summary>Notfall, wenn das Programm seine eigene Fassung
        /// nicht ausweisen kann.</summary>
        internal const string NOTFALL = "1.0.0.0";

        internal static string Ermitteln()
        {
            // Uses this class's own assembly when GetEntryAssembly returns null.
            var baugruppe
                = System.Reflection.Assembly.GetEntryAssembly()
                  ?? typeof(Programmfassung).Assembly;
            string? fassung = (System.Reflection.AssemblyInformationalVersionAttribute?)
                System.Attribute.GetCustomAttribute(baugruppe,
                    typeof(System.Reflection.AssemblyInformationalVersionAttribute))
                    is {} eigenschaft
                        ? eigenschaft.InformationalVersion : null;
            if (string.IsNullOrEmpty(fassung))
            {
                // Location can be empty, for instance for an assembly loaded from memory, so both
                // checks guard the call to GetVersionInfo.
                var datei = baugruppe.Location;
                if (!string.IsNullOrEmpty(datei)
                    && System.IO.File.Exists(datei))
                    fassung = System.Diagnostics.FileVersionInfo
                        .GetVersionInfo(datei).ProductVersion?.Trim();
            }
            // An empty or missing product version also ends at NOTFALL.
            return !string.IsNullOrEmpty(fassung) ? fassung!
                   : NOTFALL;
        }
    }
}
