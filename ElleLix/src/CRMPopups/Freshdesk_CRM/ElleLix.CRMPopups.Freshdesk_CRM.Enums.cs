namespace ElleLix.CRMPopups.Freshdesk_CRM
{
    /// <summary>
    /// Priority of the ticket. 
    /// This can have one of the following values -> 1 - Low, 2 - Medium, 
    /// 3 - High, 4 - Urgent
    /// </summary>
    public enum PRIORITY_Freshdesk
    {
        /// <summary>
        /// These numbers are the ticket codes, so members must keep them. Zero is not a member.
        /// </summary>
        Low = 1,
        Medium = 2,
        High = 3,
        Urgent = 4
    }

    /// <summary>
    /// Status of the ticket. 
    /// This can have one of the following default values -> 2 - Open, 3 - Pending, 
    /// 4 - Resolved, 5 - Closed. 
    /// Additional ticket values may have been configured in your account.
    /// </summary>
    public enum STATUS_Freshdesk
    {
        /// <summary>
        /// Codes start at 2, so 0 and 1 are not members.
        /// </summary>
        Open = 2,
        Pending = 3,
        Resolved = 4,
        Closed = 5
    }

    /// <summary>
    /// The channel through which the ticket was created. 
    /// This can have one of the following values -> 1 - Email, 2 - Portal, 
    /// 3 - Phone, 7 - Chat, 9 - Feedback Widget, 10 - Outbound Email
    /// </summary>
    public enum SOURCE_Freshdesk
    {
        /// <summary>
        /// The codes are not contiguous; casting 4, 5, 6 or 8 gives an unnamed value.
        /// </summary>
        Email = 1,
        Portal = 2,
        Phone = 3,
        Chat = 7,
        Feedback_Widget = 9,
        Outbound_Email = 10
    }
}
