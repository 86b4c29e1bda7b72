/*
 * Configures a post's call-to-action: header and button texts, a color string for each part, a
 * hide-button flag, link infos and three separate point amounts, none of them validated or
 * defaulted here.
 */
namespace Eltaria.DataObject.Post.Cta;

public class EltariaPostCtaSdo
{
    public string HeaderText { get; set; }
    public string ButtonText { get; set; }
    public int BonusPoints { get; set; }
    public string HeaderTextColor { get; set; }
    public string HeaderBackgroundColor { get; set; }
    public string TitleColor { get; set; }
    public string DescriptionColor { get; set; }
    public string BackgroundColor { get; set; }
    public string ButtonTextColor { get; set; }
    public string ButtonBackgroundColor { get; set; }
    public bool HideButton { get; set; }
    public PostLinkInfosSdo LinkInfos { get; set; }
    public int BonuslyPoints { get; set; }
    public int PanopliPoints { get; set; }
}
