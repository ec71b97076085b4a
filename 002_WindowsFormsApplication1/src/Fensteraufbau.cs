namespace WindowsFormsApplication1
{
    /// <summary>
    /// Kennwerte eines Fensters aus einem Katalog-Eintrag. Fehlende Angaben bleiben leer.
    /// <see cref="Fensterkennwerte.IstFensterart"/> sagt, unter welchen Bauteilarten sie erhoben werden.
    /// </summary>
    public sealed record Fensteraufbau(double? Ug, double? Uf, double? GWert, double? Rahmenanteil, double? PsiGlasrand)
    {
        /// <summary>
        /// Ob der Eintrag überhaupt einen der Kennwerte trägt.
        /// </summary>
        public bool Vorhanden => Ug != null || Uf != null || GWert != null || Rahmenanteil != null || PsiGlasrand != null;
    }
}
