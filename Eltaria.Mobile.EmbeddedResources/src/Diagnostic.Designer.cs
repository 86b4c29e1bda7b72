namespace Eltaria.Mobile.EmbeddedResources;

  public class Diagnostic
  {
      static string GetString(string value)
      {
          return Eltaria.Mobile.EmbeddedResources.Strings.Diagnostic
                  .ResourceManager.GetString(
                      value,
                      System.Globalization.CultureInfo.CurrentUICulture);
      }
          
      public static string ViewTitle
      {
          get
          {
              return GetString("ViewTitle");
          }
      }
      public static string StartButton
      {
          get
          {
              return GetString("StartButton");
          }
      }
  }
