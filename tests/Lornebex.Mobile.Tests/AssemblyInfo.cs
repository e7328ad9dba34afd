using Xunit;

// Xamarin.Forms keeps global state (Device, DependencyService, MessagingCenter, Application.Current).
[assembly: CollectionBehavior(DisableTestParallelization = true)]
