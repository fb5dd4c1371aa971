/*
 * Declares registry reads and writes that hand back an Exception through an out parameter, plus a
 * listing of local machine subkeys as name/value pairs.
 */
using System;
using System.Collections.Generic;
using AlraLio.Core.Contracts;

namespace AlraLio.Engine.Common
{
    public interface IWindowsRegistryEngine : IAlraLioEngine
    {
        bool UpdateKey(string key, string keyPath, string value, out Exception exception);

        string ReadKey(string key, string keyPath, out Exception exception);

        IEnumerable<KeyValuePair<string, object>> ReadLocalMachineSubKeys(string key, string subKeyProp);
    }
}
