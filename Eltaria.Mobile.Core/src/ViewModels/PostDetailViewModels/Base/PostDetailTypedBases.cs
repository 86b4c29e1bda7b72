/*
 * Adapts the non-generic post detail base view models to MvvmCross's parameterized view model
 * interfaces. Each variant implements Prepare by forwarding to an abstract PrepareImpl supplied by
 * subclasses. The result-returning variants also add the nullable CloseCompletionSource that
 * IMvxViewModel<TParam, TResult> requires. TParam is limited to reference types.
 */
#nullable enable
using System.Threading.Tasks;
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.Base;

public abstract class PostDetailBaseCommentViewModel<TParam> : PostDetailBaseCommentViewModel, IMvxViewModel<TParam>
    where TParam : class
{
    protected abstract void PrepareImpl(TParam parameter);

    public void Prepare(TParam parameter)
    {
        PrepareImpl(parameter);
    }
}

public abstract class PostDetailBaseCommentViewModel<TParam, TResult> : PostDetailBaseCommentViewModel,
    IMvxViewModel<TParam, TResult>
    where TParam : class
{
    protected abstract void PrepareImpl(TParam parameter);
    /// <summary>
    /// Declared nullable, so it may stay unset until a caller awaiting a result assigns it.
    /// </summary>
    public TaskCompletionSource<object>? CloseCompletionSource { get; set; }

    public void Prepare(TParam parameter)
    {
        PrepareImpl(parameter);
    }
}

public abstract class PostDetailBase<TParam> : PostDetailBase, IMvxViewModel<TParam>
    where TParam : class
{
    protected abstract void PrepareImpl(TParam parameter);

    public void Prepare(TParam parameter)
    {
        PrepareImpl(parameter);
    }
}

public abstract class PostDetailBase<TParam, TResult> : PostDetailBase, IMvxViewModel<TParam, TResult>
    where TParam : class
{
    protected abstract void PrepareImpl(TParam parameter);
    /// <summary>
    /// Same role as in the comment-based variant: a nullable completion source required by the
    /// result interface.
    /// </summary>
    public TaskCompletionSource<object>? CloseCompletionSource { get; set; }

    public void Prepare(TParam parameter)
    {
        PrepareImpl(parameter);
    }
}
