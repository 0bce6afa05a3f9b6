// A plain stand-in for the Google Data (GData) .NET client (Google.GData.Extensions), used by ElleLix.
namespace Google.GData.Extensions
{
    public class Name
    {
        public string FullName { get; set; }

        public string GivenName { get; set; }

        public string FamilyName { get; set; }
    }

    public class PhoneNumber
    {
        public string Value { get; set; }

        public string Label { get; set; }

        public string Rel { get; set; }
    }

    public class EMail
    {
        public string Address { get; set; }
    }
}
