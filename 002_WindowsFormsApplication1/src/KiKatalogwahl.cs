/*
 * Describes a catalogue-selection mask with a "select all" flag and a chosen-count field, and
 * binds both to the callbacks of a KiKatalogwahlQuelle. Zugaenge wraps each field in a
 * KiFeldzugang, and both share one status text from Stand. Every count is read through Zahl, so a
 * missing or failing callback counts as zero.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using KiKern;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Any of these callbacks may be null; Zahl treats a null count as 0.
    /// </summary>
    public sealed class KiKatalogwahlQuelle
    {
        // Wie viele Elemente derzeit sichtbar sind.
        public Func<int> Sichtbar { get; set; }

        // Wie viele davon gewählt sind.
        public Func<int> Gewaehlt { get; set; }

        // Alles sichtbare wählen oder abwählen.
        public Action<bool> AlleSetzen { get; set; }
    }

    public static class KiKatalogwahl
    {
        public const string MASKENNAME = "Katalogwahl";
        public const string FELD_ALLE = "katalog_alle_waehlen";
        public const string FELD_GEWAEHLT = "katalog_gewaehlt";

        /// <summary>
        /// Each get builds a new field object.
        /// </summary>
        public static KiDialogFeld FeldAlle
        {
            get
            {
                return new KiDialogFeld(
                    FELD_ALLE, "Katalogwahl.Alle", MyResource.Resource.KI_KATALOGWAHL_ALLE_NAME, KiParameterTyp.Wahr,
                    MyResource.Resource.KI_KATALOGWAHL_ALLE_ERL, null, false, null, null, false, true, null, null, null);
            }
        }

        public static KiDialogFeld FeldGewaehlt
        {
            get
            {
                return new KiDialogFeld(
                    FELD_GEWAEHLT, "Katalogwahl.Gewaehlt", MyResource.Resource.KI_KATALOGWAHL_ZAHL_NAME, KiParameterTyp.Zahl,
                    MyResource.Resource.KI_KATALOGWAHL_ZAHL_ERL, null, true, null, null, true, true, null, null, null);
            }
        }

        public static KiDialog Dialog
        {
            get
            {
                return new KiDialog(MASKENNAME, MyResource.Resource.KI_KATALOGWAHL_MASKE, new[] { FeldAlle, FeldGewaehlt }, null, null);
            }
        }

        /// <summary>
        /// Both numbers use the current culture's grouping, so for example 1234 becomes "1,234"
        /// under en-US.
        /// </summary>
        public static string Stand(int gewaehlt, int sichtbar)
        {
            return string.Format(CultureInfo.CurrentCulture, MyResource.Resource.KI_KATALOGWAHL_STAND,
                gewaehlt.ToString("N0", CultureInfo.CurrentCulture), sichtbar.ToString("N0", CultureInfo.CurrentCulture));
        }

        public static IReadOnlyList<KiFeldzugang> Zugaenge(KiKatalogwahlQuelle quelle)
        {
            if (quelle == null) throw new System.ArgumentNullException("quelle");

            // The lambda reads the source again on every call, so the text always shows current
            // counts.
            var stand = new Func<string>(() => KiKatalogwahl.Stand(KiKatalogwahl.Zahl(quelle.Gewaehlt), KiKatalogwahl.Zahl(quelle.Sichtbar)));

            // Setzen stays null when AlleSetzen is null, which makes the flag read-only; any value
            // that is not a bool is passed on as false.
            var alle = new KiFeldzugang(FeldAlle,
                () =>
                {
                    var sichtbar = KiKatalogwahl.Zahl(quelle.Sichtbar);
                    // With 0 visible the flag is false even though 0 are chosen; with 5 visible
                    // and 5 chosen it is true.
                    return sichtbar > 0 && KiKatalogwahl.Zahl(quelle.Gewaehlt) >= sichtbar;
                },
                quelle.AlleSetzen == null ? (Action<object>)null : w => quelle.AlleSetzen(w is bool && (bool)w),
                typeof(bool))
            {
                Begleitend = true,
                Rueckmeldung = stand
            };

            // The count field has no setter, so it is read-only, and reading it yields the status
            // text.
            var gewaehlt = new KiFeldzugang(FeldGewaehlt, stand) { Begleitend = true };

            return new[] { alle, gewaehlt };
        }

        private static int Zahl(Func<int> lieferant)
        {
            if (lieferant == null) return 0;
            // A negative count is clamped to 0, and an exception also yields 0.
            try { return System.Math.Max(0, lieferant()); } catch (System.Exception) { return 0; }
        }
    }
}
