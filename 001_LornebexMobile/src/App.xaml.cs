/*
 * Sets up dependency resolution and the first screen, then checks on start whether the installed
 * version is still accepted. An Autofac container registers LornebexClient with an empty token,
 * and Xamarin.Forms resolves dependencies through it. OnStart starts App Center, fetches the
 * server's minimum version for the running platform, and swaps in an update page when the fetch
 * returns null, the minimum is missing, either version fails to parse, or major/minor differ.
 */
using System;
using Autofac;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Lornebex.Mobile.Pages;
using Lornebex.WebClients;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Lornebex.Mobile
{
	public partial class App : Application
	{
		public static int ScreenWidth;
		public static int ScreenHeight;

		public static IContainer Container { get; set; }

		public App()
		{
			InitializeComponent();

			var containerBuilder = new ContainerBuilder();
			containerBuilder.RegisterType<LornebexClient>().WithParameter("token", "");

			Container = containerBuilder.Build();

			// Returning null for unregistered types lets Xamarin.Forms fall back to its own
			// creation.
			DependencyResolver.ResolveUsing(type =>
			{
				if (!Container.IsRegistered(type))
					return null;

				return Container.Resolve(type);
			});

			MainPage = new NavigationPage(new LoginPage());
		}

		protected override async void OnStart()
		{
			AppCenter.Start("ios=" + AppConfig.IosAppCenterKey + ";android=" + AppConfig.AndroidAppCenterKey, typeof(Analytics), typeof(Crashes));

			var lornebexClient = Container.Resolve<LornebexClient>();
			var version = DependencyService.Get<VersionAndBuildNumber.DependencyServices.IAppVersionAndBuild>().GetVersionNumber();

			var remoteVersion = await lornebexClient.GetAsync<Lornebex.Models.MobileVersionModel>("api/v1.0/version");

			if (remoteVersion == null)
				Current.MainPage = new UpdateAppPage();
			else
			{
				var minimalVersion = Xamarin.Forms.Device.RuntimePlatform == "Android" ? remoteVersion.f_minimal_android_version : remoteVersion.f_minimal_ios_version;

				if (minimalVersion == null)
				{
					Current.MainPage = new UpdateAppPage();
				}
				else
				{
					try
					{
						var currentVersion = new Version(version);
						var remoteMinimalVersion = new Version(minimalVersion);

						// Only exact major/minor equality passes: 2.3.9 against minimum 2.3.0
						// passes, yet 2.4.0 also goes to update.
						if (currentVersion.Major != remoteMinimalVersion.Major || currentVersion.Minor != remoteMinimalVersion.Minor)
						{
							Current.MainPage = new UpdateAppPage();
						}
					}
					catch
					{
						// Version parsing throws on strings like "2" or "abc", so these also force
						// an update.
						Current.MainPage = new UpdateAppPage();
					}
				}
			}
		}

		protected override void OnSleep()
		{
		}

		protected override void OnResume()
		{
		}
	}
}
