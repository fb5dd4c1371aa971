/*
 * Contract for turning uploaded JSON form files into objects of a caller-chosen class type, from
 * one file or a collection.
 */
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;

namespace AlraLio.Providers.IO.Contracts
{
    public interface IJsonFileConverter
    {
        IEnumerable<ObjectType> JsonFilesToListOfObjects<ObjectType>(ICollection<IFormFile> files) where ObjectType : class;

        ObjectType JsonFileObject<ObjectType>(IFormFile file) where ObjectType : class;
    }
}
