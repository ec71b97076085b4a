using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Fortschrittsmeldung des CEC-Dienstes: ihr Schlüssel und ihre Ersetzungen.
    /// </summary>
    public readonly struct CecFortschritt
    {
        /// <summary>
        /// A null key becomes an empty string and null values become an empty array, so neither
        /// property is ever null.
        /// </summary>
        public CecFortschritt(string schluessel, params string[] werte)
        {
            Schluessel = schluessel ?? "";
            Werte = werte ?? Array.Empty<string>();
        }

        /// <summary>Der Schlüssel der Meldung.</summary>
        public string Schluessel { get; }

        /// <summary>
        /// Die Ersetzungen der Meldung, in ihrer Reihenfolge.
        /// </summary>
        public string[] Werte { get; }
    }
}
