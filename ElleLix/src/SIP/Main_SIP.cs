/*
 * Declares SIP subscription kinds and transport choices; both enums take implicit values from 0 in
 * declaration order.
 */
namespace ElleLix.SIP
{
    using System.Windows.Forms;
    using LogApp;

    public enum SubscriberTypes
    {
        OWN_EXTENSION,
        OTHER_EXTENSION,
        VOICE_MAIL,
        DIALOG
    };

    public enum SIPTransports
    {
        UDP,
        TCP
    };

}
