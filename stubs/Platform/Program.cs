// Stands in for the Android start (MainActivity's LoadApplication): points the app at the backend named
// by LORNEBEX_API_URL, starts the real App on the phone stand-in and prints the page that shows once
// OnStart's work has settled.
using System;
using Lornebex.Mobile;
using Lornebex.Platform;

var apiUrl = Environment.GetEnvironmentVariable("LORNEBEX_API_URL");
if (!string.IsNullOrEmpty(apiUrl))
    AppConfig.ApiUrl = apiUrl;

Phone.Init();
await Phone.StartAsync(() => new App());
await Phone.Ui.WaitIdleAsync(TimeSpan.FromSeconds(120));
var page = await Phone.Ui.InvokeAsync(() => Phone.CurrentPage);
Console.WriteLine("Backend: " + AppConfig.ApiUrl);
Console.WriteLine("Page shown: " + page.GetType().Name);
foreach (var e in Phone.Ui.UnhandledExceptions)
    Console.Error.WriteLine("Unhandled: " + e);
return Phone.Ui.UnhandledExceptions.Count == 0 ? 0 : 1;
