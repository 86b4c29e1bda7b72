/*
 * Chooses the layout for each home feed block and uses the layout id as the view type, so
 * GetItemLayoutId passes it straight back. SelectItemViewType switches first on the block's own
 * type. Post blocks then switch on the post's social type and, for some types, on its subtype,
 * state or match infos. Create, story and share blocks map directly, and worker shares get a
 * richer layout. Any path that cannot decide, such as a null block, a post without data or an
 * unlisted type, returns the spinner layout.
 */
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Share;

namespace Renlaro.Eltaria.Mobile.Droid.MvxTemplateSelector
{
    /// <summary>
    /// Items are MoblockViewModel instances, and some branches test for PostMoblockViewModel or
    /// WorkerShareViewModel to read extra data.
    /// </summary>
    public class MoblockViewModelTemplateSelector : MvxTemplateSelector<MoblockViewModel>
    {
        /// <summary>
        /// The view type is the layout id, and the spinner layout is the fallback for any unknown
        /// or incomplete item.
        /// </summary>
        public override int GetItemLayoutId(int fromViewType)
        {
            // Whatever SelectItemViewType returns, including the spinner fallback, is inflated
            // directly as a layout.
            return fromViewType;
        }

        protected override int SelectItemViewType(MoblockViewModel moblockViewModel)
        {
            // The null-conditional makes a null item reach the spinner fallback at the end.
            switch (moblockViewModel?.ViewModelType)
            {
                case MoblockViewModelType.CreatePost:
                    {
                        return Resource.Layout.moblock_create_post;
                    }
                case MoblockViewModelType.CreateBookmark:
                    return Resource.Layout.moblock_create_boobmark;
                case MoblockViewModelType.Post:
                    {
                        // A post block with no post data, or not of the post block class, gets the
                        // spinner.
                        if (moblockViewModel is PostMoblockViewModel postMoblock && postMoblock.Post != null)
                        {
                            // Each case in this switch returns, so control only leaves it for
                            // social types that have no case here.
                            switch (postMoblock.Post.PostSocType)
                            {
                                case PostSocTypeSdo.Bookmark:
                                    {
                                        return Resource.Layout.moblock_post_bookmark;
                                    }
                                // Five media-bearing post types share one medias layout.
                                case PostSocTypeSdo.Gallery:
                                case PostSocTypeSdo.MediaEmbed:
                                case PostSocTypeSdo.MediaPost:
                                case PostSocTypeSdo.Link:
                                case PostSocTypeSdo.Link2:
                                    {
                                        return Resource.Layout.moblock_post_medias;
                                    }
                                case PostSocTypeSdo.Challenge:
                                    {
                                        // Only the joinable state counts as in progress; a
                                        // challenge post in any other state gets the standby
                                        // layout.
                                        if (postMoblock.Post.State == PostSocStateSdo.ChallengeJoinable)
                                        {
                                            return Resource.Layout.moblock_post_challenge_in_progress;
                                        }
                                        else
                                        {
                                            return Resource.Layout.moblock_post_challenge_in_stanby;
                                        }
                                    }
                                case PostSocTypeSdo.Prognostic:
                                    {
                                        // Prognostic posts always use the competition-started
                                        // layout, with no check of match state.
                                        return Resource.Layout.moblock_post_prognostic_competition_started;
                                    }
                                case PostSocTypeSdo.Product:
                                    {
                                        // Textual and link products share the default layout,
                                        // articles have their own, and any other subtype is shown
                                        // as an image gallery.
                                        if (postMoblock.Post.PostSocSubType == PostSocSubtypeSdo.Textual
                                            || postMoblock.Post.PostSocSubType == PostSocSubtypeSdo.Link)
                                        {
                                            // Textual and link products use the generic default
                                            // post layout rather than a product-specific one.
                                            return Resource.Layout.moblock_post_default;
                                        }
                                        else if (postMoblock.Post.PostSocSubType == PostSocSubtypeSdo.Article)
                                        {
                                            return Resource.Layout.moblock_post_article;
                                        }
                                        // For example, a Product post with subtype Image reaches
                                        // this line and is shown as a gallery.
                                        return Resource.Layout.moblock_post_product_image_gallery;
                                    }
                                case PostSocTypeSdo.WorkStory:
                                    {
                                        // Only image and video work stories have layouts; a
                                        // WorkStory with any other subtype, such as Textual, falls
                                        // to the spinner below.
                                        if (postMoblock.Post.PostSocSubType == PostSocSubtypeSdo.Image)
                                        {
                                            return Resource.Layout.moblock_post_work_story_image;
                                        }
                                        if (postMoblock.Post.PostSocSubType == PostSocSubtypeSdo.Video)
                                        {
                                            return Resource.Layout.moblock_post_work_story_video;
                                        }
                                        return Resource.Layout.item_spinner;
                                    }
                                case PostSocTypeSdo.quiz:
                                    {
                                        return Resource.Layout.moblock_post_quizz;
                                    }
                                case PostSocTypeSdo.ActGroup:
                                    {
                                        // Act group posts always use the single act group layout.
                                        return Resource.Layout.moblock_post_act_group;
                                    }
                                case PostSocTypeSdo.Competition:
                                    {
                                        // Without match infos, or with no state flag set, the
                                        // spinner is shown.
                                        if (postMoblock.MatchInfos != null)
                                        {
                                            // The checks run in this order, so a match that can
                                            // still take a prognosis shows the answer layout even
                                            // if it is also flagged as in progress or ended.
                                            if (postMoblock.MatchInfos.CanChangePrognosis)
                                            {
                                                return Resource.Layout.moblock_post_prognostic_competition_answer;
                                            }
                                            if (postMoblock.MatchInfos.IsMatchInProgress)
                                            {
                                                return Resource.Layout.moblock_post_prognostic_competition_progress;
                                            }
                                            if (postMoblock.MatchInfos.MatchEnded)
                                            {
                                                return Resource.Layout.moblock_post_prognostic_competition_ended;
                                            }
                                        }

                                        return Resource.Layout.item_spinner;
                                    }
                            }
                        }

                        // Also reached when the inner switch matches no social type and control
                        // falls out of it.
                        return Resource.Layout.item_spinner;
                    }
                case MoblockViewModelType.StoryMedia:
                    return Resource.Layout.moblock_story_with_media;
                case MoblockViewModelType.Share:
                    // Only the worker share view model gets the layout with extra infos.
                    if (moblockViewModel is WorkerShareViewModel shareViewModel)
                    {
                        return Resource.Layout.moblock_share_with_infos;
                    }

                    // Share blocks of any other class use the plain share layout.
                    return Resource.Layout.moblock_share;
                case MoblockViewModelType.CreateFlashpoint:
                    // Flashpoint creation blocks have a fixed layout with no further checks.
                    return Resource.Layout.moblock_create_flashpoint;
            }

            // Any block type with no case in the outer switch ends here, as does a null block.
            return Resource.Layout.item_spinner;
        }
    }
}
