/*
 * Callback shape for an application command taking one string parameter.
 */
namespace Shuriken.Core
{
    public delegate void ApplicationCommand(string param);
}
