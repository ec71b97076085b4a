using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Sitzungs-Filterstand je Katalog. Der Stand gehoert der Sitzung, nicht
    /// der Fensterinstanz, und wird pro Katalog gehalten.
    /// </summary>
    public static class Katalogfilterregister
    {
        /// <summary>
        /// One lock guards every lookup, insert and clear, so concurrent callers asking for the
        /// same catalog always receive the same state instance.
        /// </summary>
        private static readonly object _schloss = new object();
        private static readonly Dictionary<string, Katalogfilterstand>
            _staende = new Dictionary<string, Katalogfilterstand>(StringComparer.Ordinal);

        /// <summary>Der Stand zu einem Katalog — wird bei Bedarf angelegt und bleibt.</summary>
        public static Katalogfilterstand Stand(Anlagenart art)
        {
            // The key is "ANLAGE_" plus the enum name, so this and Stand("ANLAGE_" + name) share
            // one state.
            return Stand("ANLAGE_" + art.ToString());
        }

        public static Katalogfilterstand Stand(string katalog)
        {
            // A null catalog is stored under the empty key, so null and "" share one state.
            string k = katalog ?? "";
            lock (_schloss)
            {
                Katalogfilterstand st;
                if (!_staende.TryGetValue(k, out st))
                {
                    st = new Katalogfilterstand();
                    _staende[k] = st;
                }
                return st;
            }
        }

        /// <summary>True, wenn zu diesem Katalog bereits ein Sitzungsstand besteht.</summary>
        public static bool Bekannt(Anlagenart art)
        {
            return Bekannt("ANLAGE_" + art.ToString());
        }

        public static bool Bekannt(string katalog)
        {
            lock (_schloss) { return _staende.ContainsKey(katalog ?? ""); }
        }

        /// <summary>Leert das Register.</summary>
        public static void Leeren()
        {
            // States already handed out stay with their holders, but the next Stand call creates a
            // fresh one.
            lock (_schloss) { _staende.Clear(); }
        }
    }
}
