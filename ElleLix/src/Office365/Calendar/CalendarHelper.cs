using Microsoft.Exchange.WebServices.Data;

namespace ElleLix.Office365.Calendar
{
    /// <summary>
    /// Holds the Exchange service used for calendars. Setting it to null makes the next use
    /// connect again, as the settings save and the logout do.
    /// </summary>
    public static class CalendarHelper
    {
        public static ExchangeService service = null;
    }
}
