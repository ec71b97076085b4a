namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Die Taten des Flächensteckbriefs.</summary>
public enum FlaechensteckbriefSchritt
{
    /// <summary>Die Fläche als neues Bauteil anlegen.</summary>
    Anlegen,
    /// <summary>Die Fläche an ein vorhandenes Bauteil anhängen.</summary>
    Anhaengen,
    /// <summary>Den letzten Schritt zurücknehmen.</summary>
    Zuruecknehmen,
}
