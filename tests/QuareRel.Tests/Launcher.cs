namespace QuareRel
{
    // The type of AppState.MainLauncher; the launcher's window is WPF, so the tests leave it unset.
    internal class Launcher
    {
    }
}
