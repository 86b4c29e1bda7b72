namespace Eltaria.Mobile.EmbeddedResources;

  public class CompetitionStrings
  {
      static string GetString(string value)
      {
          return Eltaria.Mobile.EmbeddedResources.Strings.Competition
                  .ResourceManager.GetString(
                      value,
                      System.Globalization.CultureInfo.CurrentUICulture);
      }
          
      public static string TxtChoosePrognosisLabel
      {
          get
          {
              return GetString("TxtChoosePrognosisLabel");
          }
      }
      public static string TxtCongratsLabel
      {
          get
          {
              return GetString("TxtCongratsLabel");
          }
      }
      public static string TxtEditVoteButtonLabel
      {
          get
          {
              return GetString("TxtEditVoteButtonLabel");
          }
      }
      public static string TxtGoodPrognosisLabel
      {
          get
          {
              return GetString("TxtGoodPrognosisLabel");
          }
      }
      public static string TxtMatchInProgressLabel
      {
          get
          {
              return GetString("TxtMatchInProgressLabel");
          }
      }
      public static string TxtPrognosisEndingInLabel
      {
          get
          {
              return GetString("TxtPrognosisEndingInLabel");
          }
      }
      public static string TxtTooBadLabel
      {
          get
          {
              return GetString("TxtTooBadLabel");
          }
      }
      public static string TxtTrendsLabel
      {
          get
          {
              return GetString("TxtTrendsLabel");
          }
      }
      public static string TxtWrongPrognosisLabel
      {
          get
          {
              return GetString("TxtWrongPrognosisLabel");
          }
      }
      public static string TxtDrawLabel
      {
          get
          {
              return GetString("TxtDrawLabel");
          }
      }
      public static string TxtParticipantsNumberLabel
      {
          get
          {
              return GetString("TxtParticipantsNumberLabel");
          }
      }
      public static string TxtParticipantsMatchesLabel
      {
          get
          {
              return GetString("TxtParticipantsMatchesLabel");
          }
      }
      public static string TxtParticipantsLostLabel
      {
          get
          {
              return GetString("TxtParticipantsLostLabel");
          }
      }
      public static string TxtParticipantsWinLabel
      {
          get
          {
              return GetString("TxtParticipantsWinLabel");
          }
      }
      public static string TxtParticipantsPointsLabel
      {
          get
          {
              return GetString("TxtParticipantsPointsLabel");
          }
      }
      public static string TxtLeaderboardPoints
      {
          get
          {
              return GetString("TxtLeaderboardPoints");
          }
      }
      
      public static string TxtMatchOverLabel
      {
          get
          {
              return GetString("TxtMatchOverLabel");
          }
      }
      public static string TxtNoUserLabel
      {
          get
          {
              return GetString("TxtNoUserLabel");
          }
      }
      public static string TxtPrognosisNumberLabel
      {
          get
          {
              return GetString("TxtPrognosisNumberLabel");
          }
      }
      public static string TxtPrognosisNumberPluralLabel
      {
          get
          {
              return GetString("TxtPrognosisNumberPluralLabel");
          }
      }
      public static string TxtPrognosisesOpenInLabel
      {
          get
          {
              return GetString("TxtPrognosisesOpenInLabel");
          }
      }
      public static string TxtMatchBeginningInLabel
      {
          get
          {
              return GetString("TxtMatchBeginningInLabel");
          }
      }
      public static string TxtLeaderboardTab
      {
          get
          {
              return GetString("TxtLeaderboardTab");
          }
      }
      public static string TxtPredictionsTab
      {
          get
          {
              return GetString("TxtPredictionsTab");
          }
      }
      public static string TxtPlayersTitle
      {
          get
          {
              return GetString("TxtPlayersTitle");
          }
      }
      public static string TxtDrawDetailLabel
      {
          get
          {
              return GetString("TxtDrawDetailLabel");
          }
      }
      public static string TxtGoodPrognosisPointsLabel
      {
          get
          {
              return GetString("TxtGoodPrognosisPointsLabel");
          }
      }
      public static string TxtCurrentMatchesBtn
      {
          get
          {
              return GetString("TxtCurrentMatchesBtn");
          }
      }
      public static string TxtParticipantsBonusLabel
      {
          get
          {
              return GetString("TxtParticipantsBonusLabel");
          }
      }
      public static string TxtResultsLabel
      {
          get
          {
              return GetString("TxtResultsLabel");
          }
      }
      public static string TxtCancelBtn
      {
          get
          {
              return GetString("TxtCancelBtn");
          }
      }
      public static string TxtDoneBtn
      {
          get
          {
              return GetString("TxtDoneBtn");
          }
      }
      public static string TxtFanzoneLabel
      {
          get
          {
              return GetString("TxtFanzoneLabel");
          }
      }
      public static string TxtMakeYourBetsLabel
      {
          get
          {
              return GetString("TxtMakeYourBetsLabel");
          }
      }
      public static string TxtWinnerPenaltyLabel
      {
          get
          {
              return GetString("TxtWinnerPenaltyLabel");
          }
      }
  }
