namespace Eltaria.Mobile.EmbeddedResources;

  public static class ImageGalleryStrings
  {
      static string GetString(string value)
      {
          return Eltaria.Mobile.EmbeddedResources.Strings.ImageGallery
                  .ResourceManager.GetString(
                      value,
                      System.Globalization.CultureInfo.CurrentUICulture);
      }
          
      public static string TxtImageDownloaded
      {
          get
          {
              return GetString("TxtImageDownloaded");
          }
      }
      public static string TxtPhotosBtn
      {
          get
          {
              return GetString("TxtPhotosBtn");
          }
      }
      public static string TxtCameraBtn
      {
          get
          {
              return GetString("TxtCameraBtn");
          }
      }
      public static string TxtLimitedAccessLabel
      {
          get
          {
              return GetString("TxtLimitedAccessLabel");
          }
      }
      public static string TxtLimitedAccessBtn
      {
          get
          {
              return GetString("TxtLimitedAccessBtn");
          }
      }
      public static string TxtRotationFailedLabel
      {
          get
          {
              return GetString("TxtRotationFailedLabel");
          }
      }
  }
