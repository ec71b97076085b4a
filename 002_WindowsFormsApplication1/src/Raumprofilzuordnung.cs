using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>Die Zuordnung der Raumnutzungsprofile zu Räumen und Zonen und ihre Texte.</summary>
    internal static class Raumprofilzuordnung
    {
        /// <summary>
        /// Der Ressourcentext zum Schlüssel, mit den Werten in seinen Platzhaltern;
        /// <c>null</c>, wenn die Ressourcen den Schlüssel nicht führen.
        /// </summary>
        internal static string Ressource(string schluessel, params string[] werte)
        {
            string muster = string.IsNullOrEmpty(schluessel) ? null : Resource.ResourceManager.GetString(schluessel, Resource.Culture);
            if (muster == null || werte == null || werte.Length == 0) return muster;
            try { return string.Format(CultureInfo.CurrentCulture, muster, werte); }
            catch (FormatException) { return muster; }
        }

        /// <summary>Die Gründe einer Zuordnung als Kurzform: ihre Texte, durch Semikolon getrennt; ohne Gründe leer.</summary>
        internal static string Begruendungstext(IEnumerable<Raumprofilgrund> gruende) =>
            gruende == null ? "" : string.Join("; ", gruende.Where(g => g != null).Select(g => g.Text));
    }
}
