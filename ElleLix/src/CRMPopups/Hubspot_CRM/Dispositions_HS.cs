/*
 * Holds one call disposition entry as deserialized from the disposition list request.
 */
namespace ElleLix.CRMPopups.Hubspot_CRM
{
    public class Dispositions_HS
    {
        public string id { get; set; }
        public string label { get; set; }
        public bool deleted { get; set; }

    }
}
