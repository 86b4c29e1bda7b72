using System.Threading.Tasks;
using Eltaria.Mobile.Core.CrossPlugins.SecureStorage;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Storage
{
    /// <summary>
    /// The secure store of the app's earlier versions (Xamarin.Essentials), which Core reads once a
    /// key to move its value into the current store.
    /// </summary>
    public class LegacySecureStorage : ILegacySecureStorage
    {
        public Task<string> GetAsync(string key)
        {
            return global::Xamarin.Essentials.SecureStorage.GetAsync(key);
        }

        public void Remove(string key)
        {
            global::Xamarin.Essentials.SecureStorage.Remove(key);
        }

        public void RemoveAll()
        {
            global::Xamarin.Essentials.SecureStorage.RemoveAll();
        }
    }
}
