/*
 * Defines two immutable holders for colour-role data: a named group of Farbrolle entries with a
 * lazily read title, and a record of four strings. Their constructors turn null arguments into
 * empty values.
 */
using System;
using System.Collections.Generic;

#nullable enable

namespace WindowsFormsApplication1.Zeichnung
{
    public sealed class Rollengruppe
    {
        private readonly Func<string> _titel;
        public Rollengruppe(string schluessel, Func<string> titel, IReadOnlyList<Farbrolle> rollen)
        {
            Schluessel = schluessel ?? "";
            _titel = titel;
            // A null list becomes an empty list, so Rollen is never null.
            Rollen = rollen ?? new List<Farbrolle>();
        }
        public string Schluessel { get; }
        /// <summary>
        /// The title is computed again from the delegate on each read; with no delegate, it returns
        /// an empty string.
        /// </summary>
        public string Titel => _titel?.Invoke() ?? "";
        public IReadOnlyList<Farbrolle> Rollen { get; }
    }

    public sealed class Farbrollengabe
    {
        public Farbrollengabe(string schluessel, string name, string gruppe, string vorgabe)
        {
            Schluessel = schluessel ?? "";
            Name = name ?? "";
            Gruppe = gruppe ?? "";
            Vorgabe = vorgabe ?? "";
        }
        public string Schluessel { get; }
        public string Name { get; }
        public string Gruppe { get; }
        public string Vorgabe { get; }
    }
}
