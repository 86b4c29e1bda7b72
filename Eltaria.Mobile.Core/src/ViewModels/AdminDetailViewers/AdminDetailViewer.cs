/*
 * AdminDetailNavigation carries the post to review. Each AdminDetailViewer subclass opens its own
 * detail screen for that post and returns the resulting admin action, or null.
 */
using System;
using System.Threading.Tasks;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;

namespace Eltaria.Mobile.Core.ViewModels.AdminDetailViewers
{
  public class AdminDetailNavigation
  {
    public static AdminDetailNavigation Create(EltariaPostSdo post)
    {
      return new AdminDetailNavigation() { Post = post };
    }

    /// <summary>
    /// Private, so instances come only from Create.
    /// </summary>
    private AdminDetailNavigation()
    {
    }

    public EltariaPostSdo Post { get; set; }
  }

  internal abstract class AdminDetailViewer
  {
    public abstract Task<AdminContentActionResult> ShowDetail(
      AdminDetailNavigation navigationParameters,
      Action<bool> isBusyNotifier,
      bool commentsRequested);
  }
}
