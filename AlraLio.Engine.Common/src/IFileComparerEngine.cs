/*
 * Declares a comparison of two paths filtered by a search pattern; it returns a bool and passes
 * back a difference file name through an out parameter.
 */
using AlraLio.Common.Contracts;
using AlraLio.Core.Contracts;

namespace AlraLio.Engine.Common
{
	public interface IFileComparerEngine : IAlraLioEngine
	{
		bool Compare(ComparerTypeEnum comparerType, string path1, string path2, string searchPattern, out string diffFileName);
	}
}
