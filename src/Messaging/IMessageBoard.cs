namespace Sage.Messaging {
    /// <summary>
    /// The desktop shell's broadcast channel
    /// </summary>
    public interface IMessageBoard {
    }
}
