/*
 * Two immutable result types describe writing files into a folder. Musterdatei holds one file's
 * name, state, message and lock flag, and Musterbefund gathers these with a folder-level error.
 * Musterbefund recomputes its summary properties from those fields on every access.
 */
using System;
using System.ComponentModel.Design;
using System.IO.Compression;
using System.Data;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    public sealed class Musterdatei
    {
        public bool Gesperrt { get; }

        internal Musterdatei(string datei, Musterzustand zustand, string meldung, bool gesperrt = false)
        {
            Datei = datei;
            Zustand = zustand;
            // A null message becomes an empty string, so the Length checks in
            // Musterbefund.Meldungen never see null.
            Meldung = meldung ?? "";
            Gesperrt = gesperrt;
        }

        public string Datei { get; }
        public Musterzustand Zustand { get; }
        public string Meldung { get; }

        public override string ToString()
            => Datei + ": " + Zustand;
    }

    public sealed class Musterbefund
    {
        public string Ordner { get; }
        public IReadOnlyList<Musterdatei> Dateien { get; }

        public string Ordnerfehler { get; }

        /// <summary>
        /// Die Arbeit ist in Ordnung.
        /// </summary>
        public bool Erfolg => Ordnerfehler.Length == 0 && Dateien.All(d =>
            d.Zustand == Musterzustand.Erzeugt || d.Zustand == Musterzustand.Unveraendert);

        /// <summary>
        /// A file in state Geschrieben counts neither as success nor as error, so Erfolg and
        /// Schreibfehler can both be false.
        /// </summary>
        public bool Schreibfehler => Ordnerfehler.Length > 0
                                     || Dateien.Any(d => d.Zustand == Musterzustand.Fehler);

        /// <summary>
        /// Builds a new list on each access, in the same order as Dateien.
        /// </summary>
        public IReadOnlyList<string> Geschrieben
            => Dateien.Where(d => d.Zustand == Musterzustand.Geschrieben)
                      .Select(d => d.Datei)
                      .ToList();

        public IReadOnlyList<string> Meldungen
        {
            get
            {
                var listeNachricht = new List<string>();
                // The folder error comes first, then file messages in list order; files with empty
                // messages are skipped.
                if (Ordnerfehler.Length > 0)
                    listeNachricht.Add(Ordnerfehler);
                listeNachricht.AddRange(
                    Dateien.Where(d => d.Meldung.Length > 0)
                           .Select(d => d.Meldung));
                return listeNachricht;
            }
        }

        /// <summary>
        /// Yields an empty string when there are no messages.
        /// </summary>
        public string Meldung => string.Join(Environment.NewLine, Meldungen);

        internal Musterbefund(string ordner, IReadOnlyList<Musterdatei> dateien, string ordnerfehler)
        {
            Ordner = ordner ?? "";
            // Null arguments become empty values, so the derived properties need no null checks.
            Dateien = dateien ?? Array.Empty<Musterdatei>();
            Ordnerfehler = ordnerfehler ?? "";
        }
    }
}
