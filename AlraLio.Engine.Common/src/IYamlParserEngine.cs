/*
 * Declares a generic parse of YAML text into an object of the caller's chosen type T.
 */
using AlraLio.Core.Contracts;

namespace AlraLio.Engine.Common
{
	public interface IYamlParserEngine : IAlraLioEngine
	{
		T Parse<T>(string yaml);
	}
}
