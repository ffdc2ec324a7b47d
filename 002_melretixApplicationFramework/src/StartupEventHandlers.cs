/*
 * Delegates for the application's startup and startup-arguments events.
 */
namespace melretix.Application.Framework
{
	public delegate void StartupEventHandler(object sender, StartupEventArgs e);
	public delegate void StartupArgumentsEventHandler(object sender, StartupArgumentsEventArgs e);
}
