namespace WindowsFormsApplication1
{
    /// <summary>Woher die Fläche eines Bauteils stammt.</summary>
    internal enum Flaechenherkunft
    {
        /// <summary>Die Fläche, die die Datei am Bauteil nennt.</summary>
        Datei,
        /// <summary>Aus dem Bauteilkörper gerechnet.</summary>
        Koerper,
        /// <summary>Aus der Raumgrenze gerechnet.</summary>
        Raumgrenze,
    }

    /// <summary>Gespeicherte Textwerte der Flächenherkunft und ihre Umwandlung.</summary>
    internal static class FlaechenherkunftWerte
    {
        internal const string DATEI = "DATEI";
        internal const string KOERPER = "KOERPER";
        internal const string RAUMGRENZE = "RAUMGRENZE";

        /// <summary>Der gespeicherte Wert; ohne Herkunft NULL.</summary>
        internal static string? Wert(Flaechenherkunft? h) => h switch
        {
            Flaechenherkunft.Datei => DATEI,
            Flaechenherkunft.Koerper => KOERPER,
            Flaechenherkunft.Raumgrenze => RAUMGRENZE,
            _ => null,
        };
    }
}
