using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Bindeglied Bauteilaufbau - Nachweisfreiheit. Baut die Schichtenfolge aus
    /// einem <see cref="BauteilaufbauModel"/> auf und prueft sie.
    /// </summary>
    public static class NachweisfreiheitCtrl
    {
        /// <summary>
        /// Checks the layer build-up of the model; the edge name and slope in degrees are passed
        /// through unchanged.
        /// </summary>
        public static Nachweisfreiheitsergebnis Pruefen(BauteilaufbauModel m, string rand = null, double? neigungGrad = null)
        {
            return Nachweisfreiheit4108.Pruefen(Beschreibung(m, rand, neigungGrad));
        }

        /// <summary>Aufbau + Baustoffleser; fuer die Prueflaeufe/-seiten geteilt.</summary>
        public static Nachweisfreiheitsaufbau Beschreibung(BauteilaufbauModel m, string rand = null, double? neigungGrad = null)
        {
            // Checked here because the project id decides which material set is read.
            if (m == null) throw new ArgumentNullException(nameof(m));
            // A model with a project id reads materials from the project set, otherwise from the
            // catalogue.
            return Nachweisfreiheitsaufbau.AusAufbau(m, BaustoffLeser(m.ID_Projekt != null), rand, neigungGrad);
        }

        /// <summary>Je Baustoff-Id genau einmal lesen (Katalog- oder Projektsatz).</summary>
        public static Func<int, BaustoffModel> BaustoffLeser(bool projektseite)
        {
            // Each returned reader has its own cache, so a material read once is not read again by
            // that reader.
            var ctrl = new BaustoffCtrl();
            var schon = new Dictionary<int, BaustoffModel>();
            return id =>
            {
                if (!schon.TryGetValue(id, out var b))
                {
                    // A null result is also stored, so a missing id is looked up only once.
                    b = projektseite ? ctrl.LesenProjektsatz(id) : ctrl.LesenKatalogsatz(id);
                    schon[id] = b;
                }
                return b;
            };
        }
    }
}
