using Eltaria.DataObject.Post;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Shows the points the quiz gives (QuizzInfos.NbPointsQuizz), as the poll points are shown.
    /// </summary>
    public class QuizzBonusPointsTextViewTargetBinding : PollBonusPointsTextViewTargetBinding
    {
        public QuizzBonusPointsTextViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override int? Points(EltariaPostSdo value) => value.QuizzInfos?.NbPointsQuizz;
    }
}
