/*
 * Computes each building's demand result for a variant once and caches it per VariantenDaten
 * instance and building id, so every report part asking for the same building reads the same
 * object. Sammle walks the base variants beforehand to fill that cache for their VDI 6007
 * buildings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Gemeinsame Kapselung der Gebäudebilanz im Bericht: Liste, Zonennachweis, Text und Prüfung
    /// lesen aus demselben gespeicherten Ergebnis.
    /// </summary>
    internal static class Gebaeudebilanzsammlung
    {
        /// <summary>Zwischenspeicher der Ergebnisse je VariantenDaten-Objekt und Gebäude.</summary>
        private static readonly ConditionalWeakTable<VariantenDaten, Dictionary<int, GebaeudeBedarfErgebnis>> _merk
            = new ConditionalWeakTable<VariantenDaten, Dictionary<int, GebaeudeBedarfErgebnis>>();

        /// <summary>
        /// Returns the cached entry if present; otherwise computes, stores and returns it. The
        /// result is null for invalid input, an unknown building, an exception, an unsuccessful
        /// result or a missing Bilanz.
        /// </summary>
        internal static GebaeudeBedarfErgebnis Ergebnis(VariantenDaten stamm, int idGebaeude)
        {
            if (stamm == null || stamm.IdProjekt <= 0 || idGebaeude <= 0) return null;
            // The weak table creates the dictionary on first use and lets it go once the
            // VariantenDaten object is no longer referenced.
            var merk = _merk.GetValue(stamm,
                _ => new Dictionary<int, GebaeudeBedarfErgebnis>());
            // Locking the per-variant dictionary keeps concurrent callers from computing the same
            // building twice or corrupting the dictionary.
            lock (merk)
            {
                if (merk.TryGetValue(idGebaeude, out GebaeudeBedarfErgebnis vorhanden))
                    return vorhanden;
                GebaeudeBedarfErgebnis ergebnis = null;
                try
                {
                    // Without a Projekt, climate region 0 is passed on.
                    int klima = stamm.Projekt != null ? stamm.Projekt.m_ID_Klimaregion : 0;
                    var pg = new ProjektGebaeudeCtrl();
                    pg.ReadAll(stamm.IdProjekt);
                    // The loop stops at the first row with a matching building id.
                    for (int i = 0; i < pg.rows && ergebnis == null; i++)
                    {
                        if (pg.items[i].ID_Gebaeude == idGebaeude)
                            ergebnis = GebaeudeBedarfCtrl.Rechnen(
                                stamm.IdProjekt, klima, pg.items[i], null);
                    }
                }
                catch (Exception) { ergebnis = null; }
                if (ergebnis != null && (!ergebnis.Erfolgreich || ergebnis.Bilanz == null))
                    ergebnis = null;
                // Null is cached too, so a failed building is not recomputed; later calls return
                // null straight from the lookup.
                merk[idGebaeude] = ergebnis;
                return ergebnis;
            }
        }

        /// <summary>Berechnet die Gebäudebilanz aller VDI-6007-Gebäude der Stammvariante vorab.</summary>
        internal static void Sammle(BerichtsDaten daten)
        {
            if (daten?.Varianten == null) return;
            foreach (VariantenDaten v in daten.Varianten)
            {
                // Only base variants that carry building results are pre-computed.
                if (v == null || !v.IstStamm || v.Ergebnis?.Gebaeude == null) continue;
                foreach (ErgebnisGebaeudeModel g in v.Ergebnis.Gebaeude)
                {
                    // The return value is dropped; the call only fills the cache.
                    if (g != null && g.IstVdi6007)
                        Ergebnis(v, g.ID_Gebaeude);
                }
            }
        }
    }
}
