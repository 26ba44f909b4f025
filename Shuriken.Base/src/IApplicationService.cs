using System;

namespace Shuriken.Base
{
    /// <summary>
    /// Exposes methods for application actions like create text render is
    /// available in the system
    /// </summary>
    public interface IApplicationService
    {
        /// <summary>
        /// Execute command : Subject.ToUpper( Action )
        /// </summary>
        bool ExecuteCommand(string subject, string action);

        /// <summary>
        /// Execute command: Subject.ToUpper( Action(attribute) )
        /// </summary>
        bool ExecuteCommand(string subject, string action, string attribute);
    }
}
