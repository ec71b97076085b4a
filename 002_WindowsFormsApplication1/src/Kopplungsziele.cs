/*
 * Sorts a plant's coupling targets into a heat list and a cold list by their Kopplungsseite text.
 * Hinzufuegen appends to a list, while the single-target setters replace the whole list, so
 * setting one after adding discards the earlier targets.
 */
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Kopplungsziele einer Anlage: Wärmeziele und Kälteziele.
    /// </summary>
    public sealed class Kopplungsziele
    {
        private readonly List<Z_AnlageSenkeModel> _waerme = new List<Z_AnlageSenkeModel>();
        private readonly List<Z_AnlageSenkeModel> _kaelte = new List<Z_AnlageSenkeModel>();

        /// <summary>Alle Wärmeziele</summary>
        public IReadOnlyList<Z_AnlageSenkeModel> Waermeziele => _waerme;
        /// <summary>Alle Kälteziele</summary>
        public IReadOnlyList<Z_AnlageSenkeModel> Kaelteziele => _kaelte;

        // Einzel-Properties = erstes Ziel
        public Z_AnlageSenkeModel Waermeziel
        {
            get => _waerme.Count > 0 ? _waerme[0] : null;
            // Setting null empties the list, and setting a target makes it the only heat target.
            set { _waerme.Clear(); if (value != null) _waerme.Add(value); }
        }
        public Z_AnlageSenkeModel Kaelteziel
        {
            get => _kaelte.Count > 0 ? _kaelte[0] : null;
            set { _kaelte.Clear(); if (value != null) _kaelte.Add(value); }
        }

        public void Hinzufuegen(Z_AnlageSenkeModel z)
        {
            if (z == null) return;
            // Matching is exact and case-sensitive, so a target whose side is any other text, such
            // as "waerme", is dropped without notice.
            if (z.Kopplungsseite == "WAERME") _waerme.Add(z);
            else if (z.Kopplungsseite == "KAELTE") _kaelte.Add(z);
        }

        /// <summary>
        /// Needs at least one target on each side, while Leer holds only when both lists are empty.
        /// </summary>
        public bool Vollstaendig => Waermeziel != null && Kaelteziel != null;
        public bool Leer => Waermeziel == null && Kaelteziel == null;
    }
}
