using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 327 (Typaufbauten Innenwand gegen unbeheizt), hier nur mit der Pruefklausel der
    /// Spalte Typaufbau, die nach ihm steht: alle Codes der Saat ohne die der Staffel, die erst
    /// Schritt 328 (<see cref="TypaufbaustaffelSchema"/>) dazunimmt.
    /// </summary>
    public static class TypaufbauUnbeheiztSchema
    {
        /// <summary>Die Pruefklausel der Spalte Typaufbau nach diesem Schritt.</summary>
        public static string KlauselNeu
            => TypaufbauSchema.Klausel(TypaufbauSaattabelle.Alle.Select(t => t.Code)
                .Where(c => !TypaufbauSaattabelle.STAFFEL.ContainsKey(c)));
    }
}
