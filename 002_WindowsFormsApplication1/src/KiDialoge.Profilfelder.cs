// KiDialoge.cs — Felder des generischen KI-Eingabedialogs.
//
// Die Feldpfade liegen unter `LadeprofilKiSicht.XXX` und `ZapfprofilKiSicht.XXX`.
// Ferienzeiträume liegen unter `ZapfprofilKiSicht.Ferien[].XXX`.

namespace WindowsFormsApplication1
{
    public static partial class KiDialoge
    {
        /// <summary>
        /// Builds a numeric dialog field whose path is the given suffix prefixed with
        /// "LadeprofilKiSicht.", so pfad "X" becomes "LadeprofilKiSicht.X"; leer defaults to false
        /// unless the caller passes true.
        /// </summary>
        internal static KiKern.KiDialogFeld ErzeugeLadeprofilFeld(string name, string pfad, string anzeige, string erl, string einheit, bool leer = false)
        {
            // An empty or null einheit is passed on as null, so "" and null reach the field the
            // same way; all later constructor arguments are fixed null or false.
            return new KiKern.KiDialogFeld(
                name,
                "LadeprofilKiSicht." + pfad,
                anzeige,
                KiKern.KiParameterTyp.Zahl,
                erl,
                string.IsNullOrEmpty(einheit) ? null : einheit,
                leer,
                null,
                null,
                false,
                false,
                null,
                null,
                null);
        }

        /// <summary>
        /// Unlike the other builders, this one forwards the optional min and max as the last two
        /// constructor arguments, and it always passes true in the slot where the others pass leer;
        /// einheit is passed as given, without the empty-to-null mapping used for Ladeprofil
        /// fields.
        /// </summary>
        internal static KiKern.KiDialogFeld ErzeugeZapfprofilZahlFeld(string name, string eigenschaft, string anzeigename, string erlaeuterung, string einheit, double? min, double? max)
        {
            return new KiKern.KiDialogFeld(
                name,
                "ZapfprofilKiSicht." + eigenschaft,
                anzeigename,
                KiKern.KiParameterTyp.Zahl,
                erlaeuterung,
                einheit,
                true,
                null,
                null,
                false,
                false,
                null,
                min,
                max);
        }

        /// <summary>
        /// Date fields get the prefix "ZapfprofilKiSicht.Ferien[]." and always use
        /// KiDialogTexte.ZpgFerienErl as explanation, so every holiday field shares one help text
        /// whatever eigenschaft is.
        /// </summary>
        internal static KiKern.KiDialogFeld ErzeugeFerienFeld(string name, string eigenschaft, string anzeigename)
        {
            // The literal "Zeitraum" goes into the ninth argument, a slot the other three builders
            // leave null.
            return new KiKern.KiDialogFeld(
                name,
                "ZapfprofilKiSicht.Ferien[]." + eigenschaft,
                anzeigename,
                KiKern.KiParameterTyp.Datum,
                KiDialogTexte.ZpgFerienErl,
                null,
                true,
                null,
                "Zeitraum",
                false,
                false,
                null,
                null,
                null);
        }

        /// <summary>
        /// Text counterpart of ErzeugeZapfprofilZahlFeld: same path prefix, but no unit and no
        /// bounds, and the caller decides leer.
        /// </summary>
        internal static KiKern.KiDialogFeld ErzeugeZapfprofilFeld(string name, string eigenschaft, string anzeigename, string erlaeuterung, bool leer)
        {
            return new KiKern.KiDialogFeld(
                name,
                "ZapfprofilKiSicht." + eigenschaft,
                anzeigename,
                KiKern.KiParameterTyp.Text,
                erlaeuterung,
                null,
                leer,
                null,
                null,
                false,
                false,
                null,
                null,
                null);
        }
    }
}
