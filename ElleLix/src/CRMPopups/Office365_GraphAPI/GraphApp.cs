/*
 * Declares an empty internal class with no state or behavior.
 */
using Microsoft.Identity.Client;
using System.Collections.Concurrent;
using System.Security.Claims;

namespace ElleLix.CRMPopups.Office365_GraphAPI
{
    class GraphApp
    {
    }
}
