/// <summary>
/// Two kinds of sub-item: a clip or an item.
/// </summary>
public enum AudioSubItemType
{
	Clip,
	Item
}
