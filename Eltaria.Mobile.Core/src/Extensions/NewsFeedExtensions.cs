/*
 * Converts news feed data into view models and builds the heading text naming who received kudos.
 * The list conversion sends each item through the single-item switch and wraps the results in an
 * MvvmCross observable collection. The kudos text picks a localized format string by three things:
 * how many recipients there are, whether the signed-in user is one of them, and how many names the
 * caller allows to be spelled out.
 */
using System.Web;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Kudos;
using Eltaria.DataObject.NewsFeed;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Core.ViewModels.Newsfeed;
using Res = Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class NewsFeedExtensions
    {
        /// <summary>
        /// This is returned as IList but backed by an MvxObservableCollection, so bound views can
        /// observe later changes; items keep input order.
        /// </summary>
        public static IList<NewsfeedItemViewModel> ToViewModels(this IList<NewsFeedItemExtended> items)
        {
            return new MvxObservableCollection<NewsfeedItemViewModel>(
                items.Safe().Select(n => n.ToViewModel()).ToList());
        }

        public static NewsfeedItemViewModel ToViewModel(this NewsFeedItemExtended item)
        {
            // Only comments, posts and kudos get specialized view models; Share and any other type
            // fall through to the base view model.
            switch (item.Type)
            {
                case NewsFeedItemTypeSdo.PostCommented:
                    return new NewsFeedCommentItemViewModel(item);
                case NewsFeedItemTypeSdo.NewsFeedPostItem:
                    return new NewsFeedPostItemViewModel(item);
                case NewsFeedItemTypeSdo.KudosGiven:
                    return new NewsFeedKudosItemViewModel(item);
                case NewsFeedItemTypeSdo.Share:
                default:
                    return new NewsfeedItemViewModel(item);
            }
        }

        /// <summary>
        /// maxShowedUsers only matters with three or more recipients; at zero, names are replaced
        /// by a count. Whenever recipients are listed, the signed-in user is referred to through
        /// the "you" formats and is never named or counted among the others.
        /// </summary>
        public static string GetUsersString(this KudosAttributionLightSdo kudosAttribution, string sender, int maxShowedUsers = 0, bool isDetail = false)
        {
            // Detail views and missing or empty recipient lists share one format, which passes a
            // colon where a recipient name would go.
            if (isDetail || kudosAttribution == null || kudosAttribution.Recipients == null || kudosAttribution.Recipients.Count == 0)
            {
                return string.Format(Res.NewsFeed.TxtNewsfeedKudosToUserLabel, sender, ":");
            }
            
            var recipients = new List<KudosRecipientSdo>();
            
            if (kudosAttribution?.Recipients is { })
            {
                recipients = kudosAttribution.Recipients;
            }
            
            if (recipients.Count == 1)
            {
                if (recipients.FirstOrDefault().UserId == EltariaApp.Instance.CurrentUserProfile.User.Id)
                {
                    return string.Format(Res.NewsFeed.TxtNewsfeedKudosToYouLabel, sender);
                }

                return string.Format(Res.NewsFeed.TxtNewsfeedKudosToUserLabel, sender, recipients.FirstOrDefault().FullName);
            }

            // For exactly two recipients, if one is the current user, the other is named next to
            // "you"; otherwise both names are passed in order.
            if (recipients.Count == 2)
            {
                if (recipients.Any(u => u.UserId == EltariaApp.Instance.CurrentUserProfile.User.Id))
                {
                    var secondUser = recipients.FirstOrDefault(r =>
                        r.UserId != EltariaApp.Instance.CurrentUserProfile.User.Id);

                    return string.Format(Res.NewsFeed.TxtNewsfeedKudosToYouAndOneFullLabel, sender, secondUser?.FullName);
                }

                return string.Format(Res.NewsFeed.TxtNewsfeedKudosToUserAndOneFullLabel, sender, recipients.ElementAt(0).FullName, recipients.ElementAt(1).FullName);
            }

            var resultNames = string.Empty;
            var numberOfOtherUsers = 0;

            if (recipients.Any(u => u.UserId == EltariaApp.Instance.CurrentUserProfile.User.Id))
            {
                var recipientsNamesList = recipients.Where(r => r.UserId != EltariaApp.Instance.CurrentUserProfile.User.Id);
                // This counts the others who are left unnamed; e.g. 5 others with maxShowedUsers 2
                // gives 3.
                numberOfOtherUsers = recipientsNamesList.Count() - maxShowedUsers;

                // When no names are allowed, the format gets only "you" and the count of all other
                // recipients.
                if (maxShowedUsers == 0)
                {
                    return string.Format(Res.NewsFeed.TxtNewsfeedKudosToYouAndManyLabel,
                        sender, numberOfOtherUsers);
                }

                // Over the limit, the first maxShowedUsers names are joined with ", " and the rest
                // are reported as a number. For example, A, B, C, D, E with a limit of 2 gives "A,
                // B" and 3.
                if (recipientsNamesList.Count() > maxShowedUsers)
                {
                    for (var i = 0; i < maxShowedUsers; i++)
                    {
                        resultNames += recipientsNamesList.ElementAt(i).FullName;

                        if (i + 1 < maxShowedUsers)
                        {
                            resultNames += ", ";
                        }
                    }

                    return string.Format(Res.NewsFeed.TxtNewsfeedKudosToYouAndManyWithNumberFullLabel, sender, resultNames, numberOfOtherUsers);
                }
                var lastUser = recipientsNamesList.LastOrDefault();
                recipientsNamesList.ToList().Remove(lastUser);

                // The loop stops one short of the end, so the last recipient is passed as its own
                // argument; e.g. A, B, C gives "A, B" and C.
                for (var i = 0; i < recipientsNamesList.Count() - 1; i++)
                {
                    resultNames += recipientsNamesList.ElementAt(i).FullName;

                    if (i + 1 < recipientsNamesList.Count() - 1)
                    {
                        resultNames += ", ";
                    }
                }

                return string.Format(Res.NewsFeed.TxtNewsfeedKudosToYouAndManyFullLabel, sender, resultNames,
                    lastUser.FullName);
            }
            // The current user is not a recipient here, so every recipient is counted against the
            // limit.
            numberOfOtherUsers = recipients.Count() - maxShowedUsers;
            // When no names are allowed, the first recipient is named and the rest are counted;
            // e.g. four recipients give the first name and 3.
            if (maxShowedUsers == 0)
            {
                return string.Format(Res.NewsFeed.TxtNewsfeedKudosToUserAndManyLabel,
                    sender, recipients.FirstOrDefault().FullName, numberOfOtherUsers - 1);
            }

            // Joining works as in the branch above: the first maxShowedUsers names, then the
            // number of recipients beyond them.
            if (recipients.Count() > maxShowedUsers)
            {
                for (var i = 0; i < maxShowedUsers; i++)
                {
                    resultNames += recipients.ElementAt(i).FullName;
                    if (i + 1 < maxShowedUsers)
                    {
                        resultNames += ", ";
                    }
                }

                return string.Format(Res.NewsFeed.TxtNewsfeedKudosToUserAndManyWithNumberFullLabel, sender, resultNames, numberOfOtherUsers);
            }

            var lastRecipient = recipients.LastOrDefault();
            recipients.ToList().Remove(lastRecipient);

            // As above, the last recipient is kept out of the join and is supplied separately to
            // the format.
            for (var i = 0; i < recipients.Count - 1; i++)
            {
                resultNames += recipients.ElementAt(i).FullName;

                if (i + 1 < recipients.Count - 1)
                {
                    resultNames += ", ";
                }
            }

            return string.Format(Res.NewsFeed.TxtNewsfeedKudosToUserAndManyFullLabel, sender, resultNames, lastRecipient.FullName);
        }
    }
}
