// Namespaces the files of Views/Controls, Views/Adapters, ChatComponent and AndroidMediaPicker (and a
// few screens) import, of which none uses a type: declared empty, once.
namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Ui.Adapter { }
namespace Renlaro.Eltaria.Mobile.Droid.ViewModel { }
namespace Renlaro.Eltaria.Mobile.Droid.Views.Adapters.Base { }
namespace Renlaro.Eltaria.Mobile.Droid.Resources.Styles.ListItems { }
namespace Renlaro.Eltaria.Mobile.Droid.ViewHolders.ListItems.Audio { }
namespace Renlaro.Eltaria.Mobile.Droid.ViewHolders.ListItems.Doc { }
namespace Renlaro.Eltaria.Mobile.Droid.ViewHolders.ListItems.Image { }
namespace Renlaro.Eltaria.Mobile.Droid.ViewHolders.ListItems.Text { }
namespace Renlaro.Eltaria.Mobile.Droid.Utils { }
namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat.Messages { }
namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Video { }
namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Calendar { }
namespace Renlaro.Eltaria.Mobile.Droid.Views.Bindings { }
namespace Renlaro.Eltaria.Mobile.Droid.Controls.Dialog { }
namespace Renlaro.Eltaria.Mobile.Droid.Controls.Audio { }
namespace Renlaro.Eltaria.Mobile.Droid.Controls.Wall { }
namespace Eltaria.Mobile.Utils.Controllers { }
namespace Eltaria.Mobile.Utils.Crypto.Impl { }
namespace Eltaria.Mobile.Controls.BindableWebView { }
namespace Eltaria.Theme { }
namespace Eltaria.Domain.Models.Medias { }
namespace Eltaria.Mobile.Theme.Extensions { }
namespace Eltaria.Mobile.Theme.Enums { }
