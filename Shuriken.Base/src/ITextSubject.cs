namespace Shuriken.Base
{
    /// <summary>
    /// Subject that carries a piece of text typed by the user; LargeTextAction is offered for it.
    /// </summary>
    public interface ITextSubject : ISubject
    {
        /// <summary>
        /// The text held by this subject.
        /// </summary>
        string Text
        {
            get;
        }
    }
}
