/*
 * Runs a connectivity diagnostic on the device and posts the report to the web API.
 * DiagnoseConnnectivity first fetches test settings from the server and snapshots app, device,
 * display and network details into a DiagInfos. It then times four API calls, each through the
 * typed client and as a raw HTTP request, downloads each test URL and uploads test data to each
 * blob URL for the configured number of tries, and posts the collected results. Progress is
 * reported through OnDiagConnectivityEvent and the end through OnDiagConnectivityFinishedEvent.
 * The run's cancellation token and a step counter live in fields shared by every measuring method,
 * so two runs must not overlap.
 */
using Polly;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Azure.Storage.Blobs.Models;
using Microsoft.Extensions.Logging;
using Azure.Storage.Blobs.Specialized;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Client.Clients;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Moblock;
using Newtonsoft.Json;
using System.Net;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.Diagnostic;
using Eltaria.DataObject.WebAPI.ApiResponses.Diagnostic;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
using Eltaria.Mobile.Common;
using ApplicationInfos = Eltaria.DataObject.Diagnostic.ApplicationInfos;
using ConnectionInfos = Eltaria.DataObject.Diagnostic.ConnectionInfos;
using DeviceInfos = Eltaria.DataObject.Diagnostic.DeviceInfos;
using DisplayInfos = Eltaria.DataObject.Diagnostic.DisplayInfos;

namespace Eltaria.Mobile.Core.Services.DiagnosticService
{
    internal class DiagnosticService : ServiceBase
    {
        /// <summary>
        /// Selects which API call MeasureMethodFromClient times. Its name also becomes the start of
        /// the recorded MethodName, as in "ListChannels - Raw".
        /// </summary>
        private enum Method
        {
            LoadUserContext,
            ListChannels,
            Moblock,
            UgcSettings
        }

        /// <summary>
        /// Token of the current run, set by DiagnoseConnnectivity and read by the measuring
        /// methods' GET calls instead of being passed to them.
        /// </summary>
        private CancellationToken _ct;
        /// <summary>
        /// Step number shown in progress messages. It is reset to 1 at the start of each run and
        /// advanced once per measurement, whether that measurement succeeded or failed.
        /// </summary>
        private int _processNumber;
        private static readonly object Instancelock = new object();

        /// <summary>
        /// This handler is invoked without a null check, so it must be assigned before a run
        /// starts. The same holds for OnDiagConnectivityFinishedEvent.
        /// </summary>
        public DiagConnectivityEventHandler OnDiagConnectivityEvent { get; set; }

        public DiagConnectivityFinishedEventHandler OnDiagConnectivityFinishedEvent { get; set; }

        public DiagUserEventHandler OnDiagUserEvent { get; set; }

        public DiagUserFinishedEventHandler OnDiagUserFinishedEvent { get; set; }

        private static DiagnosticService _instance;

