namespace Eltaria.DataObject.ForgottenPassword
{
    /// <summary>
    /// A forgotten password demand in detail.
    /// </summary>
    public class ForgottenPwdDemandDetailSdo
    {
    }
}
