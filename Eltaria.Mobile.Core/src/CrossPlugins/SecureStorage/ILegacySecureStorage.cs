/*
 * Reads and removes string values by key in a legacy secure store.
 */
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.CrossPlugins.SecureStorage
{
    public interface ILegacySecureStorage
    {
        Task<string> GetAsync(string key);

        void Remove(string key);

        void RemoveAll();
    }
}
