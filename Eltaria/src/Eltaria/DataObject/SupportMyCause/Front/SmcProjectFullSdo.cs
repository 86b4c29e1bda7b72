/*
 * SmcProjectSdo extended with an SmcFormSdo form.
 */
namespace Eltaria.DataObject.SupportMyCause.Front
{
    public class SmcProjectFullSdo : SmcProjectSdo
    {
        public SmcFormSdo SmcForm { get; set; }
    }
}
