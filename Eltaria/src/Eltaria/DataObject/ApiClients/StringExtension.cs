using Eltaria.DataObject.Extensions;

namespace Eltaria.DataObject.ApiClients
{
    public static class StringExtension
    {
        /// <summary>
        /// convert the DeviceName Enum from it's string name inside safely
        /// </summary>
        /// <param name="str">[Nullable] suppose that we've setup an enum with name to constant</param>
        /// <returns>[Nullable] if failed to get it it returns null</returns>
        public static DeviceName? ToDeviceNameEnum(this string str) => str.ToEnumSafe<DeviceName>(true);
    }
}
