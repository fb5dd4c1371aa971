using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Contracts;

namespace AlraLio.Business.Contracts
{
    /// <summary>
    /// Json de intercâmbio entre testes
    /// </summary>
    /// <remarks>Pode ser escrito em Cypress ou qualquer outro tipo de teste</remarks>
	public class TestJsonResource : IJsonResource, IResourceExchange
	{
		public int Id { get; set; }
		public int NodeId { get; set; }
		public string JsonResource { get; set; }

        /// <summary>
        /// Retorna o objeto serializado.
        /// </summary>
        /// <typeparam name="T">Tipo da objeto.</typeparam>
		public T GetResource<T>() where T : new()
		{
			// A null JsonResource makes DeserializeObject throw, and the text "null" returns
			// default(T).
			return JsonConvert.DeserializeObject<T>(JsonResource);
		}


        /// <summary>
        /// Retorna o objeto serializado de um intercâmbio utilizando o último recurso de intercâmbio.
        /// </summary>
        /// <typeparam name="T">Tipo do objeto.</typeparam>
        /// <param name="resourceExchange">Intercâmbios de um teste.</param>
        /// <returns>Objeto em json.</returns>
		public T GetResource<T>(IEnumerable<IResourceExchange> resourceExchange) where T:new()
		{

			// Picks the last JSON resource in the sequence; Last throws if none exists, and the
			// whole sequence is enumerated.
			var lastResourceInJson = (IJsonResource)resourceExchange.Last(r => r is IJsonResource);
			var lastResource = lastResourceInJson.GetResource<T>();

			return lastResource;

		}
		

	}
}
