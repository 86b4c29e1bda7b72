/*
 * Gives a message a command that opens its attached document. The command asks ChatService for a
 * download URL for the file. It then opens that URL either in the in-app PDF viewer or in the web
 * browser, depending on the file extension and the URL.
 */
using MvvmCross.Commands;
using Newtonsoft.Json;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Push;
using Eltaria.Mobile.Common.Enums;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Controls.MessageField;
using Eltaria.Mobile.Core.Helpers.LinkHeadFetchers;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Tenant;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Chat.Detail;
using Eltaria.Mobile.Core.ViewModels.Chat.Dialogs;
using Eltaria.Mobile.Core.ViewModels.Chat.Dialogs.Tabs;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.ViewModels.Dialogs.Alert;
using Eltaria.Mobile.Core.ViewModels.EventPermissions;
using Eltaria.Mobile.Core.ViewModels.PdfDocuments;
using Eltaria.Mobile.Core.ViewModels.Polls;
using Eltaria.Mobile.Core.ViewModels.Poster;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.ContentCards;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Posts;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;
using Eltaria.Mobile.Core.ViewModels.Toasts;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels
{
    public class OriginalMessageViewModel : BaseMessageViewModel
    {
        /// <summary>
        /// A new command instance is built on each read of this property.
        /// </summary>
        public IMvxAsyncCommand DownloadDocumentCommand => new MvxAsyncCommand(DownloadDocument);

        private async Task DownloadDocument()
        {
            try
            {
                // The command only acts when FileInfos is present, has a non-empty FileId and
                // ContainsFile is true; otherwise it does nothing.
                if (FileInfos != null && !string.IsNullOrEmpty(FileInfos.FileId) && ContainsFile)
                {
                    // The URL request runs on the thread pool with CancellationToken.None, so it
                    // is not cancelled if the page goes away.
                    var response = await Task.Run(() => ChatService.Instance.GetDocumentDownloadUrl(CancellationToken.None, FileInfos.FileId, true));
                    // An unsuccessful response is ignored without any message to the user.
                    if (response.IsSuccess())
                    {
                        
                        // The check is a case-sensitive substring test, so an extension written
                        // "PDF" goes to the browser. Google Drive links also open in the browser
                        // even for PDFs.
                        if (FileInfos.Extension.Contains("pdf") && !response.DocumentDownloadUrl.Contains("drive.google.com"))
                        {
                            await NavigationService.Instance.Navigate<PdfDocumentViewModel, PdfDocumentViewModel.Navigation>(new PdfDocumentViewModel.Navigation(response.DocumentDownloadUrl ,FileInfos.Filename, SocialItemRelatedMediaTypeSdo.Doc, FileInfos.FileId));

                        }
                        else
                        {
                            CrossPlugins.XService.Instance.WebBrowser.ShowWebPage(response.DocumentDownloadUrl);
                        }
                          
                    }
                }
            }

            catch (Exception ex)
            {
                // Every exception is logged and swallowed, so the command completes without error.
                AppLogger.Instance.TrackException(ex);
            }
        }
    } 
}
