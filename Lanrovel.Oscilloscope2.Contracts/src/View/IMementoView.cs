/*
 * A view whose state can be captured with CreateMemento and restored with SetMemento.
 */
namespace Lanrovel.Oscilloscope2.Contracts.View
{
    public interface IMementoView : IView
    {
        object CreateMemento();
        void SetMemento(object memento);
    }
}
