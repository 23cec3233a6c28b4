namespace Sage.UI.AppShell {
    /// <summary>
    /// The desktop shell's window manager
    /// </summary>
    public interface IDesktopWindowManager {
    }
}
