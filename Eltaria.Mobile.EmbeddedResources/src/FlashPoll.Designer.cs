namespace Eltaria.Mobile.EmbeddedResources;

  public static class FlashPoll
  {
      static string GetString(string value)
      {
          return Eltaria.Mobile.EmbeddedResources.Strings.FlashPolls
                  .ResourceManager.GetString(
                      value,
                      System.Globalization.CultureInfo.CurrentUICulture);
      }
      public static string TxtVoteButton
      {
          get
          {
              return GetString("TxtVoteButton");
          }
      }
      public static string TxtInfoQuickPollFinished
      {
          get
          {
              return GetString("TxtInfoQuickPollFinished");
          }
      }
      public static string TxtQuickPollVotesPluralLabel
      {
          get
          {
              return GetString("TxtQuickPollVotesPluralLabel");
          }
      }
      public static string TxtQuickPollVotesSingularLabel
      {
          get
          {
              return GetString("TxtQuickPollVotesSingularLabel");
          }
      }

  }
