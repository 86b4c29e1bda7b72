namespace Eltaria.Mobile.EmbeddedResources;

  public static class Channels
  {
      static string GetString(string value)
      {
          return Eltaria.Mobile.EmbeddedResources.Strings.Channels
                  .ResourceManager.GetString(
                      value,
                      System.Globalization.CultureInfo.CurrentUICulture);
      }
          
      public static string TxtEditChannelsLabel
      {
          get
          {
              return GetString("TxtEditChannelsLabel");
          }
      }
      public static string TxtChannelSubscribedToast
      {
          get
          {
              return GetString("TxtChannelSubscribedToast");
          }
      }
      public static string TxtChannelUnsubscribedToast
      {
          get
          {
              return GetString("TxtChannelUnsubscribedToast");
          }
      }
      public static string TxtChannelManagedByCompanyToast
      {
          get
          {
              return GetString("TxtChannelManagedByCompanyToast");
          }
      }
      public static string TxtChannelsAllMandatory
      {
          get
          {
              return GetString("TxtChannelsAllMandatory");
          }
      }
  }
