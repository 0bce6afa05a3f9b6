namespace ElleLix
{
    /// <summary>
    /// A profile (service) in the settings' profile combo box: its number is shown, its id is the
    /// service_Id of appconfig.xml.
    /// </summary>
    public class Comboitem
    {
        public int Id { get; set; }
        public string Number { get; set; }

        public Comboitem(string number, int id)
        {
            Number = number;
            Id = id;
        }

        public override string ToString()
        {
            return Number;
        }
    }
}
