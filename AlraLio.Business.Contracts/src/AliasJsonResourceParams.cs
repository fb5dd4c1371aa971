/*
 * JSON resource parameters that decide whether DefaultDB is written and which custom alias tags
 * are passed.
 */
using System.Collections.Generic;
using AlraLio.Common.Contracts;
using AlraLio.Engine.Common;

namespace AlraLio.Business.Contracts
{
    public class AliasJsonResourceParams
    {
        public bool CreateHostDefaultDb { get; set; }

        public List<CustomAliasTag> CustomAliasTags { get; set; } = new List<CustomAliasTag>();
    }
}
