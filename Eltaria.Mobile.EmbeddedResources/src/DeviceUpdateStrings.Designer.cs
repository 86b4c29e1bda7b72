namespace Eltaria.Mobile.EmbeddedResources;

  public static class DeviceUpdateStrings
  {
      static string GetString(string value)
      {
          return Eltaria.Mobile.EmbeddedResources.Strings.DeviceUpdate
                  .ResourceManager.GetString(
                      value,
                      System.Globalization.CultureInfo.CurrentUICulture);
      }
          
      public static string TxtUpdateWarningLabel
      {
          get
          {
              return GetString("TxtUpdateWarningLabel");
          }
      }
      public static string TxtUpdateWarningTitle
      {
          get
          {
              return GetString("TxtUpdateWarningTitle");
          }
      }
      public static string TxtUpdateRedirectLabel
      {
          get
          {
              return GetString("TxtUpdateRedirectLabel");
          }
      }
      public static string TxtUpdateContinueLabel
      {
          get
          {
              return GetString("TxtUpdateContinueLabel");
          }
      }
      public static string TxtContinueDisclaimerLabel
      {
          get
          {
              return GetString("TxtContinueDisclaimerLabel");
          }
      }
      public static string TxtUpdateButtonLabel
      {
          get
          {
              return GetString("TxtUpdateButtonLabel");
          }
      }
      public static string TxtContinueButtonLabel
      {
          get
          {
              return GetString("TxtContinueButtonLabel");
          }
      }
  }
