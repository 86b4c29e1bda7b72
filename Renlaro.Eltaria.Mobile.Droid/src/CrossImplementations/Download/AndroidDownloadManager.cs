/*
 * Queues downloads with the Android system DownloadManager and relays their completion through the
 * app messenger. Download and DownloadAndNotify first check storage permission. When permission is
 * missing they request it, keep the URI in CurrentDownloadManagerParams and return Guid.Empty.
 * Otherwise they enqueue a request and map the system queue id to a new Guid, which goes back to
 * the caller. A main-thread subscription looks up each completed id and queries its status; on
 * success it publishes ReportDownloadCompletedMessage with the local URI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.App;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Messenging.Messages.Download;
using Microsoft.Extensions.Logging;
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Core.CrossPlugins.Download;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.DownloadService;
using Renlaro.Eltaria.Mobile.Droid;
using Eltaria.Mobile.Common;
using Android.Content;
using Android.Database;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Download
{
	public class AndroidDownloadManager : IDownloadManager
	{
		/// <summary>
		/// Holds the URI of the last download put off for permission. It is static, so it is not
		/// tied to this instance, and each deferred call overwrites it.
		/// </summary>
		public static DownloadManagerParams CurrentDownloadManagerParams;

		private readonly Android.App.DownloadManager _downloadManager;

		/// <summary>
		/// Maps system DownloadManager ids to the Guids handed to callers. Entries are added on
		/// enqueue and removed only by CancelDownload.
		/// </summary>
		private IDictionary<long, Guid> _downloadingQueue;

		private MvxSubscriptionToken _androidDownloadCompletedToken;

		public AndroidDownloadManager()
		{
			_downloadManager = (Android.App.DownloadManager)AndroidService.Instance.Context.GetSystemService(Context.DownloadService);
			_downloadingQueue = new Dictionary<long, Guid>();

			// The subscription token is kept in a field for the lifetime of this instance.
			EltariaMvxMessenger.Instance.SubscribeOnMainThread<AndroidReportDownloadCompletedMessage>(ref _androidDownloadCompletedToken, OnDownloadCompleted);
		}

		private void OnDownloadCompleted(AndroidReportDownloadCompletedMessage message)
		{
			// A completion is ignored if its id was not enqueued by this instance or its status is
			// not Successful.
			if (_downloadingQueue.TryGetValue(message.DownloadId, out var postId))
			{
				var query = new Android.App.DownloadManager.Query();
				query.SetFilterById(message.DownloadId);

				var cursor = _downloadManager.InvokeQuery(query);

				if (cursor.MoveToFirst())
				{
					var columnIndex = cursor.GetColumnIndex(Android.App.DownloadManager.ColumnStatus);

					if (cursor.GetInt(columnIndex) == (int)DownloadStatus.Successful)
					{
						var downloadedUri = cursor.GetString(cursor.GetColumnIndex(Android.App.DownloadManager.ColumnLocalUri));
						EltariaMvxMessenger.Instance.Publish(new ReportDownloadCompletedMessage(this, downloadedUri));
					}
				}
			}
		}

		public Task<Guid> Download(string uri)
		{
			if (!AndroidService.Instance.Context.IsStoragePermissionGranted())
			{
				AndroidService.Instance.Context.RequestStoragePermission(Helpers.Permissions.RequestPermissionOrigin.DownloadManager);
				CurrentDownloadManagerParams = new DownloadManagerParams { Uri = uri };

				// Guid.Empty tells the caller that nothing was queued. No mapping is recorded, so
				// there is nothing to cancel later.
				return Task.FromResult(Guid.Empty);
			}

			var parsedUri = Android.Net.Uri.Parse(uri);
			var downloadId = Guid.NewGuid();

			// The file goes to the public Movies directory, in a folder named after the current
			// company, as <company>/<guid>.mp4. A notification shows while it downloads.
			var request = new Android.App.DownloadManager.Request(parsedUri)
				.SetDestinationInExternalPublicDir(
					Android.OS.Environment.DirectoryMovies, 
					$"{EltariaApp.Instance.CurrentCompany.Name}/{downloadId}.mp4")
				.SetNotificationVisibility(DownloadVisibility.Visible);

			request.AllowScanningByMediaScanner();

			var queueId = _downloadManager.Enqueue(request);

			_downloadingQueue.Add(queueId, downloadId);

			return Task.FromResult(downloadId);
		}

		public Task<Guid> DownloadAndNotify(string uri)
		{
			if (!AndroidService.Instance.Context.IsStoragePermissionGranted())
			{
				AndroidService.Instance.Context.RequestStoragePermission(Helpers.Permissions.RequestPermissionOrigin.DownloadManager);
				CurrentDownloadManagerParams = new DownloadManagerParams { Uri = uri };

				return Task.FromResult(Guid.Empty);
			}

			var parsedUri = Android.Net.Uri.Parse(uri);
			var downloadId = Guid.NewGuid();
			var fileName = parsedUri.LastPathSegment;

			// A filename= part of the URI, when present, replaces the last path segment.
			// Everything after filename= up to the end of the string is taken, so for
			// .../get?filename=report.pdf the file is report.pdf.
			const string pattern = "filename=(.*)";
			var regex = new Regex(pattern);
			var match = regex.Match(uri);
			if (match.Success)
			{
				fileName = match.Groups[1].Value;
			}

			var request = new Android.App.DownloadManager.Request(parsedUri)
				.SetDestinationInExternalPublicDir(
					Android.OS.Environment.DirectoryDownloads, 
					$"{EltariaApp.Instance.CurrentCompany.Name}/{fileName}")
				.SetNotificationVisibility(DownloadVisibility.VisibleNotifyCompleted);

			request.AllowScanningByMediaScanner();

			var queueId = _downloadManager.Enqueue(request);

			_downloadingQueue.Add(queueId, downloadId);

			return Task.FromResult(downloadId);
		}

		public Task CancelDownload(Guid downloadId)
		{
			// When no entry matches, FirstOrDefault returns a default pair (key 0, Guid.Empty),
			// which the comparison below detects. An unknown Guid therefore does nothing.
			var queueId = _downloadingQueue.FirstOrDefault(k => k.Value == downloadId);

			if (!queueId.Equals(new KeyValuePair<long, Guid>()))
			{
				_downloadManager.Remove(queueId.Key);
				_downloadingQueue.Remove(queueId.Key);
			}

			return Task.CompletedTask;
		}
	}

	public class DownloadManagerParams
	{
		public string Uri { get; set; }
	}
}
