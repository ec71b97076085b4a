/*
 * Wraps its own array copy as a read-only list whose equality and hash code compare elements in
 * order, so two lists with equal items count as equal.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1.Zeichnung
{
    /// <summary>
    /// Eine unveränderliche Liste unbekannter Länge mit Inhaltsgleichheit.
    /// </summary>
    public sealed class Wertliste<T> : IReadOnlyList<T>, IEquatable<Wertliste<T>>
    {
        private readonly T[] _werte;

        public Wertliste(IEnumerable<T> werte)
        {
            // A null source gives an empty list; otherwise the items are copied, so later changes
            // to the source do not show here.
            _werte = werte == null ? Array.Empty<T>() : new List<T>(werte).ToArray();
        }

        public T this[int i] => _werte[i];
        public int Count => _werte.Length;
        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)_werte).GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _werte.GetEnumerator();

        public bool Equals(Wertliste<T>? andere)
        {
            if (ReferenceEquals(this, andere)) return true;
            // A null argument or a different length is unequal before any element is compared.
            if (andere == null || andere._werte.Length != _werte.Length) return false;
            for (int i = 0; i < _werte.Length; i++)
            {
                if (!EqualityComparer<T>.Default.Equals(_werte[i], andere._werte[i])) return false;
            }
            return true;
        }

        public override bool Equals(object? o) => Equals(o as Wertliste<T>);

        public override int GetHashCode()
        {
            int h = _werte.Length;
            // Starts from the length and folds each element as h*31+hash, with null as 0 and
            // wraparound allowed. For example, ints 1 and 2 give (2*31+1)*31+2 = 1955.
            foreach (T t in _werte) unchecked { h = h * 31 + (t == null ? 0 : t.GetHashCode()); }
            return h;
        }
    }
}
