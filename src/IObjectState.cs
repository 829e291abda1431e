/// <summary>
/// A state that a single Clear call empties.
/// </summary>
public interface IObjectState
{
	void Clear();
}
