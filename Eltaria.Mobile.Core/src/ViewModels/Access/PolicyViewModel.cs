/*
 * Exposes one legal policy as bindable display fields: texts, link, content, ordering and an
 * acceptance flag. It is filled either by the constructor that takes the policy directly, or
 * through navigation, where PrepareImpl stores the parameter and Initialize copies from it. Both
 * paths copy the same fields and start with IsPolicyAccepted false.
 */
using System.Threading.Tasks;
using Eltaria.DataObject.Legal;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Access;

public class PolicyViewModel : BaseViewModel<PolicyViewModel.Navigation>
{
    public override Task Initialize() => InitializeLogic();

    /// <summary>
    /// Plain auto-property, so bound views are not notified when it changes.
    /// </summary>
    public PoliciesItemInfosSdo Policy { get; set; }
    public int FooterOrder
    {
        get => _footerOrder;
        set => SetProperty(ref _footerOrder, value);
    }

    public int SignUpOrder
    {
        get => _signUpOrder;
        set => SetProperty(ref _signUpOrder, value);
    }

    public CguTypeSdo CguType
    {
        get => _cguType;
        set => SetProperty(ref _cguType, value);
    }

    public string RegisterText
    {
        get => _registerText;
        set => SetProperty(ref _registerText, value);
    }

    public string Link
    {
        get => _link;
        set => SetProperty(ref _link, value);
    }

    public string Content
    {
        get => _content;
        set => SetProperty(ref _content, value);
    }

    public string AboutTabText
    {
        get => _aboutTabText;
        set => SetProperty(ref _aboutTabText, value);
    }

    public string LinkText
    {
        get => _linkText;
        set => SetProperty(ref _linkText, value);
    }

    public string SignUpText
    {
        get => _signUpText;
        set => SetProperty(ref _signUpText, value);
    }

    public bool IsPolicyAccepted
    {
        get => _isPolicyAccepted;
        set => SetProperty(ref _isPolicyAccepted, value);
    }

    private Navigation _nav { get; set; }

    private int _footerOrder;

    private int _signUpOrder;
    private CguTypeSdo _cguType;
    private string _registerText;
    private string _link;
    private string _content;
    private string _aboutTabText;
    private string _linkText;
    private string _signUpText;
    private bool _isPolicyAccepted;

    protected override void PrepareImpl(Navigation parameter)
    {
        _nav = parameter;
    }

    
    /// <summary>
    /// Used on the navigation path; fields keep their defaults until Initialize runs.
    /// </summary>
    public PolicyViewModel()
    {
    }

    /// <summary>
    /// Fills the fields at once, without PrepareImpl or Initialize.
    /// </summary>
    public PolicyViewModel(PoliciesItemInfosSdo policy)
    {
        Policy = policy;

        CguType = policy.CguType;

        Link = policy.Link;

        LinkText = policy.LinkText;

        SignUpText = policy.SignUpText;

        AboutTabText = policy.FooterText;

        Content = policy.Content;

        IsPolicyAccepted = false;

        RegisterText = string.IsNullOrEmpty(LinkText) ? SignUpText : SignUpText + " " + $"<a href=\"{Link}\">{LinkText}</a>";

        SignUpOrder = policy.SignUpOrder;

        FooterOrder = policy.FooterOrder;
    }

    /// <summary>
    /// Needs PrepareImpl to have stored a parameter whose Policy is not null.
    /// </summary>
    private Task InitializeLogic()
    {
        Policy = _nav.Policy;

        CguType = _nav.Policy.CguType;

        Link = _nav.Policy.Link;

        LinkText = _nav.Policy.LinkText;

        SignUpText = _nav.Policy.SignUpText;

        AboutTabText = _nav.Policy.FooterText;

        Content = _nav.Policy.Content;

        IsPolicyAccepted = false;

        RegisterText = string.IsNullOrEmpty(LinkText) ? SignUpText : SignUpText + " " + $"<a href=\"{Link}\">{LinkText}</a>";

        SignUpOrder = _nav.Policy.SignUpOrder;

        FooterOrder = _nav.Policy.FooterOrder;

        return Task.CompletedTask;
    }

    #region Navigation

    /// <summary>
    /// Carries the policy to display; it is read-only once built.
    /// </summary>
    public class Navigation
    {
        public Navigation(PoliciesItemInfosSdo policy)
        {
            Policy = policy;
        }

        public PoliciesItemInfosSdo Policy { get; }
    }

    #endregion
}
