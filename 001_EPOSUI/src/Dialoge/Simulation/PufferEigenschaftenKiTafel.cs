/*
 * Gives the AI reflective read and write access to the buffer's parameter view, where each key
 * names a public instance property of PufferSpProjektKiSicht and may carry the prefix
 * "Eigenschaften_". Reading yields null whenever no field stand or view is available. Writing
 * demands both, converts the incoming value to the property's type and, for properties whose name
 * starts with "Nutzung", runs the usage check afterwards and restores KlassenSet if that check
 * returns a message.
 */
namespace EPOS.UI.Dialoge.Simulation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Reflection;
    using EPOS.UI.Dienste;
    using WindowsFormsApplication1;
    using WindowsFormsApplication1.MyResource;

    /// <summary>
    /// Die KI liest und setzt das Parameterbild des Puffers über die
    /// Projektsicht, solange ein Feldbestand geladen ist.
    /// </summary>
    public sealed class PufferEigenschaftenKiTafel : IKiFeldtafel
    {
        /// <summary>
        /// Supplies the current field stand; a null result means nothing is loaded, so Lesen
        /// returns null without asking for the view and Setzen throws before touching it.
        /// </summary>
        public Func<PufferEigenschaftenStand> Stand { get; init; }

        /// <summary>Die Sicht auf die geladene Projektzeile.</summary>
        public Func<PufferSpProjektKiSicht> Sicht { get; init; }

        /// <summary>Die Prüfung der Nutzungsbelegung; liefert eine Meldung
        /// oder nichts.</summary>
        public Func<string> NutzungPruefen { get; init; }

        public object Lesen(string schluessel)
        {
            PufferEigenschaftenStand s = Stand?.Invoke();
            PufferSpProjektKiSicht p = s == null ? null : Sicht?.Invoke();
            PropertyInfo pr = Eigenschaft(schluessel);
            return p != null && pr != null ? pr.GetValue(p) : null;
        }

        /// <summary>Der Schlüsselname steht für die Eigenschaft der Sicht —
        /// kommt er mit dem Präfix „Eigenschaften_", wird er ohne das
        /// Präfix gelesen.</summary>
        private static PropertyInfo Eigenschaft(string schluessel)
        {
            if (string.IsNullOrEmpty(schluessel)) return null;
            // The prefix is matched ordinally, so "Eigenschaften_X" and "X" resolve to the same
            // property, and an unknown name yields null.
            string name = schluessel.StartsWith("Eigenschaften_", StringComparison.Ordinal)
                ? schluessel["Eigenschaften_".Length..] : schluessel;
            return typeof(PufferSpProjektKiSicht).GetProperty(
                name, BindingFlags.Public | BindingFlags.Instance);
        }

        public void Setzen(string schluessel, object wert)
        {
            PufferEigenschaftenStand s = Stand?.Invoke()
                ?? throw new InvalidOperationException(Resource.KI_ERZ_KEINE_PROJEKTZEILE);
            PufferSpProjektKiSicht p = Sicht?.Invoke()
                ?? throw new InvalidOperationException(Resource.KI_ERZ_KEINE_PROJEKTZEILE);
            PropertyInfo pr = Eigenschaft(schluessel);
            if (pr == null || !pr.CanWrite)
                throw new InvalidOperationException(Resource.KI_ERZ_KEINE_PROJEKTZEILE);
            bool nutzung = pr.Name.StartsWith("Nutzung", StringComparison.Ordinal);
            // Die bisherige Nutzung, falls die Prüfung den neuen Wert verwirft.
            IReadOnlyList<int> merkeNutzung = s.KlassenSet;
            try
            {
                pr.SetValue(p, Wandeln(wert, pr.PropertyType));
            }
            catch (TargetInvocationException te) when (te.InnerException != null)
            {
                // Reflection wraps exceptions from the setter, so the inner one is rethrown with
                // its stack kept and callers see the setter's own exception type and message.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo
                    .Capture(te.InnerException).Throw();
            }
            if (!nutzung) return;
            string meldung = NutzungPruefen?.Invoke();
            if (string.IsNullOrEmpty(meldung)) return;
            // Puts back the usage set captured before the write, so a rejected value leaves
            // KlassenSet as it was before the exception.
            s.KlassenSet = merkeNutzung;
            throw new InvalidOperationException(meldung);
        }

        private static object Wandeln(object wert, Type ziel)
        {
            Type kern = Nullable.GetUnderlyingType(ziel);
            // Null always maps to null, but an empty string maps to null only for nullable
            // targets, so "" for int? becomes null while "" for string is returned unchanged.
            if (wert == null || (wert is string ls && ls.Length == 0 && kern != null))
                return null;
            Type art = kern ?? ziel;
            if (art.IsInstanceOfType(wert)) return wert;
            if (wert is string t && art != typeof(string))
            {
                // Strings are trimmed and a decimal comma becomes a dot before invariant
                // conversion, so " 3,5" for double? becomes 3.5; for bool, "1" counts as true and
                // any other text goes to bool.Parse.
                t = t.Trim().Replace(',', '.');
                if (art == typeof(bool)) return t == "1" || bool.Parse(t);
            }
            return Convert.ChangeType(
                wert is string ts ? ts.Trim().Replace(',', '.') : wert,
                art, CultureInfo.InvariantCulture);
        }
    }
}
