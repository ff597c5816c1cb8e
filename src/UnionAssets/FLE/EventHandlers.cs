/*
 * Two callback delegate types, one taking no arguments and one taking a CEvent.
 */
namespace UnionAssets.FLE
{
	public delegate void EventHandlerFunction();
	public delegate void DataEventHandlerFunction(CEvent e);
}
