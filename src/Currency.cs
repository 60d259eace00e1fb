/// <summary>
/// A CountedObject with nothing added; Example keeps the coin balance in one.
/// </summary>
public class Currency : CountedObject
{
}
