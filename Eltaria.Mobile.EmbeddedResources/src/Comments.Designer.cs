namespace Eltaria.Mobile.EmbeddedResources;

  public class Comments
  {
      static string GetString(string value)
      {
          return Eltaria.Mobile.EmbeddedResources.Strings.Comments
                  .ResourceManager.GetString(
                      value,
                      System.Globalization.CultureInfo.CurrentUICulture);
      }
          
      public static string TxtCommentPlaceholder
      {
          get
          {
              return GetString("TxtCommentPlaceholder");
          }
      }
      public static string TxtNoCommentsLabel
      {
          get
          {
              return GetString("TxtNoCommentsLabel");
          }
      }
      public static string TxtEditImageHintLabel
      {
          get
          {
              return GetString("TxtEditImageHintLabel");
          }
      }
      public static string TxtCommentEditLabel
      {
          get
          {
              return GetString("TxtCommentEditLabel");
          }
      }
      public static string TxtCommentEditedLabel
      {
          get
          {
              return GetString("TxtCommentEditedLabel");
          }
      }
  }
