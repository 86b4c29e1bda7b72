namespace Eltaria.DataObject.ForgottenPassword
{
    /// <summary>
    /// A forgotten password demand as listed.
    /// </summary>
    public class ForgottenPwdDemandListItemSdo
    {
    }
}
