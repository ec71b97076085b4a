/*
 * Rewrites line breaks: Normalisieren turns each "\r\n" or "\n" into the platform newline, and
 * Einzeilig turns every break into a space. Null or empty input is returned unchanged.
 */
using System;
using System.Linq;
namespace  WindowsFormsApplication1
{
    public static  class Zeilenumbruch
    {
        public static string Normalisieren(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            return text
                .Replace("\r\n", "\n")   // erst normalisieren
                .Replace("\n", Environment.NewLine); // dann Plattform-Standard
        }

        public static string Einzeilig(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            string einZeiler = text.Replace("\r\n", "\n")
            .Replace("\r", "\n")
            .Replace("\n", " ");
            // This loops because one pass only halves runs of spaces: "a    b" becomes "a  b",
            // then "a b".
            while (einZeiler.Contains("  "))
                einZeiler = einZeiler.Replace("  ", " ");
            return einZeiler.Trim();
        }
    }
}
