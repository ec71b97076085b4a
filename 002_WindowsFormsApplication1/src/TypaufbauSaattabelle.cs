using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Tafel der Typaufbauten (Saat): je Code ein <see cref="TypaufbauSaat"/>. Die Saat selbst
    /// (Codes und Schichten) steht nicht im Baum; ohne sie ist die Tafel leer, und <see cref="Zu"/>
    /// antwortet für jeden Code mit null (kein Typaufbau).
    /// </summary>
    internal static class TypaufbauSaattabelle
    {
        /// <summary>Alle Typaufbauten der Saat.</summary>
        internal static IReadOnlyList<TypaufbauSaat> Alle { get; } = Array.Empty<TypaufbauSaat>();

        /// <summary>
        /// Die Staffelwerte je Code eines Typaufbaus der Staffel: Randbedingung, Bauweise, Klasse von,
        /// Klasse bis (Schritt 328). Sie gehören zur Saat und stehen wie sie nicht im Baum.
        /// </summary>
        internal static IReadOnlyDictionary<string, (string Rand, string Bauweise, string Von, string Bis)> STAFFEL { get; }
            = new Dictionary<string, (string, string, string, string)>(StringComparer.Ordinal);

        /// <summary>Die Typaufbauten der Saat, die eine Staffel tragen.</summary>
        internal static IReadOnlyList<TypaufbauSaat> Staffel => Alle.Where(t => t.Code != null && STAFFEL.ContainsKey(t.Code)).ToArray();

        /// <summary>Der Typaufbau zum Code; ohne Eintrag null.</summary>
        internal static TypaufbauSaat Zu(string code)
        {
            return Alle.FirstOrDefault(t => string.Equals(t.Code, code, StringComparison.Ordinal));
        }

        /// <summary>
        /// Der Typaufbau als Aufbaumodell: Kopf aus Code, Bauteilart, Bezeichner und Beschreibung.
        /// <see cref="TypaufbauSchicht"/> trägt keine Werte, daher bleibt die Schichtenliste leer.
        /// </summary>
        internal static BauteilaufbauModel AlsModell(TypaufbauSaat typ)
        {
            if (typ == null) return null;
            return new BauteilaufbauModel
            {
                Bezeichner = typ.Bezeichner,
                Beschreibung = typ.Beschreibung,
                Bauteilart = typ.Bauteilart,
                Typaufbau = typ.Code,
            };
        }
    }
}
