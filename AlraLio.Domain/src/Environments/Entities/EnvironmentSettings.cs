/*
 * Stores an environment's display name, work directory, optional database credential and custom
 * string parameters, and exposes them as one read-only key/value view. The view always has a
 * 'WorkDirectory' entry taken from the property, merged with the entries of Custom. The indexer,
 * Keys, Values, Count, ContainsKey, TryGetValue and enumeration all rebuild their results from
 * these two sources on each call. ContainsKey and TryGetValue match keys case-sensitively.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Environments.Contracts;
using AlraLio.Engine.Activities.Environments;
using AlraLio.Domain.Identity.Contracts;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Domain.Credentials.DatabaseCredentials.Contracts;

namespace AlraLio.Domain.Environments.Entities
{
    public class EnvironmentSettings : Entity,
        IEnvironmentSettings,
        IHasUserGroupPermissions<EnvironmentUserGroupPermissions>,
        IMayHaveDatabaseCredentialRelated
    {
        public const int DISPLAYNAME_MAX_LENGTH = 64; 
		public const int WORKDIRECTORY_MAX_LENGTH = 512; 

        [Required(ErrorMessage = "O campo nome do ambiente é obrigatório")]
        [MaxLength(DISPLAYNAME_MAX_LENGTH, ErrorMessage = "O tamanho máximo do nome do ambiente é 64 caracteres")]
        public string DisplayName { get; set; }

        [Required(ErrorMessage = "O campo diretório do ambiente é obrigatório")]
        [MaxLength(WORKDIRECTORY_MAX_LENGTH, ErrorMessage = "O tamanho máximo do diretório do ambiente é 512 caracteres")]
        public string WorkDirectory { get; set; }

        public DatabaseCredential DatabaseCredential { get; set; }

        public long? DatabaseCredentialId { get; set; }

        /// <summary>
        /// 'WorkDirectory' is answered from the property even when Custom has that key. Any other
        /// missing key throws from Custom's indexer, which is KeyNotFoundException for a
        /// Dictionary.
        /// </summary>
        public string this[string key]
        {
            get
            {
                if (key == "WorkDirectory")
                {
                    return WorkDirectory;
                }

                return Custom[key];
            }
        }

        public IEnumerable<string> Keys
        {
            get
            {
                // Union drops duplicates, so a Custom key named 'WorkDirectory' appears only once
                // in Keys and in Count.
                return Custom.Keys.Union(new[] { "WorkDirectory" }).ToList();
            }
        }

        public IEnumerable<string> Values
        {
            get
            {
                // Union also drops repeated values: with Custom {a:'x', b:'x'} and WorkDirectory
                // 'x', Values yields only 'x', which is fewer items than Keys.
                return Custom.Values.Union(new[] { WorkDirectory }).ToList();
            }
        }

        public int Count
        {
            get
            {
                return Keys.Count();
            }
        }

        public bool ContainsKey(string key)
        {
            return Keys.Contains(key);
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            // The work directory goes in first. A Custom key exactly equal to 'WorkDirectory'
            // makes Add throw ArgumentException, because this dictionary uses the default
            // case-sensitive comparer.
            var dic = new Dictionary<string, string>()
            {
                { "WorkDirectory", WorkDirectory }
            };

            foreach(var item in Custom)
            {
                dic.Add(item.Key, item.Value);
            }

            return dic.GetEnumerator();
        }

        public bool TryGetValue(string key, out string value)
        {
            // A key found in Keys resolves through the indexer without a lookup exception; a key
            // not found gives null.
            var result = Keys.Contains(key);
            value = result ? this[key] : null;

            return result;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IDictionary<string, string> Custom { get; set; } = new Dictionary<string, string>();

        public virtual ICollection<EnvironmentUserGroupPermissions> UserGroupPermissions { get; set; }
    }
}
