/*
 * Checks core mobile services on their own: the retry policies and the path they put on a replayed
 * request, the cache wrapper on an API read, phone number parsing per region, and the pre-key
 * store used with the Signal protocol. Each test calls a shared singleton or static helper
 * directly and checks what comes back. The pre-key store is shared state, so that test clears it
 * before storing its own keys.
 */
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.PhoneNumbers;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.SignalProtocol;
using libsignal.ecc;
using libsignal.state;
using Xunit;

namespace Eltaria.Tests
{
    public class CoreServicesTests
    {
        [Fact]
        public async Task RetryWithFallback_TriesOncePlusEachRetry_ThenGivesAnEmptyResult()
        {
            // Counts calls to the delegate, so the number of attempts can be checked after the
            // policy gives up.
            var tries = 0;

            // With two retries and no delay, the delegate runs 1 + 2 = 3 times. The fallback then
            // gives an empty list instead of the exception.
            var result = await RetryPolicyHelper.GetStandardWithFallback<List<string>>(nbRetries: 2, delayBetweenRetries: 0)
                .ExecuteAsync(() =>
                {
                    tries++;
                    throw new HttpRequestException("server down");
                });

            Assert.Equal(3, tries);
            Assert.Empty(result);

            tries = 0;
            // GetStandard has no fallback, so after 1 + 1 = 2 tries the HttpRequestException
            // escapes to the caller.
            await Assert.ThrowsAsync<HttpRequestException>(() => RetryPolicyHelper.GetStandard(1, 0)
                .ExecuteAsync(() => { tries++; throw new HttpRequestException("server down"); }));
            Assert.Equal(2, tries);
        }

        [Fact]
        public async Task ApiOnlyRead_WithACachedValue_EndsWithTheApisError()
        {
            // In ApiOnly mode the cached value must not be emitted, so the API observable's error
            // is expected to end the sequence.
            var read = Observable.Throw<string>(new HttpRequestException("server down"))
                .WithCache("test", _ => Task.FromResult("cached"), (_, _) => Task.CompletedTask, returnMode: GetRequestReturnMode.ApiOnly);

            // The timeout keeps the test from hanging if the sequence never ends; a
            // TimeoutException would then fail the message check.
            var error = await Record.ExceptionAsync(() => read.Timeout(TimeSpan.FromSeconds(5)).ToTask());

            Assert.Equal("server down", error?.Message);
        }

        [Fact]
        public void ReplayedRequest_CarriesItsTryCountInTheQuery()
        {
            // A try count of 0 leaves the path unchanged. Otherwise tryCount is added with ? or &,
            // depending on whether the path already has a query.
            Assert.Equal("api/posts", RetryPolicyHelper.FormatPath("api/posts", 0));
            Assert.Equal("api/posts?tryCount=2", RetryPolicyHelper.FormatPath("api/posts", 2));
            Assert.Equal("api/posts?lang=fr&tryCount=1", RetryPolicyHelper.FormatPath("api/posts?lang=fr", 1));
        }

        [Fact]
        public void PhoneNumbers_AreReadAndCheckedPerRegion()
        {
            var service = PhoneNumbersService.Instance;

            // Regions come back as tuples of region code, calling prefix and flag emoji.
            Assert.Contains(("FR", "+33", "\U0001F1EB\U0001F1F7"), service.GetSupportedRegions());
            Assert.Equal("FR", service.GetRegionCodeForExistingNumber("+33612345678"));
            // The national format with spaces is accepted for the region given.
            Assert.True(service.IsValidPhoneNumber("06 12 34 56 78", "FR"));
            // A number in international format counts as valid even when its prefix is not that of
            // the region passed.
            Assert.True(service.IsValidPhoneNumber("+14155552671", "FR"));
            Assert.False(service.IsValidPhoneNumber("0612", "FR"));
            Assert.Null(service.GetRegionCodeForExistingNumber("not a number"));
        }

        [Fact]
        public void UsedPreKey_IsNoLongerFound_ButItsIdIsNeverGivenAgain()
        {
            var store = SignalProtocolService.Instance;
            // Clears the shared store so that keys or counters from earlier tests do not count
            // here.
            store.RemovePreKeys();
            var keys = Enumerable.Range(0, 3).Select(i => new PreKeyRecord((uint)i, Curve.generateKeyPair())).ToList();
            keys.ForEach(k => store.StorePreKey(k.getId(), k));

            // Removes key 1 only; ids 0 and 2 stay in the store.
            store.RemovePreKey(1);

            Assert.False(store.ContainsPreKey(1));
            Assert.Null(store.LoadPreKey(1));
            Assert.Equal(keys[2].getKeyPair().getPublicKey().serialize(), store.LoadPreKey(2).getKeyPair().getPublicKey().serialize());
            var state = store.GetPreKeyStoreState();
            // After three stores and one removal there are 2 unused keys out of 3 in total. The
            // next id stays 3, so the removed id 1 is not handed out again.
            Assert.Equal((2, 3, 3u), (state.UnusedCount, state.TotalCount, state.NextPreKeyId));
        }
    }
}