        /// <summary>
        /// Lazily created with the same double-checked lock pattern: an unlocked test, then a
        /// second test inside the lock.
        /// </summary>
        public static DiagnosticService Instance
        {
            get
            {
                if (_instance is null)
                {
                    lock (Instancelock)
                    {
                        if (_instance is null)
                        {
                            _instance = new DiagnosticService();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Steps run strictly in sequence. Settings come first, and a null result or an exception
        /// there ends the run through the finished event. Then come the snapshot, the API timings,
        /// the URL downloads, the blob uploads and finally the post. A failed post is only logged,
        /// and the finished event still fires.
        /// </summary>
        public async Task DiagnoseConnnectivity(CancellationToken ct)
        {
            _ct = ct;
            _processNumber = 1;
            OnDiagConnectivityEvent(this, new DiagEvent("Diagnostic started..."));

            DiagnosticSettingsResponse settings;
            try
            {
                settings = await WebApiHttpClient.Instance
                    .GetAsync<DiagnosticSettingsResponse>("/mobiles/DiagnosticSettings", ct);
                // The loop counts and URL lists below all come from these settings, so nothing can
                // be measured without them.
                if (settings == null)
                {
                    OnDiagConnectivityFinishedEvent(this, new DiagEvent("Diagnostic settings Error."));
                    return;
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException("DiagnoseConnnectivity", ex);
                OnDiagConnectivityFinishedEvent(this, new DiagEvent("Diagnostic settings Error."));
                return;
            }

            #region newInit

            // User and company ids are read from the current user profile, so a user must be
            // loaded before a run.
            var diag = new DiagInfos()
            {
                Type = DiagnosticType.Connectivity,
                UserId = EltariaApp.Instance.CurrentUserProfile.User.Id,
                CompanyId = EltariaApp.Instance.CurrentUserProfile.User.CompanyId,
                ConnectivityInfos = new List<ConnectivityInfos>(),
                ApplicationInfos = GetApplicationInfos(),
                ConnectionInfos = GetConnectionInfos(),
                DeviceInfos = GetDeviceInfos(),
                DisplayInfos = GetDisplayInfos()
            };

            //User
            diag.ConnectivityInfos.AddRange(await MeasureMethod(Method.LoadUserContext, "LoadUserContext", 1));

            //channel
            diag.ConnectivityInfos.AddRange(await MeasureMethod(Method.ListChannels, "ListChannels", 1));

            //Moblock
            diag.ConnectivityInfos.AddRange(await MeasureMethod(Method.Moblock, "Moblock", 1));

            //UGC
            diag.ConnectivityInfos.AddRange(await MeasureMethod(Method.UgcSettings, "Ugc Settings", 1));

            //Urls Prefix
            var i = 1;
            // The full URL list is repeated UrlTry times. With UrlTry 2 and three URLs, six
            // entries are added, with tries 1,1,1,2,2,2. A value of 0 or less adds none.
            while (i <= settings.UrlTry)
            {
                foreach (var url in settings.UrlsToTest)
                {
                    diag.ConnectivityInfos.Add(await MeasureWeb(url, url, i));
                }

                i++;
            }

            //Blob
            i = 1;
            // In each dictionary entry, the key labels the result and the value is the upload URL.
            // Every try uploads 4 MB to every URL, so BlobTry 3 with two URLs means six uploads of
            // 4,000,000 bytes each.
            while (i <= settings.BlobTry)
            {
                foreach (var kp in settings.BlobUrlsToTest)
                {
                    diag.ConnectivityInfos.Add(await MeasureBlob(4, kp.Value, kp.Key, i));
                }

                i++;
            }

            try
            {
                var diagRequest = new DiagnosticRequest { Diagnostic = diag };
                // This post is not given the run's token, so cancelling the run does not stop the
                // upload of the report.
                await WebApiHttpClient.Instance
                    .PostAsync<DiagnosticResponse>("/mobiles/Diagnostic", diagRequest);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException("SendConnectivityDiagnosticAsync", ex);
            }

            OnDiagConnectivityFinishedEvent(this, new DiagEvent("Diagnostic Finished."));

            #endregion
        }

        private DisplayInfos GetDisplayInfos()
        {
            var mainDisplayInfo = Microsoft.Maui.Devices.DeviceDisplay.MainDisplayInfo;
            return new DisplayInfos
            {
                Orientation = mainDisplayInfo.Orientation.ToString(),
                Rotation = mainDisplayInfo.Rotation.ToString(),
                Width = mainDisplayInfo.Width,
                Height = mainDisplayInfo.Height,
                Density = mainDisplayInfo.Density
            };
        }

        private ConnectionInfos GetConnectionInfos()
        {
            return new ConnectionInfos()
            {
                ConnectionProfile = GetConnectionProfiles(),
                NetworkAccess = Microsoft.Maui.Networking.Connectivity.NetworkAccess.ToString()
            };
        }

        /// <summary>
        /// Produces one string per profile in the order the platform lists them, or an empty list
        /// when none is reported.
        /// </summary>
        private List<string> GetConnectionProfiles()
        {
            var list = new List<string>();

            foreach (var connectionProfile in Microsoft.Maui.Networking.Connectivity.ConnectionProfiles)
            {
                list.Add(connectionProfile.ToString());
            }

            return list;
        }

        private ApplicationInfos GetApplicationInfos()
        {
            var appInfos = new ApplicationInfos
            {
                Name = Microsoft.Maui.ApplicationModel.AppInfo.Name,
                PackageName = Microsoft.Maui.ApplicationModel.AppInfo.PackageName,
                Version = Microsoft.Maui.ApplicationModel.AppInfo.VersionString,
                Build = Microsoft.Maui.ApplicationModel.AppInfo.BuildString
            };
            return appInfos;
        }

        private DeviceInfos GetDeviceInfos()
        {
            var deviceInfos = new DeviceInfos()
            {
                Model = Microsoft.Maui.Devices.DeviceInfo.Model,
                Manufacturer = Microsoft.Maui.Devices.DeviceInfo.Manufacturer,
                Name = Microsoft.Maui.Devices.DeviceInfo.Name,
                Version = Microsoft.Maui.Devices.DeviceInfo.VersionString,
                Platform = Microsoft.Maui.Devices.DeviceInfo.Platform.ToString(),
                Idiom = Microsoft.Maui.Devices.DeviceInfo.Idiom.ToString(),
                DeviceType = Microsoft.Maui.Devices.DeviceInfo.DeviceType.ToString()
            };

            // Return the object 
            return deviceInfos;
        }

        /// <summary>
        /// Produces two entries with the same try number, typed client first and then raw, and so
        /// advances the step counter twice.
        /// </summary>
        private async Task<List<ConnectivityInfos>> MeasureMethod(Method method, string addMessage, int tryNumber)
        {
            var result = new List<ConnectivityInfos>();

            result.Add(await MeasureMethodFromClient(method, addMessage, tryNumber, true));
            result.Add(await MeasureMethodFromClient(method, addMessage, tryNumber, false));

            return result;
        }

        /// <summary>
        /// Each case catches its own exception, so the stopwatch still stops and Duration records
        /// the time until the failure. An exception outside the cases is logged by the outer catch,
        /// and the entry is returned with whatever fields were set by then.
        /// </summary>
        private async Task<ConnectivityInfos> MeasureMethodFromClient(Method method, string addMessage, int tryNumber,
            bool useClient)
        {
            // MethodName combines the enum name and the path, as in "Moblock - Client" or "Moblock
            // - Raw".
            var methodSuffix = useClient ? "Client" : "Raw";
            var diag = new ConnectivityInfos
            {
                MethodName = $"{method.ToString()} - {methodSuffix}",
                Try = tryNumber
            };

            addMessage = "";
            OnDiagConnectivityEvent(this,
                new DiagEvent($"Processing STEP {_processNumber} {addMessage}"));

            try
            {
                var sw = Stopwatch.StartNew();
                object result = null;
                switch (method)
                {
                    case Method.LoadUserContext:
                        try
                        {
                            if (useClient)
                            {
                                var request = new UserContextRequest();

                                result = await WebApiHttpClient.Instance
                                    .PostAsync<UserContextResponseExtended>(
                                        "/Users/loadusercontext", request);
                            }
                            else
                            {
                                result = await PostApiRawResult("/Users/loadusercontext", new UserContextRequest());
                            }
                        }
                        catch (Exception ex)
                        {
                            AppLogger.Instance.TrackException("LoadUserContext", ex);
                        }

                        break;

                    case Method.ListChannels:
                        try
                        {
                            if (useClient)
                            {
                                // The typed call asks for page 1 of 50 channels without global
                                // channels. The raw call below sends the bare path without these
                                // query values.
                                var get = new List<KeyValuePair<string, string>>
                                {
                                    new KeyValuePair<string, string>("page", "1"),
                                    new KeyValuePair<string, string>("count", "50"),
                                    new KeyValuePair<string, string>("insertGlobalChannels", "false")
                                };
                                result = await WebApiHttpClient.Instance.GetAsync<IList<ChannelSdo>>(
                                    "/Channels/GetList",
                                    _ct, get);
                            }
                            else
                            {
                                result = await GetApiRawResult("/Channels/GetList");
                            }
                        }
                        catch (Exception ex)
                        {
                            AppLogger.Instance.TrackException("ListAsync", ex);
                        }

                        break;

                    case Method.Moblock:
                        try
                        {
                            if (useClient)
                            {
                                result = await WebApiHttpClient.Instance
                                    .GetAsync<ListMoblocksResponse>("/Moblock/", _ct);
                            }
                            else
                            {
                                result = await GetApiRawResult("/Moblock/");
                            }
                        }
                        catch (Exception ex)
                        {
                            AppLogger.Instance.TrackException("GetAllAsync", ex);
                        }

                        break;

                    case Method.UgcSettings:
                        try
                        {
                            if (useClient)
                            {
                                result = await WebApiHttpClient.Instance
                                    .GetAsync<CreateContentInfosSdo>("/Users/CreateContentInfos", _ct);
                            }
                            else
                            {
                                result = await GetApiRawResult("/Users/CreateContentInfos");
                            }
                        }
                        catch (Exception ex)
                        {
                            AppLogger.Instance.TrackException("GetCreateContentInfos", ex);
                        }

                        break;
                }

                sw.Stop();
                diag.Duration = sw.ElapsedMilliseconds;

                // A typed result is serialised to JSON for the report, while a raw result is
                // already the response body as a string.
                if (useClient)
                {
                    diag.Content = JsonConvert.SerializeObject(result);
                }
                else
                {
                    diag.Content = result.ToString();
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException("MeasureMethod", ex);
            }

            OnDiagConnectivityEvent(this,
                new DiagEvent(
                    $"STEP {_processNumber} processed {addMessage}"));
            // The counter is advanced only after the "processed" event, so the start and end
            // messages of a step show the same number.
            _processNumber++;
            return diag;
        }

        /// <summary>
        /// Downloads the URL with a new HttpClient and stores the whole body as Content. If the
        /// download throws, the exception is logged and Duration and Content stay unset.
        /// </summary>
        private async Task<ConnectivityInfos> MeasureWeb(string url, string addMessage, int tryNumber)
        {
            addMessage = $"- {addMessage} - Try {tryNumber}";
            addMessage = "";

            OnDiagConnectivityEvent(this, new DiagEvent($"Processing STEP {_processNumber} {addMessage}"));

            var diag = new ConnectivityInfos
            {
                MethodName = url,
                Try = tryNumber
            };

            try
            {
                // The timing covers creating the client as well as the full download.
                var sw = Stopwatch.StartNew();

                using (var client = new HttpClient())
                {
                    diag.Content = await client.GetStringAsync(url);
                }

                sw.Stop();
                diag.Duration = sw.ElapsedMilliseconds;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException("MeasureWeb", ex);
            }

            OnDiagConnectivityEvent(this,
                new DiagEvent(
                    $"STEP {_processNumber} processed {addMessage}"));
            _processNumber++;
            return diag;
        }

        /// <summary>
        /// Uploads sizeInMo megabytes to the given URL and records the time and the byte count. If
        /// the upload fails, Duration and Size stay unset, and the step still advances.
        /// </summary>
        private async Task<ConnectivityInfos> MeasureBlob(int sizeInMo, string sasKey, string addMessage, int tryNumber)
        {
            var diag = new ConnectivityInfos
            {
                MethodName = "Blob " + addMessage,
                Try = tryNumber
            };
            addMessage = $"- {addMessage} - Try {tryNumber}";
            addMessage = "";

            OnDiagConnectivityEvent(this,
                new DiagEvent($"Processing STEP {_processNumber} {addMessage}"));

            try
            {
                // Sizes are decimal, so sizeInMo 4 gives 4,000,000 bytes, held in memory as a
                // single array. The product is an int, which stays valid up to a sizeInMo of 2147.
                var size = sizeInMo * 1000000;
                var buffer = Enumerable.Repeat((byte)32, size).ToArray();

                // No credential is passed, so the URL itself must grant write access to the blob.
                var client = new BlockBlobClient(new Uri(sasKey), null);
                // The stopwatch starts after the buffer is built, so Duration covers only the
                // upload.
                var sw = Stopwatch.StartNew();
                await client.UploadAsync(new MemoryStream(buffer));
                sw.Stop();
                diag.Duration = sw.ElapsedMilliseconds;
                diag.Size = (int)size;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException("MeasureBlob", ex);
            }

            OnDiagConnectivityEvent(this,
                new DiagEvent(
                    $"STEP {_processNumber} processed {addMessage}"));
            _processNumber++;
            return diag;
        }

        /// <summary>
        /// Sends a GET through the shared web API client with the run's token. The body is returned
        /// whatever the status code, so an error response appears as content rather than as an
        /// exception.
        /// </summary>
        private async Task<string> GetApiRawResult(string methodPath)
        {
            using var requestMessage = WebApiUtilities.CreateGetRequest(methodPath);
            var client = WebApiUtilities.GetWebApiHttpClient();
            var res = await client.SendAsync(requestMessage, _ct);
            var content = await res.Content.ReadAsStringAsync();
            return content;
        }

        /// <summary>
        /// Same as the raw GET, but the request is built with the object as its body, and the send
        /// does not take the run's token.
        /// </summary>
        private async Task<string> PostApiRawResult(string methodPath, object objectToPost)
        {
            using var requestMessage = WebApiUtilities.CreatePostRequest(methodPath, objectToPost);
            var client = WebApiUtilities.GetWebApiHttpClient();
            var res = await client.SendAsync(requestMessage);
            var content = await res.Content.ReadAsStringAsync();
            return content;
        }
    }
}
