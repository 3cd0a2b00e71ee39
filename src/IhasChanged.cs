/// <summary>
/// Implemented by containers that react when one of their slots changes.
/// </summary>
public interface IhasChanged
{
    void HasChanged();
}
