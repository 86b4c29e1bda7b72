// DroidHost plays Android's part for the app (001), and no more: it creates the application and
// calls its OnCreate, starts the launcher activity (SplashScreen) as the app's icon does, then
// every activity the app asks for (ContextWrapper.StartedIntents), running their life cycles, and
// destroys those that finish. The app does the rest itself: its Setup, AndroidApp.Initialize and
// AndroidAppStart, which shows the first screen through its presenter.
// Usage: DroidHost [DATADIR] (the app's data folder, ELTARIA_DATA_DIR). It prints the screen (the
// activity on top and the view model it shows, with its public properties), then reads lines from
// its standard input, each what a user does on that screen:
//   set NAME VALUE       sets the view model's property
//   run NAME [PARAMETER] runs the view model's command
//   back                 presses back (a dialog on screen takes it first)
// and prints the screen again. At the end of its input it stops the app and exits 0.
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Input;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using AndroidX.Fragment.App;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Renlaro.Eltaria.Mobile.Droid;

if (args.Length > 0)
    Environment.SetEnvironmentVariable("ELTARIA_DATA_DIR", Path.GetFullPath(args[0]));

var stack = new List<Activity>();
var handledIntents = 0;

var application = new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
application.OnCreate();
Start(new Intent(application, typeof(SplashScreen)).SetAction(Intent.ActionMain).AddCategory(Intent.CategoryLauncher));
Settle();
PrintScreen();

string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    Console.WriteLine($"> {line.Trim()}");
    try
    {
        switch (words[0])
        {
            case "set" when words.Length == 3:
                var property = FindMember(words[1], out var owner);
                property.SetValue(owner, ConvertTo(words[2], property.PropertyType));
                break;
            case "run" when words.Length >= 2:
                await Run(words[1], words.Length == 3 ? words[2] : null);
                break;
            case "back":
                // A dialog on screen takes the key first: a cancelable one is cancelled and closed.
                var dialog = (stack.LastOrDefault() as FragmentActivity)?.SupportFragmentManager.Fragments
                    .OfType<DialogFragment>().LastOrDefault(d => d.Dialog != null);
                if (dialog == null)
                    stack.LastOrDefault()?.OnBackPressed();
                else if (dialog.Cancelable)
                {
                    dialog.OnCancel(dialog.Dialog);
                    dialog.Dismiss();
                }
                break;
            default:
                Console.WriteLine("? set NAME VALUE | run NAME [PARAMETER] | back");
                continue;
        }
    }
    catch (Exception ex)
    {
        Console.WriteLine($"error: {(ex is TargetInvocationException { InnerException: { } inner } ? inner : ex).Message}");
    }

    Settle();
    PrintScreen();
}

// The app is stopped: its activities go through the end of their life cycle, top first.
for (var i = stack.Count - 1; i >= 0; i--)
{
    if (i == stack.Count - 1)
        stack[i].PerformLifecycle("Pause");
    stack[i].PerformLifecycle("Stop");
    stack[i].PerformLifecycle("Destroy");
}

Environment.Exit(0);

