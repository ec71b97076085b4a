namespace WindowsFormsApplication1
{
    public partial class WErzeugerModel
    {
        /// <summary>Die Eingaben der Kälte-Wärme-Kopplung; null, wenn sie nicht bearbeitet wurden.</summary>
        public KopplungEingaben Kopplung { get; set; }
    }
}
