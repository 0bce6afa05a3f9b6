/*
 * Chooses whether a CRM search covers contacts, accounts or both.
 */
namespace ElleLix.CRMPopups
{
    public enum SearchEntityTypes
    {
        Contacts = 0,
        Accounts = 1,
        Both = 2
    }
}