// Starts an activity as Android does: the one on top is paused, the new one created, started and
// resumed, then the former top stopped (and finished if it keeps no history).
void Start(Intent intent)
{
    var type = intent.Component?.ManagedType;
    if (type == null || !typeof(Activity).IsAssignableFrom(type))
    {
        Console.WriteLine($"(started outside the app: {intent.Action} {intent.Data})");
        return;
    }

    // An activity kept single (launch mode) or cleared to (ClearTop) gets the intent anew; those
    // above it finish.
    var launchMode = type.GetCustomAttribute<ActivityAttribute>()?.LaunchMode;
    var existing = stack.LastOrDefault(a => a.GetType() == type && !a.IsFinishing);
    if (existing != null && (intent.Flags.HasFlag(ActivityFlags.ClearTop) || launchMode == LaunchMode.SingleTask
                             || launchMode == LaunchMode.SingleTop && existing == stack.Last()))
    {
        foreach (var above in stack.Skip(stack.IndexOf(existing) + 1))
            above.Finish();
        existing.Intent = intent;
        existing.PerformLifecycle("NewIntent");
        return;
    }

    var top = stack.LastOrDefault();
    top?.PerformLifecycle("Pause");
    var activity = (Activity)Activator.CreateInstance(type);
    activity.Intent = intent;
    stack.Add(activity);
    foreach (var step in new[] { "Create", "Start", "Resume" })
        activity.PerformLifecycle(step);
    if (top == null)
        return;
    top.PerformLifecycle("Stop");
    if (top.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
        top.Finish();
}

// Destroys a finishing activity; when it was on top, the one below comes back.
void Close(Activity activity)
{
    var wasTop = activity == stack.Last();
    stack.Remove(activity);
    if (wasTop)
    {
        activity.PerformLifecycle("Pause");
        if (stack.Count > 0)
            foreach (var step in new[] { "Restart", "Start", "Resume" })
                stack.Last().PerformLifecycle(step);
    }

    activity.PerformLifecycle("Stop");
    activity.PerformLifecycle("Destroy");
}

// Runs what the app asks of Android (activities to start, activities finished) until it has asked
// nothing for a second.
void Settle()
{
    for (var quiet = 0; quiet < 10;)
    {
        Thread.Sleep(100);
        List<Intent> started;
        lock (ContextWrapper.StartedIntents)
            started = ContextWrapper.StartedIntents.Skip(handledIntents).ToList();
        handledIntents += started.Count;
        var finished = stack.Where(a => a.IsFinishing).Reverse().ToList();
        foreach (var intent in started)
            Start(intent);
        foreach (var activity in finished)
            Close(activity);
        quiet = started.Count + finished.Count > 0 ? 0 : quiet + 1;
    }
}

// The view models on screen: the top activity's, then those of its visible fragments.
List<IMvxViewModel> ScreenViewModels()
{
    var top = stack.LastOrDefault();
    var viewModels = new List<IMvxViewModel>();
    if ((top as IMvxView)?.ViewModel is IMvxViewModel own)
        viewModels.Add(own);
    if (top is FragmentActivity host)
        viewModels.AddRange(host.SupportFragmentManager.Fragments.Where(f => !f.IsHidden)
            .Select(f => (f as IMvxView)?.ViewModel).OfType<IMvxViewModel>());
    return viewModels;
}

// A property of the view model on screen, the topmost first.
PropertyInfo FindMember(string name, out object owner)
{
    foreach (var viewModel in Enumerable.Reverse(ScreenViewModels()))
    {
        var property = viewModel.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
        if (property != null)
        {
            owner = viewModel;
            return property;
        }
    }

    throw new ArgumentException($"no {name} on screen");
}

async Task Run(string name, string parameter)
{
    var command = FindMember(name, out var owner).GetValue(owner) as ICommand
        ?? throw new ArgumentException($"{name} is no command");
    var parameterType = command.GetType().GetInterfaces().Append(command.GetType())
        .Where(t => t.IsGenericType && t.GetGenericArguments().Length == 1 && t.Name.Contains("Command"))
        .Select(t => t.GetGenericArguments()[0]).FirstOrDefault();
    var argument = parameter == null ? null : parameterType == null ? parameter : ConvertTo(parameter, parameterType);
    if (!command.CanExecute(argument))
    {
        Console.WriteLine($"({name} can't run now)");
        return;
    }

    var executeAsync = command.GetType().GetMethods().FirstOrDefault(m => m.Name == "ExecuteAsync" && m.GetParameters().Length == 1);
    if (executeAsync?.Invoke(command, new[] { argument }) is Task task)
        await Task.WhenAny(task, Task.Delay(TimeSpan.FromMinutes(1)));
    else
        command.Execute(argument);
}

static object ConvertTo(string text, Type type)
{
    type = Nullable.GetUnderlyingType(type) ?? type;
    if (type == typeof(string) || type == typeof(object))
        return text;
    if (type.IsEnum)
        return Enum.Parse(type, text, true);
    return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
}

void PrintScreen()
{
    var top = stack.LastOrDefault();
    Console.WriteLine($"activity: {top?.GetType().FullName ?? "(none: the app is closed)"}");
    var viewModels = ScreenViewModels();
    foreach (var other in viewModels.Take(viewModels.Count - 1))
        Console.WriteLine($"  under it: {other.GetType().FullName}");
    var viewModel = viewModels.LastOrDefault();
    if (viewModel == null)
        return;
    Console.WriteLine($"view model: {viewModel.GetType().FullName}");
    var commands = new List<string>();
    foreach (var property in viewModel.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                 .Where(p => p.GetIndexParameters().Length == 0).OrderBy(p => p.Name))
    {
        if (typeof(ICommand).IsAssignableFrom(property.PropertyType))
        {
            commands.Add(property.Name);
            continue;
        }

        string value;
        try
        {
            value = Show(property.GetValue(viewModel));
        }
        catch (Exception ex)
        {
            value = $"<{(ex.InnerException ?? ex).GetType().Name}>";
        }

        Console.WriteLine($"  {property.Name} = {value}");
    }

    Console.WriteLine($"  commands: {string.Join(", ", commands)}");
}

static string Show(object value)
{
    var text = value switch
    {
        null => "null",
        string s => $"\"{s}\"",
        IEnumerable items => $"[{items.Cast<object>().Count()} items]",
        _ => value.ToString()
    };
    return text.Length > 120 ? text[..117] + "..." : text.Replace('\n', ' ');
}
