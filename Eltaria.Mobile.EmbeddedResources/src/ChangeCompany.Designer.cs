namespace Eltaria.Mobile.EmbeddedResources;

  public static class ChangeCompany
  {
      static string GetString(string value)
      {
          return Eltaria.Mobile.EmbeddedResources.Strings.ChangeCompany
                  .ResourceManager.GetString(
                      value,
                      System.Globalization.CultureInfo.CurrentUICulture);
      }
          
      public static string TxtDescriptionLabel
      {
          get
          {
              return GetString("TxtDescriptionLabel");
          }
      }
      public static string TxtTitleLabel
      {
          get
          {
              return GetString("TxtTitleLabel");
          }
      }
      public static string TxtConnectedLabel
      {
          get
          {
              return GetString("TxtConnectedLabel");
          }
      }
  }
