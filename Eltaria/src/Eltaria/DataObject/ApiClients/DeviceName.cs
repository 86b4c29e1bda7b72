namespace Eltaria.DataObject.ApiClients
{
    /// <summary> Starting from 3.0 it replaces the old nominclature OsType. This enum value has to math the DeviceTypeId stored in db. </summary>
    public enum DeviceName
    {
        /// <summary>
        /// The numeric value must match the DeviceTypeId stored in the database. Droid is 0 and
        /// PowerAutomate is 16, so members can only be appended.
        /// </summary>
        Droid,
        Touch,
        WinPhone,
        SalesForce,
        SalesForce1,
        SharePoint,
        App,
        ApiTester,
        Worker,
        ConsoleApp,
        WorkerExternalAction,
        PublicApi,
        Slider,
        Huawei,
        Teams,
        Newsletter,
        PowerAutomate,
        Mobile,
        Browser
    }
}
