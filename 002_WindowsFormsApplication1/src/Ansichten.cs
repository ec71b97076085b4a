/*
 * Provides two shared string constants so callers need not repeat the literals.
 */
namespace WindowsFormsApplication1
{
    public static class Ansichten
    {
        public const string Varianten = "VARIANTEN";
        public const string BerichteKosten = "BERICHTE_KOSTEN";
    }
}
