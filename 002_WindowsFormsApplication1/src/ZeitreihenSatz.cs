using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>Benannte Stundenreihen eines Rechenlaufs (Netzbezug, PV-Überschuss, …).</summary>
    public sealed class ZeitreihenSatz
    {
        private readonly Dictionary<string, double[]> _reihen;

        /// <summary>Die Namen werden ohne Rücksicht auf Groß- und Kleinschreibung verglichen.</summary>
        public ZeitreihenSatz(IEnumerable<KeyValuePair<string, double[]>> reihen)
        {
            _reihen = new Dictionary<string, double[]>(StringComparer.OrdinalIgnoreCase);
            foreach (var paar in reihen ?? Array.Empty<KeyValuePair<string, double[]>>())
                if (paar.Key != null) _reihen[paar.Key] = paar.Value;
        }

        /// <summary>Die Reihe mit diesem Namen, sonst null.</summary>
        public double[] Hole(string name) =>
            name != null && _reihen.TryGetValue(name, out var werte) ? werte : null;
    }
}
