/*
 * Slack admin bot rule item type that declares no members.
 */
namespace Eltaria.DataObject.Slack
{
    public class SlackAdminBotRuleItemSdo
    {
    }
}
