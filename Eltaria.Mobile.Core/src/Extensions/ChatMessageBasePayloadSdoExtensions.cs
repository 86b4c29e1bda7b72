/*
 * Converts chat push payloads into the view models the chat dialog binds to. ToViewModels splits a
 * batch into sections by local calendar day, converts each message through ToViewModel and flags
 * the newest one. ToViewModel branches on the payload's runtime type; for user messages it reads
 * the loosely typed Metadata dictionary to fill GIF, image, file, audio, link-preview and deletion
 * details. Each private helper checks the same "content_type" entry and returns null unless it
 * names its own kind, so at most one of Image, FileInfos and LinkPreview is set on a message. The
 * two ToOriginalViewModel overloads build the reduced snapshot stored as OriginalMessage or used
 * as the audio player's parent, and ToOriginalReactions builds the context a message's reactions
 * point back to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Users;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.DataObject.Push.Payload.Chat.Metadatas;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention;
using Eltaria.Mobile.Core.CrossPlugins.Files;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;
using Newtonsoft.Json;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.DataObject.Media;

namespace Eltaria.Mobile.Core.Extensions
{
    /// <summary>
    /// Stateless extension methods; beyond their arguments they only read the singletons
    /// ImageCdnService, ChatService and EltariaApp, and log through AppLogger.
    /// </summary>
    public static class ChatMessageBasePayloadSdoExtensions
    {
        /// <summary>
        /// Builds one section per local calendar day, with messages and sections both sorted in the
        /// direction set by orderByDescending, and marks the newest message. Each message goes
        /// through ToViewModel without mention parsing, so section texts keep the raw message text.
        /// </summary>
        public static IEnumerable<ChatDialogGroupedMessagesViewModel> ToViewModels(this IEnumerable<ChatMessageBasePayloadSdo> messages,
                                                                                   Guid channelId,
                                                                                   PushGroupKeySdo key,
                                                                                   bool orderByDescending = false)
        {
            // Captured by the Select lambda and incremented once per group; ToList runs the query
            // at once, so sections get 0, 1, 2… in the order GroupBy yields them, which is the
            // order each day first appears in the input, not the order produced by the sort below.
            int sectionIndex = -1;

            // Grouping on the local date means two messages on either side of local midnight fall
            // into different sections even when they share a UTC date; inside a section, messages
            // are ordered by local time in the same direction as the sections.
            var groupedMessagesViewModels = messages.Safe()
                .GroupBy(m => m.Date.ToLocalTime().Date)
                .Select(g =>
                        new ChatDialogGroupedMessagesViewModel
                        {
                            SectionIndex = ++sectionIndex,
                            Date = g.Key.Date,
                            Messages = new SocObservableCollection<ChatDialogMessageViewModel>(orderByDescending
                                                                                                ? g.OrderByDescending(m => m.Date.ToLocalTime())
                                                                                                   .Select(m => ToViewModel(m, channelId, key))
                                                                                                   .ToList()
                                                                                                : g.OrderBy(m => m.Date.ToLocalTime())
                                                                                                   .Select(m => ToViewModel(m, channelId, key))
                                                                                                   .ToList()),
                        })
                .ToList();

            // Re-sorts the materialized sections by their Key property and replaces the unsorted
            // list.
            groupedMessagesViewModels = orderByDescending
                                            ? groupedMessagesViewModels.OrderByDescending(g => g.Key).ToList()
                                            : groupedMessagesViewModels.OrderBy(g => g.Key).ToList();

            // The newest section is first when sorting descending and last when sorting ascending.
            var lastGroup = orderByDescending
                                ? groupedMessagesViewModels.Safe().FirstOrDefault()
                                : groupedMessagesViewModels.Safe().LastOrDefault();

            if (lastGroup != null)
            {
                // Inside that section the newest message sits at the same end, so this method
                // flags exactly one message when the input holds at least one convertible message.
                var lastMessage = orderByDescending
                                      ? lastGroup.Messages.Safe().FirstOrDefault()
                                      : lastGroup.Messages.Safe().LastOrDefault();

                // ToViewModel returns null for unsupported payload types, and such nulls stay in
                // the section collection; this check keeps a trailing null from being
                // dereferenced.
                if (lastMessage != null)
                {
                    lastMessage.IsLastMessage = true;
                }
            }

            // Empty input yields an empty list.
            return groupedMessagesViewModels;
        }

        /// <summary>
        /// Returns null when the message has no reactions; otherwise it pairs the reactions' group
        /// id and key with the message Id, which ToViewModel stores as Reactions.ParentChat.
        /// </summary>
        public static OriginalReactionsViewModel ToOriginalReactions(this ChatDialogMessageViewModel message)
        {
            if (message.Reactions == null)
            {
                return null;
            }

            return new OriginalReactionsViewModel
            {
                ParentMessageId = message.Id,
                GroupId = message.Reactions.GroupId,
                GroupKey = message.Reactions.GroupKey
            };
        }

        /// <summary>
        /// Copies the display fields of an already built message view model into a new
        /// OriginalMessageViewModel, giving it a fresh ChatDialogUserViewModel with the same name,
        /// id and image values. message.User is read without a null check, so it must be set.
        /// ToViewModel calls this for the audio player's Parent after the media fields have been
        /// filled.
        /// </summary>
        public static OriginalMessageViewModel ToOriginalViewModel(this ChatDialogMessageViewModel message)
        {
            var original = new OriginalMessageViewModel
            {
                MessageState = message.MessageState,
                User = new ChatDialogUserViewModel
                {
                    Firstname = message.User.Firstname,
                    Lastname = message.User.Lastname,
                    Fullname = message.User.Fullname,
                    Id = message.User.Id,
                    ImageUrl = message.User.ImageUrl,
                },
                LinkPreview = message.LinkPreview,
                Text = message.Text,
                Id = message.Id,
                GifViewModel = message.GifViewModel,
                Image = message.Image,
                ContainsImage = message.ContainsImage,
                FileInfos = message.FileInfos,
                ContainsFile = message.ContainsFile,
                ContainsAudio = message.ContainsAudio,
                ContainsLinkFirstPosition = message.ContainsLinkFirstPosition,
                ContainsLinkLastPosition = message.ContainsLinkLastPosition,
                ContainsOnlyLink = message.ContainsOnlyLink,
                DeleterId = message.DeleterId,
                DeletionType = message.DeletionType,
                DeleterName = message.DeleterName,
            };

            // A deleted message shows the localized deletion text built from deleter id, deletion
            // type and deleter name instead of its own text.
            if (original.MessageState == BaseMessageViewModel.State.Deleted)
            {
                original.Text = ChatHelper.GetDeletedResx(original.DeleterId, original.DeletionType, original.DeleterName);
            }

            return original;
        }

        /// <summary>
        /// Builds the same snapshot directly from a payload, for a message's OriginalMessage. Only
        /// ChatMessagePayloadSdo produces a result. It repeats ToViewModel's user-message steps but
        /// leaves out reactions, the audio player and the incoming/outgoing type.
        /// </summary>
        public static OriginalMessageViewModel ToOriginalViewModel(this ChatMessageBasePayloadSdo message, bool shouldParseMentions)
        {
            if (message is ChatMessagePayloadSdo userMessage)
            {
                var mentionParser = new MentionParser();
                var messageText = string.Empty;

                // Mentions are parsed only when requested and the parse succeeds; otherwise the
                // raw Message is used. A successful parse whose result is null leaves the text
                // null.
                if (shouldParseMentions && mentionParser.TryParseText(userMessage.Message, out var mentionParsingResult))
                {
                    messageText = mentionParsingResult?.ParsedString;
                }
                else
                {
                    messageText = userMessage.Message;
                }

                // Deletion takes precedence; otherwise an empty Id gives IsSending and any other
                // Id gives Sent.
                var messageState = userMessage.IsDeleted
                                       ? BaseMessageViewModel.State.Deleted
                                       : userMessage.Id == Guid.Empty ? BaseMessageViewModel.State.IsSending : BaseMessageViewModel.State.Sent;

                // Fullname joins first and last name with a space, and a null part becomes empty,
                // so a null last name gives "Ana " with a trailing space.
                var original = new OriginalMessageViewModel
                {
                    MessageState = messageState,
                    User = new ChatDialogUserViewModel
                    {
                        Firstname = userMessage.CreatorFirstName,
                        Lastname = userMessage.CreatorLastName,
                        Fullname = $"{userMessage.CreatorFirstName} {userMessage.CreatorLastName}",
                        Id = userMessage.CreatorId,
                        ImageUrl = ImageCdnService.Instance.GetUserProfileImage(userMessage.CreatorId, MediaSize.Small),
                    },
                    LinkPreview = GetLinkPreviewViewModel(userMessage),
                    Text = messageText,
                    Id = userMessage.Id,
                };

                // Any exception in this block, including a null Metadata or a deletion_type value
                // Enum.ToObject cannot convert, is logged. Text then keeps the parsed message
                // text, and fields assigned before the throw stay set.
                if (userMessage.IsDeleted)
                {
                    try
                    {
                        userMessage.Metadata.TryGetValue("deleter_id", out var deleterIdString);
                        userMessage.Metadata.TryGetValue("deletion_type", out var deletionTypeString);
                        userMessage.Metadata.TryGetValue("deleter_fullname", out var deleterName);

                        if (deleterIdString != null)
                        {
                            // A value that is not a string or not a valid Guid makes TryParse
                            // yield Guid.Empty, which is still assigned.
                            Guid.TryParse(deleterIdString as string, out var deleterId);
                            original.DeleterId = deleterId;
                        }

                        if (deletionTypeString != null)
                        {
                            // Enum.ToObject takes the boxed value's integral number, so a boxed 2
                            // becomes the member with value 2; a string value throws and lands in
                            // the catch.
                            var deletionType = (ChatMessageDeletionTypeSdo)Enum.ToObject(typeof(ChatMessageDeletionTypeSdo), deletionTypeString);
                            original.DeletionType = deletionType;
                        }

                        if (deleterName != null)
                        {
                            original.DeleterName = deleterName.ToString();
                        }

                        // Built from whatever entries were found; missing ones keep the snapshot's
                        // default values.
                        original.Text = ChatHelper.GetDeletedResx(original.DeleterId, original.DeletionType, original.DeleterName);
                    }
                    catch (Exception e)
                    {
                        AppLogger.Instance.TrackException(e);
                    }
                }
                else
                {
                    // The null-conditional calls leave contentType null when Metadata is missing,
                    // which skips the GIF branch.
                    object contentType = null;
                    userMessage?.Metadata?.TryGetValue("content_type", out contentType);

                    if (contentType is string)
                    {
                        // Exact comparison with the enum member's name, so case matters and a
                        // numeric form is not matched, unlike the helpers, which use
                        // Enum.TryParse.
                        if ((string)contentType == ChatMessageContentTypes.Gif.ToString())
                        {
                            userMessage.Metadata.TryGetValue("message_link", out var messageLink);
                            userMessage.Metadata.TryGetValue("media_height", out var media_height);
                            userMessage.Metadata.TryGetValue("media_width", out var media_width);
                            userMessage.Metadata.TryGetValue("gif_provider", out var provider);

                            var gifUrl = messageLink?.ToString();
                            var gifProvider = provider?.ToString();

                            // Dimensions stay 0 when missing or not integers: a stored "240" gives
                            // 240, and "240px" gives 0.
                            var gifHeight = 0;
                            var gifWidth = 0;

                            if (media_height != null)
                            {
                                int.TryParse(media_height.ToString(), out gifHeight);
                            }

                            if (media_width != null)
                            {
                                int.TryParse(media_width.ToString(), out gifWidth);
                            }

                            original.GifViewModel = new GifItemViewModel
                            {
                                GifUrl = gifUrl,
                                Height = gifHeight,
                                Width = gifWidth,
                                Provider = gifProvider
                            };
                        }
                    }

                    // Each helper reads content_type on its own; FileInfos.MediaType then
                    // separates documents from audio.
                    original.Image = GetUploadImageViewModel(userMessage);
                    original.ContainsImage = original.Image != null;
                    original.FileInfos = GetFileInfos(userMessage);
                    original.ContainsFile = original.FileInfos != null && original.FileInfos.MediaType == MediaCenterType.document;
                    original.ContainsAudio = original.FileInfos != null && original.FileInfos.MediaType == MediaCenterType.audio;

                    var link = original.LinkPreview?.Link ?? String.Empty;
                    var text = original.Text.ValueOrEmpty().Trim();

                    if (link.IsNotNullOrWhiteSpace())
                    {
                        text = text.Replace(link, String.Empty);

                        if (text.Length == 0)
                        {
                            original.ContainsOnlyLink = true;
                            original.ContainsLinkFirstPosition = false;
                            original.ContainsLinkLastPosition = false;
                        }
                        else
                        {
                            // IndexOf runs on the untrimmed Text, so leading whitespace makes the
                            // first-position check false.
                            if (original.Text?.IndexOf(link) == 0)
                            {
                                original.ContainsLinkFirstPosition = true;
                            }
                            else
                            {
                                original.ContainsLinkFirstPosition = false;

                                var indexOfFirstLetterOfLink = original.Text?.LastIndexOf(link.LastOrDefault());
                                var indexOfLastOriginalEmpty = original.Text?.Length - 1;

                                if (indexOfFirstLetterOfLink == indexOfLastOriginalEmpty)
                                {
                                    original.ContainsLinkLastPosition = true;
                                }
                                else
                                {
                                    original.ContainsLinkLastPosition = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without a link preview, all three link flags are cleared.
                        original.ContainsOnlyLink = false;
                        original.ContainsLinkFirstPosition = false;
                        original.ContainsLinkLastPosition = false;
                    }
                }

                return original;
            }

            // System and deleted-placeholder payloads, and any other type, give no snapshot.
            return null;
        }

        /// <summary>
        /// Branches on the runtime payload type: system message, user message, deleted placeholder,
        /// and null for anything else. shouldParseMentions defaults to false and also governs the
        /// nested OriginalMessage conversion.
        /// </summary>
        public static ChatDialogMessageViewModel ToViewModel(this ChatMessageBasePayloadSdo message,
                                                             Guid channelId,
                                                             PushGroupKeySdo key,
                                                             bool shouldParseMentions = false)
        {
            // System messages get only id, local creation time, text from ChatService and the
            // System type; no user, reactions or message state.
            if (message is ChatSystemMessagePayloadSdo systemMessage)
            {
                return new ChatDialogMessageViewModel
                {
                    Id = systemMessage.Id,
                    CreatedAt = systemMessage.Date.ToLocalTime(),
                    Text = ChatService.Instance.GetSystemMessageText(systemMessage),
                    Type = ChatDialogMessageType.System
                };
            }

            // The steps up to the link flags repeat the second ToOriginalViewModel overload so
            // both produce the same text, state, GIF and link results for the same payload.
            if (message is ChatMessagePayloadSdo userMessage)
            {
                var mentionParser = new MentionParser();
                var messageText = string.Empty;

                if (shouldParseMentions && mentionParser.TryParseText(userMessage.Message, out var mentionParsingResult))
                {
                    messageText = mentionParsingResult?.ParsedString;
                }
                else
                {
                    messageText = userMessage.Message;
                }

                var messageState = userMessage.IsDeleted
                                       ? BaseMessageViewModel.State.Deleted
                                       : userMessage.Id == Guid.Empty ? BaseMessageViewModel.State.IsSending : BaseMessageViewModel.State.Sent;

                // Type is Outcoming only when the creator id equals the current profile's user id.
                // Reactions are ordered by ascending count and, within equal counts, newest update
                // first: counts 3, 1, 1 give the two 1s (newer first) and then the 3.
                var returnedViewModel = new ChatDialogMessageViewModel
                {
                    MessageState = messageState,
                    OriginalMessage = userMessage.OriginalMessage != null ? userMessage.OriginalMessage.ToOriginalViewModel(shouldParseMentions) : null,
                    Message = userMessage,
                    Id = userMessage.Id,
                    AcknowledgmentId = userMessage.AcknowledgmentId,
                    CreatorId = userMessage.CreatorId,
                    ContainsImage = false,
                    CreatedAt = userMessage.Date.ToLocalTime(),
                    Text = messageText,
                    User = new ChatDialogUserViewModel
                    {
                        Firstname = userMessage.CreatorFirstName,
                        Lastname = userMessage.CreatorLastName,
                        Fullname = $"{userMessage.CreatorFirstName} {userMessage.CreatorLastName}",
                        Id = userMessage.CreatorId,
                        ImageUrl = ImageCdnService.Instance.GetUserProfileImage(userMessage.CreatorId, MediaSize.Small),
                    },
                    UserImageViewModel = new UserImageViewModel(userMessage.CreatorId, true),
                    Type = userMessage.CreatorId == EltariaApp.Instance.CurrentUserProfile?.User?.Id ? ChatDialogMessageType.Outcoming : ChatDialogMessageType.Incoming,
                    Reactions = new ReactionsViewModel
                    {
                        GroupKey = key,
                        GroupId = channelId,
                        AllReactions = new MvvmCross.ViewModels.MvxObservableCollection<ReactionViewModel>(userMessage.Reactions.Safe()
                                                                                                                    .OrderBy(g => g.Count)
                                                                                                                    .ThenByDescending(g => g.UpdateDate)
                                                                                                                    .ToViewModels()),
                        MyReactionType = userMessage.MyReactionType,
                    },
                    ChannelId = channelId,
                    ChannelKey = key,
                    LinkPreview = GetLinkPreviewViewModel(userMessage)
                };

                // Deleted messages get only the deletion details and localized text; GIF, media,
                // link flags, ParentChat and the audio player are set only in the else branch.
                if (returnedViewModel?.MessageState == BaseMessageViewModel.State.Deleted)
                {
                    try
                    {
                        userMessage.Metadata.TryGetValue("deleter_id", out var deleterIdString);
                        userMessage.Metadata.TryGetValue("deletion_type", out var deletionTypeString);
                        userMessage.Metadata.TryGetValue("deleter_fullname", out var deleterName);

                        if (deleterIdString != null)
                        {
                            Guid.TryParse(deleterIdString as string, out var deleterId);
                            returnedViewModel.DeleterId = deleterId;
                        }

                        if (deletionTypeString != null)
                        {
                            var deletionType = (ChatMessageDeletionTypeSdo)Enum.ToObject(typeof(ChatMessageDeletionTypeSdo), deletionTypeString);
                            returnedViewModel.DeletionType = deletionType;
                        }

                        if (deleterName != null)
                        {
                            returnedViewModel.DeleterName = deleterName.ToString();
                        }

                        returnedViewModel.Text = ChatHelper.GetDeletedResx(returnedViewModel.DeleterId, returnedViewModel.DeletionType, returnedViewModel.DeleterName);
                    }
                    catch (Exception e)
                    {
                        AppLogger.Instance.TrackException(e);
                    }
                }
                else
                {
                    object contentType = null;
                    // Same GIF extraction as in the snapshot overload; a missing or unparsable
                    // size leaves 0.
                    userMessage?.Metadata?.TryGetValue("content_type", out contentType);

                    if (contentType is string)
                    {
                        if ((string)contentType == ChatMessageContentTypes.Gif.ToString())
                        {
                            userMessage.Metadata.TryGetValue("message_link", out var messageLink);
                            userMessage.Metadata.TryGetValue("media_height", out var media_height);
                            userMessage.Metadata.TryGetValue("media_width", out var media_width);
                            userMessage.Metadata.TryGetValue("gif_provider", out var provider);

                            var gifUrl = messageLink?.ToString();
                            var gifProvider = provider?.ToString();

                            var gifHeight = 0;
                            var gifWidth = 0;

                            if (media_height != null)
                            {
                                int.TryParse(media_height.ToString(), out gifHeight);
                            }

                            if (media_width != null)
                            {
                                int.TryParse(media_width.ToString(), out gifWidth);
                            }

                            returnedViewModel.GifViewModel = new GifItemViewModel
                            {
                                GifUrl = gifUrl,
                                Height = gifHeight,
                                Width = gifWidth,
                                Provider = gifProvider
                            };
                        }
                    }

                    // Same link-flag rules as in the snapshot overload, applied to this view
                    // model's own Text.
                    var link = returnedViewModel.LinkPreview?.Link ?? String.Empty;
                    var text = returnedViewModel.Text.ValueOrEmpty().Trim();

                    if (link.IsNotNullOrWhiteSpace())
                    {
                        text = text.Replace(link, String.Empty);

                        if (text.Length == 0)
                        {
                            returnedViewModel.ContainsOnlyLink = true;
                            returnedViewModel.ContainsLinkFirstPosition = false;
                            returnedViewModel.ContainsLinkLastPosition = false;
                        }
                        else
                        {
                            if (returnedViewModel.Text?.IndexOf(link) == 0)
                            {
                                returnedViewModel.ContainsLinkFirstPosition = true;
                            }
                            else
                            {
                                returnedViewModel.ContainsLinkFirstPosition = false;

                                var indexOfFirstLetterOfLink = returnedViewModel.Text?.LastIndexOf(link.LastOrDefault());
                                var indexOfLastOriginalEmpty = returnedViewModel.Text?.Length - 1;

                                if (indexOfFirstLetterOfLink == indexOfLastOriginalEmpty)
                                {
                                    returnedViewModel.ContainsLinkLastPosition = true;
                                }
                                else
                                {
                                    returnedViewModel.ContainsLinkLastPosition = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        returnedViewModel.ContainsOnlyLink = false;
                        returnedViewModel.ContainsLinkFirstPosition = false;
                        returnedViewModel.ContainsLinkLastPosition = false;
                    }

                    // Gives the reactions a link back to this message through ToOriginalReactions.
                    if (returnedViewModel?.Reactions != null)
                    {
                        returnedViewModel.Reactions.ParentChat = returnedViewModel.ToOriginalReactions();
                    }

                    // Media fields are set before the audio check and before the snapshot taken
                    // for the player's Parent, so that snapshot already carries Image, FileInfos
                    // and the Contains flags.
                    returnedViewModel.Image = GetUploadImageViewModel(userMessage);
                    returnedViewModel.ContainsImage = returnedViewModel.Image != null;
                    returnedViewModel.FileInfos = GetFileInfos(userMessage);
                    returnedViewModel.ContainsFile = returnedViewModel.FileInfos != null && returnedViewModel.FileInfos.MediaType == MediaCenterType.document;
                    returnedViewModel.ContainsAudio = returnedViewModel.FileInfos != null && returnedViewModel.FileInfos.MediaType == MediaCenterType.audio;

                    // ContainsAudio is true only when GetFileInfos found a content_type, so
                    // Metadata is non-null here.
                    if (returnedViewModel.ContainsAudio)
                    {
                        List<float> soundWaves = null;

                        userMessage.Metadata.TryGetValue("audio_duration", out var duration);

                        // This cast requires Metadata to be a Dictionary<string, object> at
                        // runtime; any other implementation throws InvalidCastException, which
                        // nothing here catches.
                        if (((Dictionary<string, object>)userMessage.Metadata).Any(m => m.Key == "audio_sound_waves"))
                        {
                            userMessage.Metadata.TryGetValue("audio_sound_waves", out var audioSoundWaveDataSerialized);
                            // The value must be a JSON array of numbers, such as "[0.1,0.5,0.9]"
                            // giving three floats; malformed JSON throws. GetFileInfos parses the
                            // same entry into FileInfos.AudioSoundWaves.
                            soundWaves = JsonConvert.DeserializeObject<List<float>>(audioSoundWaveDataSerialized.ToString());
                        }

                        // MediaDuration is the string form of whatever is stored under
                        // audio_duration, or null when the key is absent.
                        returnedViewModel.PlayerViewModel = new ChatAudioPlayerViewModel
                        {
                            Parent = returnedViewModel.ToOriginalViewModel(),
                            PlayerState = ChatAudioPlayerViewModel.State.AwaitingPlay,
                            MediaDuration = duration != null ? duration.ToString() : null,
                            SoundWaveData = soundWaves,
                        };

                        if (soundWaves != null)
                        {
                            // PlayingSoundWaveData gets its own observable collection filled from
                            // the list, while SoundWaveData keeps the list itself.
                            returnedViewModel.PlayerViewModel.PlayingSoundWaveData = new MvvmCross.ViewModels.MvxObservableCollection<float>(soundWaves);
                        }
                    }
                }

                return returnedViewModel;
            }

            // A deleted-message payload becomes a placeholder carrying only the removal label; Id,
            // user and state keep their defaults.
            if (message is ChatMessageDeletedPayloadSdo)
            {
                return new ChatDialogMessageViewModel
                {
                    Text = ChatStrings.TxtChatMessageRemovedLabel
                };
            }

            return null;
        }

        /// <summary>
        /// Returns an image view model only when content_type parses to Media. Enum.TryParse is
        /// case-sensitive here and also accepts numeric strings. "media" is read through the
        /// indexer, so the key must be present, and a non-string value gives a null URL.
        /// </summary>
        private static UploadImageViewModel GetUploadImageViewModel(ChatMessagePayloadSdo userMessage)
        {
            if (userMessage.Metadata == null) return null;
            
            if (!userMessage.Metadata.TryGetValue("content_type", out var contentTypeValue)) return null;

            if (!(contentTypeValue is string contentTypeString
                  && Enum.TryParse<ChatMessageContentTypes>(contentTypeString, out var contentType)
                  && contentType == ChatMessageContentTypes.Media))
            {
                return null;
            }

            var imageUrl = userMessage.Metadata["media"] as String;

            // With both dimensions present, int.Parse is used, which throws on non-integer text
            // instead of defaulting to 0 as the GIF branch does; without both, the constructor
            // without a size is used.
            if (userMessage.Metadata.ContainsKey("media_height") && userMessage.Metadata.ContainsKey("media_width"))
            {
                var height = int.Parse(userMessage.Metadata["media_height"].ToString());
                var width = int.Parse(userMessage.Metadata["media_width"].ToString());
                return new UploadImageViewModel(imageUrl, MediaStyleSdo.ChatMessageMedia, height, width);
            }

            return new UploadImageViewModel(imageUrl, MediaStyleSdo.ChatMessageMedia);
        }

        /// <summary>
        /// Returns file details only for Document or Audio content types, and only when extension,
        /// size, filename and mimetype are all present; otherwise null. Non-string extension,
        /// filename or mimetype values become null.
        /// </summary>
        private static FileInfos GetFileInfos(ChatMessagePayloadSdo userMessage)
        {
            if (userMessage.Metadata == null) return null;

            if (!userMessage.Metadata.TryGetValue("content_type", out var contentTypeValue)) return null;

            if (!(contentTypeValue is string contentTypeString
                  && Enum.TryParse<ChatMessageContentTypes>(contentTypeString, out var contentType)
                  && (contentType == ChatMessageContentTypes.Document || contentType == ChatMessageContentTypes.Audio)))
            {
                return null;
            }

            if (userMessage.Metadata.ContainsKey("extension")
                && userMessage.Metadata.ContainsKey("size")
                && userMessage.Metadata.ContainsKey("filename")
                && userMessage.Metadata.ContainsKey("mimetype"))
            {
                var fileExtension = userMessage.Metadata["extension"] as string;
                var fileName = userMessage.Metadata["filename"] as string;
                var mimeType = userMessage.Metadata["mimetype"] as string;
                // long.Parse throws when the stored size is null or not an integer; "media" must
                // also be present because it is read through the indexer.
                var size = long.Parse(userMessage.Metadata["size"]?.ToString());
                var fileId = userMessage.Metadata["media"]?.ToString();

                var mediaType = MediaCenterType.document;
                if (contentType == ChatMessageContentTypes.Audio)
                {
                    mediaType = MediaCenterType.audio;

                    // audio_duration is read through the indexer, so audio messages must carry it;
                    // a non-string value becomes null.
                    var audioDuration = userMessage.Metadata["audio_duration"] as String;
                    List<float> soundWaveData = null;

                    if (userMessage.Metadata.Any(m => m.Key == "audio_sound_waves"))
                    {
                        // Same JSON array of floats that ToViewModel deserializes for the audio
                        // player.
                        soundWaveData = JsonConvert.DeserializeObject<List<float>>(userMessage.Metadata["audio_sound_waves"].ToString());
                    }

                    return new FileInfos
                    {
                        Extension = fileExtension,
                        Filename = fileName,
                        MimeType = mimeType,
                        MediaType = mediaType,
                        Size = size,
                        FileId = fileId,
                        AudioDuration = audioDuration,
                        AudioSoundWaves = soundWaveData
                    };
                }

                // Documents carry no duration or sound-wave data.
                return new FileInfos
                {
                    Extension = fileExtension,
                    Filename = fileName,
                    MimeType = mimeType,
                    MediaType = mediaType,
                    Size = size,
                    FileId = fileId
                };
            }

            return null;
        }

        /// <summary>
        /// Returns a link preview only when content_type parses to WebLink. message_link must be
        /// present because it is read through the indexer; a non-string value gives a null link,
        /// and the link-position flags in ToViewModel then treat the message as having no link.
        /// </summary>
        private static LinkPreviewViewModel GetLinkPreviewViewModel(ChatMessagePayloadSdo userMessage)
        {
            if (userMessage.Metadata == null) return null;

            if (!userMessage.Metadata.TryGetValue("content_type", out var contentTypeValue)) return null;

            if (!(contentTypeValue is string contentTypeString
                  && Enum.TryParse<ChatMessageContentTypes>(contentTypeString, out var contentType)
                  && contentType == ChatMessageContentTypes.WebLink))
            {
                return null;
            }

            return new LinkPreviewViewModel(userMessage.Metadata["message_link"] as string, true);
        }
    }
}
