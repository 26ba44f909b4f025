namespace Shuriken.Base
{
    ///<summary>
    /// Exposes a list of built in actions that are accessible on every application/file
    ///</summary>
    public interface IApplicationItem : ISubject
    {
        /// <summary>
        /// Implementations decide what counts as running.
        /// </summary>
        bool IsRunning
        {
            get;
        }
    }
}
