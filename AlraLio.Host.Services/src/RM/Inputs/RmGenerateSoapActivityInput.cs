/*
 * Defines the GraphQL input object that fills RmGenerateSoapActivityDto with what is needed to
 * generate a SOAP activity: where the request goes, the message to send, optional credentials and
 * timeout, and the activity's own metadata. endpoint, message and activityName are non-null, so
 * GraphQL validation rejects a request that lacks them before any resolver runs. The message field
 * nests SoapMessageInput, which is registered under the name "RmSoapMessageInput".
 */
using GraphQL;
using GraphQL.Types;
using AlraLio.Dtos.RM.Inputs;

namespace AlraLio.Host.Services.RM.Inputs
{
    internal class RmGenerateSoapActivityInput : InputObjectGraphType<RmGenerateSoapActivityDto>
    {
        public RmGenerateSoapActivityInput()
        {
            Name = "RmGenerateSoapActivityInput";

            Field<NonNullGraphType<StringGraphType>>("endpoint")
                .Description("Endpoint do serviço SOAP");

            Field<NonNullGraphType<SoapMessageInput>>("message")
                .Description("Mensagem SOAP (Action e Envelope)");

            // An omitted timeout arrives as 30, read as seconds per the description; an explicit
            // null is still accepted because the type is nullable.
            Field<IntGraphType>("timeout")
                .Description("Tempo máximo de execução da requisição (em segundos)")
                .DefaultValue(30);

            Field<StringGraphType>("username")
                .Description("Usuário para autenticação (opcional)");

            Field<StringGraphType>("password")
                .Description("Senha para autenticação (opcional)");

            Field<StringGraphType>("domain")
                .Description("Domínio para autenticação (opcional)");

            Field<NonNullGraphType<StringGraphType>>("activityName")
                .Description("Nome da Atividade SOAP");

            Field<StringGraphType>("activityDescription")
                .Description("Descrição da Atividade SOAP");

            Field<StringGraphType>("version")
                .Description("Versão da Atividade SOAP");

            // IdGraphType accepts the identifier as either a string or an integer literal.
            Field<IdGraphType>("userGroupId")
                .Description("Grupo de Usuários da Atividade SOAP");

            Field<StringGraphType>("wsdl")
                .Description("Wsdl (Uri) da Atividade SOAP");
        }
    }
}
