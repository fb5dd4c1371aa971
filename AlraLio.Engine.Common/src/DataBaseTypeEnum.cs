/*
 * Lists the same two database kinds as DataBaseType but is a distinct type, so values need an
 * explicit cast to cross between them.
 */
namespace AlraLio.Engine.Common
{
	public enum DataBaseTypeEnum
	{
		SqlServer,
		Oracle
	}
}
