/*
 * Declares a callback that receives one GenericContactUser and returns nothing.
 */
namespace ElleLix.Office365
{

    #region Start Delegate Initializations

    public delegate void DelegateOnContactSearched(GenericContactUser user);

    #endregion End Delegate Initializations

}
