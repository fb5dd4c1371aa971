/*
 * Describes the GraphQL output of rmGenerateSoapActivity, named RmGenerateSoapActivityResponse.
 * Its id, success and message fields read straight from a plain response object.
 */
using GraphQL.Types;
using RmGenerateSoapActivityResponse = AlraLio.Host.Services.RM.Types.RmGenerateSoapActivityResponse;

namespace AlraLio.Host.Services.RM.Types
{
    internal class RmGenerateSoapActivityResponseType : ObjectGraphType<RmGenerateSoapActivityResponse>
    {
        public RmGenerateSoapActivityResponseType()
        {
            Name = "RmGenerateSoapActivityResponse";

            // The long Id is exposed through IdGraphType, so clients receive it as an ID value.
            Field<IdGraphType>("id")
                .Description("Identificador da atividade gerada")
                .Resolve(context => context.Source.Id);


            Field<BooleanGraphType>("success")
                .Description("Indica se a operação foi bem-sucedida")
                .Resolve(context => context.Source.Success);

            Field<StringGraphType>("message")
                .Description("Mensagem de resposta")
                .Resolve(context => context.Source.Message);
        }
    }

    /// <summary>
    /// A plain carrier that the mutation resolver fills in; nothing here validates it.
    /// </summary>
    public class RmGenerateSoapActivityResponse
    {
        public long Id { get; set; }
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
